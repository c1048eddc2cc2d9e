namespace ST3LE
{
    partial class CutsceneFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.frameLengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.deleteFrameButton = new System.Windows.Forms.Button();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.openGLcontrol = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
            ((System.ComponentModel.ISupportInitialize)(this.frameLengthNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // frameLengthNumericUpDown
            // 
            this.frameLengthNumericUpDown.Location = new System.Drawing.Point(35, 125);
            this.frameLengthNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.frameLengthNumericUpDown.Name = "frameLengthNumericUpDown";
            this.frameLengthNumericUpDown.Size = new System.Drawing.Size(76, 20);
            this.frameLengthNumericUpDown.TabIndex = 1;
            this.frameLengthNumericUpDown.ValueChanged += new System.EventHandler(this.frameLengthNumericUpDown_ValueChanged);
            // 
            // deleteFrameButton
            // 
            this.deleteFrameButton.Image = global::ST3LE.Properties.Resources.menuDelete;
            this.deleteFrameButton.Location = new System.Drawing.Point(116, 95);
            this.deleteFrameButton.Name = "deleteFrameButton";
            this.deleteFrameButton.Size = new System.Drawing.Size(23, 23);
            this.deleteFrameButton.TabIndex = 5;
            this.deleteFrameButton.UseVisualStyleBackColor = true;
            this.deleteFrameButton.Click += new System.EventHandler(this.deleteFrameButton_Click);
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoEllipsis = true;
            this.fileNameLabel.Location = new System.Drawing.Point(3, 151);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(144, 13);
            this.fileNameLabel.TabIndex = 6;
            this.fileNameLabel.Text = "filename";
            this.fileNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fileNameLabel.Click += new System.EventHandler(this.fileNameLabel_Click);
            // 
            // openGLcontrol
            // 
            this.openGLcontrol.Location = new System.Drawing.Point(12, 3);
            this.openGLcontrol.Name = "openGLcontrol";
            this.openGLcontrol.Size = new System.Drawing.Size(128, 116);
            this.openGLcontrol.TabIndex = 7;
            this.openGLcontrol.TaoAccumBits = ((byte)(0));
            this.openGLcontrol.TaoAutoFinish = false;
            this.openGLcontrol.TaoAutoMakeCurrent = true;
            this.openGLcontrol.TaoAutoSwapBuffers = true;
            this.openGLcontrol.TaoColorBits = ((byte)(32));
            this.openGLcontrol.TaoDepthBits = ((byte)(16));
            this.openGLcontrol.TaoRenderEnabled = false;
            this.openGLcontrol.TaoStencilBits = ((byte)(0));
            this.openGLcontrol.Text = "openGLWinFormsControl1";
            this.openGLcontrol.Click += new System.EventHandler(this.openGLcontrol_Click);
            this.openGLcontrol.MouseMove += new System.Windows.Forms.MouseEventHandler(this.openGLcontrol_MouseMove);
            // 
            // CutsceneFrame
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.deleteFrameButton);
            this.Controls.Add(this.frameLengthNumericUpDown);
            this.Controls.Add(this.openGLcontrol);
            this.Name = "CutsceneFrame";
            this.Size = new System.Drawing.Size(150, 169);
            ((System.ComponentModel.ISupportInitialize)(this.frameLengthNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.NumericUpDown frameLengthNumericUpDown;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button deleteFrameButton;
        private System.Windows.Forms.Label fileNameLabel;
        private Tao.Platform.Windows.Controls.OpenGLWinFormsControl openGLcontrol;
    }
}
