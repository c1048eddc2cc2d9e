/*
 * A weapon whose attack only dismisses the summoned mica through WeaponManager and ends on its
 * first call. It keeps the mica texture and size but builds no texture coordinates.
 */
using Tao.OpenGl;

namespace ST3
{
    public class MikeToggle : Weapon
    {
        public MikeToggle()
        {
            damage = 2.0f;
            travelDistance = 192;
            allowJumpAttacks = false;
            soundEffect = AudioPlayer.sfx.none; // none by default
            texture = Game.mica.texture;
            size = new System.Drawing.Size(16, 32);
            setupTextureCoordinates(TextureValue.wall_broken_top_right);
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
        }

        // Disables mike's mica
        public override bool attack(float xPos, float yPos)
        {
            // Returning true at once means this weapon never moves or draws.
            WeaponManager.DismissMica();
            return true;
        }
    }
}
