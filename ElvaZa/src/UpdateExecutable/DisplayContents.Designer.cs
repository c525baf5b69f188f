namespace ElvaZa
{
    partial class DisplayContents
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
            this.labelFiles = new System.Windows.Forms.Label();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeaderFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDevicePath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.labelDeleteFiles = new System.Windows.Forms.Label();
            this.listBoxDeleteFiles = new System.Windows.Forms.ListBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFiles
            // 
            this.labelFiles.AutoSize = true;
            this.labelFiles.Location = new System.Drawing.Point(12, 9);
            this.labelFiles.Name = "labelFiles";
            this.labelFiles.Size = new System.Drawing.Size(74, 13);
            this.labelFiles.TabIndex = 0;
            this.labelFiles.Text = "Files to send:";
            // 
            // listViewFiles
            // 
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFile,
            this.columnHeaderDevicePath,
            this.columnHeaderDate});
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.Location = new System.Drawing.Point(12, 27);
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.Size = new System.Drawing.Size(660, 250);
            this.listViewFiles.TabIndex = 1;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderFile
            // 
            this.columnHeaderFile.Text = "File";
            this.columnHeaderFile.Width = 260;
            // 
            // columnHeaderDevicePath
            // 
            this.columnHeaderDevicePath.Text = "Device path";
            this.columnHeaderDevicePath.Width = 230;
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.Width = 140;
            // 
            // labelDeleteFiles
            // 
            this.labelDeleteFiles.AutoSize = true;
            this.labelDeleteFiles.Location = new System.Drawing.Point(12, 286);
            this.labelDeleteFiles.Name = "labelDeleteFiles";
            this.labelDeleteFiles.Size = new System.Drawing.Size(78, 13);
            this.labelDeleteFiles.TabIndex = 2;
            this.labelDeleteFiles.Text = "Files to delete:";
            // 
            // listBoxDeleteFiles
            // 
            this.listBoxDeleteFiles.FormattingEnabled = true;
            this.listBoxDeleteFiles.HorizontalScrollbar = true;
            this.listBoxDeleteFiles.Location = new System.Drawing.Point(12, 304);
            this.listBoxDeleteFiles.Name = "listBoxDeleteFiles";
            this.listBoxDeleteFiles.Size = new System.Drawing.Size(660, 95);
            this.listBoxDeleteFiles.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(597, 410);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // DisplayContents
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(684, 447);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.listBoxDeleteFiles);
            this.Controls.Add(this.labelDeleteFiles);
            this.Controls.Add(this.listViewFiles);
            this.Controls.Add(this.labelFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayContents";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Contents";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFiles;
        private System.Windows.Forms.ListView listViewFiles;
        private System.Windows.Forms.ColumnHeader columnHeaderFile;
        private System.Windows.Forms.ColumnHeader columnHeaderDevicePath;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.Label labelDeleteFiles;
        private System.Windows.Forms.ListBox listBoxDeleteFiles;
        private System.Windows.Forms.Button buttonClose;
    }
}
