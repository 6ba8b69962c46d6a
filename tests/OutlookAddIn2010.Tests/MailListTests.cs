/*
 * Drives the mail archive window through its controls as a user would, on the UI thread that
 * TestEnv.Ui provides and against the shared ServerFixture.Server. Open resets the shared state
 * and opens the window through the ribbon's click handler; SignIn and List fill the sign-in and
 * search fields; Click presses a menu item or a button by its Name. When must be registered before
 * the click that shows a dialog, and Imported reads the mails that an import wrote to disk.
 * Messages shown to the user are gathered in TestEnv.Messages and checked. Config.Default, the
 * UsersControl singleton and the server outlive each test, so tests that change the language or
 * the folder set them back.
 */
using OutlookAddIn2010.Class;
using OutlookAddIn2010.Dialog;
using OutlookAddIn2010.Langeuage;
using OutlookAddIn2010.Properties;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OutlookAddIn2010.Tests
{
    /// <summary>
    /// The main window as the ribbon opens it, against the one test server; controls are reached
    /// by Name and clicked as a user clicks them.
    /// </summary>
    public class MailListTests
    {
        /// <summary>
        /// A folder path in the form that GetFolderFromPath splits: store "Mail Archive", folder
        /// "Archive".
        /// </summary>
        private const string Archive = @"\\Mail Archive\Archive";

        /// <summary>Closes earlier windows, forgets every saved account, resets the server, opens the window.</summary>
        private static MailList Open(bool clean = true)
        {
            // Open(false) skips this reset, keeping the saved accounts so that the new window can
            // sign in by itself.
            if (clean)
            {
                // ToList copies the open windows first, since closing one changes
                // Application.OpenForms while it is being enumerated.
                foreach (var old in Application.OpenForms.OfType<MailList>().ToList()) old.Close();
                ServerFixture.Server.Reset();
                // Saved accounts are removed and written back only when AppConfig is not empty.
                if (Config.Default.AppConfig != "")
                {
                    var uc = UsersControl.GetInstance();
                    foreach (var acc in uc.GetAccs()) uc.RemoveAcc(acc);
                    uc.Save();
                }
                TestEnv.Messages.Clear();
            }
            TestEnv.Ribbon().MaButton_OnClick(null);
            // Single fails the test unless exactly one MailList window is open after the click.
            var window = Application.OpenForms.OfType<MailList>().Single();
            TestEnv.WaitFor(() => window.Visible);
            return window;
        }

        private static T C<T>(Form form, string name) where T : Control
        {
            // Find searches every nested child control; Single throws when there is no match or
            // more than one, so a renamed control fails right here.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void Click(Form form, string name)
        {
            // Menu items are not controls and Controls.Find does not see them, so the MenuStrip's
            // items are searched first and a Button of that name is the fallback.
            var item = Items(C<MenuStrip>(form, "MenuStrip").Items).FirstOrDefault(i => i.Name == name);
            if (item != null) item.PerformClick();
            else C<Button>(form, name).PerformClick();
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            // Flattens depth first: each item comes just before the items of its drop-down, at any
            // depth.
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripMenuItem m ? Items(m.DropDownItems) : new ToolStripItem[0]));
        }

        private static void SignIn(MailList w, string account, string password)
        {
            C<TextBox>(w, "HostTextBox").Text = "127.0.0.1";
            // Host and port point the window at the test server on the loopback address.
            C<TextBox>(w, "PortTextBox").Text = ServerFixture.Server.Port.ToString();
            C<TextBox>(w, "AccountTextBox").Text = account;
            C<TextBox>(w, "PasswordTextBox").Text = password;
            Click(w, "LoginButton");
        }

        /// <summary>Signs in and lists the given dates (the sample mails are of July to December 2026).</summary>
        private static MailList List(string account, string password, string start = "2026-07-01", string end = "2026-12-31")
        {
            var w = Open();
            SignIn(w, account, password);
            C<DateTimePicker>(w, "StartDateTimePicker").Value = DateTime.Parse(start);
            C<DateTimePicker>(w, "EndDateTimePicker").Value = DateTime.Parse(end);
            Click(w, "SearchButton");
            return w;
        }

        private static string[] Subjects(MailList w)
        {
            // Subjects come back in the grid's row order, so tests can compare them by position.
            return C<DataGridView>(w, "MailDataGridView").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["SubjectColumn"].Value).ToArray();
        }

        /// <summary>Acts on the dialog of type T once it shows, while the click that opened it waits.</summary>
        private static void When<T>(Action<T> act) where T : Form
        {
            // A Windows Forms Timer ticks through the UI thread's message loop, which keeps
            // running while a modal dialog holds up the click, so When has to be called before
            // that click. Disposing the timer before act makes act run only once; if no visible T
            // ever appears, the timer just keeps ticking.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static void PickFolder(string folder, bool askAgain = false)
        {
            When<OutlookSaveFolderForm>(f =>
            {
                var tree = C<TreeView>(f, "OutlookSaveFolderTreeView");
                // The node is looked up by key, the store name and then the folder name; a missing
                // node yields null and the next lookup throws.
                tree.SelectedNode = tree.Nodes["Mail Archive"].Nodes[folder];
                C<CheckBox>(f, "AskImportDirCheckBox").Checked = askAgain;
                C<Button>(f, "SetEmlStorageLocationButton").PerformClick();
            });
        }

        /// <summary>Waits for the import window to finish, closes it and gives the subjects now in the folder.</summary>
        private static string[] Imported(MailList w, int count, string folder = "Archive")
        {
            // With count 2, this waits until the status label ends with "2 / 2".
            TestEnv.WaitFor(() => C<Label>(w, "StatusLabel").Text.EndsWith($"{count} / {count}"));
            Application.OpenForms.OfType<EmlImportPSTForm>().Single().Close();
            var dir = Path.GetFullPath(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Config.Default.STORE_DIR + "\\" + folder);
            // Mails saved as unread are left out; Substring(9) drops the nine characters of
            // "Subject: ".
            return Directory.GetFiles(dir, "*.eml").Where(f => !f.EndsWith(".unread.eml"))
                .Select(f => File.ReadLines(f).First(l => l.StartsWith("Subject: ")).Substring(9)).ToArray();
        }

        [Fact]
        public void PasswordSignInSavesTheAccountAndANewWindowSignsInByItself()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                SignIn(w, "alice@example.com", "alice123");
                Assert.True(C<Panel>(w, "MailListPanel").Visible);
                Assert.False(C<FlowLayoutPanel>(w, "FilterPanel").Visible);
                var saved = File.ReadAllText(Config.Default.AppConfig);
                // The config file must hold the encrypted password and never the plain one.
                Assert.Contains(EncryptUtil.Encrypt("alice123"), saved);
                Assert.DoesNotContain("alice123", saved);
                w.Close();

                w = Open(false);
                // Signing in happens after the window shows, so the test waits for the list panel
                // instead of checking it at once.
                TestEnv.WaitFor(() => C<Panel>(w, "MailListPanel").Visible);
                Assert.Equal("alice@example.com", UsersControl.GetInstance().GetActiveAcc().Account);
                Assert.Empty(TestEnv.Messages);
                w.Close();
            });
        }

        [Fact]
        public void EmptyFieldsAreRefusedWithTheirMessages()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                // The OAuth button is pressed with an empty host, which gives the first
                // EnterTheHostName message; the password form then gives one message per missing
                // field, in field order.
                Click(w, "OAuthLoginTypeButton");
                Click(w, "GoogleOAuthButton");
                Click(w, "LoginTypeButton");
                Click(w, "LoginButton");
                C<TextBox>(w, "HostTextBox").Text = "127.0.0.1";
                Click(w, "LoginButton");
                C<TextBox>(w, "AccountTextBox").Text = "alice@example.com";
                Click(w, "LoginButton");
                Assert.Equal(new[] { Lang.EnterTheHostName, Lang.EnterTheHostName, Lang.EnterAccount, Lang.EnterPassword }, TestEnv.Messages);
                Assert.True(C<Panel>(w, "LoginPanel").Visible);
                Assert.Equal(0, UsersControl.GetInstance().AccCount);
                w.Close();
            });
        }

        [Fact]
        public void CaptchaIsShownAfterFailuresAndItsCodeSignsIn()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                // Three failed sign-ins produce only two LoginFailed messages; after the third,
                // the captcha box and its image are shown instead.
                for (int i = 0; i < 3; i++) SignIn(w, "bob@example.com", "wrong");
                Assert.Equal(new[] { Lang.LoginFailed, Lang.LoginFailed }, TestEnv.Messages);
                Assert.True(C<TextBox>(w, "CaptchaTextBox").Visible);
                Assert.NotNull(C<PictureBox>(w, "CaptchaPictureBox").Image);

                // The right password without the code is refused with EnterCaptcha; with the code
                // the server issued for this account it succeeds, and the message count stays at
                // three.
                SignIn(w, "bob@example.com", "bob123");
                Assert.Equal(Lang.EnterCaptcha, TestEnv.Messages.Last());
                C<TextBox>(w, "CaptchaTextBox").Text = ServerFixture.Server.CaptchaFor("bob@example.com");
                SignIn(w, "bob@example.com", "bob123");
                Assert.True(C<Panel>(w, "MailListPanel").Visible);
                Assert.Equal(3, TestEnv.Messages.Count);
                w.Close();
            });
        }

        [Fact]
        public void OAuthButtonsSignInThroughTheHelperAndARefusedTokenShowsItsCode()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                var helper = Path.GetFullPath(Config.Default.OAUTH_EXE);
                // The built OAuth helper is copied (overwriting) to the path the add-in runs, and
                // it is deleted at the end of the test.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OAuth.exe"), helper, true);
                C<TextBox>(w, "HostTextBox").Text = "127.0.0.1";
                C<TextBox>(w, "PortTextBox").Text = ServerFixture.Server.Port.ToString();
                Click(w, "OAuthLoginTypeButton");
                Assert.True(C<Panel>(w, "OAuthLoginPanel").Visible);
                Click(w, "GoogleOAuthButton");
                var uc = UsersControl.GetInstance();
                // The Google button signs in as alice and the Office 365 button as bob, as the
                // test server answers them; each is kept as a separate account.
                Assert.Equal("alice@example.com", uc.GetActiveAcc().Account);
                Assert.Equal("google", uc.GetActiveAcc().OAuthType);

                Click(w, "AddAccountMenuItem");
                Click(w, "OAuthLoginTypeButton");
                Click(w, "Office365OAuthButton");
                Assert.Equal("bob@example.com", uc.GetActiveAcc().Account);
                Assert.Equal(2, uc.AccCount);
                Assert.Empty(TestEnv.Messages);

                // The server forgets its tokens: alice's saved one is refused.
                ServerFixture.Server.Reset();
                Click(w, "AccountItem0");
                // The server's error code and description reach the user on two lines, and the
                // window goes back to sign-in.
                Assert.Equal($"{Lang.ErrorCode}: invalid_grant\nThe refresh token is not valid", TestEnv.Messages.Single());
                Assert.True(C<Panel>(w, "LoginPanel").Visible);
                File.Delete(helper);
                w.Close();
            });
        }

        [Fact]
        public void AccountsAreSwitchedFromTheMenuAndLoggedOutOneAfterAnother()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                SignIn(w, "alice@example.com", "alice123");
                Click(w, "AddAccountMenuItem");
                Assert.True(C<Panel>(w, "LoginPanel").Visible);
                SignIn(w, "bob@example.com", "bob123");
                var uc = UsersControl.GetInstance();
                // The active account is keyed as account + "_" + host.
                Assert.Equal("bob@example.com_127.0.0.1", uc.Active);

                Click(w, "AccountItem0");
                Assert.Equal("alice@example.com_127.0.0.1", uc.Active);
                Assert.Contains("alice@example.com_127.0.0.1", File.ReadAllText(Config.Default.AppConfig));

                // Logging out removes the active account and switches to the other saved one; the
                // second logout leaves no account and shows the sign-in panel.
                Click(w, "LogoutMenuItem");
                Assert.Equal("bob@example.com_127.0.0.1", uc.Active);
                Assert.True(C<Panel>(w, "MailListPanel").Visible);
                Click(w, "LogoutMenuItem");
                Assert.Equal(0, uc.AccCount);
                Assert.True(C<Panel>(w, "LoginPanel").Visible);
                Assert.Empty(TestEnv.Messages);
                w.Close();
            });
        }

        [Fact]
        public void LanguageIsSwitchedFromTheMenuAndSaved()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                // finally switches back to English even when an assertion fails, because the
                // language lives in shared settings that later tests read.
                try
                {
                    Click(w, "TraditionalChineseMenuItem");
                    Assert.Equal("zh-TW", Config.Default.Lang);
                    Assert.Contains("\"Lang\":\"zh-TW\"", File.ReadAllText(Config.Default.AppConfig));
                    Assert.Equal("登入", C<Button>(w, "LoginButton").Text);
                    Assert.Equal("搜尋", Lang.Search);
                    // Besides the controls, the Lang strings and the window title follow the
                    // chosen language.
                    Assert.Equal(Lang.MailArchivePlugin, w.Text);
                }
                finally
                {
                    Click(w, "EnglishMenuItem");
                }
                Assert.Equal("Sign in", C<Button>(w, "LoginButton").Text);
                Assert.Equal("Mail archive", w.Text);
                w.Close();
            });
        }

        [Fact]
        public void ChosenLanguageHoldsForTheNextWindowAndItsDialogs()
        {
            TestEnv.Ui(() =>
            {
                var w = List("alice@example.com", "alice123");
                Click(w, "SimplifiedChineseMenuItem");
                w.Close();
                // The window is opened again without the reset, so only the saved language setting
                // can make its texts Chinese.
                w = Open(false);
                try
                {
                    Assert.Equal("搜索", C<Button>(w, "SearchButton").Text);
                    string text = null;
                    When<AdvancedSearchForm>(f =>
                    {
                        text = C<Button>(f, "searchButton").Text;
                        f.Close();
                    });
                    Click(w, "AdvancedSearchButton");
                    Assert.Equal("搜索", text);
                }
                finally
                {
                    Click(w, "EnglishMenuItem");
                }
                w.Close();
            });
        }

        [Fact]
        public void ServerTransferShowsItsMessageAndClosesTheWindow()
        {
            TestEnv.Ui(() =>
            {
                var w = Open();
                SignIn(w, "alice@example.com", "alice123");
                // A second server serves as the target of the transfer and is disposed when the
                // test ends.
                using (var target = new ArchiveServer.Server(0, ServerFixture.SampleData))
                {
                    try
                    {
                        ServerFixture.Server.TransferTo = target.Url;
                        Click(w, "SearchButton");
                        // One search click is enough to show the transfer message and dispose of
                        // the window.
                        Assert.True(w.IsDisposed);
                        Assert.Equal($"{Lang.ServerTransfer}\n{Lang.WindowWillClose}", TestEnv.Messages.Single());
                    }
                    finally
                    {
                        // TransferTo is cleared even on failure, so later tests meet a server that
                        // answers normally.
                        ServerFixture.Server.TransferTo = null;
                    }
                }
            });
        }

        [Fact]
        public void ListPagesByThePageLengthAndSearchesAKeywordUntilCleared()
        {
            TestEnv.Ui(() =>
            {
                Open();
                // The page length is saved before List opens the window, so the first search
                // already shows two mails per page: five mails in the range give "1 / 3".
                UsersControl.GetInstance().UpdatePageLen(2);
                UsersControl.GetInstance().Save();
                var w = List("alice@example.com", "alice123");
                Assert.Equal(new[] { "Quarterly report draft", "Lunch on Friday?" }, Subjects(w));
                Assert.Equal("1 / 3", C<Label>(w, "PageLabel").Text);
                Assert.True(C<Button>(w, "Download_ALL_PST_Button").Visible);
                Click(w, "NextPageButton");
                Assert.Equal(new[] { "Password policy update", "Invoice 2026-0931" }, Subjects(w));
                Assert.True(C<Button>(w, "PrevPageButton").Enabled);

                // Picking 10 puts all five mails on one page, and the choice is written to the
                // config file.
                C<ComboBox>(w, "PageComboBox").SelectedItem = "10";
                Assert.Equal(5, Subjects(w).Length);
                Assert.Equal("1 / 1", C<Label>(w, "PageLabel").Text);
                Assert.Contains("\"MailListCount\":\"10\"", File.ReadAllText(Config.Default.AppConfig));

                // The keyword is upper case and still finds the invoice.
                C<TextBox>(w, "KeywordTextBox").Text = "OFFICE SUPPLIES";
                Click(w, "SearchButton");
                Assert.Equal(new[] { "Invoice 2026-0931" }, Subjects(w));
                Click(w, "ClearButton");
                Assert.Equal(5, Subjects(w).Length);
                Assert.Equal(Lang.PleaseEnterTheToFearchFor, C<TextBox>(w, "KeywordTextBox").Text);

                // Quick set 1 sets the range to the last seven days, ending today.
                C<ComboBox>(w, "QuickSetComboBox").SelectedIndex = 1;
                Assert.Equal(DateTime.Today.AddDays(-7), C<DateTimePicker>(w, "StartDateTimePicker").Value.Date);
                Assert.Equal(DateTime.Today, C<DateTimePicker>(w, "EndDateTimePicker").Value.Date);
                // The date type is saved straight away; setting it back to index 0 leaves the
                // default for other tests.
                C<ComboBox>(w, "DateTypeComboBox").SelectedIndex = 1;
                Assert.Equal("receipt_date", Config.Default.MailListDateType);
                C<ComboBox>(w, "DateTypeComboBox").SelectedIndex = 0;
                Assert.Empty(TestEnv.Messages);

                // A load started while another waits cancels it: only the latest one's result arrives.
                var acc = UsersControl.GetInstance().GetActiveAcc();
                var none = new System.Collections.Generic.Dictionary<string, string>();
                var results = 0;
                var first = acc.LoadMailListDataAsync(none, none, r => results++, () => { });
                var second = acc.LoadMailListDataAsync(none, none, r => results++, () => { });
                TestEnv.WaitFor(() => first.IsCompleted && second.IsCompleted);
                Assert.True(first.IsCanceled);
                // Only the second load's callback runs, so the count is 1 and not 2.
                Assert.Equal(1, results);
                w.Close();
            });
        }

        [Fact]
        public void AdvancedSearchNarrowsTheList()
        {
            TestEnv.Ui(() =>
            {
                var w = List("alice@example.com", "alice123");
                When<AdvancedSearchForm>(f =>
                {
                    C<TextBox>(f, "subjectTextBox").Text = "policy";
                    C<Button>(f, "searchButton").PerformClick();
                });
                Click(w, "AdvancedSearchButton");
                Assert.Equal(new[] { "Password policy update" }, Subjects(w));

                // An end on the 31st more than six months after the start pulls the start, and the end stays.
                var range = new DateTime[2];
                When<AdvancedSearchForm>(f =>
                {
                    // Six months before an end on a 31st lands in a 30-day month, so the expected
                    // start is the 30th and the end is left as set.
                    C<DateTimePicker>(f, "EndDatePicker").Value = new DateTime(2027, 3, 31);
                    range = new[] { C<DateTimePicker>(f, "StartDatePicker").Value.Date, C<DateTimePicker>(f, "EndDatePicker").Value.Date };
                    f.Close();
                });
                Click(w, "AdvancedSearchButton");
                Assert.Equal(new[] { new DateTime(2026, 9, 30), new DateTime(2027, 3, 31) }, range);

                // A size searched once and then emptied leaves no size criterion.
                When<AdvancedSearchForm>(f =>
                {
                    C<TextBox>(f, "subjectTextBox").Text = "";
                    C<TextBox>(f, "attachmentSizeTextBox").Text = "1";
                    // Size 1 with unit index 1 leaves only the mail with the large attachment.
                    C<ComboBox>(f, "attachmentSizeUnitComboBox").SelectedIndex = 1;
                    C<Button>(f, "searchButton").PerformClick();
                });
                Click(w, "AdvancedSearchButton");
                Assert.Equal(new[] { "Quarterly report draft" }, Subjects(w));
                When<AdvancedSearchForm>(f =>
                {
                    // The form keeps the size from the last search; emptying it brings back all
                    // five mails.
                    Assert.Equal("1", C<TextBox>(f, "attachmentSizeTextBox").Text);
                    C<TextBox>(f, "attachmentSizeTextBox").Text = "";
                    C<Button>(f, "searchButton").PerformClick();
                });
                Click(w, "AdvancedSearchButton");
                Assert.Equal(5, Subjects(w).Length);
                w.Close();
            });
        }

        [Fact]
        public void InquirerSwitchesToPermittedMailboxesOnly()
        {
            TestEnv.Ui(() =>
            {
                // The auditor account's list starts on alice's mailbox, with the filter panel
                // shown.
                var w = List("auditor@example.com", "audit123");
                var label = C<Label>(w, "CurrentFilterUserLabel");
                Assert.True(C<FlowLayoutPanel>(w, "FilterPanel").Visible);
                Assert.Equal($"{Lang.Account}: alice@example.com", label.Text);
                C<TextBox>(w, "FilterTextBox").Text = "bob@example.com";
                Click(w, "SwitchFilterButton");
                Assert.Equal($"{Lang.Account}: bob@example.com", label.Text);
                Assert.Equal("Project kickoff follow-up", Subjects(w)[0]);

                C<TextBox>(w, "FilterTextBox").Text = "carol@example.com";
                Click(w, "SwitchFilterButton");
                // A refused switch shows one message and leaves the label, and the list, on bob.
                Assert.Equal(Lang.NoPermissionToSwitch, TestEnv.Messages.Single());
                Assert.Equal($"{Lang.Account}: bob@example.com", label.Text);
                w.Close();
            });
        }

        [Fact]
        public void SelectedMailsAreImportedIntoTheAskedFolderWhichIsRemembered()
        {
            TestEnv.Ui(() =>
            {
                var w = List("alice@example.com", "alice123");
                // Asking for the import folder is turned on so that the folder dialog appears, and
                // PickFolder is registered before the click.
                UsersControl.GetInstance().UpdateIsAskImportDir(true);
                var grid = C<DataGridView>(w, "MailDataGridView");
                grid.ClearSelection();
                // Rows 1 and 3 hold the two mails expected below.
                grid.Rows[1].Selected = grid.Rows[3].Selected = true;
                PickFolder("Archive");
                Click(w, "SaveAsPSTButton");
                var subjects = Imported(w, 2);
                Assert.Contains("Lunch on Friday?", subjects);
                Assert.Contains("Invoice 2026-0931", subjects);
                Assert.Equal(Archive, Config.Default.Folder);
                // PickFolder left the ask-again box unticked, so the chosen folder is saved and
                // the question is turned off.
                Assert.False(Config.Default.IS_ASK_IMPORT_DIR);
                w.Close();
            });
        }

        [Fact]
        public void EveryMailOfTheSearchIsImported()
        {
            TestEnv.Ui(() =>
            {
                var w = List("bob@example.com", "bob123", "2026-08-01", "2026-11-30");
                UsersControl.GetInstance().UpdateFolder(Archive);
                // The folder is set and asking is off, so the import runs without any dialog.
                UsersControl.GetInstance().UpdateIsAskImportDir(false);
                Click(w, "Download_ALL_PST_Button");
                var subjects = Imported(w, 2);
                Assert.Contains("Holiday schedule", subjects);
                Assert.Contains("Re: Travel booking", subjects);
                w.Close();
            });
        }

        [Fact]
        public void DefaultFolderIsChosenFromTheMenu()
        {
            TestEnv.Ui(() =>
            {
                var w = List("alice@example.com", "alice123");
                var uc = UsersControl.GetInstance();
                // The folder is made under the store's root folder through the add-in's own
                // Redemption session, so the picker's tree can show it.
                uc.GetRDOSession().GetFolderFromPath(@"\\Mail Archive").Folders.Add("Saved");
                PickFolder("Saved");
                Click(w, "DownloadToMenuItem");
                Assert.Equal(@"\\Mail Archive\Saved", Config.Default.Folder);
                // The config file holds the path with each backslash escaped.
                Assert.Contains(@"Mail Archive\\Saved", File.ReadAllText(Config.Default.AppConfig));
                // The default folder is set back for the import tests.
                uc.UpdateFolder(Archive);
                w.Close();
            });
        }

        [Fact]
        public void ExpiredSessionSignsInAgainAndTheInquirersSearchGoesOn()
        {
            TestEnv.Ui(() =>
            {
                var w = List("auditor@example.com", "audit123");
                C<TextBox>(w, "FilterTextBox").Text = "bob@example.com";
                Click(w, "SwitchFilterButton");
                // After expiry, the search must sign in again without a message and keep the
                // chosen mailbox and the keyword.
                ServerFixture.Server.ExpireSessions();
                C<TextBox>(w, "KeywordTextBox").Text = "holiday";
                Click(w, "SearchButton");
                Assert.Empty(TestEnv.Messages);
                Assert.Equal($"{Lang.Account}: bob@example.com", C<Label>(w, "CurrentFilterUserLabel").Text);
                Assert.Equal(new[] { "Holiday schedule" }, Subjects(w));
                w.Close();
            });
        }

        [Fact]
        public void PermissionChangeWhileOpenIsReportedAndTheFilterViewReset()
        {
            TestEnv.Ui(() =>
            {
                var w = List("alice@example.com", "alice123");
                Assert.False(C<FlowLayoutPanel>(w, "FilterPanel").Visible);
                // Role "A" gives alice the filter view; the change is only seen at the next
                // sign-in, which the expired session forces.
                ServerFixture.Server.SetRole("alice@example.com", "A");
                ServerFixture.Server.ExpireSessions();
                Click(w, "SearchButton");
                Assert.Equal(Lang.PermissionsHaveChangedAndTheWindowWillBeReorganized, TestEnv.Messages.Single());
                Assert.True(C<FlowLayoutPanel>(w, "FilterPanel").Visible);
                Assert.Equal($"{Lang.Account}: alice@example.com", C<Label>(w, "CurrentFilterUserLabel").Text);
                Assert.Equal(5, Subjects(w).Length);
                w.Close();
            });
        }
    }
}
