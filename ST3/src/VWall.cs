/*
 * Builds a blocking village tile with collision type Wall, whose single texture cell comes from
 * the village sheet or the common sheet depending on its sprite value.
 */
using System.Drawing;

namespace ST3
{
    public class VWall : VObject
    {
        #region Initialization Functons
        // Constructors
        public VWall(PointF location, 
                        TextureValue textureValue,
                        SpriteValue spriteValue,
                        bool useCurrentTexture) : base(location, textureValue, spriteValue, useCurrentTexture)
        {
            // Set after the base constructor has already computed the texture coordinates.
            collisionType = Collision.Wall;
        }
        #endregion

        #region Setup Texture

        /// <summary>
        /// Seven ranges of spriteValue, tested in order, choose the row: below upperTopRow the
        /// village row, below lowerTopRow commonTextureRowZero, and after that the common texture
        /// height minus row constants one to five. The size is the village sheet for values below
        /// lowerTopRow, so both of the first two ranges divide by the village sheet's size; all
        /// later ranges use the common sheet.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            float textureRow = 0;
            // find row based on sprite
            if ((int)spriteValue < Constants.upperTopRow)
            {
                textureRow = Constants.villageTextureRow;
            }
            else if ((int)spriteValue < Constants.lowerTopRow)
            {
                textureRow = Constants.commonTextureRowZero;
            }
            else if ((int)spriteValue < Constants.upperMidRow)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowOne;
            }
            else if ((int)spriteValue < Constants.lowerMidRow)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowTwo;
            }
            else if ((int)spriteValue < Constants.upperBottomRow)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowThree;
            }
            else if ((int)spriteValue < Constants.lowerBottomRow)
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowFour;
            }
            else
            {
                textureRow = Constants.villageCommonTextureSize.Height - Constants.villageCommonRowFive;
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

            // The right and top edges are 16 pixels past the left and bottom ones, giving one 16
            // by 16 cell in texels[0].
            texels[0].s[1] = (((int)textureValue * 16f) + 16f) / textureSize.Width;
            texels[0].t[1] = (textureRow + 16f) / textureSize.Height;
        }
        #endregion
    }
}
