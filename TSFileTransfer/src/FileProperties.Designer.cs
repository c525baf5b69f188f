namespace TSFileTransfer
{
    partial class FileProperties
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
            this.labelFileNameCaption = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.labelLocationCaption = new System.Windows.Forms.Label();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.labelSizeCaption = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelCreatedCaption = new System.Windows.Forms.Label();
            this.labelCreated = new System.Windows.Forms.Label();
            this.labelModifiedCaption = new System.Windows.Forms.Label();
            this.labelModified = new System.Windows.Forms.Label();
            this.labelAccessedCaption = new System.Windows.Forms.Label();
            this.labelAccessed = new System.Windows.Forms.Label();
            this.labelAttributesCaption = new System.Windows.Forms.Label();
            this.checkBoxReadOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxHidden = new System.Windows.Forms.CheckBox();
            this.checkBoxSystem = new System.Windows.Forms.CheckBox();
            this.checkBoxDirectory = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFileNameCaption
            // 
            this.labelFileNameCaption.AutoSize = true;
            this.labelFileNameCaption.Location = new System.Drawing.Point(12, 15);
            this.labelFileNameCaption.Name = "labelFileNameCaption";
            this.labelFileNameCaption.Size = new System.Drawing.Size(30, 13);
            this.labelFileNameCaption.TabIndex = 0;
            this.labelFileNameCaption.Text = "Name:";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(90, 12);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.ReadOnly = true;
            this.textBoxFileName.Size = new System.Drawing.Size(262, 20);
            this.textBoxFileName.TabIndex = 1;
            // 
            // labelLocationCaption
            // 
            this.labelLocationCaption.AutoSize = true;
            this.labelLocationCaption.Location = new System.Drawing.Point(12, 41);
            this.labelLocationCaption.Name = "labelLocationCaption";
            this.labelLocationCaption.Size = new System.Drawing.Size(54, 13);
            this.labelLocationCaption.TabIndex = 2;
            this.labelLocationCaption.Text = "Location:";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Location = new System.Drawing.Point(90, 38);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.ReadOnly = true;
            this.textBoxLocation.Size = new System.Drawing.Size(262, 20);
            this.textBoxLocation.TabIndex = 3;
            // 
            // labelSizeCaption
            // 
            this.labelSizeCaption.AutoSize = true;
            this.labelSizeCaption.Location = new System.Drawing.Point(12, 70);
            this.labelSizeCaption.Name = "labelSizeCaption";
            this.labelSizeCaption.Size = new System.Drawing.Size(30, 13);
            this.labelSizeCaption.TabIndex = 4;
            this.labelSizeCaption.Text = "Size:";
            // 
            // labelSize
            // 
            this.labelSize.AutoEllipsis = true;
            this.labelSize.Location = new System.Drawing.Point(90, 70);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(262, 13);
            this.labelSize.TabIndex = 5;
            this.labelSize.Text = "Size";
            // 
            // labelCreatedCaption
            // 
            this.labelCreatedCaption.AutoSize = true;
            this.labelCreatedCaption.Location = new System.Drawing.Point(12, 92);
            this.labelCreatedCaption.Name = "labelCreatedCaption";
            this.labelCreatedCaption.Size = new System.Drawing.Size(48, 13);
            this.labelCreatedCaption.TabIndex = 6;
            this.labelCreatedCaption.Text = "Created:";
            // 
            // labelCreated
            // 
            this.labelCreated.AutoEllipsis = true;
            this.labelCreated.Location = new System.Drawing.Point(90, 92);
            this.labelCreated.Name = "labelCreated";
            this.labelCreated.Size = new System.Drawing.Size(262, 13);
            this.labelCreated.TabIndex = 7;
            this.labelCreated.Text = "Created";
            // 
            // labelModifiedCaption
            // 
            this.labelModifiedCaption.AutoSize = true;
            this.labelModifiedCaption.Location = new System.Drawing.Point(12, 114);
            this.labelModifiedCaption.Name = "labelModifiedCaption";
            this.labelModifiedCaption.Size = new System.Drawing.Size(54, 13);
            this.labelModifiedCaption.TabIndex = 8;
            this.labelModifiedCaption.Text = "Modified:";
            // 
            // labelModified
            // 
            this.labelModified.AutoEllipsis = true;
            this.labelModified.Location = new System.Drawing.Point(90, 114);
            this.labelModified.Name = "labelModified";
            this.labelModified.Size = new System.Drawing.Size(262, 13);
            this.labelModified.TabIndex = 9;
            this.labelModified.Text = "Modified";
            // 
            // labelAccessedCaption
            // 
            this.labelAccessedCaption.AutoSize = true;
            this.labelAccessedCaption.Location = new System.Drawing.Point(12, 136);
            this.labelAccessedCaption.Name = "labelAccessedCaption";
            this.labelAccessedCaption.Size = new System.Drawing.Size(54, 13);
            this.labelAccessedCaption.TabIndex = 10;
            this.labelAccessedCaption.Text = "Accessed:";
            // 
            // labelAccessed
            // 
            this.labelAccessed.AutoEllipsis = true;
            this.labelAccessed.Location = new System.Drawing.Point(90, 136);
            this.labelAccessed.Name = "labelAccessed";
            this.labelAccessed.Size = new System.Drawing.Size(262, 13);
            this.labelAccessed.TabIndex = 11;
            this.labelAccessed.Text = "Accessed";
            // 
            // labelAttributesCaption
            // 
            this.labelAttributesCaption.AutoSize = true;
            this.labelAttributesCaption.Location = new System.Drawing.Point(12, 164);
            this.labelAttributesCaption.Name = "labelAttributesCaption";
            this.labelAttributesCaption.Size = new System.Drawing.Size(66, 13);
            this.labelAttributesCaption.TabIndex = 12;
            this.labelAttributesCaption.Text = "Attributes:";
            // 
            // checkBoxReadOnly
            // 
            this.checkBoxReadOnly.AutoCheck = false;
            this.checkBoxReadOnly.AutoSize = true;
            this.checkBoxReadOnly.Location = new System.Drawing.Point(90, 163);
            this.checkBoxReadOnly.Name = "checkBoxReadOnly";
            this.checkBoxReadOnly.Size = new System.Drawing.Size(74, 17);
            this.checkBoxReadOnly.TabIndex = 13;
            this.checkBoxReadOnly.Text = "Read-only";
            this.checkBoxReadOnly.UseVisualStyleBackColor = true;
            // 
            // checkBoxHidden
            // 
            this.checkBoxHidden.AutoCheck = false;
            this.checkBoxHidden.AutoSize = true;
            this.checkBoxHidden.Location = new System.Drawing.Point(190, 163);
            this.checkBoxHidden.Name = "checkBoxHidden";
            this.checkBoxHidden.Size = new System.Drawing.Size(56, 17);
            this.checkBoxHidden.TabIndex = 14;
            this.checkBoxHidden.Text = "Hidden";
            this.checkBoxHidden.UseVisualStyleBackColor = true;
            // 
            // checkBoxSystem
            // 
            this.checkBoxSystem.AutoCheck = false;
            this.checkBoxSystem.AutoSize = true;
            this.checkBoxSystem.Location = new System.Drawing.Point(90, 186);
            this.checkBoxSystem.Name = "checkBoxSystem";
            this.checkBoxSystem.Size = new System.Drawing.Size(56, 17);
            this.checkBoxSystem.TabIndex = 15;
            this.checkBoxSystem.Text = "System";
            this.checkBoxSystem.UseVisualStyleBackColor = true;
            // 
            // checkBoxDirectory
            // 
            this.checkBoxDirectory.AutoCheck = false;
            this.checkBoxDirectory.AutoSize = true;
            this.checkBoxDirectory.Location = new System.Drawing.Point(190, 186);
            this.checkBoxDirectory.Name = "checkBoxDirectory";
            this.checkBoxDirectory.Size = new System.Drawing.Size(74, 17);
            this.checkBoxDirectory.TabIndex = 16;
            this.checkBoxDirectory.Text = "Directory";
            this.checkBoxDirectory.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(277, 220);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 17;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // FileProperties
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(364, 257);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxDirectory);
            this.Controls.Add(this.checkBoxSystem);
            this.Controls.Add(this.checkBoxHidden);
            this.Controls.Add(this.checkBoxReadOnly);
            this.Controls.Add(this.labelAttributesCaption);
            this.Controls.Add(this.labelAccessed);
            this.Controls.Add(this.labelAccessedCaption);
            this.Controls.Add(this.labelModified);
            this.Controls.Add(this.labelModifiedCaption);
            this.Controls.Add(this.labelCreated);
            this.Controls.Add(this.labelCreatedCaption);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.labelSizeCaption);
            this.Controls.Add(this.textBoxLocation);
            this.Controls.Add(this.labelLocationCaption);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.labelFileNameCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFileNameCaption;
        public System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Label labelLocationCaption;
        public System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.Label labelSizeCaption;
        public System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.Label labelCreatedCaption;
        public System.Windows.Forms.Label labelCreated;
        private System.Windows.Forms.Label labelModifiedCaption;
        public System.Windows.Forms.Label labelModified;
        private System.Windows.Forms.Label labelAccessedCaption;
        public System.Windows.Forms.Label labelAccessed;
        private System.Windows.Forms.Label labelAttributesCaption;
        public System.Windows.Forms.CheckBox checkBoxReadOnly;
        public System.Windows.Forms.CheckBox checkBoxHidden;
        public System.Windows.Forms.CheckBox checkBoxSystem;
        public System.Windows.Forms.CheckBox checkBoxDirectory;
        private System.Windows.Forms.Button buttonOk;
    }
}
