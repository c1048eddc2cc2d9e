/*
 * Collision results, from no contact, through terrain kinds, to enemy hits graded by hearts lost,
 * ending with instant death.
 */
namespace ST3
{
	public enum Collision
	{
		None,
		Tile,
		Wall,
		Water,
		Ground,
		Enemy_Lose_Weapon,
		Enemy_Half_Heart,
		Enemy_One_Heart,
		Enemy_One_and_One_Half_Hearts,
		Enemy_Two_Hearts,
		Enemy_Two_and_One_Half_Hearts,
		Enemy_Three_Hearts,
		Enemy_Three_and_One_Half_Hearts,
		Enemy_Four_Hearts,
		Enemy_Four_and_One_Half_Hearts,
		Enemy_Five_Hearts,
		Enemy_Seven_and_One_Half_Hearts,
		Enemy_Eleven_Hearts,
		Enemy_Instant_Death
	}
}
