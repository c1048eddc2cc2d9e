/*
 * Item kinds with fixed numeric values; the numbers between them stay unnamed.
 */
namespace ST3
{
	public enum ItemType
	{
		Nothing,
		RedPotion		= 4,
		RodOfSight      = 12,
		Lantern			= 17,
		TryYourLuckSign	= 20,
		Anklet			= 21,
		VitaminX		= 22
	}
}
