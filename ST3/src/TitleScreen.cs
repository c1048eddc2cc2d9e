/*
 * Runs the game's title screen as one sprite whose four texture strips are drawn as the backdrop,
 * a fading dark layer, the logo and the menu background, with stars, a shooting star and text
 * layered on top. A single `mode` field drives both `draw` and the input handlers: intro, main
 * menu, file select, custom dungeon list, and the options sub-screens. Input methods called from
 * outside change `mode`, the current `selection` and the scroll counters, and the next `draw`
 * reads them. Setting `selection` moves the shared heart cursor through `heartMap`. The key and
 * button remap methods finish a capture that `handleJumpButton` starts with the grab flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace ST3
{
    public class TitleScreen: Sprite
    {
        /// <summary>
        /// One quad is reused for every short underline: each screen sets its X and Y just before
        /// each draw, so a screen that skips setting X inherits the last screen's position.
        /// </summary>
        private TitleScreenSolidQuad blueHorizontalLineShort = new TitleScreenSolidQuad(new PointF(288, 0), 16, 2, TitleScreenSolidQuad.QuadColor.Blue);
        private TitleScreenSolidQuad blueHorizontalLineLong = new TitleScreenSolidQuad(new PointF(112, 0), 300, 2, TitleScreenSolidQuad.QuadColor.Blue);
        private TitleScreenArrow upArrow = new TitleScreenArrow(Direction.Up);
        private TitleScreenArrow downArrow = new TitleScreenArrow(Direction.Down);
        /// <summary>
        /// The scroll widgets from here to `scrollBar` are drawn only when the custom dungeon list
        /// holds more than 8 names; otherwise only `blackBoxNoScroll` and the right line are drawn.
        /// </summary>
        private TitleScreenSolidQuad blueVerticalLineLeft = new TitleScreenSolidQuad(new PointF(432, 88), 2, 288, TitleScreenSolidQuad.QuadColor.Blue);
        private TitleScreenSolidQuad blueVerticalLineRight = new TitleScreenSolidQuad(new PointF(456, 90), 2, 282, TitleScreenSolidQuad.QuadColor.Blue);
        /// <summary>
        /// Its Y is moved between 328 (top of the list) and 112 (328 − 216, bottom) by
        /// `handleArrowKeys`, and reset to 328 on entering the dungeon list.
        /// </summary>
        private TitleScreenSolidQuad scrollBar = new TitleScreenSolidQuad(new PointF(434, 328), 22, 22, TitleScreenSolidQuad.QuadColor.LightBlue);
        private TitleScreenSolidQuad blackBoxScroll = new TitleScreenSolidQuad(new PointF(432, 92), 80, 278, TitleScreenSolidQuad.QuadColor.Black);
        private TitleScreenSolidQuad blackBoxNoScroll = new TitleScreenSolidQuad(new PointF(458, 92), 60, 278, TitleScreenSolidQuad.QuadColor.Black);
        private TitleScreenSolidQuad blackBoxMenu = new TitleScreenSolidQuad(new PointF(0, 0), 512, 128, TitleScreenSolidQuad.QuadColor.Black);
        /// <summary>
        /// Its location is recomputed from the current volume each time the sound screen draws, so
        /// the construction point is never shown.
        /// </summary>
        private TitleScreenSolidQuad volumeSlider = new TitleScreenSolidQuad(new PointF(0, 0), 20, 10, TitleScreenSolidQuad.QuadColor.LightBlue);

        /// <summary>
        /// Drawn over the "Controller Config" row of the options screen when GLUT reports no
        /// joystick, matching the arrow handling that skips that row.
        /// </summary>
        private TitleScreenSolidQuad dimmer = new TitleScreenSolidQuad(new PointF(96, 304), 288, 32, TitleScreenSolidQuad.QuadColor.BlackAlpha);

        /// <summary>
        /// Every draw branch and every input handler switches on this value, so a new screen needs
        /// a case in `draw` and in each handler that should react to it.
        /// </summary>
        public enum Mode
        {
            Intro,
            MenuSelect,
            FileSelect,
            CustomDungeonSelect,
            OptionsScreen,
            KeyboardOptions,
            ControllerOptions,
            SoundOptions
        }

        public Mode mode = Mode.Intro;

        /// <summary>
        /// Keyboard and controller entries are stepped with `++` and `--` in `handleArrowKeys`, so
        /// `KeyboardUp`..`KeyboardSelect` and `ControllerJump`..`ControllerSelect` must stay
        /// consecutive and in display order.
        /// </summary>
        enum Selection
        {
            PlayGame,
            PlayCustomDungeon,
            Options,
            KeyboardConfig,
            ControllerConfig,
            SoundConfig,
            MusicVolume,
            SFXVolume,
            //keyboard
            KeyboardUp,
            KeyboardDown,
            KeyboardLeft,
            KeyboardRight,
            KeyboardJump,
            KeyboardAttack,
            KeyboardStart,
            KeyboardSelect,
            //controller
            ControllerJump,
            ControllerAttack,
            ControllerStart,
            ControllerSelect     
        }
        /// <summary>
        /// Starts as `PlayGame` without going through the setter; the heart is built at (128, 70),
        /// the same point `heartMap` gives `PlayGame`, so the two agree from the start.
        /// </summary>
        Selection selection_;

        bool gameBeginning = false;

        /// <summary>
        /// Every assignment also moves the heart cursor, so changing the selection is all that is
        /// needed to redraw the cursor in the right row.
        /// </summary>
        private Selection selection
        {
            get { return selection_; }
            set
            {
                selection_ = value;
                PointF heatLocation;
                // `createHeartMap` adds an entry for each of the 20 `Selection` values, so once
                // the constructor has run this lookup finds a point for any selection.
                heartMap.TryGetValue(selection_, out heatLocation);
                heart.Location.Set(heatLocation.X, heatLocation.Y);
            }
        }

        Dictionary<Selection, PointF> heartMap = new Dictionary<Selection, PointF>();

        /// <summary>
        /// All three timers count down by half of `Game.elapsedTime` per frame. `stallTimer` holds
        /// the dark screen, then `fadeTimer` fades in the background, then `logoStallTimer` fades
        /// in the logo and stars. `handleCancelButton` resets them to these same values.
        /// </summary>
        private float stallTimer = 6;
        private float fadeTimer = 7;
        private float logoStallTimer = 2.5f;

        /// <summary>
        /// With at least one dungeon file, the arrow handling keeps `selectionFileNumber` equal to
        /// `startingFileNumber` (first visible name) plus `rowSelected` (0–7, the highlighted
        /// visible row).
        /// </summary>
        int startingFileNumber = 0;
        int selectionFileNumber;
        int rowSelected = 0;

        /// <summary>
        /// Set by `handleJumpButton` to start a key or button capture and cleared by the matching
        /// `change...Mapping` call. While either is true, `draw` shows the waiting prompt instead
        /// of the A/B hints.
        /// </summary>
        public bool grabKeyboardInput;
        public bool grabControllerInput;

        /// <summary>
        /// This starting point is the same one the movement in `drawShootingStar` begins from at 0%
        /// progress.
        /// </summary>
        TitleScreenShootingStar titleScreenShootingStar = new TitleScreenShootingStar(new PointF(400, 470));
        List<TitleScreenStar> titleScreenStarList = new List<TitleScreenStar>();

        /// <summary>
        /// Shared cursor for every menu. The `selection` setter moves it, and the dungeon list and
        /// file select screens place it directly before drawing.
        /// </summary>
        HeartSingleItem heart = new HeartSingleItem(new PointF(128, 70), TextureValue.wall_empty);
        /// <summary>
        /// Custom dungeon names without their extension, sorted in the constructor; list index
        /// equals display order and `selectionFileNumber` indexes into it.
        /// </summary>
        List<string> dungeonFiles = new List<string>();

        readonly TitleScreenMike titleScreenMike = new TitleScreenMike();

        /// <summary>
        /// A flat rectangle of one color, made by stretching a tiny swatch of the title texture
        /// over the given area.
        /// </summary>
        public class TitleScreenSolidQuad : Sprite
        {
            public enum QuadColor
            {
                White,
                LightBlue,
                Blue,
                Black,
                BlackAlpha
            }

            public TitleScreenSolidQuad(PointF location, int width, int height, QuadColor color)
            {
                texture = Game.textures.titleScreenTexutre;

                Location.X = location.X;
                Location.Y = location.Y;
                // The stored size is half the requested width and height; e.g. a 300×2 line keeps
                // `Size(150, 1)`.
                size = new System.Drawing.Size(width / 2, height / 2);
                setupTextureCoordinates((TextureValue)color);
            }

            /// <summary>
            /// Colors 0–2 read a 2-pixel-wide swatch from texture row 88–96, and colors 3–4 read
            /// one from row 80–88, at column 2 × (index − 3). For example, Blue (2) spans s 4/1024
            /// to 6/1024, and BlackAlpha (4) spans s 4/1024 to 6/1024 in the lower row.
            /// </summary>
            protected override void setupTextureCoordinates(TextureValue textureValue)
            {
                if ((int)textureValue < 3)
                {
                    texels[0].s[0] = (0f + (int)textureValue * 2) / 1024f;
                    texels[0].t[0] = 88f / 1024f;
                    texels[0].s[1] = (2f + (int)textureValue * 2) / 1024f;
                    texels[0].t[1] = 96f / 1024f;
                }
                else
                {
                    texels[0].s[0] = (0f + ((int)textureValue - 3) * 2) / 1024f;
                    texels[0].t[0] = 80f / 1024f;
                    texels[0].s[1] = (2f + ((int)textureValue - 3) * 2) / 1024f;
                    texels[0].t[1] = 88f / 1024f;
                }
            }
        }

        /// <summary>
        /// A 2×2 quad of one color. `timeLeft` decides when `drawStars` jumps it to a new random
        /// spot.
        /// </summary>
        public class TitleScreenStar : TitleScreenSolidQuad
        {
            public float timeLeft;
            public TitleScreenStar(QuadColor starColor, PointF location): base(location, 2, 2, starColor)
            {

            }
        }

        /// <summary>
        /// The timers here are advanced only by `drawShootingStar`. `stallTimer` runs down once,
        /// and `movingTimer` then cycles.
        /// </summary>
        public class TitleScreenShootingStar : Sprite
        {
            public float movingTimer;
            public float stallTimer = 2;

            public TitleScreenShootingStar(PointF location)
            {
                texture = Game.textures.titleScreenTexutre;

                this.Location = new PointF(location.X, location.Y);
                size = new System.Drawing.Size(3, 3);
                
                setupTextureCoordinates(TextureValue.none);
            }

            protected override void setupTextureCoordinates(TextureValue textureValue)
            {
                // `1024 / 4` is integer division giving 256, so all coordinates here are pixels
                // over 256.
                texels[0].s[0] = 2f / (1024 / 4);
                texels[0].t[0] = 18 / 256f;

                texels[0].s[1] = 3.5f / (1024 / 4);
                texels[0].t[1] = 24 / 256f;
            }
        }

        /// <summary>
        /// The small figure drawn beside each file slot, at fixed X 96; `drawFileSelectScreen` sets
        /// its Y before each of its three draws.
        /// </summary>
        public class TitleScreenMike : Sprite
        {
            public TitleScreenMike()
            {
                this.texture = Game.textures.titleScreenTexutre;
                Location.X = 96;
                size = new System.Drawing.Size(16, 16);
                setupTextureCoordinates(TextureValue.none);
            }

            protected override void setupTextureCoordinates(TextureValue textureValue)
            {
                texels[0].s[0] = 0f / (1024 / 4);
                texels[0].t[0] = 2 / 256f;
            
                texels[0].s[1] = 4f / (1024 / 4);
                texels[0].t[1] = 18 / 256f;
            }
        }
 
        /// <summary>
        /// An arrow at the top (Y 86 for `Up`) or the bottom (Y 350 for any other direction) of the
        /// dungeon list's scroll track.
        /// </summary>
        public class TitleScreenArrow : Sprite
        {
            public TitleScreenArrow(Direction direction)
            {
                this.texture = Game.textures.titleScreenTexutre;
                Location.X = 432;

                if(direction == Direction.Up) Location.Y = 86;
                else Location.Y = 350;

                this.size = new System.Drawing.Size(13, 13);

                // The `Direction` value is reused as a texture row index, so each direction picks
                // its own 9-pixel-high slice.
                setupTextureCoordinates((TextureValue)direction);
            }

            protected override void setupTextureCoordinates(TextureValue textureValue)
            {
                texels[0].s[0] = 4f / (1024 / 4);
                // The slice starts 9 pixels lower per step of the direction's numeric value, taken
                // over a 256-pixel height.
                texels[0].t[0] = (0f + (float)((int)textureValue * 9)) / (256);

                texels[0].s[1] = 6.75f / (1024 / 4);
                texels[0].t[1] = (9f + (float)((int)textureValue * 9)) / (256);
            }
        }

        /// <summary>
        /// Builds the four background strips, 120 randomly placed stars and the sorted custom
        /// dungeon list, then fills the cursor map.
        /// </summary>
        public TitleScreen()
        {
            this.texture = Game.textures.titleScreenTexutre;

            // Four texture strips, chosen later through `textureOffset`: 0 for the intro backdrop,
            // 1 for the fading layer, 2 for the logo, 3 for the options-style screens.
            this.texels = new TextureCoordinates[4];

            for (int i = 0; i < 4; i++)
                texels[i] = new TextureCoordinates();

            this.setupTextureCoordinates(TextureValue.none);

            //create stars
            for (int j = 0; j < 30; j++)
            {
                // Each outer pass adds one star of each of the first four colors, so any run of 30
                // or more stars from the start of the list has every color.
                for (int i = 0; i < 4; i++)
                {
                    // X is twice `Game.Random(256)`, and Y is 192 plus twice `Game.Random(136)`,
                    // confining stars to a band that starts at Y 192. `drawStars` uses the same
                    // formula when it moves a star.
                    PointF starLocation = new PointF(Game.Random((256)) * 2, 192 + Game.Random((136)) * 2);

                    titleScreenStarList.Add(new TitleScreenStar((TitleScreenSolidQuad.QuadColor)
                        i, starLocation));

                    //vary the time left to decide when a single star should change color
                    titleScreenStarList[titleScreenStarList.Count - 1].timeLeft += Game.Random(10);
                }
            }

            //get all the custom dungeon files
            DirectoryInfo dInfo = new DirectoryInfo(Game.DocumentsPath + "\\dungeons");
            // `DirectoryInfo.GetFiles` throws if the `dungeons` folder under `Game.DocumentsPath`
            // does not exist, so that folder must be present before the title screen is built.
            FileInfo[] files = dInfo.GetFiles("*.st3");

            for (int i = 0; i < files.Length; i++)
            {
                // Cuts at the last dot, so "cave.v2.st3" is listed as "cave.v2". Every match of
                // `*.st3` has a dot, so `index` is never −1 here.
                int index = files[i].Name.LastIndexOf('.');

                dungeonFiles.Add(files[i].Name.Remove(index));
            }

            // Sorting once here keeps the display order and the index used by `handleStartButton`
            // the same.
            dungeonFiles.Sort();

            this.size = new System.Drawing.Size(256, 232);

            // Must run in the constructor, because the `selection` setter depends on this map
            // being filled.
            createHeartMap();
        }

        /// <summary>
        /// For each selection, the heart's point is 10 below the text row it marks; e.g.
        /// `KeyboardUp` at Y 326 sits beside "Up" printed at 336. Entries sharing a point belong to
        /// different screens.
        /// </summary>
        void createHeartMap()
        {
            heartMap.Add(Selection.PlayGame, new PointF(128, 70));
            heartMap.Add(Selection.PlayCustomDungeon, new PointF(128, 38));
            heartMap.Add(Selection.Options, new PointF(128, 6));
            heartMap.Add(Selection.KeyboardConfig, new PointF(64, 326));
            heartMap.Add(Selection.ControllerConfig, new PointF(64, 294));
            heartMap.Add(Selection.SoundConfig, new PointF(64, 262));
            heartMap.Add(Selection.MusicVolume, new PointF(64, 326));
            heartMap.Add(Selection.SFXVolume, new PointF(64, 230));
            heartMap.Add(Selection.KeyboardUp, new PointF(64, 326));
            heartMap.Add(Selection.KeyboardDown, new PointF(64, 294));
            heartMap.Add(Selection.KeyboardLeft, new PointF(64, 262));
            heartMap.Add(Selection.KeyboardRight, new PointF(64, 230));
            heartMap.Add(Selection.KeyboardJump, new PointF(64, 198));
            heartMap.Add(Selection.KeyboardAttack, new PointF(64, 166));
            heartMap.Add(Selection.KeyboardStart, new PointF(64, 134));
            heartMap.Add(Selection.KeyboardSelect, new PointF(64, 102));
            heartMap.Add(Selection.ControllerJump, new PointF(64, 326));
            heartMap.Add(Selection.ControllerAttack, new PointF(64, 294));
            heartMap.Add(Selection.ControllerStart, new PointF(64, 262));
            heartMap.Add(Selection.ControllerSelect, new PointF(64, 230));
        }

        /// <summary>
        /// Splits the texture into four equal vertical strips: strip i spans s from i/4 to (i+1)/4
        /// (`1024 / 256` is 4) and t from 24/256 to 1.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 4; i++)
            {
                texels[i].s[0] = (i + 0f) / (1024 / 256);
                texels[i].t[0] = 24f / (256);

                texels[i].s[1] = (i + 1f) / (1024 / 256);
                texels[i].t[1] = 1;
            }
        }

        /// <summary>
        /// Binds the title texture once, then picks the strip and the overlays for the current
        /// mode. In intro and menu modes the layers are drawn back to front, so the stars and logo
        /// sit on the fading background.
        /// </summary>
        public override void draw()
        {
            Tao.OpenGl.Gl.glBindTexture(Tao.OpenGl.Gl.GL_TEXTURE_2D, Game.textures.titleScreenTexutre);

            if (mode == Mode.Intro || mode == Mode.MenuSelect)
            {
                // Strip 0 is drawn at full color under the fading layer that `drawBackgroundDark`
                // draws next.
                textureOffset = 0;
                base.draw();
                drawBackgroundDark();
                drawStars();
                drawShootingStar();
                drawLogo();

                if (mode == Mode.MenuSelect) drawMenuSelect();
            }
            else
            {
                // Every non-menu screen shares strip 3 as its background and then adds its own
                // text.
                textureOffset = 3;
                base.draw();

                // Sound options omit "A - Select" because the jump/start actions there do not
                // change anything. Capture mode replaces both hints.
                if (!grabKeyboardInput && !grabControllerInput)
                {
                    if (mode != Mode.SoundOptions)
                        Game.font.print(64, 32, "A - Select");

                    Game.font.print(320, 32, "B - Back");
                }
                else
                    Game.font.print(96, 32, "Waiting for input...");

                if (mode == Mode.CustomDungeonSelect) drawCustomDungeonSelectScreen();
                else if (mode == Mode.FileSelect) drawFileSelectScreen();
                else if (mode == Mode.OptionsScreen) drawOptionsScreen();
                else if (mode == Mode.KeyboardOptions) drawKeyboardOptionsScreen();
                else if (mode == Mode.ControllerOptions) drawControllerOptionsScreen();
                else if (mode == Mode.SoundOptions) drawSoundOptionsScreen();
            }
        }

        /// <summary>
        /// Labels are printed at Y 336 down to 112 in steps of 32, in `Selection` enum order, so
        /// the heart points in `heartMap` line up with each row.
        /// </summary>
        void drawKeyboardOptionsScreen()
        {
            Game.font.print(112, 416, " Keyboard Config ");
            
            Game.font.print(96, 336, "Up");
            Game.font.print(96, 304, "Down");
            Game.font.print(96, 272, "Left");
            Game.font.print(96, 240, "Right");
            Game.font.print(96, 208, "Jump");
            Game.font.print(96, 176, "Attack");
            Game.font.print(96, 144, "Start");
            Game.font.print(96, 112, "Select");

            // X must be set here because the file select screen moves the same shared quad to X
            // 288.
            blueHorizontalLineShort.Location.X = 216;
            blueHorizontalLineShort.Location.Y = 342;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 312;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 280;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 248;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 216;
            blueHorizontalLineShort.draw();
            
            blueHorizontalLineShort.Location.Y = 184;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 152;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 120;
            blueHorizontalLineShort.draw();

            // Shows each current binding through `getKeySring`, so symbol keys appear as
            // characters rather than `Keys` enum names.
            Game.font.print(256, 336, getKeySring(Main.controls.up));
            Game.font.print(256, 304, getKeySring(Main.controls.down));
            Game.font.print(256, 272, getKeySring(Main.controls.left));
            Game.font.print(256, 240, getKeySring(Main.controls.right));
            Game.font.print(256, 208, getKeySring(Main.controls.jump));
            Game.font.print(256, 176, getKeySring(Main.controls.attack));
            Game.font.print(256, 144, getKeySring(Main.controls.start));
            Game.font.print(256, 112, getKeySring(Main.controls.select));

            heart.draw();
        }

        /// <summary>
        /// Returns a short printable label for a key. The listed keys get fixed text, and any other
        /// key falls back to its `Keys` enum name; e.g. `Keys.A` prints "A" and `Keys.D5` prints
        /// "5".
        /// </summary>
        string getKeySring(Keys key)
        {
            string result;

            switch (key)
            {
                case Keys.D0:
                    result = "0";
                    break;

                case Keys.D1:
                    result = "1";
                    break;

                case Keys.D2:
                    result = "2";
                    break;

                case Keys.D3:
                    result = "3";
                    break;

                case Keys.D4:
                    result = "4";
                    break;

                case Keys.D5:
                    result = "5";
                    break;

                case Keys.D6:
                    result = "6";
                    break;

                case Keys.D7:
                    result = "7";
                    break;

                case Keys.D8:
                    result = "8";
                    break;

                case Keys.D9:
                    result = "9";
                    break;

                case Keys.OemMinus:
                    result = "-";
                    break;

                case Keys.Oemplus:
                    result = "=";
                    break;

                case Keys.OemOpenBrackets:
                    result = "[";
                    break;

                case Keys.OemCloseBrackets:
                    result = "]";
                    break;

                case Keys.Divide:
                    result = "\\";
                    break;

                case Keys.OemSemicolon:
                    result = ";";
                    break;

                case Keys.OemQuotes:
                    result = "'";
                    break;

                case Keys.Oemcomma:
                    result = ",";
                    break;

                case Keys.OemPeriod:
                    result = ".";
                    break;

                case Keys.OemBackslash:
                    result = "/";
                    break;

                case Keys.Back:
                    result = "BackSpace";
                    break;

                case Keys.Next:
                    result = "PageDown";
                    break;

                default:
                    result = key.ToString();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Same layout as the keyboard screen with four rows; button values are printed by their
        /// enum names.
        /// </summary>
        void drawControllerOptionsScreen()
        {
            Game.font.print(112, 416, " Controller Config ");

            Game.font.print(96, 336, "Jump");
            Game.font.print(96, 304, "Attack");
            Game.font.print(96, 272, "Start");
            Game.font.print(96, 240, "Select");

            blueHorizontalLineShort.Location.X = 216;
            blueHorizontalLineShort.Location.Y = 342;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 312;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 280;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 248;
            blueHorizontalLineShort.draw();

            Game.font.print(256, 336, Main.controls.controllerJump.ToString());
            Game.font.print(256, 304, Main.controls.controllerAttack.ToString());
            Game.font.print(256, 272, Main.controls.controllerStart.ToString());
            Game.font.print(256, 240, Main.controls.controllerSelect.ToString());

            heart.draw();
        }

        /// <summary>
        /// Each slider maps a volume to X = 112 + 280 × volume along the 300-wide line at X 112;
        /// e.g. a volume of 0.5 puts the slider at 252.
        /// </summary>
        void drawSoundOptionsScreen()
        {
            Game.font.print(144, 416, " Sound Config ");

            Game.font.print(96, 336, "Music Volume");
            blueHorizontalLineLong.Location.Y = 304;
            blueHorizontalLineLong.draw();
            volumeSlider.Location.Set(112 + 280f * Game.MusicVolume, 300f);
            volumeSlider.draw();

            Game.font.print(96, 240, "SFX Volume");
            blueHorizontalLineLong.Location.Y = 208;
            blueHorizontalLineLong.draw();
            volumeSlider.Location.Set(112 + 280f * Game.SfxVolume, 204f);            
            volumeSlider.draw();

            heart.draw();
        }

        /// <summary>
        /// The black box hides the lower part of the intro art so the three menu lines and the
        /// heart read clearly.
        /// </summary>
        void drawMenuSelect()
        {
            blackBoxMenu.draw();

            Game.font.print(160, 80, "Play Game");

            Game.font.print(160, 48, "Play Custom Dungeon");

            Game.font.print(160, 16, "Options");

            heart.draw();
        }

        /// <summary>
        /// Only three rows exist here, matching the three options selections in `heartMap`.
        /// </summary>
        void drawOptionsScreen()
        {
            Game.font.print(176, 416, " Options ");

            Game.font.print(96, 336, "Keyboard Config");

            Game.font.print(96, 304, "Controller Config");

            //if there's no controller, dim the options, since you can't get in to it
            if (Tao.FreeGlut.Glut.glutDeviceGet(Tao.FreeGlut.Glut.GLUT_HAS_JOYSTICK) == 0)
            {
                // The dimmer is drawn after the controller label, so its semi-transparent black
                // darkens that row.
                dimmer.draw();
            }

            Game.font.print(96, 272, "Sound Config");

            heart.draw();
        }

        /// <summary>
        /// Prints at most 8 names starting at `startingFileNumber`, and places the heart from
        /// `rowSelected` rather than from `selection`.
        /// </summary>
        void drawCustomDungeonSelectScreen()
        {
            Game.font.print(72, 416, " Custom Dungeon Select ");

            int customFile = startingFileNumber;

            int customFileY = 336;

            // Y runs 336, 304, … 112, which is exactly 8 rows, the same window size the scroll
            // logic assumes.
            while (customFileY >= 112)
            {
                // Stops early when the list ends, so a short or empty list prints fewer rows
                // without indexing past the end.
                if (customFile == dungeonFiles.Count)
                    break;

                Game.font.print(96, customFileY, dungeonFiles[customFile]);

                customFileY -= 32;
                customFile++;
            }

            if (dungeonFiles.Count > 8)
            {
                blackBoxScroll.draw();
                blueVerticalLineLeft.draw();
                blueVerticalLineRight.draw();
                upArrow.draw();
                downArrow.draw();
                scrollBar.draw();
            }
            else
            {
                blackBoxNoScroll.draw();
                blueVerticalLineRight.draw();
            }

            heart.Location.X = 64;
            // Row 0 gives Y 326 and row 7 gives Y 102, matching the text rows printed above.
            heart.Location.Y = 326 - 32 * rowSelected;
            heart.draw();

            // After a dungeon is picked, the fade-out is drawn over this screen each frame while
            // the game starts.
            if (gameBeginning) Main.drawFadeOut();
        }

        /// <summary>
        /// Shows three fixed slots with the same chapter text; only the first carries a name, and
        /// the heart is pinned to that first slot.
        /// </summary>
        void drawFileSelectScreen()
        {
            Game.font.print(144, 416, " File Select ");

            Game.font.print(128, 368, " Name ");
            Game.font.print(256, 368, " Chapter ");

            titleScreenMike.Location.Y = 320;
            titleScreenMike.draw();

            titleScreenMike.Location.Y = 256;
            titleScreenMike.draw();

            titleScreenMike.Location.Y = 192;
            titleScreenMike.draw();

            Game.font.print(320, 328, "#0");
            Game.font.print(320, 264, "#0");
            Game.font.print(320, 200, "#0");

            blueHorizontalLineShort.Location.X = 288;
            blueHorizontalLineShort.Location.Y = 334;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 334 - 64;
            blueHorizontalLineShort.draw();

            blueHorizontalLineShort.Location.Y = 334 - 128;
            blueHorizontalLineShort.draw();

            heart.Location.X = 64;
            heart.Location.Y = 316;
            heart.draw();

            Game.font.print(144, 328, "Mike");

            if (gameBeginning) Main.drawFadeOut();
        }

        /// <summary>
        /// Holds for `stallTimer`, then counts `fadeTimer` down from 7. The strip 1 layer is drawn
        /// with alpha 1 − fadeTimer/7, which goes from 0 to 1; e.g. with `fadeTimer` at 3.5, alpha
        /// is 0.5.
        /// </summary>
        void drawBackgroundDark()
        {
            if (stallTimer > 0)
            {
                stallTimer -= Game.elapsedTime / 2;
            }

            // The fade starts only once the stall timer has gone below zero, so the two phases run
            // one after the other.
            if ((fadeTimer > 0) && (stallTimer < 0))
            {
                fadeTimer -= Game.elapsedTime / 2;
            }

            float titleScreenAlpha;

            titleScreenAlpha = 1 - (fadeTimer / 7);

            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_LIGHTING);
            // Lighting is turned off and modulate mode is set so the `glColor4f` value multiplies
            // the texture. Both are put back afterwards because the other sprites are drawn with
            // replace mode.
            Tao.OpenGl.Gl.glTexEnvf(Tao.OpenGl.Gl.GL_TEXTURE_ENV, Tao.OpenGl.Gl.GL_TEXTURE_ENV_MODE, (float)Tao.OpenGl.Gl.GL_MODULATE);

            Tao.OpenGl.Gl.glColor4f(1.0f, 1.0f, 1.0f, titleScreenAlpha);

            textureOffset = 1;
            base.draw();

            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_LIGHTING);
            Tao.OpenGl.Gl.glTexEnvf(Tao.OpenGl.Gl.GL_TEXTURE_ENV, Tao.OpenGl.Gl.GL_TEXTURE_ENV_MODE, (float)Tao.OpenGl.Gl.GL_REPLACE);
        }

        /// <summary>
        /// Starts only after the background fade ends (`fadeTimer` ≤ 0). Alpha rises from 0 to 1 as
        /// `logoStallTimer` runs from 2.5 to 0.
        /// </summary>
        void drawLogo()
        {
            if ((logoStallTimer > 0) && (fadeTimer <= 0))
                    logoStallTimer -= Game.elapsedTime / 2;

            float logoAlpha;

            logoAlpha = 1- (logoStallTimer / 2.5f);

            Tao.OpenGl.Gl.glDisable(Tao.OpenGl.Gl.GL_LIGHTING);
            Tao.OpenGl.Gl.glTexEnvf(Tao.OpenGl.Gl.GL_TEXTURE_ENV, Tao.OpenGl.Gl.GL_TEXTURE_ENV_MODE, (float)Tao.OpenGl.Gl.GL_MODULATE);

            // All four components are scaled, so the logo darkens toward black as well as becoming
            // transparent while it fades in.
            Tao.OpenGl.Gl.glColor4f(logoAlpha, logoAlpha, logoAlpha, logoAlpha);

            textureOffset = 2;
            base.draw();

            Tao.OpenGl.Gl.glEnable(Tao.OpenGl.Gl.GL_LIGHTING);
            Tao.OpenGl.Gl.glTexEnvf(Tao.OpenGl.Gl.GL_TEXTURE_ENV, Tao.OpenGl.Gl.GL_TEXTURE_ENV_MODE, (float)Tao.OpenGl.Gl.GL_REPLACE);
        }

        /// <summary>
        /// Shows a share of the 120 stars that follows the logo fade-in, rounded up to 30, 60, 90
        /// or all. Each shown star periodically jumps to a new random spot.
        /// </summary>
        void drawStars()
        {   
            int starsToDraw;

            // Example: `logoStallTimer` 2.0 gives (0.5 / 2.5) × 120 = 24, which is raised to 30. A
            // value of 1.25 gives 60, which is raised to 90. Zero means the logo has not started,
            // so nothing is drawn.
            starsToDraw = (int)(((2.5f - logoStallTimer) / 2.5f) * titleScreenStarList.Count);

            if (starsToDraw == 0) return;
            if (starsToDraw < 30) starsToDraw = 30;
            else if (starsToDraw < 60) starsToDraw = 60;
            else if (starsToDraw < 90) starsToDraw = 90;
            else starsToDraw = titleScreenStarList.Count;

            // Only the stars drawn this frame have their timers advanced; the rest stay frozen
            // until they come into view.
            for (int i = 0; i < starsToDraw; i++)
            {
                titleScreenStarList[i].draw();
                titleScreenStarList[i].timeLeft -= Game.elapsedTime / 2;

                //if time left is less than 0, a star moves to a new spot
                if (titleScreenStarList[i].timeLeft < 0)
                {
                    titleScreenStarList[i].Location.X = Game.Random(256) * 2;
                    titleScreenStarList[i].Location.Y = 192 + Game.Random(136) * 2;

                    // The new lifetime is 10 plus a random amount, so the relocations stay spread
                    // out instead of happening together.
                    titleScreenStarList[i].timeLeft = 10 + Game.Random(10);
                }
            }
        }

        /// <summary>
        /// Runs only once the logo is fully shown. After a one-time wait of 2, it repeats a 15-unit
        /// cycle: it moves for the first 3 units and is hidden for the remaining 12.
        /// </summary>
        void drawShootingStar()
        {
            if (logoStallTimer <= 0)
            {
                //get the star ready to draw
                if (titleScreenShootingStar.stallTimer > 0)
                {
                     titleScreenShootingStar.stallTimer -= Game.elapsedTime / 2;
                }
                else
                {
                    titleScreenShootingStar.movingTimer += Game.elapsedTime / 2;

                    if (titleScreenShootingStar.movingTimer < 3f)
                    {
                        // Progress runs from 1 down to 0, so the star travels from (400, 470) to
                        // (110, 192). At `movingTimer` 1.5 the percent is 0.5, giving X = 110 +
                        // 290 × 0.5 = 255 and Y = 192 + 139 = 331.
                        float movingPercent = 1 - (titleScreenShootingStar.movingTimer / 3f);

                        float deltaX = 110f + (400f-110f) * movingPercent;
                        float deltaY = 192f + 278f * movingPercent;

                        titleScreenShootingStar.Location.X = deltaX;
                        titleScreenShootingStar.Location.Y = deltaY;

                        titleScreenShootingStar.draw();
                    }
                    else if (titleScreenShootingStar.movingTimer > 15f)
                    {
                        // Restarting at 0 begins the next pass. The wait in `stallTimer` is not
                        // reset, so later passes begin without it.
                        titleScreenShootingStar.movingTimer = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Advances through the screens; does nothing once `gameBeginning` is set. Each branch
        /// changes `mode`, and where a new list of rows appears, also `selection`, so the next draw
        /// shows the new screen with the heart in place.
        /// </summary>
        public void handleStartButton()
        {
            if (!gameBeginning)
            {
                if (mode == Mode.Intro)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_object);
                    mode = Mode.MenuSelect;
                    // Zeroing both timers jumps the intro to its end state: the background and
                    // logo alphas become 1 and all stars are shown on the next draw.
                    fadeTimer = 0;
                    logoStallTimer = 0;
                }
                //in the menu select screen
                else if (mode == Mode.MenuSelect)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_object);

                    // Music is stopped for every menu choice; the options branch below then
                    // replaces this with the options music.
                    Game.changeMusic = Game.ChangeMusic.NoMusic;

                    if (selection == Selection.PlayGame)
                    {
                        mode = Mode.FileSelect;
                    }
                    else if (selection == Selection.PlayCustomDungeon)
                    {
                        // Entering the list always starts at the top: first name highlighted,
                        // window at file 0, scroll bar at its top position.
                        mode = Mode.CustomDungeonSelect;
                        rowSelected = 0;
                        selectionFileNumber = 0;
                        startingFileNumber = 0;
                        scrollBar.Location.Y = 328;
                    }
                    else if (selection == Selection.Options)
                    {
                        mode = Mode.OptionsScreen;

                        Game.changeMusic = Game.ChangeMusic.OptionsMusic;

                        rowSelected = 0;
                        
                        // Assigned after the mode change; through the setter this moves the heart
                        // to the first options row.
                        selection = Selection.KeyboardConfig;
                    }
                }
                else if (mode == Mode.FileSelect)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_object);
                    // Locks input through `gameBeginning` and restarts the fade timer; both start
                    // screens then draw the fade-out each frame.
                    gameBeginning = true;
                    Game.fadeTime = 0;
                }
                else if (mode == Mode.CustomDungeonSelect)
                {
                    // With no dungeon files there is nothing to start, so the press is ignored
                    // without a sound.
                    if (dungeonFiles.Count == 0) return;

                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_object);
                    gameBeginning = true;
                    Game.fadeTime = 0;

                    Game.isCustomDungeon = true;
                    // `selectionFileNumber` is within range here, because the list is not empty
                    // and the arrow handling stops it at the last index.
                    Game.customGameName = dungeonFiles[selectionFileNumber];
                }
                else if (mode == Mode.OptionsScreen)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.get_object);

                    if (selection == Selection.KeyboardConfig)
                    {
                        mode = Mode.KeyboardOptions;

                        selection = Selection.KeyboardUp;
                    }
                    else if (selection == Selection.ControllerConfig)
                    {
                        mode = Mode.ControllerOptions;

                        selection = Selection.ControllerJump;
                    }
                    else if (selection == Selection.SoundConfig)
                    {
                        mode = Mode.SoundOptions;

                        selection = Selection.MusicVolume;
                    }
                }
            }
        }

        /// <summary>
        /// In the two remap screens the jump action starts capturing the next key or button;
        /// everywhere else it acts as the start button.
        /// </summary>
        public void handleJumpButton()
        {
            if ((mode != Mode.KeyboardOptions) && (mode != Mode.ControllerOptions))
            {
                handleStartButton();
            }
            else
            {
                if (mode == Mode.KeyboardOptions) grabKeyboardInput = true;
                else if(mode == Mode.ControllerOptions) grabControllerInput = true;
            }
        }

        /// <summary>
        /// Moves the cursor or changes a value for the current screen. Menu lists wrap at both
        /// ends, and the dungeon list also scrolls its 8-row window and moves the scroll bar.
        /// </summary>
        public void handleArrowKeys(Direction direction)
        {
            //do not do stuff while the game is starting
            if (!gameBeginning)
            {
                if (mode == Mode.MenuSelect)
                {
                    if (direction == Direction.Down)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
                        // Down cycles Play Game → Play Custom Dungeon → Options → Play Game; the
                        // Up branch runs the same cycle in reverse.
                        switch (selection)
                        {
                            case Selection.PlayGame:
                                selection = Selection.PlayCustomDungeon;
                                break;

                            case Selection.PlayCustomDungeon:
                                selection = Selection.Options;
                                break;

                            case Selection.Options:
                                selection = Selection.PlayGame;
                                break;
                        }
                    }
                    else if (direction == Direction.Up)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        switch (selection)
                        {
                            case Selection.PlayGame:
                                selection = Selection.Options;
                                break;

                            case Selection.PlayCustomDungeon:
                                selection = Selection.PlayGame;
                                break;

                            case Selection.Options:
                                selection = Selection.PlayCustomDungeon;
                                break;
                        }
                    }
                }
                else if (mode == Mode.CustomDungeonSelect)
                {
                    if (direction == Direction.Up)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        // The index stops at 0, and the window scrolls up only when the heart is
                        // already on the top row.
                        if (selectionFileNumber > 0)
                            selectionFileNumber--;

                        if (rowSelected > 0)
                        {
                            rowSelected--;
                        }
                        else
                        {
                            if ((selectionFileNumber >= 0) && (startingFileNumber > 0))
                                startingFileNumber--;
                        }

                        //move the scroll bar up
                        if ((rowSelected == 0) && (selectionFileNumber < (dungeonFiles.Count - 8)))
                        {
                            // The bar is placed by how far the top row has scrolled: with 10
                            // files, selecting file 1 on row 0 gives 1 / 2 × 216 = 108, so the bar
                            // moves to Y 220. This runs only with more than 8 files, so the
                            // divisor is never zero.
                            float customFiles = (float)selectionFileNumber;
                            float totalCustomFiles = (float)(dungeonFiles.Count - 8);

                            float deltaY = customFiles / totalCustomFiles * 216;

                            scrollBar.Location.Y = 328 - deltaY;
                        }
                    }
                    else if (direction == Direction.Down)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        // At the last file, Down changes nothing apart from the sound already
                        // played.
                        if (selectionFileNumber != (dungeonFiles.Count - 1))
                        {
                            if (selectionFileNumber < (dungeonFiles.Count - 1))
                                selectionFileNumber++;

                            // The heart moves down until the bottom row (7); after that the window
                            // scrolls, but only while another name remains below it.
                            if (rowSelected < 7) rowSelected++;
                            else
                            {
                                if (startingFileNumber + 8 < dungeonFiles.Count)
                                    startingFileNumber++;
                            }

                            //move the scroll bar down
                            if ((selectionFileNumber > 7) && (rowSelected == 7) && (selectionFileNumber < dungeonFiles.Count))
                            {
                                // Example with 10 files: selecting file 8 on row 7 leaves 1
                                // remaining out of 2, so the bar moves (1 − 0.5) × 216 = 108 to Y
                                // 220. File 9 leaves 0, which puts the bar at the bottom, Y 112.
                                float remainingCustomFiles = (float)(dungeonFiles.Count - (selectionFileNumber + 1));
                                float totalCustomFiles = (float)(dungeonFiles.Count - 8);

                                float percent = remainingCustomFiles / totalCustomFiles;

                                float deltaY = (1 - percent) * 216;

                                scrollBar.Location.Y = 328 - deltaY;
                            }
                        }
                    }
                }
                else if (mode == Mode.OptionsScreen)
                {
                    if (direction == Direction.Down)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        switch(selection)
                        {
                            // GLUT is asked on each press whether a joystick exists, so the
                            // Controller row is skipped whenever none is reported, in both
                            // directions.
                            case Selection.KeyboardConfig:
                                //skip controller if there is none
                                if (Tao.FreeGlut.Glut.glutDeviceGet(Tao.FreeGlut.Glut.GLUT_HAS_JOYSTICK) == 1)
                                    selection = Selection.ControllerConfig;
                                else
                                    selection = Selection.SoundConfig;

                                break;

                            case Selection.ControllerConfig:
                                selection = Selection.SoundConfig;
                                break;

                            case Selection.SoundConfig:
                                selection = Selection.KeyboardConfig;
                                break;
                        }
                    }
                    else if (direction == Direction.Up)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        switch (selection)
                        {
                            case Selection.KeyboardConfig:
                                selection = Selection.SoundConfig;
                                break;

                            case Selection.ControllerConfig:
                                selection = Selection.KeyboardConfig;
                                break;

                            case Selection.SoundConfig:
                                //skip controller if there is none
                                if (Tao.FreeGlut.Glut.glutDeviceGet(Tao.FreeGlut.Glut.GLUT_HAS_JOYSTICK) == 1)
                                    selection = Selection.ControllerConfig;
                                else
                                    selection = Selection.KeyboardConfig;

                                break;
                        }
                    }
                }
                else if (mode == Mode.KeyboardOptions)
                {
                    // Steps through the consecutive keyboard enum values and wraps between
                    // `KeyboardUp` and `KeyboardSelect`; the controller branch below does the same
                    // over its four values.
                    if (direction == Direction.Up)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        if (selection == Selection.KeyboardUp)
                            selection = Selection.KeyboardSelect;
                        else
                            selection--;
                    }
                    else if (direction == Direction.Down)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                        if (selection == Selection.KeyboardSelect)
                            selection = Selection.KeyboardUp;
                        else
                            selection++;
                    }
                }
                else if (mode == Mode.ControllerOptions)
                {
                    if (direction == Direction.Up)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
                        if (selection == Selection.ControllerJump)
                            selection = Selection.ControllerSelect;
                        else
                            selection--;
                    }
                    else if (direction == Direction.Down)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
                        if (selection == Selection.ControllerSelect)
                            selection = Selection.ControllerJump;
                        else
                            selection++;
                    }
                }
                else if (mode == Mode.SoundOptions)
                {
                    // Every direction plays the select sound here, including left and right volume
                    // changes.
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.select);

                    if ((direction == Direction.Up) || (direction == Direction.Down))
                    {
                        if (selection == Selection.MusicVolume)
                            selection = Selection.SFXVolume;
                        else
                            selection = Selection.MusicVolume;
                    }
                    else if (direction == Direction.Left)
                    {
                        // Each press changes the chosen volume by 0.01; this code applies no bound
                        // of its own.
                        if (selection == Selection.MusicVolume)
                            Game.MusicVolume -= .01f;
                        else
                            Game.SfxVolume -= .01f;
                    }
                    else if (direction == Direction.Right)
                    {
                        if (selection == Selection.MusicVolume)
                            Game.MusicVolume += .01f;
                        else
                            Game.SfxVolume += .01f;
                    }
                }
            }
        }

        /// <summary>
        /// Acts as a Down press on the current screen.
        /// </summary>
        public void handleSelectButton()
        {
            this.handleArrowKeys(Direction.Down);
        }

        /// <summary>
        /// Backs out one level. The three screens reached from the main menu return to the intro
        /// with its full fade replayed, and the options sub-screens return to the options list with
        /// the heart on the row they came from. It does nothing in Intro or MenuSelect.
        /// </summary>
        public void handleCancelButton()
        {
            //do not do stuff while the game is starting
            if (!gameBeginning)
            {
                if ((mode == Mode.CustomDungeonSelect) || (mode == Mode.OptionsScreen) || (mode == Mode.FileSelect))
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.enemy_destroyed);

                    // Settings are saved only when leaving the options list. The sub-screens
                    // return to that list first, so their changes are saved on that later exit.
                    if(mode == Mode.OptionsScreen) Config.Save();

                    Game.changeMusic = Game.ChangeMusic.RoomChange;

                    heart.Location.Set(128, 70);

                    mode = Mode.Intro;
                    selection = Selection.PlayGame;
                    // Restoring the initial timer values makes the dark stall, background fade,
                    // logo fade and star build-up run again from the start.
                    stallTimer = 6;
                    fadeTimer = 7;
                    logoStallTimer = 2.5f;
                }
                else if (mode == Mode.KeyboardOptions)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.enemy_destroyed);

                    mode = Mode.OptionsScreen;
                    selection = Selection.KeyboardConfig;                    
                }
                else if(mode == Mode.ControllerOptions)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.enemy_destroyed);

                    mode = Mode.OptionsScreen;
                    selection = Selection.ControllerConfig;
                }
                else if (mode == Mode.SoundOptions)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.enemy_destroyed);

                    mode = Mode.OptionsScreen;
                    selection = Selection.SoundConfig;
                }
            }
        }

        /// <summary>
        /// Binds the captured key to the highlighted action and ends the capture. If another action
        /// already used that key, the two bindings swap. Example: up = W, down = S, Up highlighted,
        /// S pressed: up becomes S, and then down, still S, is given W.
        /// </summary>
        public void changeKeyboardMapping(Keys keyPressed)
        {
            Keys prevKeyValue = Keys.None;
            switch (selection)
            {
                case Selection.KeyboardUp:
                    prevKeyValue = Main.controls.up;
                    Main.controls.up = keyPressed;
                    break;

                case Selection.KeyboardDown:
                    prevKeyValue = Main.controls.down;
                    Main.controls.down = keyPressed;
                    break;

                case Selection.KeyboardLeft:
                    prevKeyValue = Main.controls.left;
                    Main.controls.left = keyPressed;
                    break;

                case Selection.KeyboardRight:
                    prevKeyValue = Main.controls.right;
                    Main.controls.right = keyPressed;
                    break;

                case Selection.KeyboardJump:
                    prevKeyValue = Main.controls.jump;
                    Main.controls.jump = keyPressed;
                    break;

                case Selection.KeyboardAttack:
                    prevKeyValue = Main.controls.attack;
                    Main.controls.attack = keyPressed;
                    break;

                case Selection.KeyboardStart:
                    prevKeyValue = Main.controls.start;
                    Main.controls.start = keyPressed;
                    break;

                case Selection.KeyboardSelect:
                    prevKeyValue = Main.controls.select;
                    Main.controls.select = keyPressed;
                    break;
            }

            // The capture flag is cleared before the duplicate check, so the capture ends whether
            // or not a swap happens.
            grabKeyboardInput = false;
            Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);


            // The checks go in action order and the first clash found returns the old key to that
            // action; the selected action itself is excluded so it keeps the new key.
            if((Main.controls.up == keyPressed) && (selection != Selection.KeyboardUp))
            {
                Main.controls.up = prevKeyValue;
                return;
            }

            if ((Main.controls.down == keyPressed) && (selection != Selection.KeyboardDown))
            {
                Main.controls.down = prevKeyValue;
                return;
            }

            if ((Main.controls.left == keyPressed) && (selection != Selection.KeyboardLeft))
            {
                Main.controls.left = prevKeyValue;
                return;
            }

            if ((Main.controls.right == keyPressed) && (selection != Selection.KeyboardRight))
            {
                Main.controls.right = prevKeyValue;
                return;
            }

            if ((Main.controls.jump == keyPressed) && (selection != Selection.KeyboardJump))
            {
                Main.controls.jump = prevKeyValue;
                return;
            }

            if ((Main.controls.attack == keyPressed) && (selection != Selection.KeyboardAttack))
            {
                Main.controls.attack = prevKeyValue;
                return;
            }

            if ((Main.controls.start == keyPressed) && (selection != Selection.KeyboardStart))
            {
                Main.controls.start = prevKeyValue;
                return;
            }

            if ((Main.controls.select == keyPressed) && (selection != Selection.KeyboardSelect))
            {
                Main.controls.select = prevKeyValue;
                return;
            }
        }

        /// <summary>
        /// Same bind-and-swap scheme as the keyboard version, over the four controller actions.
        /// </summary>
        public void changeControllerMapping(Controller.ControllerButtons buttonPressed)
        {
            // Only values whose enum name contains "Button" are accepted. Any other input returns
            // here before the capture flag is cleared, so the screen keeps waiting.
            if (!buttonPressed.ToString().Contains("Button")) return;

            Controller.ControllerButtons prevButtonValue = 0;

            switch (selection)
            {

                case Selection.ControllerJump:
                    prevButtonValue = Main.controls.controllerJump;
                    Main.controls.controllerJump = buttonPressed;
                    break;

                case Selection.ControllerAttack:
                    prevButtonValue = Main.controls.controllerAttack;
                    Main.controls.controllerAttack = buttonPressed;
                    break;

                case Selection.ControllerStart:
                    prevButtonValue = Main.controls.controllerStart;
                    Main.controls.controllerStart = buttonPressed;
                    break;

                case Selection.ControllerSelect:
                    prevButtonValue = Main.controls.controllerSelect;
                    Main.controls.controllerSelect = buttonPressed;
                    break;
            }

            // From here on, a clash with another action gives that action the previous button, so
            // no two of the four actions share a button through this path.
            grabControllerInput = false;
            Game.audioPlayer.playSFX(AudioPlayer.sfx.get_item1);

            if ((Main.controls.controllerJump == buttonPressed) && (selection != Selection.ControllerJump))
            {
                Main.controls.controllerJump = prevButtonValue;
                return;
            }

            if ((Main.controls.controllerAttack == buttonPressed) && (selection != Selection.ControllerAttack))
            {
                Main.controls.controllerAttack = prevButtonValue;
                return;
            }

            if ((Main.controls.controllerStart == buttonPressed) && (selection != Selection.ControllerStart))
            {
                Main.controls.controllerStart = prevButtonValue;
                return;
            }

            if ((Main.controls.controllerSelect == buttonPressed) && (selection != Selection.ControllerSelect))
            {
                Main.controls.controllerSelect = prevButtonValue;
            }
        }
    }
}
