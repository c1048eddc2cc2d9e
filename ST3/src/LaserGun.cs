/*
 * Moves a laser shot outward along attackDistance at 0.8 of that distance per unit of elapsed
 * time, while swinging it sideways in a repeating 32-unit wave. Each attack call advances the
 * shot, stops on overshoot, computes the sideways offset from movingDirection, places the shot,
 * checks for enemy hits and picks the animation frame. During the attack delay window it also sets
 * the player's sprite frame from the facing direction. The reverse flag puts the wave on the other
 * side of the travel line.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace ST3
{
    public class LaserGun : Weapon
    {
        /// <summary>
        /// When true, the sideways wave offset is negated on both axes, so the shot sits on the
        /// opposite side of its travel line.
        /// </summary>
        public bool reverse;
        public float lastOffset = -18;

        public LaserGun()
        {
            damage = 3.5f;
            travelDistance = 32*4;
            soundEffect = AudioPlayer.sfx.mirror;
            setupTextureCoordinates(TextureValue.wall_broken_bottom_left);
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                texels[i].s[0] = i * 16.0f / Constants.weaponTextureSize.Width;
                texels[i].t[0] = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f) / Constants.weaponTextureSize.Height;
                texels[i].s[1] = (i * 16.0f + 16.0f) / Constants.weaponTextureSize.Width;
                texels[i].t[1] = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / Constants.weaponTextureSize.Height;
            }
        }
        public override bool attack(float xPos, float yPos)
        {
            // Advances by 0.8 of attackDistance per unit of elapsed time, so the full distance is
            // reached after 1.25. weaponMovementValue holds only this call's step.
            distanceAttacked.X += attackDistance.X * 0.8f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 0.8f * Game.elapsedTime;
            distanceAttacked.Y += attackDistance.Y * 0.8f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 0.8f * Game.elapsedTime;

            // During a jump attack while facing sideways or diagonally, the shot is lifted by 16 *
            // 0.8 per unit of time. That totals 16 over the full 1.25-unit travel.
            if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
            {
                weaponOffset.Y = weaponOffset.Y - 16 * 0.8f * Game.elapsedTime;
            }

            // This is checked before Location is set, so the shot is never placed or drawn beyond
            // attackDistance.
            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            PointF temp = new PointF();
            // The phase within the 32-unit wave is the larger of the two axes' remainders, giving
            // a value from 0 up to just under 32 for either sign of travel. For example,
            // distanceAttacked (-50, 0) gives Math.Abs(-18) = 18.
            float currentAttackOffset = Math.Abs(distanceAttacked.X % 32);
            
            if (Math.Abs(distanceAttacked.Y % 32) > currentAttackOffset) currentAttackOffset = Math.Abs(distanceAttacked.Y % 32);

            Direction d = movingDirection;

            switch (d)
            {
                case (Direction.Up):
                case (Direction.Down):
                    // Wave magnitude steps through 8, 12, 16, 12 across each quarter of the
                    // 32-unit cycle. Vertical travel shifts X and horizontal travel shifts Y. For
                    // example, with phase 18 and Right travel, temp.Y = -16.
                    if (currentAttackOffset < 8) temp.X = -8;
                    else if (currentAttackOffset < 16) temp.X = -12;
                    else if (currentAttackOffset < 24) temp.X = -16;
                    else temp.X = -12;
                    break;
                case (Direction.Left):
                case (Direction.Right):
                    if (currentAttackOffset < 8) temp.Y = -8;
                    else if (currentAttackOffset < 16) temp.Y = -12;
                    else if (currentAttackOffset < 24) temp.Y = -16;
                    else temp.Y = -12;
                    break;
                case (Direction.UpperLeft):
                case (Direction.LowerRight):
                    // UpperLeft and LowerRight shift both axes by the same signed amount.
                    // UpperRight and LowerLeft, below, use opposite signs on X and Y.
                    if (currentAttackOffset < 8)
                    {
                        temp.X = -8;
                        temp.Y = -8;
                    }
                    else if (currentAttackOffset < 16)
                    {
                        temp.X = -12;
                        temp.Y = -12;
                    }
                    else if (currentAttackOffset < 24)
                    {
                        temp.X = -16;
                        temp.Y = -16;
                    }
                    else
                    {
                        temp.X = -12;
                        temp.Y = -12;
                    }
                    break;
                case (Direction.UpperRight):
                case (Direction.LowerLeft):
                    if (currentAttackOffset < 8)
                    {
                        temp.X = 8;
                        temp.Y = -8;
                    }
                    else if (currentAttackOffset < 16)
                    {
                        temp.X = 12;
                        temp.Y = -12;
                    }
                    else if (currentAttackOffset < 24)
                    {
                        temp.X = 16;
                        temp.Y = -16;
                    }
                    else
                    {
                        temp.X = 12;
                        temp.Y = -12;
                    }
                    break;
            }

            if (reverse)
            {
                temp.X = -temp.X;
                temp.Y = -temp.Y;
            }
            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X + temp.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y + temp.Y;

            updateBoundingBox();

            // A jump attack skips hit tests until the 40-unit check further down sets
            // allowCollisions, so a jumping shot cannot hit during its first 40 units.
            if (!jumpAttack || (jumpAttack && allowCollisions))
            {
                checkAllEnemyCollisions();

                if (collision != Collision.None)
                {
                    return true;
                }
            }
            if (Math.Abs(distanceAttacked.X) >= 40 || Math.Abs(distanceAttacked.Y) >= 40)
            {
                textureOffset = startingTextureOffset + 1;
                allowCollisions = true;
            }

            // Frames alternate every 15 units of travel. A remainder from 0 to under 15 shows
            // startingTextureOffset, and 15 to under 30 shows the next cell. For example, at 47
            // units, 47 % 30 = 17 selects the next cell.
            if (Math.Abs(distanceAttacked.X) % 30 >= 15 || Math.Abs(distanceAttacked.Y) % 30 >= 15)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }
            // While WeaponManager.AttackTime is below AttackDelay, the player is held in a firing
            // pose chosen by facing direction. A direction outside these eight cases leaves the
            // player frame unchanged.
            if (WeaponManager.AttackTime < WeaponManager.AttackDelay)
            {
                switch (Game.ActivePlayer.FacingDirection)
                {
                    case (Direction.Up):
                        Game.ActivePlayer.textureOffset = 115;
                        break;
                    case (Direction.Down):
                        Game.ActivePlayer.textureOffset = 123;
                        break;
                    case (Direction.Left):
                        Game.ActivePlayer.textureOffset = 124;
                        break;
                    case (Direction.Right):
                        Game.ActivePlayer.textureOffset = 125;
                        break;
                    case (Direction.UpperLeft):
                        Game.ActivePlayer.textureOffset = 126;
                        break;
                    case (Direction.UpperRight):
                        Game.ActivePlayer.textureOffset = 127;
                        break;
                    case (Direction.LowerLeft):
                        Game.ActivePlayer.textureOffset = 128;
                        break;
                    case (Direction.LowerRight):
                        Game.ActivePlayer.textureOffset = 129;
                        break;
                }
            }
            draw();

            return false;
        }
    }
}
