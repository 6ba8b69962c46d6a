using Newtonsoft.Json.Linq;
using OutlookAddIn2010.Class;
using OutlookAddIn2010.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static OutlookAddIn2010.Class.HttpBase;

namespace OutlookAddIn2010.Tests
{
    /// <summary>
    /// The one archive server of the test process. HttpBase keeps one client (one cookie jar, one
    /// base address) for the whole process, made on the first sign-in, so every test that talks to
    /// a server must use this one.
    /// </summary>
    internal static class ServerFixture
    {
        public static readonly string SampleData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData");
        public static readonly ArchiveServer.Server Server;

        static ServerFixture()
        {
            // TestEnv makes the one ThisAddIn that HttpBase reads; the folders are needed where the
            // ribbon's first-run setup has not set them.
            string root = TestEnv.Root;
            if (string.IsNullOrEmpty(Config.Default.LOG_DIR)) Config.Default.LOG_DIR = Directory.CreateDirectory(Path.Combine(root, "Logs")).FullName;
            if (string.IsNullOrEmpty(Config.Default.CACHE_EML_DIR)) Config.Default.CACHE_EML_DIR = Directory.CreateDirectory(Path.Combine(root, "Cache")).FullName;
            if (string.IsNullOrEmpty(Config.Default.DOWNLOAD_EML_DIR)) Config.Default.DOWNLOAD_EML_DIR = Directory.CreateDirectory(Path.Combine(root, "Download")).FullName;
            Server = new ArchiveServer.Server(0, SampleData);
        }

        /// <summary>Resets the server (sessions, failures, roles, transfer) and gives a password account as the sign-in view makes it.</summary>
        public static Acc NewAcc(string account, string password)
        {
            Server.Reset();
            return new Acc { Host = "127.0.0.1", Port = Server.Port.ToString(), ApiUrl = Server.Url, Account = account, Password = password == null ? null : EncryptUtil.Encrypt(password) };
        }
    }

    public class ServerTests
    {
        private static readonly Action Unexpected = () => throw new Xunit.Sdk.XunitException("unexpected permission change");

        private static Dictionary<string, string> List(string start = "2026-07-01", string end = "2026-12-31", string keyword = "", int page = 1, int rows = 50)
        {
            return new Dictionary<string, string> { { "page", page.ToString() }, { "rows", rows.ToString() }, { "headerStartDate", start }, { "headerEndDate", end }, { "dateType", "header_date" }, { "_search[keyword]", keyword } };
        }

        private static async Task<JObject> Load(Acc acc, Dictionary<string, string> content, Dictionary<string, string> advanced = null)
        {
            JObject result = null;
            await acc.LoadMailListDataAsync(content, advanced ?? new Dictionary<string, string>(), r => result = r, Unexpected);
            return result;
        }

        private static string[] Subjects(JToken rows)
        {
            return rows.Select(r => (string)r["subject"]).ToArray();
        }

        [Fact]
        public async Task EndUserSignsInPagesSearchesDownloadsAndLogsOut()
        {
            var acc = ServerFixture.NewAcc("alice@example.com", "alice123");
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            Assert.False(acc.IsInquirer);
            Assert.Equal(6, acc.SearchDateRange);

            // The caller's rows=2 wins over the 10000 that HttpBase sends first; newest first.
            var page = await Load(acc, List(rows: 2));
            Assert.Equal(5, (int)page["records"]);
            Assert.Equal(3, (int)page["total"]);
            Assert.Equal(new[] { "Quarterly report draft", "Lunch on Friday?" }, Subjects(page["rows"]));
            Assert.Equal(new[] { "Project kickoff notes" }, Subjects((await Load(acc, List(rows: 2, page: 3)))["rows"]));
            // Both ends of the date range count; the keyword is also looked for in the body.
            Assert.Equal(new[] { "Lunch on Friday?", "Password policy update" }, Subjects((await Load(acc, List("2026-10-15", "2026-11-28")))["rows"]));
            Assert.Equal(new[] { "Invoice 2026-0931" }, Subjects((await Load(acc, List(keyword: "OFFICE SUPPLIES")))["rows"]));

            JArray ids = null;
            await acc.LoadMailListIDsAsync(List(rows: 1), new Dictionary<string, string> { { "_search[advancedSearch][hasAttach]", "true" } }, r => ids = r, Unexpected);
            Assert.Equal(new[] { "Quarterly report draft", "Invoice 2026-0931" }, Subjects(ids));

            string path = null;
            await acc.DownloadMaillAsync(Path.Combine(TestEnv.Root, "Download"), (string)ids[1]["uid"], p => path = p, Unexpected);
            Assert.Contains("Subject: Invoice 2026-0931", File.ReadAllText(path));
            Assert.Contains("invoice-2026-0931.csv", File.ReadAllText(path));

            Assert.True(await acc.LogoutAsync());
            Assert.False(await GetInstance(null).CheckOnline());
        }

        [Theory]
        [InlineData("sender=billing@", "Invoice 2026-0931")]
        [InlineData("recipient=bob miller", "Project kickoff notes")]
        [InlineData("subject=policy&mailContent=90 days", "Password policy update")]
        [InlineData("attachmentFileName=report-q4", "Quarterly report draft")]
        [InlineData("attachmentName=.csv", "Invoice 2026-0931")]
        [InlineData("hasImportant=true", "Quarterly report draft")]
        [InlineData("hasAttach=true&hasImportant=false", "Quarterly report draft|Invoice 2026-0931")]
        [InlineData("attachmentSize][size=1&attachmentSize][than=>&attachmentSize][unit=kb", "Quarterly report draft")]
        [InlineData("attachmentSize][size=100&attachmentSize][than=<&attachmentSize][unit=bytes", "Invoice 2026-0931")]
        public async Task AdvancedCriteriaNarrowTheList(string criteria, string subjects)
        {
            var acc = ServerFixture.NewAcc("alice@example.com", "alice123");
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            var advanced = criteria.Split('&').Select(c => c.Split('=')).ToDictionary(c => "_search[advancedSearch][" + c[0] + "]", c => c[1]);
            Assert.Equal(subjects.Split('|'), Subjects((await Load(acc, List(), advanced))["rows"]));
        }

        [Fact]
        public async Task WrongPasswordsLeadToACaptchaThatTheNextSignInNeeds()
        {
            var acc = ServerFixture.NewAcc("bob@example.com", "wrong");
            Assert.Equal(LOGIN_STATUS.LOGOUT, await acc.LoginAsync(true));
            Assert.Equal("", await acc.GetCaptchaImage());
            Assert.Equal(LOGIN_STATUS.LOGOUT, await acc.LoginAsync(true));
            Assert.Equal(LOGIN_STATUS.LOGIN_FAILED_CAPTCHA, await acc.LoginAsync(true));
            using (var image = Image.FromStream(new MemoryStream(Convert.FromBase64String(await acc.GetCaptchaImage()))))
            {
                Assert.True(image.Width > 0);
            }

            // The right password alone is not enough once the captcha is asked.
            acc.Password = EncryptUtil.Encrypt("bob123");
            Assert.Equal(LOGIN_STATUS.LOGIN_FAILED_CAPTCHA, await acc.LoginAsync(true));
            acc.Captcha = ServerFixture.Server.CaptchaFor("bob@example.com");
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            Assert.Equal("", await acc.GetCaptchaImage());
        }

        [Fact]
        public async Task OAuthHelperYieldsATokenThatSignsInTheMappedUser()
        {
            var acc = ServerFixture.NewAcc(null, null);
            string url = await acc.LoadOauthUrl(OAUTH.OFFICE);

            // As the window does: run the helper with the URL and read what it prints.
            var helper = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OAuth.exe"), url) { UseShellExecute = false, RedirectStandardOutput = true });
            acc.RefreshToken = helper.StandardOutput.ReadToEnd();
            helper.WaitForExit();
            acc.OAuthType = "office365";
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            Assert.Equal("bob@example.com", acc.Account);

            acc.OAuthType = "google";
            Assert.Equal(LOGIN_STATUS.LOGIN_OAUTH_FAILED, await acc.LoginAsync(true));
            object info = acc.OAuthLonginErrorInfo;
            Assert.Equal("invalid_grant", ((IDictionary<string, object>)info)["code"]);
            Assert.Null(await acc.LoadOauthUrl((OAUTH)7));
        }

        [Fact]
        public async Task InquirerSwitchesOnlyToPermittedMailboxes()
        {
            var acc = ServerFixture.NewAcc("auditor@example.com", "audit123");
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            Assert.True(acc.IsInquirer);
            Assert.Equal("E", acc.DataType);
            Assert.Equal("alice@example.com", acc.FilterPattem[acc.FilterType]);
            Assert.Equal(5, (int)(await Load(acc, List()))["records"]);

            bool? ok = null;
            await acc.SwitchRolesAsync(acc.FilterType, "bob@example.com", r => ok = r, Unexpected);
            Assert.True(ok);
            Assert.Equal("Project kickoff follow-up", Subjects((await Load(acc, List()))["rows"])[0]);
            await acc.SwitchRolesAsync(acc.FilterType, "carol@example.com", r => ok = r, Unexpected);
            Assert.False(ok);
            Assert.Equal("bob@example.com", ((Dictionary<string, string>)(await GetInstance(null).LoadFilterAsync())["FilterPattem"])["account"]);
        }

        [Fact]
        public async Task ExpiredSessionSignsInAgainAndAChangedRoleIsReported()
        {
            var acc = ServerFixture.NewAcc("alice@example.com", "alice123");
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            ServerFixture.Server.ExpireSessions();
            Assert.Equal(5, (int)(await Load(acc, List()))["records"]);

            ServerFixture.Server.SetRole("alice@example.com", "A");
            ServerFixture.Server.ExpireSessions();
            bool changed = false;
            await acc.LoadMailListDataAsync(List(), new Dictionary<string, string>(), r => throw new Xunit.Sdk.XunitException("no list expected"), () => changed = true);
            Assert.True(changed);
            Assert.True(acc.IsInquirer);
            Assert.Equal("A", acc.DataType);
            Assert.Equal("alice@example.com", acc.FilterPattem["account"]);
        }

        [Fact]
        public async Task TransferClosesTheListAndIsReportedBySignIn()
        {
            var acc = ServerFixture.NewAcc("alice@example.com", "alice123");
            Assert.Equal(LOGIN_STATUS.LOGIN, await acc.LoginAsync(true));
            var close = MaListClose;
            bool closed = false;
            using (var target = new ArchiveServer.Server(0, ServerFixture.SampleData))
            {
                try
                {
                    MaListClose = () => closed = true;
                    ServerFixture.Server.TransferTo = target.Url;
                    Assert.Null(await Load(acc, List()));
                    Assert.True(closed);
                    Assert.Equal(LOGIN_STATUS.SERVER_TRANSFORM, await acc.LoginAsync(true));
                }
                finally
                {
                    ServerFixture.Server.TransferTo = null;
                    MaListClose = close;
                }
            }
        }
    }
}
