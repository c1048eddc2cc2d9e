/*
 * Rod item whose use fades a full-screen white quad in and out and makes Minie enemies in the
 * current room appear. Each useItem call moves flashTime by Game.elapsedTime: up to 0.3 s while
 * fadeOut is true, then back down to 0. When it peaks, appear is called on every Minie in the
 * room's enemy list. When it returns to 0, both fields are back at their starting values and the
 * call returns true, so the next use repeats the sequence.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class RodOfSightItem : Item
    {
        /// <summary>
        /// Seconds into the current half of the flash, kept within 0 to 0.3.
        /// </summary>
        private float flashTime;
        private bool fadeOut = true;

        public RodOfSightItem(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            pickUpAmount = 4;
            itemType = ItemType.RodOfSight;
        }

        public override bool useItem()
        {
            bool finishedFlashing = false;

            if (fadeOut)
            {
                // flashTime is 0 only at the start of a use, so the sound plays once.
                if (flashTime == 0)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);
                }

                flashTime += Game.elapsedTime;

                if (flashTime >= 0.3f)
                {
                    // Clamped so alpha peaks at exactly 1 and the way back down takes the full 0.3
                    // s.
                    flashTime = 0.3f;
                    fadeOut = false;

                    for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
                    {
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i] is Minie)
                        {
                            ((Minie)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i]).appear();
                        }
                    }
                }
            }
            else
            {
                flashTime -= Game.elapsedTime;

                if (flashTime <= 0)
                {
                    flashTime = 0;
                    fadeOut = true;

                    finishedFlashing = true;
                }
            }


            // Alpha follows flashTime in both halves, e.g. 0.15 s gives 0.5.
            float alpha = flashTime / 0.3f;

            // Lighting and texturing are turned off so the quad is a flat colour; both are turned
            // back on afterwards and the usual alpha blend is restored.
            Gl.glDisable(Gl.GL_LIGHTING);
            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_SRC_ALPHA);
            Gl.glColor4f(255, 255, 255, alpha);

            Gl.glPushMatrix();
            Gl.glBegin(Gl.GL_QUADS);
            Gl.glVertex2f(0, 0);
            // The quad covers 0 to 512 by 0 to 464 in the current projection.
            Gl.glVertex2f(0, 464);
            Gl.glVertex2f(512, 464);
            Gl.glVertex2f(512, 0);
            Gl.glEnd();
            Gl.glPopMatrix();

            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);

            if (finishedFlashing)
            {
                return true;
            }
            else
            {
                return false;
            }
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
