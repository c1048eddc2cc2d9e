/*
 * Edits one scene of a cutscene held in ST3.Game by showing a CutsceneFrame for each of its frames
 * in a horizontal flow panel. Adding frames through a file dialog, deleting them after
 * confirmation, and reordering them by dragging all change the scene's frames list. Each edit also
 * keeps the panel's child order and every frame's FrameIndex equal to positions in that list.
 * SceneClicked fires on nearly any click or edit so subscribers can select the scene.
 * SceneModified follows each data change, and moving or deleting the whole scene is only requested
 * through events.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ST3LE
{
    public partial class CutsceneScene : UserControl
    {
        /// <summary>
        /// Index into ST3.Game.cutscenes. Together with SceneIndex it locates the frames list that
        /// every handler reads and edits.
        /// </summary>
        public int CutsceneIndex;
        public int SceneIndex;

        public event EventHandler SceneClicked;

        private void RaiseSceneClicked()
        {
            if (SceneClicked != null)
            {
                SceneClicked(this, EventArgs.Empty);
            }
        }

        public event EventHandler DeleteSceneClicked;

        private void RaiseDeleteSceneClicked()
        {
            if (DeleteSceneClicked != null)
            {
                DeleteSceneClicked(this, EventArgs.Empty);
            }
        }

        public event EventHandler SceneModified;

        /// <summary>
        /// Public so child CutsceneFrame controls can report a length change through it.
        /// </summary>
        public void RaiseSceneModified()
        {
            if (SceneModified != null)
            {
                SceneModified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Moving and deleting scenes are only raised as requests here. Reordering the scene list
        /// and updating SceneIndex is left to subscribers.
        /// </summary>
        public event EventHandler SceneMoveUp;

        private void RaiseSceneMoveUp()
        {
            if (SceneMoveUp != null)
            {
                SceneMoveUp(this, EventArgs.Empty);
            }
        }

        public event EventHandler SceneMoveDown;

        private void RaiseSceneMoveDown()
        {
            if (SceneMoveDown != null)
            {
                SceneMoveDown(this, EventArgs.Empty);
            }
        }

        public CutsceneScene(int cutsceneIndex, int sceneIndex)
        {
            InitializeComponent();

            //
            // Setup flow layout panel for double buffering.
            //
            System.Type type = this.flowLayoutPanel1.GetType();
            // SetStyle and UpdateStyles are protected Control members, so they are looked up and
            // invoked by reflection. Each call is skipped if the lookup returns null.
            System.Reflection.MethodInfo setStyle = type.GetMethod("SetStyle",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
            if (null != setStyle)
            {
                setStyle.Invoke(this.flowLayoutPanel1, new object[] { System.Windows.Forms.ControlStyles.DoubleBuffer, true });
            }

            System.Reflection.MethodInfo updateStyles = type.GetMethod("UpdateStyles",
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
            if (null != updateStyles)
            {
                updateStyles.Invoke(this.flowLayoutPanel1, null);
            }

            this.CutsceneIndex = cutsceneIndex;
            this.SceneIndex = sceneIndex;

            //
            // Fill in each of the frames.
            //
            for (int i = 0; i < ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.Count; i++)
            {
                // Controls are added in list order, so child position i holds FrameIndex i.
                // Dragging and deleting frames depend on that match.
                AddFrame(i);
            }

            //
            // Special details for a chapter intro...
            //
            ST3.Scene.SceneType sceneType = ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].sceneType;

            if (sceneType == ST3.Scene.SceneType.Chapter)
            {
                // Shrink the panel height.
                this.Height = this.Height - 65;
                // Height drops by 65 and scrolling is turned off for chapter intros.
                this.flowLayoutPanel1.AutoScroll = false;

                // Chapter intros don't have the add frame button.
                this.sceneLabel.Text = "Chapter Intro";
                this.addFrameButton.Visible = false;

                // An empty chapter scene gets a default frame of length 7000. The loop above added
                // no controls in that case, so AddFrame(0) creates the only one.
                if (ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.Count == 0)
                {
                    ST3.Frame frame = new ST3.Frame();
                    frame.FileName = "chapter_intro.tga";
                    frame.FrameLength = 7000;

                    ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.Add(frame);

                    AddFrame(0);
                }
            }
        }

        /// <summary>
        /// Add a cutscene frame.
        /// </summary>
        /// <param name="frameIndex"></param>
        private void AddFrame(int frameIndex)
        {
            // Only standard scenes show each frame's delete button, length box and file name.
            bool showDeleteButton = ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].sceneType == ST3.Scene.SceneType.Standard;

            // Add the cutscene frame control.
            CutsceneFrame cutsceneFrame = new CutsceneFrame(this, frameIndex, showDeleteButton);
            this.flowLayoutPanel1.Controls.Add(cutsceneFrame);

            // Click and MouseMove are forwarded by the frame from its preview, so these cover
            // selection and drag start.
            cutsceneFrame.Click += new EventHandler(cutsceneFrame_Click);
            cutsceneFrame.MouseMove += new MouseEventHandler(cutsceneFrame_MouseMove);
            cutsceneFrame.DragEnter += new DragEventHandler(cutsceneFrame_DragEnter);
            cutsceneFrame.DeleteFrameClick += new EventHandler(cutsceneFrame_DeleteFrameClick);
        }

        public void UpdateMovers()
        {
            // With 3 scenes, SceneIndex 0 disables only the up button and SceneIndex 2 disables
            // only the down button. Since SceneIndex is not updated here, this must be called
            // again after scenes are reordered.
            this.moveUpButton.Enabled = this.SceneIndex > 0;
            this.moveDownButton.Enabled = this.SceneIndex < ST3.Game.cutscenes[this.CutsceneIndex].scenes.Count - 1;
        }

        /// <summary>
        /// Add a new frame to the scene.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addFrameButton_Click(object sender, EventArgs e)
        {
            RaiseSceneClicked();

            // Open the file dialog to select a cutscene frame to add.
            string currentPath = System.Environment.CurrentDirectory;
            // The saved working directory is restored after the dialog closes, so this relative
            // cutscene image path stays correct.
            openFileDialog1.InitialDirectory = currentPath + "\\images\\cutscenes";

            if(openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FileInfo selectedFileInfo = new FileInfo(openFileDialog1.FileName);

                ST3.Frame frame = new ST3.Frame();
                // Only the file name is stored, without its folder, and FrameLength keeps the
                // Frame default.
                frame.FileName = selectedFileInfo.Name;
                ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.Add(frame);

                // The new frame is last in the list, so its index is Count - 1, which matches its
                // position as the last child added.
                AddFrame(ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.Count - 1);
                RaiseSceneModified();
            }

            System.Environment.CurrentDirectory = currentPath;
        }

        private void cutsceneFrame_DragEnter(object sender, DragEventArgs e)
        {
            // Reordering happens live on DragEnter, each time the dragged frame passes over
            // another frame, not on drop.
            if (e.Data.GetDataPresent(typeof(CutsceneFrame)))
            {
                CutsceneFrame targetFrame = sender as CutsceneFrame;
                CutsceneFrame draggedFrame = e.Data.GetData(typeof(CutsceneFrame)) as CutsceneFrame;

                // Ensure other frame is from same parent.
                if (draggedFrame.Parent != targetFrame.Parent)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = DragDropEffects.All;

                int targetIndex = this.flowLayoutPanel1.Controls.IndexOf(targetFrame);
                int draggedIndex = this.flowLayoutPanel1.Controls.IndexOf(draggedFrame);
                
                this.flowLayoutPanel1.SuspendLayout();
                // With frames [A,B,C], dragging C (index 2) onto A (index 0) makes the children
                // [C,A,B]. RemoveAt(2) followed by Insert(0) gives the list the same order.
                this.flowLayoutPanel1.Controls.SetChildIndex(draggedFrame, targetIndex);
                this.flowLayoutPanel1.ResumeLayout();

                //
                // Update the engine with the new frame index.
                //
                ST3.Frame frame = ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames[draggedIndex];
                ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.RemoveAt(draggedIndex);
                ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.Insert(targetIndex, frame);

                // Update all the frame indices.
                int i = 0;
                foreach (CutsceneFrame controlCutsceneFrame in this.flowLayoutPanel1.Controls)
                {
                    // Each FrameIndex is reset to its child position so the previews and later
                    // deletes index the reordered list.
                    controlCutsceneFrame.FrameIndex = flowLayoutPanel1.Controls.GetChildIndex(controlCutsceneFrame);
                    i++;

                    controlCutsceneFrame.Refresh();
                }
                RaiseSceneModified();
            }
        }

        private void cutsceneFrame_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                CutsceneFrame ctrl = sender as CutsceneFrame;
                // DoDragDrop blocks until the drag ends, with this frame control as the data that
                // the drag handlers read back.
                this.DoDragDrop(ctrl, DragDropEffects.Move);
            }
        }

        private void cutsceneFrame_Click(object sender, EventArgs e)
        {
            RaiseSceneClicked();
        }

        private void cutsceneFrame_DeleteFrameClick(object sender, EventArgs e)
        {
            RaiseSceneClicked();
            CutsceneFrame cutsceneFrame = sender as CutsceneFrame;

            // Read before the prompt so the confirmation names the frame.
            string fileName = ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames[cutsceneFrame.FrameIndex].FileName;

            if (MessageBox.Show("Are you sure you want to delete this frame '" + fileName + "'?", 
                "StarTropics III Level Editor",
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                ST3.Game.cutscenes[this.CutsceneIndex].scenes[this.SceneIndex].frames.RemoveAt(cutsceneFrame.FrameIndex);
                // Removing the control at FrameIndex relies on child position matching FrameIndex.
                this.flowLayoutPanel1.Controls.RemoveAt(cutsceneFrame.FrameIndex);


                // Update all the frame indices.
                foreach (CutsceneFrame controlCutsceneFrame in this.flowLayoutPanel1.Controls)
                {
                    // Deleting index 1 of [A,B,C] shifts C from 2 to 1. Lower indices stay the
                    // same, and every preview is redrawn.
                    if (controlCutsceneFrame.FrameIndex > cutsceneFrame.FrameIndex)
                    {
                        controlCutsceneFrame.FrameIndex--;
                    }

                    controlCutsceneFrame.Refresh();
                }

                RaiseSceneModified();
            }
        }

        private void panel1_Click(object sender, EventArgs e)
        {
            RaiseSceneClicked();
        }

        private void sceneLabel_Click(object sender, EventArgs e)
        {
            RaiseSceneClicked();
        }

        private void flowLayoutPanel1_Click(object sender, EventArgs e)
        {
            RaiseSceneClicked();
        }

        private void panel2_Click(object sender, EventArgs e)
        {
            RaiseSceneClicked();
        }

        private void flowLayoutPanel1_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CutsceneFrame)))
            {
                CutsceneFrame ctrl = e.Data.GetData(typeof(CutsceneFrame)) as CutsceneFrame;

                // Ensure frame is from same parent.
                if (ctrl.Parent != sender)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = DragDropEffects.All;
            }
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            RaiseSceneMoveUp();
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            RaiseSceneMoveDown();
        }

        private void deleteSceneButton_Click(object sender, EventArgs e)
        {
            // SceneClicked is raised first so subscribers select this scene before they handle the
            // delete request.
            RaiseSceneClicked();
            RaiseDeleteSceneClicked();
        }

        private void flowLayoutPanel1_Scroll(object sender, ScrollEventArgs e)
        {
            // Each OpenGL preview is redrawn after scrolling.
            foreach (CutsceneFrame controlCutsceneFrame in this.flowLayoutPanel1.Controls)
            {
                controlCutsceneFrame.Refresh();
            }
        }
    }
}
