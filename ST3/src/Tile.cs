/*
 * A tile object that uses Tile collision and takes its picture from a 16-pixel-high strip of the
 * object texture.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class Tile : STObject
    {
        public Tile( PointF location, TextureValue textureValue, SpriteValue spriteValue ) : 
              base( location, textureValue, spriteValue )
        {
            this.collisionType = Collision.Tile;
        }

        // Override.
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Each texture value selects a 16-pixel column of the strip between pixels 64 and 80.
            // For value 3, s runs from 48 to 64 pixels; dividing by the texture size gives 0 to 1
            // coordinates.
            texels[0].s[0] = ((int)textureValue * 16f) / Constants.objectTextureSize.Width;
            texels[0].t[0] = 64f / Constants.objectTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16f + 16f) / Constants.objectTextureSize.Width;
            texels[0].t[1] = 80f / Constants.objectTextureSize.Height;
        }
    }
}
