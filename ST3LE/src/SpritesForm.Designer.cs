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
            this.dialogEditPanel = new System.Windows.Forms.Panel();
            this.dialogPageLabel = new System.Windows.Forms.Label();
            this.previousPageButton = new System.Windows.Forms.Button();
            this.nextPageButton = new System.Windows.Forms.Button();
            this.addPageButton = new System.Windows.Forms.Button();
            this.deletePageButton = new System.Windows.Forms.Button();
            this.chapterTitleLabel = new System.Windows.Forms.Label();
            this.chapterTitleTextBox = new System.Windows.Forms.TextBox();
            this.borderCheckBox = new System.Windows.Forms.CheckBox();
            this.numberOfLinesLabel = new System.Windows.Forms.Label();
            this.numberOfLinesUpDown = new System.Windows.Forms.NumericUpDown();
            this.speechTypeLabel = new System.Windows.Forms.Label();
            this.speechTypeComboBox = new System.Windows.Forms.ComboBox();
            this.questionCheckBox = new System.Windows.Forms.CheckBox();
            this.answersLabel = new System.Windows.Forms.Label();
            this.answer1UpDown = new System.Windows.Forms.NumericUpDown();
            this.answer2UpDown = new System.Windows.Forms.NumericUpDown();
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
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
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
            this.dialogTabPage.Controls.Add(this.dialogEditPanel);
            this.dialogTabPage.Controls.Add(this.dialogOpenGL);
            this.dialogTabPage.Controls.Add(this.chapterInfoOpenGL);
            this.dialogTabPage.Text = "Dialog";
            // The previews are as large as the game's screen (512 x 464), below the edit panel.
            this.dialogOpenGL.Location = new System.Drawing.Point(0, 196);
            this.dialogOpenGL.Name = "dialogOpenGL";
            this.dialogOpenGL.Size = new System.Drawing.Size(512, 464);
            this.chapterInfoOpenGL.Location = new System.Drawing.Point(0, 196);
            this.chapterInfoOpenGL.Name = "chapterInfoOpenGL";
            this.chapterInfoOpenGL.Size = new System.Drawing.Size(512, 464);
            // 
            // dialogEditPanel: the page shown (a dialogue has pages, which the game shows in turn)
            // and its lines, border, question and speech type; for a chapter intro, its title
            // and four summary lines
            // 
            this.dialogEditPanel.Location = new System.Drawing.Point(0, 0);
            this.dialogEditPanel.Size = new System.Drawing.Size(400, 196);
            this.dialogPageLabel.Location = new System.Drawing.Point(8, 9);
            this.dialogPageLabel.Size = new System.Drawing.Size(90, 16);
            this.previousPageButton.Location = new System.Drawing.Point(100, 5);
            this.previousPageButton.Size = new System.Drawing.Size(30, 23);
            this.previousPageButton.Text = "<";
            this.previousPageButton.Click += new System.EventHandler(this.previousPageButton_Click);
            this.nextPageButton.Location = new System.Drawing.Point(132, 5);
            this.nextPageButton.Size = new System.Drawing.Size(30, 23);
            this.nextPageButton.Text = ">";
            this.nextPageButton.Click += new System.EventHandler(this.nextPageButton_Click);
            this.addPageButton.Location = new System.Drawing.Point(170, 5);
            this.addPageButton.Size = new System.Drawing.Size(80, 23);
            this.addPageButton.Text = "Add Page";
            this.addPageButton.Click += new System.EventHandler(this.addPageButton_Click);
            this.deletePageButton.Location = new System.Drawing.Point(254, 5);
            this.deletePageButton.Size = new System.Drawing.Size(90, 23);
            this.deletePageButton.Text = "Delete Page";
            this.deletePageButton.Click += new System.EventHandler(this.deletePageButton_Click);
            this.chapterTitleLabel.Location = new System.Drawing.Point(8, 9);
            this.chapterTitleLabel.Size = new System.Drawing.Size(80, 16);
            this.chapterTitleLabel.Text = "Title:";
            this.chapterTitleTextBox.Location = new System.Drawing.Point(90, 6);
            this.chapterTitleTextBox.Size = new System.Drawing.Size(270, 20);
            this.chapterTitleTextBox.TextChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.dialogEditPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.dialogPageLabel, this.previousPageButton,
                this.nextPageButton, this.addPageButton, this.deletePageButton, this.chapterTitleLabel, this.chapterTitleTextBox });
            for (int i = 0; i < 4; i++)
            {
                this.dialogLineLabels[i] = new System.Windows.Forms.Label();
                this.dialogLineLabels[i].Location = new System.Drawing.Point(8, 37 + 26 * i);
                this.dialogLineLabels[i].Size = new System.Drawing.Size(80, 16);
                this.dialogLineTextBoxes[i] = new System.Windows.Forms.TextBox();
                this.dialogLineTextBoxes[i].Location = new System.Drawing.Point(90, 34 + 26 * i);
                this.dialogLineTextBoxes[i].Size = new System.Drawing.Size(270, 20);
                this.dialogLineTextBoxes[i].TextChanged += new System.EventHandler(this.dialogText_TextChanged);
                this.dialogEditPanel.Controls.Add(this.dialogLineLabels[i]);
                this.dialogEditPanel.Controls.Add(this.dialogLineTextBoxes[i]);
            }
            this.borderCheckBox.Location = new System.Drawing.Point(8, 140);
            this.borderCheckBox.Size = new System.Drawing.Size(70, 20);
            this.borderCheckBox.Text = "Border";
            this.borderCheckBox.CheckedChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.numberOfLinesLabel.Location = new System.Drawing.Point(80, 143);
            this.numberOfLinesLabel.Size = new System.Drawing.Size(40, 16);
            this.numberOfLinesLabel.Text = "Lines:";
            this.numberOfLinesUpDown.Location = new System.Drawing.Point(122, 140);
            this.numberOfLinesUpDown.Size = new System.Drawing.Size(40, 20);
            this.numberOfLinesUpDown.Minimum = 1;
            this.numberOfLinesUpDown.Maximum = 2;
            this.numberOfLinesUpDown.ValueChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.speechTypeLabel.Location = new System.Drawing.Point(180, 143);
            this.speechTypeLabel.Size = new System.Drawing.Size(52, 16);
            this.speechTypeLabel.Text = "Speech:";
            this.speechTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speechTypeComboBox.Location = new System.Drawing.Point(234, 140);
            this.speechTypeComboBox.Size = new System.Drawing.Size(100, 21);
            this.speechTypeComboBox.Items.AddRange(System.Enum.GetNames(typeof(ST3.ChatWindow.SpeechType)));
            this.speechTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.questionCheckBox.Location = new System.Drawing.Point(8, 168);
            this.questionCheckBox.Size = new System.Drawing.Size(80, 20);
            this.questionCheckBox.Text = "Question";
            this.questionCheckBox.CheckedChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.answersLabel.Location = new System.Drawing.Point(90, 171);
            this.answersLabel.Size = new System.Drawing.Size(140, 16);
            this.answersLabel.Text = "Answers go to pages:";
            this.answer1UpDown.Location = new System.Drawing.Point(234, 168);
            this.answer1UpDown.Size = new System.Drawing.Size(45, 20);
            this.answer1UpDown.Minimum = 1;
            this.answer1UpDown.ValueChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.answer2UpDown.Location = new System.Drawing.Point(285, 168);
            this.answer2UpDown.Size = new System.Drawing.Size(45, 20);
            this.answer2UpDown.Minimum = 1;
            this.answer2UpDown.ValueChanged += new System.EventHandler(this.dialogText_TextChanged);
            this.dialogEditPanel.Controls.AddRange(new System.Windows.Forms.Control[] { this.borderCheckBox, this.numberOfLinesLabel,
                this.numberOfLinesUpDown, this.speechTypeLabel, this.speechTypeComboBox, this.questionCheckBox, this.answersLabel,
                this.answer1UpDown, this.answer2UpDown });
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
        private System.Windows.Forms.Panel dialogEditPanel;
        private System.Windows.Forms.Label dialogPageLabel;
        private System.Windows.Forms.Button previousPageButton;
        private System.Windows.Forms.Button nextPageButton;
        private System.Windows.Forms.Button addPageButton;
        private System.Windows.Forms.Button deletePageButton;
        private System.Windows.Forms.Label chapterTitleLabel;
        private System.Windows.Forms.TextBox chapterTitleTextBox;
        /// <summary>Lines 1-3 of a page and its second answer (ChatWindowText.line), or a chapter's summary lines.</summary>
        private System.Windows.Forms.Label[] dialogLineLabels = new System.Windows.Forms.Label[4];
        private System.Windows.Forms.TextBox[] dialogLineTextBoxes = new System.Windows.Forms.TextBox[4];
        private System.Windows.Forms.CheckBox borderCheckBox;
        private System.Windows.Forms.Label numberOfLinesLabel;
        private System.Windows.Forms.NumericUpDown numberOfLinesUpDown;
        private System.Windows.Forms.Label speechTypeLabel;
        private System.Windows.Forms.ComboBox speechTypeComboBox;
        private System.Windows.Forms.CheckBox questionCheckBox;
        private System.Windows.Forms.Label answersLabel;
        private System.Windows.Forms.NumericUpDown answer1UpDown;
        private System.Windows.Forms.NumericUpDown answer2UpDown;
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
