/*
 * Gives the editor's menu, toolbar, tab and button images by name, each read from a PNG embedded
 * next to this class.
 */
namespace ST3LE.Properties
{
    using System.Drawing;

    /// <summary>
    /// The images of the editor's menus, toolbar, tabs and buttons, read from the PNG files of
    /// ST3LE/Resources that the project embeds (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Image(string name)
        {
            // The Bitmap(Type, string) constructor looks for a manifest resource in the type's
            // assembly, putting the type's namespace in front of the name. Each file must
            // therefore be embedded as ST3LE.Properties.<name>.png, and a missing one throws when
            // its property is read.
            return new Bitmap(typeof(Resources), name + ".png");
        }

        /// <summary>
        /// Each getter makes a new Bitmap on every read, with no caching. Two reads give two
        /// separate images, and each caller owns the one it gets and may dispose it.
        /// </summary>
        internal static Bitmap menuNewProject { get { return Image("menuNewProject"); } }
        internal static Bitmap menuOpenProject { get { return Image("menuOpenProject"); } }
        internal static Bitmap menuSave { get { return Image("menuSave"); } }
        internal static Bitmap menuSaveAll { get { return Image("menuSaveAll"); } }
        internal static Bitmap menuUndo { get { return Image("menuUndo"); } }
        internal static Bitmap menuRedo { get { return Image("menuRedo"); } }
        internal static Bitmap menuCut { get { return Image("menuCut"); } }
        internal static Bitmap menuCopy { get { return Image("menuCopy"); } }
        internal static Bitmap menuPaste { get { return Image("menuPaste"); } }
        internal static Bitmap menuNewArea { get { return Image("menuNewArea"); } }
        internal static Bitmap menuNewDocument { get { return Image("menuNewDocument"); } }
        internal static Bitmap menuNewCutscene { get { return Image("menuNewCutscene"); } }
        internal static Bitmap menuHelp { get { return Image("menuHelp"); } }
        internal static Bitmap menuOpenDocument { get { return Image("menuOpenDocument"); } }
        internal static Bitmap menuDelete { get { return Image("menuDelete"); } }
        internal static Bitmap tabClose { get { return Image("tabClose"); } }
        internal static Bitmap tabCloseOver { get { return Image("tabCloseOver"); } }
        internal static Bitmap tabCloseDown { get { return Image("tabCloseDown"); } }
        internal static Bitmap bottom { get { return Image("bottom"); } }
        internal static Bitmap dungeonButton { get { return Image("dungeonButton"); } }
        internal static Bitmap arrowUp { get { return Image("arrowUp"); } }
        internal static Bitmap arrowDown { get { return Image("arrowDown"); } }
    }
}
