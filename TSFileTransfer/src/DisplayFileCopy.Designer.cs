namespace TSFileTransfer
{
    partial class DisplayFileCopy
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
            this.labelCopying = new System.Windows.Forms.Label();
            this.labelSourceFile = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelDestFile = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelCopying
            // 
            this.labelCopying.AutoSize = true;
            this.labelCopying.Location = new System.Drawing.Point(12, 9);
            this.labelCopying.Name = "labelCopying";
            this.labelCopying.Size = new System.Drawing.Size(46, 13);
            this.labelCopying.TabIndex = 0;
            this.labelCopying.Text = "Copying";
            // 
            // labelSourceFile
            // 
            this.labelSourceFile.AutoEllipsis = true;
            this.labelSourceFile.Location = new System.Drawing.Point(12, 31);
            this.labelSourceFile.Name = "labelSourceFile";
            this.labelSourceFile.Size = new System.Drawing.Size(440, 13);
            this.labelSourceFile.TabIndex = 1;
            this.labelSourceFile.Text = "Source File";
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(12, 53);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(20, 13);
            this.labelTo.TabIndex = 2;
            this.labelTo.Text = "To";
            // 
            // labelDestFile
            // 
            this.labelDestFile.AutoEllipsis = true;
            this.labelDestFile.Location = new System.Drawing.Point(12, 75);
            this.labelDestFile.Name = "labelDestFile";
            this.labelDestFile.Size = new System.Drawing.Size(440, 13);
            this.labelDestFile.TabIndex = 3;
            this.labelDestFile.Text = "Dest File";
            // 
            // DisplayFileCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 101);
            this.Controls.Add(this.labelDestFile);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.labelSourceFile);
            this.Controls.Add(this.labelCopying);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayFileCopy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Copying Files";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCopying;
        public System.Windows.Forms.Label labelSourceFile;
        private System.Windows.Forms.Label labelTo;
        public System.Windows.Forms.Label labelDestFile;
    }
}
