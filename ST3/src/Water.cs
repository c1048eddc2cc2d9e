/*
 * Sets up a water tile, or one of the bases built on the same class, with Water collision. The
 * texel setup picks an atlas and row from the sprite value and copies entry 0 into entry 1, so
 * both frames match until updateTexels gives plain water two different cells.
 * getStartingWaterTileIndex reports the current offset for water sprites and -1 for every other
 * sprite value.
 */
namespace ST3
{
    public class Water : STObject
    {
        public Water(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            this.collisionType = Collision.Water;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Sprite values below 360 use object row y 80 to 96, with the column set to the
            // texture value times 16; for example value 2 spans x 32 to 48.
            if ((int)spriteValue < 360)
            {
                texels[0].s[0] = (int)textureValue * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (80f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = ((int)textureValue * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (96f) / Constants.objectTextureSize.Height;
            }

            // set up turret texels and half of their texture is offscreen
            else if (spriteValue == SpriteValue.turretBase)
            {
                // The enemy atlas is 512 by 512, so y 240 to 256 maps to t 0.46875 to 0.5.
                texels[0].s[0] = (int)textureValue * (16f) / Constants.enemyTextureSize.Width;
                texels[0].t[0] = (256f - 16f) / Constants.enemyTextureSize.Height;
                texels[0].s[1] = ((int)textureValue * (16f) + 16f) / Constants.enemyTextureSize.Width;
                texels[0].t[1] = (256f) / Constants.enemyTextureSize.Height;
            }
            // the death disc's base which is 16 pixels
            else if (spriteValue == SpriteValue.deathDiscBase)
            {
                // A 16-pixel cell in the enemy atlas at y 224 to 240.
                texels[0].s[0] = (int)textureValue * (16f) / Constants.enemyTextureSize.Width;
                texels[0].t[0] = (224f) / Constants.enemyTextureSize.Height;
                texels[0].s[1] = ((int)textureValue * (16f) + 16f) / Constants.enemyTextureSize.Width;
                texels[0].t[1] = (240f) / Constants.enemyTextureSize.Height;
            }
            else
            {
                // Any other sprite value of 360 or more uses object row y 48 to 64.
                texels[0].s[0] = (int)textureValue * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (48f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = ((int)textureValue * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (64f) / Constants.objectTextureSize.Height;
            }

            // Entry 1 mirrors entry 0, so both frames show the same cell.
            texels[1].s[0] = texels[0].s[0];
            texels[1].t[0] = texels[0].t[0];
            texels[1].s[1] = texels[0].s[1];
            texels[1].t[1] = texels[0].t[1];
        }

        public void updateTexels()
        {
            // Plain and shadow water get two cells, x 0 and x 16 in row y 80 to 96, so their
            // frames differ, while pits use x 32 for both frames. Other sprite values keep what
            // setupTextureCoordinates set.
            if (spriteValue == SpriteValue.water_normal || spriteValue == SpriteValue.water_shadow)
            {
                texels[0].s[0] = 0f / Constants.objectTextureSize.Width;
                texels[0].t[0] = 80f / Constants.objectTextureSize.Height;
                texels[0].s[1] = 16f / Constants.objectTextureSize.Width;
                texels[0].t[1] = 96f / Constants.objectTextureSize.Height;

                texels[1].s[0] = 16f / Constants.objectTextureSize.Width;
                texels[1].t[0] = 80f / Constants.objectTextureSize.Height;
                texels[1].s[1] = 32f / Constants.objectTextureSize.Width;
                texels[1].t[1] = 96f / Constants.objectTextureSize.Height;
            }
            else if (spriteValue == SpriteValue.water_pit || spriteValue == SpriteValue.water_pit_grass)
            {
                texels[0].s[0] = 32f / Constants.objectTextureSize.Width;
                texels[0].t[0] = 80f / Constants.objectTextureSize.Height;
                texels[0].s[1] = 48f / Constants.objectTextureSize.Width;
                texels[0].t[1] = 96f / Constants.objectTextureSize.Height;

                texels[1].s[0] = 32f / Constants.objectTextureSize.Width;
                texels[1].t[0] = 80f / Constants.objectTextureSize.Height;
                texels[1].s[1] = 48f / Constants.objectTextureSize.Width;
                texels[1].t[1] = 96f / Constants.objectTextureSize.Height;
            }
        }

        public int getStartingWaterTileIndex()
        {
            switch (this.spriteValue)
            {
                case SpriteValue.water_normal:
                case SpriteValue.water_shadow:
                case SpriteValue.water_pit:
                case SpriteValue.water_pit_grass:
                case SpriteValue.water_skull_left:
                case SpriteValue.water_skull_middle:
                case SpriteValue.water_skull_right:
                case SpriteValue.water_bone:
                    // The eight water sprite values report their current frame offset; every other
                    // sprite value returns -1, the same value the waterTileIndex fields elsewhere
                    // start with.
                    return this.textureOffset;
            }

            return -1;
        }

        public void changeToLevelEditorTexture()
        {
            // Only water_pit gets an editor icon: the top-row cell at x 496 to 512, which is the
            // last column of the 512-pixel-wide atlas.
            if (spriteValue == SpriteValue.water_pit)
            {
                texels[0].s[0] = 496f / Constants.objectTextureSize.Width;
                texels[0].t[0] = 0f / Constants.objectTextureSize.Height;
                texels[0].s[1] = 512f / Constants.objectTextureSize.Width;
                texels[0].t[1] = 16f / Constants.objectTextureSize.Height;
            }
        }
    }
}
