/*
 * Builds the Mike player: loads his five texture variants, starts on the normal one and sets a 16
 * by 32 size. It then creates 142 texture-coordinate slots, sets up the coordinates and resets the
 * player.
 */
using System.Drawing;

namespace ST3
{
    public class Mike : Player
    {
        public Mike()
        {
            this.normalTexture = Texture.LoadTGA("images\\mike-normal.tga");
            this.hitTexture = Texture.LoadTGA("images\\mike-hit.tga");
            this.ankletTexture = Texture.LoadTGA("images\\mike-anklet.tga");
            this.vitaminxTexture = Texture.LoadTGA("images\\mike-vitaminx.tga");
            this.vitaminxAnkletTexture = Texture.LoadTGA("images\\mike-vitaminx-anklet.tga");

            texture = normalTexture;

            this.size = new Size(16, 32);

            this.texels = new Sprite.TextureCoordinates[142];
            // Every slot gets its own object, so none is null when setupTextureCoordinates runs.
            for (int i = 0; i < 142; i++)
            {
                this.texels[i] = new Sprite.TextureCoordinates();
            }

            this.setupTextureCoordinates(TextureValue.none);

            this.reset();
        }
    }
}
