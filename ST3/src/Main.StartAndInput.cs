/*
 * Starts the game and turns raw input into game actions for the main form. The constructor reads
 * optional command-line arguments. InitializeGame then registers the GLUT callbacks and sets up
 * OpenGL state and the shared objects on the static Game class. It loads either the title screen
 * or a named project, starts a background music thread and hands control to the GLUT main loop.
 * After that, Render draws the current game state on each display or idle callback, and the
 * keyboard, special-key and joystick callbacks turn raw input into mapped Keys that KeyboardDown
 * and KeyboardUp dispatch. The music thread and the input handlers share static state such as
 * Game.changeMusic, Game.gameState and Game.currentMusicPlaying.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tao.OpenAl;
using Tao.OpenGl;
using Tao.FreeGlut;
using System.Threading;

namespace ST3
{
    public partial class Main : Form
    {
        // Instantiated for ease of access for the chat window class
        public ChatWindow chatWindow = new ChatWindow();

        private float changeCounter = 0.75f;    // Used to enforce a wait time before changing health in temporarily.

        /// <summary>
        /// Sets the up, down, left and right flags on a water tile when the water entry at
        /// waterIndex in the current room sits at a fixed offset of one 32-pixel tile from an
        /// enabled object. The object's position is compared against the water tile's own Location,
        /// not a bounding box. Flags that are already true are never reset, so the method can be
        /// called once per object to collect results across many objects. waterTile is passed by
        /// ref, so the flags land in the caller's copy.
        /// </summary>
        private static void checkForValidLocations(ref Room.WaterNextToLand waterTile, int waterIndex, STObject stObject) {
            // Only check enabled objects.
            if (stObject.Enabled) {

                // Check for water tiles **** NOTE: We're always going to check from the water tile itself, because water tiles in the boundingBoxes may not align

                if (waterTile.up == false && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.X == stObject.Location.X 
                    + 1 * 32 && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.Y == stObject.Location.Y - 1 * 32) {
                    // Set when the water tile is 32 pixels greater in X and 32 pixels less in Y
                    // than the object. For example, an object at (64, 96) matches a water tile at
                    // (96, 64).
                    waterTile.up = true;
                }

                if (waterTile.down == false && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.X == stObject.Location.X 
                    - 1 * 32 && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.Y == stObject.Location.Y + 1 * 32) {
                    // Mirror of the check above: water 32 pixels less in X and 32 pixels greater
                    // in Y than the object.
                    waterTile.down = true;
                }

                if (waterTile.left == false && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.X == stObject.Location.X + 1 * 32 
                    && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.Y == stObject.Location.Y) {
                    // Same row as the object and one tile (32 pixels) greater in X.
                    waterTile.left = true;
                }

                if (waterTile.right == false && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.X == stObject.Location.X - 1 * 32 
                    && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.Y == stObject.Location.Y) {
                    // Same row as the object and one tile (32 pixels) less in X.
                    waterTile.right = true;
                }
            }
        }

        /// <summary>
        /// Links each earthquake tile in the current room to its vertical neighbours by comparing
        /// every ordered pair (i, j) with i different from j. The pairwise scan is O(n²) in the
        /// number of tiles. Each link is written on both tiles, so a later pass over j may find the
        /// link already set and skip its check.
        /// </summary>
        private static void SetupEarthquakeTiles() {
            // Wire up all tiles' sizes and locations so we can count the number in columns and rows without repetition
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList.Count; i++) {

                // The inner scan over j can stop early through the break below. Once it stops, no
                // further candidates are tried for tile i.
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList.Count; j++) {

                    if (i != j) {
                        // Becomes true when a missing link on tile i was tested against tile j and
                        // did not match. It stays false when every missing link matched, or when
                        // both links were already set.
                        bool bothLinksNull = false;

                        // tileAbove
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i].tileAbove == null) {
                            // Uses the three-argument Equals on the bounding box with the offset
                            // (0, -40) to decide whether j is the tile above i. The link is only
                            // made if this comparison succeeds.
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i].boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[j].boundingBox, 0, -40))    // We need to check before we link the tiles up
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i].tileAbove = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[j];
                                // Writes the reverse link on j as well, so the pair is consistent
                                // in both directions without waiting for j's own turn in the outer
                                // loop.
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[j].tileBelow = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i];		// Check in both directions
                            } else {
                                bothLinksNull = true;
                            }
                        }

                        // tileBelow
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i].tileBelow == null) {
                            // The same comparison with offset (0, 24) decides whether j is the
                            // tile below i.
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i].boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[j].boundingBox, 0, 24))    // We need to check before we link the tiles up
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i].tileBelow = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[j];
                                // Reverse link, as for tileAbove.
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[j].tileAbove = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i];		// Check in both directions
                            } else {
                                bothLinksNull = true;
                            }
                        }

                        // Breaks out of the j loop when no needed link failed to match for this j.
                        // This includes the case where both links were already non-null before the
                        // checks.
                        if (bothLinksNull == false) {
                            break;
                        }	// tileAbove and tileBelow are not null, and we have found their links
                    }
                }
            }
        }

        // Initializes all GL objects.
        public Main() {
            // Runs the designer setup first so the form object is valid before the game state that
            // references it is built.
            InitializeComponent();

            // Check for config file, which overrides defaults
            Config.Load();

            // Check for custom game and command line paramaters
            string[] commandLine = System.Environment.GetCommandLineArgs();

            // -1 marks each of these three values as not given on the command line. Later code
            // tests for -1, or for values above -1, to pick its defaults.
            int roomIndex = -1;
            int areaIndex = -1;
            int cutsceneIndex = -1;

            // GetCommandLineArgs puts the program path at index 0, so index 1 is the first user
            // argument. For example, "ST3.exe castle 1 3 0" loads castle.st3, starts in area 1,
            // room 3, and plays cutscene 0.
            if (commandLine.Length > 1) {
                // We're loading an external dungeon
                Game.isCustomDungeon = true;		// Needs to be enabled for custom dungeons to load
                // The name is used without its extension; InitializeGame appends ".st3" when
                // loading the project.
                Game.customGameName = commandLine[1];

                if (commandLine.Length > 2) {
                    // Convert.ToInt32 throws FormatException on a non-numeric argument, so a bad
                    // index stops start-up here.
                    areaIndex = Convert.ToInt32(commandLine[2]);
                }

                if (commandLine.Length > 3) {
                    roomIndex = Convert.ToInt32(commandLine[3]);
                }

                if (commandLine.Length > 4) {
                    cutsceneIndex = Convert.ToInt32(commandLine[4]);
                }
            }

            // Does not return while the game runs, because it ends by entering the GLUT main loop.
            InitializeGame(areaIndex, roomIndex, cutsceneIndex);
        }

        /// <summary>
        /// Builds the whole runtime in a fixed order. GLUT and the window come first, because
        /// OpenGL calls and texture loading need a current context. Game objects follow, and are
        /// published to the static Game fields before the project and level load, since loading and
        /// the music thread read those fields. The music thread starts next, and the GLUT loop
        /// last.
        /// </summary>
        private void InitializeGame(int areaIndex, int roomIndex, int cutsceneIndex) {


            // Initialize Glut
            Glut.glutInit();

            // Initialize OpenGL.
            Glut.glutInitDisplayMode(Glut.GLUT_DOUBLE | Glut.GLUT_RGB | Glut.GLUT_STENCIL);

            // The 511 by 463 window matches the gluOrtho2D extents in InitializeOpenGL, so one
            // world unit maps to one pixel at start-up size.
            Glut.glutInitWindowSize(511, 463);
            Glut.glutInitWindowPosition(0, 0);
            Glut.glutCreateWindow("StarTropics III");
            Glut.glutDisplayFunc(Render);
            // Render is registered as both the display and the idle callback, so frames are drawn
            // continuously rather than only on repaint requests.
            Glut.glutIdleFunc(Render);

            // Setup keyboard and joystick events
            Glut.glutKeyboardFunc(keyboard);
            // Separate key-up callbacks are needed so held buttons, such as movement directions
            // and jump, can be released.
            Glut.glutKeyboardUpFunc(keyboardUp);

            Glut.glutSpecialFunc(keyboardSpecial);
            Glut.glutSpecialUpFunc(keyboardSpecialUp);
            // The second argument is the poll interval in milliseconds for the joystick callback.
            Glut.glutJoystickFunc(joystick, 1);


            // Called after glutCreateWindow, so the GL context exists when state is set.
            InitializeOpenGL();

            // Initialize and load textures
            Game.textures.LoadTextures(false);

            // Initialize game objects
            mike = new Mike();
            // Each player object is created once here and shared; Game.ActivePlayer and
            // Game.inControl point at these same instances.
            mica = new Mica();
            subC = new SubC();
            mikeOW = new MikeOW();
            display = new Display();

            // Initialize font object
            font = new Font("images\\font.tga");

            // Assign mike to player by default.
            Game.ActivePlayer = mike;

            // Set up static game objects
            Game.mike = mike;
            // These static references are what the rest of the program, including the music
            // thread, reads. They must be set before Project.Load, LoadLevel or the thread start
            // below.
            Game.mica = mica;
            Game.subC = subC;
            Game.mikeOW = mikeOW;
            Game.font = font;
            Game.chatWindow = chatWindow;
            Game.controls = controls;
            Game.titleScreen = new TitleScreen();
            Game.audioPlayer = new AudioPlayer();

            // isCustomDungeon is only true at this point if a project name was given on the
            // command line.
            if (!Game.isCustomDungeon) {
                // No custom game by default:
                Game.gameState = GameState.TitleScreen;
                // Without a command-line project, the name "example" is set and the custom flag is
                // raised, and the title screen takes over from here.
                Game.customGameName = "example";
                Game.isCustomDungeon = true;

                // Music is started directly, since the music thread is not running yet.
                Game.currentMusicPlaying = AudioPlayer.music.titleScreen;
                Game.audioPlayer.playMusic(Game.currentMusicPlaying);
            } else {
                // Custom game
                Project.Load(Game.customGameName + ".st3", true);

                // Start in custom area if specified, else in the first one, as Play Game does:
                if (areaIndex != -1) {
                    // An area index that is given is used without range checking against
                    // Game.areas.
                    Game.currentArea = areaIndex;
                } else {
                    Game.currentArea = 0;
                }

                // Reads the starting room and heart count from the chosen area. LoadLevel may
                // still override the starting room if a room index was passed.
                Game.startingRoom = Game.areas[Game.currentArea].StartingRoomIndex;
                InventoryManager.TotalHearts = Game.areas[Game.currentArea].areaProperties.StartingHeartAmount;

                // Passing -1 keeps the area's own starting room.
                LoadLevel(roomIndex);

                // Start in a cutscene if specified (and index is specific)
                if (cutsceneIndex > -1) {
                    // Zeroing the fade-in time and forcing the Cutscene state lets the given
                    // cutscene take over immediately after the level load.
                    Game.fadeInTime = 0;
                    Game.gameState = GameState.Cutscene;
                    Game.currentCutscene = cutsceneIndex;
                    // LoadLevel has already set the game state from the area type, so the
                    // assignment above is what switches to the cutscene.
                    Game.cutscenes[cutsceneIndex].start();
                }
            }

            // Launching music thread here,
            // as first load and room changes are done.
            musicThread = new Thread(new ThreadStart(BackgroundMusicThread));
            // The music thread starts only after the first level and music setup are done, so its
            // first read of the current room is valid. The thread runs an endless loop, so it is
            // a background thread, which does not keep the process alive once the windows close.
            musicThread.IsBackground = true;
            // The background flag was set above, before Start.
            musicThread.Start();

            // Seeding both tick values with the current GLUT time makes the first frame's elapsed
            // time measure from now rather than from zero.
            oldTick = Glut.glutGet(Glut.GLUT_ELAPSED_TIME);
            tick = oldTick;

            // Blocks here, dispatching the registered callbacks.
            Glut.glutMainLoop();
        }

        // Sets up the OpenGL environment with default values. Called only on start up.
        private void InitializeOpenGL() {
            // Color used in background is completely black.
            Gl.glClearColor(0, 0, 0, 0);
            // Clears the stencil buffer too, which exists because GLUT_STENCIL was requested in
            // the display mode.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_STENCIL_BUFFER_BIT);

            // Set up the coordinate system after resizing.
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();
            // Origin at the bottom-left, X 0 to 511 and Y 0 to 463, with Y increasing upward.
            Glu.gluOrtho2D(0.0, 511.0, 0.0, 463.0);

            // Enable basic OpenGL functionality.
            Gl.glEnable(Gl.GL_BLEND);
            // Standard alpha blending, so texture alpha controls transparency.
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_LIGHT0);

            // Texturing stays on for the whole run; this method does not switch it off again.
            Gl.glEnable(Gl.GL_TEXTURE_2D);
        }


        // Start the playing of the music in a new thread.
        private static void BackgroundMusicThread() {
            // Runs for the life of the process, about once per millisecond. Each pass first keeps
            // the current Ogg stream fed and restarts music when it ends, then acts on any music
            // change request that other code put in Game.changeMusic.
            while (true) {

                //// *** Ogg player start
                if (OggWrapper.updateBuffers() == false) {
                    // A false result from updateBuffers is handled as the track having stopped.
                    // The stream is released before choosing what to play next.
                    OggWrapper.releaseStream();

                    // While the player is alive, the track is restarted according to the game
                    // state. On the title screen, a new track is only started when the title
                    // screen mode name contains "Options".
                    if (InventoryManager.Health > 0) {
                        switch (Game.gameState) {
                            case GameState.TitleScreen:
                                if (Game.titleScreen.mode.ToString().Contains("Options")) {
                                    Game.audioPlayer.playMusic(AudioPlayer.music.potionRoom);
                                }
                                break;
                            case GameState.Cutscene:
                                // In a cutscene, the stopped track is not restarted here;
                                // currentMusicPlaying is set to none, so a later RoomChange
                                // request sees a difference and starts the scene's music.
                                Game.currentMusicPlaying = AudioPlayer.music.none;
                                break;
                            default:
                                // In all other states, the current room's dungeon music is
                                // replayed, which loops it.
                                Game.currentMusicPlaying = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Music;
                                Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                                break;
                        }
                    } else {
                        // With health at zero, the stream is released and fadeTime is reset to 0
                        // instead of restarting music.
                        OggWrapper.releaseStream();
                        Game.fadeTime = 0;
                    }
                }

                // Game.changeMusic is a request flag written elsewhere and read here. Most cases
                // reset it to NoChange after acting, so each request is handled once.
                switch (Game.changeMusic) {
                    // Switches to the music for the new location, but only releases and restarts
                    // the stream when the wanted track differs from currentMusicPlaying. This way,
                    // moving between rooms with the same music does not restart the song.
                    case Game.ChangeMusic.RoomChange:
                        if (Game.gameState == GameState.Dungeon) {
                            if (Game.currentMusicPlaying != Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Music) {
                                OggWrapper.releaseStream();
                                Game.currentMusicPlaying = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Music;
                                Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                            }
                        } else if (Game.gameState == GameState.Cutscene) {
                            Cutscene cutscene = Game.cutscenes[Game.currentCutscene];
                            // Guards against an index past the last scene, for example after the
                            // cutscene has finished.
                            if (cutscene.CurrentSceneIndex < cutscene.scenes.Count) {
                                Scene scene = cutscene.scenes[cutscene.CurrentSceneIndex];
                                // Chapter scenes use their intro music; every other scene type
                                // uses its scene music.
                                if (scene.sceneType == Scene.SceneType.Chapter) {
                                    if (Game.currentMusicPlaying != scene.ChapterIntroMusic) {
                                        OggWrapper.releaseStream();
                                        Game.currentMusicPlaying = scene.ChapterIntroMusic;
                                        Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                                    }
                                } else {
                                    if (Game.currentMusicPlaying != scene.SceneMusic) {
                                        OggWrapper.releaseStream();
                                        Game.currentMusicPlaying = scene.SceneMusic;
                                        Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                                    }
                                }
                            }
                        } else if (Game.gameState == GameState.TitleScreen) {
                            // If the title screen is involved, change music
                            if (Game.currentMusicPlaying != AudioPlayer.music.titleScreen) {
                                OggWrapper.releaseStream();
                                Game.currentMusicPlaying = AudioPlayer.music.titleScreen;
                                Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                            }
                        } else {
                            // Village rooms use villageProperties rather than dungeonProperties.
                            // The music is also restarted when the village track is the title
                            // screen track, even if it is already playing.
                            if (Game.currentMusicPlaying != Game.areas[Game.currentArea].rooms[Game.currentRoom].villageProperties.Music || Game.areas[Game.currentArea].rooms[Game.currentRoom].villageProperties.Music == AudioPlayer.music.titleScreen) {
                                OggWrapper.releaseStream();
                                Game.currentMusicPlaying = Game.areas[Game.currentArea].rooms[Game.currentRoom].villageProperties.Music;
                                Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                            }
                        }

                        // Cleared only after the branch for the current state has run.
                        Game.changeMusic = Game.ChangeMusic.NoChange;
                        break;
                    // This case and SubCMusic leave changeMusic unchanged. They are re-checked on
                    // every pass, but the comparison with currentMusicPlaying stops the track from
                    // restarting while it is already set.
                    case Game.ChangeMusic.OverworldMusic:
                        if (Game.currentMusicPlaying != AudioPlayer.music.island) {
                            OggWrapper.releaseStream();
                            Game.currentMusicPlaying = AudioPlayer.music.island;
                            Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                        }
                        break;
                    case Game.ChangeMusic.SubCMusic:
                        if (Game.currentMusicPlaying != AudioPlayer.music.subC) {
                            OggWrapper.releaseStream();
                            Game.currentMusicPlaying = AudioPlayer.music.subC;
                            Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                        }
                        break;
                    case Game.ChangeMusic.DeathMusic:
                    // Death and options share one case. The stream is always released and
                    // restarted here, with no comparison, so repeating the request restarts the
                    // track.
                    case Game.ChangeMusic.OptionsMusic:
                        OggWrapper.releaseStream();
                        if (Game.changeMusic == Game.ChangeMusic.DeathMusic) {
                            Game.currentMusicPlaying = AudioPlayer.music.death;
                        } else if (Game.changeMusic == Game.ChangeMusic.OptionsMusic) {
                            Game.currentMusicPlaying = AudioPlayer.music.potionRoom;
                        } else {
                            Game.currentMusicPlaying = AudioPlayer.music.titleScreen;
                        }
                        Game.audioPlayer.playMusic(Game.currentMusicPlaying);
                        Game.changeMusic = Game.ChangeMusic.NoChange;
                        break;
                    // Stops music and records none, so a later change request compares against
                    // none.
                    case Game.ChangeMusic.NoMusic:
                        OggWrapper.releaseStream();
                        Game.changeMusic = Game.ChangeMusic.NoChange;
                        Game.currentMusicPlaying = AudioPlayer.music.none;
                        break;
                    case Game.ChangeMusic.NoChange:
                        // Don't change the music
                        break;
                }

                // A 1 ms sleep keeps the loop from spinning a CPU core while still feeding the
                // audio buffers often.
                Thread.Sleep(1);
                //// *** Ogg player end
            }

        }


        // Initialize all level information from reading files (tiles, sprites, etc)
        public static void LoadLevel(int roomIndex) {

            // The game state is taken from the area type by name, so every AreaType value must
            // share its name with a GameState member. Otherwise Enum.Parse throws
            // ArgumentException.
            Game.gameState = (GameState)Enum.Parse(typeof(GameState), Game.areas[Game.currentArea].areaProperties.AreaType.ToString());
            // The sub is the controlled object in the Overworld; every other state uses mikeOW.
            if (Game.gameState == GameState.Overworld) {
                Game.inControl = Game.subC;
            } else {
                Game.inControl = Game.mikeOW;
            }

            // Determine if room adjacency was specified.
            if (roomIndex != -1) {
                // A given room index replaces the area's starting room.
                Game.startingRoom = roomIndex;

                // Then set that room to be adjacent to itself, for all directions.
                Game.areas[Game.currentArea].rooms[roomIndex].adjacentRooms.up = roomIndex;
                // Each of the room's four adjacent-room entries is set to the room's own index.
                Game.areas[Game.currentArea].rooms[roomIndex].adjacentRooms.down = roomIndex;
                Game.areas[Game.currentArea].rooms[roomIndex].adjacentRooms.left = roomIndex;
                Game.areas[Game.currentArea].rooms[roomIndex].adjacentRooms.right = roomIndex;
            }

            // The current room and the last checkpoint both start at the starting room.
            Game.currentRoom = Game.startingRoom;
            Game.lastCheckpoint = Game.currentRoom;

            // Called only after currentRoom is set, since the reset works on the room just chosen.
            ResetGameInfo(false);
        }

        /// <summary>
        /// Standard form disposal: designer components are released only on explicit disposal, then
        /// the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "Main";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
        #endregion

        // Handles keyboard presses
        private void keyboard(byte key, int x, int y) {
            // If key is upper case, turn into lower case.
            if (key >= 'A' && key <= 'Z')
                key += 32;

            // Only keys present in the user's mapping do anything; unmapped keys are ignored. The
            // lowercasing above adds 32, so 'A' (65) becomes 'a' (97) and both cases match one map
            // entry.
            if (controls.keyboardMap.ContainsKey(key)) {
                KeyboardDown(controls.keyboardMap[key], false);
            }
        }

        // Handle keyboard releases
        private void keyboardUp(byte key, int x, int y) {
            // If key is upper case, turn into lower case.
            if (key >= 'A' && key <= 'Z')
                key += 32;

            // Release goes through the same lowercase mapping as press, so a key pressed with
            // Shift held still clears its state.
            if (controls.keyboardMap.ContainsKey(key)) {
                KeyboardUp(controls.keyboardMap[key]);
            }
        }

        // Handle special key presses
        private void keyboardSpecial(int key, int x, int y) {
            // GLUT special keys (arrows, function keys) have their own code range. Adding 128
            // moves them into the upper half of the byte range so they share keyboardMap with
            // ASCII keys without collisions. Convert.ToByte throws OverflowException if the sum
            // exceeds 255.
            if (controls.keyboardMap.ContainsKey(Convert.ToByte(key + 128))) {
                KeyboardDown(controls.keyboardMap[Convert.ToByte(key + 128)], false);
            }
        }

        // Handle special key releases
        private void keyboardSpecialUp(int key, int x, int y) {
            // Uses the same +128 offset as the press handler so press and release find the same
            // mapping.
            if (controls.keyboardMap.ContainsKey(Convert.ToByte(key + 128))) {
                KeyboardUp(controls.keyboardMap[Convert.ToByte(key + 128)]);
            }
        }

        // Handles joystick presses, including keygrabbing mode.
        private void joystick(int buttonMask, int x, int y, int z) {
            // Axis work only runs when the position changed since the last callback. Without this,
            // the periodic joystick poll would send a repeated press on every call while the stick
            // is held.
            if (x != controls.lastJoystickXPosition) {
                // Values beyond ±900 on GLUT's axis range of roughly -1000 to 1000 count as a
                // direction press. Anything in between counts as centred and releases both
                // directions on that axis.
                if (x < -900) {
                    KeyboardDown(controls.left, true);
                } else if (x > 900) {
                    KeyboardDown(controls.right, true);
                } else {
                    KeyboardUp(controls.left);
                    KeyboardUp(controls.right);
                }
                // Remembered so the next poll can detect a change.
                controls.lastJoystickXPosition = x;
            }

            // Same scheme for the vertical axis: negative Y beyond -900 is up and positive beyond
            // 900 is down.
            if (y != controls.lastJoystickYPosition) {
                if (y < -900) {
                    KeyboardDown(controls.up, true);
                } else if (y > 900) {
                    KeyboardDown(controls.down, true);
                } else {
                    KeyboardUp(controls.down);
                    KeyboardUp(controls.up);
                }
                controls.lastJoystickYPosition = y;
            }


            // Only handle the buttons when the button mask has changed.
            if (buttonMask != controls.lastJoystickButtonMask) {
                // Stored before the grab check, because KeyboardDown reads lastJoystickButtonMask
                // to record the new controller mapping.
                controls.lastJoystickButtonMask = buttonMask;

                // Grabbing mode is activated - only pass the joystick button presses
                if (Game.titleScreen.grabControllerInput == true) {
                    // In grab mode the button identity travels through lastJoystickButtonMask, so
                    // Keys.None is passed only to trigger the grab path in KeyboardDown.
                    KeyboardDown(Keys.None, true);
                    return;
                }
                
                // A button counts as held when all bits of its configured mask are set. Each
                // button is pressed or released independently, so several can be held at once.
                if ((buttonMask & (int)controls.controllerJump) == (int)controls.controllerJump) {
                    KeyboardDown(controls.jump, true);
                } else {
                    KeyboardUp(controls.jump);
                }

                if ((buttonMask & (int)controls.controllerAttack) == (int)controls.controllerAttack) {
                    KeyboardDown(controls.attack, true);
                } else {
                    KeyboardUp(controls.attack);
                }

                if ((buttonMask & (int)controls.controllerSelect) == (int)controls.controllerSelect) {
                    KeyboardDown(controls.select, true);
                } else {
                    KeyboardUp(controls.select);
                }

                if ((buttonMask & (int)controls.controllerStart) == (int)controls.controllerStart) {
                    KeyboardDown(controls.start, true);
                } else {
                    KeyboardUp(controls.start);
                }
            }
        }

        /// <summary>
        /// Single entry point for presses from both keyboard and joystick. On the title screen it
        /// feeds key-remapping modes or menu actions; in play it dispatches to the button handlers,
        /// but only while health is above zero. fromJoystick lets the remapping modes ignore the
        /// other input device.
        /// </summary>
        private void KeyboardDown(Keys keyPressed, bool fromJoystick) {
            // Handle title screen button presses.
            if (Game.gameState == GameState.TitleScreen) {
                // Grabbing mode is activated - only pass the key presses
                if (Game.titleScreen.grabKeyboardInput == true) {
                    if (!fromJoystick) {
                        // Joystick presses are ignored while a keyboard key is being remapped, and
                        // the next branch does the reverse.
                        Game.titleScreen.changeKeyboardMapping(keyPressed);
                    }
                    return;
                } else if (Game.titleScreen.grabControllerInput == true) {
                    if (fromJoystick) {
                        // The raw button mask is cast to the controller button enum, so the
                        // recorded button is whatever bits were set on the last joystick poll.
                        Game.titleScreen.changeControllerMapping((Controller.ControllerButtons)controls.lastJoystickButtonMask);
                    }
                    return;
                }

                // Normal title screen button presses
                if (keyPressed == controls.start) {
                    Game.titleScreen.handleStartButton();
                } else if (keyPressed == controls.select) {
                    Game.titleScreen.handleSelectButton();
                } else if (keyPressed == controls.jump) {
                    Game.titleScreen.handleJumpButton();
                } else if (keyPressed == controls.attack) {
                    // On the title screen, the attack button acts as cancel.
                    Game.titleScreen.handleCancelButton();
                } else if (keyPressed == controls.up) {
                    Game.titleScreen.handleArrowKeys(Direction.Up);
                } else if (keyPressed == controls.down) {
                    Game.titleScreen.handleArrowKeys(Direction.Down);
                } else if (keyPressed == controls.left) {
                    Game.titleScreen.handleArrowKeys(Direction.Left);
                } else if (keyPressed == controls.right) {
                    Game.titleScreen.handleArrowKeys(Direction.Right);
                }
            } else if (InventoryManager.Health > 0) {
                // Normal in-game button presses
                if (keyPressed == controls.up || keyPressed == controls.down ||
                    keyPressed == controls.left || keyPressed == controls.right) {
                    // All four directions go to one handler, which decides by pause state what a
                    // direction means.
                    DirectionButtonPress(keyPressed);
                } else if (keyPressed == controls.jump) {
                    JumpButtonPress();
                } else if (keyPressed == controls.attack) {
                    AttackButtonPress();
                } else if (keyPressed == controls.start) {
                    StartButtonPress();
                } else if (keyPressed == controls.select) {
                    SelectButtonPress();
                }
            }
        }

        /// <summary>
        /// Clears the held state for a released button. Jump and attack use these flags to require
        /// a release before the next press acts. A direction release clears only that direction's
        /// bit, so a diagonal keeps the other direction held.
        /// </summary>
        private void KeyboardUp(Keys keyPressed) {
            if (keyPressed == controls.jump) {
                controls.jumpPressed = false;
            } else if (keyPressed == controls.attack) {
                controls.attackPressed = false;
            }

            if (keyPressed == controls.up) {
                controls.directionsPressed &= ~Controller.Masks.Up;
            } else if (keyPressed == controls.down) {
                controls.directionsPressed &= ~Controller.Masks.Down;
            } else if (keyPressed == controls.left) {
                controls.directionsPressed &= ~Controller.Masks.Left;
            } else if (keyPressed == controls.right) {
                controls.directionsPressed &= ~Controller.Masks.Right;
            }

            if (Game.gameState != GameState.TitleScreen && controls.directionsPressed == Controller.Masks.None) {
                // Movement stops only when no direction bits remain. It stops the active player
                // and subC; the title screen is left alone because it does not use these movement
                // flags.
                Game.ActivePlayer.isMoving = false;
                subC.isMoving = false;
            }
        }

        /***********************BUTTON PRESS/RELEASE CODE *******************/
        private void SelectButtonPress() {
            // Select only works in dungeons, and not while a magic item is in use or while weapon
            // input is blocked.
            if (Game.gameState == GameState.Dungeon && !InventoryManager.IsUsingMagicItem && WeaponManager.AllowInput) {
                // Advances through four slots with wrap-around, for example 3 becomes 0.
                InventoryManager.CurrentSelection = (InventoryManager.CurrentSelection + 1) % 4;
                if (!Game.isPaused || Game.pauseScreen == Game.PauseScreen.DungeonWeapons) {
                    // Empty weapon slots are skipped, so the loop relies on at least one of the
                    // four slots holding a weapon. For example, weapons [Nothing, A, Nothing, B]
                    // starting from selection 1 step to 2, skip it, and land on 3.
                    while (InventoryManager.Weapons[InventoryManager.CurrentSelection] == WeaponType.Nothing) {
                        InventoryManager.CurrentSelection = (InventoryManager.CurrentSelection + 1) % 4;
                    }
                    InventoryManager.WeaponSelected = InventoryManager.CurrentSelection;
                    // Changing weapon while Mica is being summoned cancels the summon.
                    if (WeaponManager.IsSummoningMica) {
                        Game.mike.EndAttack();
                    }
                } else {
                    // On the paused items page, the selection moves without skipping empty slots.
                    InventoryManager.ItemSelected = InventoryManager.CurrentSelection;
                }
                Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
            }
        }

        // Handles the pressing of the start button.
        private void StartButtonPress() {
            // Pause toggling is blocked during room transitions and item use so the saved texture
            // offset and pause screen stay consistent.
            if (Game.gameState == GameState.Dungeon && !InventoryManager.IsUsingMagicItem && WeaponManager.AllowInput && !Game.roomTransitioning) {
                if (!Game.isPaused) {
                    // The sprite's texture offset is saved before being overwritten with 99, so
                    // unpausing can restore the exact frame.
                    Game.ActivePlayer.textureOffsetBeforePause = Game.ActivePlayer.textureOffset;
                    Game.ActivePlayer.textureOffset = 99;
                    Game.isPaused = true;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.pause);
                } else {
                    if (!InventoryManager.IsUsingMagicItem) {
                        // Unpausing always returns to the weapons page with the cursor on the
                        // equipped weapon, so the next pause starts there.
                        InventoryManager.CurrentSelection = InventoryManager.WeaponSelected;
                        Game.pauseScreen = Game.PauseScreen.DungeonWeapons;
                        Game.isPaused = false;
                        Game.ActivePlayer.textureOffset = Game.ActivePlayer.textureOffsetBeforePause;
                    }
                }
            }
        }

        // Handles button presses corresponding to the directional pad
        private void DirectionButtonPress(Keys keyPressed) {
            // Cannot change direction during spiked shoe attacks
            if (WeaponManager.SpikedShoeAttack)
                return;

            // When not paused, a direction press means movement. Moving flags and direction bits
            // are only set outside room transitions and stencil mode.
            if (!Game.isPaused) {
                if (!Game.roomTransitioning && !Game.stencilMode) {
                    if (Game.gameState == GameState.Dungeon) {
                        Game.ActivePlayer.isMoving = true;
                    } else if (Game.gameState == GameState.Overworld) {
                        // In the Overworld both the sub and the overworld walker get the moving
                        // flag.
                        subC.isMoving = true;
                        mikeOW.isMoving = true;
                    } else if (Game.gameState == GameState.Village) {
                        mikeOW.isMoving = true;
                    }

                    if (keyPressed == controls.up) {
                        // Directions are OR-ed into a bit mask so diagonals are held as two bits,
                        // and KeyboardUp can clear them one at a time.
                        controls.directionsPressed |= Controller.Masks.Up;
                    } else if (keyPressed == controls.down) {
                        controls.directionsPressed |= Controller.Masks.Down;
                    } else if (keyPressed == controls.left) {
                        controls.directionsPressed |= Controller.Masks.Left;
                    } else if (keyPressed == controls.right) {
                        controls.directionsPressed |= Controller.Masks.Right;
                    }
                }
            } else {
                // When paused in a dungeon, directions navigate the pause menu instead of moving
                // the player.
                if (Game.gameState == GameState.Dungeon && !InventoryManager.IsUsingMagicItem) {
                    // Up and down both flip between the weapons and items pages; there are only
                    // two pages.
                    if (keyPressed == controls.up || keyPressed == controls.down) {
                        if (Game.pauseScreen == Game.PauseScreen.DungeonWeapons) {
                            Game.pauseScreen = Game.PauseScreen.DungeonItems;
                        } else if (Game.pauseScreen == Game.PauseScreen.DungeonItems) {
                            Game.pauseScreen = Game.PauseScreen.DungeonWeapons;
                        }

                        if (Game.pauseScreen == Game.PauseScreen.DungeonWeapons) {
                            // The weapons page puts the cursor on the equipped weapon; the items
                            // page always starts at slot 0.
                            InventoryManager.CurrentSelection = InventoryManager.WeaponSelected;
                        }
                        if (Game.pauseScreen == Game.PauseScreen.DungeonItems) {
                            InventoryManager.CurrentSelection = 0;
                            InventoryManager.ItemSelected = 0;
                        }

                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
                    } else if (keyPressed == controls.left) {
                        // C# % keeps the sign of the dividend, so (0 - 1) % 4 would be -1. Bumping
                        // 0 to 4 first makes the step wrap: 4 becomes (4 - 1) % 4 = 3.
                        if (InventoryManager.CurrentSelection == 0) {
                            InventoryManager.CurrentSelection = 4;
                        }

                        InventoryManager.CurrentSelection = (InventoryManager.CurrentSelection - 1) % 4;
                        if (Game.pauseScreen == Game.PauseScreen.DungeonWeapons) {
                            // Skips empty weapon slots backwards with the same wrap rule, so at
                            // least one slot must hold a weapon.
                            while (InventoryManager.Weapons[InventoryManager.CurrentSelection] == WeaponType.Nothing) {
                                if (InventoryManager.CurrentSelection == 0) {
                                    InventoryManager.CurrentSelection = 4;
                                }
                                InventoryManager.CurrentSelection = (InventoryManager.CurrentSelection - 1) % 4;
                            }
                            InventoryManager.WeaponSelected = InventoryManager.CurrentSelection;
                            if (WeaponManager.IsSummoningMica) {
                                Game.mike.EndAttack();
                            }
                        } else {
                            InventoryManager.ItemSelected = InventoryManager.CurrentSelection;
                        }

                        Game.audioPlayer.playSFX(AudioPlayer.sfx.select);
                    } else if (keyPressed == controls.right) {
                        // Right reuses the select path through KeyboardDown, which advances the
                        // cursor one slot forward with the same skipping and sound.
                        KeyboardDown(controls.select, false);
                    }
                }
            }
        }

        // Handles the jump button press.
        private void JumpButtonPress() {
            // All jump handling, including item use from the pause menu, is blocked while weapon
            // input is disallowed.
            if (!WeaponManager.AllowInput) {
                return;
            }

            // Jump cancels a Mica summon and does nothing else on that press.
            if (WeaponManager.IsSummoningMica) {
                Game.mike.EndAttack();
                return;
            } else if (!Game.isPaused && !Game.roomTransitioning && !Game.ActivePlayer.isFrozen && !Game.stencilMode && !controls.jumpPressed) {
                Game.ActivePlayer.isJumping = true;
                // The starting Y is recorded for use while the jump is in progress.
                Game.ActivePlayer.startingYLocationOfJump = Game.ActivePlayer.Location.Y;
                controls.jumpPressed = true;
            }

            // Handle Item selection here:
            if (Game.isPaused && !InventoryManager.IsUsingMagicItem && Game.pauseScreen == Game.PauseScreen.DungeonItems) {
                // Jump also confirms item use from the paused items page.
                UseItem();
            }
        }

        // Handles what happens when the attack button is hit, depending on which weapon is selected.
        private void AttackButtonPress() {
            // Same input gate as jump.
            if (!WeaponManager.AllowInput) {
                return;
            }

            // We are waiting to toggle Mike in or out.
            if (!Game.isPaused && !Game.stencilMode) {
                // Pressing attack during a Mica summon completes the summon rather than attacking.
                if (WeaponManager.IsSummoningMica) {
                    WeaponManager.SummonMica();
                    return;
                } else if (Game.flags.moving) {
                    if (InventoryManager.Weapons[InventoryManager.WeaponSelected] == WeaponType.MicaToggle) {
                        Game.MicaToggleQueued = true;
                        return;
                    } else if (InventoryManager.Weapons[InventoryManager.WeaponSelected] == WeaponType.MikeToggle) {
                        Game.MikeToggleQueued = true;
                        return;
                    }
                }
            }

            if (Game.gameState == GameState.Dungeon) {
                // attackPressed makes the attack edge-triggered in the same way as jump. No attack
                // starts while the player has lost weapons or is frozen.
                if (!Game.isPaused && !Game.roomTransitioning && !Game.ActivePlayer.isFrozen && !Game.stencilMode && !Game.ActivePlayer.lostWeapons && !controls.attackPressed) {
                    Game.ActivePlayer.isAttacking = true;
                    controls.attackPressed = true;
                }

                // Use the selected item from the pause screen
                if (Game.isPaused && !InventoryManager.IsUsingMagicItem && Game.pauseScreen == Game.PauseScreen.DungeonItems) {
                    // Attack also confirms item use from the paused items page, like jump.
                    UseItem();
                }
            } else if (Game.gameState == GameState.Overworld) // Called when shooting the bubble mines or the propeller water blast
            {
                // In the Overworld the sub only dives while it is standing still.
                if (!subC.isMoving) {
                    subC.isDiving = true;
                }
            }
        }

        // Handles the use of items.
        private void UseItem() {
            // Cannot use item if currently using another item
            if (InventoryManager.IsUsingMagicItem || InventoryManager.Items[InventoryManager.CurrentSelection] == ItemType.Nothing) {
                // Returns without consuming anything if an item is already in use or the selected
                // slot is empty.
                return;
            }

            // The count is decremented before the item is recorded as in use. For example, a slot
            // with 1 left drops to 0 and is emptied by the check below.
            InventoryManager.ItemAmountRemaining[InventoryManager.CurrentSelection]--;
            InventoryManager.ItemBeingUsed = InventoryManager.Items[InventoryManager.CurrentSelection];

            // Red potions also keep a separate count, which is decremented alongside the slot
            // amount.
            if (InventoryManager.Items[InventoryManager.CurrentSelection] == ItemType.RedPotion)
                InventoryManager.RedPotionCount--;

            // An exhausted slot becomes Nothing so it can no longer be chosen or used.
            if (InventoryManager.ItemAmountRemaining[InventoryManager.CurrentSelection] == 0) {
                InventoryManager.Items[InventoryManager.CurrentSelection] = ItemType.Nothing;
            }
        }

        // Moves the chat window answer selection according to the pressed direction.
        public void ChatWindowDirectionPressed() {
            // Only moves the answer once the chat window reports it is ready. The mask must equal
            // a single direction exactly, so a diagonal such as Left plus Up changes nothing.
            if (Game.chatWindow.windowReady == true) {
                if (Game.controls.directionsPressed == Controller.Masks.Left) {
                    if (Game.chatWindow.selectedAnswer == 1) {
                        // There are only two answers, 0 and 1; left picks 0 and right picks 1,
                        // with no wrap-around.
                        Game.chatWindow.selectedAnswer = 0;
                    } 
                } else if (Game.controls.directionsPressed == Controller.Masks.Right) {
                    if (Game.chatWindow.selectedAnswer == 0) {
                        Game.chatWindow.selectedAnswer = 1;
                    }
                }
            }
        }

        // Renders new frame.
        private void Render() {
            // GLUT calls this on both display and idle, so it runs as fast as possible.
            oldTick = tick;
            tick = Glut.glutGet(Glut.GLUT_ELAPSED_TIME);
            // Elapsed time is scaled to units of 300 ms for game logic, alongside the raw
            // millisecond value. For example, a 15 ms frame gives 0.05.
            Game.elapsedTime = (tick - oldTick) / 300.0f;
            Game.elapsedTimeMilliseconds = tick - oldTick;

            // When less than a millisecond has passed since the last call, the frame is skipped
            // entirely, including the buffer swap. This stops the idle callback from redrawing
            // identical frames and feeding zero time steps to the game logic.
            if (Game.elapsedTime != 0) {
                // Clearing the stencil buffer each frame resets any masking used in stencil mode.
                Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_STENCIL_BUFFER_BIT);

                // Exactly one renderer runs per frame, chosen by the current game state.
                if (Game.gameState == GameState.Dungeon) {
                    RenderDungeon();
                } else if (Game.gameState == GameState.Overworld) {
                    RenderOverworld();
                } else if (Game.gameState == GameState.Village) {
                    RenderVillage();
                } else if (Game.gameState == GameState.TitleScreen) {
                    RenderTitleScreen();
                } else if (Game.gameState == GameState.Cutscene) {
                    RenderCutscene();
                }

                // Now that we've drawn everything, swap buffers
                Glut.glutSwapBuffers();
            }
        }
    }
}
