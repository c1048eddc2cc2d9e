/*
 * Draws a chest that starts counting elapsed time once a caller sets isOpening. After half a
 * second it hides itself and plays a two-frame explosion on the shared Game.treasureChestExplosion
 * sprite, then triggers its item. Enabled reports true until the chest has opened.
 */
namespace ST3
{
    public class TreasureChest : STObject
    {
        private bool open;
        public bool isOpening;
        private float openingTime;

        public override bool Enabled
        {
            get
            {
                if (!open)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public TreasureChest(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            collisionType = Collision.Wall;
        }

        public void reset()
        {
            this.open = false;
            this.isOpening = false;
            this.openingTime = 0;
        }

        public override void draw()
        {
            if (!open)
            {
                if (this.isOpening)
                {
                    this.openingTime += Game.elapsedTime;   // normal time = .5 seconds
                    if (this.openingTime > .5f)
                    {
                        // Called every frame past 0.5 seconds: the explosion shows frame 0 until
                        // 1.0 second and frame 1 until 1.5 seconds, and then the chest opens.
                        this.openTreasureChest();
                    }
                }
                if (this.openingTime <= .5f)
                {
                    // Once openingTime passes 0.5, the chest sprite is no longer drawn and only
                    // the explosion shows.
                    base.draw();
                }
            }
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.objectTextureSize.Width;
            // Row y 32 to 48 of the object atlas, with the column set to the texture value times
            // 16.
            texels[0].t[0] = 32f / Constants.objectTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.objectTextureSize.Width;
            texels[0].t[1] = 48f / Constants.objectTextureSize.Height;
        }

        private void openTreasureChest()
        {
            if (this.openingTime < 1.0f)
            {
                Game.treasureChestExplosion.setTextureOffset(0);
                Game.treasureChestExplosion.setLocation(this.Location.X, this.Location.Y);
                Game.treasureChestExplosion.draw();
            }
            else if (this.openingTime < 1.5f)
            {
                Game.treasureChestExplosion.setTextureOffset(1);
                Game.treasureChestExplosion.setLocation(this.Location.X, this.Location.Y);
                Game.treasureChestExplosion.draw();
            }
            else
            {
                // Setting open first keeps draw from calling this method again, so the item is
                // triggered only once.
                this.open = true;

                TriggerActions.triggerTreasureChestItem(this.Location);
            }
        }
    }
}
