using System;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;
namespace ST3
{
    /// <summary>
    /// Base for everything drawn from a texture: subclasses fill the texture coordinates, and the
    /// location setter keeps the bounding box in line with the position.
    /// </summary>
    public abstract class Sprite
    {
        /// <summary>
        /// Class that holds s and t values that are used when drawing sprites to tell it what portion of the spriteset to use.
        /// </summary>
        public class TextureCoordinates : ICloneable
        {                
            public float[] s = new float[2];
            public float[] t = new float[2];

            //method used to clone a TextureCoordinates object rather than doing a shallow copy
            public object Clone()
            {
                // The s and t arrays are copied too, so editing the clone's coordinates leaves the
                // original unchanged.
                TextureCoordinates texels = new TextureCoordinates();
                texels.s = (float[])this.s.Clone();
                texels.t = (float[])this.t.Clone();
                return texels;
            }
        }

        /// <summary>
        /// Actual bounding box used in collision detecton for non tile-based collision.
        /// </summary>
        public class BoundingBox
        {
            /// <summary>
            /// Determines whether or not bounding boxes are equal for moving platform collision.
            /// </summary>
            /// <param name="bb"></param>
            /// <param name="xOffset"></param>
            /// <param name="yOffset"></param>
            /// <returns></returns>
            public bool Equals(BoundingBox bb, float xOffset, float yOffset)
            {
                // The 0.1f nudge stops a float just below a whole number, such as 15.9999, from
                // truncating down a pixel. Matching either the left or the right edge is enough.
                if(((int)(min.X + 0.1f)  == (int)(bb.min.X + 0.1f + xOffset) ||
                    (int)(max.X + 0.1f) == (int)(bb.max.X + 0.1f + xOffset)))
                {
                    // This box's top, 8 units higher, must line up with the other box's top plus
                    // yOffset.
                    if((int)(min.Y + 0.1f - 8f) == (int)(bb.min.Y + 0.1f + yOffset))
                    {
                        return true;
                    }
 
                }
                return false;
            }

            /// <summary>
            /// Determines whether or not bounding boxes are intersected for non-tile based collision.
            /// </summary>
            /// <param name="bb"></param>
            /// <returns></returns>
            public bool Intersects(BoundingBox bb)
            {
                // Each axis is checked by seeing if the two boxes' ranges overlap, which also
                // covers a box that fully contains the other one.
                if(min.X <= bb.max.X && max.X >= bb.min.X)
                {
                    if(min.Y <= bb.max.Y && max.Y >= bb.min.Y)
                    {
                        return true;
                    }

                }
                return false;
            }
            public PointF min = new PointF();
            public PointF max = new PointF();
        }          
       

        /// <summary>
        /// Actual opengl texture.
        /// </summary>
        public uint texture;

        /// <summary>
        /// Index into texels picking which frame is drawn; it must stay below texels.Length.
        /// </summary>
        public int textureOffset;
        /// <summary>
        /// This determines what type of collision is used by this sprite (tile based, bounding, etc)
        /// </summary>
        public Collision collisionType;
        public SpriteValue spriteValue;

        /// <summary>
        /// An array is used so sprites with several frames can hold one set per frame, and it is
        /// never empty, so offset 0 is always valid.
        /// </summary>
        protected TextureCoordinates[] texels = new TextureCoordinates[] { new TextureCoordinates() }; // always use at least one set (usage depends on sprite)
        public BoundingBox boundingBox = new BoundingBox();
      
        //object positon on screen
        private PointF location = new PointF();
        public PointF Location
        {
            get { return location; }
            set 
            {
                // Setting a field of Location, such as Location.X, changes only a copy and never
                // moves the bounding box; assign a whole PointF.
                location = value;
                updateBoundingBox();
            }
        }
        //size of object drawn to map
        public Size size = new Size(16, 16);



        public bool isVisible = true;
        /// <summary>
        /// Constructor
        /// </summary>
        protected Sprite()
        {
        }

        /// <summary>
        /// Draws the Sprite.
        /// </summary>
        public virtual void draw()
        {
            if (isVisible)
            {
                Gl.glBindTexture(Gl.GL_TEXTURE_2D, texture);
                Gl.glPushMatrix();
                Gl.glTranslatef(this.Location.X, this.Location.Y, 0);
                // Drawing is doubled, so a 16 by 16 sprite covers 32 by 32 screen units;
                // updateBoundingBox uses this same factor.
                Gl.glScalef(2, 2, 1);
                Gl.glBegin(Gl.GL_QUADS);
                {
                    Gl.glTexCoord2f(texels[textureOffset].s[0], texels[textureOffset].t[0]);
                    Gl.glVertex2f(0, 0);

                    Gl.glTexCoord2f(texels[textureOffset].s[0], texels[textureOffset].t[1]);
                    // The corners go in the order top-left, bottom-left, bottom-right, top-right,
                    // with t[0] and t[1] on the top and bottom edges.
                    Gl.glVertex2f(0, this.size.Height);

                    Gl.glTexCoord2f(texels[textureOffset].s[1], texels[textureOffset].t[1]);
                    Gl.glVertex2f(this.size.Width, this.size.Height);

                    Gl.glTexCoord2f(texels[textureOffset].s[1], texels[textureOffset].t[0]);
                    Gl.glVertex2f(this.size.Width, 0);
                }
                Gl.glEnd();
                Gl.glPopMatrix();
            }
        }

        /// <summary>
        /// Draws the Sprite for selection in the editor.
        /// </summary>
        public void select()
        {
            // The sprite value becomes the GL name on the selection stack, so picking in the
            // editor reports which kind of sprite was hit.
            int selectId = (int)this.spriteValue;
            Gl.glPushName(selectId);
            draw();
            Gl.glPopName();
        }

        /// <summary>
        /// Updates the bounding box.
        /// </summary>
        public virtual void updateBoundingBox()
        {
            boundingBox.min.X = (int)(this.Location.X + 0.1f);
            // Edges are inclusive, so width 16 gives Location.X through X+31. The height is fixed
            // at 31, not taken from size.Height.
            boundingBox.max.X = (int)(this.Location.X + ((float)size.Width * 2) - 1f + 0.1f);
            boundingBox.min.Y = (int)(this.Location.Y + 0.1f);
            boundingBox.max.Y = (int)(this.Location.Y + 31f + 0.1f);
        }
        protected abstract void setupTextureCoordinates(TextureValue textureValue);
    }
}
