/*
 * Heart pickup that, on retrieval, marks itself retrieved, plays the pickup sound and adds 2 to
 * health.
 */
using System.Drawing;

namespace ST3
{
    public class HeartDoubleItem : Item
    {
        public HeartDoubleItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
        }

        public override void retrieveItem()
        {
            retrieved = true;
            Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
            InventoryManager.Health += 2;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The sprite is the 16x16 cell in column textureValue of the item sheet's top row,
            // e.g. textureValue 3 spans s from 48/width to 64/width.
            texels[0].s[0] = ((int)textureValue * 16f) / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = (((int)textureValue * 16f) + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height) / Constants.itemTextureSize.Height;
        }
    }
}
