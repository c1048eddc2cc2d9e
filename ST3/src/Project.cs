/*
 * Holds the open project as one XmlDocument shared by every caller, reads it from a compressed
 * file in the documents folder's dungeons directory, and writes it back the same way. Load parses
 * the file and builds Area and Cutscene objects from the Areas and Cutscenes elements, appending
 * them to Game's lists. When setup is requested, it then links each dungeon area to the first two
 * triggers that lead into it. Setting PostponeSaves holds Save back; the pending request is
 * carried out once the flag is cleared. The lookup methods find elements by tag or by their name
 * attribute, so other code edits the document in place before saving.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Tao.OpenGl;
using Tao.FreeGlut;

#endregion
namespace ST3
{
    public static class Project
    {
        /// <summary>
        /// The one document every lookup below reads. Load fills it with LoadXml and may add a
        /// Cutscenes element, and Save writes its OuterXml, so edits made through returned nodes
        /// reach disk only on the next Save.
        /// </summary>
        public static XmlDocument ProjectXml = new XmlDocument();

        static bool m_PostponeSaves = false;
        /// <summary>
        /// While true, Save only records that a save is owed. Setting it back to false performs
        /// that save, so any number of Save calls in between collapse into a single write.
        /// </summary>
        public static bool PostponeSaves
        {
            get { return m_PostponeSaves; }
            set
            {
                m_PostponeSaves = value;

                // m_PostponeSaves is already false here, so the Save call below writes the file
                // instead of just setting SaveRequired again.
                if (!value && SaveRequired)
                {
                    Save();
                    SaveRequired = false;
                }
            }
        }
        static bool SaveRequired = false;

        public static bool Load(string dungeonName, bool performSetupFunctions)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(dungeonName);

            // customGameName is the file name without its last extension, so "jungle.st3" gives
            // "jungle". The name needs a dot, since LastIndexOf returns -1 otherwise and
            // Remove(-1) throws.
            Game.customGameName = f.Name.Remove(f.Name.LastIndexOf('.'));
            Game.isCustomGame = true;

            string filePath;
            string projectContents;
            // Only a missing file is reported and turned into a false result; other failures, such
            // as text LoadXml cannot parse, propagate to the caller.
            try
            {
                // Save rebuilds this path from customGameName with ".st3" appended, so a project
                // opened from a .st3 file is written back to the same file.
                filePath = Game.DocumentsPath + "\\dungeons\\" + dungeonName;
                projectContents = Util.DecompressStringFromFile(filePath);
                ProjectXml.LoadXml(projectContents);
            }
            catch (FileNotFoundException)
            {
                System.Windows.Forms.MessageBox.Show("The project file " + Game.customGameName + " could not be found!", "StarTropics III Level Editor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }


            // Kept only so a missing Cutscenes element can be appended under the first Game
            // element.
            XmlNodeList nodeList = ProjectXml.GetElementsByTagName("Game");
            XmlNode gameXmlNode = nodeList[0];

            // Load Areas
            XmlNode areasXmlNode = GetAreasXmlNode();

            // Only Area children are loaded. For each one, currentArea and customAreaName point at
            // the area just appended (index Count - 1) before Main.LoadRooms runs, so after the
            // loop they name the last area.
            foreach (XmlNode childNode in areasXmlNode.ChildNodes)
            {
                if (childNode.Name == "Area")
                {
                    Area newArea = new Area();

                    newArea.Load(childNode);
                    Game.areas.Add(newArea);
                    Game.currentArea = Game.areas.Count - 1;
                    Game.customAreaName = newArea.areaName; // The editor's level selection window won't update the rooms unless this is set

                    Main.LoadRooms(performSetupFunctions);
                }
            }

            // Load Cutscenes
            XmlNode cutscenesXmlNode = GetCutscenesXmlNode();

            // The new element exists only in memory until the next Save, and from now on
            // GetCutscenesXmlNode finds a node for this project.
            if (cutscenesXmlNode == null)
            {
                // Since old projects won't have this node, let's create it.
                XmlElement cutscenesXml = ProjectXml.CreateElement("", "Cutscenes", "");
                gameXmlNode.AppendChild(cutscenesXml);
            }
            else
            {
                foreach (XmlNode childNode in cutscenesXmlNode.ChildNodes)
                {
                    if (childNode.Name == "Cutscene")
                    {
                        Cutscene newCutscene = new Cutscene();

                        newCutscene.Load(childNode);
                        Game.cutscenes.Add(newCutscene);
                    }
                }
            }

            // Some of the target area triggers that were loaded may refer to one of the dungeons, but they should be referring
            // to the doors in one of the dungeons. So, this function runs after all areas were loaded and finds the corresponding
            // doors for the dungeons to reference. The reason this is done is because the Trigger's constructor doesn't have a 
            // direct reference to the Game.areas[] ... it just gets the area by Game.areas[Game.currentArea], and the room is null at that point.
            if (performSetupFunctions)
            {
                // For each dungeon area, the rooms of all areas, the dungeon's own included, are
                // scanned in list order. The first two triggers whose destinationAreaName matches
                // the dungeon fill dungeonAreaTriggers[0] and [1], and the three break checks stop
                // every loop level once both are found. For example, matches in area 0 room 2 and
                // then area 3 room 0 go to slots 0 and 1. With fewer than two matches, the
                // unfilled slots keep whatever they held.
                for (int i = 0; i < Game.areas.Count; i++)
                {
                    if (Game.areas[i].areaProperties.AreaType == Area.AreaType.Dungeon)
                    {
                        // Loop through all the areas and their rooms and determine their target area
                        int dungeonTriggersSearched = 0;
                        for (int j = 0; j < Game.areas.Count; j++)
                        {
                            for (int k = 0; k < Game.areas[j].rooms.Count; k++)
                            {
                                for (int n = 0; n < Game.areas[j].rooms[k].areaTriggers.Count; n++)
                                {
                                    if (Game.areas[j].rooms[k].areaTriggers[n].destinationAreaName == Game.areas[i].areaName)
                                    {
                                        Game.areas[i].dungeonAreaTriggers[dungeonTriggersSearched] = Game.areas[j].rooms[k].areaTriggers[n];
                                        dungeonTriggersSearched++;
                                        if (dungeonTriggersSearched == 2)
                                        {
                                            break; // We found 2 doors that lead here
                                        }
                                    }
                                }

                                if (dungeonTriggersSearched == 2)
                                {
                                    break; // We found 2 doors that lead here
                                }
                            }

                            if (dungeonTriggersSearched == 2)
                            {
                                break; // We found 2 doors that lead here
                            }
                        }
                    }
                }
            }

            return true;
        }

        public static void Save()
        {
            if (PostponeSaves)
            {
                SaveRequired = true;
                return;
            }

            string filePath = Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3";

            if (File.Exists(filePath))
            {
                // The read-only check runs only for a file that already exists; returning here
                // leaves SaveRequired as it was.
                if ((File.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    System.Windows.Forms.MessageBox.Show("This file is read only and cannot be modified.", "StarTropics III", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
            }

            string projectContents = ProjectXml.OuterXml;
            Util.CompressStringToFile(filePath, projectContents);
        }

        public static XmlNode GetAreasXmlNode()
        {
            return Xml.FindNodeByName(ProjectXml.DocumentElement, "Areas");
        }

        /// <summary>
        /// Scans the Areas children in order and returns the first whose name attribute equals
        /// areaName, or null when none matches. Every child needs a name attribute, because
        /// Attributes["name"] yields null otherwise and reading Value would throw.
        /// </summary>
        public static XmlNode GetAreaXmlNode(string areaName)
        {
            XmlNode areasXml = GetAreasXmlNode();
            foreach (XmlNode childNode in areasXml.ChildNodes)
            {
                if (childNode.Attributes["name"].Value == areaName)
                {
                    return childNode;
                }
            }

            return null;
        }

        public static XmlNode GetRoomsXmlNode(string areaName)
        {
            XmlNode areaXml = GetAreaXmlNode(areaName);
            return Xml.FindNodeByName(areaXml, "Rooms");
        }

        /// <summary>
        /// Room names are matched only inside the named area's Rooms element, so two areas can
        /// reuse a room name.
        /// </summary>
        public static XmlNode GetRoomXmlNode(string areaName, string roomName)
        {
            XmlNode areaXml = GetAreaXmlNode(areaName);
            XmlNode roomsXml = Xml.FindNodeByName(areaXml, "Rooms");
            foreach (XmlNode childNode in roomsXml.ChildNodes)
            {
                if (childNode.Attributes["name"].Value == roomName)
                {
                    return childNode;
                }
            }

            return null;
        }

        public static XmlNode GetCutscenesXmlNode()
        {
            return Xml.FindNodeByName(ProjectXml.DocumentElement, "Cutscenes");
        }

        /// <summary>
        /// Same scan as GetAreaXmlNode, over the Cutscenes children; Load adds that element to
        /// projects that lack one.
        /// </summary>
        public static XmlNode GetCutsceneXmlNode(string cutsceneName)
        {
            XmlNode cutscenesXml = GetCutscenesXmlNode();
            foreach (XmlNode childNode in cutscenesXml.ChildNodes)
            {
                if (childNode.Attributes["name"].Value == cutsceneName)
                {
                    return childNode;
                }
            }

            return null;
        }
    }
}
