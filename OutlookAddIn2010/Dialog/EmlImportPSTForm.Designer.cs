namespace OutlookAddIn2010.Dialog
{
    partial class EmlImportPSTForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmlImportPSTForm));
            this.DownloadCountProgressBar = new System.Windows.Forms.ProgressBar();
            this.CancelDowloadButton = new System.Windows.Forms.Button();
            this.DownloadCountLabel = new System.Windows.Forms.Label();
            this.SubjectLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // DownloadCountProgressBar
            // 
            resources.ApplyResources(this.DownloadCountProgressBar, "DownloadCountProgressBar");
            this.DownloadCountProgressBar.Name = "DownloadCountProgressBar";
            this.DownloadCountProgressBar.Step = 1;
            // 
            // CancelDowloadButton
            // 
            resources.ApplyResources(this.CancelDowloadButton, "CancelDowloadButton");
            this.CancelDowloadButton.Name = "CancelDowloadButton";
            this.CancelDowloadButton.Click += new System.EventHandler(this.CancelDowloadButton_Click);
            // 
            // DownloadCountLabel
            // 
            resources.ApplyResources(this.DownloadCountLabel, "DownloadCountLabel");
            this.DownloadCountLabel.Name = "DownloadCountLabel";
            // 
            // SubjectLabel
            // 
            this.SubjectLabel.AutoEllipsis = true;
            resources.ApplyResources(this.SubjectLabel, "SubjectLabel");
            this.SubjectLabel.Name = "SubjectLabel";
            // 
            // EmlImportPSTForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SubjectLabel);
            this.Controls.Add(this.DownloadCountLabel);
            this.Controls.Add(this.CancelDowloadButton);
            this.Controls.Add(this.DownloadCountProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmlImportPSTForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EmlImportPSTForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar DownloadCountProgressBar;
        private System.Windows.Forms.Button CancelDowloadButton;
        private System.Windows.Forms.Label DownloadCountLabel;
        private System.Windows.Forms.Label SubjectLabel;
    }
}
