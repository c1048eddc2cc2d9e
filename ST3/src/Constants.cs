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

        /// <summary>
        /// Overworld and village grid: one character cell is a 32-pixel tile. A character stands
        /// characterOffset + halfCharacterWidth (24) above its tile's bottom edge, and the screen
        /// edges are the first and last positions of that grid.
        /// </summary>
        public const int characterWidth = 32;
        public const int halfCharacterWidth = 16;
        public const int characterOffset = 8;
        public const int offWorldMove = 32;
        public const int leftXLocation = 0;
        public const int rightXLocation = 480;
        public const int bottomYLocation = 24;
        public const int topYLocation = 440;
        public const int startingLocationX = 256;
        public const int startingLocationY = 216;

        /// <summary>
        /// Walk animation: the second frame of a facing shows after characterHeightDistance and
        /// the cycle restarts after fullCharacterHeightDistance.
        /// </summary>
        public const int characterHeightDistance = 16;
        public const int fullCharacterHeightDistance = 32;
        public const int one = 1;

        /// <summary>
        /// The sub: two frames a facing, starting facing up, then four dive frames, each held
        /// 0.6 seconds on the way down and back.
        /// </summary>
        public const int subC_Texels = 12;
        public const int subTextureOne = 0;
        public const int subTextureBlades = 2;
        public const int subDiveTextureOne = 8;
        public const int subDiveTextureTwo = 9;
        public const int subDiveTextureThree = 10;
        public const int subDiveTextureFour = 11;
        public const float diveStepOne = 0.6f;
        public const float diveStepTwo = 1.2f;
        public const float diveStepThree = 1.8f;
        public const float diveStepFour = 2.4f;
        public const float diveStepFive = 3.0f;
        public const float diveStepSix = 3.6f;
        public const float diveStepSeven = 4.2f;

        /// <summary>
        /// Villagers: two frames a facing, starting facing down, and a 1 in 10 chance to move.
        /// </summary>
        public const int VPeople_Texels = 8;
        public const int villagerDownTextureOne = 2;
        public const int X10_Random = 10;

        /// <summary>
        /// Village rows by SpriteValue: values below upperTopRow are the village atlas's lower
        /// row, those below lowerTopRow its upper row, and the rest are rows of the common
        /// atlas, counted down from its top by villageCommonRowOne to villageCommonRowFive.
        /// Ground pieces use the *VGround bounds.
        /// </summary>
        public const int upperTopRow = 758;
        public const int lowerTopRow = 775;
        public const int upperMidRow = 783;
        public const int lowerMidRow = 790;
        public const int upperBottomRow = 798;
        public const int lowerBottomRow = 807;
        public const int upperMidRowVGround = 775;
        public const int lowerMidRowVGround = 783;
        public const int upperBottomRowVGround = 790;
        public const int lowerBottomRowVGround = 798;
        public const int villageTextureRow = 16;
        public const int commonTextureRowZero = 0;
        public const int villageCommonRowOne = 16;
        public const int villageCommonRowTwo = 32;
        public const int villageCommonRowThree = 48;
        public const int villageCommonRowFour = 64;
        public const int villageCommonRowFive = 80;

        /// <summary>
        /// Space troopers: positions are rounded down after adding FLOAT_TO_INT_OFFSET, the box
        /// spans 31 pixels past the location, and one tile takes timeToTravelOneSquare seconds.
        /// </summary>
        public const float FLOAT_TO_INT_OFFSET = 0.1f;
        public const int BOUNDING_BOX_ENEMY_WIDTH = 31;
        public const int BOUNDING_BOX_ENEMY_HEIGHT = 31;
        public const int FOUR_DIRECTIONS = 4;
        public const float timeToTravelOneSquare = 1f;
        public const float timeToStallWithLongerSprite = 1f;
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
