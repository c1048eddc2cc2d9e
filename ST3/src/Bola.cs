/*
 * Bola weapon: the constructor builds sixteen 16-pixel frames from one row of the weapon texture.
 * Each call to attack advances the weapon from its starting location, checks for enemy hits,
 * alternates two frames and draws it. It returns true once the weapon has passed its full reach or
 * hit something.
 */
using System;

namespace ST3
{
    public class Bola : Weapon
    {
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 16; i++)
            {
                // Frame i spans pixels i*16 to i*16+16 across. The row is picked by the enum's
                // integer value, counted in 16-pixel steps down from the texture's height.
                texels[i].s[0] = (i * 16f) / Constants.weaponTextureSize.Width;
                texels[i].t[0] = (Constants.weaponTextureSize.Height - (int)textureValue * 16f) / Constants.weaponTextureSize.Height;
                texels[i].s[1] = ((i * 16f) + 16f) / Constants.weaponTextureSize.Width;
                texels[i].t[1] = (Constants.weaponTextureSize.Height - (int)textureValue * 16f + 16f) / Constants.weaponTextureSize.Height;
            }
        }

        public Bola()
        {
            damage = 1f;
            travelDistance = 512; //Bola distace should be equal to 16 squares away
            setupTextureCoordinates(TextureValue.wall_right);
        }

        public override bool attack(float xPos, float yPos)
        {
            // Each call moves a fifth of the travel vector per unit of elapsed time, so with
            // attackDistance.X 512 and elapsedTime 0.01 the step is 1.024.
            distanceAttacked.X += attackDistance.X * 0.2f * Game.elapsedTime;
            weaponMovementValue.X = attackDistance.X * 0.2f * Game.elapsedTime;
            distanceAttacked.Y += attackDistance.Y * 0.2f * Game.elapsedTime;
            weaponMovementValue.Y = attackDistance.Y * 0.2f * Game.elapsedTime;
            if (jumpAttack)
            {
                if (Game.ActivePlayer.FacingDirection != Direction.Up && Game.ActivePlayer.FacingDirection != Direction.Down)
                    weaponOffset.Y = weaponOffset.Y - 3.2f * Game.elapsedTime;
            }

            // An axis with zero travel never trips this test, so a horizontal throw ends only on
            // X.
            if (Math.Abs(distanceAttacked.X) > Math.Abs(attackDistance.X) || Math.Abs(distanceAttacked.Y) > Math.Abs(attackDistance.Y))
            {
                return true;
            }
            Location.X = startingLocation.X + distanceAttacked.X + weaponOffset.X;
            Location.Y = startingLocation.Y + distanceAttacked.Y + weaponOffset.Y;
            updateBoundingBox();

            // A jump attack hits only after allowCollisions is set, once 40 units have been
            // covered.
            if (!jumpAttack || (jumpAttack && allowCollisions))
            {
                checkAllEnemyCollisions();
                if (collision != Collision.None)
                {
                    return true;
                }
            }

            if (Math.Abs(distanceAttacked.X) >= 40f || Math.Abs(distanceAttacked.Y) >= 40f)
            {
                textureOffset = startingTextureOffset + 1;
                allowCollisions = true;
            }

            // Frames swap every 15 units: at 20 units, 20 % 30 = 20 picks the second frame; at 35
            // units, 5 picks the first.
            if ((Math.Abs(distanceAttacked.X) % 30f >= 15f) || (Math.Abs(distanceAttacked.Y) % 30f >= 15f))
                textureOffset = startingTextureOffset + 1;
            else
                textureOffset = startingTextureOffset;

            draw();

            return false;
        }
    }
}
