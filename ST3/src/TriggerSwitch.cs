/*
 * Drives a floor switch that stays invisible and disabled until makeSwitchAppear is called.
 * Appearing starts a one-second flash between offsets 0 and 1 that ends on offset 2, the unpressed
 * switch. Stepping on it through triggerSwitch sets triggered and offset 0. Water-tile changes go
 * through TriggerActions.changeWaterTexture: 1 on appearing, and startingWaterTileIndex on reset.
 */
namespace ST3
{
    public class TriggerSwitch : STObjectTrigger
    {
        /// <summary>
        /// Gates both Enabled and drawing.
        /// </summary>
        public bool switchAppeared;
        private bool flash;
        private float flashTime;

        public override bool Enabled
        {
            get
            {
                if (switchAppeared)
                {
                    return true;
                }

                return false;
            }
        }

        public int waterTileIndex = -1;
        public int startingWaterTileIndex = -1;

        public TriggerSwitch(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base()
        {
            collisionType = Collision.Tile;

            // The argument-less base constructor is used, so the three entries, the location and
            // the sprite value are all set here before setupTextureCoordinates runs.
            texels = new Sprite.TextureCoordinates[3];
            for (int i = 0; i < 3; i++)
            {
                texels[i] = new Sprite.TextureCoordinates();
            }

            this.spriteValue = spriteValue;

            Location = new PointF(location.X, location.Y);

            setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Hides the switch and clears triggered, then restores the water index the room started
        /// with.
        /// </summary>
        public void reset(int roomNumber)
        {
            this.textureOffset = 0;
            this.triggered = false;
            this.switchAppeared = false;

            //setup the water tile texture
            TriggerActions.changeWaterTexture(this.waterTileIndex, this.startingWaterTileIndex, roomNumber);
        }

        public override void draw()
        {
            if (switchAppeared)
            {
                if (flash)
                {
                    // Flash phases last 0.2 seconds each and show 0, 1, 0, 1, 0; after 1.0 second
                    // the flash stops on offset 2. The timer advances even while the game is
                    // paused, since Game.isPaused is not checked here.
                    flashTime = flashTime + Game.elapsedTime;
                    if (flashTime < 0.2)
                    {
                        textureOffset = 0;
                    }
                    else if (flashTime < 0.4)
                    {
                        textureOffset = 1;
                    }
                    else if (flashTime < 0.6)
                    {
                        textureOffset = 0;
                    }
                    else if (flashTime < 0.8)
                    {
                        textureOffset = 1;
                    }
                    else if (flashTime < 1.0)
                    {
                        textureOffset = 0;
                    }
                    else
                    {
                        flash = false;
                        // Zeroing flashTime lets a later makeSwitchAppear restart the sequence
                        // from the beginning.
                        flashTime = 0.0f;
                        textureOffset = 2;
                    }
                }
                base.draw();
            }
        }

        public void makeSwitchAppear(int roomNumber)
        {
            // Setting flash here makes the next draw begin the sequence at offset 0.
            flash = true;
            switchAppeared = true;

            //setup the normal water tile
            TriggerActions.changeWaterTexture(this.waterTileIndex, 1, roomNumber);
        }

        //used by Link
        public void triggerSwitch()
        {
            // Pressing shows frame 0 while no flash is running; if a flash is still going, the
            // flash overwrites the frame on the next draw.
            triggered = true;
            textureOffset = 0;
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //pressed switch
            texels[0].s[0] = 48f / Constants.objectTextureSize.Width;
            texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[0].s[1] = 64f / Constants.objectTextureSize.Width;
            texels[0].t[1] = 80f / Constants.objectTextureSize.Height;

            //normal tile
            texels[1].s[0] = 64f / Constants.objectTextureSize.Width;
            texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[1].s[1] = 80f / Constants.objectTextureSize.Width;
            texels[1].t[1] = 80f / Constants.objectTextureSize.Height;

            //unpressed switch
            texels[2].s[0] = 32f / Constants.objectTextureSize.Width;
            texels[2].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[2].s[1] = 48f / Constants.objectTextureSize.Width;
            texels[2].t[1] = 80f / Constants.objectTextureSize.Height;
        }
    }
}
