namespace SsrsAddIn.UI {
    partial class ReportPublisherForm {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.uxReportFileLabel = new System.Windows.Forms.Label();
            this.uxReportFileTextBox = new System.Windows.Forms.TextBox();
            this.uxTargetLabel = new System.Windows.Forms.Label();
            this.uxTargetComboBox = new System.Windows.Forms.ComboBox();
            this.uxTargetUrlTextBox = new System.Windows.Forms.TextBox();
            this.uxTargetUrlLabel = new System.Windows.Forms.Label();
            this.uxTargetFolderTextBox = new System.Windows.Forms.TextBox();
            this.uxTargetFolderLabel = new System.Windows.Forms.Label();
            this.uxPublishButton = new System.Windows.Forms.Button();
            this.uxCloseButton = new System.Windows.Forms.Button();
            this.uxLocalFolderTextBox = new System.Windows.Forms.TextBox();
            this.uxLocalFolderLabel = new System.Windows.Forms.Label();
            this.uxLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // uxReportFileLabel
            // 
            this.uxReportFileLabel.AutoSize = true;
            this.uxReportFileLabel.Location = new System.Drawing.Point(12, 9);
            this.uxReportFileLabel.Name = "uxReportFileLabel";
            this.uxReportFileLabel.Size = new System.Drawing.Size(58, 13);
            this.uxReportFileLabel.TabIndex = 0;
            this.uxReportFileLabel.Text = "Report File";
            // 
            // uxReportFileTextBox
            // 
            this.uxReportFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxReportFileTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.uxReportFileTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uxReportFileTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxReportFileTextBox.ForeColor = System.Drawing.Color.Blue;
            this.uxReportFileTextBox.Location = new System.Drawing.Point(12, 25);
            this.uxReportFileTextBox.Name = "uxReportFileTextBox";
            this.uxReportFileTextBox.ReadOnly = true;
            this.uxReportFileTextBox.Size = new System.Drawing.Size(488, 13);
            this.uxReportFileTextBox.TabIndex = 1;
            this.uxReportFileTextBox.TabStop = false;
            // 
            // uxTargetLabel
            // 
            this.uxTargetLabel.AutoSize = true;
            this.uxTargetLabel.Location = new System.Drawing.Point(12, 124);
            this.uxTargetLabel.Name = "uxTargetLabel";
            this.uxTargetLabel.Size = new System.Drawing.Size(97, 13);
            this.uxTargetLabel.TabIndex = 4;
            this.uxTargetLabel.Text = "Deployment &Target";
            // 
            // uxTargetComboBox
            // 
            this.uxTargetComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxTargetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxTargetComboBox.FormattingEnabled = true;
            this.uxTargetComboBox.Location = new System.Drawing.Point(12, 140);
            this.uxTargetComboBox.Name = "uxTargetComboBox";
            this.uxTargetComboBox.Size = new System.Drawing.Size(487, 21);
            this.uxTargetComboBox.TabIndex = 5;
            this.uxTargetComboBox.SelectedIndexChanged += new System.EventHandler(this.uxTargetComboBox_SelectedIndexChanged);
            // 
            // uxTargetUrlTextBox
            // 
            this.uxTargetUrlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxTargetUrlTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.uxTargetUrlTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uxTargetUrlTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTargetUrlTextBox.ForeColor = System.Drawing.Color.Blue;
            this.uxTargetUrlTextBox.Location = new System.Drawing.Point(12, 180);
            this.uxTargetUrlTextBox.Name = "uxTargetUrlTextBox";
            this.uxTargetUrlTextBox.ReadOnly = true;
            this.uxTargetUrlTextBox.Size = new System.Drawing.Size(487, 13);
            this.uxTargetUrlTextBox.TabIndex = 7;
            this.uxTargetUrlTextBox.TabStop = false;
            // 
            // uxTargetUrlLabel
            // 
            this.uxTargetUrlLabel.AutoSize = true;
            this.uxTargetUrlLabel.Location = new System.Drawing.Point(12, 164);
            this.uxTargetUrlLabel.Name = "uxTargetUrlLabel";
            this.uxTargetUrlLabel.Size = new System.Drawing.Size(98, 13);
            this.uxTargetUrlLabel.TabIndex = 6;
            this.uxTargetUrlLabel.Text = "Report Server URL";
            // 
            // uxTargetFolderTextBox
            // 
            this.uxTargetFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxTargetFolderTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.uxTargetFolderTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uxTargetFolderTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxTargetFolderTextBox.ForeColor = System.Drawing.Color.Blue;
            this.uxTargetFolderTextBox.Location = new System.Drawing.Point(15, 212);
            this.uxTargetFolderTextBox.Name = "uxTargetFolderTextBox";
            this.uxTargetFolderTextBox.ReadOnly = true;
            this.uxTargetFolderTextBox.Size = new System.Drawing.Size(484, 13);
            this.uxTargetFolderTextBox.TabIndex = 9;
            this.uxTargetFolderTextBox.TabStop = false;
            // 
            // uxTargetFolderLabel
            // 
            this.uxTargetFolderLabel.AutoSize = true;
            this.uxTargetFolderLabel.Location = new System.Drawing.Point(12, 196);
            this.uxTargetFolderLabel.Name = "uxTargetFolderLabel";
            this.uxTargetFolderLabel.Size = new System.Drawing.Size(70, 13);
            this.uxTargetFolderLabel.TabIndex = 8;
            this.uxTargetFolderLabel.Text = "Target Folder";
            // 
            // uxPublishButton
            // 
            this.uxPublishButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxPublishButton.Location = new System.Drawing.Point(506, 13);
            this.uxPublishButton.Name = "uxPublishButton";
            this.uxPublishButton.Size = new System.Drawing.Size(75, 23);
            this.uxPublishButton.TabIndex = 10;
            this.uxPublishButton.Text = "Publish";
            this.uxPublishButton.UseVisualStyleBackColor = true;
            this.uxPublishButton.Click += new System.EventHandler(this.uxPublishButton_Click);
            // 
            // uxCloseButton
            // 
            this.uxCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uxCloseButton.Location = new System.Drawing.Point(505, 43);
            this.uxCloseButton.Name = "uxCloseButton";
            this.uxCloseButton.Size = new System.Drawing.Size(75, 23);
            this.uxCloseButton.TabIndex = 11;
            this.uxCloseButton.Text = "Close";
            this.uxCloseButton.UseVisualStyleBackColor = true;
            // 
            // uxLocalFolderTextBox
            // 
            this.uxLocalFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxLocalFolderTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.uxLocalFolderTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uxLocalFolderTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxLocalFolderTextBox.ForeColor = System.Drawing.Color.Blue;
            this.uxLocalFolderTextBox.Location = new System.Drawing.Point(12, 57);
            this.uxLocalFolderTextBox.Multiline = true;
            this.uxLocalFolderTextBox.Name = "uxLocalFolderTextBox";
            this.uxLocalFolderTextBox.ReadOnly = true;
            this.uxLocalFolderTextBox.Size = new System.Drawing.Size(488, 64);
            this.uxLocalFolderTextBox.TabIndex = 3;
            this.uxLocalFolderTextBox.TabStop = false;
            // 
            // uxLocalFolderLabel
            // 
            this.uxLocalFolderLabel.AutoSize = true;
            this.uxLocalFolderLabel.Location = new System.Drawing.Point(12, 41);
            this.uxLocalFolderLabel.Name = "uxLocalFolderLabel";
            this.uxLocalFolderLabel.Size = new System.Drawing.Size(65, 13);
            this.uxLocalFolderLabel.TabIndex = 2;
            this.uxLocalFolderLabel.Text = "Local Folder";
            // 
            // uxLinkLabel
            // 
            this.uxLinkLabel.Location = new System.Drawing.Point(12, 232);
            this.uxLinkLabel.Name = "uxLinkLabel";
            this.uxLinkLabel.Size = new System.Drawing.Size(403, 16);
            this.uxLinkLabel.TabIndex = 13;
            // 
            // ReportPublisherForm
            // 
            this.AcceptButton = this.uxPublishButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.uxCloseButton;
            this.ClientSize = new System.Drawing.Size(593, 255);
            this.ControlBox = false;
            this.Controls.Add(this.uxLinkLabel);
            this.Controls.Add(this.uxLocalFolderTextBox);
            this.Controls.Add(this.uxLocalFolderLabel);
            this.Controls.Add(this.uxCloseButton);
            this.Controls.Add(this.uxPublishButton);
            this.Controls.Add(this.uxTargetFolderTextBox);
            this.Controls.Add(this.uxTargetFolderLabel);
            this.Controls.Add(this.uxTargetUrlTextBox);
            this.Controls.Add(this.uxTargetUrlLabel);
            this.Controls.Add(this.uxTargetComboBox);
            this.Controls.Add(this.uxTargetLabel);
            this.Controls.Add(this.uxReportFileTextBox);
            this.Controls.Add(this.uxReportFileLabel);
            this.MinimumSize = new System.Drawing.Size(250, 0);
            this.Name = "ReportPublisherForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Publish Report";
            this.ResizeBegin += new System.EventHandler(this.ReportPublisherForm_ResizeBegin);
            this.Resize += new System.EventHandler(this.ReportPublisherForm_Resize);
            this.ResizeEnd += new System.EventHandler(this.ReportPublisherForm_ResizeEnd);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label uxReportFileLabel;
        private System.Windows.Forms.TextBox uxReportFileTextBox;
        private System.Windows.Forms.Label uxTargetLabel;
        private System.Windows.Forms.ComboBox uxTargetComboBox;
        private System.Windows.Forms.TextBox uxTargetUrlTextBox;
        private System.Windows.Forms.Label uxTargetUrlLabel;
        private System.Windows.Forms.TextBox uxTargetFolderTextBox;
        private System.Windows.Forms.Label uxTargetFolderLabel;
        private System.Windows.Forms.Button uxPublishButton;
        private System.Windows.Forms.Button uxCloseButton;
        private System.Windows.Forms.TextBox uxLocalFolderTextBox;
        private System.Windows.Forms.Label uxLocalFolderLabel;
        private System.Windows.Forms.LinkLabel uxLinkLabel;
    }
}
