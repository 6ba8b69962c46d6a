/*
 * Adds a button group to the Outlook main window's ribbon that opens the mail list window. Outlook
 * calls GetCustomUI for the ribbon XML, Ribbon_Load with the UI handle, and the get callbacks for
 * visibility, label, image and super tip. The first button click runs setup in a fixed order.
 * InitDir sets the folder paths in Config.Default, CheckConfig loads sys.config and app.config
 * into Config.Default and saves it, MaLog.Check runs, and CheckOAuth unpacks a waiting OAuth
 * archive. Each click then shows the MailList form, creating a new one when none is open.
 */
using Microsoft.Office.Core;
using Newtonsoft.Json;
using OutlookAddIn2010.Class;
using OutlookAddIn2010.Dialog;
using OutlookAddIn2010.Langeuage;
using OutlookAddIn2010.Properties;
using OutlookAddIn2010.Yaml;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using YamlDotNet.Serialization;

namespace OutlookAddIn2010
{
    [ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Handle that Outlook passes to Ribbon_Load.
        /// </summary>
        private IRibbonUI ribbon;
        private bool MaGroup_Visible;
        private MailList MailListForm;
        /// <summary>
        /// Read from Lang.MaButton once, when the Ribbon is built, so later language changes do not
        /// reach the super tip. MaButton_GetLabel reads Lang.MaButton on every call.
        /// </summary>
        private string MaButton_SuperTip = Lang.MaButton;
        /// <summary>
        /// Cleared only after all four setup steps finish. If one throws, the catch below runs and
        /// the next click repeats the whole setup.
        /// </summary>
        private bool isInit = true;

        public Ribbon()
        {
            this.MaGroup_Visible = true;
        }

        public string GetCustomUI(string ribbonID)
        {
            // Only the main Explorer window gets the ribbon XML; every other ribbon ID gets an
            // empty string.
            if (ribbonID == "Microsoft.Outlook.Explorer")
                return GetResourceText("OutlookAddIn2010.Ribbon.xml");
            else
                return string.Empty;
        }

        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        public bool MaGroup_GetVisible(IRibbonControl control)
        {
            return this.MaGroup_Visible;
        }

        public void MaButton_OnClick(IRibbonControl control)
        {
            try
            {
                if (isInit)
                {
                    // The order matters: CheckConfig and CheckOAuth build their paths from
                    // MAIN_DIR and OAUTH_DIR, which InitDir sets.
                    this.InitDir();
                    this.CheckConfig();
                    MaLog.Check();
                    this.CheckOAuth();

                    isInit = false;
                }

                // A modeless form that was closed is disposed, so a new one is created; otherwise
                // the open form is brought forward with ShowTop.
                if (this.MailListForm == null || this.MailListForm.IsDisposed)
                {
                    this.MailListForm = new MailList();
                    this.MailListForm.Show();
                }
                else
                {
                    this.MailListForm.ShowTop();
                }
            }
            catch(Exception ex)
            {
                // Setup and form errors are logged and shown in a message box, so they do not
                // propagate back to Outlook.
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);
                MessageBox.Show(ex.Message);
            }
        }

        public string MaButton_GetLabel(IRibbonControl control)
        {
            return Lang.MaButton;
        }

        public Bitmap MaButton_GetImage(IRibbonControl control)
        {
            return Resources.map;
        }

        public string MaButton_GetSuperTip(IRibbonControl control)
        {
            return this.MaButton_SuperTip;
        }

        /// <summary>
        /// Needs the paths from InitDir. A missing sys.config is created with ConnectionTimeout
        /// 3600. A stored value below 300 is raised to 300 and written back, so 120 becomes 300
        /// while 3600 stays as it is.
        /// </summary>
        private void CheckConfig()
        {
            Config.Default.OAUTH_EXE = Config.Default.OAUTH_DIR + "\\OAuth.exe";

            Config.Default.AppConfig = $"{Config.Default.MAIN_DIR}\\app.config";

            var file_sys = Config.Default.MAIN_DIR + "\\sys.config";
            if (!File.Exists(file_sys))
            {
                var sys = new Sys();
                sys.ConnectionTimeout = 3600;
                var serializer = new Serializer();
                File.WriteAllText(file_sys, serializer.Serialize(sys));
            }

            var sysText = File.ReadAllText(file_sys);
            var deserializer = new Deserializer();
            var sysConfig = deserializer.Deserialize<Sys>(sysText);
            if(sysConfig.ConnectionTimeout < 300)
            {
                sysConfig.ConnectionTimeout = 300;
                var serializer = new Serializer();
                File.WriteAllText(file_sys, serializer.Serialize(sysConfig));
            }

            Config.Default.ConnectionTimeout = sysConfig.ConnectionTimeout;

            // Only keys present in app.config replace the current settings. int.Parse and
            // bool.Parse throw on malformed text, which lands in the click handler's catch.
            if (File.Exists(Config.Default.AppConfig))
            {                
                var values = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Config.Default.AppConfig));

                if (values.ContainsKey("Active"))
                {
                    Config.Default.Active = values["Active"];
                }

                if (values.ContainsKey("AccListJson"))
                {
                    Config.Default.AccListJson = values["AccListJson"];
                }

                if (values.ContainsKey("Lang"))
                {
                    Config.Default.Lang = values["Lang"];
                }

                if (values.ContainsKey("MailListCount"))
                {
                    Config.Default.MailListCount = int.Parse(values["MailListCount"]);
                }

                if (values.ContainsKey("Folder"))
                {
                    Config.Default.Folder = values["Folder"];
                }

                if (values.ContainsKey("MailListDateType"))
                {
                    Config.Default.MailListDateType = values["MailListDateType"];
                }

                if (values.ContainsKey("IsAskImportDir"))
                {
                    Config.Default.IS_ASK_IMPORT_DIR = bool.Parse(values["IsAskImportDir"]);
                }
            }
            
            // Runs after app.config is read, so any stored MailListDateType is replaced by
            // header_date before Save.
            Config.Default.MailListDateType = "header_date";

            Config.Default.Save();
        }

        private void InitDir()
        {
            // The user data goes under roaming AppData, in a folder named after the company.
            Config.Default.MAIN_DIR = Environment.ExpandEnvironmentVariables($@"%AppData%\{Globals.ThisAddIn.Company}\MailArchive");

            // Temp
            Config.Default.TMP_DIR = Path.GetTempPath() + @"Zaldarix\MailArchive";
            Config.Default.DOWNLOAD_EML_DIR = Config.Default.TMP_DIR + @"\downloadEml";
            Config.Default.CACHE_EML_DIR = Config.Default.TMP_DIR + @"\cacheEml";

            // User Data
            Config.Default.LOG_DIR = Config.Default.MAIN_DIR + @"\Log";
            Config.Default.REDEMPTION_DIR = Config.Default.MAIN_DIR + @"\Redemption";
            Config.Default.OAUTH_DIR = Config.Default.MAIN_DIR + @"\OAuth";
            Config.Default.APPLICATION_DIR = Config.Default.MAIN_DIR + @"\Application";

            Utility.CreateDirectory(Config.Default.MAIN_DIR);
            Utility.CreateDirectory(Config.Default.DOWNLOAD_EML_DIR);
            Utility.CreateDirectory(Config.Default.CACHE_EML_DIR);
            Utility.CreateDirectory(Config.Default.LOG_DIR);
            Utility.CreateDirectory(Config.Default.REDEMPTION_DIR);
            Utility.CreateDirectory(Config.Default.TMP_DIR);
            Utility.CreateDirectory(Config.Default.OAUTH_DIR);
        }

        private void CheckOAuth()
        {
            var zipFile = Config.Default.OAUTH_DIR + @"\OAuth.zip";

            // The archive is deleted after extraction, so it unpacks only once. Files left from an
            // earlier extraction are overwritten, so an archive placed again unpacks too. As with
            // ExtractToDirectory, an entry that would land outside the folder throws. If
            // extraction throws, the zip stays in place.
            if (File.Exists(zipFile))
            {                
                var dir = Path.GetFullPath(Config.Default.OAUTH_DIR);
                using (var zip = ZipFile.OpenRead(zipFile))
                {
                    foreach (var entry in zip.Entries)
                    {
                        // GetFullPath resolves ".." parts, so the check sees where the entry
                        // really lands; an entry named "..\x.exe" resolves beside OAUTH_DIR and
                        // fails. The appended separator also keeps a sibling such as "OAuth2" from
                        // passing the prefix test.
                        var file = Path.GetFullPath(Path.Combine(dir, entry.FullName));
                        if (!file.StartsWith(dir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) throw new IOException(entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        // Entries with an empty Name are folder entries; for these only the
                        // directory above is created.
                        if (entry.Name != "") entry.ExtractToFile(file, true);
                    }
                }
                File.Delete(zipFile);
            }
        }

        /// <summary>
        /// Matches the resource name ignoring case and returns its text with each $COMPANY replaced
        /// by the add-in's Company. Returns null when no resource matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            var asm = Assembly.GetExecutingAssembly();
            var resourceNames = asm.GetManifestResourceNames();
            for (var i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (var resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                            return resourceReader.ReadToEnd().Replace("$COMPANY", Globals.ThisAddIn.Company);
                    }
                }
            }

            return null;
        }
    }
}
