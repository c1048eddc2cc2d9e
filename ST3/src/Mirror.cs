/*
 * Runs a timed mirror block lasting 1.2 units of WeaponManager.AttackTime. The mirror appears
 * beside the player after the first quarter, and an enemy projectile that touches it while the
 * player faces a cardinal direction is removed and replaced by a reflected attack. The first call
 * sets the player's pose and stores it in startingTextureOffset. Later calls flip the mirror's
 * frame, position it from mirrorLocations and test projectile collisions. attack returns true only
 * once AttackTime exceeds totalAttackTime.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace ST3
{
    public class Mirror : Weapon
    {
        /// <summary>
        /// Stays false until the first attack call has chosen the player's pose; later calls skip
        /// that setup.
        /// </summary>
        private bool init;
        private float totalAttackTime = 1.2f;
        
        /// <summary>
        /// Mirror offset from the player's location, indexed by the facing direction's integer
        /// value. That value must fall in the range 0 to 7.
        /// </summary>
        private static PointF[] mirrorLocations = new PointF[8] { 
            new PointF( 0,  32 + 14),
            new PointF( 0,  -32 + 2), 
            new PointF(-30, 16), 
            new PointF( 30, 16), 
            new PointF(-26,   26 - 2), 
            new PointF( 26,   26 - 2), 
            new PointF(-26,  -10 - 2), 
            new PointF( 26,  -10 - 2)};
            
        public Mirror()
        {
            damage = 0;
            travelDistance = 32 * 16;
            allowJumpAttacks = false;
            soundEffect = AudioPlayer.sfx.mirror;
            setupTextureCoordinates(TextureValue.wall_up_and_down);
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                texels[i].s[0] = i * 16.0f / Constants.weaponTextureSize.Width;
                texels[i].t[0] = (Constants.weaponTextureSize.Height - (int) textureValue * 16.0f) / Constants.weaponTextureSize.Height;
                texels[i].s[1] = (i * 16.0f + 16.0f) / Constants.weaponTextureSize.Width;
                texels[i].t[1] = (Constants.weaponTextureSize.Height - (int) textureValue * 16.0f + 16.0f) / Constants.weaponTextureSize.Height;
            }
        }
        public override bool attack(float xPos, float yPos)
        {
            if (!init)
            {
                // Each facing direction gets an even player frame, from 32 to 46 in steps of 2.
                // The odd frame after it is the pose used once the mirror is shown.
                if (Game.ActivePlayer.FacingDirection == Direction.Up)
                {
                    Game.ActivePlayer.textureOffset = 32;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.Down)
                {
                    Game.ActivePlayer.textureOffset = 34;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.Left)
                {
                    Game.ActivePlayer.textureOffset = 36;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.Right)
                {
                    Game.ActivePlayer.textureOffset = 38;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.UpperLeft)
                {
                    Game.ActivePlayer.textureOffset = 40;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.UpperRight)
                {
                    Game.ActivePlayer.textureOffset = 42;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.LowerLeft)
                {
                    Game.ActivePlayer.textureOffset = 44;
                }
                else if (Game.ActivePlayer.FacingDirection == Direction.LowerRight)
                {
                    Game.ActivePlayer.textureOffset = 46;
                }

                // Here startingTextureOffset stores the player's pose frame, not the mirror's. The
                // mirror's own pair of frames is facing * 2 and facing * 2 + 1.
                startingTextureOffset = Game.ActivePlayer.textureOffset;
                textureOffset = (int)Game.ActivePlayer.FacingDirection * 2;
                init = true;
            }

            if (WeaponManager.AttackTime > totalAttackTime)
            {
                return true;
            }

            // Toggles between the mirror's two frames on every call.
            if (textureOffset == (int)Game.ActivePlayer.FacingDirection * 2)
            {
                textureOffset = (int)Game.ActivePlayer.FacingDirection * 2 + 1;
            }
            else
            {
                textureOffset = (int)Game.ActivePlayer.FacingDirection * 2;
            }

            if (WeaponManager.AttackTime < totalAttackTime)
            {
                // During the first quarter (0.3 of the 1.2 total), the player keeps the base pose
                // and the mirror is parked at (-5000, -5000) instead of beside the player.
                if (WeaponManager.AttackTime < totalAttackTime/4)
                {
                    Game.ActivePlayer.textureOffset = startingTextureOffset;
                    Location.X = -5000;
                    Location.Y = -5000;
                }
                else
                {
                    Game.ActivePlayer.textureOffset = startingTextureOffset + 1;
                    Location.X = Game.ActivePlayer.Location.X + mirrorLocations[(int)Game.ActivePlayer.FacingDirection].X;
                    Location.Y = Game.ActivePlayer.Location.Y + mirrorLocations[(int)Game.ActivePlayer.FacingDirection].Y;
                }
            }

            updateBoundingBox();
            // Lowers the box's max Y by 8 after the normal update, shrinking the area that catches
            // projectiles.
            boundingBox.max.Y -= 8;

            int n = checkAllProjectileCollisions();

            if (n != -1)
            {
                Projectile p = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList[n];

                // Only the cardinal facings reflect. On a diagonal facing, a touching projectile
                // is left in the list.
                if (Game.ActivePlayer.FacingDirection == Direction.Left || Game.ActivePlayer.FacingDirection == Direction.Right || Game.ActivePlayer.FacingDirection == Direction.Up || Game.ActivePlayer.FacingDirection == Direction.Down)
                {
                    PointF newProjLoc = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList[n].Location;

                    // The spawn point is moved 8 along the axis across the reflection: Up or Down
                    // shifts X, and Left or Right shifts Y.
                    if (Game.ActivePlayer.FacingDirection != Direction.Left && Game.ActivePlayer.FacingDirection != Direction.Right)
                    {
                        newProjLoc.X -= 8;
                    }
                    if (Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
                    {
                        newProjLoc.Y -= 8;
                    }

                    // The reflected attack is set up from the projectile's location before
                    // RemoveAt. Removal drops the entry that n refers to and shifts the indices
                    // after it.
                    WeaponManager.SetupAttack(Game.ActivePlayer.FacingDirection, newProjLoc, WeaponType.RefletedProjectile, Attacker);
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.RemoveAt(n);
                }
            }

            draw();
            return false;
        }
    }
}
