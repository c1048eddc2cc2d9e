using System.Windows.Forms;
using System.Drawing;
using Tao.OpenGl;
using Tao.OpenAl;

namespace ST3
{
    public static class Constants
    {
        public const uint MAX_ROOMS = 1000;
        public const uint MAX_TILES = 448;
        public const uint MAX_WORLD_SIZE = 1000;
        public const uint MAX_AREAS = 250;

        /// <summary>
        /// Texture sizes in pixels; texel coordinates are pixel positions divided by these.
        /// </summary>
        public static Size objectTextureSize = new Size(512, 128);
        public static Size itemTextureSize = new Size(128, 64);
        public static Size weaponTextureSize = new Size(256, 512);
        public static Size enemyTextureSize = new Size(512, 512);
        public static Size overworldTextureSize = new Size(256, 256);
        public static Size villageTextureSize = new Size(128, 32);
        public static Size villageCommonTextureSize = new Size(128, 128);
        public static Size peopleTextureSize = new Size(128, 1024);
        public static Size projectileTextureSize = new Size(16, 256);
    }

    /// <summary>
    /// Mutable point type shadowing System.Drawing.PointF inside this namespace.
    /// </summary>
    public class PointF
    {
        public float X;
        public float Y;

        public PointF()
        {
            X = 0;
            Y = 0;
        }

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public void Set(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Exact float comparison against the other point shifted by the offsets; values must match
        /// bit for bit.
        /// </summary>
        public bool Equals(PointF point, float xOffset, float yOffset)
        {
            if (X == (point.X + xOffset) && Y == (point.Y + yOffset))
            {
                return true;
            }

            return false;
        }
    }
}
