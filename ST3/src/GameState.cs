/*
 * Top-level modes: title screen, dungeon, overworld, village and cutscene.
 */
namespace ST3
{
	public enum GameState
	{
		TitleScreen,
		Dungeon,
		Overworld,
		Village,
		Cutscene
	}
}
