/*
 * Registers and unregisters an Outlook add-in for one Windows user during setup. Install runs the
 * base installer, then feeds certutil commands to a hidden cmd.exe to add the certificate file
 * beside the assembly to the TrustedPublisher and Root stores, then marks the add-in in each
 * Outlook version's DoNotDisableAddinList. Uninstall reverses this: it scrubs add-in registration
 * keys and values, removes the certificate from both stores, deletes the folder named by the
 * OAuthDir parameter, and runs the base uninstall last. The user is the HKEY_USERS subkey named by
 * the sid parameter. Most registry errors are appended to install.log instead of ending setup.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Installer
{
    /// <summary>
    /// RunInstaller(true) makes installer tools such as InstallUtil and setup custom actions create
    /// this class and call its Install and Uninstall overrides; the Context.Parameters read below
    /// come from that caller.
    /// </summary>
    [RunInstaller(true)]
    public class InstallHelp : System.Configuration.Install.Installer
    {
        private IContainer components = null;
        /// <summary>
        /// Log file beside the installer assembly; each Log call appends one line to it. The static
        /// Dir it uses is set before any instance exists, so the path is complete when this
        /// initializer runs.
        /// </summary>
        private readonly string logFile = Path.Combine(Dir, "install.log");
        /// <summary>
        /// Folder of the installer assembly, where both install.log and the MA.cer certificate file
        /// are expected.
        /// </summary>
        private static readonly string Dir = Path.GetDirectoryName(typeof(InstallHelp).Assembly.Location);

        public InstallHelp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Base install runs first, then the certificate import, then the resiliency entry; an
        /// exception from starting cmd.exe propagates and fails the install, while registry errors
        /// in the last step are only logged.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            CmdCer("add");

            AddDoNotDisableAddinList();
        }

        /// <summary>
        /// Builds one certutil command per store for the action, "add" importing MA.cer from Dir
        /// and "del" removing by certificate name, then pipes them all to a single hidden cmd.exe.
        /// Any other action builds no commands but still starts and exits the shell.
        /// </summary>
        private static void CmdCer(string action)
        {
            // Both stores get the same operation, so add and del each produce exactly two
            // commands.
            var certStore = new[] { "TrustedPublisher", "Root" };

            var cmds = new List<string>();

            if (action.Equals("del"))
            {
                foreach (var store in certStore)
                {
                    cmds.Add($"certutil -delstore \"{store}\" \"ZALDARIX MA OFFICE\"");
                }
            }
            else if (action.Equals("add"))
            {
                var cer = Path.Combine(Dir, "MA.cer");

                foreach (var store in certStore)
                {
                    cmds.Add($"certutil -addstore \"{store}\" \"{cer}\"");
                }
            }

            // cmd.exe reads the commands from redirected standard input with no window;
            // UseShellExecute must be false for redirection to work.
            using (var process = new Process())
            {
                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.Start();

                foreach (var cmd in cmds)
                {
                    process.StandardInput.WriteLine(cmd);
                }
                // Without the final exit the shell keeps waiting for more input and WaitForExit
                // would not return.
                process.StandardInput.WriteLine("exit");
                process.WaitForExit();
                process.Close();
            }

        }

        /// <summary>
        /// Removal order is registry cleanup, certificate deletion, the OAuth folder, then
        /// base.Uninstall, so an exception from an earlier step skips everything after it,
        /// including base.Uninstall.
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            RemoveVSTO();

            CmdCer("del");

            //delete oauth folder
            if (Directory.Exists(this.Context.Parameters["OAuthDir"]))
            {
                // Recursive delete removes the folder and all its contents; the Exists check above
                // means an absent folder or missing parameter skips this.
                Directory.Delete(this.Context.Parameters["OAuthDir"], true);
            }

            base.Uninstall(savedState);
        }


        /// <summary>
        /// 解決Office升級至11月份更新導致自訂功能出現問題
        /// </summary>
        private void AddDoNotDisableAddinList()
        {
            // sid names the user's hive under HKEY_USERS, so the entry is written for that user
            // rather than for the account running setup.
            var sid = this.Context.Parameters["sid"];
            // Value name is company and ProductName joined by a dot, e.g. company A and
            // ProductName B give "A.B"; RemoveVSTO builds the same name.
            var appKey = $"{this.Context.Parameters["company"]}.{this.Context.Parameters["ProductName"]}";

            // Each version folder 14.0, 15.0 and 16.0 is handled in its own try, so one failing
            // version does not stop the others.
            foreach (var ver in new[] { 14, 15, 16 })
            {
                try
                {
                    using (var regOutlook = Registry.Users.OpenSubKey($@"{sid}\Software\Microsoft\Office\{ver}.0\Outlook", true))
                    {
                        // A version with no Outlook key for this user is skipped and nothing is
                        // created for it.
                        if (regOutlook == null) continue;

                        // Resiliency and DoNotDisableAddinList are opened writable or created when
                        // missing, so the value can be set on a profile that has neither.
                        using (var resiliency = regOutlook.OpenSubKey(@"Resiliency", true) ?? regOutlook.CreateSubKey(@"Resiliency"))
                        using (var donotDisableAddinList = resiliency.OpenSubKey(@"DoNotDisableAddinList", true) ??
                                                           resiliency.CreateSubKey(@"DoNotDisableAddinList"))
                        {
                            // An existing value is left untouched, even if it is not 1, so
                            // rerunning the install changes nothing.
                            if (donotDisableAddinList.GetValue(appKey) == null)
                            {
                                donotDisableAddinList.SetValue(appKey, 1, RegistryValueKind.DWord);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    Log(ex.StackTrace);
                }
            }
        }


        /// <summary>
        /// Strips registration data for the current add-in name and several other names from the
        /// sid user's hive. For each name it clears per-version entries for 14.0 to 16.0, then
        /// version-independent VSTA, VSTO security and solution metadata entries. Each helper
        /// checks for a missing key, so a name that was never registered only costs failed opens.
        /// </summary>
        private void RemoveVSTO()
        {
            var sid = this.Context.Parameters["sid"];
            var reg = Registry.Users;
            var offices = new int[] { 14, 15, 16 };

            // The last entry matches the name AddDoNotDisableAddinList writes; the
            // DoNotDisableAddinList value itself is not among the locations cleared below.
            var uninstallApps = new List<string>() {
                "MailArchiverPlugin_v1.0.1"
                ,"MailArchiverPlugin"
                ,"Outlook2010"
                ,"OutlookAddIn2010"
                ,"OutlookAddIn2010_"
                ,"OutlookAddIn1"
                ,"OutlookAddIn2"
                ,"MailArchivePlugin"
                ,"OutlookAddIn2013_2016"
                ,$"{this.Context.Parameters["company"]}.{this.Context.Parameters["ProductName"]}"
            };


            foreach (var app in uninstallApps)
            {
                // Per-version cleanup: values whose names start with the app name, then the Addins
                // subkey named exactly after it.
                foreach (var ofc in offices)
                {
                    //CustomUIValidationCache
                    DeleteRegName_SearchValue(
                        reg,
                        $@"{sid}\Software\Microsoft\Office\{ofc}.0\Common\CustomUIValidationCache",
                        app,
                        "StartsWith"
                    );

                    DeleteRegName_SearchValue(
                        reg,
                        $@"{sid}\Software\Microsoft\Office\{ofc}.0\Outlook\AddInLoadTimes",
                        app,
                        "StartsWith"
                    );

                    DeleteRegKey(
                        reg,
                        $@"{sid}\Software\Microsoft\Office\{ofc}.0\Outlook\Addins\{app}"
                    );
                }

                //NotificationReminderAddinData
                DeleteRegName_SearchValue(
                    reg,
                    $@"{sid}\Software\Microsoft\Office\16.0\Outlook\Resiliency\NotificationReminderAddinData",
                    app,
                    "StartsWith"
                );


                // Deletes every Solutions subkey whose ProductName value starts with the app name.
                DeleteRegKey_SearchName(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTA\Solutions",
                    "ProductName",
                    app,
                    "StartsWith"
                );

                // Inclusion entries are matched on the end of their Url value; this call and the
                // next cover a Url ending in \app.vsto or /app.vsto, such as a file path or a web
                // address.
                DeleteRegKey_SearchName(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTO\Security\Inclusion",
                    "Url",
                    $@"\{app}.vsto",
                    "EndsWith"
                );

                DeleteRegKey_SearchName(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTO\Security\Inclusion",
                    "Url",
                    $@"/{app}.vsto",
                    "EndsWith"
                );


                //Microsoft.Win32.Registry.User + Outlook\AddIns {appname}
                DeleteRegKey(
                    reg,
                    $@"{sid}\Software\Microsoft\Office\Outlook\AddIns\{app}"
                );

                // The data of the last value whose name ends with "\{app}.vsto" (else "/{app}.vsto")
                // is used as a subkey name under SolutionMetadata. The leading separator keeps
                // another add-in such as "MyOutlookAddIn1.vsto" from matching. It must be read
                // before the value-name deletions below remove that pointer.
                var regFile = GetRegSearchValue(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTO\SolutionMetadata",
                    $@"\{app}.vsto",
                    "EndsWith"
                ) ?? GetRegSearchValue(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTO\SolutionMetadata",
                    $@"/{app}.vsto",
                    "EndsWith"
                );


                // regFile is null when no pointer value matched, so the metadata key is deleted
                // only when one was found.
                if (regFile != null)
                {
                    // Path.Combine joins with a backslash, giving SolutionMetadata\<data> as the
                    // key to delete.
                    DeleteRegKey(
                    reg,
                    Path.Combine($@"{sid}\Software\Microsoft\VSTO\SolutionMetadata", regFile)
                    );
                }

                // Metadata subkeys are also matched by their addInName value, independent of the
                // pointer lookup above.
                DeleteRegKey_SearchName(
                reg,
                $@"{sid}\Software\Microsoft\VSTO\SolutionMetadata",
                "addInName",
                app,
                "StartsWith"
            );

                // Finally removes the pointer values themselves, under both separators.
                DeleteRegName_SearchValue(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTO\SolutionMetadata",
                    $@"\{app}.vsto",
                    "EndsWith"
                );

                DeleteRegName_SearchValue(
                    reg,
                    $@"{sid}\Software\Microsoft\VSTO\SolutionMetadata",
                    $@"/{app}.vsto",
                    "EndsWith"
                );
            }
        }

        /// <summary>
        /// Deletes the subkey at regPath only when both it and its parent exist. The path is split
        /// at its last backslash, e.g. S\Software\X\Y gives parent S\Software\X and leaf Y.
        /// DeleteSubKey is not recursive, so a key with children throws and is logged instead of
        /// deleted.
        /// </summary>
        private void DeleteRegKey(RegistryKey registryKey, string regPath)
        {
            var regKey = registryKey.OpenSubKey(regPath);
            var parentRkey = registryKey.OpenSubKey(Path.GetDirectoryName(regPath), true);

            if (parentRkey != null && regKey != null)
            {
                try
                {
                    parentRkey.DeleteSubKey(Path.GetFileName(regPath));
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    Log(ex.StackTrace);
                }

            }

            // Both handles are closed whether or not the delete ran, including when only one of
            // them opened.
            regKey?.Close();
            parentRkey?.Close();
        }

        /// <summary>
        /// Scans the direct subkeys of regPath and deletes each whose string value keyName starts
        /// or ends with keyNameValue, per option; any other option deletes nothing. Subkeys without
        /// the value, or with an empty or whitespace value, are kept. One try wraps the whole loop,
        /// so an exception, for example from a value that is not a string, ends the scan and later
        /// subkeys stay.
        /// </summary>
        private void DeleteRegKey_SearchName(RegistryKey registryKey, string regPath, string keyName, string keyNameValue, string option)
        {
            var regKey = registryKey.OpenSubKey(regPath, true);

            if (regKey != null)
            {
                // Names are captured before the loop, so deleting a subkey does not disturb the
                // enumeration.
                var subkeyNames = regKey.GetSubKeyNames();

                try
                {
                    foreach (var subkey in subkeyNames)
                    {
                        var regSubkey = regKey.OpenSubKey(subkey);

                        var keyValue = (string)regSubkey.GetValue(keyName);

                        if (!string.IsNullOrEmpty(keyValue) && !string.IsNullOrWhiteSpace(keyValue.Trim()))
                        {
                            bool isDelete = false;

                            switch (option)
                            {
                                case "StartsWith":
                                    if (keyValue.StartsWith(keyNameValue))
                                    {
                                        isDelete = true;
                                    }
                                    break;
                                case "EndsWith":
                                    if (keyValue.EndsWith(keyNameValue))
                                    {
                                        isDelete = true;
                                    }
                                    break;
                            }

                            if (isDelete)
                            {
                                // A matching subkey with children of its own throws here, which
                                // ends the scan.
                                regKey.DeleteSubKey(subkey);
                            }
                        }

                        regSubkey.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    Log(ex.StackTrace);
                }

                regKey.Close();
            }
        }

        /// <summary>
        /// DeleteRegName_SearchValue for registry, using startsWith and endWith to search for line value
        /// </summary>
        private void DeleteRegName_SearchValue(RegistryKey registryKey, string regPath, string value, string option)
        {
            // Same matching as DeleteRegKey_SearchName, but it tests value names rather than data
            // and deletes matching values. Empty names are skipped, so the key's default value is
            // never removed.
            var regKey = registryKey.OpenSubKey(regPath, true);

            if (regKey != null)
            {
                var names = regKey.GetValueNames();

                try
                {
                    foreach (var name in names)
                    {
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrWhiteSpace(name.Trim()))
                        {
                            bool isDelete = false;

                            switch (option)
                            {
                                case "StartsWith":
                                    if (name.StartsWith(value))
                                    {
                                        isDelete = true;
                                    }
                                    break;
                                case "EndsWith":
                                    if (name.EndsWith(value))
                                    {
                                        isDelete = true;
                                    }
                                    break;
                            }

                            if (isDelete)
                            {
                                regKey.DeleteValue(name);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    Log(ex.StackTrace);
                }

                regKey.Close();
            }
        }

        /// <summary>
        /// Returns the data, as a string, of the last value whose name matches; null when the key
        /// is missing or nothing matches. An exception stops the scan but keeps any match found
        /// before it.
        /// </summary>
        private string GetRegSearchValue(RegistryKey registryKey, string regPath, string value, string option)
        {
            string regvalue = null;

            var regKey = registryKey.OpenSubKey(regPath, true);

            if (regKey != null)
            {
                var names = regKey.GetValueNames();

                try
                {
                    foreach (var name in names)
                    {
                        if (!string.IsNullOrEmpty(name) && !string.IsNullOrWhiteSpace(name.Trim()))
                        {
                            bool isMatch = false;

                            switch (option)
                            {
                                case "StartsWith":
                                    if (name.StartsWith(value))
                                    {
                                        isMatch = true;
                                    }
                                    break;
                                case "EndsWith":
                                    if (name.EndsWith(value))
                                    {
                                        isMatch = true;
                                    }
                                    break;
                            }

                            if (isMatch)
                            {
                                regvalue = regKey.GetValue(name).ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log(ex.Message);
                    Log(ex.StackTrace);
                }

                regKey.Close();
            }

            return regvalue;
        }

        /// <summary>
        /// Appends one timestamped line per call, naming the calling member and source line
        /// supplied through the CallerMemberName and CallerLineNumber attributes.
        /// </summary>
        private void Log(string msg, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = null)
        {
            // Puts a caret before every closing parenthesis and newline, so a trace line "at
            // M()\n" becomes "at M(^)^\n".
            msg = Regex.Replace(msg, @"(\)|\n)", @"^$1");
            // Each entry ends with \n; the timestamp is local time in yyyy-MM-dd HH:mm:ss form.
            File.AppendAllText(logFile, $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")} [{caller} {lineNumber}] : {msg}\n");
        }

        /// <summary>
        /// The container is released only on explicit disposal, and the base installer is disposed
        /// in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
