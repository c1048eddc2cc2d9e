using System.Collections.Generic;
using System.Xml;

namespace ST3
{
    /// <summary>
    /// An extension of System.Xml.XmlDocument that ensures the document
    /// is cleanly formatted with line breaks in the right places.
    /// </summary>
    public class XmlDocumentEx : XmlDocument
    {
        #region Fields

        /// <summary>
        /// We want certain sections to be broken into lines, this stores
        /// the name of the last element to add a line break after.
        /// </summary>
        protected List<string> breakList = new List<string>();

        #endregion

        #region Public Functions

        /// <summary>
        /// Add a line break into the output after this element.
        /// </summary>
        public void AddLineBreak()
        {
            // Records the name of the last element under the last top-level node; needs both to
            // exist.
            breakList.Add(this.LastChild.LastChild.Name);
        }

        public void AddLineBreak(XmlElement element)
        {
            breakList.Add(element.Name);
        }

        /// <summary>
        /// Adds the same name numLines times; zero or negative adds nothing.
        /// </summary>
        public void AddLineBreak(int numLines)
        {
            for (int i = 0; i < numLines; i++)
            {
                breakList.Add(this.LastChild.LastChild.Name);
            }
        }

        #endregion
    }
}
