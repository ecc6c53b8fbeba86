/*
 * Windows Forms control that mirrors LogController's events as a tree. On Load it subscribes to
 * the singleton's events. Categories, files and items open nested nodes, and messages become leaf
 * nodes under the current one. Two fields carry state between handlers: parentnode is where new
 * nodes go and moves up one level on each close, and lastnode is the node most recently added,
 * whose icon the error, warning and info handlers set after adding their message. Handlers called
 * from another thread re-post themselves with BeginInvoke, so all tree changes happen on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNOLIO.Logging.EventLog;

namespace BELNOLIO.Logging
{
    public class LogTree : UserControl
    {
        /// <summary>
        /// Values are image indexes into imageList1, whose designer setup names positions 0 to 3.
        /// </summary>
        private enum StateImages
        {
            Default = 0,
            OK,
            Error,
            Folder,
            Warning
        }
        /// <summary>
        /// Cap on root-level nodes; the constructor sets 5000 and CheckNumItems applies it.
        /// </summary>
        public int MaxNumberOfItems { get; set; }
        internal class CategoryNode : TreeNode
        {
        }
        /// <summary>
        /// Node that receives the next category or message; null means the tree root.
        /// </summary>
        private TreeNode parentnode;
        /// <summary>
        /// Node most recently added by OpenCategory or OnMessage; the status handlers change its
        /// icon.
        /// </summary>
        private TreeNode lastnode;
        public LogTree()
        {
            InitializeComponent();
            MaxNumberOfItems = 5000;
        }
        private void CheckNumItems()
        {
            // Only root nodes are counted, and trimming happens when the count equals
            // MaxNumberOfItems exactly. With 5000 root nodes, the oldest one and all its children
            // are removed before the next node is added.
            if (treeView1.Nodes.Count == MaxNumberOfItems)
            {
                treeView1.Nodes.Remove(treeView1.Nodes[0]);
            }
        }
        #region Event handling
        public void Instance_OnNewFolder(object sender, FileHandlerEventArgs e)
        {
            // Folders are shown as ordinary messages with the folder image rather than as
            // categories, so they do not change the nesting.
            OnMessage(sender, new NewMessageEventArgs(e.Filename) { Icon = (int)StateImages.Folder }); 
        }

        public void OpenCategory(object sender, NewCategoryEventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once, so the
                // caller does not wait for the tree to change.
                BeginInvoke(new EventHandler<NewCategoryEventArgs>(OpenCategory), new object[] { sender, e });
                return;
            }
            CheckNumItems(); 
            TreeNode newnode = new TreeNode(e.CategoryName);
            if (parentnode == null)
            {
                treeView1.Nodes.Add(newnode);
            }
            else
            {
                parentnode.Nodes.Add(newnode);
                parentnode.Expand();
            }
            // The new category becomes the parent, so later messages and categories nest under it
            // until CloseCategory.
            parentnode = newnode;
            lastnode = newnode;
            if (ensurevisible)
            {
                newnode.EnsureVisible(); 
            }
        }

        public void CloseCategory(object sender, NewCategoryEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<NewCategoryEventArgs>(CloseCategory), new object[] { sender, e });
                return;
            }
            // With no open category a close does nothing, so extra closes cannot move above the
            // root.
            if (parentnode == null)
                return;
            // Parent of a root-level node is null, which sends the next nodes back to the root.
            parentnode = parentnode.Parent;
        }
        public void OnItemClose(object sender, ItemCloseEventArgs e)
        {
            // CloseCategory does not read its argument, so null is passed.
            CloseCategory(sender, null);
        }
        public void OnFileClose(object sender, FileHandlerEventArgs e)
        {
            CloseCategory(sender, null);
        }
        public void OnFileError(object sender, FileErrorEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<FileErrorEventArgs>(OnFileError), new object[] { sender, e });
                return;
            }
            // This line already runs on the UI thread, so OnMessage adds its node at once and
            // lastnode points to it when the icon is set below.
            OnMessage(sender, new NewMessageEventArgs(e.ErrorMessage));
            lastnode.ImageIndex = (int)StateImages.Error;
            lastnode.SelectedImageIndex = (int)StateImages.Error;
        }
        public void OnItemError(object sender, ItemErrorEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ItemErrorEventArgs>(OnItemError), new object[] { sender, e });
                return;
            }
            OnMessage(this, new NewMessageEventArgs(e.ErrorMessage));
            lastnode.ImageIndex = (int)StateImages.Error;
            lastnode.SelectedImageIndex = (int)StateImages.Error;
        }
        public void OnItemWarning(object sender, ItemWarningEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ItemWarningEventArgs>(OnItemWarning), new object[] { sender, e });
                return;
            }
            OnMessage(this, new NewMessageEventArgs(e.Message));
            lastnode.ImageIndex = (int)StateImages.Warning;
            lastnode.SelectedImageIndex = (int)StateImages.Warning;
        }
        public void OnItemInfo(object sender, ItemInfoEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<ItemInfoEventArgs>(OnItemInfo), new object[] { sender, e });
                return;
            }
            OnMessage(this, new NewMessageEventArgs(e.Message));
            lastnode.ImageIndex = (int)StateImages.Default;
            lastnode.SelectedImageIndex = (int)StateImages.Default;
        }
        public void OnNewFile(object sender, FileHandlerEventArgs e)
        {
            // Opens a category titled with the file name, so later messages for the file nest
            // beneath it until OnFileClose.
            var str = string.Format("Fil: {0:s}", e.Filename);
            OpenCategory(sender, new NewCategoryEventArgs(str)); 
        }
        public void OnNewItem(object sender, NewItemEventArgs e)
        {
            OpenCategory(sender, new NewCategoryEventArgs(string.Format("{0:s}", e.ItemName)));
        }
        public void OnMessage(object sender, NewMessageEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler<NewMessageEventArgs>(OnMessage), new object[] { sender, e });
                return;
            }
            CheckNumItems();
            TreeNode messagenode = new TreeNode(e.Message);
            if (parentnode != null)
            {
                parentnode.Nodes.Add(messagenode);
                parentnode.Expand();
            }
            else
            {
                treeView1.Nodes.Add(messagenode);
            }
            messagenode.Expand();
            // Any exception from EnsureVisible is caught and ignored; the node stays added either
            // way.
            try
            {
                messagenode.EnsureVisible();
            }
            catch { }
            // A null Icon falls back to Default (0). An index is applied only if the image list
            // holds more images than its value; for example, Folder (3) needs at least 4 images,
            // otherwise the tree's default image stays.
            var icon = e.Icon ?? (int)StateImages.Default;
            if (imageList1.Images.Count > icon)
            {
                messagenode.ImageIndex = icon;
                messagenode.SelectedImageIndex = icon;
            }
            lastnode = messagenode;
        } 
        #endregion

        private void LogTree_Load(object sender, EventArgs e)
        {
            // Subscribes on Load rather than in the constructor; the singleton holds these
            // delegates, and so this control, for as long as they stay attached.
            LogController.Instance.OnNewFolder += new EventHandler<FileHandlerEventArgs>(Instance_OnNewFolder);
            LogController.Instance.OnNewFile += new System.EventHandler<FileHandlerEventArgs>(OnNewFile);
            LogController.Instance.OnNewItem += new System.EventHandler<NewItemEventArgs>(OnNewItem);
            LogController.Instance.OnNewMessage += new System.EventHandler<NewMessageEventArgs>(OnMessage);
            LogController.Instance.OnItemError += new System.EventHandler<ItemErrorEventArgs>(OnItemError);
            LogController.Instance.OnItemWarning += new System.EventHandler<ItemWarningEventArgs>(OnItemWarning);
            LogController.Instance.OnItemInfo += new System.EventHandler<ItemInfoEventArgs>(OnItemInfo);
            LogController.Instance.OnFileError += new System.EventHandler<FileErrorEventArgs>(OnFileError);
            LogController.Instance.OnItemClose += new System.EventHandler<ItemCloseEventArgs>(OnItemClose);
            LogController.Instance.OnFileClose += new System.EventHandler<FileHandlerEventArgs>(OnFileClose);
            LogController.Instance.OnNewCategoryStart += new System.EventHandler<NewCategoryEventArgs>(OpenCategory);
            LogController.Instance.OnNewCategoryStop += new System.EventHandler<NewCategoryEventArgs>(CloseCategory);

        }

        /// <summary>
        /// Clear log and errors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button1_Click(object sender, EventArgs e)
        {

            treeView1.Nodes.Clear();
            // New nodes go to the root again, not under a category that was cleared away.
            parentnode = null;
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                // A copy of the list is walked, as ContainsError can remove the node.
                foreach (TreeNode node in new System.Collections.ArrayList(treeView1.Nodes))
                {
                    // ContainsError prunes each root subtree, leaving only error nodes and the
                    // categories that lead to them.
                    ContainsError(node);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private bool ContainsError(TreeNode node)     //Det här är den rekursiva metoden
        {
            // Children are pruned first, so a category whose children were all removed is a leaf
            // by the check below. Example: a category with one info and one error message loses
            // the info node and is kept because the error node remains.
            if (node.Nodes.Count != 0)
            {
                foreach (TreeNode childnode in new System.Collections.ArrayList(node.Nodes))
                {
                    ContainsError(childnode);
                }
            }

            if (node.Nodes.Count == 0 && node.ImageIndex != (int)StateImages.Error)
            {
                node.Remove();
            }

            // The result is the same in every case, and the callers ignore it.
            return true;
        }

        private void TreeView1_DoubleClick(object sender, EventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container that owns imageList1 and is disposed with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ImageList imageList1;
        private Panel panel1;
        private TreeView treeView1;
        private Button button1;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogTree));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "doc_16.png");
            this.imageList1.Images.SetKeyName(1, "doc_tick_16.png");
            this.imageList1.Images.SetKeyName(2, "doc_delete_16.png");
            this.imageList1.Images.SetKeyName(3, "folder_16_h.png");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(394, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(102, 317);
            this.panel1.TabIndex = 6;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(15, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Rensa";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(394, 317);
            this.treeView1.StateImageList = this.imageList1;
            this.treeView1.TabIndex = 7;
            this.treeView1.DoubleClick += new System.EventHandler(this.TreeView1_DoubleClick);
            // 
            // LogTree
            // 
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.panel1);
            this.Name = "LogTree";
            this.Size = new System.Drawing.Size(496, 317);
            this.Load += new System.EventHandler(this.LogTree_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Read by OpenCategory; while true, each new category is scrolled into view.
        /// </summary>
        private bool ensurevisible = true;
    }
}
