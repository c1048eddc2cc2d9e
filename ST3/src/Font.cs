/*
 * Loads an uncompressed 32-, 24- or 8-bit TGA image into an OpenGL texture and compiles 64 display
 * lists, one per 16x16 glyph, so a string can be drawn as one list call per character. The
 * constructor loads and builds. The print methods bind the texture, translate to the start point
 * and call the lists with the text's ASCII bytes. Each list draws its glyph and then moves 16
 * units right, and a list base offset of 32 maps character code 32 to the first glyph.
 */
using System;
using System.IO;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class Font : IDisposable
    {
        /// <summary>
        /// OpenGL texture id, or 0 when loading failed.
        /// </summary>
        private uint texture;
        /// <summary>
        /// First of 64 consecutive list ids; list baseDisplayList + i draws glyph i.
        /// </summary>
        private uint baseDisplayList;
        private Size size;

        private int numberOfLettersInTexture;

        private bool disposed;


        public Font(string fileName)
        {
            texture = LoadFontFromTGA(fileName);
        }

        #region IDisposable Members

        public void Dispose()
        { 
            // Dispose of the object. 
            Dispose(true); 
            // Take yourself off of the finalization queue 
            // to prevent finalization code for this object 
            // from executing a second time. 
            GC.SuppressFinalize(this); 
        } 
 
        private void Dispose(bool disposing) 
        { 
            if (!this.disposed) 
            { 
                // Indicate that the instance has been disposed. 
                this.disposed = true;    
            } 
        }

        ~Font()
        {
            Dispose(false);
        }

        #endregion

        private uint LoadFontFromTGA(string fileName)
        {
            try
            {
                Byte[] tga = File.ReadAllBytes(fileName);

                // TGA header: byte 1 is the colour-map type and byte 2 the image type. Only "no
                // colour map" with uncompressed true-colour (2) or greyscale (3) is accepted;
                // anything else returns 0 before any texture is created.
                if (tga[1] != 0)
                    return 0;

                if (tga[2] != 2 && tga[2] != 3)
                    return 0;

                // Byte 16 is bits per pixel; bytes 12 to 15 hold little-endian width and height,
                // e.g. bytes 0x00, 0x01 give 256.
                int imageResolution = tga[16];

                if (imageResolution != 32 && imageResolution != 24 && imageResolution != 8)
                    return 0;

                size.Width = tga[12] + (tga[13] << 8);
                size.Height = tga[14] + (tga[15] << 8);

                uint id;
                Gl.glGenTextures(1, out id);
                Gl.glBindTexture(Gl.GL_TEXTURE_2D, id);

                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_WRAP_S, Gl.GL_REPEAT);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_WRAP_T, Gl.GL_REPEAT);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, Gl.GL_LINEAR);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, Gl.GL_LINEAR);

                Gl.glTexEnvf(Gl.GL_TEXTURE_FILTER_CONTROL_EXT, Gl.GL_TEXTURE_LOD_BIAS_EXT, -1.5f);

                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_GENERATE_MIPMAP_SGIS, 1);
                Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_REPLACE);

                // Pinning keeps the array's address fixed while OpenGL copies from it; pixel data
                // is read from offset 18, right after the fixed-size header.
                System.Runtime.InteropServices.GCHandle pinned = System.Runtime.InteropServices.GCHandle.Alloc(tga, System.Runtime.InteropServices.GCHandleType.Pinned);
                IntPtr pixels = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(tga, 18);
                if (imageResolution == 32)
                    Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA8, size.Width, size.Height, 0, Gl.GL_BGRA_EXT, Gl.GL_UNSIGNED_BYTE, pixels);
                else if (imageResolution == 24)
                    Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGB8, size.Width, size.Height, 0, Gl.GL_BGR_EXT, Gl.GL_UNSIGNED_BYTE, pixels);
                else
                    Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_LUMINANCE8, size.Width, size.Height, 0, Gl.GL_LUMINANCE, Gl.GL_UNSIGNED_BYTE, pixels);
                pinned.Free();
                
                buildFont();

                return id;
            }
            catch
            {
                // Any exception, such as a missing file or a file shorter than the header, yields
                // 0.
                return 0;
            }
        }


        private void buildFont()
        {
            numberOfLettersInTexture = 64;

            baseDisplayList = (uint)Gl.glGenLists(numberOfLettersInTexture);
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, texture);
            {
                float x, xend, y, yend;

                for (uint i = 0; i < numberOfLettersInTexture; i++)
                {
                    // Glyph i is in column i % 16 and row i / 16 of a grid of 16-pixel cells, with
                    // row 0 at pixels 48 to 63 counted from the bottom. For i = 17: x = 16/width,
                    // xend = 31/width, y = 32/height, yend = 47/height.
                    x = ((i % 16) * 16) / (float)size.Width;
                    xend = (((i % 16) * 16) + 15) / (float)size.Width;
                    y = ((48 - ((i / 16) * 16))) / (float)size.Height;
                    yend = ((63 - ((i / 16) * 16))) / (float)size.Height;
                    

                    Gl.glNewList(baseDisplayList + i, Gl.GL_COMPILE);
                        Gl.glBegin(Gl.GL_QUADS);
                            Gl.glTexCoord2f(x, y);
                            Gl.glVertex2f(0, 0);
                            Gl.glTexCoord2f(xend, y);
                            Gl.glVertex2f(16, 0);
                            Gl.glTexCoord2f(xend, yend);
                            Gl.glVertex2f(16, 16);
                            Gl.glTexCoord2f(x, yend);
                            Gl.glVertex2f(0, 16);
                        Gl.glEnd();
                        // Because every list ends by advancing 16 units, consecutive characters
                        // are laid side by side.
                        Gl.glTranslatef(16, 0, 0);
                    Gl.glEndList();

                    // With the base at baseDisplayList - 32, code c calls list c - 32, so space is
                    // glyph 0 and codes 32 to 95 map onto the 64 glyphs.
                    Gl.glListBase(baseDisplayList - 32);
                }
            }
        }

        public void print(int x, int y, string text)
        {
            text = text.ToUpper();          //only uppercase letters available

            Gl.glBindTexture(Gl.GL_TEXTURE_2D, texture);

            Gl.glPushMatrix();
                Gl.glTranslatef(x, y, 0);
                // Each ASCII byte becomes one list call; push and pop keep the translation and the
                // per-glyph advances from leaking into later drawing.
                Gl.glCallLists(text.Length, Gl.GL_UNSIGNED_BYTE, System.Text.Encoding.ASCII.GetBytes(text));
            Gl.glPopMatrix();
        }

        public void print(int x, int y, float xScale, float yScale, string text)
        {
            text = text.ToUpper();          //only uppercase letters available

            Gl.glBindTexture(Gl.GL_TEXTURE_2D, texture);

            Gl.glPushMatrix();
            Gl.glTranslatef(x, y, 0);
            // Scaling after translating changes glyph size and spacing but not the start point.
            Gl.glScalef(xScale, yScale, 1);
            Gl.glCallLists(text.Length, Gl.GL_UNSIGNED_BYTE, System.Text.Encoding.ASCII.GetBytes(text));
            Gl.glPopMatrix();
        }

        public void printCentered(int x, int y, string text)
        {
            text = text.ToUpper();          //only uppercase letters available
            // Width assumes 16 units per character at scale 1, e.g. 5 characters span 80 units and
            // start 40 left of x.
            int length = text.Length * 16;

            Gl.glBindTexture(Gl.GL_TEXTURE_2D, texture);

            Gl.glPushMatrix();
                Gl.glTranslatef(x - (length/2), y, 0);
                Gl.glCallLists(text.Length, Gl.GL_UNSIGNED_BYTE, System.Text.Encoding.ASCII.GetBytes(text));
            Gl.glPopMatrix();
        }
    }
}
