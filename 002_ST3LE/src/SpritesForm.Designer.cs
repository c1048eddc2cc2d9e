namespace ST3LE
{
    partial class SpritesForm
    {
        /// <summary>Size of the buffer that OpenGL fills with hit records when a palette is clicked.</summary>
        private const int BufferSize = 512;

        /// <summary>Set while the trigger controls are filled from data, so that is no edit.</summary>
        private bool InitializingTab = false;

        /// <summary>Index of the grid row last removed; the trigger with that index goes with it.</summary>
        private int deletedRowIndex;

        /// <summary>The area trigger entries of the overworld and village item palettes.</summary>
        private ST3.AreaTrigger overworldAreaTrigger;
        private ST3.AreaTrigger villageAreaTrigger;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.objectsTabPage = new System.Windows.Forms.TabPage();
            this.objectsOpenGL = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
            this.itemsTabPage = new System.Windows.Forms.TabPage();
            this.itemsOpenGL = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
            this.enemiesTabPage = new System.Windows.Forms.TabPage();
            this.triggersTabPage = new System.Windows.Forms.TabPage();
            this.triggersPanel = new System.Windows.Forms.Panel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.triggerNameLabel = new System.Windows.Forms.Label();
            this.triggerNameValueLabel = new System.Windows.Forms.Label();
            this.triggerComboBox = new System.Windows.Forms.ComboBox();
            this.startOverButton = new System.Windows.Forms.Button();
            this.triggerGridPanel = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.areaTriggerPanel = new System.Windows.Forms.Panel();
            this.triggerTypePanel = new System.Windows.Forms.Panel();
            this.continueRadioButton = new System.Windows.Forms.RadioButton();
            this.areaRadioButton = new System.Windows.Forms.RadioButton();
            this.cutsceneRadioButton = new System.Windows.Forms.RadioButton();
            this.areaNameLabel = new System.Windows.Forms.Label();
            this.areaComboBox = new System.Windows.Forms.ComboBox();
            this.destinationLabel = new System.Windows.Forms.Label();
            this.destinationTriggerComboBox = new System.Windows.Forms.ComboBox();
            this.cutsceneNameLabel = new System.Windows.Forms.Label();
            this.cutsceneComboBox = new System.Windows.Forms.ComboBox();
            this.dialogTabPage = new System.Windows.Forms.TabPage();
            this.dialogOpenGL = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
            this.chapterInfoOpenGL = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.objectsTabPage);
            this.tabControl.Controls.Add(this.itemsTabPage);
            this.tabControl.Controls.Add(this.enemiesTabPage);
            this.tabControl.Controls.Add(this.triggersTabPage);
            this.tabControl.Controls.Add(this.dialogTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // objectsTabPage, itemsTabPage, enemiesTabPage: the palettes, all of one size, since
            // picking and the projection use objectsOpenGL's size for each of them
            // 
            this.objectsTabPage.AutoScroll = true;
            this.objectsTabPage.Controls.Add(this.objectsOpenGL);
            this.objectsTabPage.Text = "Objects";
            this.objectsOpenGL.Location = new System.Drawing.Point(0, 0);
            this.objectsOpenGL.Name = "objectsOpenGL";
            this.objectsOpenGL.Size = new System.Drawing.Size(388, 620);
            this.itemsTabPage.AutoScroll = true;
            this.itemsTabPage.Controls.Add(this.itemsOpenGL);
            this.itemsTabPage.Text = "Items/Special Objects";
            this.itemsOpenGL.Location = new System.Drawing.Point(0, 0);
            this.itemsOpenGL.Name = "itemsOpenGL";
            this.itemsOpenGL.Size = new System.Drawing.Size(388, 620);
            this.enemiesTabPage.AutoScroll = true;
            this.enemiesTabPage.Controls.Add(this.enemiesOpenGL);
            this.enemiesTabPage.Text = "Enemies";
            this.enemiesOpenGL.Location = new System.Drawing.Point(0, 0);
            this.enemiesOpenGL.Name = "enemiesOpenGL";
            this.enemiesOpenGL.Size = new System.Drawing.Size(388, 620);
            // 
            // triggersTabPage
            // 
            this.triggersTabPage.Controls.Add(this.triggersPanel);
            this.triggersTabPage.Text = "Triggers";
            this.triggersPanel.Controls.Add(this.messageLabel);
            this.triggersPanel.Controls.Add(this.triggerNameLabel);
            this.triggersPanel.Controls.Add(this.triggerNameValueLabel);
            this.triggersPanel.Controls.Add(this.triggerComboBox);
            this.triggersPanel.Controls.Add(this.startOverButton);
            this.triggersPanel.Controls.Add(this.triggerGridPanel);
            this.triggersPanel.Controls.Add(this.areaTriggerPanel);
            this.triggersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.triggersPanel.Name = "triggersPanel";
            this.messageLabel.Location = new System.Drawing.Point(8, 8);
            this.messageLabel.Size = new System.Drawing.Size(380, 32);
            this.triggerNameLabel.AutoSize = true;
            this.triggerNameLabel.Location = new System.Drawing.Point(8, 44);
            this.triggerNameLabel.Text = "Trigger Name:";
            this.triggerNameValueLabel.Location = new System.Drawing.Point(100, 44);
            this.triggerNameValueLabel.Size = new System.Drawing.Size(280, 16);
            this.triggerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.triggerComboBox.Location = new System.Drawing.Point(8, 66);
            this.triggerComboBox.Size = new System.Drawing.Size(250, 21);
            this.triggerComboBox.SelectedIndexChanged += new System.EventHandler(this.triggerComboBox_SelectedIndexChanged);
            this.startOverButton.Location = new System.Drawing.Point(266, 65);
            this.startOverButton.Size = new System.Drawing.Size(90, 23);
            this.startOverButton.Text = "Start Over";
            this.startOverButton.Click += new System.EventHandler(this.startOver_Click);
            // 
            // triggerGridPanel: one row a trigger of the room, in the order of its trigger list
            // 
            this.triggerGridPanel.Controls.Add(this.dataGridView1);
            this.triggerGridPanel.Location = new System.Drawing.Point(8, 96);
            this.triggerGridPanel.Size = new System.Drawing.Size(388, 300);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Columns.Add("triggerType", "Type");
            this.dataGridView1.Columns.Add("triggerStepNumber", "Step");
            this.dataGridView1.Columns.Add("triggerSwitchNumber", "Switch");
            this.dataGridView1.Columns.Add("triggerObject", "Object");
            this.dataGridView1.Columns.Add("triggerObjectNumber", "Object #");
            this.dataGridView1.Columns.Add("triggerEnemyNumber", "Enemy #");
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 24;
            this.dataGridView1.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_UserDeletedRow);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            // 
            // areaTriggerPanel: where an area trigger or the end of a cutscene leads. The
            // continue button sits left of the panel's edge, where ResetTrigger moves it out of view.
            // 
            this.areaTriggerPanel.Controls.Add(this.triggerTypePanel);
            this.areaTriggerPanel.Controls.Add(this.areaNameLabel);
            this.areaTriggerPanel.Controls.Add(this.areaComboBox);
            this.areaTriggerPanel.Controls.Add(this.destinationLabel);
            this.areaTriggerPanel.Controls.Add(this.destinationTriggerComboBox);
            this.areaTriggerPanel.Controls.Add(this.cutsceneNameLabel);
            this.areaTriggerPanel.Controls.Add(this.cutsceneComboBox);
            this.areaTriggerPanel.Location = new System.Drawing.Point(8, 96);
            this.areaTriggerPanel.Size = new System.Drawing.Size(388, 100);
            this.triggerTypePanel.Controls.Add(this.continueRadioButton);
            this.triggerTypePanel.Controls.Add(this.areaRadioButton);
            this.triggerTypePanel.Controls.Add(this.cutsceneRadioButton);
            this.triggerTypePanel.Location = new System.Drawing.Point(-60, 0);
            this.triggerTypePanel.Size = new System.Drawing.Size(300, 24);
            this.continueRadioButton.Location = new System.Drawing.Point(0, 2);
            this.continueRadioButton.Size = new System.Drawing.Size(72, 20);
            this.continueRadioButton.Text = "Continue";
            this.continueRadioButton.CheckedChanged += new System.EventHandler(this.areaTriggerTypeRadioButton_CheckedChanged);
            this.areaRadioButton.Location = new System.Drawing.Point(72, 2);
            this.areaRadioButton.Size = new System.Drawing.Size(60, 20);
            this.areaRadioButton.Text = "Area";
            this.areaRadioButton.CheckedChanged += new System.EventHandler(this.areaTriggerTypeRadioButton_CheckedChanged);
            this.cutsceneRadioButton.Location = new System.Drawing.Point(132, 2);
            this.cutsceneRadioButton.Size = new System.Drawing.Size(80, 20);
            this.cutsceneRadioButton.Text = "Cutscene";
            this.cutsceneRadioButton.CheckedChanged += new System.EventHandler(this.areaTriggerTypeRadioButton_CheckedChanged);
            // The combo boxes act on the user's choice only (SelectionChangeCommitted), not on
            // the selections made while they are filled.
            this.areaNameLabel.AutoSize = true;
            this.areaNameLabel.Location = new System.Drawing.Point(12, 34);
            this.areaNameLabel.Text = "Area:";
            this.areaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.areaComboBox.Location = new System.Drawing.Point(110, 30);
            this.areaComboBox.Size = new System.Drawing.Size(200, 21);
            this.areaComboBox.SelectionChangeCommitted += new System.EventHandler(this.areaComboBox_SelectedIndexChanged);
            this.destinationLabel.AutoSize = true;
            this.destinationLabel.Location = new System.Drawing.Point(12, 62);
            this.destinationLabel.Text = "Destination:";
            this.destinationTriggerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.destinationTriggerComboBox.Location = new System.Drawing.Point(110, 58);
            this.destinationTriggerComboBox.Size = new System.Drawing.Size(200, 21);
            this.destinationTriggerComboBox.SelectionChangeCommitted += new System.EventHandler(this.destinationTriggerComboBox_SelectedIndexChanged);
            this.cutsceneNameLabel.AutoSize = true;
            this.cutsceneNameLabel.Location = new System.Drawing.Point(12, 34);
            this.cutsceneNameLabel.Text = "Cutscene:";
            this.cutsceneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cutsceneComboBox.Location = new System.Drawing.Point(110, 30);
            this.cutsceneComboBox.Size = new System.Drawing.Size(200, 21);
            this.cutsceneComboBox.SelectionChangeCommitted += new System.EventHandler(this.cutsceneComboBox_SelectedIndexChanged);
            // 
            // dialogTabPage: the dialogue picked in a village room or a cutscene scene, or a
            // scene's chapter intro
            // 
            this.dialogTabPage.AutoScroll = true;
            this.dialogTabPage.Controls.Add(this.dialogOpenGL);
            this.dialogTabPage.Controls.Add(this.chapterInfoOpenGL);
            this.dialogTabPage.Text = "Dialog";
            this.dialogOpenGL.Location = new System.Drawing.Point(0, 0);
            this.dialogOpenGL.Name = "dialogOpenGL";
            this.dialogOpenGL.Size = new System.Drawing.Size(512, 448);
            this.chapterInfoOpenGL.Location = new System.Drawing.Point(0, 0);
            this.chapterInfoOpenGL.Name = "chapterInfoOpenGL";
            this.chapterInfoOpenGL.Size = new System.Drawing.Size(512, 448);
            this.chapterInfoOpenGL.Visible = false;
            // 
            // SpritesForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 600);
            this.Controls.Add(this.tabControl);
            this.Name = "SpritesForm";
            this.Text = "Sprites";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage objectsTabPage;
        private System.Windows.Forms.TabPage itemsTabPage;
        private System.Windows.Forms.TabPage enemiesTabPage;
        private System.Windows.Forms.TabPage triggersTabPage;
        private System.Windows.Forms.TabPage dialogTabPage;
        public Tao.Platform.Windows.Controls.OpenGLWinFormsControl objectsOpenGL;
        public Tao.Platform.Windows.Controls.OpenGLWinFormsControl itemsOpenGL;
        public Tao.Platform.Windows.Controls.OpenGLWinFormsControl dialogOpenGL;
        public Tao.Platform.Windows.Controls.OpenGLWinFormsControl chapterInfoOpenGL;
        private System.Windows.Forms.Panel triggersPanel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label triggerNameLabel;
        private System.Windows.Forms.Label triggerNameValueLabel;
        public System.Windows.Forms.ComboBox triggerComboBox;
        private System.Windows.Forms.Button startOverButton;
        private System.Windows.Forms.Panel triggerGridPanel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel areaTriggerPanel;
        private System.Windows.Forms.Panel triggerTypePanel;
        private System.Windows.Forms.RadioButton continueRadioButton;
        private System.Windows.Forms.RadioButton areaRadioButton;
        private System.Windows.Forms.RadioButton cutsceneRadioButton;
        private System.Windows.Forms.Label areaNameLabel;
        private System.Windows.Forms.ComboBox areaComboBox;
        private System.Windows.Forms.Label destinationLabel;
        private System.Windows.Forms.ComboBox destinationTriggerComboBox;
        private System.Windows.Forms.Label cutsceneNameLabel;
        private System.Windows.Forms.ComboBox cutsceneComboBox;
    }
}
