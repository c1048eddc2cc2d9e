/*
 * A straight-flying projectile released by the shooting star. setupAttack must run first. It
 * records the launch point and turns the active player's facing into a signed attackDistance and a
 * starting sprite. Each attack call then advances at 1× attackDistance per unit of elapsed time
 * and ends on overshoot or an enemy hit. Otherwise it positions, animates and draws the
 * projectile. Unlike FireStick and Slingshot, it has no jump drift and no jump gating of
 * collisions.
 */
using System;
using System.Drawing;

namespace ST3
{
    public class ShootingStarProjectile : Weapon
    {
        public ShootingStarProjectile() : base()
        {
            damage = 2;
            travelDistance = 80;
            soundEffect = AudioPlayer.sfx.none;
            this.setupTextureCoordinates(TextureValue.wall_lower_right_corner);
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
            // With a factor of 1, an 80-unit reach takes one full unit of elapsed time. The frame
            // that passes 80 on either axis ends the attack.
            distanceAttacked.X += attackDistance.X * 1.0f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 1.0f * Game.elapsedTime;

            distanceAttacked.Y += attackDistance.Y * 1.0f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 1.0f * Game.elapsedTime;

            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;
            updateBoundingBox();

            // Checks enemies only, not items, on every frame.
            checkAllEnemyCollisions();
            if (collision != Collision.None)
            {
                return true;
            }

            // Alternates frames every 15 units. At 20 units, 20 % 30 = 20 gives the second frame;
            // at 35 units, the remainder 5 gives the first.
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
        /// h and v are the reach magnitudes. Their signs come from the active player's facing, not
        /// from any argument.
        /// </summary>
        public override void setupAttack(float h, float v, PointF startingLocation, Player attacker)
        {
            this.startingLocation.X = startingLocation.X;
            this.startingLocation.Y = startingLocation.Y;
            // movingDirection and the switch below both use Game.ActivePlayer's facing,
            // independent of the attacker argument.
            movingDirection = Game.ActivePlayer.FacingDirection;
            this.Attacker = attacker;

            weaponOffset.X = 0.0f;
            weaponOffset.Y = 0.0f;

            jumpAttack = false;

            // Positive Y is up here: Up gives +v and Down gives -v. Diagonals set both axes; for
            // example, LowerLeft gives (-h, -v). A facing of None matches no case and leaves
            // attackDistance and textureOffset as they were.
            switch (Game.ActivePlayer.FacingDirection)
            {
                case Direction.Up:
                    attackDistance.X = 0.0f;
                    attackDistance.Y = v;
                    textureOffset = (int)WeaponSpriteValue.weapon_up_1;
                    break;

                case Direction.Down:
                    attackDistance.X = 0.0f;
                    attackDistance.Y = -v;
                    textureOffset = (int)WeaponSpriteValue.weapon_down_1;
                    break;

                case Direction.Left:
                    attackDistance.X = -h;
                    attackDistance.Y = 0.0f;
                    textureOffset = (int)WeaponSpriteValue.weapon_left_1;
                    break;

                case Direction.Right:
                    attackDistance.X = h;
                    attackDistance.Y = 0.0f;
                    textureOffset = (int)WeaponSpriteValue.weapon_right_1;
                    break;

                case Direction.UpperLeft:
                    attackDistance.X = -h;
                    attackDistance.Y = v;
                    textureOffset = (int)WeaponSpriteValue.weapon_upper_left_1;
                    break;

                case Direction.UpperRight:
                    attackDistance.X = h;
                    attackDistance.Y = v;
                    textureOffset = (int)WeaponSpriteValue.weapon_upper_right_1;
                    break;

                case Direction.LowerLeft:
                    attackDistance.X = -h;
                    attackDistance.Y = -v;
                    textureOffset = (int)WeaponSpriteValue.weapon_lower_left_1;
                    break;

                case Direction.LowerRight:
                    attackDistance.X = h;
                    attackDistance.Y = -v;
                    textureOffset = (int)WeaponSpriteValue.weapon_lower_right_1;
                    break;
            }

            // Saved after the switch so that attack toggles between this direction's first sprite
            // and the one after it.
            this.startingTextureOffset = textureOffset;
        }
    }
}
