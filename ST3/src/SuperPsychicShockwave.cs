/*
 * A stronger psychic shockwave variant with a longer lifespan, a range of 128, its own sound, and
 * a sprite that flips every 12 units.
 */
using System;

namespace ST3
{
    public class SuperPsychicShockwave : PsychicShockwave
    {
        public SuperPsychicShockwave() : base()
        {
            lifespan = 550;
            damage = 2;
            travelDistance = 128;
            soundEffect = AudioPlayer.sfx.super_psychic_shockwave;
            this.setupTextureCoordinates(TextureValue.wall_broken_left);
        }

        protected override void updateSprite()
        {
            // Period 24: at 30 units, the remainder 6 shows the first frame; at 40 units, the
            // remainder 16 shows the second.
            if (Math.Abs(distanceAttacked.X) % 24.0f >= 12.0f ||
                Math.Abs(distanceAttacked.Y) % 24.0f >= 12.0f)
            {
                textureOffset = startingTextureOffset + 1;
            }
            else
            {
                textureOffset = startingTextureOffset;
            }
        }
    }
}
