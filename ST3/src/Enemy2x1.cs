/*
 * Abstract enemy base whose full constructor fixes size at 32 by 16; the parameterless one leaves
 * setup to subclasses.
 */
using System.Drawing;

namespace ST3
{
    public abstract class Enemy2x1 : Enemy
    {
        #region Constructors
        public Enemy2x1(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            size = new Size(32, 16);
        }

        public Enemy2x1()
        {
        }
        #endregion
    }
}
