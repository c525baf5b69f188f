namespace TSFileTransfer
{
    partial class FileTransferDialog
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
            this.labelTransferType = new System.Windows.Forms.Label();
            this.labelSourceFile = new System.Windows.Forms.Label();
            this.labelDirection = new System.Windows.Forms.Label();
            this.labelDestFile = new System.Windows.Forms.Label();
            this.labelDownloadFilesOverallProgress = new System.Windows.Forms.Label();
            this.progressBarOverallDownloadFiles = new System.Windows.Forms.ProgressBar();
            this.progressBarDownloadFiles = new System.Windows.Forms.ProgressBar();
            this.buttonStop = new System.Windows.Forms.Button();
            this.labelCurrent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelTransferType
            // 
            this.labelTransferType.AutoSize = true;
            this.labelTransferType.Location = new System.Drawing.Point(0, 0);
            this.labelTransferType.Name = "labelTransferType";
            this.labelTransferType.Size = new System.Drawing.Size(69, 13);
            this.labelTransferType.TabIndex = 0;
            this.labelTransferType.Text = "Downloading";
            // 
            // labelSourceFile
            // 
            this.labelSourceFile.AutoSize = true;
            this.labelSourceFile.Location = new System.Drawing.Point(0, 22);
            this.labelSourceFile.Name = "labelSourceFile";
            this.labelSourceFile.Size = new System.Drawing.Size(60, 13);
            this.labelSourceFile.TabIndex = 1;
            this.labelSourceFile.Text = "Source File";
            // 
            // labelDirection
            // 
            this.labelDirection.AutoSize = true;
            this.labelDirection.Location = new System.Drawing.Point(0, 44);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Size = new System.Drawing.Size(20, 13);
            this.labelDirection.TabIndex = 2;
            this.labelDirection.Text = "To";
            // 
            // labelDestFile
            // 
            this.labelDestFile.AutoSize = true;
            this.labelDestFile.Location = new System.Drawing.Point(0, 67);
            this.labelDestFile.Name = "labelDestFile";
            this.labelDestFile.Size = new System.Drawing.Size(48, 13);
            this.labelDestFile.TabIndex = 3;
            this.labelDestFile.Text = "Dest File";
            // 
            // labelDownloadFilesOverallProgress
            // 
            this.labelDownloadFilesOverallProgress.AutoSize = true;
            this.labelDownloadFilesOverallProgress.Location = new System.Drawing.Point(0, 118);
            this.labelDownloadFilesOverallProgress.Name = "labelDownloadFilesOverallProgress";
            this.labelDownloadFilesOverallProgress.Size = new System.Drawing.Size(43, 13);
            this.labelDownloadFilesOverallProgress.TabIndex = 28;
            this.labelDownloadFilesOverallProgress.Text = "Overall:";
            // 
            // progressBarOverallDownloadFiles
            // 
            this.progressBarOverallDownloadFiles.Location = new System.Drawing.Point(52, 113);
            this.progressBarOverallDownloadFiles.Name = "progressBarOverallDownloadFiles";
            this.progressBarOverallDownloadFiles.Size = new System.Drawing.Size(474, 23);
            this.progressBarOverallDownloadFiles.TabIndex = 27;
            // 
            // progressBarDownloadFiles
            // 
            this.progressBarDownloadFiles.Location = new System.Drawing.Point(52, 84);
            this.progressBarDownloadFiles.Name = "progressBarDownloadFiles";
            this.progressBarDownloadFiles.Size = new System.Drawing.Size(474, 23);
            this.progressBarDownloadFiles.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarDownloadFiles.TabIndex = 26;
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.LightCoral;
            this.buttonStop.Enabled = false;
            this.buttonStop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.buttonStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Crimson;
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Location = new System.Drawing.Point(251, 146);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(90, 31);
            this.buttonStop.TabIndex = 29;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Visible = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // labelCurrent
            // 
            this.labelCurrent.AutoSize = true;
            this.labelCurrent.Location = new System.Drawing.Point(0, 89);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(41, 13);
            this.labelCurrent.TabIndex = 30;
            this.labelCurrent.Text = "Current";
            // 
            // FileTransferDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(614, 248);
            this.Controls.Add(this.labelCurrent);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.labelDownloadFilesOverallProgress);
            this.Controls.Add(this.progressBarOverallDownloadFiles);
            this.Controls.Add(this.progressBarDownloadFiles);
            this.Controls.Add(this.labelDestFile);
            this.Controls.Add(this.labelDirection);
            this.Controls.Add(this.labelSourceFile);
            this.Controls.Add(this.labelTransferType);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileTransferDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Transfer";
            this.Shown += new System.EventHandler(this.FileTransferDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FileTransferDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTransferType;
        private System.Windows.Forms.Label labelSourceFile;
        private System.Windows.Forms.Label labelDirection;
        private System.Windows.Forms.Label labelDestFile;
        private System.Windows.Forms.Label labelDownloadFilesOverallProgress;
        private System.Windows.Forms.ProgressBar progressBarOverallDownloadFiles;
        private System.Windows.Forms.ProgressBar progressBarDownloadFiles;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Label labelCurrent;
    }
}
