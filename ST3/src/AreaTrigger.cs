using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;
using System.Security;
using System.Text;
namespace ST3
{
    /// <summary>
    /// Class that handles all area trigger code.
    /// </summary>
    public class AreaTrigger : Sprite
    {
        /// <summary>
        /// Possible AreaTrigger types.
        /// </summary>
        public enum AreaTriggerType
        {
            /// <summary>
            /// Saved by name and read back with Enum.Parse, so renaming a member breaks area files
            /// that already use the old name.
            /// </summary>
            Area,
            Cutscene,
            Continue
        }
     
        //type of AreaTrigger
        public AreaTriggerType areaTriggerType;
        //area where trigger is from
        public string originatingAreaName = "";
        //tile trigger resides on (for non-bounding triggers)
        public int tileLocation;
        //name of trigger
        public string triggerName = "";
        //name of area trigger leads to
        public string destinationAreaName = "";
        //name of specific trigger in that destination area
        public string destinationTrigger = "";
        //name of cutscene
        public string cutsceneName = "";

        #region Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        /// <param name="spriteValue"></param>
        public AreaTrigger(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            //set defaults
            this.size = new Size(16, 16);
            // Every trigger shares the first 16 by 16 corner of the village common texture,
            // whatever textureValue is passed.
            this.texture = Game.textures.villageCommonTexure;
            this.collisionType = Collision.None;
            //set the location
            this.Location = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            this.setupTextureCoordinates(textureValue);
        }
 
 

        /// <summary>
        /// Setup texcoords.
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Texel values are pixel edges divided by texture size, so they fall from 0 to 1; for
            // a 256-pixel-wide texture s[1] is 16/256 = 0.0625.
            this.texels[0].s[0] = 0f / (float)(Constants.villageCommonTextureSize.Width);
            this.texels[0].t[0] = 0f / (float)(Constants.villageCommonTextureSize.Height);
            this.texels[0].s[1] = 16f / (float)(Constants.villageCommonTextureSize.Width);
            this.texels[0].t[1] = 16f / (float)(Constants.villageCommonTextureSize.Height);
        }

        /// <summary>
        /// Loads AreaTrigger xml information.
        /// </summary>
        /// <param name="areaTriggerNode"></param>
        /// <param name="areaName"></param>
        /// <returns></returns>
        public bool Load(XmlNode areaTriggerNode, string areaName)
        {
            // Only AreaTriggerType and CutsceneName may be missing; TileLocation, TriggerName,
            // DestinationAreaName and DestinationTrigger are read without a null check.
            originatingAreaName = areaName;
            XmlNode node = Xml.FindNodeByName(areaTriggerNode, "AreaTriggerType");
            if (node != null)
            {
                // If the node is missing, the type stays at its default, Area.
                areaTriggerType = (AreaTriggerType)Enum.Parse(typeof(AreaTriggerType), node.Attributes["value"].Value);
            }
            node = Xml.FindNodeByName(areaTriggerNode, "TileLocation");
            tileLocation = Convert.ToInt32(node.Attributes["value"].Value);
            node = Xml.FindNodeByName(areaTriggerNode, "TriggerName");
            triggerName = node.Attributes["value"].Value;
            node = Xml.FindNodeByName(areaTriggerNode, "DestinationAreaName");
            // An empty destination saved as value="" still loads as an empty string; only a
            // missing value attribute keeps the default.
            if (node.Attributes["value"] != null)
            {
                destinationAreaName = node.Attributes["value"].Value;
            }
            node = Xml.FindNodeByName(areaTriggerNode, "DestinationTrigger");
            if (node.Attributes["value"] != null)
            {
                destinationTrigger = node.Attributes["value"].Value;
            }
            node = Xml.FindNodeByName(areaTriggerNode, "CutsceneName");
            if (node != null)
            {
                cutsceneName = node.Attributes["value"].Value;
            }

            
            
            // Any failure shows up as an exception, since the method returns true whenever it
            // finishes.
            return true;
        }

        /// <summary>
        /// Returns AreaTrigger as xml to be saved in the area file.
        /// </summary>
        /// <returns></returns>
        public string GetAreaTriggerXml()
        {
            StringBuilder sb = new StringBuilder();
            // The output has no enclosing element; the caller wraps it. Names are escaped for XML.
            sb.Append("<AreaTriggerType value=\"" + areaTriggerType.ToString() + "\"/>");
            sb.Append("<TileLocation value=\"" + tileLocation.ToString() + "\"/>");
            sb.Append("<TriggerName value=\"" + SecurityElement.Escape(triggerName) + "\"/>");
            sb.Append("<DestinationAreaName value=\"" + SecurityElement.Escape(destinationAreaName) + "\"/>");
            sb.Append("<DestinationTrigger value=\"" + SecurityElement.Escape(destinationTrigger) + "\"/>");
            sb.Append("<CutsceneName value=\"" + SecurityElement.Escape(cutsceneName) + "\"/>");
            return sb.ToString();
        }
        #endregion
    }
}
