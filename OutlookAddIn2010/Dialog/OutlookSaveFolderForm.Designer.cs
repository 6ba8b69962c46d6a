namespace OutlookAddIn2010.Dialog
{
    partial class OutlookSaveFolderForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookSaveFolderForm));
            this.OutlookSaveFolderTreeView = new System.Windows.Forms.TreeView();
            this.EmlStorageLocationTitleLabel = new System.Windows.Forms.Label();
            this.EmlStorageLocationLabel = new System.Windows.Forms.Label();
            this.SetEmlStorageLocationButton = new System.Windows.Forms.Button();
            this.CancelSaveASButton = new System.Windows.Forms.Button();
            this.AskImportDirCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // OutlookSaveFolderTreeView
            // 
            resources.ApplyResources(this.OutlookSaveFolderTreeView, "OutlookSaveFolderTreeView");
            this.OutlookSaveFolderTreeView.Cursor = System.Windows.Forms.Cursors.Default;
            this.OutlookSaveFolderTreeView.Name = "OutlookSaveFolderTreeView";
            this.OutlookSaveFolderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OutlookSaveFolderTreeView_AfterSelect);
            this.OutlookSaveFolderTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OutlookSaveFolderTreeView_MouseDown);
            this.OutlookSaveFolderTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OutlookSaveFolderTreeView_MouseMove);
            // 
            // EmlStorageLocationTitleLabel
            // 
            resources.ApplyResources(this.EmlStorageLocationTitleLabel, "EmlStorageLocationTitleLabel");
            this.EmlStorageLocationTitleLabel.Name = "EmlStorageLocationTitleLabel";
            // 
            // EmlStorageLocationLabel
            // 
            resources.ApplyResources(this.EmlStorageLocationLabel, "EmlStorageLocationLabel");
            this.EmlStorageLocationLabel.Name = "EmlStorageLocationLabel";
            // 
            // SetEmlStorageLocationButton
            // 
            resources.ApplyResources(this.SetEmlStorageLocationButton, "SetEmlStorageLocationButton");
            this.SetEmlStorageLocationButton.Name = "SetEmlStorageLocationButton";
            this.SetEmlStorageLocationButton.Click += new System.EventHandler(this.SetEmlStorageLocationButton_Click);
            // 
            // CancelSaveASButton
            // 
            resources.ApplyResources(this.CancelSaveASButton, "CancelSaveASButton");
            this.CancelSaveASButton.Name = "CancelSaveASButton";
            this.CancelSaveASButton.Click += new System.EventHandler(this.CancelSaveASButton_Click);
            // 
            // AskImportDirCheckBox
            // 
            resources.ApplyResources(this.AskImportDirCheckBox, "AskImportDirCheckBox");
            this.AskImportDirCheckBox.Name = "AskImportDirCheckBox";
            this.AskImportDirCheckBox.UseVisualStyleBackColor = true;
            // 
            // OutlookSaveFolderForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AskImportDirCheckBox);
            this.Controls.Add(this.CancelSaveASButton);
            this.Controls.Add(this.SetEmlStorageLocationButton);
            this.Controls.Add(this.EmlStorageLocationLabel);
            this.Controls.Add(this.EmlStorageLocationTitleLabel);
            this.Controls.Add(this.OutlookSaveFolderTreeView);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutlookSaveFolderForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView OutlookSaveFolderTreeView;
        private System.Windows.Forms.Label EmlStorageLocationTitleLabel;
        private System.Windows.Forms.Label EmlStorageLocationLabel;
        private System.Windows.Forms.Button SetEmlStorageLocationButton;
        private System.Windows.Forms.Button CancelSaveASButton;
        private System.Windows.Forms.CheckBox AskImportDirCheckBox;
    }
}
