/*
 * A pressure plate that shows its pushed frame and sets triggered when stepped on; reset always
 * shows it unpushed again.
 */
namespace ST3
{
    public class TriggerStep : STObjectTrigger
    {
        public bool wallExplosionTriggered;

        public TriggerStep(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            collisionType = Collision.Tile;
        }

        public void reset()
        {
            this.textureOffset = 0;

            // Equivalent to: clear the flags unless health is positive and the wall explosion
            // already fired. A step that set off its wall stays triggered across resets while the
            // player lives, and death clears both flags.
            if (InventoryManager.Health <= 0 || (!wallExplosionTriggered && InventoryManager.Health > 0))
            {
                this.triggered = false;
                this.wallExplosionTriggered = false;
            }
        }

        // called when the link steps on it
        public void triggerStep()
        {
            this.textureOffset = 1;
            this.triggered = true;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //unpushed trigger
            texels[0].s[0] = 0f / Constants.objectTextureSize.Width;
            // The unpushed and pushed frames are adjacent cells at x 0 and x 16 in row y 64 to 80.
            texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[0].s[1] = 16f / Constants.objectTextureSize.Width;
            texels[0].t[1] = 80f / Constants.objectTextureSize.Height;

            //pushed trigger
            texels[1].s[0] = 16f / Constants.objectTextureSize.Width;
            texels[1].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[1].s[1] = 32f / Constants.objectTextureSize.Width;
            texels[1].t[1] = 80f / Constants.objectTextureSize.Height;
        }
    }
}
