/*
 * A red potion kept as an inventory item type; using it refills health in half-heart steps across
 * repeated calls, and its texture is a 16-pixel cell in the top band of the item sheet.
 */
namespace ST3
{
    using System.Drawing;

    public class RedPotionItem : Item
    {
        /// <summary>
        /// Seconds accumulated since the last half heart was added.
        /// </summary>
        private float heartTime;

        /// <summary>
        /// Health added during the current use; set back to 0 when the use finishes.
        /// </summary>
        private float heartCounter;

        public RedPotionItem(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue)
        {
            this.pickUpAmount = 1;
            this.itemType = ItemType.RedPotion;
        }

        #region Public methods

        /// <summary>
        /// Each call adds Game.elapsedTime, and once the total passes 0.5 s, half a heart is added
        /// and the timer restarts. It returns true when health equals TotalHearts or after ten
        /// steps (10 × 0.5 = 5, exact in float); otherwise it returns false.
        /// </summary>
        public override bool useItem()
        {
            this.heartTime += Game.elapsedTime;

            if (this.heartTime > 0.5f)
            {
                this.heartCounter += 0.5f;

                Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
                InventoryManager.Health += 0.5f;
                this.heartTime = 0;

                if (InventoryManager.Health == InventoryManager.TotalHearts || this.heartCounter == 5)
                {
                    this.heartCounter = 0;
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Protected methods

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            this.texels[0].s[0] = ((int)textureValue * 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[0] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
            this.texels[0].s[1] = (((int)textureValue * 16f) + 16f) / Constants.itemTextureSize.Width;
            this.texels[0].t[1] = Constants.itemTextureSize.Height / Constants.itemTextureSize.Height;
        }

        #endregion
    }
}
