/*
 * Models a wall tile that can be set to explode, flash while exploding, and then become either a
 * broken wall or walkable ground. Callers set the outcome with setupExplosion, set isExploding to
 * run the flash in draw, and call smashWall to finish. smashWall rewrites texels[0] in place, so
 * the constructor keeps a clone of the original cell for reset to restore. The texture value picks
 * the main cell, a second top-row cell and a door number.
 */
namespace ST3
{
    public class Wall : STObject
    {
        public enum AfterExplosionType
        {
            Wall,    // Wall is broken
            Ground    // Ground
        }

        public bool canExplode;
        public bool isExploding;
        public bool hasExploded;
        private float flashTime;
        /// <summary>
        /// A copy of entry 0 as it stood after construction; because it is a clone, smashWall's
        /// in-place edits to texels[0] do not reach it.
        /// </summary>
        private Sprite.TextureCoordinates texelsBeforeExplosion;
        public bool starter;
        public bool flashRed;
        public AfterExplosionType afterExplosionType;
        public TextureValue textureValueAfterExplosion;
        public int doorNumber;
        /// <summary>
        /// Stays -1 until setupExplosion supplies an index.
        /// </summary>
        public int starterIndex = -1;
        public bool explodeOnWeaponContact;

        public Wall(PointF location, TextureValue textureValue, SpriteValue spriteValue, bool explodingWall)
            : base(location, textureValue, spriteValue)
        {
            collisionType = Collision.Wall;
            canExplode = explodingWall;
            flashRed = canExplode;
            starter = canExplode;
            texelsBeforeExplosion = (Sprite.TextureCoordinates)texels[0].Clone();
        }

        public void reset()
        {
            // Only a player death undoes an explosion; on any other reset a smashed wall stays
            // broken or open.
            if (InventoryManager.Health <= 0)
            {
                flashTime = 0;
                collisionType = Collision.Wall;
                textureOffset = 0;
                hasExploded = false;
                // Cloned again so the saved copy survives the next smashWall.
                texels[0] = (Sprite.TextureCoordinates)texelsBeforeExplosion.Clone();
            }
        }

        public override void draw()
        {
            if (canExplode && isExploding == true)
            {
                // Swaps offsets 0 and 1 whenever more than 0.07 seconds have built up; zeroing the
                // timer drops the overshoot, so each swap takes at least 0.07 seconds.
                flashTime = flashTime + Game.elapsedTime;

                if (flashTime > .07f)
                {
                    if (textureOffset == 0)
                    {
                        textureOffset = 1;
                    }
                    else
                    {
                        textureOffset = 0;
                    }
                    flashTime = 0;
                }
            }
            base.draw();
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Texture values fall into three bands of 100: below 100 uses row y 112 to 128, 100 to
            // 199 uses row y 48 to 64, and 200 and up uses row y 80 to 96. In each band the column
            // is (value minus the band start) times 16. Example: 105 gives x 80 to 96, which is s
            // 0.15625 to 0.1875.
            if ((int)textureValue < 100)
            {
                texels[0].s[0] = (int)textureValue * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (112f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = ((int)textureValue * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (128f) / Constants.objectTextureSize.Height;
            }
            else if ((int)textureValue < 200)
            {
                texels[0].s[0] = ((int)textureValue - 100) * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (48f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = (((int)textureValue - 100) * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (64f) / Constants.objectTextureSize.Height;
            }
            else // entryway wall
            {
                texels[0].s[0] = ((int)textureValue - 200) * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (80f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = (((int)textureValue - 200) * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (96f) / Constants.objectTextureSize.Height;
            }

            // Stays none for values the switch does not list, which leaves entry 1 untouched;
            // wall_empty sets a top-row cell but keeps the current doorNumber.
            TextureValue textureValueForTile = TextureValue.none;
            //pick door number
            switch (textureValue)
            {
                case TextureValue.wall_up:
                    doorNumber = 3;
                    textureValueForTile = TextureValue.wall_lower_right_corner;
                    break;

                case TextureValue.wall_full:
                    doorNumber = 0;
                    textureValueForTile = TextureValue.wall_up_and_down;
                    break;

                case TextureValue.wall_left:
                    doorNumber = 2;
                    textureValueForTile = TextureValue.wall_lower_left_full;
                    break;

                case TextureValue.wall_right:
                    doorNumber = 1;
                    textureValueForTile = TextureValue.wall_lower_right_full;
                    break;

                case TextureValue.wall_empty:
                    textureValueForTile = TextureValue.wall_lower_left_corner;
                    break;

                case TextureValue.wall_down_full:
                    doorNumber = 0;
                    textureValueForTile = TextureValue.wall_down_full;
                    break;

                case TextureValue.wall_breakable:
                    doorNumber = 0;
                    textureValueForTile = TextureValue.wall_left_and_right;
                    break;
            }

            if (textureValueForTile != TextureValue.none)
            {
                // Entry 1 comes from the atlas top row, y 0 to 16.
                texels[1].s[0] = (int)textureValueForTile * (16f) / Constants.objectTextureSize.Width;
                texels[1].t[0] = (0f) / Constants.objectTextureSize.Height;
                texels[1].s[1] = ((int)textureValueForTile * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[1].t[1] = (16f) / Constants.objectTextureSize.Height;
            }
        }

        public void setupExplosion(TextureValue textureValueAfterExplosion, AfterExplosionType afterExplosionType, int doorNumber, int starterIndex)
        {
            // The doorNumber given here replaces the one chosen from the texture value.
            this.textureValueAfterExplosion = textureValueAfterExplosion;
            this.afterExplosionType = afterExplosionType;
            this.doorNumber = doorNumber;
            this.starterIndex = starterIndex;

            // A Ground outcome always flashes red; a Wall outcome keeps the flag the constructor
            // set.
            if (afterExplosionType == AfterExplosionType.Ground)
            {
                flashRed = true;
            }

            // A wall built without the exploding flag becomes explodable here.
            this.canExplode = true;
        }

        public void smashWall()
        {
            // Ends the flash on offset 0, the entry rewritten below.
            textureOffset = 0;
            isExploding = false;
            hasExploded = true;

            // broken wall
            if (afterExplosionType == AfterExplosionType.Wall)
            {
                // A broken wall keeps Wall collision and takes its cell from row y 112 to 128, the
                // same band as texture values below 100.
                texels[0].s[0] = (int)textureValueAfterExplosion * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (112f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = ((int)textureValueAfterExplosion * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (128f) / Constants.objectTextureSize.Height;
            }
            else // ground
            {
                // Ground stops blocking and uses row y 96 to 112.
                collisionType = Collision.None;

                texels[0].s[0] = (int)textureValueAfterExplosion * (16f) / Constants.objectTextureSize.Width;
                texels[0].t[0] = (96f) / Constants.objectTextureSize.Height;
                texels[0].s[1] = ((int)textureValueAfterExplosion * (16f) + 16f) / Constants.objectTextureSize.Width;
                texels[0].t[1] = (112f) / Constants.objectTextureSize.Height;
            }
        }
    }
}
