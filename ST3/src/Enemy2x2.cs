/*
 * Sets the size of every enemy derived from it to 32 by 32 in both constructors and leaves the
 * rest of construction to Enemy.
 */
using System.Drawing;


namespace ST3
{
    public abstract class Enemy2x2 : Enemy
    {
        #region Constructors

        /// <summary>
        /// A 2x2 enemy class's constructor
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public Enemy2x2(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            size = new Size(32, 32);
        }


        /// <summary>
        /// Used where no location or texture is passed in.
        /// </summary>
        public Enemy2x2()
        {
            size = new Size(32, 32);
        }
        
        #endregion


    }
}
