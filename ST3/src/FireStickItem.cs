/*
 * Defines the fire-stick weapon pickup: the base constructor places it, the constructor sets a
 * pickup amount of 25 and the FireStick weapon type, and the override picks its cell on the item
 * sheet.
 */
namespace ST3
{
    using System.Drawing;

    public class FireStickItem : Item
    {
        public FireStickItem(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue)
        {
            this.pickUpAmount = 25;
            this.weaponType = WeaponType.FireStick;
        }

        #region Protected methods

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Texture value n covers pixels 16n to 16n+16 across the sheet width, in the band 16
            // to 32 pixels below the sheet's full height; for example, n = 3 gives pixels 48 to
            // 64.
            this.texels[0].s[0] = ((int)textureValue * 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[0] = (Constants.itemTextureSize.Height - 32f) / Constants.itemTextureSize.Height;
            this.texels[0].s[1] = (((int)textureValue * 16f) + 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[1] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
        }

        #endregion
    }
}
