/*
 * Edits one cutscene as a vertical list of CutsceneScene controls, one per scene in
 * Game.cutscenes[CutsceneIndex].scenes. Panel position, list position and each control's
 * SceneIndex are kept equal: adding, moving and deleting change all three together, then refresh
 * the controls' movers. Clicking a control highlights it and hands its Scene to the property grid
 * and sprites form. Edits set modified, which Save clears after the cutscene saves itself.
 */
namespace ST3LE
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using ST3;

	public class CutsceneTab : EditorTab
	{
		/// <summary>
		/// Bar selectors for ShowScrollBar; any value other than SB_VERT acts on the horizontal
		/// bar.
		/// </summary>
		private const int SB_HORZ = 0x0;
		private const int SB_VERT = 0x1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

		// user32's ShowScrollBar, done through the control's scroll properties: user32 is not there under Mono.
		static int ShowScrollBar(IntPtr hWnd, int bar, bool show) { ScrollableControl c = (ScrollableControl)Control.FromHandle(hWnd); (bar == SB_VERT ? (ScrollProperties)c.VerticalScroll : c.HorizontalScroll).Visible = show; return 1; }
		
		public int CutsceneIndex;
		/// <summary>
		/// Control currently drawn with a FixedSingle border, or null when none is selected.
		/// </summary>
		public CutsceneScene LastSelected;
		private System.Windows.Forms.Button addSceneButton;
		private System.Windows.Forms.Button addChapterInfoButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds controls in list order so control i shows scene i; movers are refreshed only
		/// after the loop, once every control is in the panel.
		/// </summary>
		public CutsceneTab(string name, int cutsceneIndex) : base()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			this.name = name;
			CutsceneIndex = cutsceneIndex;


			for (int i = 0; i < Game.cutscenes[CutsceneIndex].scenes.Count; i++)
				AddNew(i);
				
			foreach (CutsceneScene scene in flowLayoutPanel1.Controls)
				scene.UpdateMovers();
		}

		private void cutscene_SceneModified(object sender, System.EventArgs e)
		{
			modified = true;
		}

		/// <summary>
		/// Clicking the already selected control does nothing; otherwise the border moves to it and
		/// the PropertyGrid receives the stored Scene object itself, so grid edits act on the game
		/// data.
		/// </summary>
		private void cutscene_SceneClicked(object sender, System.EventArgs e)
		{
			CutsceneScene scene = (sender as CutsceneScene);
			if (scene == LastSelected)
				return;
				
			if (LastSelected != null)
				LastSelected.BorderStyle = BorderStyle.None;	
					
			scene.BorderStyle = BorderStyle.FixedSingle;
			LastSelected = scene;
			
			LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject = Game.cutscenes[scene.CutsceneIndex].scenes[scene.SceneIndex];
			LevelEditorInfo.spritesForm.SceneHasBeenClickedOn(scene);
		}
		
		/// <summary>
		/// Needs a SceneIndex of at least 1. Example: moving index 2 up puts the Scene at list
		/// index 1, sets this control to 1 and the control at panel position 1 to 2, then
		/// SetChildIndex places this control at position 1.
		/// </summary>
		private void cutscene_SceneMoveUp(object sender, System.EventArgs e)
		{
			CutsceneScene scene = (sender as CutsceneScene);
			int index = scene.SceneIndex;

			Scene cutsceneScene = Game.cutscenes[CutsceneIndex].scenes[index];
			Game.cutscenes[CutsceneIndex].scenes.RemoveAt(index);
			Game.cutscenes[CutsceneIndex].scenes.Insert(index - 1, cutsceneScene);

			// The neighbour is read by position before SetChildIndex, while position index - 1
			// still holds it.
			scene.SceneIndex--;
			((CutsceneScene)flowLayoutPanel1.Controls[index - 1]).SceneIndex++;
			
			flowLayoutPanel1.Controls.SetChildIndex(scene, scene.SceneIndex);

			foreach (CutsceneScene control in flowLayoutPanel1.Controls)
				control.UpdateMovers();
				
			modified = true;
		}
		
		/// <summary>
		/// Mirror of the move up, needing a SceneIndex below the last index: the Scene and this
		/// control go one place down and the control that was below takes the old index.
		/// </summary>
		private void cutscene_SceneMoveDown(object sender, System.EventArgs e)
		{
			CutsceneScene scene = (sender as CutsceneScene);
			int index = scene.SceneIndex;

			Scene cutsceneScene = Game.cutscenes[CutsceneIndex].scenes[index];
			Game.cutscenes[CutsceneIndex].scenes.RemoveAt(index);
			Game.cutscenes[CutsceneIndex].scenes.Insert(index + 1, cutsceneScene);

			scene.SceneIndex++;
			((CutsceneScene)flowLayoutPanel1.Controls[index + 1]).SceneIndex--;
			
			flowLayoutPanel1.Controls.SetChildIndex(scene, scene.SceneIndex);

			foreach (CutsceneScene control in flowLayoutPanel1.Controls)
				control.UpdateMovers();
			
			modified = true;
		}
		
		public override void Save()
		{
			Game.cutscenes[CutsceneIndex].Save();
			modified = false;
		}
		
		public override void Revert()
		{
			Game.cutscenes[CutsceneIndex].Revert();
		}
		
		/// <summary>
		/// Creates the control for one scene, sized as the resize handlers size it, and hooks its
		/// events; callers refresh movers afterwards.
		/// </summary>
		private void AddNew(int index)
		{
			CutsceneScene scene = new CutsceneScene(CutsceneIndex, index);
			scene.Width = this.Size.Width - 35;
			flowLayoutPanel1.Controls.Add(scene);
			scene.SceneClicked += new EventHandler(cutscene_SceneClicked);
			scene.SceneModified += new System.EventHandler(cutscene_SceneModified);
			scene.DeleteSceneClicked += new EventHandler(cutscene_DeleteSceneClicked);
			scene.SceneMoveUp += new EventHandler(cutscene_SceneMoveUp);
			scene.SceneMoveDown += new EventHandler(cutscene_SceneMoveDown);
		}

		/// <summary>
		/// Appends a new Scene and its control. The new last control and the one before it get
		/// their movers refreshed, since the latter is no longer at the end; the check skips that
		/// when the new scene is the only one.
		/// </summary>
		private void AddCutsceneScene(Scene.SceneType sceneType)
		{
			Scene scene = new Scene();
			scene.sceneType = sceneType;
			Game.cutscenes[CutsceneIndex].scenes.Add(scene);

			AddNew(Game.cutscenes[CutsceneIndex].scenes.Count - 1);
			((CutsceneScene)flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 1]).UpdateMovers();
			if (flowLayoutPanel1.Controls.Count - 2 >= 0)
				((CutsceneScene)flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 2]).UpdateMovers();
				
			modified = true;
		}

		private void addSceneButton_Click(object sender, System.EventArgs e)
		{
			AddCutsceneScene(Scene.SceneType.Standard);
		}

		private void addChapterInfoButton_Click(object sender, System.EventArgs e)
		{
			AddCutsceneScene(Scene.SceneType.Chapter);
		}

		/// <summary>
		/// After confirmation the Scene and the control at SceneIndex are removed and every later
		/// control shifts down one. Example: deleting index 1 of four turns indices 2 and 3 into 1
		/// and 2; the removed control keeps its index for the comparison and is no longer in the
		/// panel to be changed.
		/// </summary>
		private void cutscene_DeleteSceneClicked(object sender, System.EventArgs e)
		{
			CutsceneScene scene = (sender as CutsceneScene);
			if (MessageBox.Show("Are you sure you want to delete this scene?", "StarTropics III Level Editor",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
			{
				Game.cutscenes[CutsceneIndex].scenes.RemoveAt(scene.SceneIndex);
				flowLayoutPanel1.Controls.RemoveAt(scene.SceneIndex);
				
				foreach (CutsceneScene ctrl in flowLayoutPanel1.Controls)
				{
					if (ctrl.SceneIndex > scene.SceneIndex)
						ctrl.SceneIndex--;
					
					ctrl.UpdateMovers();
				}

				// The deleted scene was the one selected (deleting clicks it first): nothing is now.
				LastSelected = null;
				LevelEditorInfo.roomPropertiesForm.propertyGrid1.SelectedObject = null;
				LevelEditorInfo.spritesForm.ResetDialog();
				
				modified = true;
			}
		}

		private void flowLayoutPanel1_SizeChanged(object sender, System.EventArgs e)
		{
			foreach (Control control in flowLayoutPanel1.Controls)
				control.Width = this.Size.Width - 35;
		}

		/// <summary>
		/// Hides the horizontal bar each time a control joins the panel.
		/// </summary>
		private void flowLayoutPanel1_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			ShowScrollBar(this.flowLayoutPanel1.Handle, SB_HORZ, false);
		}
		
		private void flowLayoutPanel1_Resize(object sender, System.EventArgs e)
		{			
			// Layout is suspended so the width changes are laid out once on ResumeLayout.
			this.SuspendLayout();
			
			foreach (Control control in flowLayoutPanel1.Controls)
				control.Width = this.Size.Width - 35;
						
			ShowScrollBar(this.flowLayoutPanel1.Handle, SB_HORZ, false);
			
			this.ResumeLayout();
		}

		private void flowLayoutPanel1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			foreach (CutsceneScene scene in flowLayoutPanel1.Controls) // fix graphic artifacts from scrolling
				scene.Invalidate(true);
		}


		#region Disposing

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.addSceneButton = new System.Windows.Forms.Button();
            this.addChapterInfoButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(506, 382);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayoutPanel1_Scroll);
            this.flowLayoutPanel1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.flowLayoutPanel1_ControlAdded);
            this.flowLayoutPanel1.Resize += new System.EventHandler(this.flowLayoutPanel1_Resize);
            // 
            // addSceneButton
            // 
            this.addSceneButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addSceneButton.Location = new System.Drawing.Point(132, 391);
            this.addSceneButton.Name = "addSceneButton";
            this.addSceneButton.Size = new System.Drawing.Size(100, 23);
            this.addSceneButton.TabIndex = 2;
            this.addSceneButton.Text = "Add Scene";
            this.addSceneButton.UseVisualStyleBackColor = true;
            this.addSceneButton.Click += new System.EventHandler(this.addSceneButton_Click);
            // 
            // addChapterInfoButton
            // 
            this.addChapterInfoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addChapterInfoButton.Location = new System.Drawing.Point(288, 391);
            this.addChapterInfoButton.Name = "addChapterInfoButton";
            this.addChapterInfoButton.Size = new System.Drawing.Size(100, 23);
            this.addChapterInfoButton.TabIndex = 3;
            this.addChapterInfoButton.Text = "Add Chapter Intro";
            this.addChapterInfoButton.UseVisualStyleBackColor = true;
            this.addChapterInfoButton.Click += new System.EventHandler(this.addChapterInfoButton_Click);
            // 
            // CutsceneTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addChapterInfoButton);
            this.Controls.Add(this.addSceneButton);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "CutsceneTab";
            this.Size = new System.Drawing.Size(515, 430);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
