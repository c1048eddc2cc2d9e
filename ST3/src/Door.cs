/*
 * Models a door that blocks like a wall until it is told to open, then flickers for about one time
 * unit and stops being drawn. Code elsewhere sets isOpening. draw both advances the opening timers
 * and renders, so the animation only moves forward on frames where draw is called. reset returns
 * every field to the closed state. setupTextureCoordinates fills two texel entries from the door's
 * texture value and derives doorNumber from the same value.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    public class Door : STObject {
        /// <summary>
        /// Once true, draw renders nothing and Enabled reports false; only reset clears it.
        /// </summary>
        private bool open;
        /// <summary>
        /// Set true from outside to start the opening sequence; draw clears it when the door
        /// finishes opening.
        /// </summary>
        public bool isOpening;
        /// <summary>
        /// Both timers accumulate Game.elapsedTime inside draw only; openingTime measures the whole
        /// sequence, and flashTime the interval between flips.
        /// </summary>
        private float openingTime;
        private float flashTime;
        public int doorNumber;
        public override bool Enabled {
            get { return !this.open; }
        }
        public Door(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue) {
            this.collisionType = Collision.Wall;
        }

        public void reset() {
            this.textureOffset = 0;
            this.open = false;
            this.isOpening = false;
            this.openingTime = 0f;
            this.flashTime = 0f;
        }
        /// <summary>
        /// Timer example with Game.elapsedTime at 0.03 per call: flashTime reaches 0.09 on the
        /// third call, so textureOffset flips and flashTime restarts at zero, dropping the excess.
        /// openingTime first exceeds 1 at the 34th call (1.02), when the door becomes open.
        /// </summary>
        public override void draw() {
            if (!this.open) {
                if (isOpening) {
                    openingTime += Game.elapsedTime;
                    flashTime += Game.elapsedTime;
                    // Resetting to zero rather than subtracting 0.07 makes each flip interval
                    // slightly longer than 0.07.
                    if (flashTime > 0.07f) {
                        // textureOffset alternates between 0 and 1, the two texel entries set up
                        // below.
                        if (textureOffset == 0) this.textureOffset = 1;
                        else this.textureOffset = 0;
                        this.flashTime = 0;
                    }
                    if (openingTime > 1f) {
                        // The door is still drawn on this final call, because base.draw runs after
                        // this block; from the next call on it is skipped.
                        this.open = true;
                        this.isOpening = false;
                    }
                }
                base.draw();
            }
        }
        /// <summary>
        /// Pixel positions in the object atlas are divided by its size to give normalized texture
        /// coordinates; s[0] and s[1] bound each cell horizontally, and t[0] and t[1] bound it
        /// vertically. Texture values with no case leave the texels unchanged.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            switch (textureValue) {
                case TextureValue.wall_empty:
                    //bottom left, top
                    this.texels[0].s[0] = 0f / Constants.objectTextureSize.Width;
                    this.texels[0].t[0] = 32f / Constants.objectTextureSize.Height;
                    this.texels[0].s[1] = 16f / Constants.objectTextureSize.Width;
                    this.texels[0].t[1] = 48f / Constants.objectTextureSize.Height;
                    //bottom right, top
                    this.texels[1].s[0] = 16f / Constants.objectTextureSize.Width;
                    this.texels[1].t[0] = 32f / Constants.objectTextureSize.Height;
                    this.texels[1].s[1] = 32f / Constants.objectTextureSize.Width;
                    this.texels[1].t[1] = 48f / Constants.objectTextureSize.Height;
                    break;
                // The atlas column comes from the enum's integer value: for a value of 3, entry 0
                // covers pixels 32 to 48 and entry 1 covers 48 to 64, in the row from 16 to 32.
                case TextureValue.wall_up:
                case TextureValue.wall_right:
                case TextureValue.wall_upper_right:
                    //bottom left
                    this.texels[0].s[0] = ((int)textureValue - 1) * 16f / Constants.objectTextureSize.Width;
                    this.texels[0].t[0] = 16f / Constants.objectTextureSize.Height;
                    this.texels[0].s[1] = (((int)textureValue - 1) * 16f + 16) / Constants.objectTextureSize.Width;
                    this.texels[0].t[1] = 32f / Constants.objectTextureSize.Height;
                    //bottom right
                    this.texels[1].s[0] = ((int)textureValue) * 16f / Constants.objectTextureSize.Width;
                    this.texels[1].t[0] = 16f / Constants.objectTextureSize.Height;
                    this.texels[1].s[1] = (((int)textureValue) * 16f + 16) / Constants.objectTextureSize.Width;
                    this.texels[1].t[1] = 32f / Constants.objectTextureSize.Height;
                    break;
                // Same scheme shifted one column left, in another row: for a value of 3, entry 0
                // covers pixels 16 to 32 and entry 1 covers 32 to 48, in the row from 0 to 16.
                case TextureValue.wall_left:
                case TextureValue.wall_upper_left:
                case TextureValue.wall_lower_left_corner:
                    //bottom left
                    this.texels[0].s[0] = ((int)textureValue - 2) * 16f / Constants.objectTextureSize.Width;
                    this.texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
                    this.texels[0].s[1] = (((int)textureValue - 2) * 16f + 16) / Constants.objectTextureSize.Width;
                    this.texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
                    //bottom right
                    this.texels[1].s[0] = ((int)textureValue - 1) * 16f / Constants.objectTextureSize.Width;
                    this.texels[1].t[0] = 0f / Constants.objectTextureSize.Height;
                    this.texels[1].s[1] = (((int)textureValue - 1) * 16f + 16) / Constants.objectTextureSize.Width;
                    this.texels[1].t[1] = 16f / Constants.objectTextureSize.Height;
                    break;
            }
            // Pairs of texture values share a door number; a value with no case leaves doorNumber
            // as it was.
            switch (textureValue) {
                case TextureValue.wall_empty:
                    this.doorNumber = (int)(DoorNumber.wall_empty);
                    break;
                case TextureValue.wall_up:
                case TextureValue.wall_left:
                    this.doorNumber = (int)(DoorNumber.wall_up);
                    break;
                case TextureValue.wall_right:
                case TextureValue.wall_upper_left:
                    this.doorNumber = (int)(DoorNumber.wall_right);
                    break;
                case TextureValue.wall_upper_right:
                case TextureValue.wall_lower_left_corner:
                    this.doorNumber = (int)(DoorNumber.wall_upper_right);
                    break;
            }
        }
    }
}
