/*
 * Eight facings plus None, in a fixed order from Up to LowerRight.
 */
namespace ST3
{
	public enum Direction
	{
		Up,
		Down,
		Left,
		Right,
		UpperLeft,
		UpperRight,
		LowerLeft,
		LowerRight,
		None
	}
}
