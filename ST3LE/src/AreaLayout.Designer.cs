namespace ST3LE
{
    partial class AreaLayout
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.HscrollBarPanel = new System.Windows.Forms.Panel();
            this.VscrollBarPanel = new System.Windows.Forms.Panel();
            this.mapGrid = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelContainer, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1016, 734);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(724, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(289, 728);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.HscrollBarPanel);
            this.panelContainer.Controls.Add(this.VscrollBarPanel);
            this.panelContainer.Controls.Add(this.mapGrid);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(3, 3);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(715, 728);
            this.panelContainer.TabIndex = 0;
            // 
            // HscrollBarPanel
            // 
            this.HscrollBarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HscrollBarPanel.Location = new System.Drawing.Point(0, 711);
            this.HscrollBarPanel.Name = "HscrollBarPanel";
            this.HscrollBarPanel.Size = new System.Drawing.Size(698, 17);
            this.HscrollBarPanel.TabIndex = 2;
            // 
            // VscrollBarPanel
            // 
            this.VscrollBarPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.VscrollBarPanel.Location = new System.Drawing.Point(698, 0);
            this.VscrollBarPanel.Name = "VscrollBarPanel";
            this.VscrollBarPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 17);
            this.VscrollBarPanel.Size = new System.Drawing.Size(17, 728);
            this.VscrollBarPanel.TabIndex = 1;
            // 
            // mapGrid
            // 
            this.mapGrid.BackColor = System.Drawing.Color.White;
            this.mapGrid.Location = new System.Drawing.Point(0, 0);
            this.mapGrid.Name = "mapGrid";
            this.mapGrid.Size = new System.Drawing.Size(6400, 4600);
            this.mapGrid.TabIndex = 0;
            // 
            // AreaLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(926, 501);
            this.Name = "AreaLayout";
            this.Text = "StarTropics III - Area Layout";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AreaLayout_FormClosed);
            this.Resize += new System.EventHandler(this.scrollBar_ValueChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel VscrollBarPanel;
        private System.Windows.Forms.Panel mapGrid;
        private System.Windows.Forms.Panel HscrollBarPanel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
