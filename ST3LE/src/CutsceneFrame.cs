/*
 * Shows one cutscene frame as a small OpenGL preview, with its file name and an editable length.
 * It reads and writes the frame entry in ST3.Game.cutscenes, located by the owning CutsceneScene's
 * cutscene and scene indices plus FrameIndex. Clicks and mouse moves on the preview and the label
 * are re-raised as this control's own events, so the owner can select the scene and start drags.
 * The delete button is passed on through DeleteFrameClick.
 */
using System;
using System.Windows.Forms;
using Tao.OpenGl;

namespace ST3LE
{
    public partial class CutsceneFrame : UserControl
    {
        /// <summary>
        /// Position of this frame in the scene's frames list. The owner renumbers it after reorders
        /// and deletes, and rendering, length edits and deletion all index by it.
        /// </summary>
        public int FrameIndex;

        CutsceneScene CutsceneScene;

        /// <summary>
        /// True only while the constructor fills the controls, so the initial Value assignment
        /// neither writes back nor raises SceneModified.
        /// </summary>
        bool Initalizing;

        public EventHandler DeleteFrameClick;

        private void RaiseDeleteFrameClick()
        {
            if (DeleteFrameClick != null)
            {
                DeleteFrameClick(this, EventArgs.Empty);
            }
        }

        public CutsceneFrame()
        {
            InitializeComponent();
        }

        public CutsceneFrame(CutsceneScene cutsceneScene, int frameIndex, bool showDeleteButton)
        {
            InitializeComponent();

            Initalizing = true;
   
            this.CutsceneScene = cutsceneScene;
            this.FrameIndex = frameIndex;
         
            //
            // Setup the tao OpenGL control.
            //
            this.openGLcontrol.TaoSetupContext += new System.EventHandler(this.openGLcontrol_TaoSetupContext);
            this.openGLcontrol.TaoRenderScene += new System.EventHandler(this.openGLcontrol_TaoRenderScene);
            this.openGLcontrol.TaoInitializeContexts();
            this.openGLcontrol.TaoRenderEnabled = true;
            // Shares the render context of LevelEditorInfo.masterControl, so OpenGL objects such
            // as textures created there can be used when this preview draws.
            this.openGLcontrol.ShareRenderContext(LevelEditorInfo.masterControl);

            this.fileNameLabel.Text = ST3.Game.cutscenes[cutsceneScene.CutsceneIndex].scenes[cutsceneScene.SceneIndex].frames[frameIndex].FileName;

            // The owner passes true only for standard scenes, so chapter frames hide the delete
            // button, the length box and the file name.
            this.deleteFrameButton.Visible = showDeleteButton;
            this.frameLengthNumericUpDown.Visible = showDeleteButton;
            this.fileNameLabel.Visible = showDeleteButton;

            // The designer leaves Minimum at 0 and sets Maximum to 10000, so a stored length
            // outside that range makes this assignment throw.
            this.frameLengthNumericUpDown.Value = ST3.Game.cutscenes[cutsceneScene.CutsceneIndex].scenes[cutsceneScene.SceneIndex].frames[frameIndex].FrameLength;

            this.Initalizing = false;
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
        }

        void openGLcontrol_TaoRenderScene(object sender, EventArgs e)
        {
            // Clear.
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            // Reset.
            Gl.glPushMatrix();

            // The cutscene holds one current scene and frame that every preview shares, so each
            // redraw must select its own before drawing. Without this step a preview would show
            // whichever frame was selected last.
            ST3.Game.cutscenes[CutsceneScene.CutsceneIndex].SetSceneAndFrameIndex(CutsceneScene.SceneIndex, this.FrameIndex);


            ST3.Game.cutscenes[CutsceneScene.CutsceneIndex].drawLevelEditor(false);

            Gl.glPopMatrix();
        }

        /// <summary>
        /// Handle the setup context event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void openGLcontrol_TaoSetupContext(object sender, EventArgs e)
        {
            // Clear.
            Gl.glClearColor(0.0f, 0.0f, 0.0f, 0.0f);
            Gl.glClear(Gl.GL_COLOR_BUFFER_BIT | Gl.GL_DEPTH_BUFFER_BIT);

            // Load identity.
            Gl.glMatrixMode(Gl.GL_PROJECTION);
            Gl.glLoadIdentity();

            // Maps x from 0 to 511 and y from 0 to 447 onto the control, with y increasing upward.
            Glu.gluOrtho2D(0, 511, 0, 447);


            // Enable transparency.
            Gl.glEnable(Gl.GL_BLEND);
            Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);



            // Enable lighting.
            Gl.glEnable(Gl.GL_LIGHTING);
            Gl.glEnable(Gl.GL_LIGHT0);
            float[] lightModelAmbient = new float[] { 1.0f, 
                                                      1.0f, 
                                                      1.0f, 
                                                      1.0f};
            Gl.glLightModelfv(Gl.GL_LIGHT_MODEL_AMBIENT, lightModelAmbient);

            Gl.glEnable(Gl.GL_TEXTURE_2D);
        }

        private void openGLcontrol_Click(object sender, EventArgs e)
        {
            // Forwarded so the owner's Click handler also fires when the user clicks the preview
            // itself.
            OnClick(e);
        }

        private void openGLcontrol_MouseMove(object sender, MouseEventArgs e)
        {
            // Forwarded so the owner sees mouse moves over the preview and can start a drag of
            // this frame.
            OnMouseMove(e);
        }

        private void fileNameLabel_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        private void frameLengthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Initalizing == true)
                return;

            // The Value range of 0 to 10000 keeps Convert.ToUInt32 from failing.
            // RaiseSceneModified then reports the change to the scene's subscribers.
            ST3.Game.cutscenes[CutsceneScene.CutsceneIndex].scenes[CutsceneScene.SceneIndex].frames[this.FrameIndex].FrameLength = Convert.ToUInt32(frameLengthNumericUpDown.Value);
            CutsceneScene.RaiseSceneModified();
        }

        private void deleteFrameButton_Click(object sender, EventArgs e)
        {
            RaiseDeleteFrameClick();
        }
    }
}
