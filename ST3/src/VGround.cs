/*
 * Builds a walkable village ground tile: a single-cell sprite whose texture row and sheet are
 * chosen from its sprite value, with collision type Ground.
 */
using System.Drawing;

namespace ST3
{
    public class VGround : VObject
    {
        #region Initialization Functons
        // Constructors
        public VGround(PointF location, 
                        TextureValue textureValue,
                        SpriteValue spriteValue,
                        bool useCurrentTexture) : base(location, textureValue, spriteValue, useCurrentTexture)
        {
            // Set after the base constructor has already computed the texture coordinates.
            collisionType = Collision.Ground;
        }
        #endregion

        #region Setup Texture

        /// <summary>
        /// Runs from the VObject constructor, before this class's constructor body, so it can only
        /// rely on spriteValue, which VObject sets first. Sprite values below upperMidRowVGround
        /// use villageTextureRow, and each later range uses the common texture height minus its row
        /// constant. The size is the village sheet below lowerTopRow and the common sheet
        /// otherwise.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            float textureRow = 0;
            // find row based on sprite
            if ((int)spriteValue < Constants.upperMidRowVGround)
            {
                textureRow = Constants.villageTextureRow;
            }
            else if ((int)spriteValue < Constants.lowerMidRowVGround)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowOne;
            }
            else if ((int)spriteValue < Constants.upperBottomRowVGround)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowTwo;
            }
            else if ((int)spriteValue < Constants.lowerBottomRowVGround)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowThree;
            }
            else
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowFour;
            }

            // find torrext value based on sprite
            Size textureSize;
            if ((int)spriteValue < Constants.lowerTopRow)
            {
                textureSize = Constants.villageTextureSize;
            }
            else
            {
                textureSize = Constants.villageCommonTextureSize;
            }

            // set texel values using the texture and row determined above.
            texels[0].s[0] = ((int)textureValue * 16f) / textureSize.Width;
            texels[0].t[0] = textureRow / textureSize.Height;

            // The right and top edges are 16 pixels past the left and bottom ones, so texels[0]
            // gets one 16 by 16 cell; for textureValue 3 it spans pixels 48 to 64 across.
            texels[0].s[1] = (((int)textureValue * 16f) + 16f) / textureSize.Width;
            texels[0].t[1] = (textureRow + 16f) / textureSize.Height;
        }
        #endregion
    }
}
