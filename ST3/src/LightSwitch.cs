/*
 * A floor switch tied to a shared darkness state. The static triggerDark saves Game.currentTexture
 * and swaps in a dark texture, while triggerLights and turnOnLights put the saved one back. The
 * two static fields are shared by every switch, so one switch's trigger restores the lights for
 * all of them.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    public class LightSwitch : STObjectTrigger {
        /// <summary>
        /// Zero until triggerDark first runs; turnOnLights treats zero as nothing saved and leaves
        /// the texture alone.
        /// </summary>
        private static uint lightTexture;
        private static uint darkTexture;
        public LightSwitch(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue) {
            this.collisionType = Collision.Tile;
        }
        public void reset() {
            this.textureOffset = 0;
            this.triggered = false;
            turnOnLights();
        }
        public void triggerLights() {
            // Offset 1 selects the second texel entry, the cell at pixels 80 to 96.
            this.textureOffset = 1;
            Game.currentTexture = LightSwitch.lightTexture;
            this.triggered = true;
        }
        public static void triggerDark() {
            // The dark variant is chosen by which range the current texture handle falls in: up to
            // 5, up to 10, up to 13, or above.
            if (Game.currentTexture <= 5u)
                darkTexture = Game.textures.objectTextureDark1;
            else if (Game.currentTexture <= 10u)
                darkTexture = Game.textures.objectTextureDark2;
            else if (Game.currentTexture <= 13u)
                darkTexture = Game.textures.objectTextureDark3;
            else
                darkTexture = Game.textures.objectTextureDark4;

            // The light texture is saved before it is replaced, so a later restore returns to it.
            LightSwitch.lightTexture = Game.currentTexture;
            Game.currentTexture = LightSwitch.darkTexture;
        }
        public static void turnOnLights() {
            if (lightTexture != 0)
                Game.currentTexture = LightSwitch.lightTexture;
        }
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            //bottom left, top
            this.texels[0].s[0] = 0f / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = 16f / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = 80f / Constants.objectTextureSize.Height;
            //bottom right, top
            this.texels[1].s[0] = 80f / Constants.objectTextureSize.Width;
            this.texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[1].s[1] = 96f / Constants.objectTextureSize.Width;
            this.texels[1].t[1] = 80f / Constants.objectTextureSize.Height;
        }
    }
}
