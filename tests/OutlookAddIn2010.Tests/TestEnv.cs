using Microsoft.Office.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OutlookAddIn2010.Tests
{
    /// <summary>
    /// The process as Outlook would hold it: one ThisAddIn, AppData and the Outlook profile in a
    /// temporary folder, and one UI thread on which every window of the tests lives. Message boxes
    /// are read and closed on that thread while a test waits.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ma-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly List<string> Messages = new List<string>();
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly ThisAddIn AddIn;

        static TestEnv()
        {
            Environment.SetEnvironmentVariable("AppData", Path.Combine(Root, "AppData"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "local"));
            Environment.SetEnvironmentVariable("OUTLOOK_PROFILE", Path.Combine(Root, "Profile"));
            AddIn = new ThisAddIn(new Microsoft.Office.Tools.Outlook.Factory(), new Microsoft.Office.Interop.Outlook.Application());
            var ui = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => CloseMessageBoxes();
                timer.Start();
                foreach (var action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>A new ribbon, as Outlook asks ThisAddIn for it.</summary>
        public static Ribbon Ribbon()
        {
            return (Ribbon)AddIn.RequestService(typeof(IRibbonExtensibility).GUID);
        }

        /// <summary>Runs the test body on the UI thread and hands back its failure.</summary>
        public static void Ui(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { body(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps the UI thread's messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) throw new TimeoutException("Condition not met");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void CloseMessageBoxes()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.Close();
            }
        }
    }
}
