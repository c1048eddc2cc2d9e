/*
 * A water-linked tile that stays invisible until triggered. Triggering draws it and sets the
 * linked water tile's texture; reset hides it again and restores that texture for the room.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    public class InvisibleTile : STObjectTrigger {
        /// <summary>
        /// Both indices default to -1 and are passed straight to TriggerActions.changeWaterTexture.
        /// </summary>
        public int waterTileIndex=-1;
        public int startingWaterTileIndex=-1;
        public InvisibleTile(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue) {
                this.collisionType = Collision.Tile;
        }

        public void reset(int roomNumber) {
            textureOffset = 0;
            this.triggered = false;
            // startingWaterTileIndex goes in the argument where triggerInvisibleTile passes 1.
            TriggerActions.changeWaterTexture(waterTileIndex, startingWaterTileIndex,roomNumber);
        }

        public override void draw() {
            if (this.triggered == true) {
                base.draw();
            }
        }
        public void triggerInvisibleTile(int roomNumber) {
            this.triggered = true;
            TriggerActions.changeWaterTexture(waterTileIndex, 1,roomNumber);
        }

        protected override void setupTextureCoordinates(TextureValue textureValue) {
            //bottom left, top
            this.texels[0].s[0] = 0f / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = 16f / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = 80f / Constants.objectTextureSize.Height;
        }
        /// <summary>
        /// Marking the tile triggered makes draw render it, so the editor shows it with the atlas
        /// cell at pixels 384 to 400.
        /// </summary>
        public void changeToLevelEditorTexture() {
            this.triggered = true;
            //bottom left, top
            this.texels[0].s[0] = 384f / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = 400f / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
            return;
        }
    }
}
