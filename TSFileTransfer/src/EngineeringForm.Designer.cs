namespace TSFileTransfer
{
    partial class EngineeringForm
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
            this.labelSerialNum = new System.Windows.Forms.Label();
            this.textBoxSerialNum = new System.Windows.Forms.TextBox();
            this.buttonDebugUpgrade = new System.Windows.Forms.Button();
            this.labelDebugUpgradeResult = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSerialNum
            // 
            this.labelSerialNum.AutoSize = true;
            this.labelSerialNum.Location = new System.Drawing.Point(12, 15);
            this.labelSerialNum.Name = "labelSerialNum";
            this.labelSerialNum.Size = new System.Drawing.Size(76, 13);
            this.labelSerialNum.TabIndex = 0;
            this.labelSerialNum.Text = "Serial number:";
            // 
            // textBoxSerialNum
            // 
            this.textBoxSerialNum.Location = new System.Drawing.Point(110, 12);
            this.textBoxSerialNum.Name = "textBoxSerialNum";
            this.textBoxSerialNum.ReadOnly = true;
            this.textBoxSerialNum.Size = new System.Drawing.Size(232, 20);
            this.textBoxSerialNum.TabIndex = 1;
            // 
            // buttonDebugUpgrade
            // 
            this.buttonDebugUpgrade.Location = new System.Drawing.Point(12, 44);
            this.buttonDebugUpgrade.Name = "buttonDebugUpgrade";
            this.buttonDebugUpgrade.Size = new System.Drawing.Size(92, 25);
            this.buttonDebugUpgrade.TabIndex = 2;
            this.buttonDebugUpgrade.Text = "Debug upgrade";
            this.buttonDebugUpgrade.UseVisualStyleBackColor = true;
            this.buttonDebugUpgrade.Click += new System.EventHandler(this.buttonDebugUpgrade_Click);
            // 
            // labelDebugUpgradeResult
            // 
            this.labelDebugUpgradeResult.AutoEllipsis = true;
            this.labelDebugUpgradeResult.Location = new System.Drawing.Point(110, 50);
            this.labelDebugUpgradeResult.Name = "labelDebugUpgradeResult";
            this.labelDebugUpgradeResult.Size = new System.Drawing.Size(232, 13);
            this.labelDebugUpgradeResult.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Location = new System.Drawing.Point(267, 84);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // EngineeringForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(354, 121);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelDebugUpgradeResult);
            this.Controls.Add(this.buttonDebugUpgrade);
            this.Controls.Add(this.textBoxSerialNum);
            this.Controls.Add(this.labelSerialNum);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EngineeringForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engineering";
            this.Load += new System.EventHandler(this.EngineeringForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSerialNum;
        private System.Windows.Forms.TextBox textBoxSerialNum;
        private System.Windows.Forms.Button buttonDebugUpgrade;
        private System.Windows.Forms.Label labelDebugUpgradeResult;
        private System.Windows.Forms.Button buttonClose;
    }
}
