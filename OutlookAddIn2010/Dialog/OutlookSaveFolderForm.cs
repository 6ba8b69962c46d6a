/*
 * Dialog that shows every Outlook store and its folder tree, read through a Redemption session, so
 * the user can pick a folder. It preselects the folder from the control's FolderPath. The choice
 * is returned as the node path with two leading backslashes. One constructor takes a path-only
 * callback and hides AskImportDirCheckBox; the other shows it and also passes its checked state.
 * Store-level nodes cannot be chosen: selecting one clears the selection, so only folders reach
 * the callbacks.
 */
using OutlookAddIn2010.Class;
using OutlookAddIn2010.Langeuage;
using OutlookAddIn2010.Theme;
using Redemption;
using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace OutlookAddIn2010.Dialog
{
    public partial class OutlookSaveFolderForm : Form
    {
        private RDOSession RDOSession { get; set; }

        private string Path { get; set; }
        private Action<string> OkCB { get; set; }
        private Action<string, bool> OkCB_ask { get; set; }
        private Action CancelCB { get; set; }

        public OutlookSaveFolderForm(UsersControl uControl, Action<string> OkCB, Action CancelCB = null)
        {
            InitializeComponent();
            AppTheme.UseTheme(this);
            this.AskImportDirCheckBox.Visible = false;
            RDOSession = uControl.GetRDOSession(false);
            Path = uControl.FolderPath;
            InitTreeView();
            this.OkCB = OkCB;
            this.CancelCB = CancelCB;
        }
        /// <summary>
        /// Shows the checkbox, seeded from IsAskImportDir. On confirm its state is passed as the
        /// callback's second argument.
        /// </summary>
        public OutlookSaveFolderForm(UsersControl uControl, Action<string, bool> OkCB, Action CancelCB = null)
        {
            InitializeComponent();
            AppTheme.UseTheme(this);
            this.AskImportDirCheckBox.Visible = true;
            AskImportDirCheckBox.Checked = uControl.IsAskImportDir;
            RDOSession = uControl.GetRDOSession(false);
            Path = uControl.FolderPath;
            InitTreeView();
            OkCB_ask = OkCB;
            this.CancelCB = CancelCB;
        }

        /// <summary>
        /// Each folder node uses the folder name as its key, which lets SetSelectedNode find nodes
        /// by path segment. If enumerating a store fails, the store node is still added with the
        /// folders built before the error.
        /// </summary>
        private void InitTreeView()
        {
            foreach (RDOStore Store in RDOSession.Stores)
            {
                var storeNode = new TreeNode
                {
                    Name = Store.Name,
                    Text = Store.Name
                };
                try
                {
                    foreach (RDOFolder Folder in Store.IPMRootFolder.Folders)
                    {
                        TreeNode folderNode = CreateFolderNode(Store, Folder);
                        if (folderNode != null)
                        {
                            storeNode.Nodes.Add(folderNode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MaLog.Log(ex.Message);
                    MaLog.Log(ex.StackTrace);
                }

                OutlookSaveFolderTreeView.Nodes.Add(storeNode);
            }

            SetSelectedNode();
        }

        /// <summary>
        /// Walks the tree one path segment at a time using the name indexer, which yields null for
        /// a missing key. Empty leading segments fall back to the root branch and are skipped. For
        /// example, "\\Mailbox\Inbox" splits into "", "", "Mailbox", "Inbox": two root lookups
        /// miss, "Mailbox" is found, then "Inbox" under it is selected. A path with no backslash
        /// selects nothing.
        /// </summary>
        private void SetSelectedNode(TreeNode node = null, string[] paths = null, short index = 0)
        {
            if (Path == null || Path == "")
                return;
            if (node == null)
            {
                paths = Path.Split('\\');
                if (paths.Length == 1)
                {
                    return;
                }
                else
                {
                    if (index >= paths.Length)
                        return;
                    node = OutlookSaveFolderTreeView.Nodes[paths[index]];
                    index++;
                    SetSelectedNode(node, paths, index);
                }

            }
            else
            {
                node = node.Nodes[paths[index]];
                index++;
                if (index == paths.Length)
                {
                    if (node != null)
                    {
                        OutlookSaveFolderTreeView.SelectedNode = node;
                        OutlookSaveFolderTreeView.SelectedNode.Expand();
                        EmlStorageLocationLabel.Text = OutlookSaveFolderTreeView.SelectedNode.FullPath;
                    }
                }
                else
                {
                    SetSelectedNode(node, paths, index);
                }
            }


        }

        /// <summary>
        /// A failure anywhere in a folder's subtree returns null for that folder, so the caller
        /// drops the whole folder, including children built before the error.
        /// </summary>
        private TreeNode CreateFolderNode(RDOStore Store, RDOFolder Folder)
        {
            try
            {
                var folderNode = new TreeNode
                {
                    Name = Folder.Name,
                    Text = Folder.Name
                };
                if (Folder.Folders.Count > 0)
                {
                    foreach (RDOFolder childFolder in Folder.Folders)
                    {
                        TreeNode childFolderNode = CreateFolderNode(Store, childFolder);
                        if (childFolderNode != null)
                        {
                            folderNode.Nodes.Add(childFolderNode);
                        }
                    }
                }
                return folderNode;

            }
            catch (Exception ex)
            {
                MaLog.Log(ex.Message);
                MaLog.Log(ex.StackTrace);
            }
            return null;
        }

        private void OutlookSaveFolderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only nodes with a parent, meaning folders, stay selected. Clicking a store clears
            // the selection, so the confirm button then shows NoFolderSelectedYet.
            if (e.Node.Parent != null && e.Node.Parent.GetType() == typeof(TreeNode))
            {
                OutlookSaveFolderTreeView.SelectedNode = e.Node;
            }
            else
            {
                OutlookSaveFolderTreeView.SelectedNode = null;
            }
        }

        private void SetEmlStorageLocationButton_Click(object sender, EventArgs e)
        {
            if (OutlookSaveFolderTreeView.SelectedNode == null)
            {
                MessageBox.Show(Lang.NoFolderSelectedYet);
            }
            else
            {
                // Each constructor sets only one of the two callbacks, so exactly the matching one
                // runs. FullPath joins node names with the tree's separator, giving for example
                // \\Mailbox\Inbox.
                if (OkCB != null) OkCB.Invoke("\\\\" + OutlookSaveFolderTreeView.SelectedNode.FullPath);
                else if (OkCB_ask != null) OkCB_ask.Invoke("\\\\" + OutlookSaveFolderTreeView.SelectedNode.FullPath, AskImportDirCheckBox.Checked);

                Close();
            }
        }

        private void CancelSaveASButton_Click(object sender, EventArgs e)
        {
            // CancelCB is optional, so the form also closes when none was given.
            CancelCB?.Invoke();
            Close();
        }

        private void OutlookSaveFolderTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void OutlookSaveFolderTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            var node = OutlookSaveFolderTreeView.GetNodeAt(e.Location);
            // Store nodes cannot stay selected, so clicking one resets its colours to plain white
            // and black.
            if (node != null && node.GetType() == typeof(TreeNode) && node.Parent == null)
            {
                node.BackColor = System.Drawing.Color.White;
                node.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void OutlookSaveFolderTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            var node = OutlookSaveFolderTreeView.GetNodeAt(e.Location);
            // Shows a hand cursor over folder nodes, which can be chosen, and the default cursor
            // over stores or empty space.
            if (node != null && node.GetType() == typeof(TreeNode))
            {
                if (node.Parent == null)
                {
                    OutlookSaveFolderTreeView.Cursor = Cursors.Default;
                }
                else
                {
                    OutlookSaveFolderTreeView.Cursor = Cursors.Hand;
                }

            }
            else
            {
                OutlookSaveFolderTreeView.Cursor = Cursors.Default;
            }
        }
    }
}
