/*
 * A star pickup: retrieving it sets the retrieved flag, plays the pickup sound and adds one to
 * InventoryManager.StarCount, and like the heart it takes a 16-pixel cell from the top band of the
 * item sheet.
 */
namespace ST3
{
    using System.Drawing;

    public class StarItem : Item
    {
        public StarItem(PointF location, TextureValue textureValue)
        {
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        #region Public methods
        public override void retrieveItem()
        {
            this.retrieved = true;

            Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
            InventoryManager.StarCount++;
        }

        #endregion

        #region Protected methods

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Column n spans 16n to 16n+16 pixels over the sheet width, and t runs from (height −
            // 16) / height up to 1.
            this.texels[0].s[0] = ((int)textureValue * 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[0] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
            this.texels[0].s[1] = (((int)textureValue * 16f) + 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[1] = Constants.itemTextureSize.Height / Constants.itemTextureSize.Height;
        }

        #endregion
    }
}
