/*
 * Checks that the key mapping and music volume chosen on the title screen's options screen are
 * written to game.cfg when the options are left and restored by Config.Load, and that without
 * game.cfg Config.Load returns false and the default jump key stays. Both tests share static state
 * (Main.controls, Game.MusicVolume) and the game.cfg file under Game.DocumentsPath, so the first
 * test deletes the file and resets both values at its end.
 */
using System.IO;
using System.Windows.Forms;
using ST3;
using Xunit;

namespace ST3.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void ChoicesMadeInOptionsAreSavedOnLeavingAndReadBackAtTheNextStart()
        {
            TestFiles.StartGame();
            TestFiles.WriteExample();
            Main.controls = new Controller();
            // Starting at 0.5, one Right step is read back as 0.51, compared to 3 decimal places.
            Game.MusicVolume = 0.5f;
            TitleScreen title = new TitleScreen();
            title.handleStartButton();
            title.handleArrowKeys(Direction.Up);
            title.handleStartButton();
            Assert.Equal(TitleScreen.Mode.OptionsScreen, title.mode);

            // Keyboard Config: Up takes the Down key, so Down takes Up's old key.
            title.handleStartButton();
            title.handleJumpButton();
            title.changeKeyboardMapping(Keys.Down);
            Assert.Equal(Keys.Down, Main.controls.up);
            Assert.Equal(Keys.Up, Main.controls.down);
            title.handleCancelButton();
            // Sound Config is one step up from Keyboard Config; Right raises the music volume.
            title.handleArrowKeys(Direction.Up);
            title.handleStartButton();
            title.handleArrowKeys(Direction.Right);
            title.handleCancelButton();
            title.handleCancelButton();

            // The defaults go back in before loading, so the asserts below pass only if
            // Config.Load restores the saved values.
            Main.controls = new Controller();
            Game.MusicVolume = 1f;
            Assert.True(Config.Load());
            Assert.Equal(Keys.Down, Main.controls.up);
            Assert.Equal(Keys.Up, Main.controls.down);
            Assert.Equal(0.51f, Game.MusicVolume, 3);

            File.Delete(Game.DocumentsPath.Replace('\\', '/') + "/game.cfg");
            Main.controls = new Controller();
            Game.MusicVolume = 1f;
        }

        [Fact]
        public void WithoutGameCfgTheDefaultsStay()
        {
            TestFiles.StartGame();
            File.Delete(Game.DocumentsPath.Replace('\\', '/') + "/game.cfg");

            Assert.False(Config.Load());
            Assert.Equal(Keys.A, Main.controls.jump);
        }
    }
}
