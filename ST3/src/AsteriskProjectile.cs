/*
 * Carries one of the shots spawned by Asterisk.explode. setupAttack fixes its start point, owner
 * and signed travel vector from movingDirection. attack then advances it each frame until it has
 * covered that distance or touched an enemy. It moves 1.18 × elapsedTime of its attack distance
 * per frame, much faster than the asterisk itself, and alternates two sprite frames every 15
 * units.
 */
using System;

namespace ST3
{
    public class AsteriskProjectile : Weapon
    {
        /// <summary>
        /// Uses the wall-explosion sound and the wall_broken_top_left texture row.
        /// </summary>
        public AsteriskProjectile()
        {
            damage = 2.0f;
            travelDistance = 128;
            soundEffect = AudioPlayer.sfx.wall_explode;
            setupTextureCoordinates(TextureValue.wall_broken_top_left);
        }

        /// <summary>
        /// Uses the same layout as the other weapons: 16 cells of 16 pixels along the row picked by
        /// textureValue.
        /// </summary>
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
            distanceAttacked.X += (attackDistance.X * 1.18f * Game.elapsedTime);
            weaponMovementValue.X = (attackDistance.X * 1.18f * Game.elapsedTime);
            distanceAttacked.Y += (attackDistance.Y * 1.18f * Game.elapsedTime);
            weaponMovementValue.Y = (attackDistance.Y * 1.18f * Game.elapsedTime);

            // Ends before moving or drawing once either axis has overshot its target distance.
            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) ||
                Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }

            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;

            updateBoundingBox();
            // Unlike Asterisk, collisions are tested on every frame, because setupAttack clears
            // jumpAttack.
            checkAllEnemyCollisions();
            if (collision != Collision.None)
            {
                return true;
            }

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
        /// h and v are the horizontal and vertical travel lengths. movingDirection must already be
        /// set, since the switch reads it to give them a sign, with positive Y meaning up. For
        /// LowerLeft with h = 128, the vector is (-128, -v) and the sprite starts at 12.
        /// </summary>
        public override void setupAttack(float h, float v, PointF startingLocation, Player attacker)
        {
            this.startingLocation.X = startingLocation.X;
            this.startingLocation.Y = startingLocation.Y;
            Attacker = attacker;

            weaponOffset.X = 0.0f;
            weaponOffset.Y = 0.0f;
            jumpAttack = false;

            // Each direction gets an even base frame from 0 to 14, so attack can show it and the
            // following odd frame. A direction matching no case keeps the previous vector and
            // frame.
            switch (movingDirection)
            {
                case Direction.Up:
                    attackDistance.X = 0.0f;
                    attackDistance.Y = v;
                    textureOffset = 0;
                    break;
                case Direction.Down:
                    attackDistance.X = 0.0f;
                    attackDistance.Y = -v;
                    textureOffset = 2;
                    break;
                case Direction.Left:
                    attackDistance.X = -h;
                    attackDistance.Y = 0.0f;
                    textureOffset = 4;
                    break;
                case Direction.Right:
                    attackDistance.X = h;
                    attackDistance.Y = 0.0f;
                    textureOffset = 6;
                    break;
                case Direction.UpperLeft:
                    attackDistance.X = -h;
                    attackDistance.Y = v;
                    textureOffset = 8;
                    break;
                case Direction.UpperRight:
                    attackDistance.X = h;
                    attackDistance.Y = v;
                    textureOffset = 10;
                    break;
                case Direction.LowerLeft:
                    attackDistance.X = -h;
                    attackDistance.Y = -v;
                    textureOffset = 12;
                    break;
                case Direction.LowerRight:
                    attackDistance.X = h;
                    attackDistance.Y = -v;
                    textureOffset = 14;
                    break;
            }

            // attack alternates frames against this saved base.
            startingTextureOffset = textureOffset;
        }
    }
}
