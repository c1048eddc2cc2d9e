/*
 * Throws a yo-yo-style weapon out to 48 units (32 + 16) and pulls it back. While Extending, it
 * moves outward at 7 times attackDistance per unit of elapsed time. On passing attackDistance, it
 * clamps there, requests a SuperNovaProjectile attack from its location and switches to Returning.
 * Returning moves it back until it crosses its start, at which point attack returns true. Its
 * position follows the xPos and yPos passed on each call, and an enemy or item hit turns it around
 * early.
 */
using System;
using System.Xml.Serialization;

namespace ST3
{
    public class SuperNova : Weapon
    {
        public enum YoyoOrientation
        {
            Extending = 0, 
            Returning
        }

        /// <summary>
        /// Starts as Extending, the enum's zero value. Within this class it is only ever changed to
        /// Returning.
        /// </summary>
        YoyoOrientation yoyoOrientation;
        
        private float speed = 7.0f;
        
        public SuperNova()
        {
            damage = 2.5f;
            travelDistance = 32 * 1 + 16;
            soundEffect = AudioPlayer.sfx.supernova;
            setupTextureCoordinates(TextureValue.wall_lower_left_full);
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
            if (yoyoOrientation == YoyoOrientation.Extending)
            {
                distanceAttacked.X += attackDistance.X * speed * Game.elapsedTime;
                weaponMovementValue.X = attackDistance.X * speed * Game.elapsedTime;
                distanceAttacked.Y += attackDistance.Y * speed * Game.elapsedTime;
                weaponMovementValue.Y = attackDistance.Y * speed * Game.elapsedTime;

                if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
                {
                    weaponOffset.Y -= 16 * speed * Game.elapsedTime;
                }

                // The clamp puts the yo-yo exactly at full extent. The projectile is requested
                // from Location as set on the previous call, before Location is updated below.
                if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) || Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
                {
                    distanceAttacked.X = attackDistance.X;
                    distanceAttacked.Y = attackDistance.Y;
                    
                    WeaponManager.SetupAttack(Game.ActivePlayer.FacingDirection, Location, WeaponType.SuperNovaProjectile, Attacker);
                    yoyoOrientation = YoyoOrientation.Returning;
                }
            }
            else
            {
                distanceAttacked.X -= attackDistance.X * speed * Game.elapsedTime;
                weaponMovementValue.X = -attackDistance.X * speed * Game.elapsedTime;
                distanceAttacked.Y -= attackDistance.Y * speed * Game.elapsedTime;
                // The Y movement value takes the return sign here, like X.
                weaponMovementValue.Y = -attackDistance.Y * speed * Game.elapsedTime;

                // The return ends once distanceAttacked has crossed zero into the opposite sign of
                // attackDistance. For example, moving Right with attackDistance.X = 48, X going
                // from 3 to -4 ends it.
                if (attackDistance.X < 0 && distanceAttacked.X > 0 || 
                    attackDistance.X > 0 && distanceAttacked.X < 0 || 
                    attackDistance.Y < 0 && distanceAttacked.Y > 0 || 
                    attackDistance.Y > 0 && distanceAttacked.Y < 0)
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

            // A hit from either check reverses the yo-yo immediately and shows the next frame.
            if (collision != Collision.None)
            {
                yoyoOrientation = YoyoOrientation.Returning;
                textureOffset = startingTextureOffset+1;
            }

            if (Math.Abs(distanceAttacked.X) >= 40 || Math.Abs(distanceAttacked.Y) >= 40)
            {
                textureOffset = startingTextureOffset + 1;
            }
            if (yoyoOrientation == YoyoOrientation.Extending)
            {
                // While extending, collisions open after 10 units on either axis, earlier than the
                // 40 units used for the frame change above.
                if (Math.Abs(distanceAttacked.X) >= 10 || Math.Abs(distanceAttacked.Y) >= 10)
                {
                    allowCollisions = true;
                }
            }
            else
            {
                // Near the end of the return, within 8 units on a moving axis, frame 16 is shown.
                // The attackDistance != 0 guard stops an axis that the attack does not move along
                // from triggering this.
                if (Math.Abs(distanceAttacked.X) <= 8 && attackDistance.X != 0 || Math.Abs(distanceAttacked.Y) <= 8 && attackDistance.Y != 0)
                {
                    textureOffset = 16;
                }
            }

            draw();
            return false;
        }
    }
}
