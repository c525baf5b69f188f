namespace ElvaZa
{
    partial class Form1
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
            this.btnGenerate = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnSelectFiles = new System.Windows.Forms.Button();
            this.lstTransferFiles = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstDependencyFiles = new System.Windows.Forms.ListBox();
            this.btnSelectAssemblies = new System.Windows.Forms.Button();
            this.txtOutputFile = new System.Windows.Forms.TextBox();
            this.btnSelectOutput = new System.Windows.Forms.Button();
            this.lblOutputFile = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.btnRemoveDependencyItem = new System.Windows.Forms.Button();
            this.btnClearDependencyItems = new System.Windows.Forms.Button();
            this.btnRemoveTransferItem = new System.Windows.Forms.Button();
            this.btnClearTransferItems = new System.Windows.Forms.Button();
            this.btnAddLanguages = new System.Windows.Forms.Button();
            this.groupBoxFlags = new System.Windows.Forms.GroupBox();
            this.cbDebugNoSend = new System.Windows.Forms.CheckBox();
            this.cbDebugNoComm = new System.Windows.Forms.CheckBox();
            this.cbUpgradeWinCeFirst = new System.Windows.Forms.CheckBox();
            this.cbUpgradeTopPassFirst = new System.Windows.Forms.CheckBox();
            this.tbFilesForTransfer = new System.Windows.Forms.TextBox();
            this.buttonAddFileToDelete = new System.Windows.Forms.Button();
            this.buttonRemoveFileToDelete = new System.Windows.Forms.Button();
            this.buttonClearDeleteFiles = new System.Windows.Forms.Button();
            this.lstFileToDelete = new System.Windows.Forms.ListBox();
            this.tbFileToDelete = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBoxFlags.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerate.BackColor = System.Drawing.Color.DodgerBlue;
            this.btnGenerate.Enabled = false;
            this.btnGenerate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnGenerate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerate.Location = new System.Drawing.Point(499, 475);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(77, 44);
            this.btnGenerate.TabIndex = 0;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnSelectFiles
            // 
            this.btnSelectFiles.Location = new System.Drawing.Point(204, 113);
            this.btnSelectFiles.Name = "btnSelectFiles";
            this.btnSelectFiles.Size = new System.Drawing.Size(90, 29);
            this.btnSelectFiles.TabIndex = 1;
            this.btnSelectFiles.Text = "Add Files";
            this.btnSelectFiles.UseVisualStyleBackColor = true;
            this.btnSelectFiles.Click += new System.EventHandler(this.btnSelectFiles_Click);
            // 
            // lstTransferFiles
            // 
            this.lstTransferFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTransferFiles.FormattingEnabled = true;
            this.lstTransferFiles.HorizontalScrollbar = true;
            this.lstTransferFiles.Location = new System.Drawing.Point(15, 149);
            this.lstTransferFiles.Name = "lstTransferFiles";
            this.lstTransferFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstTransferFiles.Size = new System.Drawing.Size(561, 160);
            this.lstTransferFiles.TabIndex = 3;
            this.lstTransferFiles.SelectedIndexChanged += new System.EventHandler(this.lstTransferFiles_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Transfer Dependency Assemblies:";
            // 
            // lstDependencyFiles
            // 
            this.lstDependencyFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDependencyFiles.FormattingEnabled = true;
            this.lstDependencyFiles.HorizontalScrollbar = true;
            this.lstDependencyFiles.Location = new System.Drawing.Point(15, 38);
            this.lstDependencyFiles.Name = "lstDependencyFiles";
            this.lstDependencyFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDependencyFiles.Size = new System.Drawing.Size(561, 69);
            this.lstDependencyFiles.TabIndex = 5;
            this.lstDependencyFiles.SelectedIndexChanged += new System.EventHandler(this.lstDependencyFiles_SelectedIndexChanged);
            // 
            // btnSelectAssemblies
            // 
            this.btnSelectAssemblies.Location = new System.Drawing.Point(186, 3);
            this.btnSelectAssemblies.Name = "btnSelectAssemblies";
            this.btnSelectAssemblies.Size = new System.Drawing.Size(90, 29);
            this.btnSelectAssemblies.TabIndex = 6;
            this.btnSelectAssemblies.Text = "Select Files";
            this.btnSelectAssemblies.UseVisualStyleBackColor = true;
            this.btnSelectAssemblies.Click += new System.EventHandler(this.btnSelectAssemblies_Click);
            // 
            // txtOutputFile
            // 
            this.txtOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFile.Location = new System.Drawing.Point(12, 491);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.ReadOnly = true;
            this.txtOutputFile.Size = new System.Drawing.Size(342, 20);
            this.txtOutputFile.TabIndex = 7;
            // 
            // btnSelectOutput
            // 
            this.btnSelectOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectOutput.Location = new System.Drawing.Point(360, 488);
            this.btnSelectOutput.Name = "btnSelectOutput";
            this.btnSelectOutput.Size = new System.Drawing.Size(85, 26);
            this.btnSelectOutput.TabIndex = 8;
            this.btnSelectOutput.Text = "Select";
            this.btnSelectOutput.UseVisualStyleBackColor = true;
            this.btnSelectOutput.Click += new System.EventHandler(this.btnSelectOutput_Click);
            // 
            // lblOutputFile
            // 
            this.lblOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOutputFile.AutoSize = true;
            this.lblOutputFile.Location = new System.Drawing.Point(12, 475);
            this.lblOutputFile.Name = "lblOutputFile";
            this.lblOutputFile.Size = new System.Drawing.Size(58, 13);
            this.lblOutputFile.TabIndex = 9;
            this.lblOutputFile.Text = "Output File";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(107, 113);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(90, 29);
            this.btnSelectFolder.TabIndex = 11;
            this.btnSelectFolder.Text = "Add Folder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // btnRemoveDependencyItem
            // 
            this.btnRemoveDependencyItem.Enabled = false;
            this.btnRemoveDependencyItem.Location = new System.Drawing.Point(285, 3);
            this.btnRemoveDependencyItem.Name = "btnRemoveDependencyItem";
            this.btnRemoveDependencyItem.Size = new System.Drawing.Size(79, 29);
            this.btnRemoveDependencyItem.TabIndex = 12;
            this.btnRemoveDependencyItem.Text = "Remove item";
            this.btnRemoveDependencyItem.UseVisualStyleBackColor = true;
            this.btnRemoveDependencyItem.Click += new System.EventHandler(this.btnRemoveDependencyItem_Click);
            // 
            // btnClearDependencyItems
            // 
            this.btnClearDependencyItems.Location = new System.Drawing.Point(372, 3);
            this.btnClearDependencyItems.Name = "btnClearDependencyItems";
            this.btnClearDependencyItems.Size = new System.Drawing.Size(59, 29);
            this.btnClearDependencyItems.TabIndex = 13;
            this.btnClearDependencyItems.Text = "Clear";
            this.btnClearDependencyItems.UseVisualStyleBackColor = true;
            this.btnClearDependencyItems.Click += new System.EventHandler(this.btnClearDependencyItems_Click);
            // 
            // btnRemoveTransferItem
            // 
            this.btnRemoveTransferItem.Enabled = false;
            this.btnRemoveTransferItem.Location = new System.Drawing.Point(408, 113);
            this.btnRemoveTransferItem.Name = "btnRemoveTransferItem";
            this.btnRemoveTransferItem.Size = new System.Drawing.Size(85, 29);
            this.btnRemoveTransferItem.TabIndex = 14;
            this.btnRemoveTransferItem.Text = "Remove item";
            this.btnRemoveTransferItem.UseVisualStyleBackColor = true;
            this.btnRemoveTransferItem.Click += new System.EventHandler(this.btnRemoveTransferItem_Click);
            // 
            // btnClearTransferItems
            // 
            this.btnClearTransferItems.Location = new System.Drawing.Point(499, 113);
            this.btnClearTransferItems.Name = "btnClearTransferItems";
            this.btnClearTransferItems.Size = new System.Drawing.Size(75, 29);
            this.btnClearTransferItems.TabIndex = 15;
            this.btnClearTransferItems.Text = "Clear";
            this.btnClearTransferItems.UseVisualStyleBackColor = true;
            this.btnClearTransferItems.Click += new System.EventHandler(this.btnClearTransferItems_Click);
            // 
            // btnAddLanguages
            // 
            this.btnAddLanguages.Location = new System.Drawing.Point(304, 113);
            this.btnAddLanguages.Name = "btnAddLanguages";
            this.btnAddLanguages.Size = new System.Drawing.Size(95, 29);
            this.btnAddLanguages.TabIndex = 16;
            this.btnAddLanguages.Text = "Add Languages";
            this.btnAddLanguages.UseVisualStyleBackColor = true;
            this.btnAddLanguages.Click += new System.EventHandler(this.btnAddLanguages_Click);
            // 
            // groupBoxFlags
            // 
            this.groupBoxFlags.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxFlags.Controls.Add(this.cbDebugNoSend);
            this.groupBoxFlags.Controls.Add(this.cbDebugNoComm);
            this.groupBoxFlags.Controls.Add(this.cbUpgradeWinCeFirst);
            this.groupBoxFlags.Controls.Add(this.cbUpgradeTopPassFirst);
            this.groupBoxFlags.Location = new System.Drawing.Point(15, 424);
            this.groupBoxFlags.Name = "groupBoxFlags";
            this.groupBoxFlags.Size = new System.Drawing.Size(559, 44);
            this.groupBoxFlags.TabIndex = 17;
            this.groupBoxFlags.TabStop = false;
            this.groupBoxFlags.Text = "Flags";
            // 
            // cbDebugNoSend
            // 
            this.cbDebugNoSend.AutoSize = true;
            this.cbDebugNoSend.Location = new System.Drawing.Point(420, 20);
            this.cbDebugNoSend.Name = "cbDebugNoSend";
            this.cbDebugNoSend.Size = new System.Drawing.Size(103, 17);
            this.cbDebugNoSend.TabIndex = 3;
            this.cbDebugNoSend.Text = "No Send Debug";
            this.cbDebugNoSend.UseVisualStyleBackColor = true;
            // 
            // cbDebugNoComm
            // 
            this.cbDebugNoComm.AutoSize = true;
            this.cbDebugNoComm.Location = new System.Drawing.Point(292, 20);
            this.cbDebugNoComm.Name = "cbDebugNoComm";
            this.cbDebugNoComm.Size = new System.Drawing.Size(107, 17);
            this.cbDebugNoComm.TabIndex = 2;
            this.cbDebugNoComm.Text = "No Comm Debug";
            this.cbDebugNoComm.UseVisualStyleBackColor = true;
            // 
            // cbUpgradeWinCeFirst
            // 
            this.cbUpgradeWinCeFirst.AutoSize = true;
            this.cbUpgradeWinCeFirst.Location = new System.Drawing.Point(155, 20);
            this.cbUpgradeWinCeFirst.Name = "cbUpgradeWinCeFirst";
            this.cbUpgradeWinCeFirst.Size = new System.Drawing.Size(122, 17);
            this.cbUpgradeWinCeFirst.TabIndex = 1;
            this.cbUpgradeWinCeFirst.Text = "Upgrade WinCE first";
            this.cbUpgradeWinCeFirst.UseVisualStyleBackColor = true;
            // 
            // cbUpgradeTopPassFirst
            // 
            this.cbUpgradeTopPassFirst.AutoSize = true;
            this.cbUpgradeTopPassFirst.Location = new System.Drawing.Point(6, 20);
            this.cbUpgradeTopPassFirst.Name = "cbUpgradeTopPassFirst";
            this.cbUpgradeTopPassFirst.Size = new System.Drawing.Size(131, 17);
            this.cbUpgradeTopPassFirst.TabIndex = 0;
            this.cbUpgradeTopPassFirst.Text = "Upgrade TopPass first";
            this.cbUpgradeTopPassFirst.UseVisualStyleBackColor = true;
            // 
            // tbFilesForTransfer
            // 
            this.tbFilesForTransfer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbFilesForTransfer.Location = new System.Drawing.Point(15, 111);
            this.tbFilesForTransfer.Multiline = true;
            this.tbFilesForTransfer.Name = "tbFilesForTransfer";
            this.tbFilesForTransfer.ReadOnly = true;
            this.tbFilesForTransfer.Size = new System.Drawing.Size(86, 28);
            this.tbFilesForTransfer.TabIndex = 18;
            this.tbFilesForTransfer.Text = "Files and Folders for Transfer:";
            // 
            // buttonAddFileToDelete
            // 
            this.buttonAddFileToDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddFileToDelete.Location = new System.Drawing.Point(333, 315);
            this.buttonAddFileToDelete.Name = "buttonAddFileToDelete";
            this.buttonAddFileToDelete.Size = new System.Drawing.Size(75, 29);
            this.buttonAddFileToDelete.TabIndex = 20;
            this.buttonAddFileToDelete.Text = "Add File";
            this.buttonAddFileToDelete.UseVisualStyleBackColor = true;
            this.buttonAddFileToDelete.Click += new System.EventHandler(this.buttonAddFileToDelete_Click);
            // 
            // buttonRemoveFileToDelete
            // 
            this.buttonRemoveFileToDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRemoveFileToDelete.Location = new System.Drawing.Point(415, 315);
            this.buttonRemoveFileToDelete.Name = "buttonRemoveFileToDelete";
            this.buttonRemoveFileToDelete.Size = new System.Drawing.Size(91, 29);
            this.buttonRemoveFileToDelete.TabIndex = 21;
            this.buttonRemoveFileToDelete.Text = "Remove item";
            this.buttonRemoveFileToDelete.UseVisualStyleBackColor = true;
            this.buttonRemoveFileToDelete.Click += new System.EventHandler(this.buttonRemoveFileToDelete_Click);
            // 
            // buttonClearDeleteFiles
            // 
            this.buttonClearDeleteFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClearDeleteFiles.Location = new System.Drawing.Point(512, 315);
            this.buttonClearDeleteFiles.Name = "buttonClearDeleteFiles";
            this.buttonClearDeleteFiles.Size = new System.Drawing.Size(60, 29);
            this.buttonClearDeleteFiles.TabIndex = 22;
            this.buttonClearDeleteFiles.Text = "Clear";
            this.buttonClearDeleteFiles.UseVisualStyleBackColor = true;
            this.buttonClearDeleteFiles.Click += new System.EventHandler(this.buttonClearDeleteFiles_Click);
            // 
            // lstFileToDelete
            // 
            this.lstFileToDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFileToDelete.FormattingEnabled = true;
            this.lstFileToDelete.Location = new System.Drawing.Point(15, 354);
            this.lstFileToDelete.Name = "lstFileToDelete";
            this.lstFileToDelete.Size = new System.Drawing.Size(559, 69);
            this.lstFileToDelete.TabIndex = 23;
            this.lstFileToDelete.SelectedIndexChanged += new System.EventHandler(this.lstFileToDelete_SelectedIndexChanged);
            // 
            // tbFileToDelete
            // 
            this.tbFileToDelete.Location = new System.Drawing.Point(107, 321);
            this.tbFileToDelete.Name = "tbFileToDelete";
            this.tbFileToDelete.Size = new System.Drawing.Size(220, 20);
            this.tbFileToDelete.TabIndex = 24;
            this.tbFileToDelete.TextChanged += new System.EventHandler(this.tbFileToDelete_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(15, 315);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(86, 33);
            this.textBox1.TabIndex = 25;
            this.textBox1.Text = "Files to delete from device:";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 523);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.tbFileToDelete);
            this.Controls.Add(this.lstFileToDelete);
            this.Controls.Add(this.buttonClearDeleteFiles);
            this.Controls.Add(this.buttonRemoveFileToDelete);
            this.Controls.Add(this.buttonAddFileToDelete);
            this.Controls.Add(this.tbFilesForTransfer);
            this.Controls.Add(this.groupBoxFlags);
            this.Controls.Add(this.btnAddLanguages);
            this.Controls.Add(this.btnClearTransferItems);
            this.Controls.Add(this.btnRemoveTransferItem);
            this.Controls.Add(this.btnClearDependencyItems);
            this.Controls.Add(this.btnRemoveDependencyItem);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.lblOutputFile);
            this.Controls.Add(this.btnSelectOutput);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnSelectAssemblies);
            this.Controls.Add(this.lstDependencyFiles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstTransferFiles);
            this.Controls.Add(this.btnSelectFiles);
            this.Controls.Add(this.btnGenerate);
            this.Name = "Form1";
            this.Text = "SelriVia Update Maker";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBoxFlags.ResumeLayout(false);
            this.groupBoxFlags.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnSelectFiles;
        private System.Windows.Forms.ListBox lstTransferFiles;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstDependencyFiles;
        private System.Windows.Forms.Button btnSelectAssemblies;
        private System.Windows.Forms.TextBox txtOutputFile;
        private System.Windows.Forms.Button btnSelectOutput;
        private System.Windows.Forms.Label lblOutputFile;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Button btnRemoveDependencyItem;
        private System.Windows.Forms.Button btnClearDependencyItems;
        private System.Windows.Forms.Button btnRemoveTransferItem;
        private System.Windows.Forms.Button btnClearTransferItems;
        private System.Windows.Forms.Button btnAddLanguages;
        private System.Windows.Forms.GroupBox groupBoxFlags;
        private System.Windows.Forms.CheckBox cbUpgradeWinCeFirst;
        private System.Windows.Forms.CheckBox cbUpgradeTopPassFirst;
        private System.Windows.Forms.CheckBox cbDebugNoSend;
        private System.Windows.Forms.CheckBox cbDebugNoComm;
        private System.Windows.Forms.TextBox tbFilesForTransfer;
        private System.Windows.Forms.Button buttonAddFileToDelete;
        private System.Windows.Forms.Button buttonRemoveFileToDelete;
        private System.Windows.Forms.Button buttonClearDeleteFiles;
        private System.Windows.Forms.ListBox lstFileToDelete;
        private System.Windows.Forms.TextBox tbFileToDelete;
        private System.Windows.Forms.TextBox textBox1;
    }
}
