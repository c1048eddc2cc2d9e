/*
 * Moves a thrown asterisk shot outward from its start point each frame, tests it against enemies
 * and alternates two sprite frames as it travels. attack is called once per frame. It returns true
 * once the shot has passed its full attack distance or hit something, and false after drawing
 * while the shot is still moving. explode spawns two AsteriskProjectile shots at the current
 * position and resets the active player's pose.
 */
using System;

namespace ST3
{
    public class Asterisk : Weapon
    {
        public Asterisk() 
        {
            damage = 2.0f;
            travelDistance = 512;
            setupTextureCoordinates(TextureValue.wall_full);
        }

        /// <summary>
        /// Builds 16 cells of 16 pixels each along one row of the weapon texture. The row is found
        /// by counting textureValue*16 pixels down from the top edge, so a larger enum value picks
        /// a lower row. For example, count 3 gives s running from 48 to 64 pixels, divided by the
        /// texture width.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int count = 0; count < 16; ++count)
            {
                // Lower Left
                texels[count].s[0] = (float)(count * 16) / Constants.weaponTextureSize.Width;
                texels[count].t[0] = 
                    (float)(Constants.weaponTextureSize.Height - ((int)textureValue * 16)) / Constants.weaponTextureSize.Height;

                // Upper Right
                texels[count].s[1] = (float)(count * 16 + 16) / Constants.weaponTextureSize.Width;
                texels[count].t[1] = 
                    (float)(Constants.weaponTextureSize.Height - ((int)textureValue * 16) + 16) / Constants.weaponTextureSize.Height;
            }
        }

        public override bool attack(float xPos, float yPos)
        {
            // Each frame moves the shot by 0.14 × elapsedTime of attackDistance. With
            // attackDistance.X at 100 and elapsedTime at 0.5, it steps 7 units and passes 100 on
            // the fifteenth such frame. weaponMovementValue holds only this frame's step.
            distanceAttacked.X += (attackDistance.X * 0.14f * Game.elapsedTime);
            weaponMovementValue.X = (attackDistance.X * 0.14f * Game.elapsedTime);
            distanceAttacked.Y += (attackDistance.Y * 0.14f * Game.elapsedTime);
            weaponMovementValue.Y = (attackDistance.Y * 0.14f * Game.elapsedTime);

            if (jumpAttack)
            {
                // In a jump attack toward a side or diagonal, the shot sinks by 2.24 × elapsedTime
                // each frame.
                if (Game.ActivePlayer.FacingDirection != Direction.Up
                    && Game.ActivePlayer.FacingDirection != Direction.Down)
                {
                    weaponOffset.Y = weaponOffset.Y - (2.24f * Game.elapsedTime);
                }
            }

            // The range check comes before Location is updated, so the overshooting frame is not
            // moved, collided or drawn.
            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;

            updateBoundingBox();
            // During a jump attack, enemy hits are ignored until allowCollisions is true, which
            // this method sets once the shot is 40 units out on either axis.
            if (!jumpAttack || (jumpAttack && allowCollisions))
            {
                checkAllEnemyCollisions();
                if (collision != Collision.None)
                {
                    return true;
                }
            }

            if (Math.Abs(distanceAttacked.X) >= 40.0f || Math.Abs(distanceAttacked.Y) >= 40.0f)
            {
                textureOffset = startingTextureOffset + 1;
                allowCollisions = true;
            }

            // Alternates frames every 15 units. At 20 units, 20 % 30 is 5 and the base frame
            // shows; at 47 units, 47 % 30 is 17 and the next frame shows.
            if (Math.Abs(distanceAttacked.X) % 30 >= 15.0f || Math.Abs(distanceAttacked.Y) % 30 >= 15.0f)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }

            draw();

            return false;
        }

        /// <summary>
        /// Reads movingDirection, so it must be set beforehand. Straight motion yields a
        /// perpendicular pair of shots, and diagonal motion yields shots along the other diagonal,
        /// all from Location and credited to the same Attacker.
        /// </summary>
        public void explode()
        {
            switch (movingDirection)
            {
                case Direction.Up:
                case Direction.Down:
                    WeaponManager.SetupAttack(Direction.Left, Location, WeaponType.AsteriskProjectile, Attacker);
					WeaponManager.SetupAttack(Direction.Right, Location, WeaponType.AsteriskProjectile, Attacker);
                    break;
                case Direction.Left:
                case Direction.Right:
                    WeaponManager.SetupAttack(Direction.Up, Location, WeaponType.AsteriskProjectile, Attacker);
					WeaponManager.SetupAttack(Direction.Down, Location, WeaponType.AsteriskProjectile, Attacker);
                    break;
                case Direction.UpperLeft:
                case Direction.LowerRight:
					WeaponManager.SetupAttack(Direction.LowerLeft, Location, WeaponType.AsteriskProjectile, Attacker);
                    WeaponManager.SetupAttack(Direction.UpperRight, Location, WeaponType.AsteriskProjectile, Attacker);
                    break;
                case Direction.UpperRight:
                case Direction.LowerLeft:
                    WeaponManager.SetupAttack(Direction.LowerRight, Location, WeaponType.AsteriskProjectile, Attacker);
                    WeaponManager.SetupAttack(Direction.UpperLeft, Location, WeaponType.AsteriskProjectile, Attacker);
                    break;
            }
            
            // The base pose is three times the facing value; while mid-jump, each facing instead
            // gets a fixed index from 24 to 31.
            Game.ActivePlayer.textureOffset = (int)Game.ActivePlayer.FacingDirection * 3;

            if (Game.ActivePlayer.midjump)
            {
                switch (Game.ActivePlayer.FacingDirection)
                {
                    case Direction.Up:
                        Game.ActivePlayer.textureOffset = 24;
                        break;
                    case Direction.Down:
                        Game.ActivePlayer.textureOffset = 25;
                        break;
                    case Direction.Left:
                        Game.ActivePlayer.textureOffset = 26;
                        break;
                    case Direction.Right:
                        Game.ActivePlayer.textureOffset = 27;
                        break;
                    case Direction.UpperLeft:
                        Game.ActivePlayer.textureOffset = 28;
                        break;
                    case Direction.UpperRight:
                        Game.ActivePlayer.textureOffset = 29;
                        break;
                    case Direction.LowerLeft:
                        Game.ActivePlayer.textureOffset = 30;
                        break;
                    case Direction.LowerRight:
                        Game.ActivePlayer.textureOffset = 31;
                        break;
                }
            }
        }
    }
}
