/*
 * Lantern item whose use plays a sound and then flickers the lighting for about 2.6 seconds. After
 * that the lights stay on and LanternTime is set to 15. Each useItem call adds Game.elapsedTime to
 * both timers and returns true only on the call that finishes.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class LanternItem : Item
    {
        private float flickerTime;
        private float totalFlickerTime;

        public LanternItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 5;
            itemType = ItemType.Lantern;
        }

        public override bool useItem()
        {
            // totalFlickerTime is 0 only at the start of a use, so the sound plays once.
            if (totalFlickerTime == 0)
            {
                Game.audioPlayer.playSFX(AudioPlayer.sfx.mike_hit);
            }

            flickerTime += Game.elapsedTime;
            totalFlickerTime += Game.elapsedTime;

            // Both timers are zeroed here so the next use starts over.
            if (totalFlickerTime > 2.6f)
            {
                flickerTime = 0;
                totalFlickerTime = 0;

                LightSwitch.turnOnLights();
                InventoryManager.LanternTime = 15;

                return true;
            }

            // Every 0.055 s the lighting is switched, about 47 times in 2.6 s; the direction is
            // chosen by comparing Game.currentTexture with objectTexture11.
            if (flickerTime > 0.055f)
            {
                if (Game.currentTexture <= Game.textures.objectTexture11)
                {
                    LightSwitch.triggerDark();
                }
                else
                {
                    LightSwitch.turnOnLights();
                }

                flickerTime = 0;
            }

            return false;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = ((int)textureValue * 16f) / Constants.itemTextureSize.Width;
            texels[0].t[0] = (Constants.itemTextureSize.Height - 16f) / Constants.itemTextureSize.Height;
            texels[0].s[1] = (((int)textureValue * 16f) + 16f) / Constants.itemTextureSize.Width;
            texels[0].t[1] = (Constants.itemTextureSize.Height) / Constants.itemTextureSize.Height;
        }
    }
}
