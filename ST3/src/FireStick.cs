/*
 * A straight-line fire-stick shot that starts at its launch point and alternates between two
 * sprite frames. attack runs once per frame. It advances the travelled distance and ends the
 * attack once either axis passes attackDistance or an enemy is hit. Otherwise it repositions,
 * animates and draws the weapon. A sideways jump attack drifts downward, and any jump attack skips
 * enemy checks until it has covered 40 units.
 */
using System;

namespace ST3
{
    public class FireStick : Weapon
    {
        public FireStick()
            : base()
        {
            damage = 2;
            travelDistance = 80;
            this.setupTextureCoordinates(TextureValue.wall_left);
        }

        /// <summary>
        /// Fills all 16 texel entries from one 16-unit-high row chosen by textureValue v. Entry i
        /// spans s from 16i to 16i+16 across the texture width, and t spans from H-16v to H-16v+16
        /// over height H.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                texels[i].s[0] = (float)(i * 16) / Constants.weaponTextureSize.Width;
                texels[i].t[0] =
                    (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f) /
                    Constants.weaponTextureSize.Height;

                texels[i].s[1] = (float)(i * 16 + 16) / Constants.weaponTextureSize.Width;
                texels[i].t[1] = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f + 16.0f) /
                    Constants.weaponTextureSize.Height;
            }
        }

        public override bool attack(float xPos, float yPos)
        {
            // Speed is 0.9 times attackDistance per unit of elapsed time. With attackDistance.X at
            // 80 and elapsedTime at 0.1, each frame adds 7.2, so the 12th frame reaches 86.4 and
            // ends the attack.
            distanceAttacked.X += attackDistance.X * 0.9f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 0.9f * Game.elapsedTime;

            distanceAttacked.Y += attackDistance.Y * 0.9f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 0.9f * Game.elapsedTime;

            if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up &&
                !Direction.Down.Equals(Game.ActivePlayer.FacingDirection))
            {
                // Each step subtracts 9*1.6, 14.4 per unit of time.
                weaponOffset.Y = weaponOffset.Y - 9 * 1.6f * Game.elapsedTime;
            }

            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;
            updateBoundingBox();

            // The collision test runs before allowCollisions is set below. So a jump attack first
            // collides on the frame after it passes 40 units.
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
                allowCollisions = true;
            }

            // Switches frames every 10 units. At 15 units, 15 % 20 = 15 gives the second frame; at
            // 25 units, the remainder 5 gives the first.
            if (Math.Abs(distanceAttacked.X) % 20.0f >= 10.0f ||
                Math.Abs(distanceAttacked.Y) % 20.0f >= 10.0f)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }

            this.draw();

            return false;
        }
    }
}
