/*
 * Draws a plain 32 by 136 quad at its location with lighting and texturing switched off, then
 * switches both back on.
 */
using System.Drawing;
using Tao.OpenGl;

namespace ST3 {
    public class Stencil : STObject {
        public Stencil(PointF location) {
            this.collisionType = Collision.None;
            this.Location = new PointF(location.X, location.Y);
        }
        public override void draw() {
            // The matrix push and pop keep the translation from affecting later drawing.
            Gl.glPushMatrix();
            Gl.glTranslatef(Location.X, Location.Y, 0);
            Gl.glDisable(Gl.GL_LIGHTING);
            Gl.glDisable(Gl.GL_TEXTURE_2D);
            Gl.glBegin(Gl.GL_QUADS);
            Gl.glVertex2f(0, 0);
            Gl.glVertex2f(0, 136);
            Gl.glVertex2f(32, 136);
            Gl.glVertex2f(32, 0);
            Gl.glEnd();
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_TEXTURE_2D);
            Gl.glPopMatrix();
        }
        protected override void setupTextureCoordinates(TextureValue textureValue) {
        }
    }
}
