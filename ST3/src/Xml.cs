using System;
using System.Xml;

namespace ST3
{
    /// <summary>
    /// Helpers to look up and add nodes in game data XML.
    /// </summary>
    public static class Xml
    {
        /// <summary>
        /// This function is recursive and does a deep search for the given name 
        /// in the nodeToLookIn argument.
        /// </summary>
        public static XmlNode FindNodeByName(XmlNode nodeToLookIn, string name, params string[] paramValues)
        {
            XmlNode retValue;
            // Only matching nodes at this level descend; the first case-insensitive name match is
            // followed even if the rest of the path fails below it.
            foreach (XmlNode node in nodeToLookIn.ChildNodes)
            {
                if (node.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    retValue = node;
                    // No remaining path names means this node is the result.
                    if (paramValues.Length - 1 == -1)
                    {
                        return retValue;
                    }
                    else
                    {
                        // Drops the first path name and searches for it inside the matched node;
                        // "a","b","c" looks for b then c under a.
                        string[] subParamValues = new string[paramValues.Length - 1];
                        for (int i = 1; i < paramValues.Length; i++)
                        {
                            subParamValues[i - 1] = paramValues[i];
                        }

                        retValue = FindNodeByName(node, paramValues[0], subParamValues);
                        return retValue;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Write a new node with the specified value to the game data file.
        /// </summary>
        public static void WriteNode(XmlDocumentEx targetXML, string nodeName, string innerText)
        {
            //Write node.
            XmlElement nameElement = targetXML.CreateElement("", nodeName, "");
            XmlText nameText = targetXML.CreateTextNode(innerText);
            nameElement.AppendChild(nameText);
            // Assumes the document holds exactly a declaration then the root; without a
            // declaration index 1 would not be the root.
            targetXML.ChildNodes[1].AppendChild(nameElement); // 0-XML declaration, 1-root node
        }
    }
}
