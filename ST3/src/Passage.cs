/*
 * A non-colliding marker holding the direction of an exit; the editor can give left and right
 * passages a visible sprite and atlas cell.
 */
using System.Drawing;
using Tao.OpenGl;


namespace ST3 {
    /// <summary>
    /// A passage has no texture in game; until the editor gives it a sprite it is not drawn at all.
    /// </summary>
    public class Passage : STObject {
        public Direction directionToPassage;
        /// <summary>
        /// The base constructor with texture values is not used and setupTextureCoordinates is
        /// empty, so the texels are only filled by changeToLevelEditorTexture.
        /// </summary>
        public Passage(PointF location, Direction directionToPassage) {
            this.collisionType = Collision.None;
            this.Location = new PointF(location.X, location.Y);
            this.directionToPassage = directionToPassage;
        }
        public override void draw() {
            if (this.spriteValue != SpriteValue.nothing)
                base.draw();
        }
        protected override void setupTextureCoordinates(TextureValue textureValue) {
        }
        /// <summary>
        /// Setting spriteValue is what lets draw start rendering the passage. Directions other than
        /// Left and Right change nothing, so those passages keep whatever sprite value they had.
        /// </summary>
        public void changeToLevelEditorTexture() {
            if (this.directionToPassage == Direction.Left) {
                this.spriteValue = SpriteValue.ground_passage_left_invisible;
                //bottom left, top
                this.texels[0].s[0] = 448f / Constants.objectTextureSize.Width;
                this.texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
                this.texels[0].s[1] = 464f / Constants.objectTextureSize.Width;
                this.texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
            } else if (this.directionToPassage == Direction.Right) {
                this.spriteValue = SpriteValue.ground_passage_right_invisible;
                //bottom left, top
                this.texels[0].s[0] = 464f / Constants.objectTextureSize.Width;
                this.texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
                this.texels[0].s[1] = 480f / Constants.objectTextureSize.Width;
                this.texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
            }
        }
    }
}
