using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    /// <summary>
    /// Ground has one frame and no collision.
    /// </summary>
    public class Ground : STObject {
        public Ground(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue) {
            this.collisionType = Collision.None;
        }
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            //if we have a dark or a white background..we want to be able to differentiate when in level editor, but not during the actual game
            //on the otherhand, if the object background simply blends into the surroundings all the better.
            if ((int)textureValue < 100) {
                //bottom left, top
                this.texels[0].s[0] = (int)textureValue * 16f / Constants.objectTextureSize.Width;
                this.texels[0].t[0] = 96f / Constants.objectTextureSize.Height;
                this.texels[0].s[1] = ((int)textureValue * 16f + 16) / Constants.objectTextureSize.Width;
                this.texels[0].t[1] = 112f / Constants.objectTextureSize.Height;
            } else {
                //bottom left, top
                this.texels[0].s[0] = ((int)textureValue - 100) * 16f / Constants.objectTextureSize.Width;
                this.texels[0].t[0] = 48f / Constants.objectTextureSize.Height;
                this.texels[0].s[1] = (((int)textureValue - 100) * 16f + 16) / Constants.objectTextureSize.Width;
                this.texels[0].t[1] = 64f / Constants.objectTextureSize.Height;
            }
        }
        /// <summary>
        /// Only black ground gets a visible editor marker; other ground keeps its game texture.
        /// </summary>
        public void changeToLevelEditorTexture() {
            if (this.spriteValue == SpriteValue.ground_black) {
                this.texels[0].s[0] = 480f / Constants.objectTextureSize.Width;
                this.texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
                this.texels[0].s[1] = 496f / Constants.objectTextureSize.Width;
                this.texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
            }
        }
    }
}
