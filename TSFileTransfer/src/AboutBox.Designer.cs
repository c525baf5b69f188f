namespace TSFileTransfer
{
    partial class AboutBox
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
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.labelVersionCaption = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyrightCaption = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCompanyNameCaption = new System.Windows.Forms.Label();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(48, 48);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 0;
            this.logoPictureBox.TabStop = false;
            // 
            // labelVersionCaption
            // 
            this.labelVersionCaption.AutoSize = true;
            this.labelVersionCaption.Location = new System.Drawing.Point(72, 12);
            this.labelVersionCaption.Name = "labelVersionCaption";
            this.labelVersionCaption.Size = new System.Drawing.Size(45, 13);
            this.labelVersionCaption.TabIndex = 1;
            this.labelVersionCaption.Text = "Version:";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoEllipsis = true;
            this.labelVersion.Location = new System.Drawing.Point(140, 12);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(272, 13);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.Text = "Version";
            // 
            // labelCopyrightCaption
            // 
            this.labelCopyrightCaption.AutoSize = true;
            this.labelCopyrightCaption.Location = new System.Drawing.Point(72, 32);
            this.labelCopyrightCaption.Name = "labelCopyrightCaption";
            this.labelCopyrightCaption.Size = new System.Drawing.Size(54, 13);
            this.labelCopyrightCaption.TabIndex = 3;
            this.labelCopyrightCaption.Text = "Copyright:";
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoEllipsis = true;
            this.labelCopyright.Location = new System.Drawing.Point(140, 32);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(272, 13);
            this.labelCopyright.TabIndex = 4;
            this.labelCopyright.Text = "Copyright";
            // 
            // labelCompanyNameCaption
            // 
            this.labelCompanyNameCaption.AutoSize = true;
            this.labelCompanyNameCaption.Location = new System.Drawing.Point(72, 52);
            this.labelCompanyNameCaption.Name = "labelCompanyNameCaption";
            this.labelCompanyNameCaption.Size = new System.Drawing.Size(54, 13);
            this.labelCompanyNameCaption.TabIndex = 5;
            this.labelCompanyNameCaption.Text = "Company:";
            // 
            // labelCompanyName
            // 
            this.labelCompanyName.AutoEllipsis = true;
            this.labelCompanyName.Location = new System.Drawing.Point(140, 52);
            this.labelCompanyName.Name = "labelCompanyName";
            this.labelCompanyName.Size = new System.Drawing.Size(272, 13);
            this.labelCompanyName.TabIndex = 6;
            this.labelCompanyName.Text = "Company Name";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(12, 76);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(400, 120);
            this.textBoxDescription.TabIndex = 7;
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(337, 208);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(424, 245);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.labelCompanyNameCaption);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelCopyrightCaption);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelVersionCaption);
            this.Controls.Add(this.logoPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Label labelVersionCaption;
        public System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelCopyrightCaption;
        public System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelCompanyNameCaption;
        public System.Windows.Forms.Label labelCompanyName;
        public System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button okButton;
    }
}
