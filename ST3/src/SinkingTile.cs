/*
 * A floor tile that, once triggered, sinks through an animation, counts as water for collision
 * during part of it, then surfaces again, updating a linked water tile's texture on each step. The
 * timer advances inside draw, which both draw and select go through, and it pauses while the game
 * is paused. Its four texel entries are set at construction from the current room's tile set, and
 * updateToShadowTexels can overwrite three of them.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    public class SinkingTile : STObjectTrigger {
        private float sinkTime;
        /// <summary>
        /// Passed to TriggerActions.changeWaterTexture on every animation step; -1 by default.
        /// </summary>
        public int waterTileIndex=-1;

        /// <summary>
        /// Builds its own four-entry texel array, since the animation uses offsets 0 to 3, and sets
        /// spriteValue and Location before setupTextureCoordinates runs. That setup reads Game's
        /// current area and room, so the texels depend on which room is current when the tile is
        /// created.
        /// </summary>
        public SinkingTile(PointF location, TextureValue textureValue, SpriteValue spriteValue) {
            this.collisionType = Collision.Tile;
            this.texels = new Sprite.TextureCoordinates[4];
            for (int i = 0; i < 4; i++) {
                this.texels[i] = new Sprite.TextureCoordinates();
            }
            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Puts the tile back to solid ground and the linked water texture to 1, the value the
        /// animation uses whenever the tile is not under water.
        /// </summary>
        public void reset(int roomNumber) {
            this.sinkTime = 0;
            this.triggered = false;
            this.collisionType = Collision.Tile;
            this.textureOffset = 0;
            TriggerActions.changeWaterTexture(waterTileIndex, 1,roomNumber);
        }
        /// <summary>
        /// Pushes the sprite value as the OpenGL selection name around drawing. Because it calls
        /// draw(roomNumber), it also advances sinkTime when the tile is triggered and the game is
        /// unpaused.
        /// </summary>
        public void select(int roomNumber) {
            Gl.glPushName((int)spriteValue);
            this.draw(roomNumber);
            Gl.glPopName();
        }
        public void draw(int roomNumber) {
            if (Game.isPaused == false) {
                if (this.triggered == true) {
                    // Time runs at a quarter of elapsed speed, so each 0.07 step of sinkTime takes
                    // 0.28 of elapsed time and the whole sequence about 1.96. With elapsedTime
                    // 0.05, sinkTime reaches 0.15 on the 12th frame, moving from offset 0 to
                    // offset 1 and making the tile water.
                    sinkTime += Game.elapsedTime / 4f;
                    if (sinkTime <= 0.14) {
                        this.textureOffset = 0;
                        TriggerActions.changeWaterTexture(waterTileIndex, 1,roomNumber);
                    } else if (sinkTime <= 0.21) {
                        this.textureOffset = 1;
                        // From here through 0.49 the offset goes 1, 2, 3, 2, 1, while collision
                        // stays Water and the water texture stays 0.
                        this.collisionType = Collision.Water;
                        TriggerActions.changeWaterTexture(waterTileIndex, 0, roomNumber);
                    } else if (sinkTime <= 0.28) {
                        this.textureOffset = 2;
                        this.collisionType = Collision.Water;
                        TriggerActions.changeWaterTexture(waterTileIndex, 0, roomNumber);
                    } else if (sinkTime <= 0.35) {
                        this.textureOffset = 3;
                        this.collisionType = Collision.Water;
                        TriggerActions.changeWaterTexture(waterTileIndex, 0, roomNumber);
                    } else if (sinkTime <= 0.42) {
                        this.textureOffset = 2;
                        this.collisionType = Collision.Water;
                        TriggerActions.changeWaterTexture(waterTileIndex, 0, roomNumber);
                    } else if (sinkTime <= 0.49) {
                        this.textureOffset = 1;
                        this.collisionType = Collision.Water;
                        TriggerActions.changeWaterTexture(waterTileIndex, 0, roomNumber);
                    } else {
                        // Past 0.49 the tile turns solid again and stops animating without needing
                        // a reset call.
                        this.textureOffset = 0;
                        this.collisionType = Collision.Tile;
                        this.triggered = false;
                        TriggerActions.changeWaterTexture(waterTileIndex, 1, roomNumber);
                    }
                }
            }
            // The tile is drawn on every call, whether or not it is triggered and whether or not
            // the game is paused.
            base.draw();
        }
        public void triggerSinking() {
            // Restarting sinkTime means that triggering again mid-animation starts the sequence
            // over.
            this.triggered = true;
            this.sinkTime = 0;
        }
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            //bottom left, top
            this.texels[0].s[0] = 96f / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = 112f / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = 80f / Constants.objectTextureSize.Height;
            //bottom right, top
            this.texels[1].s[0] = 144f / Constants.objectTextureSize.Width;
            this.texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[1].s[1] = 160f / Constants.objectTextureSize.Width;
            this.texels[1].t[1] = 80f / Constants.objectTextureSize.Height;
            //bottom right, bottom
            this.texels[2].s[0] = 160f / Constants.objectTextureSize.Width;
            this.texels[2].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[2].s[1] = 176f / Constants.objectTextureSize.Width;
            this.texels[2].t[1] = 80f / Constants.objectTextureSize.Height;
            //damaged floor tileset points to a different animation frame.
            if (Game.areas.Count > 0 && Game.currentRoom < 1000 && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet >= Room.DungeonProperties.TileSet_.Cave_Brown) {
                this.texels[3].s[0] = 160f / Constants.objectTextureSize.Width;
                this.texels[3].t[0] = 64f / Constants.objectTextureSize.Height;
                this.texels[3].s[1] = 176f / Constants.objectTextureSize.Width;
                this.texels[3].t[1] = 80f / Constants.objectTextureSize.Height;
            } else {
                //bottom right, bottom... Shadow
                this.texels[3].s[0] = 0f / Constants.objectTextureSize.Width;
                this.texels[3].t[0] = 80f / Constants.objectTextureSize.Height;
                this.texels[3].s[1] = 16f / Constants.objectTextureSize.Width;
                this.texels[3].t[1] = 96f / Constants.objectTextureSize.Height;
            }
        }
        /// <summary>
        /// if current (damaged) area is a cave...use the sinking cave animation... not the general undefined damaged ruin animation fram. (3).
        /// </summary>
        public void updateToShadowTexels() {
            //bottom left, top
            this.texels[1].s[0] = 160f / Constants.objectTextureSize.Width;
            this.texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[1].s[1] = 176f / Constants.objectTextureSize.Width;
            this.texels[1].t[1] = 80f / Constants.objectTextureSize.Height;
            //bottom right, bottom
            this.texels[2].s[0] = 176f / Constants.objectTextureSize.Width;
            this.texels[2].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[2].s[1] = 192f / Constants.objectTextureSize.Width;
            this.texels[2].t[1] = 80f / Constants.objectTextureSize.Height;

            //bottom right, bottom... Shadow
            this.texels[3].s[0] = 16f / Constants.objectTextureSize.Width;
            this.texels[3].t[0] = 80f / Constants.objectTextureSize.Height;
            this.texels[3].s[1] = 32f / Constants.objectTextureSize.Width;
            this.texels[3].t[1] = 96f / Constants.objectTextureSize.Height;
        }      
    }
}
