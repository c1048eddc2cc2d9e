/*
 * The strongest psychic shockwave variant, with damage 2.5, range 512, lifespan 1450 and a sprite
 * that flips every 25 units.
 */
using System;

namespace ST3
{
    public class UltraPsychicShockwave : PsychicShockwave
    {
        public UltraPsychicShockwave() : base()
        {
            lifespan = 1450;
            damage = 2.5f;
            travelDistance = 512;
            soundEffect = AudioPlayer.sfx.ultra_psychic_shockwave;
            this.setupTextureCoordinates(TextureValue.wall_broken_right);
        }

        protected override void updateSprite()
        {
            // Period 50: 30 units leave a remainder of 30 and show the second frame; 60 units
            // leave 10 and show the first.
            if (Math.Abs(distanceAttacked.X) % 50.0f >= 25.0f ||
                Math.Abs(distanceAttacked.Y) % 50.0f >= 25.0f)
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
