/*
 * Persists the player's key bindings, controller button bindings and the two volume levels as XML
 * in game.cfg under Game.DocumentsPath. Save writes a Config root with Keyboard, Controller and
 * Sound sections, and Load reads the same element names back into Main.controls and Game. The
 * names in both methods must therefore stay in step. Enum values are stored by member name, and
 * volumes as numbers in the current culture's format.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using static ST3.Controller;

namespace ST3
{
    public static class Config
    {
        /// <summary>
        /// Recomputed on each access, so it follows any change to Game.DocumentsPath.
        /// </summary>
        private static string gameConfig
        {
            get { return Game.DocumentsPath + "\\game.cfg"; }
        }

        /// <summary>
        /// Returns false only when the file is missing or cannot be loaded as XML; after that, an
        /// unparsable value throws instead. Settings are assigned one at a time, so any set before
        /// the failure stay changed.
        /// </summary>
        public static bool Load()
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            try
            {
                if (File.Exists(gameConfig))
                    doc.Load(gameConfig);
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            XmlNodeList commands = doc.GetElementsByTagName("Config");
            // Takes the first Config element as the root; the list indexer gives null when there
            // is none.
            XmlNode rootNode = commands[0];

            XmlNode keyboard = Xml.FindNodeByName(rootNode, "Keyboard");
            XmlNode keyboardControl;
            keyboardControl = Xml.FindNodeByName(keyboard, "Up");
            // Enum.Parse expects a Keys member name in the form Save writes, such as "Space", and
            // throws on an unknown name.
            Main.controls.up = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Down");
            Main.controls.down = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Left");
            Main.controls.left = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Right");
            Main.controls.right = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Jump");
            Main.controls.jump = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Attack");
            Main.controls.attack = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Start");
            Main.controls.start = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(keyboard, "Select");
            Main.controls.select = (Keys)Enum.Parse(typeof(Keys), keyboardControl.InnerText);

            // The controller bindings use the same child names as the keyboard ones, but they are
            // looked up with the Controller node rather than the root as parent.
            XmlNode controller = Xml.FindNodeByName(rootNode, "Controller");
            keyboardControl = Xml.FindNodeByName(controller, "Jump");
            // ControllerButtons comes from Controller through the using static import, and is
            // parsed by name like the keys.
            Main.controls.controllerJump = (ControllerButtons)Enum.Parse(typeof(ControllerButtons), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(controller, "Attack");
            Main.controls.controllerAttack = (ControllerButtons)Enum.Parse(typeof(ControllerButtons), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(controller, "Start");
            Main.controls.controllerStart = (ControllerButtons)Enum.Parse(typeof(ControllerButtons), keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(controller, "Select");
            Main.controls.controllerSelect = (ControllerButtons)Enum.Parse(typeof(ControllerButtons), keyboardControl.InnerText);

            XmlNode sound = Xml.FindNodeByName(rootNode, "Sound");
            keyboardControl = Xml.FindNodeByName(sound, "MusicVolume");
            Game.MusicVolume = (float)Convert.ToDouble(keyboardControl.InnerText);

            keyboardControl = Xml.FindNodeByName(sound, "SfxVolume");
            Game.SfxVolume = (float)Convert.ToDouble(keyboardControl.InnerText);

            // True means every binding and both volumes were replaced from the file.
            return true;
        }

        /// <summary>
        /// Builds the whole document in memory and writes it in one Save call, replacing any
        /// existing game.cfg.
        /// </summary>
        public static void Save()
        {
            XmlDocumentEx doc = new XmlDocumentEx();
            // An XmlDeclaration node made this way gives the file a version 1.0 declaration ahead
            // of the root.
            XmlNode newChild = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            doc.AppendChild(newChild);

            XmlElement root = doc.CreateElement("", "Config", "");
            doc.AppendChild(root);

            XmlElement keyboard = doc.CreateElement("", "Keyboard", "");
            root.AppendChild(keyboard);
            doc.AddLineBreak();

            XmlElement keyboardControl = doc.CreateElement("", "Up", "");
            // ToString writes the Keys member name, the form Load's Enum.Parse reads back.
            keyboardControl.InnerText = Main.controls.up.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Down", "");
            keyboardControl.InnerText = Main.controls.down.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Left", "");
            keyboardControl.InnerText = Main.controls.left.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Right", "");
            keyboardControl.InnerText = Main.controls.right.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Jump", "");
            keyboardControl.InnerText = Main.controls.jump.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Attack", "");
            keyboardControl.InnerText = Main.controls.attack.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Start", "");
            keyboardControl.InnerText = Main.controls.start.ToString();
            keyboard.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Select", "");
            keyboardControl.InnerText = Main.controls.select.ToString();
            keyboard.AppendChild(keyboardControl);

            XmlElement controller = doc.CreateElement("", "Controller", "");
            root.AppendChild(controller);
            doc.AddLineBreak();

            keyboardControl = doc.CreateElement("", "Jump", "");
            // Controller buttons are likewise written by member name under the Controller element.
            keyboardControl.InnerText = Main.controls.controllerJump.ToString();
            controller.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Attack", "");
            keyboardControl.InnerText = Main.controls.controllerAttack.ToString();
            controller.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Start", "");
            keyboardControl.InnerText = Main.controls.controllerStart.ToString();
            controller.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "Select", "");
            keyboardControl.InnerText = Main.controls.controllerSelect.ToString();
            controller.AppendChild(keyboardControl);

            XmlElement sound = doc.CreateElement("", "Sound", "");
            root.AppendChild(sound);
            doc.AddLineBreak();

            keyboardControl = doc.CreateElement("", "MusicVolume", "");
            keyboardControl.InnerText = Game.MusicVolume.ToString();
            sound.AppendChild(keyboardControl);

            keyboardControl = doc.CreateElement("", "SfxVolume", "");
            keyboardControl.InnerText = Game.SfxVolume.ToString();
            sound.AppendChild(keyboardControl);

            // Writes to the same path Load reads, so a later Load picks up these values.
            doc.Save(gameConfig);
        }
    }
}
