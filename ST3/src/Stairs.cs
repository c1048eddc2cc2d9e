/*
 * Places a stairs tile that blocks nothing and has one frame: a 16-pixel cell in the object atlas
 * row y 16 to 32 whose column is the texture value times 16, so value 3 spans x 48 to 64.
 */
namespace ST3
{
    public class Stairs : STObject
    {
        public Stairs(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            collisionType = Collision.None;
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = (int)textureValue * 16f / Constants.objectTextureSize.Width;
            texels[0].t[0] = 16f / Constants.objectTextureSize.Height;
            texels[0].s[1] = ((int)textureValue * 16 + 16f) / Constants.objectTextureSize.Width;
            texels[0].t[1] = 32f / Constants.objectTextureSize.Height;
        }
    }
}
