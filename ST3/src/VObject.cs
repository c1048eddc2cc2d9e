/*
 * Base for single-cell village tiles: the constructor stores the position and sprite value and
 * then computes texture coordinates through the derived override, and draw() picks each frame
 * between Game.currentTexture and the village common texture.
 */
using System.Drawing;

namespace ST3
{
    public abstract class VObject : STObject
    {
        protected bool useCurrentTexture = false;

        public VObject() : base() { }

        public VObject(PointF location, 
                        TextureValue textureValue, 
                        SpriteValue spriteValue,
                        bool useCurrentTexture) : base()
        {
            this.Location = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            this.useCurrentTexture = useCurrentTexture;
            // This virtual call runs the derived override before the derived constructor body, so
            // overrides may rely only on the fields set above.
            this.setupTextureCoordinates(textureValue);
        }

        public override void draw()
        {
            if (useCurrentTexture)
            {
                // Game.currentTexture holds whatever was set last, for example by VPeople.draw().
                this.texture = Game.currentTexture;
            }
            else
            {
                this.texture = Game.textures.villageCommonTexure;
            }
            base.draw();
        }
    }
}
