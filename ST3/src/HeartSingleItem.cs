/*
 * A single-heart pickup: retrieving it sets the retrieved flag, plays the pickup sound and adds
 * one to InventoryManager.Health, and its texture comes from the top 16-pixel band of the item
 * sheet.
 */
namespace ST3
{
    using System.Drawing;

    public class HeartSingleItem : Item
    {
        public HeartSingleItem(PointF location, TextureValue textureValue)
        {
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        #region Public methods

        public override void retrieveItem()
        {
            this.retrieved = true;

            Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
            InventoryManager.Health++;
        }

        #endregion

        #region Protected methods

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Texture value 3 gives s from pixel 48 to 64 of the width; t runs from 16 pixels
            // below full height up to Height / Height, which is 1.
            this.texels[0].s[0] = ((int)textureValue * 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[0] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
            this.texels[0].s[1] = (((int)textureValue * 16f) + 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[1] = Constants.itemTextureSize.Height / Constants.itemTextureSize.Height;
        }

        #endregion
    }
}
