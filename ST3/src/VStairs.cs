/*
 * Builds a walkable stair tile whose single texture cell comes from the first row of the village
 * texture.
 */
using System.Drawing;

namespace ST3
{
    public class VStairs : VObject
    {
        #region Initialization Functons
        // Constructors
        public VStairs(PointF location, 
                        TextureValue textureValue,
                        SpriteValue spriteValue,
                        bool useCurrentTexture) : base(location, textureValue, spriteValue, useCurrentTexture)
        {
            collisionType = Collision.Ground;
        }
        #endregion

        #region Setup Texture

        /// <summary>
        /// Runs from the base constructor, before collisionType is set. The column is textureValue
        /// times 16 pixels and t spans 0 to 16 pixels, so textureValue 2 covers pixels 32 to 48
        /// across.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = ((int)textureValue * 16f) / Constants.villageTextureSize.Width;
            texels[0].t[0] = 0f / Constants.villageTextureSize.Height;

            texels[0].s[1] = (((int)textureValue * 16f) + 
                                                    16f) / Constants.villageTextureSize.Width;
            texels[0].t[1] = 16f / Constants.villageTextureSize.Height;
        }
        #endregion
    }
}
