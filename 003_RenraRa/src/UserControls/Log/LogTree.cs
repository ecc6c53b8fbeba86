/*
 * Shows log events as a tree. On load, the control subscribes its handlers to the LogController
 * singleton, and each handler first moves itself onto the UI thread with BeginInvoke. Opening a
 * category adds a node that becomes the current parent, so later messages nest under it, and
 * closing a category moves the parent one level up. Error, warning and info events add a message
 * through OnMessage and then change the icon of the node added last.
 */
using System;
using System.Windows.Forms;
using BELNOLIO.Logging;
using BELNOLIO.Logging.EventLog;

namespace RenraRa.UserControls.Log {
    public partial class LogTree : UserControl {
        public LogTree() {
            InitializeComponent();
            // The default cap of 5000 applies to top-level nodes only, because CheckNumItems
            // compares it with treeView1.Nodes.Count.
            MaxNumberOfItems = 5000;
        }

        public int MaxNumberOfItems { get; set; }
        /// <summary>
        /// Set to true and never changed in this class, so OpenCategory always scrolls to the new
        /// category.
        /// </summary>
        private bool ensurevisible = true;
        /// <summary>
        /// The open category that new nodes are added under. Null means new nodes go at the root.
        /// </summary>
        private TreeNode parentnode = null;
        /// <summary>
        /// The node added most recently. The error, warning and info handlers change its icon.
        /// </summary>
        private TreeNode lastnode = null;


        internal class CategoryNode : TreeNode {
        }

        /// <summary>
        /// Values are used as image list indexes by position: Default 0, OK 1, Error 2, Folder 3,
        /// Warning 4.
        /// </summary>
        private enum StateImages {
            Default,
            OK,
            Error,
            Folder,
            Warning
        }

        /// <summary>
        /// Called before each node is added, and removes one node at most. Example: with 5000 root
        /// nodes, the oldest is removed and the new node brings the count back to 5000.
        /// </summary>
        private void CheckNumItems() {
            if (this.treeView1.Nodes.Count == MaxNumberOfItems) {
                this.treeView1.Nodes.Remove(this.treeView1.Nodes[0]);
            }
        }


        public void Instance_OnNewFolder(object sender, FileHandlerEventArgs e) {
            // A folder is logged as a plain message with the Folder icon, not as a category.
            OnMessage(sender, new NewMessageEventArgs(e.Filename) { Icon = (int)StateImages.Folder });
        }

        public void OpenCategory(object sender, NewCategoryEventArgs e) {
            // BeginInvoke returns without waiting. Posted calls run on the UI thread in the order
            // they were posted, which keeps nesting consistent.
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<NewCategoryEventArgs>(OpenCategory), new object[] { sender, e });
            } else {

                CheckNumItems();

                TreeNode node = new TreeNode(e.CategoryName);
                if (this.parentnode == null) {
                    this.treeView1.Nodes.Add(node);
                } else {
                    parentnode.Nodes.Add(node);
                    parentnode.Expand();
                }
                // The new category becomes both the parent and the last node, so an error that
                // follows at once marks the category itself.
                this.parentnode = node;
                this.lastnode = node;
                if (ensurevisible)
                    node.EnsureVisible();
            }
        }
        public void CloseCategory(object sender, NewCategoryEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<NewCategoryEventArgs>(CloseCategory),
                    new object[] { sender, e });
            }
            else {
                // A close with no open category is ignored.
                if (parentnode == null) {
                    return;
                }
                // For a top-level category Parent is null, which sends later nodes back to the
                // root.
                parentnode = parentnode.Parent;
            }
        }
        public void OnItemClose(object sender, ItemCloseEventArgs e) {
            // The event data is passed as null because CloseCategory never reads it.
            CloseCategory(sender, null);
        }

        public void OnFileClose(object sender, FileHandlerEventArgs e) {
            CloseCategory(sender, null);
        }
        public void OnFileError(object sender, FileErrorEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<FileErrorEventArgs>(OnFileError),
                    new object[] { sender, e });
            } else {
                // Already on the UI thread here, so OnMessage runs at once and lastnode is the new
                // message node when its icon is set.
                OnMessage(sender, new NewMessageEventArgs(e.ErrorMessage));
                lastnode.ImageIndex = (int)StateImages.Error;
                lastnode.SelectedImageIndex = (int)StateImages.Error;
            }
        }
        public void OnItemError(object sender, ItemErrorEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<ItemErrorEventArgs>(OnItemError),
                    new object[] { sender, e });
            } else {
                OnMessage(this, new NewMessageEventArgs(e.ErrorMessage));
                lastnode.ImageIndex = (int)StateImages.Error;
                lastnode.SelectedImageIndex = (int)StateImages.Error;
            }
        }

        public void OnItemWarning(object sender, ItemWarningEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<ItemWarningEventArgs>(OnItemWarning),
                    new object[] { sender, e });
            } else {
                OnMessage(this, new NewMessageEventArgs(e.Message));
                lastnode.ImageIndex = (int)StateImages.Warning;
                lastnode.SelectedImageIndex = (int)StateImages.Warning;
            }
        }


        public void OnItemInfo(object sender, ItemInfoEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<ItemInfoEventArgs>(OnItemInfo), new object[] { sender, e });
            } else {
                OnMessage(this, new NewMessageEventArgs(e.Message));
                lastnode.ImageIndex = (int)StateImages.Default;
                lastnode.SelectedImageIndex = (int)StateImages.Default;
            }
        }



        public void OnNewFile(object sender, FileHandlerEventArgs e) {
            // The :s specifier has no effect on a string, so the title is "Fil: " followed by the
            // file name.
            string logtitle = String.Format("Fil: {0:s}", e.Filename);
            OpenCategory(sender, new NewCategoryEventArgs(logtitle));

        }

        public void OnNewItem(object sender, NewItemEventArgs e) {
            OpenCategory(sender, new NewCategoryEventArgs(String.Format("{0:s}", e.ItemName)));

        }
        public void OnMessage(object sender, NewMessageEventArgs e) {
            if (this.InvokeRequired) {
                BeginInvoke(new EventHandler<NewMessageEventArgs>(OnMessage),
                    new object[] { sender, e });

            } else {
                CheckNumItems();

                TreeNode node = new TreeNode(e.Message);
                if (this.parentnode != null) {
                    parentnode.Nodes.Add(node);
                    parentnode.Expand();
                } else {
                    this.treeView1.Nodes.Add(node);
                }
                node.Expand();
                // Any exception from EnsureVisible is swallowed, so the node stays added and the
                // steps below still run.
                try {
                    node.EnsureVisible();
                } catch { }
                // A null Icon falls back to 0 (Default). An index outside the image list is
                // skipped, and the node keeps the tree's default image.
                int imageIndex = e.Icon.GetValueOrDefault(0);
                if (this.imageList1.Images.Count > imageIndex) {
                    node.ImageIndex = imageIndex;
                    node.SelectedImageIndex = imageIndex;
                }
                this.lastnode = node;
            }
        }

        /// <summary>
        /// Wiring happens on Load. Category start and stop, new file and new item open categories,
        /// while item close and file close close them.
        /// </summary>
        private void LogTree_Load(object sender, EventArgs e) {

            LogController.Instance.OnNewFolder += Instance_OnNewFolder;
            LogController.Instance.OnNewFile += OnNewFile;
            LogController.Instance.OnNewItem += OnNewItem;
            LogController.Instance.OnNewMessage += OnMessage;
            LogController.Instance.OnItemError += OnItemError;
            LogController.Instance.OnItemWarning += OnItemWarning;
            LogController.Instance.OnItemInfo += OnItemInfo;
            LogController.Instance.OnFileError += OnFileError;
            LogController.Instance.OnItemClose += OnItemClose;
            LogController.Instance.OnFileClose += OnFileClose;
            LogController.Instance.OnNewCategoryStart += OpenCategory;
            LogController.Instance.OnNewCategoryStop += CloseCategory;

        }

        private void Button1_Click(object sender, EventArgs e) {
            this.treeView1.Nodes.Clear();
            // Resetting the parent makes messages after a clear start again at the root.
            this.parentnode = null;
        }

        private void Button2_Click(object sender, EventArgs e) {
            try {
                foreach (TreeNode item in this.treeView1.Nodes) {
                    ContainsError(item);
                }
            } catch (Exception ce) {
                // The exception message is shown to the user and the walk stops.
                MessageBox.Show(ce.Message);
            }
        }
        /// <summary>
        /// Visits children before the node itself. A node left with no children is removed unless
        /// its image index is Error. The method returns true.
        /// </summary>
        private bool ContainsError(TreeNode node) {
            if (node.Nodes.Count != 0) {
                foreach (TreeNode item in node.Nodes) {
                    ContainsError(item);
                }
            }
            if (node.Nodes.Count == 0) {
                if (node.ImageIndex != (int)StateImages.Error)
                    node.Remove();
            }
            return true;
        }

        private void TreeView1_DoubleClick(object sender, EventArgs e) {
            if (treeView1.SelectedNode == null) {
            }
        }
    }
}
