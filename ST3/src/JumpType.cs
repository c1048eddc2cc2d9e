/*
 * Jump kinds: unknown, standing, or moving across X or both axes.
 */
namespace ST3
{
    public enum JumpType
    {
		Unknown,
		Standing,
		JumpingOverX,
		JumpingOverXY
    }
}
