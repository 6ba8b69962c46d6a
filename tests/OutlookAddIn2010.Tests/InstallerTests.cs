/*
 * Tests InstallHelp by running InstallerHost's Main with the installer's parameters and then
 * checking what it left in the registry and the file system. The static constructor sets
 * MONO_REGISTRY_PATH and PATH before any registry access, so both tests share one redirected
 * registry. Each test uses its own SID, so its HKEY_USERS hive and its certificate and OAuth
 * folders under Root do not collide with the other test's. A test seeds keys with Key, calls Run
 * (install, or uninstall with "/u") and then checks keys and values with Exists.
 */
using Installer;
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace OutlookAddIn2010.Tests
{
    /// <summary>
    /// InstallHelp run as the Windows installer runs it, through the installer host stand-in: an
    /// InstallContext with the parameters, then Install or Uninstall. The registry is Mono's, in a
    /// temporary folder; cmd.exe and certutil are the stand-ins in stubs/bin, first on PATH, with
    /// their stores in a temporary folder.
    /// </summary>
    public class InstallerTests
    {
        /// <summary>
        /// Root gets a new GUID each run, so nothing left by an earlier run can make a check pass
        /// or fail; each SID's hive, certificate stores and OAuth folder sit below it.
        /// </summary>
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "ma-installer-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Office and Vsto begin with a backslash because they are appended directly to a SID:
        /// "S-1-5-21-1" + Office gives "S-1-5-21-1\Software\Microsoft\Office\".
        /// </summary>
        private const string Office = @"\Software\Microsoft\Office\";
        private const string Vsto = @"\Software\Microsoft\VSTO\";

        static InstallerTests()
        {
            // Mono reads MONO_REGISTRY_PATH at the first registry use, and HKEY_USERS lives in its Users folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "reg"));
            // Climbs from the test assembly's folder until it reaches the folder that holds
            // MailArchive.slnx; if no parent has it, GetDirectoryName finally yields null and
            // Path.Combine throws, which fails the type's initialisation.
            var repo = Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location);
            while (!File.Exists(Path.Combine(repo, "MailArchive.slnx"))) repo = Path.GetDirectoryName(repo);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(repo, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// CERTSTORE_DIR is a process-wide variable, so it is set on every call before Main runs;
        /// the certificate folder is returned so the caller can check the stores.
        /// </summary>
        private static string Run(string sid, bool uninstall)
        {
            var certs = Path.Combine(Root, sid, "certs");
            Environment.SetEnvironmentVariable("CERTSTORE_DIR", certs);
            var args = new[] { "/sid=" + sid, "/company=Zaldarix", "/ProductName=MailArchive", "/OAuthDir=" + Path.Combine(Root, sid, "OAuth") };
            InstallerHost.Program.Main(uninstall ? args.Concat(new[] { "/u" }).ToArray() : args);
            return certs;
        }

        /// <summary>
        /// namesAndValues alternates name and value: Key(p, "A", 0, "B", 1) sets A=0 and B=1, while
        /// Key(p) only creates p and any missing parents; an odd count throws on the last name.
        /// </summary>
        private static void Key(string path, params object[] namesAndValues)
        {
            using (var key = Registry.Users.CreateSubKey(path))
            {
                for (var i = 0; i < namesAndValues.Length; i += 2) key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
            }
        }

        /// <summary>
        /// True when the key exists and, if a name is given, that value is present in it.
        /// </summary>
        private static bool Exists(string path, string name = null)
        {
            using (var key = Registry.Users.OpenSubKey(path))
            {
                return key != null && (name == null || key.GetValue(name) != null);
            }
        }

        /// <summary>
        /// Only Office versions that already have an Outlook key are touched: 14.0 gets the value 1
        /// added, 16.0 keeps its existing 0, and 15.0, which had nothing, must not be created.
        /// </summary>
        [Fact]
        public void InstallAddsTheCertificateAndDoNotDisableOnlyWhereOutlookIs()
        {
            const string sid = "S-1-5-21-1";
            Key(sid + Office + @"14.0\Outlook");
            Key(sid + Office + @"16.0\Outlook\Resiliency\DoNotDisableAddinList", "Zaldarix.MailArchive", 0);

            var certs = Run(sid, false);

            var list = @"\Outlook\Resiliency\DoNotDisableAddinList";
            Assert.Equal(1, Registry.Users.OpenSubKey(sid + Office + "14.0" + list).GetValue("Zaldarix.MailArchive"));
            Assert.Equal(0, Registry.Users.OpenSubKey(sid + Office + "16.0" + list).GetValue("Zaldarix.MailArchive"));
            Assert.False(Exists(sid + Office + @"15.0\Outlook"));
            foreach (var store in new[] { "TrustedPublisher", "Root" })
            {
                // Each of the two certificate stores must hold exactly one .cer file after one
                // install.
                Assert.Single(Directory.GetFiles(Path.Combine(certs, store), "*.cer"));
            }
        }

        [Fact]
        public void UninstallRemovesTheListedAddInsTracesTheCertificateAndTheOAuthFolder()
        {
            const string sid = "S-1-5-21-2";
            // MA.cer from the installer's folder is copied into both stores, as an earlier install
            // would have left them.
            var cer = Path.Combine(Path.GetDirectoryName(typeof(InstallHelp).Assembly.Location), "MA.cer");
            var stores = Path.Combine(Root, sid, "certs");
            foreach (var store in new[] { "TrustedPublisher", "Root" })
            {
                Directory.CreateDirectory(Path.Combine(stores, store));
                File.Copy(cer, Path.Combine(stores, store, "ma.cer"));
            }
            Directory.CreateDirectory(Path.Combine(Root, sid, "OAuth"));
            // An empty file is enough here, because the test only checks that the whole OAuth
            // folder is removed.
            File.WriteAllText(Path.Combine(Root, sid, "OAuth", "OAuth.exe"), "");
            // The keys below mix traces of this add-in under several names with entries of other
            // add-ins; the assertions that follow expect only the first kind to be deleted.
            Key(sid + Office + @"16.0\Outlook\Addins\Zaldarix.MailArchive");
            Key(sid + Office + @"14.0\Outlook\Addins\MailArchiverPlugin");
            Key(sid + Office + @"16.0\Outlook\Addins\Other.AddIn");
            Key(sid + Office + @"15.0\Common\CustomUIValidationCache", "OutlookAddIn2010_x", 1, "Other.AddIn", 1);
            Key(sid + Office + @"14.0\Outlook\AddInLoadTimes", "Zaldarix.MailArchive", 1, "Other.AddIn", 1);
            Key(sid + Office + @"16.0\Outlook\Resiliency\NotificationReminderAddinData", @"OutlookAddIn1\dtype", 1, @"Other.AddIn\dtype", 1);
            Key(sid + @"\Software\Microsoft\VSTA\Solutions\a", "ProductName", "MailArchivePlugin 1.0");
            Key(sid + @"\Software\Microsoft\VSTA\Solutions\b", "ProductName", "Other.AddIn");
            Key(sid + Vsto + @"Security\Inclusion\a", "Url", "file:///C:/p/OutlookAddIn2013_2016.vsto");
            Key(sid + Vsto + @"Security\Inclusion\b", "Url", @"C:\p\MyOutlookAddIn1.vsto");
            Key(sid + Vsto + @"SolutionMetadata", @"C:\p\Zaldarix.MailArchive.vsto", "{m1}", @"C:\p\Other.vsto", "{m2}", @"C:\p\MyOutlookAddIn1.vsto", "{m3}");
            Key(sid + Vsto + @"SolutionMetadata\{m1}", "addInName", "Mail archive");
            Key(sid + Vsto + @"SolutionMetadata\{m2}", "addInName", "Other");
            Key(sid + Vsto + @"SolutionMetadata\{m3}", "addInName", "My add-in");

            Run(sid, true);

            Assert.False(Exists(sid + Office + @"16.0\Outlook\Addins\Zaldarix.MailArchive"));
            Assert.False(Exists(sid + Office + @"14.0\Outlook\Addins\MailArchiverPlugin"));
            Assert.True(Exists(sid + Office + @"16.0\Outlook\Addins\Other.AddIn"));
            // Each tuple names a key, a value that uninstall must delete and a value in the same
            // key that must survive.
            foreach (var (path, gone, kept) in new[]
            {
                (Office + @"15.0\Common\CustomUIValidationCache", "OutlookAddIn2010_x", "Other.AddIn"),
                (Office + @"14.0\Outlook\AddInLoadTimes", "Zaldarix.MailArchive", "Other.AddIn"),
                (Office + @"16.0\Outlook\Resiliency\NotificationReminderAddinData", @"OutlookAddIn1\dtype", @"Other.AddIn\dtype"),
                (Vsto + "SolutionMetadata", @"C:\p\Zaldarix.MailArchive.vsto", @"C:\p\Other.vsto"),
            })
            {
                Assert.False(Exists(sid + path, gone), gone);
                Assert.True(Exists(sid + path, kept), kept);
            }
            Assert.False(Exists(sid + @"\Software\Microsoft\VSTA\Solutions\a"));
            Assert.True(Exists(sid + @"\Software\Microsoft\VSTA\Solutions\b"));
            Assert.False(Exists(sid + Vsto + @"Security\Inclusion\a"));
            Assert.True(Exists(sid + Vsto + @"Security\Inclusion\b"));
            // {m1}, whose parent's .vsto value is deleted, must go; {m2} and {m3}, including the
            // MyOutlookAddIn1 one, must stay.
            Assert.False(Exists(sid + Vsto + @"SolutionMetadata\{m1}"));
            Assert.True(Exists(sid + Vsto + @"SolutionMetadata\{m2}"));
            Assert.True(Exists(sid + Vsto + @"SolutionMetadata\{m3}"));
            // Only files are checked, so the store folders themselves may remain.
            Assert.Empty(Directory.GetFiles(stores, "*", SearchOption.AllDirectories));
            Assert.False(Directory.Exists(Path.Combine(Root, sid, "OAuth")));
        }
    }
}
