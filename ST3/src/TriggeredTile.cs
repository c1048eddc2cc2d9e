/*
 * Handles a floor tile that stays hidden, with Enabled false, until makeTileAppear runs. It then
 * flashes between a wet frame and a regular one for one second before settling on the regular
 * frame. reset hides it again and passes startingWaterTileIndex to
 * TriggerActions.changeWaterTexture, while appearing passes 1.
 */
namespace ST3
{
    public class TriggeredTile : STObjectTrigger
    {
        public bool tileAppeared;
        private bool flash;
        private float flashTime;

        public override bool Enabled
        {
            get
            {
                if (tileAppeared)
                {
                    return true;
                }

                return false;
            }
        }

        public int waterTileIndex = -1;
        /// <summary>
        /// The water index that reset passes back; it stays -1 unless a caller sets it.
        /// </summary>
        public int startingWaterTileIndex = -1;

        public TriggeredTile(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            collisionType = Collision.Tile;
        }

        public void reset(int roomNumber)
        {
            this.textureOffset = 0;

            //setup the water tile texture
            TriggerActions.changeWaterTexture(this.waterTileIndex, this.startingWaterTileIndex, roomNumber);

            this.tileAppeared = false;
        }

        public override void draw()
        {
            if (tileAppeared)
            {
                if (flash)
                {
                    // The sequence runs the opposite way to the switch's. Offset 1 (wet) shows in
                    // phases 0, 2 and 4 of 0.2 seconds each and offset 0 otherwise, and at 1.0
                    // second the flash ends on 0. Example: a flashTime of 0.5 gives offset 1.
                    flashTime = flashTime + Game.elapsedTime;
                    if (flashTime < 0.2f)
                    {
                        textureOffset = 1;
                    }
                    else if (flashTime < 0.4f)
                    {
                        textureOffset = 0;
                    }
                    else if (flashTime < 0.6f)
                    {
                        textureOffset = 1;
                    }
                    else if (flashTime < 0.8f)
                    {
                        textureOffset = 0;
                    }
                    else if (flashTime < 1.0f)
                    {
                        textureOffset = 1;
                    }
                    else
                    {
                        flash = false;
                        // Zeroing flashTime lets a later makeTileAppear replay the full flash.
                        flashTime = 0.0f;
                        textureOffset = 0;
                    }
                }
                base.draw();
            }
        }

        public void makeTileAppear(int roomNumber)
        {
            flash = true;
            tileAppeared = true;

            //setup the normal water tile
            TriggerActions.changeWaterTexture(this.waterTileIndex, 1, roomNumber);
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //regular tile
            texels[0].s[0] = 0f / Constants.objectTextureSize.Width;
            texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[0].s[1] = 16f / Constants.objectTextureSize.Width;
            texels[0].t[1] = 80f / Constants.objectTextureSize.Height;

            //wet tile
            texels[1].s[0] = 80f / Constants.objectTextureSize.Width;
            texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[1].s[1] = 96f / Constants.objectTextureSize.Width;
            texels[1].t[1] = 80f / Constants.objectTextureSize.Height;
        }

        public void changeToLevelEditorTexture()
        {
            // Marked as appeared so draw shows the editor icon without any trigger; only entry 0
            // is replaced, with the top-row cell at x 368.
            tileAppeared = true;

            //normal tile
            texels[0].s[0] = 368f / Constants.objectTextureSize.Width;
            texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
            texels[0].s[1] = 384f / Constants.objectTextureSize.Width;
            texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
        }
    }
}
