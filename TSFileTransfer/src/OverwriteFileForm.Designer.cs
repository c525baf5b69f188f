namespace TSFileTransfer
{
    partial class OverwriteFileForm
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
            this.labelQuestion = new System.Windows.Forms.Label();
            this.labelExisting = new System.Windows.Forms.Label();
            this.labelDestFile = new System.Windows.Forms.Label();
            this.labelNew = new System.Windows.Forms.Label();
            this.labelSourceFile = new System.Windows.Forms.Label();
            this.checkBoxRepeatAction = new System.Windows.Forms.CheckBox();
            this.buttonOverwrite = new System.Windows.Forms.Button();
            this.buttonRenameNew = new System.Windows.Forms.Button();
            this.buttonRenameExisting = new System.Windows.Forms.Button();
            this.buttonSkip = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.AutoSize = true;
            this.labelQuestion.Location = new System.Drawing.Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(272, 13);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.Text = "The destination file already exists. What should be done?";
            // 
            // labelExisting
            // 
            this.labelExisting.AutoSize = true;
            this.labelExisting.Location = new System.Drawing.Point(12, 35);
            this.labelExisting.Name = "labelExisting";
            this.labelExisting.Size = new System.Drawing.Size(140, 13);
            this.labelExisting.TabIndex = 1;
            this.labelExisting.Text = "Existing file on the device:";
            // 
            // labelDestFile
            // 
            this.labelDestFile.AutoEllipsis = true;
            this.labelDestFile.Location = new System.Drawing.Point(24, 52);
            this.labelDestFile.Name = "labelDestFile";
            this.labelDestFile.Size = new System.Drawing.Size(448, 13);
            this.labelDestFile.TabIndex = 2;
            this.labelDestFile.Text = "Dest File";
            // 
            // labelNew
            // 
            this.labelNew.AutoSize = true;
            this.labelNew.Location = new System.Drawing.Point(12, 76);
            this.labelNew.Name = "labelNew";
            this.labelNew.Size = new System.Drawing.Size(120, 13);
            this.labelNew.TabIndex = 3;
            this.labelNew.Text = "New file from the PC:";
            // 
            // labelSourceFile
            // 
            this.labelSourceFile.AutoEllipsis = true;
            this.labelSourceFile.Location = new System.Drawing.Point(24, 93);
            this.labelSourceFile.Name = "labelSourceFile";
            this.labelSourceFile.Size = new System.Drawing.Size(448, 13);
            this.labelSourceFile.TabIndex = 4;
            this.labelSourceFile.Text = "Source File";
            // 
            // checkBoxRepeatAction
            // 
            this.checkBoxRepeatAction.AutoSize = true;
            this.checkBoxRepeatAction.Location = new System.Drawing.Point(15, 119);
            this.checkBoxRepeatAction.Name = "checkBoxRepeatAction";
            this.checkBoxRepeatAction.Size = new System.Drawing.Size(199, 17);
            this.checkBoxRepeatAction.TabIndex = 5;
            this.checkBoxRepeatAction.Text = "Do the same for the next conflicts";
            this.checkBoxRepeatAction.UseVisualStyleBackColor = true;
            // 
            // buttonOverwrite
            // 
            this.buttonOverwrite.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOverwrite.Location = new System.Drawing.Point(12, 148);
            this.buttonOverwrite.Name = "buttonOverwrite";
            this.buttonOverwrite.Size = new System.Drawing.Size(110, 25);
            this.buttonOverwrite.TabIndex = 6;
            this.buttonOverwrite.Text = "Overwrite";
            this.buttonOverwrite.UseVisualStyleBackColor = true;
            this.buttonOverwrite.Click += new System.EventHandler(this.buttonOverwrite_Click);
            // 
            // buttonRenameNew
            // 
            this.buttonRenameNew.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRenameNew.Location = new System.Drawing.Point(128, 148);
            this.buttonRenameNew.Name = "buttonRenameNew";
            this.buttonRenameNew.Size = new System.Drawing.Size(110, 25);
            this.buttonRenameNew.TabIndex = 7;
            this.buttonRenameNew.Text = "Rename new";
            this.buttonRenameNew.UseVisualStyleBackColor = true;
            this.buttonRenameNew.Click += new System.EventHandler(this.buttonRenameNew_Click);
            // 
            // buttonRenameExisting
            // 
            this.buttonRenameExisting.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRenameExisting.Location = new System.Drawing.Point(244, 148);
            this.buttonRenameExisting.Name = "buttonRenameExisting";
            this.buttonRenameExisting.Size = new System.Drawing.Size(110, 25);
            this.buttonRenameExisting.TabIndex = 8;
            this.buttonRenameExisting.Text = "Rename existing";
            this.buttonRenameExisting.UseVisualStyleBackColor = true;
            this.buttonRenameExisting.Click += new System.EventHandler(this.buttonRenameExisting_Click);
            // 
            // buttonSkip
            // 
            this.buttonSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSkip.Location = new System.Drawing.Point(360, 148);
            this.buttonSkip.Name = "buttonSkip";
            this.buttonSkip.Size = new System.Drawing.Size(110, 25);
            this.buttonSkip.TabIndex = 9;
            this.buttonSkip.Text = "Skip";
            this.buttonSkip.UseVisualStyleBackColor = true;
            this.buttonSkip.Click += new System.EventHandler(this.buttonSkip_Click);
            // 
            // OverwriteFileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonSkip;
            this.ClientSize = new System.Drawing.Size(484, 185);
            this.Controls.Add(this.buttonSkip);
            this.Controls.Add(this.buttonRenameExisting);
            this.Controls.Add(this.buttonRenameNew);
            this.Controls.Add(this.buttonOverwrite);
            this.Controls.Add(this.checkBoxRepeatAction);
            this.Controls.Add(this.labelSourceFile);
            this.Controls.Add(this.labelNew);
            this.Controls.Add(this.labelDestFile);
            this.Controls.Add(this.labelExisting);
            this.Controls.Add(this.labelQuestion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverwriteFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Exists";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Label labelExisting;
        private System.Windows.Forms.Label labelDestFile;
        private System.Windows.Forms.Label labelNew;
        private System.Windows.Forms.Label labelSourceFile;
        private System.Windows.Forms.CheckBox checkBoxRepeatAction;
        private System.Windows.Forms.Button buttonOverwrite;
        private System.Windows.Forms.Button buttonRenameNew;
        private System.Windows.Forms.Button buttonRenameExisting;
        private System.Windows.Forms.Button buttonSkip;
    }
}
