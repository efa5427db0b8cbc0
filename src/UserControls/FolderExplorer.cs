#region References
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
#endregion

namespace OBLARIA.UserControls
{
    public class FolderExplorer : UserControl
    {
        #region Delegates
        public delegate void FolderEventHandler(string path, bool bRootPath);
        public delegate void DelegateAddFolderNodes(RadTreeNode node, ArrayList nodes);
        #endregion

        #region Fields
        private readonly App_Code.FolderThread threadFolder;
        private System.ComponentModel.IContainer components;
        private bool bMultiThread = true;
        private bool bSuspendEvent;
        #endregion

        #region Constructor
        /// <summary>The directory explorer constructor.</summary>
        public FolderExplorer()
        {
            try
            {
                InitializeComponent();
                cPanel.OnShowing += cPanel_ThemeChanged;
                // The thread gets this control so it can hand loaded nodes back through
                // AddFolderNodes.
                threadFolder = new App_Code.FolderThread(this);
                cTree.NodeExpandedChanging += cTree_NodeExpandedChanging;
                cTree.NodeExpandedChanged += cTree_NodeExpandedChanged;
                cTree.NodeMouseDown += cTree_NodeMouseDown;
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>Fires an event that the item has been expanded in the folder tree
        ///  for the image viewer to load images from the selected folder.</summary>
        private event FolderEventHandler folderSelected;

        /// <summary>Allows a user to expand and collapse nodes in a folder browser. 
        /// The folder browser displays the hierarchy of folders on the client machine, 
        /// which includes both file folders and the drives shown in My Computer. 
        /// Users can expand the visible parent nodes to see the child folders and 
        /// select a folder by clicking on its node.</summary>
        public event FolderEventHandler FolderSelected
        {
            add { folderSelected += value; }
            remove { folderSelected -= value; }
        }
        #endregion

        #region Methods
        #region Protected Methods
        /// <summary>Loads and initializes the control.</summary>
        /// <param name="e">Parameters are: object sender, EventArgs e</param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                cTree.VScrollBar.ThemeName = cTree.HScrollBar.ThemeName = "ThemeMain";
                AddSpecialFolders();
            }
            catch (Exception ev)
            {
                App_Code.Messages.ShowErrorForm(ev);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>Inverts the colors of the panel.</summary>
        /// <param name="sender">Control that fired the event.</param>
        /// <param name="e">Parameters are: object sender, EventArgs e</param>
        private void cPanel_ThemeChanged(object sender, EventArgs e)
        {
            try
            {
                cPanel.Padding = new Padding(2, 2, 1, 1);
                // This assumes the panel element's second child is its border. The right and
                // bottom edges are hidden on every OnShowing.
                var bp = (BorderPrimitive) cPanel.PanelElement.Children[1];
                bp.RightWidth = 0;
                bp.BottomWidth = 0;
            }
            catch (Exception ev)
            {
                App_Code.Messages.ShowErrorForm(ev);
            }
        }

        /// <summary>Expands the node when the node fires its own event and it has no child
        ///  nodes in it.</summary>
        /// <param name="sender">Tree that fired the event.</param>
        /// <param name="e">Node that fired the event.</param>
        private void cTree_NodeMouseDown(object sender, RadTreeViewMouseEventArgs e)
        {
            try
            {
                // A node with no children, such as a loaded empty folder, shows no expander, so a
                // click is routed through the expansion handler to select and report it.
                if (e.Node.Nodes.Count == 0)
                    cTree_NodeExpandedChanged(sender, e);
            }
            catch (Exception ev)
            {
                App_Code.Messages.ShowErrorForm(ev);
            }
        }

        /// <summary>Expands the node when the node fires its own event.</summary>
        /// <param name="sender">Tree that fired the event.</param>
        /// <param name="e">Node that fired the event.</param>
        private void cTree_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
        {
            try
            {
                cTree.SelectedNode = e.Node;
                cTree.Cursor = Cursors.Default;
                var fd = (TreeViewFolderData) e.Node.Tag;
                if (fd.Path == "")
                    return;
                if (fd.IsLoaded)
                {
                    ScrollNodeToTop(e.Node);
                    SendFolderSelectedEvent(fd.Path);
                    return;
                }
                // Until loading finishes the viewer is told the empty path. AddFolderNodes sends
                // the real path when the children arrive, if this node is still selected.
                SendFolderSelectedEvent("");
                if (e.Node.Expanded)
                    cTree.Cursor = Cursors.WaitCursor;
                // No second load is started for a node whose load is still running. AddFolderNodes
                // clears the flag when it finishes.
                if (fd.bThreadAlive)
                    return;
                threadFolder.Start(e.Node, bMultiThread);
            }
            catch (Exception ev)
            {
                App_Code.Messages.ShowErrorForm(ev);
            }
        }

        /// <summary>Removes the empty node from the node if it contains it, 
        /// preventing the extra collapse when the node is recollapsed.</summary>
        /// <param name="sender">Tree that fired the event.</param>
        /// <param name="e">Node that fired the event.</param>
        private void cTree_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            try
            {
                // Nodes with empty text are placeholders added so an unloaded folder shows an
                // expander. The placeholder is removed before the node opens so it never appears
                // as a real child.
                if (e.Node.Nodes.Count > 0 && e.Node.Nodes[0].Text == "")
                    e.Node.Nodes.RemoveAt(0);
            }
            catch (Exception ev)
            {
                App_Code.Messages.ShowErrorForm(ev);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>Restarts the loading threads.</summary>
        public void Restart()
        {
            // The path is read before ClearAllNodes resets the tree, so the same folder can be
            // reopened.
            var path = cTree.SelectedNode == null ? "" : ((TreeViewFolderData)cTree.SelectedNode.Tag).Path;
            ClearAllNodes();
            ExpandPath(path);
        }

        /// <summary>Adds nodes to the main thread from the GetDirectories thread calls.</summary>
        /// <param name="node">Parent node.</param>
        /// <param name="nodes">Child nodes.</param>
        public void AddFolderNodes(RadTreeNode node, ArrayList nodes)
        {
            try
            {
                // This is called from the loading thread, so the call is queued onto the UI thread
                // with BeginInvoke and returns without waiting.
                if (InvokeRequired)
                {
                    BeginInvoke(new DelegateAddFolderNodes(AddFolderNodes), node, nodes);
                    return;
                }
                cTree.SuspendLayout();
                foreach (RadTreeNode nd in nodes)
                {
                    // Every loaded child gets its own placeholder, so it shows an expander before
                    // its subfolders are known, even if it turns out to have none.
                    nd.Nodes.Add(new RadTreeNode("", false));
                    node.Nodes.Add(nd);
                }
                var fd = (TreeViewFolderData) node.Tag;
                fd.IsLoaded = true;
                fd.bThreadAlive = false;
                cTree.Cursor = Cursors.Default;
                cTree.ResumeLayout();
                // The user may have selected another node while this one was loading. In that case
                // only the nodes are added, with no scrolling and no event.
                if (node != cTree.SelectedNode)
                    return;
                ScrollNodeToTop(node);
                SendFolderSelectedEvent(fd.Path);
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
        }
        #endregion

        #region Tree Functionality
        /// <summary>Adds this PC, your Documents folder, and the network to the tree.</summary>
        private void AddSpecialFolders()
        {
            try
            {
                // The order is fixed: index 0 is drives, 1 is profile or Documents, 2 is network.
                // ExpandPath and ClearAllNodes use these indices.
                App_Code.CSIDL[] csOS =
                {
                    App_Code.CSIDL.CSIDL_DRIVES, App_Code.CSIDL.CSIDL_PROFILE, App_Code.CSIDL.CSIDL_NETWORK
                };
                OperatingSystem osInfo = Environment.OSVersion;
                // On Windows versions before 6.0 the Documents folder is shown instead of the user
                // profile.
                if (osInfo.Version.Major < 6)
                    csOS[1] = App_Code.CSIDL.CSIDL_PERSONAL;
                foreach (App_Code.CSIDL cs in csOS)
                {
                    App_Code.ShellFolder fd = App_Code.DllSupport.GetSpecialFolder(cs);
                    var nd = new RadTreeNode(fd.name);
                    nd.Image = App_Code.DllSupport.GetSmallIcon(fd.path).ToBitmap();
                    nd.Tag = new TreeViewFolderData(fd.path, false);
                    nd.Nodes.Add(new RadTreeNode("", false));
                    cTree.Nodes.Add(nd);
                }
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
        }


        /// <summary>Scrolls the tree node to the top of the visible window area.</summary>
        /// <param name="node">Node to scroll.</param>
        private void ScrollNodeToTop(RadTreeNode node)
        {
            try
            {
                if (!cTree.VScrollBar.Visible)
                    return;
                if (!node.Expanded)
                    return;
                var nodePos = VisibleNodePosition(node);
                var childrenPos = -1;
                if (node.Nodes.Count > 0)
                    childrenPos = VisibleNodePosition(node.Nodes[node.Nodes.Count - 1]);
                var iVisibleNodesEnd = cTree.VisibleNodes - 1;
                // Nothing is scrolled when the last child is already within the visible rows, or
                // when there are no children (childrenPos stays -1).
                if (childrenPos <= iVisibleNodesEnd)
                    return;
                var n = childrenPos - iVisibleNodesEnd;
                // The scroll is capped at the node's own position so the node never moves above
                // the top. Example: 10 visible rows (end 9), node at 3, last child at 15: n = 6 is
                // capped to 3, which puts the node on the top row.
                if (n > nodePos)
                    n = nodePos;
                cTree.VScrollBar.PerformSmallIncrement(n);
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
        }


        /// <summary>Finds the number of visible nodes from the top of the tree area to the
        ///  given node.</summary>
        /// <param name="node">Node to find position of.</param>
        /// <returns>Number of visible nodes from the top of the tree area.</returns>
        private int VisibleNodePosition(RadTreeNode node)
        {
            try
            {
                var n = 0;
                var nd = node;
                while (nd.Parent != null)
                {
                    // At each level this adds the rows up to and including this node among its
                    // siblings, plus the expanded rows under the siblings before it. The scroll
                    // offset is taken off at the end.
                    n += nd.Index + 1;
                    if (nd.Index > 0)
                    {
                        for (var i = 0; i < nd.Index; i++)
                            n += TotalNodeCount(nd.Parent.Nodes[i]);
                    }
                    nd = nd.Parent;
                }
                n -= cTree.VScrollBar.Value;
                return n;
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
                return 0;
            }
        }

        /// <summary>Counts all visible nodes under a node including the given node.</summary>
        /// <param name="node">Node to count.</param>
        /// <returns>Total number of visible nodes.</returns>
        private int TotalNodeCount(RadTreeNode node)
        {
            try
            {
                var n = 0;
                // A collapsed node adds 0. The node's own row is not counted here.
                if (node.Expanded)
                {
                    n += node.Nodes.Count;
                    for (var i = 0; i < node.Nodes.Count; i++)
                        n += TotalNodeCount(node.Nodes[i]);
                }
                return n;
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
                return 0;
            }
        }


        /// <summary>Expands to the My Pictures folder.</summary>
        public void ExpandMyPicturesFolder()
        {
            try
            {
                App_Code.ShellFolder fd = App_Code.DllSupport.GetSpecialFolder(App_Code.CSIDL.CSIDL_MYPICTURES);
                ExpandPath(fd.path);
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
        }


        /// <summary>Expands the tree to a given folder.</summary>
        /// <param name="pathFolder">Path to the destination folder.</param>
        public void ExpandPath(string pathFolder)
        {
            try
            {
                if (string.IsNullOrEmpty(pathFolder))
                    return;
                // Events stay suppressed during the walk so the viewer is not told about every
                // intermediate folder. With bMultiThread false, the expansion handler passes false
                // to FolderThread.Start. ExpandNode reads each node's children straight after
                // Expand(), so the walk relies on them being there by then.
                bSuspendEvent = true;
                bMultiThread = false;
                ArrayList searchPaths = GetSearchPaths(pathFolder);
                // Nodes[1] is the profile or Documents root and Nodes[0] is the drives root, as
                // AddSpecialFolders orders them. The profile is tried first and the drives only if
                // nothing matched.
                if (!ExpandNode(cTree.Nodes[1], searchPaths))
                    ExpandNode(cTree.Nodes[0], searchPaths);
                bSuspendEvent = false;
                bMultiThread = true;
                // This ensures the most recent folder is sent to the image viewer.
                SendFolderSelectedEvent(pathFolder);
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
            finally
            {
                bSuspendEvent = false;
                bMultiThread = true;
            }
        }

        /// <summary>Fires the FolderSelected event.</summary>
        /// <param name="path">Path to the selected folder.</param>
        private void SendFolderSelectedEvent(string path)
        {
            // bRootPath is always passed as true.
            if (!bSuspendEvent && folderSelected != null) folderSelected(path, true);
        }


        /// <summary>
        /// Walks the progressive paths from GetSearchPaths one level at a time. Each step either
        /// matches a candidate node directly or steps through a special folder whose shell children
        /// contain the path. Returns true if any level matched, even if the walk stopped short of
        /// the full path.
        /// </summary>
        private bool ExpandNode(RadTreeNode nodeStart, ArrayList aSearchPaths)
        {
            // Prepare list of nodes to search. This is initially the root node but 
            // changes after each path is found and the next path is about to be searched for.
            try
            {
                var aSearchNodes = new ArrayList();
                aSearchNodes.Add(nodeStart);
                // Search for each path.
                var bFound = false;
                foreach (string path in aSearchPaths)
                {
                    foreach (RadTreeNode node in aSearchNodes)
                    {
                        string nodePath = GetNodePath(node);
                        // Determine whether the node is the one and expand it.
                        if (path == nodePath)
                        {
                            bFound = true;
                            node.Selected = true;
                            node.Expand();
                            // For the next path searching, add all the immediate children
                            // to the list of nodes to search.
                            aSearchNodes.Clear();
                            foreach (RadTreeNode n in node.Nodes)
                                aSearchNodes.Add(n);
                            // This break is required, not just an early exit: aSearchNodes was
                            // cleared while it is being enumerated, and moving on would make the
                            // ArrayList enumerator throw InvalidOperationException.
                            break;
                        }
                        // If the node is not the desired one, check for the case where
                        // the node is a parent of the desired node.
                        ArrayList aChildrenPaths = GetChildrenPaths(nodePath);
                        if (aChildrenPaths.Contains(path))
                        {
                            node.Expand();
                            // Determine which child of this node is the one deeper in the hirarchy.
                            foreach (RadTreeNode n in node.Nodes)
                            {
                                if (path != GetNodePath(n))
                                    continue;
                                // When found, expand it and search under it.
                                bFound = true;
                                n.Selected = true;
                                n.Expand();
                                // For the next path searching, add all the immediate children
                                // to the list of nodes to search.
                                aSearchNodes.Clear();
                                foreach (RadTreeNode nd in n.Nodes)
                                    aSearchNodes.Add(nd);
                                break;
                            }
                            // Leave the loop even if no child matched, because aSearchNodes may
                            // have been cleared above. Only one parent candidate is tried for each
                            // progressive path.
                            break;
                        }
                    }
                }
                return bFound;
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
                return false;
            }
        }

        /// <summary>Builds an array list of strings for all progressive paths of the 
        /// original path.</summary>
        /// <param name="pathFolder">Original path to segment into progressive paths.</param>
        /// <returns>Array list of strings for all progressive paths of the original path.</returns>
        private ArrayList GetSearchPaths(string pathFolder)
        {
            // Example: "C:\A\B" gives "C:", "C:\A", "C:\A\B". A trailing backslash is trimmed at
            // the last character, so "C:\A\" gives "C:", "C:\A" with no duplicate. With "/" as the
            // separator, "/A/B" gives "/", "/A", "/A/B".
            var aPaths = new ArrayList();
            try
            {
                var caRemove = new[] {System.IO.Path.DirectorySeparatorChar};
                for (var i = 0; i < pathFolder.Length; i++)
                {
                    if (i == pathFolder.Length - 1) aPaths.Add(pathFolder.Length > 1 ? pathFolder.TrimEnd(caRemove) : pathFolder);
                    else if (pathFolder[i] == caRemove[0]) aPaths.Add(pathFolder.Substring(0, Math.Max(i, 1)));
                }
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
            return aPaths;
        }


        /// <summary>Builds an array list of strings for the paths to all the children 
        /// of the given path.</summary>
        /// <param name="path">Parent path.</param>
        /// <returns>Array list of strings for the paths to the children.</returns>
        private ArrayList GetChildrenPaths(string path)
        {
            var aChildrenPaths = new ArrayList();
            try
            {
                // For ordinary drive paths the list stays empty, so ExpandNode can only step into
                // a child through a special folder.
                if (IsSpecialFolder(path))
                {
                    var caRemove = new[] {'\\'};
                    ArrayList aFoldersPaths = App_Code.DllSupport.GetFolders(path);
                    foreach (App_Code.ShellFolder sf in aFoldersPaths) 
                        aChildrenPaths.Add(sf.path.TrimEnd(caRemove));
                }
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
            }
            return aChildrenPaths;
        }


        /// <summary>Gets the path from a node.</summary>
        /// <param name="node">Node to get the path from.</param>
        /// <returns>String for the path of the node.</returns>
        private string GetNodePath(RadTreeNode node)
        {
            try
            {
                var caRemove = new[] {'\\'};
                // The trailing backslash is trimmed so a drive node "C:\" compares equal to the
                // search path "C:".
                return ((TreeViewFolderData) node.Tag).Path.TrimEnd(caRemove);
            }
            catch (Exception e)
            {
                App_Code.Messages.ShowErrorForm(e);
                return "";
            }
        }


        /// <summary>Determines whether a path refers to a special folder.</summary>
        /// <param name="path">Path to analyze.</param>
        /// <returns>True if a special folder, otherwise, false.</returns>
        private bool IsSpecialFolder(string path)
        {
            // Drive-letter paths are not special: "C:\A" gives false, and so does "C:" (length 2).
            // Only for other paths are children listed through the shell.
            return path.Length > 2 && path.Substring(1, 2) != @":\";
        }
        #endregion

        #region Utilities
        /// <summary>Clears all the tree nodes.</summary>
        public void ClearAllNodes()
        {
            cTree.SuspendLayout();
            RadTreeNode ndDesktop = cTree.Nodes[0];
            RadTreeNode ndPerfolder = cTree.Nodes[1];
            RadTreeNode ndNetwork = cTree.Nodes[2];
            ClearNodes(ndDesktop, true);
            ClearNodes(ndPerfolder, true);
            ClearNodes(ndNetwork, true);
            cTree.ResumeLayout(false);
        }

        /// <summary>Clears nodes.</summary>
        /// <param name="startNode">Node to start with.</param>
        /// <param name="bRootNode">True if at the root node level of recursion,
        /// otherwise, false and dispose the node.</param>
        private void ClearNodes(RadTreeNode startNode, bool bRootNode)
        {
            if (startNode.Nodes.Count > 0)
            {
                var nodes = new ArrayList(); // store child nodes avoids 'modified expection'
                foreach (RadTreeNode nd in startNode.Nodes) 
                    nodes.Add(nd);
                // The parent is emptied before the children are recursed into, so each child is
                // visited from the stored copy.
                startNode.Nodes.Clear();
                foreach (RadTreeNode nd in nodes) 
                    ClearNodes(nd, false);
            }
            if (bRootNode)
            {
                // Root nodes are collapsed, given a new placeholder and marked unloaded, so the
                // next expansion loads them again.
                startNode.Expanded = false;
                startNode.Nodes.Add(new RadTreeNode("", false));
                var fd = (TreeViewFolderData) startNode.Tag;
                fd.IsLoaded = false;
                fd.bThreadAlive = false;
                return;
            }
            // Only child nodes have their images disposed. Root images stay because the root nodes
            // are kept.
            if (startNode.Image != null)
                startNode.Image.Dispose();
        }
        #endregion
        #endregion

        #region InitializeComponent
        /// <summary>Cleans up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cPanel = new OBLARIA.Components.AeroPanel();
            this.cTree = new OBLARIA.Components.AeroTreeView();
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).BeginInit();
            this.cPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cTree)).BeginInit();
            this.SuspendLayout();
            // 
            // cPanel
            // 
            this.cPanel.bAero = false;
            this.cPanel.bAutoSize = false;
            this.cPanel.Controls.Add(this.cTree);
            this.cPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel.Location = new System.Drawing.Point(0, 0);
            this.cPanel.Name = "cPanel";
            this.cPanel.Padding = new System.Windows.Forms.Padding(1);
            ((Telerik.WinControls.RadElement)(this.cPanel.RootElement)).Padding = new System.Windows.Forms.Padding(1);
            this.cPanel.Size = new System.Drawing.Size(189, 193);
            this.cPanel.TabIndex = 0;
            this.cPanel.ThemeName = "ThemeMain";
            // 
            // cTree
            // 
            this.cTree.BackColor = System.Drawing.SystemColors.Window;
            this.cTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.cTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTree.Font = new System.Drawing.Font("Tahoma", 8.6F);
            this.cTree.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cTree.Location = new System.Drawing.Point(1, 1);
            this.cTree.Name = "cTree";
            this.cTree.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cTree.Size = new System.Drawing.Size(187, 191);
            this.cTree.TabIndex = 0;
            this.cTree.ThemeName = "BradavikTheme";
            this.cTree.ToggleMode = Telerik.WinControls.UI.ToggleMode.SingleClick;
            this.cTree.TreeIndent = 10;
            // 
            // FolderExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.cPanel);
            this.DoubleBuffered = false;
            this.Name = "FolderExplorer";
            this.Size = new System.Drawing.Size(189, 193);
            ((System.ComponentModel.ISupportInitialize)(this.cPanel)).EndInit();
            this.cPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cTree)).EndInit();
            this.ResumeLayout(false);

        }

        public OBLARIA.Components.AeroPanel cPanel;
        private OBLARIA.Components.AeroTreeView cTree;
        #endregion
    }

    /// <summary>
    /// Per-node state kept in Tag: IsLoaded is set once the children have been added, and
    /// bThreadAlive marks a load still in progress.
    /// </summary>
    public class TreeViewFolderData
    {
        #region Constructor
        /// <summary>Tag info for tree nodes that hold directory info.</summary>
        /// <param name="path">Path to the folder the node refers to.</param>
        public TreeViewFolderData(string path)
        {
            Path = path;
            IsLoaded = false;
            bThreadAlive = false;
        }

        /// <summary>Tag info for tree nodes that hold directory info.</summary>
        /// <param name="path">Path to the folder the node refers to.</param>
        /// <param name="loaded">True if the folder has already been expanded 
        /// once and loaded with nodes, False if the folder has not been expanded.</param>
        public TreeViewFolderData(string path, bool loaded)
        {
            Path = path;
            IsLoaded = loaded;
            bThreadAlive = false;
        }
        #endregion

        #region Fields
        public bool bThreadAlive;
        public bool IsLoaded;
        public string Path;
        #endregion
    }
}
