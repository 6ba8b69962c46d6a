namespace OutlookAddIn2010
{
    partial class MailList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailList));
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.LanguageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnglishMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TraditionalChineseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SimplifiedChineseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AccountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AccountSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.AddAccountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogoutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DownloadToMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LoginPanel = new System.Windows.Forms.Panel();
            this.LoginBoxPanel = new System.Windows.Forms.Panel();
            this.LoginTypeButton = new System.Windows.Forms.Button();
            this.OAuthLoginTypeButton = new System.Windows.Forms.Button();
            this.HostLabel = new System.Windows.Forms.Label();
            this.HostTextBox = new System.Windows.Forms.TextBox();
            this.PortLabel = new System.Windows.Forms.Label();
            this.PortTextBox = new System.Windows.Forms.TextBox();
            this.SSLCheckBox = new System.Windows.Forms.CheckBox();
            this.PasswordLoginPanel = new System.Windows.Forms.Panel();
            this.AccountLabel = new System.Windows.Forms.Label();
            this.AccountTextBox = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.CaptchaLabel = new System.Windows.Forms.Label();
            this.CaptchaTextBox = new System.Windows.Forms.TextBox();
            this.CaptchaPictureBox = new System.Windows.Forms.PictureBox();
            this.LoginButton = new OutlookAddIn2010.Theme.RoundButton();
            this.OAuthLoginPanel = new System.Windows.Forms.Panel();
            this.GoogleOAuthButton = new System.Windows.Forms.Button();
            this.Office365OAuthButton = new System.Windows.Forms.Button();
            this.MailListPanel = new System.Windows.Forms.Panel();
            this.MailDataGridView = new System.Windows.Forms.DataGridView();
            this.SubjectColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FromColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PagingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.PrevPageButton = new System.Windows.Forms.Button();
            this.PageLabel = new System.Windows.Forms.Label();
            this.NextPageButton = new System.Windows.Forms.Button();
            this.PageLenLabel = new System.Windows.Forms.Label();
            this.PageComboBox = new System.Windows.Forms.ComboBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.ToolPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.FilterPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.CurrentFilterUserLabel = new System.Windows.Forms.Label();
            this.FilterTextBox = new System.Windows.Forms.TextBox();
            this.SwitchFilterButton = new System.Windows.Forms.Button();
            this.SaveAsPSTButton = new System.Windows.Forms.Button();
            this.Download_ALL_PST_Button = new System.Windows.Forms.Button();
            this.SearchPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.QuickSetComboBox = new System.Windows.Forms.ComboBox();
            this.StartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DateToLabel = new System.Windows.Forms.Label();
            this.EndDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DateTypeComboBox = new System.Windows.Forms.ComboBox();
            this.KeywordTextBox = new System.Windows.Forms.TextBox();
            this.SearchButton = new System.Windows.Forms.Button();
            this.AdvancedSearchButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MenuStrip.SuspendLayout();
            this.LoginPanel.SuspendLayout();
            this.LoginBoxPanel.SuspendLayout();
            this.PasswordLoginPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CaptchaPictureBox)).BeginInit();
            this.OAuthLoginPanel.SuspendLayout();
            this.MailListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MailDataGridView)).BeginInit();
            this.PagingPanel.SuspendLayout();
            this.ToolPanel.SuspendLayout();
            this.FilterPanel.SuspendLayout();
            this.SearchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LanguageMenuItem,
            this.AccountMenuItem,
            this.DownloadToMenuItem});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(911, 24);
            this.MenuStrip.TabIndex = 0;
            // 
            // LanguageMenuItem
            // 
            this.LanguageMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EnglishMenuItem,
            this.TraditionalChineseMenuItem,
            this.SimplifiedChineseMenuItem});
            this.LanguageMenuItem.Name = "LanguageMenuItem";
            resources.ApplyResources(this.LanguageMenuItem, "LanguageMenuItem");
            // 
            // EnglishMenuItem
            // 
            this.EnglishMenuItem.Name = "EnglishMenuItem";
            resources.ApplyResources(this.EnglishMenuItem, "EnglishMenuItem");
            this.EnglishMenuItem.Click += new System.EventHandler(this.LanguageItem_Click);
            // 
            // TraditionalChineseMenuItem
            // 
            this.TraditionalChineseMenuItem.Name = "TraditionalChineseMenuItem";
            resources.ApplyResources(this.TraditionalChineseMenuItem, "TraditionalChineseMenuItem");
            this.TraditionalChineseMenuItem.Click += new System.EventHandler(this.LanguageItem_Click);
            // 
            // SimplifiedChineseMenuItem
            // 
            this.SimplifiedChineseMenuItem.Name = "SimplifiedChineseMenuItem";
            resources.ApplyResources(this.SimplifiedChineseMenuItem, "SimplifiedChineseMenuItem");
            this.SimplifiedChineseMenuItem.Click += new System.EventHandler(this.LanguageItem_Click);
            // 
            // AccountMenuItem
            // 
            this.AccountMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AccountSeparator,
            this.AddAccountMenuItem,
            this.LogoutMenuItem});
            this.AccountMenuItem.Name = "AccountMenuItem";
            resources.ApplyResources(this.AccountMenuItem, "AccountMenuItem");
            // 
            // AccountSeparator
            // 
            this.AccountSeparator.Name = "AccountSeparator";
            // 
            // AddAccountMenuItem
            // 
            this.AddAccountMenuItem.Name = "AddAccountMenuItem";
            resources.ApplyResources(this.AddAccountMenuItem, "AddAccountMenuItem");
            this.AddAccountMenuItem.Click += new System.EventHandler(this.AddAccountMenuItem_Click);
            // 
            // LogoutMenuItem
            // 
            this.LogoutMenuItem.Name = "LogoutMenuItem";
            resources.ApplyResources(this.LogoutMenuItem, "LogoutMenuItem");
            this.LogoutMenuItem.Click += new System.EventHandler(this.LogoutMenuItem_Click);
            // 
            // DownloadToMenuItem
            // 
            this.DownloadToMenuItem.Name = "DownloadToMenuItem";
            resources.ApplyResources(this.DownloadToMenuItem, "DownloadToMenuItem");
            this.DownloadToMenuItem.Click += new System.EventHandler(this.DownloadToMenuItem_Click);
            // 
            // LoginPanel
            // 
            this.LoginPanel.Controls.Add(this.LoginBoxPanel);
            this.LoginPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoginPanel.Location = new System.Drawing.Point(0, 24);
            this.LoginPanel.Name = "LoginPanel";
            this.LoginPanel.Size = new System.Drawing.Size(911, 576);
            this.LoginPanel.TabIndex = 1;
            // 
            // LoginBoxPanel
            // 
            this.LoginBoxPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.LoginBoxPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LoginBoxPanel.Controls.Add(this.LoginTypeButton);
            this.LoginBoxPanel.Controls.Add(this.OAuthLoginTypeButton);
            this.LoginBoxPanel.Controls.Add(this.HostLabel);
            this.LoginBoxPanel.Controls.Add(this.HostTextBox);
            this.LoginBoxPanel.Controls.Add(this.PortLabel);
            this.LoginBoxPanel.Controls.Add(this.PortTextBox);
            this.LoginBoxPanel.Controls.Add(this.SSLCheckBox);
            this.LoginBoxPanel.Controls.Add(this.PasswordLoginPanel);
            this.LoginBoxPanel.Controls.Add(this.OAuthLoginPanel);
            this.LoginBoxPanel.Location = new System.Drawing.Point(235, 128);
            this.LoginBoxPanel.Name = "LoginBoxPanel";
            this.LoginBoxPanel.Size = new System.Drawing.Size(440, 300);
            this.LoginBoxPanel.TabIndex = 0;
            // 
            // LoginTypeButton
            // 
            this.LoginTypeButton.Location = new System.Drawing.Point(0, 0);
            this.LoginTypeButton.Name = "LoginTypeButton";
            this.LoginTypeButton.Size = new System.Drawing.Size(219, 35);
            this.LoginTypeButton.TabIndex = 0;
            resources.ApplyResources(this.LoginTypeButton, "LoginTypeButton");
            this.LoginTypeButton.Click += new System.EventHandler(this.LoginTypeButton_Click);
            // 
            // OAuthLoginTypeButton
            // 
            this.OAuthLoginTypeButton.Location = new System.Drawing.Point(219, 0);
            this.OAuthLoginTypeButton.Name = "OAuthLoginTypeButton";
            this.OAuthLoginTypeButton.Size = new System.Drawing.Size(219, 35);
            this.OAuthLoginTypeButton.TabIndex = 1;
            resources.ApplyResources(this.OAuthLoginTypeButton, "OAuthLoginTypeButton");
            this.OAuthLoginTypeButton.Click += new System.EventHandler(this.LoginTypeButton_Click);
            // 
            // HostLabel
            // 
            this.HostLabel.AutoSize = true;
            this.HostLabel.Location = new System.Drawing.Point(30, 58);
            this.HostLabel.Name = "HostLabel";
            resources.ApplyResources(this.HostLabel, "HostLabel");
            // 
            // HostTextBox
            // 
            this.HostTextBox.Location = new System.Drawing.Point(130, 55);
            this.HostTextBox.Name = "HostTextBox";
            this.HostTextBox.Size = new System.Drawing.Size(280, 21);
            this.HostTextBox.TabIndex = 2;
            // 
            // PortLabel
            // 
            this.PortLabel.AutoSize = true;
            this.PortLabel.Location = new System.Drawing.Point(30, 91);
            this.PortLabel.Name = "PortLabel";
            resources.ApplyResources(this.PortLabel, "PortLabel");
            // 
            // PortTextBox
            // 
            this.PortTextBox.Location = new System.Drawing.Point(130, 88);
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.Size = new System.Drawing.Size(100, 21);
            this.PortTextBox.TabIndex = 3;
            // 
            // SSLCheckBox
            // 
            this.SSLCheckBox.Location = new System.Drawing.Point(245, 86);
            this.SSLCheckBox.Name = "SSLCheckBox";
            this.SSLCheckBox.Size = new System.Drawing.Size(75, 25);
            this.SSLCheckBox.TabIndex = 4;
            resources.ApplyResources(this.SSLCheckBox, "SSLCheckBox");
            // 
            // PasswordLoginPanel
            // 
            this.PasswordLoginPanel.Controls.Add(this.AccountLabel);
            this.PasswordLoginPanel.Controls.Add(this.AccountTextBox);
            this.PasswordLoginPanel.Controls.Add(this.PasswordLabel);
            this.PasswordLoginPanel.Controls.Add(this.PasswordTextBox);
            this.PasswordLoginPanel.Controls.Add(this.CaptchaLabel);
            this.PasswordLoginPanel.Controls.Add(this.CaptchaTextBox);
            this.PasswordLoginPanel.Controls.Add(this.CaptchaPictureBox);
            this.PasswordLoginPanel.Controls.Add(this.LoginButton);
            this.PasswordLoginPanel.Location = new System.Drawing.Point(0, 118);
            this.PasswordLoginPanel.Name = "PasswordLoginPanel";
            this.PasswordLoginPanel.Size = new System.Drawing.Size(438, 180);
            this.PasswordLoginPanel.TabIndex = 5;
            // 
            // AccountLabel
            // 
            this.AccountLabel.AutoSize = true;
            this.AccountLabel.Location = new System.Drawing.Point(30, 8);
            this.AccountLabel.Name = "AccountLabel";
            resources.ApplyResources(this.AccountLabel, "AccountLabel");
            // 
            // AccountTextBox
            // 
            this.AccountTextBox.Location = new System.Drawing.Point(130, 5);
            this.AccountTextBox.Name = "AccountTextBox";
            this.AccountTextBox.Size = new System.Drawing.Size(280, 21);
            this.AccountTextBox.TabIndex = 0;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(30, 41);
            this.PasswordLabel.Name = "PasswordLabel";
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(130, 38);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(280, 21);
            this.PasswordTextBox.TabIndex = 1;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // CaptchaLabel
            // 
            this.CaptchaLabel.AutoSize = true;
            this.CaptchaLabel.Location = new System.Drawing.Point(30, 79);
            this.CaptchaLabel.Name = "CaptchaLabel";
            this.CaptchaLabel.Visible = false;
            resources.ApplyResources(this.CaptchaLabel, "CaptchaLabel");
            // 
            // CaptchaTextBox
            // 
            this.CaptchaTextBox.Location = new System.Drawing.Point(130, 76);
            this.CaptchaTextBox.Name = "CaptchaTextBox";
            this.CaptchaTextBox.Size = new System.Drawing.Size(140, 21);
            this.CaptchaTextBox.TabIndex = 2;
            this.CaptchaTextBox.Visible = false;
            // 
            // CaptchaPictureBox
            // 
            this.CaptchaPictureBox.Location = new System.Drawing.Point(280, 70);
            this.CaptchaPictureBox.Name = "CaptchaPictureBox";
            this.CaptchaPictureBox.Size = new System.Drawing.Size(130, 34);
            this.CaptchaPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.CaptchaPictureBox.Visible = false;
            // 
            // LoginButton
            // 
            this.LoginButton.Location = new System.Drawing.Point(335, 120);
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new System.Drawing.Size(75, 25);
            this.LoginButton.TabIndex = 3;
            resources.ApplyResources(this.LoginButton, "LoginButton");
            this.LoginButton.Click += new System.EventHandler(this.LoginButton_Click);
            // 
            // OAuthLoginPanel
            // 
            this.OAuthLoginPanel.Controls.Add(this.GoogleOAuthButton);
            this.OAuthLoginPanel.Controls.Add(this.Office365OAuthButton);
            this.OAuthLoginPanel.Location = new System.Drawing.Point(0, 118);
            this.OAuthLoginPanel.Name = "OAuthLoginPanel";
            this.OAuthLoginPanel.Size = new System.Drawing.Size(438, 180);
            this.OAuthLoginPanel.TabIndex = 6;
            this.OAuthLoginPanel.Visible = false;
            // 
            // GoogleOAuthButton
            // 
            this.GoogleOAuthButton.Location = new System.Drawing.Point(130, 15);
            this.GoogleOAuthButton.Name = "GoogleOAuthButton";
            this.GoogleOAuthButton.Size = new System.Drawing.Size(280, 35);
            this.GoogleOAuthButton.TabIndex = 0;
            resources.ApplyResources(this.GoogleOAuthButton, "GoogleOAuthButton");
            this.GoogleOAuthButton.Click += new System.EventHandler(this.OAuthButton_Click);
            // 
            // Office365OAuthButton
            // 
            this.Office365OAuthButton.Location = new System.Drawing.Point(130, 60);
            this.Office365OAuthButton.Name = "Office365OAuthButton";
            this.Office365OAuthButton.Size = new System.Drawing.Size(280, 35);
            this.Office365OAuthButton.TabIndex = 1;
            resources.ApplyResources(this.Office365OAuthButton, "Office365OAuthButton");
            this.Office365OAuthButton.Click += new System.EventHandler(this.OAuthButton_Click);
            // 
            // MailListPanel
            // 
            this.MailListPanel.Controls.Add(this.MailDataGridView);
            this.MailListPanel.Controls.Add(this.PagingPanel);
            this.MailListPanel.Controls.Add(this.ToolPanel);
            this.MailListPanel.Controls.Add(this.SearchPanel);
            this.MailListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MailListPanel.Location = new System.Drawing.Point(0, 24);
            this.MailListPanel.Name = "MailListPanel";
            this.MailListPanel.Size = new System.Drawing.Size(911, 576);
            this.MailListPanel.TabIndex = 2;
            this.MailListPanel.Visible = false;
            // 
            // MailDataGridView
            // 
            this.MailDataGridView.AllowUserToAddRows = false;
            this.MailDataGridView.AllowUserToDeleteRows = false;
            this.MailDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.MailDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.MailDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SubjectColumn,
            this.FromColumn,
            this.ToColumn,
            this.DateColumn});
            this.MailDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MailDataGridView.Name = "MailDataGridView";
            this.MailDataGridView.ReadOnly = true;
            this.MailDataGridView.RowHeadersVisible = false;
            this.MailDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MailDataGridView.TabIndex = 0;
            // 
            // SubjectColumn
            // 
            this.SubjectColumn.FillWeight = 40F;
            this.SubjectColumn.Name = "SubjectColumn";
            resources.ApplyResources(this.SubjectColumn, "SubjectColumn");
            // 
            // FromColumn
            // 
            this.FromColumn.FillWeight = 20F;
            this.FromColumn.Name = "FromColumn";
            resources.ApplyResources(this.FromColumn, "FromColumn");
            // 
            // ToColumn
            // 
            this.ToColumn.FillWeight = 20F;
            this.ToColumn.Name = "ToColumn";
            resources.ApplyResources(this.ToColumn, "ToColumn");
            // 
            // DateColumn
            // 
            this.DateColumn.FillWeight = 20F;
            this.DateColumn.Name = "DateColumn";
            resources.ApplyResources(this.DateColumn, "DateColumn");
            // 
            // PagingPanel
            // 
            this.PagingPanel.Controls.Add(this.PrevPageButton);
            this.PagingPanel.Controls.Add(this.PageLabel);
            this.PagingPanel.Controls.Add(this.NextPageButton);
            this.PagingPanel.Controls.Add(this.PageLenLabel);
            this.PagingPanel.Controls.Add(this.PageComboBox);
            this.PagingPanel.Controls.Add(this.StatusLabel);
            this.PagingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PagingPanel.Name = "PagingPanel";
            this.PagingPanel.Padding = new System.Windows.Forms.Padding(5, 2, 5, 0);
            this.PagingPanel.Size = new System.Drawing.Size(911, 34);
            this.PagingPanel.TabIndex = 1;
            // 
            // PrevPageButton
            // 
            this.PrevPageButton.Name = "PrevPageButton";
            this.PrevPageButton.Size = new System.Drawing.Size(40, 25);
            this.PrevPageButton.TabIndex = 0;
            resources.ApplyResources(this.PrevPageButton, "PrevPageButton");
            this.PrevPageButton.Click += new System.EventHandler(this.PageButton_Click);
            // 
            // PageLabel
            // 
            this.PageLabel.AutoSize = true;
            this.PageLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.PageLabel.Name = "PageLabel";
            this.PageLabel.Text = "0 / 0";
            // 
            // NextPageButton
            // 
            this.NextPageButton.Name = "NextPageButton";
            this.NextPageButton.Size = new System.Drawing.Size(40, 25);
            this.NextPageButton.TabIndex = 1;
            resources.ApplyResources(this.NextPageButton, "NextPageButton");
            this.NextPageButton.Click += new System.EventHandler(this.PageButton_Click);
            // 
            // PageLenLabel
            // 
            this.PageLenLabel.AutoSize = true;
            this.PageLenLabel.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
            this.PageLenLabel.Name = "PageLenLabel";
            resources.ApplyResources(this.PageLenLabel, "PageLenLabel");
            // 
            // PageComboBox
            // 
            this.PageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PageComboBox.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100"});
            this.PageComboBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.PageComboBox.Name = "PageComboBox";
            this.PageComboBox.Size = new System.Drawing.Size(60, 20);
            this.PageComboBox.TabIndex = 2;
            this.PageComboBox.SelectedIndexChanged += new System.EventHandler(this.PageComboBox_SelectedIndexChanged);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Margin = new System.Windows.Forms.Padding(20, 8, 3, 0);
            this.StatusLabel.Name = "StatusLabel";
            // 
            // ToolPanel
            // 
            this.ToolPanel.Controls.Add(this.FilterPanel);
            this.ToolPanel.Controls.Add(this.SaveAsPSTButton);
            this.ToolPanel.Controls.Add(this.Download_ALL_PST_Button);
            this.ToolPanel.AutoSize = true;
            this.ToolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ToolPanel.Name = "ToolPanel";
            this.ToolPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ToolPanel.Size = new System.Drawing.Size(911, 34);
            this.ToolPanel.TabIndex = 2;
            // 
            // FilterPanel
            // 
            this.FilterPanel.AutoSize = true;
            this.FilterPanel.Controls.Add(this.CurrentFilterUserLabel);
            this.FilterPanel.Controls.Add(this.FilterTextBox);
            this.FilterPanel.Controls.Add(this.SwitchFilterButton);
            this.FilterPanel.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.FilterPanel.Name = "FilterPanel";
            this.FilterPanel.Visible = false;
            // 
            // CurrentFilterUserLabel
            // 
            this.CurrentFilterUserLabel.AutoSize = true;
            this.CurrentFilterUserLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.CurrentFilterUserLabel.Name = "CurrentFilterUserLabel";
            // 
            // FilterTextBox
            // 
            this.FilterTextBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.FilterTextBox.Name = "FilterTextBox";
            this.FilterTextBox.Size = new System.Drawing.Size(160, 21);
            this.FilterTextBox.TabIndex = 0;
            // 
            // SwitchFilterButton
            // 
            this.SwitchFilterButton.AutoSize = true;
            this.SwitchFilterButton.Name = "SwitchFilterButton";
            this.SwitchFilterButton.Size = new System.Drawing.Size(75, 25);
            this.SwitchFilterButton.TabIndex = 1;
            resources.ApplyResources(this.SwitchFilterButton, "SwitchFilterButton");
            this.SwitchFilterButton.Click += new System.EventHandler(this.SwitchFilterButton_Click);
            // 
            // SaveAsPSTButton
            // 
            this.SaveAsPSTButton.AutoSize = true;
            this.SaveAsPSTButton.Name = "SaveAsPSTButton";
            this.SaveAsPSTButton.Size = new System.Drawing.Size(110, 25);
            this.SaveAsPSTButton.TabIndex = 1;
            resources.ApplyResources(this.SaveAsPSTButton, "SaveAsPSTButton");
            this.SaveAsPSTButton.Click += new System.EventHandler(this.SaveAsPSTButton_Click);
            // 
            // Download_ALL_PST_Button
            // 
            this.Download_ALL_PST_Button.AutoSize = true;
            this.Download_ALL_PST_Button.Name = "Download_ALL_PST_Button";
            this.Download_ALL_PST_Button.Size = new System.Drawing.Size(130, 25);
            this.Download_ALL_PST_Button.TabIndex = 2;
            resources.ApplyResources(this.Download_ALL_PST_Button, "Download_ALL_PST_Button");
            this.Download_ALL_PST_Button.Click += new System.EventHandler(this.Download_ALL_PST_Button_Click);
            // 
            // SearchPanel
            // 
            this.SearchPanel.Controls.Add(this.QuickSetComboBox);
            this.SearchPanel.Controls.Add(this.StartDateTimePicker);
            this.SearchPanel.Controls.Add(this.DateToLabel);
            this.SearchPanel.Controls.Add(this.EndDateTimePicker);
            this.SearchPanel.Controls.Add(this.DateTypeComboBox);
            this.SearchPanel.Controls.Add(this.KeywordTextBox);
            this.SearchPanel.Controls.Add(this.SearchButton);
            this.SearchPanel.Controls.Add(this.AdvancedSearchButton);
            this.SearchPanel.Controls.Add(this.ClearButton);
            this.SearchPanel.AutoSize = true;
            this.SearchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchPanel.Name = "SearchPanel";
            this.SearchPanel.Padding = new System.Windows.Forms.Padding(5, 6, 5, 0);
            this.SearchPanel.Size = new System.Drawing.Size(911, 38);
            this.SearchPanel.TabIndex = 3;
            // 
            // QuickSetComboBox
            // 
            this.QuickSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.QuickSetComboBox.Items.AddRange(new object[] {
            resources.GetString("QuickSetComboBox.Items"),
            resources.GetString("QuickSetComboBox.Items1"),
            resources.GetString("QuickSetComboBox.Items2"),
            resources.GetString("QuickSetComboBox.Items3"),
            resources.GetString("QuickSetComboBox.Items4")});
            this.QuickSetComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.QuickSetComboBox.Name = "QuickSetComboBox";
            this.QuickSetComboBox.Size = new System.Drawing.Size(100, 20);
            this.QuickSetComboBox.TabIndex = 0;
            this.QuickSetComboBox.SelectedIndexChanged += new System.EventHandler(this.QuickSetComboBox_SelectedIndexChanged);
            // 
            // StartDateTimePicker
            // 
            this.StartDateTimePicker.CustomFormat = "yyyy-MM-dd";
            this.StartDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartDateTimePicker.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.StartDateTimePicker.Name = "StartDateTimePicker";
            this.StartDateTimePicker.Size = new System.Drawing.Size(105, 21);
            this.StartDateTimePicker.TabIndex = 1;
            // 
            // DateToLabel
            // 
            this.DateToLabel.AutoSize = true;
            this.DateToLabel.Margin = new System.Windows.Forms.Padding(2, 6, 2, 0);
            this.DateToLabel.Name = "DateToLabel";
            resources.ApplyResources(this.DateToLabel, "DateToLabel");
            // 
            // EndDateTimePicker
            // 
            this.EndDateTimePicker.CustomFormat = "yyyy-MM-dd";
            this.EndDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndDateTimePicker.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.EndDateTimePicker.Name = "EndDateTimePicker";
            this.EndDateTimePicker.Size = new System.Drawing.Size(105, 21);
            this.EndDateTimePicker.TabIndex = 2;
            // 
            // DateTypeComboBox
            // 
            this.DateTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DateTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("DateTypeComboBox.Items"),
            resources.GetString("DateTypeComboBox.Items1")});
            this.DateTypeComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.DateTypeComboBox.Name = "DateTypeComboBox";
            this.DateTypeComboBox.Size = new System.Drawing.Size(90, 20);
            this.DateTypeComboBox.TabIndex = 3;
            this.DateTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.DateTypeComboBox_SelectedIndexChanged);
            // 
            // KeywordTextBox
            // 
            this.KeywordTextBox.Margin = new System.Windows.Forms.Padding(6, 3, 3, 0);
            this.KeywordTextBox.Name = "KeywordTextBox";
            this.KeywordTextBox.Size = new System.Drawing.Size(150, 21);
            this.KeywordTextBox.TabIndex = 4;
            this.KeywordTextBox.TextChanged += new System.EventHandler(this.KeywordTextBox_TextChanged);
            this.KeywordTextBox.Enter += new System.EventHandler(this.KeywordTextBox_Enter);
            this.KeywordTextBox.Leave += new System.EventHandler(this.KeywordTextBox_Leave);
            // 
            // SearchButton
            // 
            this.SearchButton.AutoSize = true;
            this.SearchButton.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(65, 25);
            this.SearchButton.TabIndex = 5;
            resources.ApplyResources(this.SearchButton, "SearchButton");
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // AdvancedSearchButton
            // 
            this.AdvancedSearchButton.AutoSize = true;
            this.AdvancedSearchButton.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.AdvancedSearchButton.Name = "AdvancedSearchButton";
            this.AdvancedSearchButton.Size = new System.Drawing.Size(110, 25);
            this.AdvancedSearchButton.TabIndex = 6;
            resources.ApplyResources(this.AdvancedSearchButton, "AdvancedSearchButton");
            this.AdvancedSearchButton.Click += new System.EventHandler(this.AdvancedSearchButton_Click);
            // 
            // ClearButton
            // 
            this.ClearButton.AutoSize = true;
            this.ClearButton.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(60, 25);
            this.ClearButton.TabIndex = 7;
            resources.ApplyResources(this.ClearButton, "ClearButton");
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // MailList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 600);
            this.Controls.Add(this.MailListPanel);
            this.Controls.Add(this.LoginPanel);
            this.Controls.Add(this.MenuStrip);
            this.MainMenuStrip = this.MenuStrip;
            this.MinimumSize = new System.Drawing.Size(640, 420);
            this.Name = "MailList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.LoginBoxPanel.ResumeLayout(false);
            this.LoginBoxPanel.PerformLayout();
            this.PasswordLoginPanel.ResumeLayout(false);
            this.PasswordLoginPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CaptchaPictureBox)).EndInit();
            this.OAuthLoginPanel.ResumeLayout(false);
            this.LoginPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MailDataGridView)).EndInit();
            this.PagingPanel.ResumeLayout(false);
            this.PagingPanel.PerformLayout();
            this.FilterPanel.ResumeLayout(false);
            this.FilterPanel.PerformLayout();
            this.ToolPanel.ResumeLayout(false);
            this.ToolPanel.PerformLayout();
            this.SearchPanel.ResumeLayout(false);
            this.SearchPanel.PerformLayout();
            this.MailListPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem LanguageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EnglishMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TraditionalChineseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SimplifiedChineseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AccountMenuItem;
        private System.Windows.Forms.ToolStripSeparator AccountSeparator;
        private System.Windows.Forms.ToolStripMenuItem AddAccountMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LogoutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DownloadToMenuItem;
        private System.Windows.Forms.Panel LoginPanel;
        private System.Windows.Forms.Panel LoginBoxPanel;
        private System.Windows.Forms.Button LoginTypeButton;
        private System.Windows.Forms.Button OAuthLoginTypeButton;
        private System.Windows.Forms.Label HostLabel;
        private System.Windows.Forms.TextBox HostTextBox;
        private System.Windows.Forms.Label PortLabel;
        private System.Windows.Forms.TextBox PortTextBox;
        private System.Windows.Forms.CheckBox SSLCheckBox;
        private System.Windows.Forms.Panel PasswordLoginPanel;
        private System.Windows.Forms.Label AccountLabel;
        private System.Windows.Forms.TextBox AccountTextBox;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox PasswordTextBox;
        private System.Windows.Forms.Label CaptchaLabel;
        private System.Windows.Forms.TextBox CaptchaTextBox;
        private System.Windows.Forms.PictureBox CaptchaPictureBox;
        private OutlookAddIn2010.Theme.RoundButton LoginButton;
        private System.Windows.Forms.Panel OAuthLoginPanel;
        private System.Windows.Forms.Button GoogleOAuthButton;
        private System.Windows.Forms.Button Office365OAuthButton;
        private System.Windows.Forms.Panel MailListPanel;
        private System.Windows.Forms.DataGridView MailDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubjectColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FromColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ToColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateColumn;
        private System.Windows.Forms.FlowLayoutPanel PagingPanel;
        private System.Windows.Forms.Button PrevPageButton;
        private System.Windows.Forms.Label PageLabel;
        private System.Windows.Forms.Button NextPageButton;
        private System.Windows.Forms.Label PageLenLabel;
        private System.Windows.Forms.ComboBox PageComboBox;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.FlowLayoutPanel ToolPanel;
        private System.Windows.Forms.FlowLayoutPanel FilterPanel;
        private System.Windows.Forms.Label CurrentFilterUserLabel;
        private System.Windows.Forms.TextBox FilterTextBox;
        private System.Windows.Forms.Button SwitchFilterButton;
        private System.Windows.Forms.Button SaveAsPSTButton;
        private System.Windows.Forms.Button Download_ALL_PST_Button;
        private System.Windows.Forms.FlowLayoutPanel SearchPanel;
        private System.Windows.Forms.ComboBox QuickSetComboBox;
        private System.Windows.Forms.DateTimePicker StartDateTimePicker;
        private System.Windows.Forms.Label DateToLabel;
        private System.Windows.Forms.DateTimePicker EndDateTimePicker;
        private System.Windows.Forms.ComboBox DateTypeComboBox;
        private System.Windows.Forms.TextBox KeywordTextBox;
        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.Button AdvancedSearchButton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.ToolTip ToolTip;
    }
}
