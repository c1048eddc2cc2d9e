/*
 * Holds the game's shared state as static fields that other code reads and writes directly: the
 * players, areas and rooms, the current indices, transition timers, pause, fade and music
 * settings, and the texture set. Setting ActivePlayer in a two-character area hands movement from
 * the old player to the new one, re-targets the room's enemies and, in wide rooms, sets up a
 * camera pan. Setting currentArea asks the new area to pick its active player. AllPlayers builds
 * the live player list from the current area's character type. The volume properties clamp to the
 * 0..1 range, and the Find helpers map names to list indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tao.OpenGl;
using System.Drawing;
using System.Windows.Forms;

namespace ST3
{
    public static class Game
    {
        #region Variables

        /// <summary>
        /// One shared generator backs both Random overloads, so every caller draws from the same
        /// sequence.
        /// </summary>
        static Random rng = new Random();

        /// <summary>
        /// Backing field for ActivePlayer; because it is public, writing it directly skips all of
        /// the swap logic in the setter.
        /// </summary>
        public static Player m_ActivePlayer = null;
        public static Player ActivePlayer
        {
            get { return Game.m_ActivePlayer; }
            // Any real change ends with UpdateMainWeapon(0), including the first assignment from
            // null. The swap work runs only when there was a previous player and the current area
            // uses both Mike and Mica. The null check comes first, so the first assignment never
            // reads Game.areas.
            set
            {
                // Do not set new reference
                if (Game.m_ActivePlayer == value) return;

                // Save off the active player
                Player PreviousPlayer = Game.m_ActivePlayer;

                // Actually set the new Player
                Game.m_ActivePlayer = value;

                // We're swapping with another player, so we actually want to do stuff
                if (PreviousPlayer != null && Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica)
                {
                    // Save off movement between the players
                    Game.m_ActivePlayer.isMoving = PreviousPlayer.isMoving; // let's not mess with momentum and whatever else
                    // Momentum moves to the new player and the old one stops, so only one
                    // character keeps moving after a swap; the shared moving flag is cleared as
                    // well.
                    PreviousPlayer.isMoving = false;
                    Game.flags.moving = false;

                    // Reacquire targets for everyone
                    areas[currentArea].rooms[currentRoom].dungeonEnemies.ReacquireTargets();

                    // Adjust the camera if necessary
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width
                        == Room.DungeonProperties.RoomWidth_.Wide)
                    {
                        // Compare X position
                        if (Game.ActivePlayer.Location.X == PreviousPlayer.Location.X ||
                            ((Game.ActivePlayer.Location.X <= 224f && PreviousPlayer.Location.X <= 224f) ||
                             (Game.ActivePlayer.Location.X >= 736f && PreviousPlayer.Location.X >= 736f)))
                        {
                            // No pan is needed when both X positions are equal or fall in the same
                            // edge zone (both at or below 224, or both at or above 736), because
                            // clamping would put the camera at the same spot for either player.
                            Game.IsCameraTransitioning = false;
                        }
                        else
                        {
                            // Setup transition
                            Game.IsCameraTransitioning = true;
                            // Both positions are clamped to 224..736 before measuring. Example:
                            // new player at X 600 and previous at X 100 gives A = 600 and B
                            // clamped to 224. The distance is then 376, the initial camera X is 0
                            // and the time is 376 / 32 × 150 = 1762.5.
                            float CameraTransitionAXLocation = Game.ActivePlayer.Location.X;
                            if (CameraTransitionAXLocation < 224f)
                                CameraTransitionAXLocation = 224f;
                            else if (CameraTransitionAXLocation > 736f)
                                CameraTransitionAXLocation = 736f;

                            float CameraTransitionBXLocation = PreviousPlayer.Location.X;
                            if (CameraTransitionBXLocation < 224f)
                                CameraTransitionBXLocation = 224f;
                            else if (CameraTransitionBXLocation > 736f)
                                CameraTransitionBXLocation = 736f;

                            // Distance is signed and negative when the new player is left of the
                            // old one; the time below uses the absolute value, so it is always
                            // positive.
                            Game.CameraTransitionDistance = CameraTransitionAXLocation - CameraTransitionBXLocation;
                            // The camera offset is measured from 224, so a clamped position of 224
                            // gives 0 and 736 gives 512.
                            Game.CameraInitialXLocation = CameraTransitionBXLocation - 224f;
                            Game.CameraTransitionTime = (float)Math.Abs(Game.CameraTransitionDistance / 32f * 150f);
                        }
                    }
                }

                InventoryManager.UpdateMainWeapon(0);
            }
        }
        /// <summary>
        /// A single instance is shared through Game.flags; the ActivePlayer setter clears its
        /// moving flag on a swap.
        /// </summary>
        public class Flags
        {
            public bool attacking = false;
            public bool jumping = false;
            public bool moving = false;
            public bool previousFrameJumping = false;
        }


        public static Mike mike;
        public static Mica mica;
        public static SubC subC;
        public static MikeOW mikeOW;

        public static Explosion enemyExplosion = new Explosion(TextureValue.wall_up);
        public static Explosion treasureChestExplosion = new Explosion(TextureValue.wall_empty);
        public static List<ExplodingWalls> explodingWalls = new List<ExplodingWalls>();

        public static AudioPlayer.music currentMusicPlaying = AudioPlayer.music.dungeon;
        public static AudioPlayer audioPlayer;

        public static Flags flags = new Flags();
        public static Textures textures = new Textures();
        public static List<Area> areas = new List<Area>();
        public static List<Cutscene> cutscenes = new List<Cutscene>();
        public static Font font;
        public static ChatWindow chatWindow;

        public static int startingRoom = 0; // This is the room we start at

        public static Controller controls;

        public static TitleScreen titleScreen;

        // Variables used while in-game
        public class ExplodingWalls
        {
            public PointF location = new PointF();
            /// <summary>
            /// Starts at -1, which is outside any valid list index.
            /// </summary>
            public int breakableWallIndex = -1;
            public int wallNumber;
            public float explodeTime;
            public bool soundPlayed = false;
            public bool wallDestroyed = false;
            public bool explodeOnWeaponContact = false; // If true, only explode after weapon touches it. If false, explode on dungeon enemy death.
        }

        public static PauseScreen pauseScreen = PauseScreen.DungeonWeapons;
        public static bool isPaused = false;

        public static bool roomTransitioning = false;
        public static Direction roomTransitioningDirection = Direction.None;
        public static float roomTransitionDistance = 0;
        public static float roomTransitionDistanceMoved = 0;

        public static bool IsCameraTransitioning = false;
        public static float CameraTransitionDistance = 0;
        public static float CameraInitialXLocation = 0;
        public static float CameraTransitionTime = 0;
        public static float CameraTransitionElapsedTime = 0;

        public static bool MicaToggleQueued = false;
        public static bool MikeToggleQueued = false;

        public static int lastCheckpoint = 0;

        public static VPeople personTalkingTo = null;

        public static GameState gameStateBeforeCutscene = GameState.Dungeon;
        public static GameState gameState = GameState.Dungeon;

        public static ChangeMusic changeMusic = ChangeMusic.NoChange;

        public static float fadeLength = 6; // How many seconds it takes to fade.
        public static float fadeTime = 6; // Don't pass in sprite, just alpha for fading.
        public static float fadeInTime = 1.5f;

        public static bool isCustomDungeon = false;

        public static bool isCustomGame = false;
        public static string customAreaName = "";
        public static string customGameName = "";

        public static uint currentTexture = 1; // The current texture (i.e. mike/mica/subc) loaded into memory.

        public static int currentRoom; // The current room Mike is in during the dungeon.
        public static int currentCutscene; // The current cutscene Mike is on.

        public static float elapsedTime; // Time spent on level or while paused.
        public static int elapsedTimeMilliseconds;
        
        public static AreaTrigger areaTriggerEntered = null;
        public static bool ignoreAreaTriggers = false;
        public static AreaTrigger lastAreaTriggered = null; // To prevent entering same area twice. Null when no area trigger touched.

        public static bool stencilMode; // To enable or disable stencils.
        public static object inControl = Game.subC; // We check this to see what we will draw to the screen. SubC serves as a blank Player class.

        public static bool IsDeveloper = false; // Allows to free roam in the level editor (move while not testing).

        #endregion

        #region Enumerations
        
        public enum PauseScreen { DungeonWeapons, DungeonItems }

        public enum ChangeMusic { NoChange, RoomChange, DeathMusic, NoMusic, OptionsMusic, OverworldMusic, SubCMusic }

        #endregion

        #region Methods

        /// <summary>
        /// Returns 0 up to upperBound − 1, so Random(5) yields 0 through 4.
        /// </summary>
        public static int Random(int upperBound)
        {
            return Game.rng.Next(upperBound);
        }

        /// <summary>
        /// lowerBound is inclusive and upperBound exclusive, so Random(1, 4) yields 1, 2 or 3.
        /// </summary>
        public static int Random(int lowerBound, int upperBound)
        {
            return Game.rng.Next(lowerBound, upperBound);
        }
        /// <summary>
        /// Rebuilt on every read from the user's Personal folder, a backslash and a fixed subfolder
        /// name; nothing here creates the folder.
        /// </summary>
        public static string DocumentsPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + "StarTropics III"; } }

        /// <summary>
        /// Built fresh on every read from the current area's character type, which requires
        /// currentArea to index into areas. For MikeAndMica, Mike is always listed and Mica only
        /// while she is the active player, so with Mike active the array holds only him. Any other
        /// type gives an empty array.
        /// </summary>
        public static Player[] AllPlayers
        {
            get
            {
                List<Player> players = new List<Player>();

                switch (Game.areas[Game.currentArea].areaProperties.PlayerCharacter)
                {
                    case Area.PlayerCharacterType.Mike:
                        players.Add(Game.mike);
                        break;
                    case Area.PlayerCharacterType.Mica:
                        players.Add(Game.mica);
                        break;
                    case Area.PlayerCharacterType.MikeAndMica:
                        players.Add(Game.mike);

                        // Dead player should not be considered
                        if (Game.ActivePlayer == Game.mica)
                            players.Add(Game.mica);
                        break;
                }

                return players.ToArray();
            }
        }

        /// <summary>
        /// The setter stores the index first and only asks the area to choose its active player
        /// when the index is below areas.Count, so the index can be set before the areas are
        /// loaded.
        /// </summary>
        public static int currentArea
        {
            get { return Game.m_currentArea; }
            set
            {
                Game.m_currentArea = value;
                if (Game.currentArea < Game.areas.Count)
                    Game.areas[Game.currentArea].SetActivePlayer();
            }
        }
        static int m_currentArea = 0;
        #endregion

        #region Public Methods
        public static float SfxVolume
        {
            get { return Game.sfxVolume; }
            // Clamps to 0..1, so 1.3 becomes 1.0 and -0.2 becomes 0.
            set { if (value > 1.0f) { Game.sfxVolume = 1.0f; } else if (value < 0) { Game.sfxVolume = 0; } else { Game.sfxVolume = value; } }
        }

        public static float MusicVolume
        {
            get { return Game.musicVolume; }
            // Uses the same clamp as SfxVolume, then passes the stored value to OggWrapper, so a
            // new music volume takes effect as soon as it is set.
            set { if (value > 1.0f) { Game.musicVolume = 1.0f; } else if (value < 0) { Game.musicVolume = 0; } else { Game.musicVolume = value; } OggWrapper.setVolume(musicVolume); }
        }
        /// <summary>
        /// Linear, case-sensitive scan with string equality; when names repeat the first match
        /// wins, and -1 means not found.
        /// </summary>
        public static int FindAreaIndexByName(string areaName)
        {
            for (int i = 0; i < Game.areas.Count; ++i)
            {
                if (Game.areas[i].areaName == areaName)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// The same scan over one area's rooms. areaIndex must be a valid index, so check a -1 from
        /// FindAreaIndexByName before calling this.
        /// </summary>
        public static int FindRoomIndexByName(int areaIndex, string roomName)
        {
            for (int i = 0; i < Game.areas[areaIndex].rooms.Count; ++i)
            {
                if (Game.areas[areaIndex].rooms[i].roomName == roomName)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Both start at full volume and change only through the clamping setters.
        /// </summary>
        private static float sfxVolume = 1.0f;
        private static float musicVolume = 1.0f;
        #endregion
    }
}
