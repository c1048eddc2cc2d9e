/*
 * Flies a shot straight along the player's facing direction at 0.25 of attackDistance per unit of
 * elapsed time, covering the full distance after 4 units. setupAttack fixes its start point,
 * signed direction vector and base frame. Each attack call then places it from startingLocation,
 * tests for enemy hits from the first call, alternates two frames, and returns true on overshoot
 * or a hit. It has no jump lift, and its sound effect is set to sfx.none.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace ST3
{
    public class SuperNovaProjectile : Weapon
    {
        public SuperNovaProjectile()
        {
            damage = 2.5F;
            travelDistance = 32 * 16;
            soundEffect = AudioPlayer.sfx.none;

            setupTextureCoordinates(TextureValue.wall_lower_right_full);
        }
        /// <summary>
        /// Cell i spans pixels i*16 to i*16+16 across the texture width. All cells share one row,
        /// chosen by the enum's integer value.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                texels[i].s[0]      = (i * 16.0f) / Constants.weaponTextureSize.Width;
                texels[i].t[0]      = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f) / Constants.weaponTextureSize.Height;
                texels[i].s[1]      = (i * 16.0f + 16.0f) / Constants.weaponTextureSize.Width;
                texels[i].t[1]      = (Constants.weaponTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / Constants.weaponTextureSize.Height;
            }
        }
        public override bool attack(float xPos, float yPos)
        {
            distanceAttacked.X += attackDistance.X * .25f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * .25f * Game.elapsedTime;
            distanceAttacked.Y += attackDistance.Y * .25f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * .25f * Game.elapsedTime;

            // Overshoot is tested before Location changes, so the last drawn position is the final
            // step within attackDistance.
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
        /// Reads the direction from Game.ActivePlayer rather than from a parameter, so h and v only
        /// give magnitudes. weaponOffset is zeroed and jumpAttack cleared, and attack never changes
        /// them afterwards.
        /// </summary>
        public override void setupAttack(float h, float v, PointF startingLocation, Player attacker)
        {
            this.startingLocation.X = startingLocation.X;
            this.startingLocation.Y = startingLocation.Y;

            movingDirection = Game.ActivePlayer.FacingDirection;
            Attacker = attacker;

            weaponOffset.X = 0;
            weaponOffset.Y = 0;

            jumpAttack = false;

            // Up uses +v and Down uses -v, Right uses +h and Left uses -h, and the diagonals
            // combine both. Base frames run 0, 2, and so on up to 14 in case order. For example,
            // UpperRight with h = v = 48 gives the vector (48, 48) and frames 10 and 11.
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
                    attackDistance.Y =  v;
                    textureOffset = 8;
                    break;
                case (Direction.UpperRight):
                    attackDistance.X = h;
                    attackDistance.Y =  v;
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
            // attack alternates between this base frame and the next, switching every 15 units of
            // travel.
            startingTextureOffset = textureOffset;
        }
    }
}
