/*
 * Drives the archive button's setup on the shared UI thread and checks what it leaves in the
 * temporary AppData folder. After one click there are download and cache folders, a timeout of 300
 * in sys.config, settings taken from app.config, the newest seven logs, and the OAuth helper
 * unpacked with its zip removed. Then a repeat click and a fresh ribbon check when the setup runs
 * again.
 */
using OutlookAddIn2010.Properties;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OutlookAddIn2010.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// The add-in's data folder under the AppData that TestEnv points at its temporary root.
        /// </summary>
        private static readonly string Main = Path.Combine(TestEnv.Root, "AppData", "Zaldarix", "MailArchive");

        [Fact]
        public void ButtonSetsUpOnceAndOpensOneWindow()
        {
            // Running on TestEnv's one UI thread keeps the MailList windows in this thread's
            // Application.OpenForms, and a failure is rethrown to xUnit.
            TestEnv.Ui(() =>
            {
                var log = Directory.CreateDirectory(Path.Combine(Main, "Log")).FullName;
                var oauth = Directory.CreateDirectory(Path.Combine(Main, "OAuth")).FullName;
                // Nine daily logs, today and the eight days before.
                for (int i = 0; i < 9; i++)
                    File.WriteAllText(Path.Combine(log, DateTime.Today.AddDays(-i).ToString("yyyy_MM_dd") + ".log"), "");
                File.WriteAllText(Path.Combine(Main, "sys.config"), "ConnectionTimeout: 120\n");
                File.WriteAllText(Path.Combine(Main, "app.config"), "{\"MailListCount\":\"20\",\"IsAskImportDir\":\"True\",\"Lang\":\"en-US\"}");
                // ZipArchiveMode.Create fails on an existing file, so the second call relies on
                // setup having deleted the first zip.
                Action<string> placeZip = text =>
                {
                    using (var zip = ZipFile.Open(Path.Combine(oauth, "OAuth.zip"), ZipArchiveMode.Create))
                        using (var writer = new StreamWriter(zip.CreateEntry("OAuth.exe").Open())) writer.Write(text);
                };
                placeZip("helper");

                var ribbon = TestEnv.Ribbon();
                ribbon.MaButton_OnClick(null);

                Assert.True(Directory.Exists(Config.Default.DOWNLOAD_EML_DIR) && Directory.Exists(Config.Default.CACHE_EML_DIR));
                Assert.Contains("300", File.ReadAllText(Path.Combine(Main, "sys.config")));
                Assert.Equal(300, Config.Default.ConnectionTimeout);
                Assert.Equal(20, Config.Default.MailListCount);
                Assert.True(Config.Default.IS_ASK_IMPORT_DIR);
                // Of the nine logs, those dated seven and eight days back are gone, leaving today
                // through six days back.
                Assert.Equal(7, Directory.GetFiles(log, "*.log").Length);
                Assert.False(File.Exists(Path.Combine(log, DateTime.Today.AddDays(-7).ToString("yyyy_MM_dd") + ".log")));
                Assert.Equal("helper", File.ReadAllText(Path.Combine(oauth, "OAuth.exe")));
                Assert.False(File.Exists(Path.Combine(oauth, "OAuth.zip")));

                // The second click of the same ribbon sets nothing up again.
                var window = Application.OpenForms.OfType<MailList>().Single();
                // Minimized so the second click can be seen restoring the same window.
                window.WindowState = FormWindowState.Minimized;
                // If setup ran again it would read 900, so the timeout staying 300 shows it did
                // not.
                File.WriteAllText(Path.Combine(Main, "sys.config"), "ConnectionTimeout: 900\n");
                ribbon.MaButton_OnClick(null);
                Assert.Equal(300, Config.Default.ConnectionTimeout);
                Assert.Same(window, Application.OpenForms.OfType<MailList>().Single());
                Assert.Equal(FormWindowState.Normal, window.WindowState);
                window.Close();

                // A missing sys.config is written with 3600, which is kept; an archive placed again
                // replaces the helper unpacked before.
                File.Delete(Path.Combine(Main, "sys.config"));
                placeZip("helper 2");
                // A new ribbon, unlike the second click on the old one, runs the setup again.
                TestEnv.Ribbon().MaButton_OnClick(null);
                Assert.Equal(3600, Config.Default.ConnectionTimeout);
                Assert.Equal("helper 2", File.ReadAllText(Path.Combine(oauth, "OAuth.exe")));
                Assert.False(File.Exists(Path.Combine(oauth, "OAuth.zip")));
                // Closed so that the next test on the shared UI thread finds no MailList open.
                Application.OpenForms.OfType<MailList>().Single().Close();
            });
        }
    }
}
