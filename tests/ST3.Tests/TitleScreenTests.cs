/*
 * Drives TitleScreen through its button handlers as a player would. Play Game loads the example
 * dungeon once the fade out ends. Play Custom Dungeon lists the .st3 files of the dungeons folder
 * in name order, skipping other files, and sets the chosen name. The custom dungeon tests delete
 * the folder first, so only the files they write are listed.
 */
using System.IO;
using ST3;
using Xunit;

namespace ST3.Tests
{
    public class TitleScreenTests
    {
        [Fact]
        public void PlayGameStartsTheExampleDungeonWhenTheFadeOutEnds()
        {
            TestFiles.StartGame();
            TestFiles.WriteExample();
            Game.areas.Clear();
            // As InitializeGame leaves the game without start arguments.
            Game.gameState = GameState.TitleScreen;
            Game.customGameName = "example";
            TitleScreen title = new TitleScreen();

            // The first press leaves the opening screen, and the second picks Play Game, the entry
            // that starts highlighted.
            title.handleStartButton();
            title.handleStartButton();
            Assert.Equal(TitleScreen.Mode.FileSelect, title.mode);
            title.handleStartButton();
            // Each frame counts as a full second. The loop stops once the game state leaves
            // TitleScreen, or after 20 frames if it never does.
            Game.elapsedTime = 1f;
            for (int frame = 0; frame < 20 && Game.gameState == GameState.TitleScreen; frame++)
                Main.drawFadeOut();

            Assert.Equal(GameState.Dungeon, Game.gameState);
            Assert.Equal("Example", Game.areas[Game.currentArea].areaName);
            Assert.Equal("Entrance", Game.areas[Game.currentArea].rooms[Game.currentRoom].roomName);
        }

        [Fact]
        public void PlayCustomDungeonListsTheDungeonFilesInNameOrderAndStartsTheChosenOne()
        {
            TestFiles.StartGame();
            if (Directory.Exists(TestFiles.DungeonsFolder))
                Directory.Delete(TestFiles.DungeonsFolder, true);
            // b_cave is written before a_cave, so the listed order cannot come from the order the
            // files were written; notes.txt is not .st3 and must not be listed.
            TestFiles.WriteDungeon("b_cave", "");
            TestFiles.WriteDungeon("a_cave", "");
            File.WriteAllText(Path.Combine(TestFiles.DungeonsFolder, "notes.txt"), "");
            TitleScreen title = new TitleScreen();

            title.handleStartButton();
            // One Down moves from Play Game to Play Custom Dungeon.
            title.handleArrowKeys(Direction.Down);
            title.handleStartButton();
            Assert.Equal(TitleScreen.Mode.CustomDungeonSelect, title.mode);
            // The second press finds no third name to move to.
            title.handleArrowKeys(Direction.Down);
            title.handleArrowKeys(Direction.Down);
            title.handleStartButton();

            Assert.Equal("b_cave", Game.customGameName);
            Assert.True(Game.isCustomDungeon);
        }

        [Fact]
        public void PlayCustomDungeonOpenedAgainAfterCancelStartsTheFirstDungeonItHighlights()
        {
            TestFiles.StartGame();
            if (Directory.Exists(TestFiles.DungeonsFolder))
                Directory.Delete(TestFiles.DungeonsFolder, true);
            TestFiles.WriteDungeon("b_cave", "");
            TestFiles.WriteDungeon("a_cave", "");
            TitleScreen title = new TitleScreen();

            title.handleStartButton();
            title.handleArrowKeys(Direction.Down);
            title.handleStartButton();
            // This highlights b_cave before Cancel; reopening must go back to a_cave, the first
            // entry.
            title.handleArrowKeys(Direction.Down);
            title.handleCancelButton();
            title.handleStartButton();
            title.handleArrowKeys(Direction.Down);
            title.handleStartButton();
            Assert.Equal(TitleScreen.Mode.CustomDungeonSelect, title.mode);
            title.handleStartButton();

            Assert.Equal("a_cave", Game.customGameName);
        }
    }
}
