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
