/*
 * Loads an area and its rooms from project XML, writes the area's settings back into that XML, and
 * links rooms to their map neighbours. Load fills areaProperties, the rooms list and the starting
 * and ending room indices, and sets Game.gameState from the area type. Save finds the area's node
 * by name and rewrites it through GetAreaXml, which carries the existing Rooms markup over
 * unchanged. updateAdjacentRooms works from the loaded rooms' coordinates and widths and ends by
 * calling each room's UpdateLayoutInfo. AreaProperties holds the editable settings and clamps the
 * starting heart count.
 */
using System;
using System.Collections.Generic;
using Tao.OpenGl;
using System.Xml;

namespace ST3
{
    public class Area
    {
        /// <summary>
        /// Save and GetAreaXml pass this name to Project.GetAreaXmlNode to find the area's existing
        /// node.
        /// </summary>
        public string areaName;
        public Area.AreaProperties areaProperties = new AreaProperties();
        /// <summary>
        /// Load fills this in document order, and positions in this list are the values stored in
        /// StartingRoomIndex, EndingRoomIndex and every adjacency link.
        /// </summary>
        public List<Room> rooms = new List<Room>();
        public bool areaCompleted;
        /// <summary>
        /// Index into rooms of the room whose name equals areaProperties.StartingRoom; Load leaves
        /// it unchanged if no room matches.
        /// </summary>
        public int StartingRoomIndex;
        public int EndingRoomIndex;
        public AreaTrigger[] dungeonAreaTriggers = new AreaTrigger[2];
        /// <summary>
        /// Load parses these member names as GameState names, so GameState needs a member with each
        /// of these names or Enum.Parse throws.
        /// </summary>
        public enum AreaType
        {
            Dungeon, Overworld, Village
        }

        public enum PlayerCharacterType
        {
            Mike, Mica, MikeAndMica
        }
        public Area()
        {
        }
        public Area(string areaName)
        {
            this.areaName = areaName;
        }

        /// <summary>
        /// Reads a name attribute and the AreaType, PlayerCharacter, StartingHeartAmount,
        /// StartingRoom, EndingRoom and Rooms children. Only AreaType and PlayerCharacter may be
        /// absent; the others are dereferenced directly, so a missing one throws
        /// NullReferenceException. Returns true whenever it completes.
        /// </summary>
        public bool Load(XmlNode areaNode)
        {
            areaName = areaNode.Attributes["name"].Value;

            XmlNode dataNode = Xml.FindNodeByName(areaNode, "AreaType");
            if (dataNode != null)
                areaProperties.AreaType = (Area.AreaType)Enum.Parse(typeof(Area.AreaType), dataNode.Attributes["value"].Value);
            // This runs even when AreaType is absent, so the game state then follows the type
            // already held, which is Dungeon (the enum's first member) for a fresh AreaProperties.
            Game.gameState = (GameState)Enum.Parse(typeof(GameState), areaProperties.AreaType.ToString());

            dataNode = Xml.FindNodeByName(areaNode, "PlayerCharacter");
            if (dataNode != null)
                areaProperties.PlayerCharacter = (Area.PlayerCharacterType)Enum.Parse(typeof(Area.PlayerCharacterType), dataNode.Attributes["value"].Value);

            dataNode = Xml.FindNodeByName(areaNode, "StartingHeartAmount");
            // The value goes through the StartingHeartAmount setter, so a stored 1 becomes 3 and
            // 40 becomes 22; a non-numeric value throws FormatException.
            areaProperties.StartingHeartAmount = Convert.ToInt32(dataNode.Attributes["value"].Value);

            dataNode = Xml.FindNodeByName(areaNode, "StartingRoom");
            areaProperties.StartingRoom = dataNode.Attributes["value"].Value;

            dataNode = Xml.FindNodeByName(areaNode, "EndingRoom");
            areaProperties.EndingRoom = dataNode.Attributes["value"].Value;

            // Only Room elements are counted, so other child nodes such as comments do not shift
            // indices; roomNum matches the room's position in rooms when Load starts with an empty
            // list.
            int roomNum = 0;
            XmlNode roomsNode = Xml.FindNodeByName(areaNode, "Rooms");
            foreach (XmlNode node in roomsNode.ChildNodes)
            {
                if (node.Name == "Room")
                {
                    Room room = new Room(areaName);
                    room.Load(node);
                    rooms.Add(room);

                    // If several rooms share the name the last one wins; with no match the index
                    // keeps its prior value, 0 on a new Area.
                    if (areaProperties.StartingRoom == room.roomName)
                        StartingRoomIndex = roomNum;

                    if (areaProperties.EndingRoom == room.roomName)
                        EndingRoomIndex = roomNum;

                    ++roomNum;
                }
            }
            return true;
        }

        /// <summary>
        /// Rooms markup is copied from the project node, not rebuilt from the rooms list, so room
        /// changes must already be in the project XML to survive a save.
        /// </summary>
        public void Save()
        {
            XmlNode areaNode = Project.GetAreaXmlNode(areaName);
            if (areaNode == null)
            {
                XmlNode areasNode = Project.GetAreasXmlNode();
                // The temporary new_area element only serves to parse the markup string; just its
                // first child, the Area element, is appended to the areas node.
                XmlNode newNode = Project.ProjectXml.CreateElement("", "new_area", "");
                // The name is escaped before concatenation so that markup characters in it stay
                // part of the attribute value.
                string strXmlNode = "<Area name=\"" + System.Security.SecurityElement.Escape(areaName) + "\">" + GetAreaXml() + "</Area>";

                newNode.InnerXml = strXmlNode;
                areasNode.AppendChild(newNode.FirstChild);
            }
            else
            {
                areaNode.Attributes["name"].Value = areaName;
                // GetAreaXml is evaluated before InnerXml is replaced, so it still reads the old
                // Rooms children and they are kept in the rewritten node.
                areaNode.InnerXml = GetAreaXml();
            }
        }

        /// <summary>
        /// Builds the area's child elements as a string. Enum and integer values go in unescaped,
        /// and room names are escaped. ToString on StartingRoom or EndingRoom throws if either was
        /// set to null.
        /// </summary>
        public string GetAreaXml()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("<AreaType value=\"" + areaProperties.AreaType.ToString() + "\"/>");
            builder.Append("<PlayerCharacter value=\"" + areaProperties.PlayerCharacter.ToString() + "\"/>");
            builder.Append("<StartingHeartAmount value=\"" + areaProperties.StartingHeartAmount.ToString() + "\"/>");
            builder.Append("<StartingRoom value=\"" + System.Security.SecurityElement.Escape(areaProperties.StartingRoom.ToString()) + "\"/>");
            builder.Append("<EndingRoom value=\"" + System.Security.SecurityElement.Escape(areaProperties.EndingRoom.ToString()) + "\"/>");
            builder.Append("<Rooms>");

            // An area not yet in the project gets an empty Rooms element.
            XmlNode areaNode = Project.GetAreaXmlNode(areaName);
            if (areaNode != null)
            {
                XmlNode roomsNode = Xml.FindNodeByName(areaNode, "Rooms");
                if(roomsNode != null)
                    builder.Append(roomsNode.InnerXml);
            }
            builder.Append("</Rooms>");
            return builder.ToString();
        }

        /// <summary>
        /// Recomputes each room's neighbour indices from map coordinates: the room above has Y one
        /// less and the room to the left has X one less. A room of any width other than Normal
        /// spans columns X and X+1. Every other room is tested in index order and each match
        /// overwrites the last, so the highest matching index is kept.
        /// </summary>
        public void updateAdjacentRooms()
        {
            for (int roomNum = 0; roomNum < rooms.Count; ++roomNum)
            {
                // Dungeon rooms default to their own index in the four directions, so a missing
                // neighbour points back at the room itself; other area types use -1 for none in
                // all eight directions.
                if (areaProperties.AreaType == AreaType.Dungeon)
                {
                    rooms[roomNum].adjacentRooms.up = roomNum;
                    rooms[roomNum].adjacentRooms.down = roomNum;
                    rooms[roomNum].adjacentRooms.left = roomNum;
                    rooms[roomNum].adjacentRooms.right = roomNum;
                }
                else
                {
                    rooms[roomNum].adjacentRooms.up = -1;
                    rooms[roomNum].adjacentRooms.down = -1;
                    rooms[roomNum].adjacentRooms.left = -1;
                    rooms[roomNum].adjacentRooms.right = -1;
                    rooms[roomNum].adjacentRooms.upperLeft = -1;
                    rooms[roomNum].adjacentRooms.upperRight = -1;
                    rooms[roomNum].adjacentRooms.lowerLeft = -1;
                    rooms[roomNum].adjacentRooms.lowerRight = -1;
                }

                for (int j = 0; j < rooms.Count; ++j)
                {
                    if (j != roomNum)
                    {
                        // This branch handles a neighbour j that is one column wide.
                        if (rooms[j].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Normal)
                        {

                            if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y + 1)
                            {
                                // Example: a Wide room at (4,5) takes as up a Normal room at (4,4)
                                // or at (5,4), the latter sitting over its right half.
                                if (rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X ||
                                    (rooms[roomNum].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 1))
                                    rooms[roomNum].adjacentRooms.up = j;
                            }
                            if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y - 1)
                            {
                                if (rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X ||
                                    (rooms[roomNum].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 1))
                                    rooms[roomNum].adjacentRooms.down = j;
                            }
                            else if (rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X + 1 && rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y)
                            {
                                rooms[roomNum].adjacentRooms.left = j;
                            }
                            else if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y && ((rooms[roomNum].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Normal &&
                                                                                                                rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 1) ||
                                                                                                               (rooms[roomNum].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide &&
                                                                                                                rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 2)))
                                rooms[roomNum].adjacentRooms.right = j;
                        }
                        else
                        {
                            // Neighbour j spans j.X and j.X+1, so this room is above or below it
                            // when its X equals either column, and j is to the left when this room
                            // starts at j.X+2.
                            if (rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X || rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X + 1)
                                if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y + 1)
                                    rooms[roomNum].adjacentRooms.up = j;
                            if (rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X || rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X + 1)
                                if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y - 1)
                                    rooms[roomNum].adjacentRooms.down = j;

                            if (rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X + 2 && rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y)
                                rooms[roomNum].adjacentRooms.left = j;
                            else if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y
                                && ((rooms[roomNum].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Normal && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 1) ||
                                    (rooms[roomNum].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 2)))
                                rooms[roomNum].adjacentRooms.right = j;
                        }

                        // Diagonals are set only outside dungeons and only for exact one-step
                        // offsets on both axes, ignoring width; the else-if chain sets at most one
                        // diagonal per pair.
                        if (areaProperties.AreaType != AreaType.Dungeon)
                        {
                            if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y + 1 && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X + 1)
                                rooms[roomNum].adjacentRooms.upperLeft = j;
                            else if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y + 1 && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 1)
                                rooms[roomNum].adjacentRooms.upperRight = j;
                            else if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y - 1 && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X + 1)
                                rooms[roomNum].adjacentRooms.lowerLeft = j;
                            else if (rooms[roomNum].mapCoordinates.Y == rooms[j].mapCoordinates.Y - 1 && rooms[roomNum].mapCoordinates.X == rooms[j].mapCoordinates.X - 1)
                                rooms[roomNum].adjacentRooms.lowerRight = j;
                        }
                    }
                }
            }

            // Overworld only: a room with no neighbour on one side wraps to the far end of its row
            // or column, then missing diagonals are filled from those links. Village areas get
            // neither step.
            if (areaProperties.AreaType == AreaType.Overworld && rooms.Count > 0)
            {
                for (int i = 0; i < rooms.Count; ++i)
                {
                    // Rooms whose coordinates are both -1 are skipped and keep the links computed
                    // above.
                    if (rooms[i].mapCoordinates.X != -1 || rooms[i].mapCoordinates.Y != -1)
                    {
                        // Follows down links to the last room of the column and links up to it.
                        // With A(0,0), B(0,1), C(0,2): A.up is -1, the walk goes B then C, where
                        // down is -1, so A.up becomes C.
                        if (rooms[i].adjacentRooms.up == -1)
                        {
                            int temp = rooms[i].adjacentRooms.down;
                            if (temp != -1)
                            {
                                while (rooms[temp].adjacentRooms.down != -1 && rooms[temp].adjacentRooms.down != i)
                                    temp = rooms[temp].adjacentRooms.down;
                                rooms[i].adjacentRooms.up = temp;
                            }
                        }
                        if (rooms[i].adjacentRooms.down == -1)
                        {
                            int temp = rooms[i].adjacentRooms.up;
                            if (temp != -1)
                            {
                                // The stop at i matters because wraps set earlier in this loop
                                // close the chain: for C in the example the walk goes B then A,
                                // whose up is now C itself, so C.down becomes A rather than
                                // looping forever.
                                while (rooms[temp].adjacentRooms.up != -1 && rooms[temp].adjacentRooms.up != i)
                                    temp = rooms[temp].adjacentRooms.up;
                                rooms[i].adjacentRooms.down = temp;
                            }
                        }
                        if (rooms[i].adjacentRooms.left == -1)
                        {
                            int temp = rooms[i].adjacentRooms.right;
                            if (temp != -1)
                            {
                                while (rooms[temp].adjacentRooms.right != -1 && rooms[temp].adjacentRooms.right != i)
                                    temp = rooms[temp].adjacentRooms.right;
                                rooms[i].adjacentRooms.left = temp;
                            }
                        }
                        if (rooms[i].adjacentRooms.right == -1)
                        {
                            int temp = rooms[i].adjacentRooms.left;
                            if (temp != -1)
                            {
                                while (rooms[temp].adjacentRooms.left != -1 && rooms[temp].adjacentRooms.left != i)
                                    temp = rooms[temp].adjacentRooms.left;
                                rooms[i].adjacentRooms.right = temp;
                            }
                        }

                    }
                }

                // Runs after the wrap pass so a diagonal can come through a wrapped link:
                // upper-left becomes the left neighbour of the up neighbour, and stays -1 if that
                // room has none.
                for(int i = 0; i < rooms.Count; ++i)
                {
                    if (rooms[i].mapCoordinates.X != -1 || rooms[i].mapCoordinates.Y != -1)
                    {
                        if (rooms[i].adjacentRooms.upperLeft == -1 && rooms[i].adjacentRooms.up != -1)
                            rooms[i].adjacentRooms.upperLeft = rooms[rooms[i].adjacentRooms.up].adjacentRooms.left;
                        if (rooms[i].adjacentRooms.upperRight == -1 && rooms[i].adjacentRooms.up != -1)
                            rooms[i].adjacentRooms.upperRight = rooms[rooms[i].adjacentRooms.up].adjacentRooms.right;
                        if (rooms[i].adjacentRooms.lowerLeft == -1 && rooms[i].adjacentRooms.down != -1)
                            rooms[i].adjacentRooms.lowerLeft = rooms[rooms[i].adjacentRooms.down].adjacentRooms.left;
                        if (rooms[i].adjacentRooms.lowerRight == -1 && rooms[i].adjacentRooms.down != -1)
                            rooms[i].adjacentRooms.lowerRight = rooms[rooms[i].adjacentRooms.down].adjacentRooms.right;
                    }
                }
            }

            // Called only once all links, wrapped ones included, are final.
            for (int roomNum = 0; roomNum < rooms.Count; ++roomNum)
                rooms[roomNum].UpdateLayoutInfo();
        }

        /// <summary>
        /// MikeAndMica starts with Mike as the active player.
        /// </summary>
        public void SetActivePlayer()
        {
            switch (areaProperties.PlayerCharacter)
            {
                case PlayerCharacterType.Mike:
                case PlayerCharacterType.MikeAndMica:
                    Game.ActivePlayer = Game.mike;
                    break;
                case PlayerCharacterType.Mica:
                    Game.ActivePlayer = Game.mica;
                    break;
            }
        }

        /// <summary>
        /// The ComponentModel attributes give each property a category, description or type
        /// converter for component-model property editors.
        /// </summary>
        public class AreaProperties
        {
            private Area.AreaType areaType;
            private Area.PlayerCharacterType m_PlayerCharacter;
            /// <summary>
            /// Defaults to 3, the smallest value the setter accepts.
            /// </summary>
            private int startingHeartAmount = 3;
            /// <summary>
            /// Empty strings rather than null keep the ToString calls in GetAreaXml from throwing
            /// for a new area.
            /// </summary>
            private string m_StartingRoom = "";
            private string m_EndingRoom = "";
            [System.ComponentModel.Description("The number of hearts Mike will start the area with")]
            [System.ComponentModel.Category("Area Properties")]
            public int StartingHeartAmount
            {
                get
                {
                    return startingHeartAmount;
                }
                set
                {
                    // Clamps to 3..22: 0 becomes 3 and 30 becomes 22. Twenty-two hearts fill
                    // exactly the two rows of 11 that Display.drawHearts lays out.
                    if(value < 3)
                        startingHeartAmount = 3;
                    else if(value > 22)
                        startingHeartAmount = 22;
                    else
                        startingHeartAmount = value;
                }
            }

            [System.ComponentModel.Category("Area Properties")]
            [System.ComponentModel.Description("The type of rooms that this area will feature")]
            public Area.AreaType AreaType
            {
                get
                {
                    return areaType;
                }
                set
                {
                    areaType = value;
                }
            }

            [System.ComponentModel.Description("The room that this area begins in")]
            [System.ComponentModel.TypeConverter(typeof(AllRoomsTypeConverter))]
            public string StartingRoom
            {
                get
                {
                    return m_StartingRoom;
                }
                set
                {
                    m_StartingRoom = value;
                }
            }

            [System.ComponentModel.TypeConverter(typeof(AllRoomsTypeConverter))]
            [System.ComponentModel.Description("The room that this area ends in (dungeons only)")]
            public string EndingRoom
            {
                get
                {
                    return m_EndingRoom;
                }
                set
                {
                    m_EndingRoom = value;
                }
            }

            [System.ComponentModel.Description("The player character that will be used in the dungeon.")]
            public Area.PlayerCharacterType PlayerCharacter
            {
                get
                {
                    return m_PlayerCharacter;
                }
                set
                {
                    m_PlayerCharacter = value;
                }
            }
        }
    }
}
