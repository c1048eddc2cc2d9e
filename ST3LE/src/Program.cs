using System;
using System.Windows.Forms;
using Tao.Platform.Windows.Controls;
using ST3;

namespace ST3LE
{
    public static class Program
    {
        /// <summary>
        /// The editor's entry point. Any exception that escapes the editor's window is shown in
        /// the game's error window, as the game does.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Application.Run(Start());
            }
            catch (Exception ex)
            {
                Application.Run(new ErrorMessage(ex.Message, ex.Source, ex.StackTrace));
            }
        }

        /// <summary>
        /// Makes the master OpenGL context that every GL control of the editor shares, loads the
        /// textures (editor set) and the font into it, and creates the editor's main form.
        /// </summary>
        public static LevelEditor Start()
        {
            LevelEditorInfo.masterControl = new OpenGLWinFormsControl();
            LevelEditorInfo.masterControl.TaoInitializeContexts();
            Game.textures.LoadTextures(true);
            Game.font = new ST3.Font("images\\font.tga");
            return new LevelEditor();
        }
    }
}
