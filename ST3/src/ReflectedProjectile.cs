/*
 * Carries a shot that flies along the player's facing direction. setupAttack sets its start point,
 * direction vector and first frame. Each attack call then advances it at 0.225 of attackDistance
 * per unit of elapsed time. It has no jump lift or collision delay, so enemy hits are tested from
 * the first call. It ends on overshoot or a hit, and otherwise alternates between two frames.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace ST3
{
    public class ReflectedProjectile : Weapon
    {
        public ReflectedProjectile()
        {
            damage = 2.5F;
            travelDistance = 32 * 16;
            setupTextureCoordinates(TextureValue.wall_left_and_right);
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                texels[i].s[0]      = (i * 16.0f) / Constants.weaponTextureSize.Width;
                texels[i].t[0]      = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f)/ Constants.weaponTextureSize.Height;
                texels[i].s[1]      = (i * 16.0f + 16.0f)  / Constants.weaponTextureSize.Width;
                texels[i].t[1]      = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f + 16.0f ) / Constants.weaponTextureSize.Height;
            }
        }
        public override bool attack(float xPos, float yPos)
        {
            // The full distance is covered after 1 / 0.225, about 4.44 units of elapsed time.
            distanceAttacked.X += attackDistance.X * .225f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X *.225f * Game.elapsedTime;
            distanceAttacked.Y += attackDistance.Y * .225f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * .225f * Game.elapsedTime;

            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;

            updateBoundingBox();
            
            checkAllEnemyCollisions();
            if (collision != Collision.None)
            {
                return true;
            }

            // Alternates the base and next frame every 15 units of travel on either axis.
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
        /// <summary>
        /// h and v are magnitudes whose signs come from the player's FacingDirection at call time.
        /// weaponOffset is zeroed and jumpAttack cleared so that nothing left from an earlier use
        /// lifts the shot.
        /// </summary>
        public override void setupAttack(float h, float v, PointF startingLocation, Player attacker)
        {
            this.startingLocation.X = startingLocation.X;
            this.startingLocation.Y = startingLocation.Y;

            // The direction is read from the active player, not from the caller, so the shot
            // leaves along the player's current facing.
            movingDirection = Game.ActivePlayer.FacingDirection;
            Attacker = attacker;

            weaponOffset.X = 0;
            weaponOffset.Y = 0;

            jumpAttack = false;

            // Each facing picks a signed vector and an even base frame, from 0 for Up through 14
            // for LowerRight. For example, LowerLeft with h = v = 4 gives the vector (-4, -4) and
            // uses frames 12 and 13.
            switch (Game.ActivePlayer.FacingDirection)
            {
                case (Direction.Up):
                    attackDistance.X = 0;
                    attackDistance.Y = v;
                    textureOffset = 0;
                    break;
                case (Direction.Down):
                    attackDistance.X = 0;
                    attackDistance.Y = -v;
                    textureOffset = 2;
                    break;
                case (Direction.Left):
                    attackDistance.X = -h;
                    attackDistance.Y = 0;
                    textureOffset = 4;
                    break;
                case (Direction.Right):
                    attackDistance.X = h;
                    attackDistance.Y = 0;
                    textureOffset = 6;
                    break;
                case (Direction.UpperLeft):
                    attackDistance.X = -h;
                    attackDistance.Y = v;
                    textureOffset = 8;
                    break;
                case (Direction.UpperRight):
                    attackDistance.X = h;
                    attackDistance.Y = v;
                    textureOffset = 10;
                    break;
                case (Direction.LowerLeft):
                    attackDistance.X = -h;
                    attackDistance.Y = -v;
                    textureOffset = 12;
                    break;
                case (Direction.LowerRight):
                    attackDistance.X = h;
                    attackDistance.Y = -v;
                    textureOffset = 14;
                    break;
            }
            // Saved so that attack can alternate between this base frame and the next one.
            startingTextureOffset = textureOffset;
        }
    }
}
