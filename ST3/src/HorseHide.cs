/*
 * Drives a straight-line weapon attack one frame at a time. The constructor sets damage 2 and a
 * travel distance of 512 (32 * 16), then builds the sprite cells. Each attack call advances the
 * weapon along attackDistance, places it relative to startingLocation, tests for enemy hits and
 * draws it. attack returns true once travel passes attackDistance on either axis or a hit is
 * registered, and false after drawing a frame.
 */
using System;
using System.Xml.Serialization;

namespace ST3
{
    public class HorseHide : Weapon
    {
        public HorseHide()
        {
            damage = 2;
            travelDistance = 32 * 16;
            setupTextureCoordinates(TextureValue.wall_down_full);
        }
        /// <summary>
        /// Builds 16 animation cells, each 16 by 16 pixels, in one texture row picked by the enum's
        /// integer value. s spans pixels i*16 to i*16+16 across the width, and t is measured from
        /// the height. For example, with a 256-pixel-high texture, row 2 gives t0 = 224/256 and t1
        /// = 240/256.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                texels[i].s[0]      = i * 16.0f    / Constants.weaponTextureSize.Width;
                texels[i].t[0]      = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f) / Constants.weaponTextureSize.Height;
                texels[i].s[1]      = (i * 16.0f + 16.0f  ) / Constants.weaponTextureSize.Width;
                texels[i].t[1]      = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / Constants.weaponTextureSize.Height;
            }
        }
        public override bool attack(float xPos, float yPos)
        {
            // At factor 0.2 the weapon covers attackDistance once accumulated elapsed time reaches
            // 5. The jump lift below drops by 16 in total over that same span.
            distanceAttacked.X += attackDistance.X * 0.2f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 0.2f * Game.elapsedTime;
            distanceAttacked.Y += attackDistance.Y * 0.2f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 0.2f * Game.elapsedTime;

            if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
            {
                weaponOffset.Y = weaponOffset.Y - 16 * 0.2f * Game.elapsedTime;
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
            if (Math.Abs(distanceAttacked.X) >= 40 || Math.Abs(distanceAttacked.Y) >= 40)
            {
                textureOffset = startingTextureOffset + 1;
                allowCollisions = true;
            }

            if (Math.Abs(distanceAttacked.X) % 30 >= 15 || Math.Abs(distanceAttacked.Y) % 30 >= 15)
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
    }
}
