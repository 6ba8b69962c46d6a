/*
 * Downloads each listed mail by its "uid" through Acc and imports it into an Outlook folder with
 * Redemption, while showing progress. The constructor starts a 250 ms timer and the download loop.
 * The loop advances the progress bar once per item. The timer copies the bar's value into the
 * label and ProgressCB. Closing the form sets IsClosed, which stops the loop after the current
 * item, and then EndCB reports the result.
 */
using OutlookAddIn2010.Theme;
using Redemption;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OutlookAddIn2010.Dialog
{
    public partial class EmlImportPSTForm : Form
    {
        private Class.Acc Acc;
        private readonly RDOFolder Folder;
        /// <summary>
        /// Each entry must hold "subject" and "uid" keys, which the download loop reads.
        /// </summary>
        private List<Dictionary<string, string>> List;
        private bool IsClosed = false;
        private bool IsPermissionChanged = false;
        private bool IsUnRead = false;
        Action<string> ProgressCB;
        /// <summary>
        /// EndCB receives, in order: whether permissions changed, the message to show, and whether
        /// the bar reached its maximum.
        /// </summary>
        Action<bool, string, bool> EndCB;
        private System.Timers.Timer Timer;

        internal EmlImportPSTForm(string title, List<Dictionary<string, string>> list, Class.Acc acc, RDOFolder folder, bool isUnRead, Action<string> progressCB, Action<bool, string, bool> endCB)
        {
            InitializeComponent();
            AppTheme.UseTheme(this);
            Text = title;
            List = list;
            Acc = acc;
            Folder = folder;
            IsUnRead = isUnRead;
            InitElement();

            ProgressCB = progressCB;
            EndCB = endCB;

            StartCount();
            // DownloadEmlAsync is async void and returns at its first await, so the constructor
            // finishes while mails still download.
            DownloadEmlAsync();
        }

        private void InitElement()
        {
            // Both the timer and FormClosed treat Value equal to Maximum as complete; with an
            // empty list both are 0, so the import is complete at once.
            DownloadCountProgressBar.Maximum = List.Count;
            DownloadCountProgressBar.Value = 0;
            DownloadCountProgressBar.Step = 1;

            DownloadCountLabel.Text = $"{Langeuage.Lang.DownloadProgress}  0 / {List.Count}";
        }

        private void EmlImportPSTForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsClosed = true;
            StopCount();
            // Completion is judged by the bar, so if the form closes after 3 of 5 items, Value is
            // 3 and Maximum is 5, and the cancel branch runs.
            if (DownloadCountProgressBar.Value == DownloadCountProgressBar.Maximum)
            {
                EndCB(IsPermissionChanged, DownloadCountLabel.Text, true);
            }
            else
            {
                if (IsPermissionChanged)
                {
                    EndCB(IsPermissionChanged, $"{Langeuage.Lang.CancelDownload}!\n{Langeuage.Lang.PermissionsHaveChangedAndTheWindowWillBeReorganized}", false);
                }
                else
                {
                    EndCB(IsPermissionChanged, Langeuage.Lang.CancelDownload, false);
                }
            }
        }

        private void CancelDowloadButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void DownloadEmlAsync()
        {
            // Items run one at a time, because each await finishes before the next uid is
            // requested.
            for (int i = 0; i < List.Count; i++)
            {
                SubjectLabel.Text = List[i]["subject"];
                await Acc.DownloadMailAsync(Acc.DownloadEmlDir, List[i]["uid"], (file) =>
                {
                    if (IsClosed || file == null)
                    {
                        // A file downloaded after a cancel is not imported, so it is removed. The
                        // item still advances the bar so that the count can reach the maximum.
                        if (file != null) System.IO.File.Delete(file);
                        DownloadCountProgressBar.Value++;
                    }
                    else
                    {
                        // Only files that arrive while the form is open are imported; Import gets
                        // the constant 1031, and the file is deleted once the item is saved.
                        var newMail = (IRDOMail)Folder.Items.Add();
                        newMail.Import(file, 1031);
                        newMail.UnRead = IsUnRead;
                        newMail.Save();
                        System.IO.File.Delete(file);
                        DownloadCountProgressBar.Value++;
                    }
                }, () =>
                {
                    // This second callback runs when permissions change; the flag makes FormClosed
                    // send the reorganize message.
                    IsPermissionChanged = true;
                    System.Windows.Forms.MessageBox.Show($"{Langeuage.Lang.CancelDownload}!\n{Langeuage.Lang.PermissionsHaveChangedAndTheWindowWillBeReorganized}");
                    DoInvoke(Close);
                });

                // A close during a download ends the loop only after that item's callback has run.
                if (IsClosed)
                {
                    break;
                }
            }
        }

        #region 頁面進度
        /// <summary>
        /// 統計進度
        /// </summary>
        private void StartCount()
        {
            Timer = new System.Timers.Timer(250)
            {
                AutoReset = true,
            };
            // Elapsed runs off the UI thread, so UI changes go through DoInvoke, and exceptions
            // are logged.
            Timer.Elapsed += (_sender, _e) =>
            {
                try
                {
                    if (Visible)
                    {
                        DoInvoke(() =>
                        {
                            if (DownloadCountProgressBar.Value == DownloadCountProgressBar.Maximum)
                            {
                                StopCount();
                                SubjectLabel.Text = "";
                                CancelDowloadButton.Text = Langeuage.Lang.End;
                            }
                            DownloadCountLabel.Text = $"{Langeuage.Lang.DownloadProgress}  {DownloadCountProgressBar.Value} / {List.Count}";
                            ProgressCB(DownloadCountLabel.Text);
                        });
                    }
                }
                catch (Exception ex)
                {
                    Class.MaLog.Log(ex.Message);
                    Class.MaLog.Log(ex.StackTrace);
                }
            };
            Timer.Start();
        }

        private void StopCount()
        {
            if (Timer != null)
            {
                Timer.Stop();
            }
        }

        /// <summary>
        /// Invoke blocks until the UI thread runs the action; it is skipped after close or dispose,
        /// so late ticks and callbacks don't reach the window.
        /// </summary>
        private void DoInvoke(Action action)
        {
            if (!IsClosed)
            {
                if (!IsDisposed)
                {
                    Invoke(action);
                }
            }
        } 
        #endregion
    }
}
