/*
 * Advances a weapon sprite along attackDistance at 0.8 of that distance per unit of elapsed time,
 * taking 1.25 units for the full 192 (32 * 6). Each attack call places it from startingLocation,
 * ends it on overshoot or an enemy hit, and alternates its frames. While AttackTime is under
 * AttackDelay, it also sets the player's frame by facing direction. The constructor sets
 * allowJumpAttacks to false.
 */
using System;
using System.Xml.Serialization;

namespace ST3
{
    public class SpikedShoes : Weapon
    {
        public SpikedShoes()
        {
            damage = 2;
            travelDistance = 32 * 6;
            allowJumpAttacks = false;
            soundEffect = AudioPlayer.sfx.spiked_shoes;
            setupTextureCoordinates(TextureValue.wall_broken_top_right);
        }
        /// <summary>
        /// Cell i of the 16 spans pixels i*16 to i*16+16 horizontally, in the row picked by the
        /// enum's integer value.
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

            // When jumpAttack is set and the player faces sideways or diagonally, weaponOffset.Y
            // drops by 16 * 0.8 per unit of time, reaching 16 in total at full travel.
            if (jumpAttack && Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
            {
                weaponOffset.Y = weaponOffset.Y - 16 * 0.8f * Game.elapsedTime;
            }

            // This is tested before placement, so a step that overshoots ends the attack without
            // drawing at the overshot point.
            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;

            updateBoundingBox();

            // A jump attack waits for allowCollisions, which the 40-unit check below sets. A
            // ground attack checks enemies on every call.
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

            // Bands of 15 units choose the frame: 0 to under 15 shows the base, and 15 to under 30
            // shows the next, repeating every 30.
            if (Math.Abs(distanceAttacked.X) % 30 >= 15 || Math.Abs(distanceAttacked.Y) % 30 >= 15)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }

            // Cardinal facings use player frames 115 to 118, and the diagonals use 41, 43, 45 and
            // 47.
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
                        Game.ActivePlayer.textureOffset = 41;
                        break;
                    case (Direction.UpperRight):
                        Game.ActivePlayer.textureOffset = 43;
                        break;
                    case (Direction.LowerLeft):
                        Game.ActivePlayer.textureOffset = 45;
                        break;
                    case (Direction.LowerRight):
                        Game.ActivePlayer.textureOffset = 47;
                        break;
                }
            }

            draw();

            return false;
        }
    }
}
