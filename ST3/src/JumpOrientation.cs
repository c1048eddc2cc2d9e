/*
 * The two phases of a jump: rising, then falling.
 */
namespace ST3
{
    public enum JumpOrientation
    {
        Rising,
        Falling
    }
}
