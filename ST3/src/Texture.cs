/*
 * Loads an uncompressed TGA file into a new OpenGL texture and returns the texture's name, or 0
 * when the file is rejected or can't be read.
 */
using Tao.OpenGl;
using System.IO;

namespace ST3
{
    public static class Texture
    {
        public static uint LoadTGA(string fileName)
        {
            try
            {
                byte[] tga = File.ReadAllBytes(fileName);
                // Header checks follow the TGA layout: byte 1 is the color map type and byte 2 the
                // image type (2 true-color, 3 grayscale). Bytes 12 to 15 hold width and height low
                // byte first, so 0x00 then 0x01 gives 256, and byte 16 holds bits per pixel.
                if (tga[1] != 0) { return 0; }
                if (tga[2] != 2 && tga[2] != 3) { return 0; }
                int bpp = tga[16];
                if (bpp != 32 && bpp != 24 && bpp != 8) { return 0; }
                int width = tga[12] + (tga[13] << 8);
                int height = tga[14] + (tga[15] << 8);
                uint texName;
                Gl.glGenTextures(1, out texName);
                Gl.glBindTexture(Gl.GL_TEXTURE_2D, texName);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_WRAP_S, Gl.GL_REPEAT);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_WRAP_T, Gl.GL_REPEAT);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MAG_FILTER, Gl.GL_NEAREST);
                // The mipmap minifying filter relies on the driver generating mipmaps when the
                // image is uploaded.
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_TEXTURE_MIN_FILTER, Gl.GL_LINEAR_MIPMAP_NEAREST);
                Gl.glTexParameteri(Gl.GL_TEXTURE_2D, Gl.GL_GENERATE_MIPMAP, Gl.GL_TRUE);
                Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_REPLACE);
                // The array is pinned so its address stays fixed while OpenGL copies the pixels,
                // which start after the 18-byte header. TGA stores color as BGR, hence the BGRA
                // and BGR formats, and 8-bit images become an alpha texture.
                System.Runtime.InteropServices.GCHandle pinned = System.Runtime.InteropServices.GCHandle.Alloc(tga, System.Runtime.InteropServices.GCHandleType.Pinned);
                System.IntPtr pixels = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(tga, 18);
                if (bpp == 32) { Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGBA8, width, height, 0, Gl.GL_BGRA_EXT, Gl.GL_UNSIGNED_BYTE, pixels); }
                else if (bpp == 24) { Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_RGB8, width, height, 0, Gl.GL_BGR_EXT, Gl.GL_UNSIGNED_BYTE, pixels); }
                else { Gl.glTexImage2D(Gl.GL_TEXTURE_2D, 0, Gl.GL_ALPHA8, width, height, 0, Gl.GL_LUMINANCE, Gl.GL_UNSIGNED_BYTE, pixels); }
                pinned.Free();
                return texName;
            }
            catch
            {
                // Any exception, such as a missing or truncated file, gives 0, the same result as
                // a rejected header.
                return 0;
            }
        }
    }
}
