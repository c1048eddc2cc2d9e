using System.Windows.Forms;

namespace ST3LE
{
    /// <summary>
    /// The content of an editor tab page: a room or a cutscene, which can be saved or reverted to
    /// its saved state.
    /// </summary>
    public abstract class EditorTab : UserControl
    {
        /// <summary>The room or cutscene name shown on the tab.</summary>
        public string name;

        /// <summary>Set by edits, cleared by Save; closing a modified tab asks to save it.</summary>
        public bool modified;

        public abstract void Save();

        public abstract void Revert();
    }
}
