/*
 * A slingshot shot that travels in a straight line from its launch point at 0.9× attackDistance
 * per unit of elapsed time. Each attack call ends the shot on overshoot or an enemy hit. Otherwise
 * it positions, animates and draws the shot. A sideways jump shot sinks, and any jump shot skips
 * enemy checks until it is 40 units out.
 */
using System;

namespace ST3
{
    public class Slingshot : Weapon
    {
        public Slingshot()
            : base()
        {
            damage = 2;
            travelDistance = 80;
            this.setupTextureCoordinates(TextureValue.wall_upper_left);
        }

        /// <summary>
        /// Each of the 16 entries covers a 16-unit column, from i*16 to i*16+16 across the width,
        /// inside the single 16-unit row chosen by textureValue.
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
            distanceAttacked.X += attackDistance.X * 0.9f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 0.9f * Game.elapsedTime;

            distanceAttacked.Y += attackDistance.Y * 0.9f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 0.9f * Game.elapsedTime;

            if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up &&
                !Direction.Down.Equals(Game.ActivePlayer.FacingDirection))
            {
                // Subtracting from the offset each frame accumulates the downward drift;
                // 9*1.6 gives 14.4 per unit of time.
                weaponOffset.Y = weaponOffset.Y - 9 * 1.6f * Game.elapsedTime;
            }

            // A true return means the shot is over. It fires on the frame where either axis passes
            // its reach, before drawing, so that overshooting frame is never shown.
            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;
            updateBoundingBox();

            // A non-jump shot tests enemies on every frame. A jump shot tests them only once
            // allowCollisions is set, which the check below does on the frame after the shot
            // reaches 40 units.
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

            // Period 20: at 12 units, 12 % 20 = 12 shows the second frame; at 22 units, the
            // remainder 2 shows the first.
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
