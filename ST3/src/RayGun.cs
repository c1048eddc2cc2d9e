/*
 * Fires a straight ray along attackDistance at 0.8 of that distance per unit of elapsed time,
 * covering it after 1.25 units. Each attack call advances and places the ray, ends it on overshoot
 * or an enemy hit, and alternates its two animation frames. While the attack delay lasts, it also
 * poses the player in a firing frame for the facing direction.
 */
using System;
using System.Xml.Serialization;

namespace ST3
{
    public class RayGun : Weapon
    {
        public RayGun()
        {
            damage = 2;
            travelDistance = 32 * 6;
            soundEffect = AudioPlayer.sfx.supernova;
            setupTextureCoordinates(TextureValue.wall_broken_top_right);
        }

        /// <summary>
        /// Lays 16 cells of 16 pixels side by side in the texture row given by the enum's integer
        /// value. A larger value gives smaller t coordinates.
        /// </summary>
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
            distanceAttacked.X += attackDistance.X * 0.8f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 0.8f * Game.elapsedTime;
            distanceAttacked.Y += attackDistance.Y * 0.8f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 0.8f * Game.elapsedTime;

            // A jump attack lifts the ray by up to 16 over a full travel when the player faces
            // sideways or diagonally. Facing Up or Down leaves the offset unchanged.
            if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
            {
                weaponOffset.Y = weaponOffset.Y - 16 * 0.8f * Game.elapsedTime;
            }

            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;

            updateBoundingBox();

            // Until allowCollisions is set, a jump attack is drawn without hit tests. A ground
            // attack tests for hits on every call.
            if (!jumpAttack || (jumpAttack && allowCollisions))
            {
                checkAllEnemyCollisions();

                if (collision != Collision.None)
                {
                    return true;
                }
            }

            // After 40 units on either axis, collisions are enabled for the rest of this attack.
            // The frame chosen here is replaced by the alternation below.
            if (Math.Abs(distanceAttacked.X) >= 40 || Math.Abs(distanceAttacked.Y) >= 40)
            {
                textureOffset = startingTextureOffset + 1;
                allowCollisions = true;
            }

            // The frame follows 15-unit bands of travel. For example, at 20 units 20 % 30 = 20
            // shows the second frame, and at 35 units the remainder 5 shows the first.
            if (Math.Abs(distanceAttacked.X) % 30 >= 15 || Math.Abs(distanceAttacked.Y) % 30 >= 15)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }

            // Player frames 115 to 122 map the eight facings in case order, for as long as
            // AttackTime is under AttackDelay.
            if (WeaponManager.AttackTime < WeaponManager.AttackDelay)
            {
                switch (Game.ActivePlayer.FacingDirection)
                {
                    case (Direction.Up):
                        Game.ActivePlayer.textureOffset = 115;
                        break;
                    case (Direction.Down):
                        Game.ActivePlayer.textureOffset = 116;
                        break;
                    case (Direction.Left):
                        Game.ActivePlayer.textureOffset = 117;
                        break;
                    case (Direction.Right):
                        Game.ActivePlayer.textureOffset = 118;
                        break;
                    case (Direction.UpperLeft):
                        Game.ActivePlayer.textureOffset = 119;
                        break;
                    case (Direction.UpperRight):
                        Game.ActivePlayer.textureOffset = 120;
                        break;
                    case (Direction.LowerLeft):
                        Game.ActivePlayer.textureOffset = 121;
                        break;
                    case (Direction.LowerRight):
                        Game.ActivePlayer.textureOffset = 122;
                        break;
                }
            }
            draw();

            return false;
        }
    }
}
