/*
 * A yoyo that extends from the given position and then returns along the same line, switching
 * direction through yoyoOrientation. Each attack call moves it 2.5× attackDistance per unit of
 * elapsed time. It flips to Returning at full reach or on hitting an enemy or item, and the attack
 * ends once distanceAttacked crosses back past zero. Location is rebuilt every frame from xPos and
 * yPos, so the yoyo is placed relative to whatever point the caller passes.
 */
using System;

namespace ST3
{
    public class Yoyo : Weapon
    {
        public enum YoyoOrientation
        {
            Extending,
            Returning
        };

        /// <summary>
        /// The zero value, Extending, is the start state; nothing in this class switches it back
        /// from Returning.
        /// </summary>
        private YoyoOrientation yoyoOrientation;

        public Yoyo()
            : base()
        {
            damage = 1;
            travelDistance = 48;
            this.setupTextureCoordinates(TextureValue.wall_up);
        }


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
            if (yoyoOrientation == YoyoOrientation.Extending)
            {
                distanceAttacked.X += attackDistance.X * 2.5f * Game.elapsedTime;
                weaponMovementValue.X = attackDistance.X * 2.5f * Game.elapsedTime;

                distanceAttacked.Y += attackDistance.Y * 2.5f * Game.elapsedTime;
                weaponMovementValue.Y = attackDistance.Y * 2.5f * Game.elapsedTime;

                if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up &&
                    !Direction.Down.Equals(Game.ActivePlayer.FacingDirection))
                {
                    // A sideways jump attack drops by 40 (25 × 1.6) per unit of elapsed time while
                    // extending. The drift stays in weaponOffset during the return.
                    weaponOffset.Y -= 25.0f * 1.6f * Game.elapsedTime; ;
                }

                if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                    Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
                {
                    // Clamping to full reach makes the return cover the same distance as the
                    // extension. At the 2.5 multiplier, each leg takes 0.4 units of elapsed time.
                    distanceAttacked.X = attackDistance.X;
                    distanceAttacked.Y = attackDistance.Y;
                    yoyoOrientation = YoyoOrientation.Returning;
                }
            }
            else
            {
                distanceAttacked.X -= attackDistance.X * 2.5f * Game.elapsedTime;
                weaponMovementValue.X = -attackDistance.X * 2.5f * Game.elapsedTime;

                distanceAttacked.Y -= attackDistance.Y * 2.5f * Game.elapsedTime;
                weaponMovementValue.Y = -attackDistance.Y * 2.5f * Game.elapsedTime;

                // A sign crossing ends the attack. With a reach of -48 on X, a distanceAttacked of
                // -2 plus a 2.4 step (48 × 2.5 × 0.02) becomes 0.4, which is positive, so the
                // method returns true.
                if ((attackDistance.X < 0.0f && distanceAttacked.X > 0.0f) ||
                    (attackDistance.X > 0.0f && distanceAttacked.X < 0.0f) ||
                    (attackDistance.Y < 0.0f && distanceAttacked.Y > 0.0f) ||
                    (attackDistance.Y > 0.0f && distanceAttacked.Y < 0.0f))
                {
                    return true;
                }
            }

            Location.X = xPos + distanceAttacked.X + weaponOffset.X;
            Location.Y = yPos + distanceAttacked.Y + weaponOffset.Y;
            updateBoundingBox();

            if (!jumpAttack || (jumpAttack && allowCollisions))
            {
                checkAllEnemyCollisions();
                checkAllItemCollisions();
            }

            // Any hit turns the yoyo around and shows the second frame. Later frames keep
            // checking, so the yoyo can register another collision on the way back.
            if (collision != Collision.None)
            {
                yoyoOrientation = YoyoOrientation.Returning;
                textureOffset = startingTextureOffset + 1;
            }

            if (Math.Abs(distanceAttacked.X) >= 40.0f || Math.Abs(distanceAttacked.Y) >= 40.0f)
            {
                textureOffset = startingTextureOffset + 1;
            }

            if (yoyoOrientation == YoyoOrientation.Extending)
            {
                if (Math.Abs(distanceAttacked.X) >= 10.0f || Math.Abs(distanceAttacked.Y) >= 10.0f)
                {
                    allowCollisions = true;
                }
            }
            else
            {
                // Only axes with a nonzero reach count. So a horizontal throw is not hidden just
                // because its Y distance stays at 0.
                if ((Math.Abs(distanceAttacked.X) <= 8.0f && attackDistance.X != 0.0f) ||
                    (Math.Abs(distanceAttacked.Y) <= 8.0f && attackDistance.Y != 0.0f))
                {
                    textureOffset = (int)WeaponSpriteValue.weapon_gone;
                }
            }

            this.draw();

            return false;
        }
    }
}
