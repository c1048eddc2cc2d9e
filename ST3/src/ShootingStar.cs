/*
 * A yoyo-style throwing star that extends from the given point, releases a ShootingStarProjectile
 * at full reach, then travels back. Each attack call steps the yoyoOrientation state. Extending
 * adds to distanceAttacked until it passes attackDistance; Returning subtracts until it crosses
 * back past zero, which ends the attack. Location is rebuilt every frame from the xPos and yPos
 * arguments. Contact with an enemy or item turns the star around early.
 */
using System;

namespace ST3
{
    public class ShootingStar : Weapon
    {
        public enum YoyoOrientation
        {
            Extending,
            Returning
        };

        /// <summary>
        /// Starts as Extending, the enum's zero value. attack flips it to Returning, and nothing in
        /// this class sets it back.
        /// </summary>
        private YoyoOrientation yoyoOrientation;

        /// <summary>
        /// Step multiplier: each frame moves attackDistance × 7 × elapsedTime. A 48-unit reach at
        /// elapsedTime 0.02 therefore moves 6.72 per frame.
        /// </summary>
        private float speed = 7.0f;

        public ShootingStar()
            : base()
        {
            damage = 2;
            travelDistance = 48;
            soundEffect = AudioPlayer.sfx.shooting_star;
            this.setupTextureCoordinates(TextureValue.wall_lower_left_corner);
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
                distanceAttacked.X += attackDistance.X * speed * Game.elapsedTime;
                weaponMovementValue.X = attackDistance.X * speed * Game.elapsedTime;

                distanceAttacked.Y += attackDistance.Y * speed * Game.elapsedTime;
                weaponMovementValue.Y = attackDistance.Y * speed * Game.elapsedTime;

                if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up &&
                    !Direction.Down.Equals(Game.ActivePlayer.FacingDirection))
                {
                    // A jump attack facing neither Up nor Down lowers the star by 112 (16 × 7) per
                    // unit of elapsed time.
                    weaponOffset.Y -= 16.0f * speed * Game.elapsedTime; ;
                }

                if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                    Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
                {
                    // Clamps to full reach before turning, so the return trip starts exactly from
                    // attackDistance.
                    distanceAttacked.X = attackDistance.X;
                    distanceAttacked.Y = attackDistance.Y;

                    // The projectile launches from Location as set on the previous frame, because
                    // this frame's Location is only assigned further down. An early turn-around
                    // caused by a collision never reaches this branch, so no projectile is spawned
                    // in that case.
                    WeaponManager.SetupAttack(Game.ActivePlayer.FacingDirection,
                        this.Location,
                        WeaponType.ShootingStarProjectile,
                        this.Attacker);

                    yoyoOrientation = YoyoOrientation.Returning;
                }
            }
            else
            {
                distanceAttacked.X -= attackDistance.X * speed * Game.elapsedTime;
                weaponMovementValue.X = -attackDistance.X * speed * Game.elapsedTime;

                distanceAttacked.Y -= attackDistance.Y * speed * Game.elapsedTime;
                weaponMovementValue.Y = -attackDistance.Y * speed * Game.elapsedTime;

                // Ends once distanceAttacked changes sign against attackDistance. With an X reach
                // of 48, a remaining 3 minus a 6.72 step gives -3.72, so the method returns true.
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
                // Within 8 units of the origin on any moving axis, the returning star shows
                // weapon_gone, hiding it just before the attack ends.
                if ((Math.Abs(distanceAttacked.X) <= 8.0f && attackDistance.X != 0.0f) ||
                    (Math.Abs(distanceAttacked.Y) <= 8.0f && attackDistance.Y != 0.0f))
                {
                    textureOffset = (int)WeaponSpriteValue.weapon_gone;
                }
            }

            draw();

            return false;
        }
    }
}
