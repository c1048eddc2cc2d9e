/*
 * Sends a shockwave along its attack vector over a 500-millisecond lifetime. It is placed by the
 * fraction of that lifetime elapsed, not by a per-frame speed. Each attack call moves, checks and
 * draws it, and returns true once it has passed its full distance or hit an enemy. updateSprite is
 * virtual so subclasses can change the animation.
 */
using System;

namespace ST3
{
    public class PsychicShockwave : Weapon
    {
        /// <summary>
        /// Milliseconds since the shockwave started; attack adds to it on every call.
        /// </summary>
        protected int timeAlive;
        protected int lifespan = 500;

        public PsychicShockwave()
        {
            damage = 1.0f;
            travelDistance = 96;
            soundEffect = AudioPlayer.sfx.psychic_shockwave;
            setupTextureCoordinates(TextureValue.wall_broken_bottom_right);
        }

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
            // last and current are lifetime fractions before and after this frame. At 16 ms per
            // frame, timeAlive reaches 512 on the 32nd call and current is 1.024. Any non-zero
            // component then exceeds its target, and the wave ends.
            float last = (float)timeAlive / lifespan;

            timeAlive += Game.elapsedTimeMilliseconds;

            float current = (float)timeAlive / lifespan;
            distanceAttacked.X = attackDistance.X * current;
            distanceAttacked.Y = attackDistance.Y * current;

            if (jumpAttack)
            {
                if (Game.ActivePlayer.FacingDirection != Direction.Up
                    && Game.ActivePlayer.FacingDirection != Direction.Down)
                {
                    // The sink is 16 × the fraction gained this frame, adding up to 16 units over
                    // the full lifetime.
                    weaponOffset.Y = weaponOffset.Y - 16.0f * (current - last);
                }
            }

            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;

            updateBoundingBox();
            if (!jumpAttack || (jumpAttack && allowCollisions))
            {
                checkAllEnemyCollisions();
                if (collision != Collision.None)
                {
                    return true;
                }
            }

            // A jump attack may collide once the wave is 40 units out on either axis. updateSprite
            // then chooses the frame again.
            if (Math.Abs(distanceAttacked.X) >= 40.0f || Math.Abs(distanceAttacked.Y) >= 40.0f)
            {
                textureOffset = startingTextureOffset + 1;
                allowCollisions = true;
            }

            updateSprite();
            draw();

            return false;
        }

        /// <summary>
        /// Alternates two frames every 10 units. At 25 units, 25 % 20 is 5 and the base frame
        /// shows.
        /// </summary>
        protected virtual void updateSprite()
        {
            if (Math.Abs(distanceAttacked.X) % 20 >= 10.0f || Math.Abs(distanceAttacked.Y) % 20 >= 10.0f)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }
        }
    }
}
