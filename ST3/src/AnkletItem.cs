/*
 * Anklet pickup: touching it marks it retrieved, makes the anklet the item in use and pauses the
 * game, then useItem plays a pickup animation and returns true when it ends. Each useItem call
 * adds Game.elapsedTime to two timers. For 4 seconds the player's texture toggles between the
 * texture it had at the start and an anklet texture. At the end the anklet texture stays, the game
 * resumes and the player is flagged as wearing the anklet.
 */
using System;
using System.Drawing;
using Tao.OpenGl;
using Tao.OpenAl;

namespace ST3
{
    public class AnkletItem : Item
    {
        /// <summary>
        /// Seconds since the animation began; 0 means the next useItem call starts a new run.
        /// </summary>
        private float totalFlash;
        private float flashTime;

        /// <summary>
        /// Anklet texture picked when the run starts: the vitamin X variant if that is active,
        /// otherwise the plain one.
        /// </summary>
        uint nextTexture;
        uint textureBeforePause;

        public AnkletItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            itemType = ItemType.Anklet;
        }

        public override void retrieveItem()
        {
            if (Game.mike.boundingBox.Equals(this.boundingBox, 0, -8))
            {
                retrieved = true;

                InventoryManager.ItemBeingUsed = itemType;
                Game.isPaused = true;
            }
        }

        public override bool useItem()
        {
            if (totalFlash == 0)
            {
                textureBeforePause = Game.mike.texture;

                if (InventoryManager.IsUsingVitaminX)
                {
                    nextTexture = Game.mike.vitaminxAnkletTexture;
                }
                else
                {
                    nextTexture = Game.mike.ankletTexture;
                }

                Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);
            }

            totalFlash += Game.elapsedTime;

            if (totalFlash < 4.0f)
            {
                flashTime += Game.elapsedTime;
                // Toggles roughly every 0.18 s, about 22 times in 4 s; comparing with nextTexture
                // makes each toggle show whichever texture is not current.
                if (flashTime > 0.18f)
                {
                    if (Game.mike.texture != nextTexture)
                    {
                        Game.mike.texture = nextTexture;
                    }
                    else
                    {
                        Game.mike.texture = textureBeforePause;
                    }

                    flashTime = 0;

                    // Toggles within the first 0.7 s make no sound.
                    if (totalFlash > 0.7f)
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
                }
            }
            else
            {
                totalFlash = 0;
                flashTime = 0;

                // Forced to nextTexture so the end state does not depend on which texture the last
                // toggle left showing.
                Game.mike.texture = nextTexture;
                Game.isPaused = false;

                Game.mike.isWearingAnklet = true;

                return true;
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
