using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using ST3;

namespace ST3.Tests
{
    /// <summary>
    /// Writes .st3 projects, gzip XML in the form Project.Load reads, into the game's dungeons
    /// folder. The test command points HOME at a scratch folder.
    /// </summary>
    public static class TestFiles
    {
        public static string DungeonsFolder
        {
            get { return Path.Combine(Game.DocumentsPath.Replace('\\', '/'), "dungeons"); }
        }

        public static string WriteDungeon(string name, string areasXml)
        {
            Directory.CreateDirectory(DungeonsFolder);
            string path = Path.Combine(DungeonsFolder, name + ".st3");
            byte[] xml = Encoding.UTF8.GetBytes("<Game><Areas>" + areasXml + "</Areas><Cutscenes/></Game>");
            using (FileStream file = File.Create(path))
            using (GZipStream zip = new GZipStream(file, CompressionMode.Compress))
            {
                zip.Write(xml, 0, xml.Length);
            }
            return path;
        }

        /// <summary>
        /// Puts the example dungeon the build ships next to the game into the dungeons folder.
        /// </summary>
        public static void WriteExample()
        {
            Directory.CreateDirectory(DungeonsFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.st3"), Path.Combine(DungeonsFolder, "example.st3"), true);
        }

        /// <summary>
        /// Makes what Main.InitializeGame makes before its first frame, without the window: Mike,
        /// the chat window and the audio player, working in a game folder that holds one sound
        /// effect (sfx\misc\select.wav, a tone) and two music tracks (data/clip.ogg, 0.4 s: the
        /// looping dungeon track and the title track, which plays once).
        /// </summary>
        public static void StartGame()
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "game");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(Path.Combine(folder, "sfx", "misc"));
                Directory.CreateDirectory(Path.Combine(folder, "music", "dungeon"));
                Directory.CreateDirectory(Path.Combine(folder, "music", "misc"));
                WriteTone(Path.Combine(folder, "sfx", "misc", "select.wav"));
                string clip = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "clip.ogg");
                File.Copy(clip, Path.Combine(folder, "music", "dungeon", "dungeon.ogg"));
                File.Copy(clip, Path.Combine(folder, "music", "misc", "titleScreen.ogg"));
            }
            Directory.SetCurrentDirectory(folder);
            if (Game.audioPlayer == null)
            {
                Game.mike = new Mike();
                Game.ActivePlayer = Game.mike;
                Game.chatWindow = new ChatWindow();
                Game.audioPlayer = new AudioPlayer();
            }
        }

        /// <summary>
        /// Loads the example dungeon the way "Play Game" and the start arguments do.
        /// </summary>
        public static void LoadExample()
        {
            StartGame();
            WriteExample();
            Game.areas.Clear();
            Game.cutscenes.Clear();
            Project.Load("example.st3", true);
            Game.currentArea = 0;
        }

        /// <summary>
        /// Writes a quarter second of a 1 kHz tone as 16-bit mono PCM WAV.
        /// </summary>
        static void WriteTone(string path)
        {
            const int rate = 22050, samples = rate / 4;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
                w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples * 2);
                for (int i = 0; i < samples; i++)
                    w.Write((short)(8000 * Math.Sin(2 * Math.PI * 1000 * i / rate)));
            }
        }

        public static string AreaXml(string name, string type, string startingRoom, string endingRoom, string roomsXml)
        {
            return "<Area name=\"" + name + "\"><AreaType value=\"" + type + "\"/><PlayerCharacter value=\"Mike\"/>"
                + "<StartingHeartAmount value=\"3\"/><StartingRoom value=\"" + startingRoom + "\"/>"
                + "<EndingRoom value=\"" + endingRoom + "\"/><Rooms>" + roomsXml + "</Rooms></Area>";
        }

        /// <summary>
        /// A room whose first row holds the given object and enemy codes; the other cells are empty.
        /// </summary>
        public static string RoomXml(string name, int up, int down, string objectRow, string enemyRow)
        {
            return "<Room name=\"" + name + "\"><LayoutInfo><MapCoordinates x=\"0\" y=\"0\"/>"
                + "<AdjacentRooms up=\"" + up + "\" down=\"" + down + "\" left=\"-1\" right=\"-1\"/></LayoutInfo>"
                + "<Width value=\"Normal\"/><TileSet value=\"Tunnel_Gray\"/><Checkpoint value=\"False\"/>"
                + "<Music value=\"dungeon\"/><Objects><Row value=\"" + objectRow + "\"/></Objects>"
                + "<Enemies><Row value=\"" + enemyRow + "\"/></Enemies><TreasureChests/><Triggers/></Room>";
        }
    }
}
