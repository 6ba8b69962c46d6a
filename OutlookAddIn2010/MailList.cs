/*
 * Shows a sign-in panel until an account is signed in, then a paged list of that account's
 * archived mails. Accounts and list settings come from the UsersControl instance, and every server
 * call runs through Run inside a ProcessingForm. Sign-in results, by password or OAuth, pass
 * through AfterLogin, which stores the account and switches to the list. LoadList fills `content`
 * from the pickers, keyword and page settings and asks the active account for one page of rows;
 * selected or all matching mails then go to EmlImportPSTForm for import into an Outlook folder.
 * Modal dialogs are counted in `busy`, so a close for a moved server waits until the last one
 * returns, and `quiet` must surround any code that sets the combo boxes.
 */
using Newtonsoft.Json.Linq;
using OutlookAddIn2010.Class;
using OutlookAddIn2010.Dialog;
using OutlookAddIn2010.Langeuage;
using OutlookAddIn2010.Properties;
using OutlookAddIn2010.Theme;
using Redemption;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static OutlookAddIn2010.Class.HttpBase;

namespace OutlookAddIn2010
{
    /// <summary>
    /// The add-in's main window, opened by the ribbon button. It shows the sign-in view until an
    /// account is signed in, then the list of that account's archived mails.
    /// </summary>
    public partial class MailList : Form
    {
        /// <summary>The values of UsersControl.DateType, in the order of DateTypeComboBox.</summary>
        private static readonly string[] DateTypes = { "header_date", "receipt_date" };

        /// <summary>
        /// The store from UsersControl.GetInstance; the active account, page length, date type and
        /// import folder are always read from it, not cached here.
        /// </summary>
        private readonly UsersControl uc;
        /// <summary>The list fields: page, rows, headerStartDate, headerEndDate, dateType, keyword.</summary>
        private readonly Dictionary<string, string> content = new Dictionary<string, string>();
        /// <summary>The criteria that AdvancedSearchForm fills.</summary>
        private readonly Dictionary<string, string> advancedContent = new Dictionary<string, string>();
        /// <summary>
        /// The 1-based page number: Reload sets it to 1, PageButton_Click steps it, and LoadList
        /// replaces it with the page the server returns.
        /// </summary>
        private int page = 1;
        /// <summary>Counts the dialogs open over the window; a server transfer waits for them.</summary>
        private int busy;
        /// <summary>
        /// Set by the MaListClose hook and cleared by ServerTransferClose, so the transfer message
        /// and Close happen once even when both the posted BeginInvoke and ShowOver reach it.
        /// </summary>
        private bool transferPending;
        /// <summary>Set while code fills the boxes, so that their change events do nothing.</summary>
        private bool quiet;
        /// <summary>
        /// Makes the sign-in of a saved account in OnShown run on the first show only.
        /// </summary>
        private bool shown;
        /// <summary>
        /// While a captcha picture shows, LoginButton_Click requires the captcha text, and a
        /// further captcha failure in AfterLogin also shows a message.
        /// </summary>
        private bool captchaShown;
        /// <summary>
        /// True while the keyword box holds the grey hint rather than user text; LoadList then
        /// sends an empty keyword.
        /// </summary>
        private bool cueShown;

        public MailList()
        {
            LangeuageControl.InitLanguage();
            InitializeComponent();
            AppTheme.UseTheme(this);
            // CheckOnline calls this from any thread when the server has moved; the window closes
            // on its own thread once no dialog is open over it.
            HttpBase.MaListClose = () =>
            {
                // Recorded first, so a transfer that arrives while a dialog is open is acted on by
                // ShowOver when that dialog returns.
                transferPending = true;
                // BeginInvoke needs a window handle, so without one, or with a dialog still open,
                // only the flag is set.
                if (busy == 0 && IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(new Action(ServerTransferClose));
                }
            };
            uc = UsersControl.GetInstance();

            ((List<string>)LoginTypeButton.Tag).Add("active");
            LoginTypeButton.BackgroundImage = Resources.top_1;
            OAuthLoginTypeButton.BackgroundImage = Resources.top_2;
            // Calling the handler directly opens the password panel first and bolds its tab.
            LoginTypeButton_Click(LoginTypeButton, EventArgs.Empty);
            // Without their logo images the OAuth buttons keep a border, so that they read as buttons.
            GoogleOAuthButton.FlatAppearance.BorderSize = Office365OAuthButton.FlatAppearance.BorderSize = 1;
            // quiet keeps QuickSetComboBox's change event from reloading before any account is
            // signed in, so SetDates is called by hand; index 2 starts the range one month before
            // today.
            quiet = true;
            QuickSetComboBox.SelectedIndex = 2;
            SetDates(2);
            quiet = false;
            RefreshTexts();
            // Only prefills the server and account boxes from the active account; the sign-in
            // itself waits for OnShown.
            ShowLogin(uc.GetActiveAcc());
        }

        /// <summary>
        /// Restores a minimised window and brings it to the front.
        /// </summary>
        public void ShowTop()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            BringToFront();
        }

        /// <summary>
        /// A saved account is signed in once the window shows, so that the progress window has an
        /// owner.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!shown)
            {
                shown = true;
                // GetActiveAcc is null when no account is saved, and the sign-in view then stays.
                if (uc.GetActiveAcc() != null)
                {
                    Login(uc.GetActiveAcc());
                }
            }
        }

        #region Dialogs
        /// <summary>
        /// Shows a dialog over the window, then closes the window if the server moved meanwhile.
        /// </summary>
        private void ShowOver(Form form)
        {
            // Mono leaves the other windows disabled when a dialog is disposed rather than closed,
            // as ProcessingForm is; those enabled before are enabled again.
            var enabled = Application.OpenForms.Cast<Form>().Where(f => f.Enabled).ToList();
            // Counted before ShowDialog so the MaListClose hook, which can run meanwhile, sees a
            // dialog open and posts no close.
            busy++;
            try
            {
                form.ShowDialog(this);
            }
            finally
            {
                busy--;
                foreach (var other in enabled.Where(f => !f.IsDisposed && f != form))
                {
                    other.Enabled = true;
                }
            }
            // A transfer signalled while the dialog was open is acted on as soon as it returns.
            if (transferPending)
            {
                ServerTransferClose();
            }
        }

        /// <summary>
        /// Runs the work inside a ProcessingForm with the given title; a failure is logged.
        /// </summary>
        private void Run(string title, Func<Task> work)
        {
            // ShowOver blocks until the work calls close, so callers can read the variables the
            // work set as soon as Run returns.
            using (var form = new ProcessingForm(title, async close =>
            {
                try
                {
                    // The yield hands control back to whatever invoked the delegate before the
                    // work starts.
                    await Task.Yield();
                    await work();
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so the caller sees whatever its variables held
                    // before; in Login, for example, status stays LOGOUT.
                    MaLog.Log(ex.Message);
                    MaLog.Log(ex.StackTrace);
                }
                // close runs after both success and a caught failure, so the progress dialog
                // always ends.
                close();
            }))
            {
                ShowOver(form);
            }
        }

        private void ServerTransferClose()
        {
            // Returns once the flag is cleared, so the message shows only once.
            if (IsDisposed || !transferPending)
            {
                return;
            }
            transferPending = false;
            MessageBox.Show($"{Lang.ServerTransfer}\n{Lang.WindowWillClose}");
            Close();
        }
        #endregion

        #region Views
        private void ShowLogin(Acc acc)
        {
            MailListPanel.Visible = false;
            LoginPanel.Visible = true;
            if (acc != null)
            {
                HostTextBox.Text = acc.Host;
                PortTextBox.Text = acc.Port;
                // HTTPS is read back from the stored API URL, the reverse of what SetServer
                // builds.
                SSLCheckBox.Checked = acc.ApiUrl != null && acc.ApiUrl.StartsWith("https");
                // A null Account keeps the text already in the box.
                AccountTextBox.Text = acc.Account ?? AccountTextBox.Text;
            }
            // Rebuilt because the check marks and the log-out and folder items depend on which
            // panel is visible.
            BuildAccountMenu();
        }

        private void ShowList()
        {
            // The typed password and any captcha are dropped once signed in.
            PasswordTextBox.Text = "";
            SetCaptcha(null);
            LoginPanel.Visible = false;
            MailListPanel.Visible = true;
            BuildAccountMenu();
            // quiet keeps these assignments from saving settings and reloading; the single Reload
            // comes at the end.
            quiet = true;
            // A saved page length missing from the items is added so it can be selected; for
            // example, a saved 30 becomes its own item.
            if (!PageComboBox.Items.Contains(uc.PageLen.ToString()))
            {
                PageComboBox.Items.Add(uc.PageLen.ToString());
            }
            PageComboBox.SelectedItem = uc.PageLen.ToString();
            // An unknown DateType gives IndexOf −1, so Math.Max falls back to index 0,
            // header_date.
            DateTypeComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(DateTypes, uc.DateType));
            quiet = false;
            ResetFilter();
            Reload();
        }

        /// <summary>
        /// One menu item per saved account before the separator; log out and the default folder
        /// only in the list view.
        /// </summary>
        private void BuildAccountMenu()
        {
            // Removes the items the last call added; everything from AccountSeparator on stays, so
            // the loop needs the separator in the list.
            while (AccountMenuItem.DropDownItems[0] != AccountSeparator)
            {
                AccountMenuItem.DropDownItems.RemoveAt(0);
            }
            var keys = uc.GetAccAccounts();
            for (int i = 0; i < keys.Count; i++)
            {
                // index copies i so each click handler keeps its own position rather than the
                // loop's final value.
                var index = i;
                var acc = uc.GetAcc(keys[i]);
                // Only the active account is checked, and only while the list panel shows.
                var item = new ToolStripMenuItem($"{acc.Account} ({acc.Host})")
                {
                    Name = "AccountItem" + i,
                    Checked = keys[i] == uc.Active && MailListPanel.Visible
                };
                item.Click += (s, e) => SwitchAccount(index);
                // Inserting at i keeps the accounts in GetAccAccounts order ahead of the
                // separator, the order SwitchAccount relies on.
                AccountMenuItem.DropDownItems.Insert(i, item);
            }
            // With no saved accounts the separator is hidden as well.
            AccountSeparator.Visible = keys.Count > 0;
            LogoutMenuItem.Visible = DownloadToMenuItem.Visible = MailListPanel.Visible;
        }

        /// <summary>
        /// The texts that code sets; ChangeLanguage sets the others from the resources.
        /// </summary>
        private void RefreshTexts()
        {
            Text = Lang.MailArchivePlugin;
            ToolTip.SetToolTip(QuickSetComboBox, Lang.QuicklySetMailProcessingTime);
            // The hint is set again in the new language when it shows or the box is empty; typed
            // text is kept.
            if (cueShown || KeywordTextBox.Text == "")
            {
                KeywordTextBox.Text = "";
                ShowCue();
            }
            EnglishMenuItem.Checked = Config.Default.Lang == "en-US";
            TraditionalChineseMenuItem.Checked = Config.Default.Lang == "zh-TW";
            SimplifiedChineseMenuItem.Checked = Config.Default.Lang == "zh-CN";
            // ResetFilter rewrites the account label with the new language's text.
            ResetFilter();
        }

        private void LanguageItem_Click(object sender, EventArgs e)
        {
            // Any sender other than the two Chinese items selects English.
            var lang = sender == TraditionalChineseMenuItem ? "zh-TW" : sender == SimplifiedChineseMenuItem ? "zh-CN" : "en-US";
            // quiet covers any box changes made while ChangeLanguage reapplies resources; the
            // callback then refreshes the texts set in code and saves.
            quiet = true;
            try
            {
                LangeuageControl.ChangeLanguage(this, lang, () =>
                {
                    RefreshTexts();
                    uc.Save();
                });
            }
            finally
            {
                quiet = false;
            }
        }
        #endregion

        #region Sign-in
        private void LoginTypeButton_Click(object sender, EventArgs e)
        {
            // Only the clicked tab's panel shows and its caption is bold; each tab gets a new Font
            // built from the form's font.
            PasswordLoginPanel.Visible = sender == LoginTypeButton;
            OAuthLoginPanel.Visible = sender == OAuthLoginTypeButton;
            LoginTypeButton.Font = new Font(Font, sender == LoginTypeButton ? FontStyle.Bold : FontStyle.Regular);
            OAuthLoginTypeButton.Font = new Font(Font, sender == OAuthLoginTypeButton ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>The server part of the account: host, port and the URL built from them.</summary>
        private void SetServer(Acc acc)
        {
            acc.Host = HostTextBox.Text.Trim();
            acc.Port = PortTextBox.Text.Trim();
            acc.ApiUrl = $"{(SSLCheckBox.Checked ? "https" : "http")}://{acc.Host}{(acc.Port == "" ? "" : ":" + acc.Port)}";
        }

        private void LoginButton_Click(object sender, EventArgs e)
        {
            // Checks run in order and only the first missing field is reported; the password is
            // not trimmed, and the captcha is required only while it shows.
            var error = HostTextBox.Text.Trim() == "" ? Lang.EnterTheHostName
                : AccountTextBox.Text.Trim() == "" ? Lang.EnterAccount
                : PasswordTextBox.Text == "" ? Lang.EnterPassword
                : captchaShown && CaptchaTextBox.Text.Trim() == "" ? Lang.EnterCaptcha : null;
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }
            // The password is kept on the Acc only in encrypted form.
            var acc = new Acc
            {
                Account = AccountTextBox.Text.Trim(),
                Password = EncryptUtil.Encrypt(PasswordTextBox.Text),
                Captcha = CaptchaTextBox.Text.Trim()
            };
            SetServer(acc);
            Login(acc);
        }

        private void Login(Acc acc)
        {
            // status stays LOGOUT if LoginAsync throws, and AfterLogin then reports a failed
            // sign-in through its default branch.
            var status = LOGIN_STATUS.LOGOUT;
            string captcha = null;
            Run(Lang.Logging, async () =>
            {
                status = await acc.LoginAsync(true);
                if (status == LOGIN_STATUS.LOGIN_FAILED_CAPTCHA)
                {
                    // The picture is fetched only after a captcha failure; otherwise captcha stays
                    // null, which hides the captcha box.
                    captcha = await acc.GetCaptchaImage();
                }
            });
            // Run has returned, so status and captcha hold the work's results here.
            AfterLogin(acc, status, captcha);
        }

        private void OAuthButton_Click(object sender, EventArgs e)
        {
            // Only the host is needed; the account comes from the OAuth flow.
            if (HostTextBox.Text.Trim() == "")
            {
                MessageBox.Show(Lang.EnterTheHostName);
                return;
            }
            var google = sender == GoogleOAuthButton;
            var acc = new Acc();
            SetServer(acc);
            string url = null;
            var status = LOGIN_STATUS.LOGOUT;
            Run(Lang.Logging, async () =>
            {
                try
                {
                    // The server supplies the sign-in URL for the chosen provider.
                    url = await acc.LoadOauthUrl(google ? OAUTH.GOOGLE : OAUTH.OFFICE);
                }
                catch (PluginException.ServerTransferException)
                {
                    // A moved server is recorded so the URL check below reports the transfer
                    // instead of a URL error.
                    status = LOGIN_STATUS.SERVER_TRANSFORM;
                    return;
                }
                if (url != null)
                {
                    // The helper runs on a pool thread, so the UI thread is not blocked while the
                    // user signs in through it.
                    acc.RefreshToken = await Task.Run(() => RunOAuth(url));
                    acc.OAuthType = google ? "google" : "office365";
                    // An empty token, returned when the helper printed nothing, skips the sign-in
                    // and leaves status LOGOUT, which is reported as a failed sign-in.
                    if (acc.RefreshToken != "")
                    {
                        status = await acc.LoginAsync(true);
                    }
                }
            });
            // url stays null when loading it threw or returned null; both give the URL error
            // unless the server moved.
            if (url == null && status != LOGIN_STATUS.SERVER_TRANSFORM)
            {
                MessageBox.Show(Lang.OAuthUrlError);
                return;
            }
            // A null captcha hides the captcha box.
            AfterLogin(acc, status, null);
        }

        /// <summary>
        /// Runs the OAuth helper with the URL; the last line it prints is the refresh token.
        /// </summary>
        private static string RunOAuth(string url)
        {
            // The URL goes as one quoted argument; a relative helper path is resolved against the
            // current directory.
            var info = new ProcessStartInfo(Path.GetFullPath(Config.Default.OAUTH_EXE), $"\"{url}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            using (var process = Process.Start(info))
            {
                // Reading to the end before WaitForExit keeps the helper from blocking on a full
                // pipe; Trim also drops the \r of \r\n endings.
                var lines = process.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Trim()).Where(l => l != "").ToList();
                process.WaitForExit();
                // Output "opening\r\ntoken123\r\n" gives the lines [opening, token123] and returns
                // token123; no output returns "".
                return lines.LastOrDefault() ?? "";
            }
        }

        /// <summary>
        /// A signed-in account is saved (a saved one under the same key is replaced) and made
        /// active; any other result stays in the sign-in view with its message.
        /// </summary>
        private void AfterLogin(Acc acc, LOGIN_STATUS status, string captcha)
        {
            // The window may have closed while the progress dialog was open, for example on a
            // server transfer, and then nothing is shown.
            if (IsDisposed)
            {
                return;
            }
            switch (status)
            {
                case LOGIN_STATUS.LOGIN:
                    // GetAccKey gives the key under which this account is stored; saved is the
                    // entry under that key, or null.
                    var key = uc.GetAccKey(acc);
                    var saved = uc.GetAcc(key);
                    // When saved equals acc, as for a sign-in of the stored active account, it is
                    // updated in place; otherwise an older entry under the key is replaced.
                    if (saved == acc)
                    {
                        uc.UpdateAcc(acc);
                    }
                    else
                    {
                        if (saved != null)
                        {
                            uc.RemoveAcc(saved);
                        }
                        uc.AddAcc(acc);
                    }
                    // The account is made active and saved before ShowList, since LoadList reads
                    // the active account from uc.
                    uc.SwitchAcc(key);
                    uc.HasAccount = true;
                    uc.Save();
                    ShowList();
                    return;
                case LOGIN_STATUS.LOGIN_FAILED_CAPTCHA:
                    // A first captcha failure only shows the picture; a failure while one was
                    // already shown also shows a message.
                    if (captchaShown)
                    {
                        MessageBox.Show(Lang.LoginFailed);
                    }
                    ShowLogin(acc);
                    // Runs after ShowLogin so the new picture replaces the old and the box is
                    // emptied.
                    SetCaptcha(captcha);
                    return;
                case LOGIN_STATUS.LOGIN_OAUTH_FAILED:
                    // The error info is read as a dictionary; a missing code or msg key prints
                    // empty.
                    var info = (IDictionary<string, object>)acc.OAuthLoginErrorInfo;
                    info.TryGetValue("code", out object code);
                    info.TryGetValue("msg", out object msg);
                    MessageBox.Show($"{Lang.ErrorCode}: {code}\n{msg}");
                    break;
                case LOGIN_STATUS.SERVER_TRANSFORM:
                    MessageBox.Show(Lang.ServerTransfer);
                    break;
                default:
                    MessageBox.Show(Lang.LoginFailed);
                    break;
            }
            // The branches that break end here, in the sign-in view with the attempted server
            // settings.
            ShowLogin(acc);
        }

        /// <summary>
        /// Shows the captcha picture (a base64 image, maybe as a data URL) with its box, or hides
        /// both for null.
        /// </summary>
        private void SetCaptcha(string image)
        {
            // Set first, because the visibility below follows it.
            captchaShown = image != null;
            CaptchaLabel.Visible = CaptchaTextBox.Visible = CaptchaPictureBox.Visible = captchaShown;
            CaptchaTextBox.Text = "";
            CaptchaPictureBox.Image = null;
            try
            {
                if (captchaShown)
                {
                    // Everything up to the first comma is skipped, so "data:image/png;base64,AAAA"
                    // and a bare "AAAA" both decode; with no comma, IndexOf gives −1 and the whole
                    // string is used.
                    var bytes = Convert.FromBase64String(image.Substring(image.IndexOf(',') + 1));
                    CaptchaPictureBox.Image = Image.FromStream(new MemoryStream(bytes));
                }
            }
            catch (Exception ex)
            {
                // A bad picture is only logged; the box stays visible without it.
                MaLog.Log(ex.Message);
            }
        }
        #endregion

        #region Accounts
        private void SwitchAccount(int index)
        {
            // The menu position matches GetAccAccounts order, as BuildAccountMenu inserts the
            // items in that order.
            uc.SwitchAcc_Active(index);
            uc.Save();
            // The chosen account is signed in again; its list opens only on success.
            Login(uc.GetActiveAcc());
        }

        private void AddAccountMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the fields so a new account starts blank; saved accounts stay, and the list
            // view is left.
            AccountTextBox.Text = "";
            PasswordTextBox.Text = "";
            SetCaptcha(null);
            ShowLogin(null);
        }

        private void LogoutMenuItem_Click(object sender, EventArgs e)
        {
            var acc = uc.GetActiveAcc();
            var ok = false;
            // ok stays false if LogoutAsync throws, so the account is kept and the failure shown.
            Run(Lang.Processing, async () => ok = await acc.LogoutAsync());
            if (IsDisposed)
            {
                return;
            }
            if (!ok)
            {
                MessageBox.Show(Lang.FailedToLogOut);
                return;
            }
            // The account is removed only after the server log-out succeeded.
            uc.RemoveAcc(acc);
            // GetInstance makes the first remaining account active.
            var next = UsersControl.GetInstance().GetActiveAcc();
            uc.Save();
            if (next != null)
            {
                // The next account goes through Login, which shows its list only on success.
                Login(next);
            }
            else
            {
                AccountTextBox.Text = "";
                ShowLogin(null);
            }
        }
        #endregion

        #region List
        private void SetDates(int quickIndex)
        {
            var today = DateTime.Today;
            // Indexed by QuickSetComboBox.SelectedIndex; AddMonths clamps the day, so index 2 on
            // 31 March starts on the last day of February.
            var starts = new[] { today.AddDays(-1), today.AddDays(-7), today.AddMonths(-1), today.AddMonths(-3), today.AddMonths(-6) };
            EndDateTimePicker.Value = today;
            StartDateTimePicker.Value = starts[quickIndex];
        }

        /// <summary>The dates of the pickers into the list fields, where AdvancedSearchForm also reads them.</summary>
        private void DatesToContent()
        {
            // The invariant culture keeps the yyyy-MM-dd text the same in every UI language,
            // matching the ParseExact in AdvancedSearchButton_Click.
            content["headerStartDate"] = StartDateTimePicker.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            content["headerEndDate"] = EndDateTimePicker.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private void QuickSetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!quiet)
            {
                SetDates(QuickSetComboBox.SelectedIndex);
                Reload();
            }
        }

        private void DateTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!quiet)
            {
                // DateTypes must list the server's field names in the same order as the box's
                // items.
                uc.UpdateDateType(DateTypes[DateTypeComboBox.SelectedIndex]);
                uc.Save();
                Reload();
            }
        }

        private void PageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!quiet)
            {
                // The selected item is parsed as the row count; ShowList adds any saved length to
                // the items, so the text always parses.
                uc.UpdatePageLen(long.Parse((string)PageComboBox.SelectedItem));
                uc.Save();
                Reload();
            }
        }

        private void PageButton_Click(object sender, EventArgs e)
        {
            // LoadList enables each button only when a page exists in that direction, then keeps
            // the page the server reports.
            page += sender == NextPageButton ? 1 : -1;
            LoadList();
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Reload();
        }

        private void AdvancedSearchButton_Click(object sender, EventArgs e)
        {
            var search = false;
            // The pickers are written to content first, so the dialog opens on the dates shown.
            DatesToContent();
            using (var form = new AdvancedSearchForm(content, advancedContent, () => search = true))
            {
                ShowOver(form);
            }
            // The window may have closed while the dialog was open.
            if (search && !IsDisposed)
            {
                // The dialog wrote its dates into content; the pickers show them.
                StartDateTimePicker.Value = DateTime.ParseExact(content["headerStartDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                EndDateTimePicker.Value = DateTime.ParseExact(content["headerEndDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                Reload();
            }
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            // The keyword and advanced criteria are cleared, but the dates stay.
            KeywordTextBox.Text = "";
            ShowCue();
            advancedContent.Clear();
            Reload();
        }

        private void Reload()
        {
            page = 1;
            LoadList();
        }

        /// <summary>
        /// Loads the current page of the active account's list into the grid.
        /// </summary>
        private void LoadList()
        {
            var acc = uc.GetActiveAcc();
            DatesToContent();
            content["page"] = page.ToString();
            content["rows"] = uc.PageLen.ToString();
            content["dateType"] = uc.DateType;
            // The hint text is never sent as a keyword.
            content["_search[keyword]"] = cueShown ? "" : KeywordTextBox.Text.Trim();
            JObject result = null;
            var changed = false;
            // Both dictionaries go out as request fields; the rows arrive through the first
            // callback, and the second is treated as a permission change.
            Run(Lang.Loading, () => acc.LoadMailListDataAsync(content, advancedContent, r => result = r, () => changed = true));
            if (IsDisposed)
            {
                return;
            }
            // A permission change discards this load; PermissionChanged resets the filter and
            // loads page 1 again.
            if (changed)
            {
                PermissionChanged();
                return;
            }
            MailDataGridView.Rows.Clear();
            // A failed load leaves result null and shows an empty list at "0 / 0".
            var rows = result?["rows"] as JArray ?? new JArray();
            foreach (var row in rows)
            {
                var from = (string)row["from"];
                var to = (string)row["to"];
                var index = MailDataGridView.Rows.Add((string)row["subject"], string.IsNullOrEmpty(from) ? Lang.NonSender : from,
                    string.IsNullOrEmpty(to) ? Lang.NonReceiver : to, (string)row["date"]);
                // The whole JSON row is kept in the row's Tag, where SaveAsPSTButton_Click reads
                // its uid and subject.
                MailDataGridView.Rows[index].Tag = row;
            }
            MailDataGridView.ClearSelection();
            // total is used as the page count: page 2 of total 5 shows "2 / 5" with both buttons
            // enabled; total 0 shows "0 / 0".
            page = result == null ? 1 : (int)result["page"];
            var total = result == null ? 0 : (int)result["total"];
            PageLabel.Text = $"{(total == 0 ? 0 : page)} / {total}";
            PrevPageButton.Enabled = page > 1;
            NextPageButton.Enabled = page < total;
            // The download-all button shows only when this page has rows.
            Download_ALL_PST_Button.Visible = Download_ALL_PST_Button.Enabled = rows.Count > 0;
        }

        private void PermissionChanged()
        {
            MessageBox.Show(Lang.PermissionsHaveChangedAndTheWindowWillBeReorganized);
            // The filter label is rebuilt before page 1 loads again.
            ResetFilter();
            Reload();
        }
        #endregion

        #region Keyword cue
        /// <summary>The hint shows in grey while the box is empty and not focused.</summary>
        private void ShowCue()
        {
            if (KeywordTextBox.Text == "" && !KeywordTextBox.Focused)
            {
                // cueShown is set before the text, so the TextChanged fired by writing the hint
                // keeps it.
                cueShown = true;
                KeywordTextBox.ForeColor = SystemColors.GrayText;
                KeywordTextBox.Text = Lang.PleaseEnterTheToFearchFor;
            }
        }

        private void KeywordTextBox_Enter(object sender, EventArgs e)
        {
            if (cueShown)
            {
                // Emptying the box fires TextChanged, which clears cueShown and restores the
                // normal colour.
                KeywordTextBox.Text = "";
            }
        }

        private void KeywordTextBox_Leave(object sender, EventArgs e)
        {
            ShowCue();
        }

        private void KeywordTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the hint means the user typed, so the flag and grey colour are
            // dropped.
            if (cueShown && KeywordTextBox.Text != Lang.PleaseEnterTheToFearchFor)
            {
                cueShown = false;
                KeywordTextBox.ForeColor = SystemColors.WindowText;
            }
        }
        #endregion

        #region Role switch
        /// <summary>
        /// The filter view follows the account: shown for an inquirer with whose mails are listed.
        /// </summary>
        private void ResetFilter()
        {
            var acc = uc.GetActiveAcc();
            // Only inquirer accounts see the filter panel.
            FilterPanel.Visible = acc != null && acc.IsInquirer;
            // Shows the value stored for the account's FilterType, or nothing when either is
            // missing.
            CurrentFilterUserLabel.Text = acc?.FilterPattem != null && acc.FilterType != null && acc.FilterPattem.ContainsKey(acc.FilterType)
                ? $"{Lang.Account}: {acc.FilterPattem[acc.FilterType]}" : "";
            FilterTextBox.Text = "";
        }

        private void SwitchFilterButton_Click(object sender, EventArgs e)
        {
            var acc = uc.GetActiveAcc();
            var value = FilterTextBox.Text.Trim();
            // An empty value does nothing.
            if (value == "")
            {
                return;
            }
            bool ok = false, changed = false;
            // ok receives the server's answer, and changed marks a permission change.
            Run(Lang.Switching, () => acc.SwitchRolesAsync(acc.FilterType, value, r => ok = r, () => changed = true));
            if (IsDisposed)
            {
                return;
            }
            if (changed)
            {
                PermissionChanged();
            }
            else if (!ok)
            {
                MessageBox.Show(Lang.NoPermissionToSwitch);
            }
            else
            {
                // On success the stored filter holds only the new value under the current
                // FilterType, which ResetFilter then shows.
                acc.FilterPattem = new Dictionary<string, string> { { acc.FilterType, value } };
                ResetFilter();
                Reload();
            }
        }
        #endregion

        #region Import
        private static Dictionary<string, string> Mail(JToken row)
        {
            // An import needs only a row's uid and subject.
            return new Dictionary<string, string> { { "uid", (string)row["uid"] }, { "subject", (string)row["subject"] } };
        }

        private void SaveAsPSTButton_Click(object sender, EventArgs e)
        {
            // Rows are ordered by grid position, not by selection order, so the import follows the
            // list.
            var list = MailDataGridView.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => Mail((JToken)r.Tag)).ToList();
            if (list.Count > 0)
            {
                Import(list);
            }
        }

        private void Download_ALL_PST_Button_Click(object sender, EventArgs e)
        {
            var acc = uc.GetActiveAcc();
            JArray ids = null;
            var changed = false;
            // Uses content from the last LoadList, so the IDs of every mail matching the current
            // search are fetched, not only this page.
            Run(Lang.Processing, () => acc.LoadMailListIDsAsync(content, advancedContent, r => ids = r, () => changed = true));
            if (IsDisposed)
            {
                return;
            }
            if (changed)
            {
                PermissionChanged();
            }
            else if (ids != null && ids.Count > 0)
            {
                Import(ids.Select(Mail).ToList());
            }
        }

        /// <summary>
        /// Imports the mails into the default folder, asking for it first when none is set or the
        /// user wants to be asked; the progress shows in the status label.
        /// </summary>
        private void Import(List<Dictionary<string, string>> list)
        {
            var path = uc.Folder;
            // The folder dialog opens when no folder is stored or asking is on; path is reset, so
            // unless the dialog's callback runs it stays null and the import stops.
            if (path == null || uc.IsAskImportDir)
            {
                path = null;
                using (var form = new OutlookSaveFolderForm(uc, (p, ask) =>
                {
                    path = p;
                    uc.UpdateFolder(p);
                    uc.UpdateIsAskImportDir(ask);
                }))
                {
                    ShowOver(form);
                }
                if (path == null || IsDisposed)
                {
                    return;
                }
            }
            RDOFolder folder;
            try
            {
                // The path is resolved through the Redemption session; a failure is shown as no
                // folder selected.
                folder = uc.GetRDOSession().GetFolderFromPath(path);
            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MessageBox.Show(Lang.NoFolderSelectedYet);
                return;
            }
            // The import window is modeless, not counted in busy, so its callbacks check
            // IsDisposed; the first updates the status label, and the second reloads after a
            // permission change.
            new EmlImportPSTForm(Lang.ImportToOutlook, list, uc.GetActiveAcc(), folder, false, progress => StatusLabel.Text = progress, (changed, text, done) =>
            {
                if (!IsDisposed)
                {
                    StatusLabel.Text = text;
                    if (changed)
                    {
                        ResetFilter();
                        Reload();
                    }
                }
            }).Show(this);
        }

        private void DownloadToMenuItem_Click(object sender, EventArgs e)
        {
            // Only stores the chosen folder, for later imports.
            using (var form = new OutlookSaveFolderForm(uc, path => uc.UpdateFolder(path)))
            {
                ShowOver(form);
            }
        }
        #endregion
    }
}
