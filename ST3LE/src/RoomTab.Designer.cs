namespace ST3LE
{
    partial class RoomTab
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.roomOpenGL = new Tao.Platform.Windows.Controls.OpenGLWinFormsControl();
            this.roomPanel = new System.Windows.Forms.Panel();
            this.bottomBlackBar = new System.Windows.Forms.PictureBox();
            this.bottom = new System.Windows.Forms.PictureBox();
            this.dungeonButton = new System.Windows.Forms.PictureBox();
            this.roomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomBlackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dungeonButton)).BeginInit();
            this.SuspendLayout();
            // 
            // roomOpenGL
            // 
            this.roomOpenGL.Location = new System.Drawing.Point(0, 0);
            this.roomOpenGL.Name = "roomOpenGL";
            this.roomOpenGL.Size = new System.Drawing.Size(1024, 367);
            this.roomOpenGL.TabIndex = 2;
            this.roomOpenGL.TaoAccumBits = ((byte)(0));
            this.roomOpenGL.TaoAutoFinish = false;
            this.roomOpenGL.TaoAutoMakeCurrent = true;
            this.roomOpenGL.TaoAutoSwapBuffers = true;
            this.roomOpenGL.TaoColorBits = ((byte)(32));
            this.roomOpenGL.TaoDepthBits = ((byte)(16));
            this.roomOpenGL.TaoRenderEnabled = false;
            this.roomOpenGL.TaoStencilBits = ((byte)(0));
            this.roomOpenGL.Text = "roomOpenGL";
            this.roomOpenGL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.roomOpenGL_MouseMove);
            this.roomOpenGL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.roomOpenGL_MouseDown);
            this.roomOpenGL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.roomOpenGL_MouseUp);
            // 
            // roomPanel
            // 
            this.roomPanel.Controls.Add(this.bottomBlackBar);
            this.roomPanel.Controls.Add(this.roomOpenGL);
            this.roomPanel.Controls.Add(this.bottom);
            this.roomPanel.Location = new System.Drawing.Point(6, 40);
            this.roomPanel.MaximumSize = new System.Drawing.Size(512, 480);
            this.roomPanel.MinimumSize = new System.Drawing.Size(512, 480);
            this.roomPanel.Name = "roomPanel";
            this.roomPanel.Size = new System.Drawing.Size(512, 480);
            this.roomPanel.TabIndex = 10;
            this.roomPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.roomPanel_Scroll);
            // 
            // bottomBlackBar
            // 
            this.bottomBlackBar.BackColor = System.Drawing.Color.Black;
            this.bottomBlackBar.Location = new System.Drawing.Point(0, 447);
            this.bottomBlackBar.Name = "bottomBlackBar";
            this.bottomBlackBar.Size = new System.Drawing.Size(1025, 16);
            this.bottomBlackBar.TabIndex = 3;
            this.bottomBlackBar.TabStop = false;
            // 
            // bottom
            // 
            this.bottom.Image = global::ST3LE.Properties.Resources.bottom;
            this.bottom.Location = new System.Drawing.Point(0, 367);
            this.bottom.Name = "bottom";
            this.bottom.Size = new System.Drawing.Size(1025, 96);
            this.bottom.TabIndex = 0;
            this.bottom.TabStop = false;
            // 
            // dungeonButton
            // 
            this.dungeonButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dungeonButton.Image = global::ST3LE.Properties.Resources.dungeonButton;
            this.dungeonButton.Location = new System.Drawing.Point(178, 4);
            this.dungeonButton.Name = "dungeonButton";
            this.dungeonButton.Size = new System.Drawing.Size(143, 34);
            this.dungeonButton.TabIndex = 9;
            this.dungeonButton.TabStop = false;
            this.dungeonButton.Click += new System.EventHandler(this.dungeonButton_Click);
            // 
            // RoomTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.roomPanel);
            this.Controls.Add(this.dungeonButton);
            this.DoubleBuffered = true;
            this.Name = "RoomTab";
            this.Size = new System.Drawing.Size(531, 538);
            this.roomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomBlackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dungeonButton)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox dungeonButton;
        private System.Windows.Forms.PictureBox bottom;
        public Tao.Platform.Windows.Controls.OpenGLWinFormsControl roomOpenGL;
        private System.Windows.Forms.PictureBox bottomBlackBar;
        private System.Windows.Forms.Panel roomPanel;
    }
}
