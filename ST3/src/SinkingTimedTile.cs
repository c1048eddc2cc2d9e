/*
 * Animates a floor tile that sinks into water and comes back up on a repeating timer. The
 * constructor builds five texel entries and sets a starting timer from the sprite variant. Each
 * draw call advances that timer and picks the frame and collision type from it. It also passes the
 * tile's water index and room number to TriggerActions.changeWaterTexture, with 1 while the tile
 * is up and 0 while it is sunk or surfacing. reset restores the starting phase, select wraps draw
 * in an OpenGL selection name, and the other methods swap texel entries for shadow rooms and the
 * level editor.
 */
using Tao.OpenGl;

namespace ST3
{
    public class SinkingTimedTile : STObject
    {
        /// <summary>
        /// Animation clock in quarter seconds of real time: draw adds a quarter of elapsedTime, so
        /// the cycle from 0 to 1.65 lasts about 6.6 seconds.
        /// </summary>
        private float sinkTime;
        /// <summary>
        /// The phase the clock starts from, so the two timed variants sink at different moments.
        /// </summary>
        private float startingSinkTime;
        /// <summary>
        /// Limits the sink sound to once a cycle; the wrap in draw and reset both clear it.
        /// </summary>
        private bool soundPlayed;
        /// <summary>
        /// Passed straight to changeWaterTexture; it stays -1 until a caller assigns it.
        /// </summary>
        public int waterTileIndex = -1;

        public SinkingTimedTile(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base()
        {
            collisionType = Collision.Tile;
            // Five entries, one for each of the offsets 0 to 4 that draw selects.
            texels = new Sprite.TextureCoordinates[5];

            for (int i = 0; i < 5; i++)
            {
                texels[i] = new Sprite.TextureCoordinates();
            }

            Location = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;

            //setup the starting sinktime
            if (this.spriteValue == SpriteValue.tile_sinking_timed_1)
            {
                // Variant 1 reaches the 0.6 sink mark after (0.6 - 0.4) × 4 = 0.8 seconds, variant
                // 2 after 1.6 seconds and any other sprite value after 2.4 seconds.
                this.startingSinkTime = 0.4f;
            }
            else if (this.spriteValue == SpriteValue.tile_sinking_timed_2)
            {
                this.startingSinkTime = 0.2f;
            }
            else
            {
                this.startingSinkTime = 0;
            }

            // The phase only offsets the first cycle: the wrap in draw restarts the clock from 0,
            // not from startingSinkTime.
            sinkTime = startingSinkTime;
            this.setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Returns to the starting phase in the raised state with offset 0, and passes the up value
        /// 1 for the water index again.
        /// </summary>
        public void reset(int roomNumber)
        {
            this.sinkTime = this.startingSinkTime;
            this.collisionType = Collision.Tile;
            this.textureOffset = 0;
            this.soundPlayed = false;

            //setup the water tile texture
            TriggerActions.changeWaterTexture(this.waterTileIndex, 1, roomNumber);
        }

        public void select(int roomNumber)
        {
            // The sprite value is pushed as the OpenGL selection name so a pick hit identifies the
            // tile type; when not paused, draw still advances the timer during selection.
            Gl.glPushName((int)this.spriteValue);
            this.draw(roomNumber);
            Gl.glPopName();
        }

        public void draw(int roomNumber)
        {
            // While paused the timer and collision stay frozen, but base.draw still renders the
            // current frame.
            if (!Game.isPaused)
            {
                this.sinkTime += Game.elapsedTime / 4f;

                // Thresholds are in clock units, and each 0.15 band lasts 0.6 real seconds.
                // Example: starting from 0 at 60 frames a second, the clock gains about 0.0042 a
                // frame and crosses 0.6 after 2.4 seconds.
                if (this.sinkTime <= .6)
                {
                    this.textureOffset = 0;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 1, roomNumber);
                }
                else if (this.sinkTime <= .75)
                {
                    // The sound plays on the first frame of this band and not again until the wrap
                    // clears the flag.
                    if (!this.soundPlayed)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_sink);
                        this.soundPlayed = true;
                    }
                    this.textureOffset = 1;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else if (this.sinkTime <= .9)
                {
                    this.textureOffset = 2;
                    // From 0.75 to 1.5 the tile counts as water while the offsets run 2, 3, 4, 3,
                    // 2. The 0.6 to 0.75 band leaves collision as it was, which is Tile after
                    // reset or a wrap.
                    this.collisionType = Collision.Water;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else if (this.sinkTime <= 1.05)
                {
                    this.textureOffset = 3;
                    this.collisionType = Collision.Water;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else if (this.sinkTime <= 1.2)
                {
                    this.textureOffset = 4;
                    this.collisionType = Collision.Water;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else if (this.sinkTime <= 1.35)
                {
                    this.textureOffset = 3;
                    this.collisionType = Collision.Water;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else if (this.sinkTime <= 1.5)
                {
                    this.textureOffset = 2;
                    this.collisionType = Collision.Water;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else if (this.sinkTime <= 1.65)
                {
                    // Surfacing: the tile is solid again while offset 1 is still shown.
                    this.textureOffset = 1;
                    this.collisionType = Collision.Tile;
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 0, roomNumber);
                }
                else
                {
                    this.textureOffset = 0;
                    this.collisionType = Collision.Tile;
                    this.soundPlayed = false;
                    // Restarting at 0 drops the overshoot past 1.65, so every later cycle lasts
                    // just over 6.6 seconds whatever the variant.
                    this.sinkTime = 0.0f;

                    //setup the normal water tile
                    TriggerActions.changeWaterTexture(this.waterTileIndex, 1, roomNumber);
                }
            }
            base.draw();
        }

        /// <summary>
        /// Every cell is a 16-pixel square in the 512 by 128 object atlas, converted to 0 to 1
        /// coordinates; for example 112 / 512 = 0.21875 and 64 / 128 = 0.5.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //non-shadow
            texels[0].s[0] = 112f / Constants.objectTextureSize.Width;
            texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[0].s[1] = 128f / Constants.objectTextureSize.Width;
            texels[0].t[1] = 80f / Constants.objectTextureSize.Height;

            //vine
            texels[1].s[0] = 128f / Constants.objectTextureSize.Width;
            texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[1].s[1] = 144f / Constants.objectTextureSize.Width;
            texels[1].t[1] = 80f / Constants.objectTextureSize.Height;

            //wave 1
            texels[2].s[0] = 144f / Constants.objectTextureSize.Width;
            texels[2].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[2].s[1] = 160f / Constants.objectTextureSize.Width;
            texels[2].t[1] = 80f / Constants.objectTextureSize.Height;

            //wave 2
            texels[3].s[0] = 160f / Constants.objectTextureSize.Width;
            texels[3].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[3].s[1] = 176f / Constants.objectTextureSize.Width;
            texels[3].t[1] = 80f / Constants.objectTextureSize.Height;

            //shadow
            if (Game.areas.Count > 0 &&
                Game.currentRoom < Constants.MAX_ROOMS &&
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet >= Room.DungeonProperties.TileSet_.Cave_Brown)
            {
                // Reached only when areas exist, currentRoom is below MAX_ROOMS and the room's
                // tile set is Cave_Brown or later. The Count test stops an empty list from being
                // indexed, and the bound comes before the rooms lookup. Other rooms get the black
                // cell at x 0, y 80.
                texels[4].s[0] = 160f / Constants.objectTextureSize.Width;
                texels[4].t[0] = 64f / Constants.objectTextureSize.Height;
                texels[4].s[1] = 176f / Constants.objectTextureSize.Width;
                texels[4].t[1] = 80f / Constants.objectTextureSize.Height;
            }
            else
            {
                //replaced with black tile for other areas
                texels[4].s[0] = 0f / Constants.objectTextureSize.Width;
                texels[4].t[0] = 80f / Constants.objectTextureSize.Height;
                texels[4].s[1] = 16f / Constants.objectTextureSize.Width;
                texels[4].t[1] = 96f / Constants.objectTextureSize.Height;
            }
        }

        /// <summary>
        /// Moves entries 2 and 3 one cell right to x 160 and x 176 and points entry 4 at the black
        /// cell at x 16, y 80; entries 0 and 1 keep their cells.
        /// </summary>
        public void updateToShadowTexels()
        {
            //shadow now uses the wave textures
            texels[2].s[0] = 160f / Constants.objectTextureSize.Width;
            texels[2].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[2].s[1] = 176f / Constants.objectTextureSize.Width;
            texels[2].t[1] = 80f / Constants.objectTextureSize.Height;

            texels[3].s[0] = 176f / Constants.objectTextureSize.Width;
            texels[3].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[3].s[1] = 192f / Constants.objectTextureSize.Width;
            texels[3].t[1] = 80f / Constants.objectTextureSize.Height;

            //replaced with black tile
            texels[4].s[0] = 16f / Constants.objectTextureSize.Width;
            texels[4].t[0] = 80f / Constants.objectTextureSize.Height;
            texels[4].s[1] = 32f / Constants.objectTextureSize.Width;
            texels[4].t[1] = 96f / Constants.objectTextureSize.Height;
        }

        /// <summary>
        /// Replaces only entry 0 with an editor icon from the atlas top row, y 0 to 16, at column
        /// 400, 416 or 432 pixels by variant; the other entries are unchanged.
        /// </summary>
        public void changeToLevelEditorTexture()
        {
            //non-shadow
            texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
            texels[0].t[1] = 16f / Constants.objectTextureSize.Height;

            //water 1
            if (this.spriteValue == SpriteValue.tile_sinking_timed_1)
            {
                texels[0].s[0] = 400f / Constants.objectTextureSize.Width;
                texels[0].s[1] = 416f / Constants.objectTextureSize.Width;
            }

            //water 2
            else if (this.spriteValue == SpriteValue.tile_sinking_timed_2)
            {
                texels[0].s[0] = 416f / Constants.objectTextureSize.Width;
                texels[0].s[1] = 432f / Constants.objectTextureSize.Width;
            }

            //water pit
            else
            {
                texels[0].s[0] = 432f / Constants.objectTextureSize.Width;
                texels[0].s[1] = 448f / Constants.objectTextureSize.Width;
            }
        }
    }
}
