namespace TSFileTransfer
{
    partial class BackupFiles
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
            this.labelBackupDirectory = new System.Windows.Forms.Label();
            this.textBoxBackupDirectory = new System.Windows.Forms.TextBox();
            this.buttonBackup = new System.Windows.Forms.Button();
            this.buttonSkipBackup = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelBackupDirectory
            // 
            this.labelBackupDirectory.AutoSize = true;
            this.labelBackupDirectory.Location = new System.Drawing.Point(12, 9);
            this.labelBackupDirectory.Name = "labelBackupDirectory";
            this.labelBackupDirectory.Size = new System.Drawing.Size(329, 13);
            this.labelBackupDirectory.TabIndex = 0;
            this.labelBackupDirectory.Text = "Back up the files on the device before the upgrade to this device folder:";
            // 
            // textBoxBackupDirectory
            // 
            this.textBoxBackupDirectory.Location = new System.Drawing.Point(15, 30);
            this.textBoxBackupDirectory.Name = "textBoxBackupDirectory";
            this.textBoxBackupDirectory.Size = new System.Drawing.Size(397, 20);
            this.textBoxBackupDirectory.TabIndex = 1;
            // 
            // buttonBackup
            // 
            this.buttonBackup.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonBackup.Location = new System.Drawing.Point(75, 65);
            this.buttonBackup.Name = "buttonBackup";
            this.buttonBackup.Size = new System.Drawing.Size(105, 25);
            this.buttonBackup.TabIndex = 2;
            this.buttonBackup.Text = "Back up";
            this.buttonBackup.UseVisualStyleBackColor = true;
            // 
            // buttonSkipBackup
            // 
            this.buttonSkipBackup.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonSkipBackup.Location = new System.Drawing.Point(186, 65);
            this.buttonSkipBackup.Name = "buttonSkipBackup";
            this.buttonSkipBackup.Size = new System.Drawing.Size(105, 25);
            this.buttonSkipBackup.TabIndex = 3;
            this.buttonSkipBackup.Text = "Skip backup";
            this.buttonSkipBackup.UseVisualStyleBackColor = true;
            // 
            // buttonAbort
            // 
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Location = new System.Drawing.Point(297, 65);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(105, 25);
            this.buttonAbort.TabIndex = 4;
            this.buttonAbort.Text = "Abort upgrade";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // BackupFiles
            // 
            this.AcceptButton = this.buttonBackup;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbort;
            this.ClientSize = new System.Drawing.Size(424, 102);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonSkipBackup);
            this.Controls.Add(this.buttonBackup);
            this.Controls.Add(this.textBoxBackupDirectory);
            this.Controls.Add(this.labelBackupDirectory);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BackupFiles";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup Files";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBackupDirectory;
        public System.Windows.Forms.TextBox textBoxBackupDirectory;
        private System.Windows.Forms.Button buttonBackup;
        private System.Windows.Forms.Button buttonSkipBackup;
        private System.Windows.Forms.Button buttonAbort;
    }
}
