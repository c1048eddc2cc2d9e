// Stand-in for Tao.Platform.Windows.Controls.OpenGLWinFormsControl, a Windows-only (WGL) control
// that can't be had here. It is a Windows Forms control with a real OpenGL context, built on
// Debian's OpenTK.GLControl, and has only the members the level editor calls.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using Tao.OpenGl;

namespace Tao.Platform.Windows.Controls
{
    public class OpenGLWinFormsControl : GLControl
    {
        private bool initialized;

        /// <summary>Raised with the new context current, once it exists.</summary>
        public event EventHandler TaoSetupContext;

        /// <summary>Raised on each paint while TaoRenderEnabled is set.</summary>
        public event EventHandler TaoRenderScene;

        public bool TaoRenderEnabled { get; set; }
        public bool TaoAutoMakeCurrent { get; set; } = true;
        public bool TaoAutoSwapBuffers { get; set; } = true;
        public bool TaoAutoFinish { get; set; }
        public byte TaoColorBits { get; set; } = 32;
        public byte TaoDepthBits { get; set; } = 16;
        public byte TaoStencilBits { get; set; }
        public byte TaoAccumBits { get; set; }

        public OpenGLWinFormsControl() : base(new GraphicsMode(32, 16, 0, 0))
        {
            // Each new context joins the share group of the contexts already alive.
            GraphicsContext.ShareContexts = true;
        }

        /// <summary>
        /// Makes the control's window and OpenGL context, then raises TaoSetupContext with the
        /// context current. If the window is made anew later, the new context is set up again.
        /// </summary>
        public void TaoInitializeContexts()
        {
            initialized = true;
            if (IsHandleCreated)
                Setup();
            else
                CreateHandle();
        }

        /// <summary>
        /// Textures and display lists of the given control's context are used in this one. OpenTK
        /// puts every context it makes into the share group of the live ones
        /// (GraphicsContext.ShareContexts, set in the constructor), so two live contexts of these
        /// controls already share them: nothing is left to do here.
        /// </summary>
        public void ShareRenderContext(OpenGLWinFormsControl control)
        {
        }

        private void Setup()
        {
            MakeCurrent();
            Gl.glViewport(0, 0, Width, Height);
            if (TaoSetupContext != null)
                TaoSetupContext(this, EventArgs.Empty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // GLControl makes the context here. OpenTK hands Mono's X11 driver the GL visual for
            // this window and leaves it set; after a parentless one (the master control) Mono's
            // popups (menus, tooltips, drop-down lists) would be made with it and stay black.
            base.OnHandleCreated(e);
            foreach (string field in new[] { "CustomVisual", "CustomColormap" })
                Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms")?.GetField(field, BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, IntPtr.Zero);
            if (initialized)
                Setup();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (initialized && IsHandleCreated)
            {
                MakeCurrent();
                Gl.glViewport(0, 0, Width, Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (initialized && TaoRenderEnabled)
            {
                if (TaoAutoMakeCurrent)
                    MakeCurrent();
                if (TaoRenderScene != null)
                    TaoRenderScene(this, EventArgs.Empty);
                if (TaoAutoFinish)
                    Gl.glFinish();
                if (TaoAutoSwapBuffers)
                    SwapBuffers();
            }
            base.OnPaint(e);
        }
    }
}
