/*
 * Describes an explosion sprite with two texel entries, chosen by whether the explosion is an
 * enemy's. Callers move it with setLocation and pick the entry with setTextureOffset.
 */
using Tao.OpenGl;

namespace ST3 {
    public class Explosion : STObject {
        /// <summary>
        /// Calls setupTextureCoordinates directly rather than passing location and sprite values to
        /// a base constructor, so the location is set later through setLocation.
        /// </summary>
        public Explosion(TextureValue textureValue) {
            setupTextureCoordinates(textureValue);
        }
        /// <summary>
        /// Any value other than explosion_enemy falls through to the small frames, including none.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            // The enemy cells span pixels 48 to 80 across and the other cells span 80 to 112, both
            // in the row from 32 to 48.
            if (textureValue == TextureValue.explosion_enemy) {
                //bottom left
                texels[0].s[0] = 48f / Constants.objectTextureSize.Width;
                texels[0].t[0] = 32f / Constants.objectTextureSize.Height;
                texels[0].s[1] = 64f / Constants.objectTextureSize.Width;
                texels[0].t[1] = 48f / Constants.objectTextureSize.Height;
                //bottom right
                texels[1].s[0] = 64f / Constants.objectTextureSize.Width;
                texels[1].t[0] = 32f / Constants.objectTextureSize.Height;
                texels[1].s[1] = 80f / Constants.objectTextureSize.Width;
                texels[1].t[1] = 48f / Constants.objectTextureSize.Height;
            } else {
                //bottom left
                texels[0].s[0] = 80f / Constants.objectTextureSize.Width;
                texels[0].t[0] = 32f / Constants.objectTextureSize.Height;
                texels[0].s[1] = 96f / Constants.objectTextureSize.Width;
                texels[0].t[1] = 48f / Constants.objectTextureSize.Height;
                //bottom right
                texels[1].s[0] = 96f / Constants.objectTextureSize.Width;
                texels[1].t[0] = 32f / Constants.objectTextureSize.Height;
                texels[1].s[1] = 112f / Constants.objectTextureSize.Width;
                texels[1].t[1] = 48f / Constants.objectTextureSize.Height;
            }
        }
        public void setLocation(float x, float y) {
            // Location can be changed field by field here because it is a field; assigning X on a
            // PointF returned by a property would not compile.
            this.Location.X = x;
            this.Location.Y = y;
        }
        public void setTextureOffset(int offset) {
            this.textureOffset = offset;
        }
    }
}
