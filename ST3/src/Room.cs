/*
 * Holds one room of a project: grids of object and enemy codes, chest locations, triggers, area
 * triggers, villager dialog and the settings edited in a property grid. Load fills these fields
 * from a room node of the project XML. GetRoomXml turns them back into that node's inner XML, and
 * Save and Revert move between the two through Project. Load and GetRoomXml both read
 * Game.gameState to choose village or dungeon tile set and music, the grid row count and the
 * diagonal neighbours, so the state should match between a save and the next load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

namespace ST3
{
    public class Room
    {
        #region Structs, Enums

        /// <summary>
        /// Settings grouped under Room Properties in a property grid. Load and GetRoomXml use
        /// Width, Checkpoint, Dark and WarpRoom in every game state, but use TileSet and Music only
        /// outside Village state.
        /// </summary>
        public class DungeonProperties
        {
            #region Structs. Enums
            /// <summary>
            /// The values are column counts: GetRoomXml writes (int)Width values per grid row, so
            /// Normal gives 16 columns and Wide gives all 32 that the grids have room for.
            /// </summary>
            public enum RoomWidth_ : int
            {
                Normal = 0x10,
                Wide = 0x20,
            }
            /// <summary>
            /// Saved and loaded by name, so renaming a member makes older projects load with
            /// Tunnel_LightBrown instead.
            /// </summary>
            public enum TileSet_ : int
            {
                Tunnel_LightBrown = 1,
                Tunnel_Gray = 2,
                Tunnel_Red = 3,
                Tunnel_DarkBrown = 4,
                Tunnel_GreenAndYellow = 5,
                Cave_Brown = 6,
                Cave_Teal = 7,
                Cave_Red = 8,
                Cave_DarkTeal = 9,
                Cave_Gray = 10,
                Ruins_Brown = 11,
                Ruins_Red = 12,
                Ruins_RedLava = 13,
                Spaceship = 14,
                Spaceship_Damaged = 15,
            }
            #endregion

            #region Exposed Member Variables

            RoomWidth_ width = RoomWidth_.Normal;
            bool checkpoint = false;
            AudioPlayer.music music = AudioPlayer.music.dungeon;
            TileSet_ tileSet = TileSet_.Tunnel_LightBrown;
            bool dark;
            /// <summary>
            /// Starts empty, matching the first entry of the AllRoomsTypeConverter list; Load keeps
            /// the current value when the WarpRoom element or its value attribute is missing.
            /// </summary>
            string m_WarpRoom = "";

            [CategoryAttribute("Room Properties"), DescriptionAttribute("The width of the room.  Either normal or wide.")]
            public RoomWidth_ Width
            {
                get { return width; }
                set { width = value; }
            }
            [CategoryAttribute("Room Properties"), DescriptionAttribute("Is the room a checkpoint or not?  (When Mike dies, will he start back at this room?)")]
            public bool Checkpoint
            {
                get { return checkpoint; }
                set { checkpoint = value; }
            }
            [CategoryAttribute("Room Properties"), DescriptionAttribute("The music to play in the room."), TypeConverter(typeof(AudioPlayer.DungeonMusicTypeConverter))]
            public AudioPlayer.music Music
            {
                get { return music; }
                set { music = value; }
            }
            [CategoryAttribute("Room Properties"), DescriptionAttribute("What tile set does this room use?")]
            public TileSet_ TileSet
            {
                get { return tileSet; }
                set { tileSet = value; }
            }
            [CategoryAttribute("Room Properties"), DescriptionAttribute("Does this room begin in darkness?")]
            public bool Dark
            {
                get { return dark; }
                set { dark = value; }
            }
            [CategoryAttribute("Room Properties"), DescriptionAttribute("The room that Mike will warp to upon walking on stairs, quicksand, etc."), TypeConverter(typeof(AllRoomsTypeConverter))]
            public string WarpRoom
            {
                get { return m_WarpRoom; }
                set { m_WarpRoom = value; }
            }
            #endregion
        }
        /// <summary>
        /// Used in place of the dungeon tile set and music only while Game.gameState is Village.
        /// </summary>
        public class VillageProperties
        {
            #region Exposed Member Variables

            /// <summary>
            /// Also stored by name; an unknown name loads as Village_Gray.
            /// </summary>
            public enum VTileSet : int
            {
                Village_Gray = 19,
                Village_Orange = 20,
                Village_Peach = 21,
                Village_Blue = 22,
                Village_Turquoise = 23,
                Village_Brown = 24,
            }
            VTileSet tileSet = VTileSet.Village_Gray;
            AudioPlayer.music music = AudioPlayer.music.island;

            [CategoryAttribute("Room Properties"), DescriptionAttribute("What tile set does this room use?")]
            public VTileSet TileSet
            {
                get { return tileSet; }
                set { tileSet = value; }
            }

            [CategoryAttribute("Room Properties"), DescriptionAttribute("The music to play in the room."), TypeConverter(typeof(AudioPlayer.OverworldMusicTypeConverter))]
            public AudioPlayer.music Music
            {
                get { return music; }
                set { music = value; }
            }
            #endregion
        }

        /// <summary>
        /// Neighbour values as stored in the LayoutInfo element. The four diagonals are written
        /// only outside Dungeon state and read only when the AdjacentRooms node has more than four
        /// attributes; otherwise they keep their previous value, which is 0 for a new room.
        /// </summary>
        public struct AdjacentRooms
        {
            public int up;
            public int down;
            public int left;
            public int right;

            public int upperLeft;
            public int upperRight;
            public int lowerLeft;
            public int lowerRight;
        }
        public class WaterNextToLand
        {
            public int waterIndex;
            public bool up;
            public bool down;
            public bool left;
            public bool right;
        }

        #endregion

        #region Member Variables

        public DungeonObjects dungeonObjects = new DungeonObjects();
        public DungeonEnemies dungeonEnemies = new DungeonEnemies();
        public Items items = new Items();
        public OverworldObjects overworldObjects = new OverworldObjects();
        public VillageObjects villageObjects = new VillageObjects();
        /// <summary>
        /// Grid of object codes: 14 rows of 32 cells, stored row by row. Cell (row, column) is at
        /// row * 32 + column, so row 2, column 5 is index 69. Dungeon rooms use 12 rows and other
        /// states 14, and only the first Width columns of each row are saved.
        /// </summary>
        public ushort[] objectArray = new ushort[448];
        /// <summary>
        /// Same layout as objectArray, but loaded from and saved to the Enemies element.
        /// </summary>
        public ushort[] itemArray = new ushort[448];
        public List<ushort> treasureChestLocations = new List<ushort>();
        public List<AreaTrigger> areaTriggers = new List<AreaTrigger>();
        public List<Trigger> triggers = new List<Trigger>();
        public string roomName = "";
        public string areaName = "";
        /// <summary>
        /// Stays (-1, -1) until Load reads the MapCoordinates element.
        /// </summary>
        public Point mapCoordinates = new Point(-1, -1);
        public AdjacentRooms adjacentRooms = new AdjacentRooms();
        public DungeonProperties dungeonProperties = new DungeonProperties();        
        public VillageProperties villageProperties = new VillageProperties();
        public System.Collections.Generic.List<System.Collections.Generic.List<ChatWindow.ChatWindowText>> dialogList = new List<System.Collections.Generic.List<ChatWindow.ChatWindowText>>(); // i.e. Inside one house, there can be multiple dialog pages.  Outer list is the house.  Inner list is the pages.
        public List<int> waterEnemyLocations = new List<int>();
        /// <summary>
        /// Filled by Load, but GetRoomXml writes the order from dungeonObjects.earthquakeTileList
        /// instead of this list.
        /// </summary>
        public List<int> earthquakeTileOrder = new List<int>();
        public List<WaterNextToLand> waterNextToLandList = new List<WaterNextToLand>();

        #endregion

        #region Constructors

        public Room(string areaName)
        {
            this.areaName = areaName;
        }

        public Room(string roomName, string areaName)
        {
            this.areaName = areaName;
            this.roomName = roomName;
        }

        #endregion 

        #region Public Methods

        /// <summary>
        /// Returns enemies, items and objects to their starting state and lets every trigger fire
        /// again; the objects are reset against Game.currentRoom.
        /// </summary>
        public void reset()
        {
            dungeonEnemies.reset();
            items.reset();
            dungeonObjects.reset(Game.currentRoom);
            for (int i = 0; i < triggers.Count; i++)
            {
                triggers[i].hasBeenTriggered = false;
            }
        }

        #endregion

        #region Serialization/Deserialization

        /// <summary>
        /// Reads each part by element name from the room node. Dark, WarpRoom, EarthquakeTileOrder,
        /// AreaTriggers and VillagerDialog may be missing, but the other elements are used without
        /// a null check. It returns true whenever it finishes; a parsing exception passes to the
        /// caller, except inside the trigger loop.
        /// </summary>
        public bool Load( XmlNode roomNode )
        {
            char[] delimiterChars = { ',' };
            string[] values;
            XmlNode node;
            
            roomName = roomNode.Attributes["name"].Value;

            XmlNode roomInfoNode = Xml.FindNodeByName(roomNode, "LayoutInfo");

            node = Xml.FindNodeByName(roomInfoNode, "MapCoordinates");
            mapCoordinates.X = Convert.ToInt32(node.Attributes["x"].Value);
            mapCoordinates.Y = Convert.ToInt32(node.Attributes["y"].Value);

            node = Xml.FindNodeByName(roomInfoNode, "AdjacentRooms");
            adjacentRooms.up = Convert.ToInt32(node.Attributes["up"].Value);
            adjacentRooms.down = Convert.ToInt32(node.Attributes["down"].Value);
            adjacentRooms.left = Convert.ToInt32(node.Attributes["left"].Value);
            adjacentRooms.right = Convert.ToInt32(node.Attributes["right"].Value);
            // Rooms written in Dungeon state carry only four attributes, so the diagonals are read
            // only when more are present.
            if (node.Attributes.Count > 4)
            {
                adjacentRooms.upperLeft = Convert.ToInt32(node.Attributes["upperLeft"].Value);
                adjacentRooms.upperRight = Convert.ToInt32(node.Attributes["upperRight"].Value);
                adjacentRooms.lowerLeft = Convert.ToInt32(node.Attributes["lowerLeft"].Value);
                adjacentRooms.lowerRight = Convert.ToInt32(node.Attributes["lowerRight"].Value);
            }

            node = Xml.FindNodeByName(roomNode, "Width");
            // Enum.Parse accepts a member name or a number and throws on anything else; the value
            // is not checked against 16 or 32.
            dungeonProperties.Width = (DungeonProperties.RoomWidth_)Enum.Parse(typeof(DungeonProperties.RoomWidth_), node.Attributes["value"].Value);
            node = Xml.FindNodeByName(roomNode, "TileSet");
            // The game state decides which property set receives the tile set. An unknown name
            // falls back to the first tile set instead of throwing.
            if (Game.gameState == GameState.Village)
            {
                VillageProperties.VTileSet result;
                if (!Util.EnumTryParse<VillageProperties.VTileSet>(node.Attributes["value"].Value, out result))
                {
                    result = VillageProperties.VTileSet.Village_Gray;
                }
                villageProperties.TileSet = result;
            }
            else
            {
                DungeonProperties.TileSet_ result;
                if (!Util.EnumTryParse<DungeonProperties.TileSet_>(node.Attributes["value"].Value, out result))
                {
                    result = DungeonProperties.TileSet_.Tunnel_LightBrown;
                }
                dungeonProperties.TileSet = result;
            }
            node = Xml.FindNodeByName(roomNode, "Checkpoint");
            dungeonProperties.Checkpoint = Convert.ToBoolean(node.Attributes["value"].Value);
            node = Xml.FindNodeByName(roomNode, "Dark");
            // When the element is missing, the previous Dark value is kept.
            if (node != null)
            {
                dungeonProperties.Dark = Convert.ToBoolean(node.Attributes["value"].Value);
            }
            node = Xml.FindNodeByName(roomNode, "Music");            
            if (Game.gameState == GameState.Village)
            {
                AudioPlayer.music result;
                if (!Util.EnumTryParse<AudioPlayer.music>(node.Attributes["value"].Value, out result))
                {
                    result = AudioPlayer.music.island;
                }
                villageProperties.Music = result;
            }
            else
            {
                // Every "Music" in the stored name is removed, and anything then starting with
                // "spaceship" becomes spaceshipDungeon. For example, "dungeonMusic" becomes
                // "dungeon", and an unknown result falls back to dungeon.
                string propertyValue = node.Attributes["value"].Value.Replace("Music", "");
                if (propertyValue.StartsWith("spaceship"))
                {
                    propertyValue = AudioPlayer.music.spaceshipDungeon.ToString();
                }
                AudioPlayer.music result;
                if (!Util.EnumTryParse<AudioPlayer.music>(propertyValue, out result))
                {
                    result = AudioPlayer.music.dungeon;
                }
                dungeonProperties.Music = result;
            }
            node = Xml.FindNodeByName(roomNode, "WarpRoom");
            if (node != null)
            {
                if (node.Attributes["value"] != null) // For older projects.
                {
                    dungeonProperties.WarpRoom = node.Attributes["value"].Value;
                }
            }

            node = Xml.FindNodeByName(roomNode, "Objects");
            // Row i fills cells from i * 32 onward, and i counts every child, so a non-Row child
            // leaves a gap. The ", " separator leaves a leading space, which Convert.ToUInt16
            // accepts. A row longer than 32 values runs into the next row's cells, and anything
            // past cell 447 throws IndexOutOfRangeException. Cells that no row covers keep their
            // old values.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name == "Row")
                {
                    values = node.ChildNodes[i].Attributes["value"].Value.Split(delimiterChars);
                    for (int j = 0; j < values.Length; j++)
                    {
                        objectArray[i * 32 + j] = Convert.ToUInt16(values[j]);
                    }
                }
            }

            node = Xml.FindNodeByName(roomNode, "Enemies");            
            // Same row parsing as the objects, into itemArray.
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                if (node.ChildNodes[i].Name == "Row")
                {
                    values = node.ChildNodes[i].Attributes["value"].Value.Split(delimiterChars);
                    for (int j = 0; j < values.Length; j++)
                    {
                        itemArray[i * 32 + j] = Convert.ToUInt16(values[j]);
                    }
                }
            }

            node = Xml.FindNodeByName(roomNode, "TreasureChests");
            // Every child is read as a location, whatever its element name.
            treasureChestLocations.Clear();
            for (int j = 0; j < node.ChildNodes.Count; j++)
            {
                treasureChestLocations.Add( Convert.ToUInt16(node.ChildNodes[j].Attributes["value"].Value) );
            }

            node = Xml.FindNodeByName(roomNode, "EarthquakeTileOrder");
            // Cleared even when the element is missing, so such rooms load with an empty order;
            // values are parsed as 16-bit and stored as int.
            earthquakeTileOrder.Clear();
            if (node != null) // Because this was added mid-way through the binup.
            {
                for (int j = 0; j < node.ChildNodes.Count; j++)
                {
                    earthquakeTileOrder.Add(Convert.ToInt16(node.ChildNodes[j].Attributes["value"].Value));
                }
            }

            node = Xml.FindNodeByName( roomNode, "AreaTriggers" );
            if (node != null)
            {
                // Only cleared when the element exists; otherwise the area triggers already in
                // memory stay. Each is built with a placeholder position and textures, then filled
                // by its own Load with this room's areaName.
                areaTriggers.Clear();
                for (int j = 0; j < node.ChildNodes.Count; j++)
                {
                    if (node.ChildNodes[j].Name == "AreaTrigger")
                    {
                        AreaTrigger a = new AreaTrigger(new PointF(0f, 0f), TextureValue.none, SpriteValue.area_trigger);
                        a.Load(node.ChildNodes[j], areaName);
                        areaTriggers.Add(a);
                    }
                }
            }

            node = Xml.FindNodeByName(roomNode, "Triggers");            
            // A trigger whose children are missing, or hold an unknown enum name or a bad number,
            // throws inside the try and is dropped without notice; the remaining triggers still
            // load. A missing TriggerEnemyNumber leaves -1.
            triggers.Clear();
            for (int si = 0; si < node.ChildNodes.Count; si++)
            {
                if (node.ChildNodes[si].Name == "Trigger")
                {
                    Trigger t = new Trigger();
                    try
                    {
                        XmlNode typeNode = Xml.FindNodeByName(node.ChildNodes[si], "TriggerType");
                        t.triggerType = (Trigger.TriggerType)Enum.Parse(typeof(Trigger.TriggerType), typeNode.Attributes["value"].Value);
                        typeNode = Xml.FindNodeByName(node.ChildNodes[si], "TriggerStepNumber");
                        t.triggerStepNumber = Convert.ToInt32(typeNode.Attributes["value"].Value);
                        typeNode = Xml.FindNodeByName(node.ChildNodes[si], "TriggerSwitchNumber");
                        t.triggerSwitchNumber = Convert.ToInt32(typeNode.Attributes["value"].Value);
                        typeNode = Xml.FindNodeByName(node.ChildNodes[si], "TriggerObject");
                        t.triggerObject = (Trigger.TriggerObject)Enum.Parse(typeof(Trigger.TriggerObject), typeNode.Attributes["value"].Value);
                        typeNode = Xml.FindNodeByName(node.ChildNodes[si], "TriggerObjectNumber");
                        t.triggerObjectNumber = Convert.ToInt32(typeNode.Attributes["value"].Value);
                        typeNode = Xml.FindNodeByName(node.ChildNodes[si], "TriggerEnemyNumber");
                        if (typeNode != null)
                        {
                            t.triggerEnemyNumber = Convert.ToInt32(typeNode.Attributes["value"].Value);
                        }

                        triggers.Add(t);                        
                    }
                    catch
                    {

                    }
                }
            }

            node = Xml.FindNodeByName(roomNode, "VillagerDialog");
            if (node != null)
            {
                // Each child becomes one villager's page list and each grandchild one page, in
                // document order; the list is replaced only when the element exists.
                dialogList.Clear();
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    dialogList.Add(new List<ChatWindow.ChatWindowText>());
                    for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                    {
                        ChatWindow.ChatWindowText dialog = new ChatWindow.ChatWindowText();
                        dialog.LoadXml(node.ChildNodes[i].ChildNodes[j]);
                        dialogList[dialogList.Count - 1].Add(dialog);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reloads this room from the node the project holds for its area and name, then has Main
        /// reload Game.currentRoom. Grid cells that the stored rows don't cover keep their edited
        /// values.
        /// </summary>
        public void Revert()
        {
            XmlNode roomNode = Project.GetRoomXmlNode(areaName, roomName);
            Load(roomNode);
            Main.LoadRoom(Game.currentRoom);
        }

        /// <summary>
        /// The node is looked up under the current roomName. When none matches, a new Room element
        /// is appended to the area's rooms node; otherwise the stored node's content is replaced
        /// wholesale.
        /// </summary>
        public void Save()
        {
            XmlNode roomNode = Project.GetRoomXmlNode(areaName, roomName);
            if (roomNode == null)
            {
                XmlNode areaNode = Project.GetRoomsXmlNode(areaName);
                // A throwaway wrapper lets InnerXml parse the new Room text. Appending its first
                // child moves that Room into the area node, and the wrapper itself is never added.
                XmlNode newElement = Project.ProjectXml.CreateElement("", "new_room", "");
                // roomName is escaped, so quotes or angle brackets in it stay part of the name.
                string xml = "<Room name=\"" + System.Security.SecurityElement.Escape(roomName) + "\">" + GetRoomXml() + "</Room>";
                newElement.InnerXml = xml;
                areaNode.AppendChild(newElement.FirstChild);
            }
            else
            {
                roomNode.Attributes["name"].Value = roomName;
                roomNode.InnerXml = GetRoomXml();
            }
        }

        /// <summary>
        /// Builds the inner XML of a Room element, using the element names that Load reads; the
        /// caller supplies the Room tag. Only WarpRoom is escaped here, since the other values are
        /// enum names, booleans or numbers. Area trigger and dialog XML come from their own
        /// methods.
        /// </summary>
        public string GetRoomXml()
        {
            StringBuilder roomXml = new StringBuilder();

            roomXml.Append(@"<LayoutInfo>");
            roomXml.Append(GetLayoutInfoXml());
            roomXml.Append(@"</LayoutInfo>");

            roomXml.Append(@"<Width value=""" + dungeonProperties.Width.ToString() + @"""/>");
            if (Game.gameState == GameState.Village)
            {
                roomXml.Append(@"<TileSet value=""" + villageProperties.TileSet.ToString() + @"""/>");
            }
            else
            {
                roomXml.Append(@"<TileSet value=""" + dungeonProperties.TileSet.ToString() + @"""/>");
            }
            roomXml.Append(@"<Checkpoint value=""" + dungeonProperties.Checkpoint.ToString() + @"""/>");
            roomXml.Append(@"<Dark value=""" + dungeonProperties.Dark.ToString() + @"""/>");
            if (Game.gameState == GameState.Village)
            {
                roomXml.Append(@"<Music value=""" + villageProperties.Music.ToString() + @"""/>");
            }
            else
            {
                roomXml.Append(@"<Music value=""" + dungeonProperties.Music.ToString() + @"""/>");
            }
            roomXml.Append(@"<WarpRoom value=""" + System.Security.SecurityElement.Escape(dungeonProperties.WarpRoom) + @"""/>");

            // The row count follows the game state, but the column count comes from
            // dungeonProperties.Width in every state. A Normal dungeon room writes 12 rows of 16
            // values, 192 of the 448 cells, while a Wide village room writes all 448.
            int rows = 12;
            if (Game.gameState != GameState.Dungeon)
            {
                rows = 14;
            }
            roomXml.Append(@"<Objects>");
            for (int i = 0; i < rows; i++)
            {
                string xmlRow = "";
                for (int j = 0; j < (int)dungeonProperties.Width; j++)
                {
                    if (j != 0)
                    {
                        xmlRow += ", ";
                    }
                    xmlRow += objectArray[i * 32 + j];
                }
                roomXml.Append(@"<Row value=""" + xmlRow + @"""/>");
            }
            roomXml.Append(@"</Objects>");

            roomXml.Append(@"<Enemies>");
            for (int i = 0; i < rows; i++)
            {
                string xmlRow = "";
                for (int j = 0; j < (int)dungeonProperties.Width; j++)
                {
                    if (j != 0)
                    {
                        xmlRow += ", ";
                    }
                    xmlRow += itemArray[i * 32 + j];
                }
                roomXml.Append(@"<Row value=""" + xmlRow + @"""/>");
            }
            roomXml.Append(@"</Enemies>");

            roomXml.Append(@"<TreasureChests>");
            for (int i = 0; i < treasureChestLocations.Count; i++)
            {
                roomXml.Append(@"<Location value=""" + treasureChestLocations[i] + @"""/>");
            }
            roomXml.Append(@"</TreasureChests>");

            roomXml.Append(@"<EarthquakeTileOrder>");
            // The saved order is each entry's explosionIndex from
            // dungeonObjects.earthquakeTileList, not earthquakeTileOrder.
            for (int i = 0; i < dungeonObjects.earthquakeTileList.Count; i++)
            {
                roomXml.Append(@"<Order value=""" + dungeonObjects.earthquakeTileList[i].explosionIndex + @"""/>");
            }
            roomXml.Append(@"</EarthquakeTileOrder>");

            roomXml.Append(@"<AreaTriggers>");
            for (int i = 0; i < areaTriggers.Count; i++)
            {
                roomXml.Append(@"<AreaTrigger>");
                roomXml.Append(areaTriggers[i].GetAreaTriggerXml());
                roomXml.Append(@"</AreaTrigger>");
            }
            roomXml.Append(@"</AreaTriggers>");

            roomXml.Append(@"<Triggers>");
            for (int i = 0; i < triggers.Count; i++)
            {
                roomXml.Append(@"<Trigger>");
                roomXml.Append(@"<TriggerType value=""" + triggers[i].triggerType.ToString() + @"""/>");
                roomXml.Append(@"<TriggerStepNumber value=""" + triggers[i].triggerStepNumber + @"""/>");
                roomXml.Append(@"<TriggerSwitchNumber value=""" + triggers[i].triggerSwitchNumber + @"""/>");
                roomXml.Append(@"<TriggerObject value=""" + triggers[i].triggerObject.ToString() + @"""/>");
                roomXml.Append(@"<TriggerObjectNumber value=""" + triggers[i].triggerObjectNumber + @"""/>");
                // Always written, so an unset enemy number is saved as -1; tileNumber, areaName
                // and hasBeenTriggered are not saved.
                roomXml.Append(@"<TriggerEnemyNumber value=""" + triggers[i].triggerEnemyNumber + @"""/>");
                roomXml.Append(@"</Trigger>");
            }            
            roomXml.Append(@"</Triggers>");

            roomXml.Append(@"<VillagerDialog>");
            for (int i = 0; i < dialogList.Count; i++)
            {
                // One Villager element per inner list, holding that villager's pages in order.
                roomXml.Append(@"<Villager>");
                for (int j = 0; j < dialogList[i].Count; j++)
                {
                    roomXml.Append(dialogList[i][j].GetDialogueXml());
                }
                roomXml.Append(@"</Villager>");
            }
            roomXml.Append(@"</VillagerDialog>");

            return roomXml.ToString();
        }

        /// <summary>
        /// Writes MapCoordinates and AdjacentRooms. The diagonals are added only outside Dungeon
        /// state, which is why Load finds either four or eight attributes.
        /// </summary>
        private string GetLayoutInfoXml()
        {
            StringBuilder layoutInfoXml = new StringBuilder();
            layoutInfoXml.Append(string.Format(@"<MapCoordinates  x=""{0}"" y=""{1}""/>", mapCoordinates.X.ToString(), mapCoordinates.Y.ToString()));
            layoutInfoXml.Append(string.Format(@"<AdjacentRooms  up=""{0}"" down=""{1}"" left=""{2}"" right=""{3}""",
                                   adjacentRooms.up.ToString(), adjacentRooms.down.ToString(), adjacentRooms.left.ToString(),
                                   adjacentRooms.right.ToString()));
            if (Game.gameState != GameState.Dungeon)
            {
                layoutInfoXml.Append(string.Format(@" upperLeft=""{0}"" upperRight=""{1}"" lowerLeft=""{2}"" lowerRight=""{3}""",
                                        adjacentRooms.upperLeft.ToString(), adjacentRooms.upperRight.ToString(), adjacentRooms.lowerLeft.ToString(),
                                        adjacentRooms.lowerRight.ToString()));
            }
            layoutInfoXml.Append(@"/>");

            return layoutInfoXml.ToString();
        }

        /// <summary>
        /// Rewrites only the LayoutInfo child of the room's stored node and leaves the rest
        /// untouched. The room must already have been saved, since the node is used without a null
        /// check.
        /// </summary>
        public void UpdateLayoutInfo()
        {
            XmlNode roomNode = Project.GetRoomXmlNode(areaName, roomName);
            XmlNode layoutInfoNode = Xml.FindNodeByName(roomNode, "LayoutInfo");
            layoutInfoNode.InnerXml = GetLayoutInfoXml();
        }

        #endregion Serialization/Deserialization

        #region Rendering

        public void drawAreaTriggers()
        {
            // Always draw in world coordinates.
            for (int i = 0; i < areaTriggers.Count; i++)
            {
                areaTriggers[i].draw();
            }
        }

        #endregion Rendering
    }
}
