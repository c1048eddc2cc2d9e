/*
 * Window that shows an exception's source, message and stack trace in a multiline, unwrapped,
 * scrolling text box; clicking OK ends the whole application.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace ST3
{
    public class ErrorMessage : Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Button okButton;

        public ErrorMessage(string message, string source, string stackTrace)
        {
            InitializeComponent();
            // Show is non-modal, so the constructor returns while the window stays open, and the
            // text is filled in after it appears.
            this.Show();

            textBox1.Text = "An error has occurred!\r\n\r\n";
            textBox1.Text += "Source: " + source + "\r\n\n";
            textBox1.Text += "Message: " + message + "\r\n\r\n";
            textBox1.Text += "Stack Trace:\r\n" + stackTrace;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        private void reportErrorButton_Click(object sender, EventArgs e)
        {
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Exits the entire application, not just this window.
            Application.Exit();
        }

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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.Size = new System.Drawing.Size(488, 211);
            this.textBox1.TabIndex = 1;
            this.textBox1.WordWrap = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(219, 235);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // ErrorMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 270);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textBox1);
            this.Name = "ErrorMessage";
            this.Text = "StarTropics III Error Message";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
