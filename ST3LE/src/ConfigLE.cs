/*
 * Loads and saves the editor's own settings in an XML file under the game's documents folder. Load
 * applies the stored window size to the main form and, if present, the developer flag. Save writes
 * the current values back in the same element layout.
 */
namespace ST3LE
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Windows.Forms;
	using Tao.OpenGl;
	
	public static class ConfigLE
	{
		/// <summary>
		/// Set only when Load found a Dev element, so Save writes Dev back only to configs that
		/// already had one.
		/// </summary>
		static bool SaveDevFlag = false;
		
		static string EditorConfig
		{
			get
			{
				return ST3.Game.DocumentsPath + "\\editor.cfg";
			}
		}
		
		public static bool Load()
		{
			XmlDocument doc = new XmlDocument();
			try
			{					
				if (File.Exists(EditorConfig))
					doc.Load(EditorConfig);
				else
					return false; // no configuration to load
			}
			catch (Exception)
			{
				return false;
			}
			
			XmlNodeList list = doc.GetElementsByTagName("Config");
			XmlNode node = list[0];
			
			// Width and height are read by attribute position, not by name, so they rely on Save
			// writing width before height.
			XmlNode child = ST3.Xml.FindNodeByName(node, "WindowSize");
			LevelEditorInfo.mainForm.Width = Convert.ToInt32(child.Attributes[0].Value);
			LevelEditorInfo.mainForm.Height = Convert.ToInt32(child.Attributes[1].Value);
			
			child = ST3.Xml.FindNodeByName(node, "Dev");
			if (child != null)
			{
				// Convert.ToBoolean accepts the True/False text that bool.ToString writes in Save.
				ST3.Game.IsDeveloper = Convert.ToBoolean(child.Attributes["value"].Value);
				SaveDevFlag = true;
			}
			
			return true;
		}
		
		public static void Save()
		{
			// Skipped while minimized so the small size a minimized form reports is not stored as
			// the window size.
			if (LevelEditorInfo.mainForm.WindowState == FormWindowState.Minimized)
				return;
				
			ST3.XmlDocumentEx doc = new ST3.XmlDocumentEx();
			
			XmlNode node = doc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
			doc.AppendChild(node);
			
			XmlElement config = doc.CreateElement("", "Config", "");
			doc.AppendChild(config);
			
			// Window size
			XmlElement windowSize = doc.CreateElement("", "WindowSize", "");
			windowSize.SetAttribute("width", LevelEditorInfo.mainForm.Width.ToString());
			windowSize.SetAttribute("height", LevelEditorInfo.mainForm.Height.ToString());
			config.AppendChild(windowSize);
			doc.AddLineBreak();
			
			// Development Mode
			if (SaveDevFlag == true)
			{
				XmlElement dev = doc.CreateElement("", "Dev", "");
				dev.SetAttribute("value", ST3.Game.IsDeveloper.ToString());
				config.AppendChild(dev);
				doc.AddLineBreak(config);
			}
			
			doc.Save(EditorConfig);
		}
	}
}
