/*
 * Shows device groups and cameras from IPCMng as a searchable tree and keeps their icons and
 * captions in step with camera state. BuildTree rebuilds the whole tree from IPCMng.IPCGroups and
 * IPCMng.IPCs, recursing through CreateGroupNode. It fills three indexes that the other members
 * share: _allNodes for the checkbox setters, _deviceNodes from camera GUID to its nodes, and
 * _deviceGroupNodes from group ID to its node. The shared IPCCommon.Events handlers and
 * SetIPCTextAppended look cameras up in _deviceNodes, so they reach only nodes built by BuildTree
 * or added by AddIPC. Selecting or clicking a camera node raises OnSetRight with its GUID, and the
 * search box steps through matching cameras one click at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using IPCCommon.CoreObj;
using IPCCommon.Localization;
using Raltebex.DBInterface;

namespace IPCCommon
{
    public partial class UCIPCTree : IPCUC
    {
        /// <summary>
        /// Receives the GUID of the camera whose node was selected or clicked.
        /// </summary>
        public delegate void SetRightDelegate(string DeviceId);

        public event SetRightDelegate OnSetRight;

        private ElementStyle _subCellStyle;
        private ContextMenuStrip _ipcMenu;
        private ContextMenuStrip _ipcGroupMenu;
        /// <summary>
        /// Position in _searchResult that the next search click will select; it can run one past
        /// the end until the next click wraps it to 0.
        /// </summary>
        private int _indexNavigateSearchResult;
        /// <summary>
        /// Every group and camera node created since the last BuildTree, used only by the checkbox
        /// visibility setters.
        /// </summary>
        private List<MyNode> _allNodes = new List<MyNode>();
        /// <summary>
        /// Camera GUID to its nodes; a list, because AddIPC can give the same camera more than one
        /// node.
        /// </summary>
        private Dictionary<string, List<MyNode>> _deviceNodes = new Dictionary<string, List<MyNode>>();
        /// <summary>
        /// Group Entity.ID, as a string, to its node; when two nodes share an ID, CreateGroupNode
        /// keeps the first.
        /// </summary>
        private Dictionary<string, MyNode> _deviceGroupNodes = new Dictionary<string, MyNode>();
        /// <summary>
        /// True until a search finds something, and set back to true by any edit of the keyword
        /// box.
        /// </summary>
        private bool _reSearch = true;
        private List<IPC> _searchResult = new List<IPC>();

        public UCIPCTree()
        {
            InitializeComponent();
            advTreeIPC.AfterCheck += new AdvTreeCellEventHandler(advTreeIPC_AfterCheck);
            advTreeIPC.AfterNodeSelect += new AdvTreeNodeEventHandler(advTreeIPC_AfterNodeSelect);
            // Status, playing, recording and talking changes of any camera all end in
            // UpdateDeviceState; the three EventHandler events must send the IPC itself as sender
            // for the casts below.
            IPCCommon.Events.IPCStatusChanged += new EventHandler(Events_IPCStatusChanged);
            IPCCommon.Events.IPCPlayingChanged += new DVoidIPCEventHandler(Events_IPCPlayingChanged);
            IPCCommon.Events.IPCRecordingChanged += new EventHandler(Events_IPCRecordingChanged);
            IPCCommon.Events.IPCTalkingChanged += new EventHandler(Events_IPCTalkingChanged);
            _subCellStyle = new ElementStyle();
        }

        void Events_IPCTalkingChanged(object sender, EventArgs e)
        {
            UpdateDeviceState((IPC)sender);
        }

        void Events_IPCRecordingChanged(object sender, EventArgs e)
        {
            UpdateDeviceState((IPC)sender);
        }

        void Events_IPCPlayingChanged(IPC ipc)
        {
            UpdateDeviceState(ipc);
        }

        void Events_IPCStatusChanged(object sender, EventArgs e)
        {
            UpdateDeviceState((IPC)sender);
        }

        void advTreeIPC_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            // Outside subscribers are notified before OnSetRight is raised.
            if (_AfterNodeSelect != null)
            {
                _AfterNodeSelect(sender, e);
            }

            if (e.Node != null)
            {
                IPC ipc = e.Node.Tag as IPC;
                if (ipc != null)
                {
                    if (OnSetRight != null)
                    {
                        OnSetRight(ipc.GUID);
                    }
                }
            }
        }

        void advTreeIPC_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // Checking or unchecking a group copies its state onto its direct children; a camera's
            // checkbox changes nothing else. The cast relies on every node being a MyNode, which
            // holds for the nodes this class creates.
            if (((MyNode)e.Cell.Parent).NodeType == NodeType.IPCGroup)
            {
                for (int i = 0; i < e.Cell.Parent.Nodes.Count; i++)
                {
                    e.Cell.Parent.Nodes[i].Checked = e.Cell.Parent.Checked;
                }
            }
        }

        /// <summary>
        /// Private backing event behind the public add/remove pair; advTreeIPC_NodeDoubleClick
        /// forwards the tree's double-clicks to it.
        /// </summary>
        private event TreeNodeMouseEventHandler _NodeDoubleClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick
        {
            add
            {
                _NodeDoubleClick += value;
            }
            remove
            {
                _NodeDoubleClick -= value;
            }
        }

        void advTreeIPC_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            if (_NodeDoubleClick != null)
            {
                _NodeDoubleClick(sender, e);
            }
        }

        private event AdvTreeNodeEventHandler _AfterNodeSelect;
        public event AdvTreeNodeEventHandler AfterNodeSelect
        {
            add
            {
                _AfterNodeSelect += value;
            }
            remove
            {
                _AfterNodeSelect -= value;
            }
        }
        /// <summary>
        /// 获取树中选择节点的引用 如果树中无节点则返回空引用
        /// </summary>
        public MyNode SelectedNode
        {
            // Null when nothing is selected; the cast holds because all nodes are created as
            // MyNode.
            get { return (MyNode)advTreeIPC.SelectedNode; }
            set
            {
                advTreeIPC.SelectedNode = value;
            }
        }

        /// <summary>
        /// 当树中显示设备节点时，设备节点的菜单
        /// </summary>
        public ContextMenuStrip IPCNodeMenu
        {
            get { return _ipcMenu; }
            set { _ipcMenu = value; }
        }

        /// <summary>
        /// 当树中显示设备组节点时，设备组节点的菜单
        /// </summary>
        public ContextMenuStrip IPCGroupNodeMenu
        {
            get { return _ipcGroupMenu; }
            set { _ipcGroupMenu = value; }
        }

        /// <summary>
        /// 树菜单，当点击树空白处时，弹出的菜单。
        /// </summary>
        public ContextMenuStrip TreeMenu
        {
            get { return advTreeIPC.ContextMenuStrip; }
            set { advTreeIPC.ContextMenuStrip = value; }
        }

        #region 语言改变
        protected override void Lang_Changing(object sender, EventArgs arg)
        {
            base.Lang_Changing(sender, arg);

            // Only the first root node is renamed, and only if it is a group; BuildTree gives
            // every top-level group this same localized caption.
            if (advTreeIPC.Nodes.Count > 0)
            {
                MyNode node = advTreeIPC.Nodes[0] as MyNode;
                if (node.NodeType == NodeType.IPCGroup)
                {
                    node.Text = LangMng.StrDictPublic["strMyDeviceGroup"];
                }
            }
        }
        #endregion

        #region 构造节点树
        public void BuildTree()
        {
            // All three indexes are cleared with the tree, so nodes from an earlier build are no
            // longer found by lookups or checkbox setters.
            advTreeIPC.Nodes.Clear();
            _allNodes.Clear();
            _deviceGroupNodes.Clear();
            _deviceNodes.Clear();

            // Top-level groups have ParentID -1; each is built with its whole subtree and then
            // expanded. Indexing with p works because the tree was just cleared and nothing else
            // is added before this loop ends.
            List<IPCGroup> plist = IPCMng.IPCGroups.FindAll(g => g.Entity.ParentID == -1);
            for (int p = 0; p < plist.Count; p++)
            {
                advTreeIPC.Nodes.Add(CreateGroupNode(plist[p]));
                advTreeIPC.Nodes[p].Expanded = true;
            }

            //所有设备组列表中找不到的设备，强制修改数据库中设备的组ID
            List<IPC> rootCams = IPCMng.IPCs.FindAll(ipc => ipc.Entity.GroupID == -1);
            // A camera whose GroupID matches no group is reset to -1 and saved through
            // DBHelper.ModifyRecord, so building the tree can write to the database. Example:
            // GroupID 7 with no group of ID 7 ends up as a root node with GroupID -1.
            List<IPC> wrongCams = IPCMng.IPCs.FindAll(ipc =>
            {
                IPCGroup grp = IPCMng.IPCGroups.Find(g => g.Entity.ID == ipc.Entity.GroupID);
                return grp == null && ipc.Entity.GroupID != -1;
            }
            );

            for (int w = 0; w < wrongCams.Count; w++)
            {
                wrongCams[w].Entity.GroupID = -1;
                DBHelper.ModifyRecord(wrongCams[w].Entity);
            }

            rootCams.AddRange(wrongCams);

            // Root cameras are added after all groups, so they appear below them.
            for (int c = 0; c < rootCams.Count; c++)
            {
                MyNode cn = CreateIPCNode(rootCams[c]);
                advTreeIPC.Nodes.Add(cn);
                _allNodes.Add(cn);

                if (!_deviceNodes.ContainsKey(rootCams[c].GUID))
                {
                    _deviceNodes.Add(rootCams[c].GUID, new List<MyNode>());
                }
                _deviceNodes[rootCams[c].GUID].Add(cn);
            }

            if (advTreeIPC.Nodes.Count > 0)
            {
                advTreeIPC.SelectedIndex = 0;
            }
        }

        private Node CreateGroupNode(IPCGroup tIPCGroup)
        {
            MyNode gn = new MyNode();
            // A top-level group gets the localized caption instead of its own Namex.
            if (-1 == tIPCGroup.Entity.ParentID)
            {
                gn.Text = LangMng.StrDictPublic["strMyDeviceGroup"];
            }
            else
            {
                gn.Text = tIPCGroup.Entity.Namex;
            }
            gn.Tag = tIPCGroup;
            gn.ContextMenu = _ipcGroupMenu;
            gn.NodeType = NodeType.IPCGroup;
            gn.Image = Res.GetImage(ImageName.folder);
            _allNodes.Add(gn);
            if (!_deviceGroupNodes.ContainsKey(tIPCGroup.Entity.ID.ToString()))
            {
                _deviceGroupNodes.Add(tIPCGroup.Entity.ID.ToString(), gn);
            }

            // Depth-first: subgroups are built before this group's cameras, so subgroup nodes come
            // first among its children.
            List<IPCGroup> nodes = IPCMng.IPCGroups.FindAll(g => g.Entity.ParentID == tIPCGroup.Entity.ID);
            for (int c = 0; c < nodes.Count; c++)
            {
                gn.Nodes.Add(CreateGroupNode(nodes[c]));
            }

            List<IPC> cams = IPCMng.IPCs.FindAll(cam => { return cam.Entity.GroupID == tIPCGroup.Entity.ID; });
            for (int c = 0; c < cams.Count; c++)
            {
                MyNode cn = CreateIPCNode(cams[c]);
                gn.Nodes.Add(cn);
                _allNodes.Add(cn);
                if (!_deviceNodes.ContainsKey(cams[c].GUID))
                {
                    _deviceNodes.Add(cams[c].GUID, new List<MyNode>());
                }
                _deviceNodes[cams[c].GUID].Add(cn);
            }
            return gn;
        }

        /// <summary>
        /// A playing camera shows its player slot one-based, e.g. LiveViewPlayerIndex 0 gives
        /// Name[1]. The node takes _ipcMenu as it is now, so a later IPCNodeMenu assignment does
        /// not reach existing nodes. Callers must index the node themselves.
        /// </summary>
        private MyNode CreateIPCNode(IPC ipc)
        {
            return new MyNode()
            {
                Text = ipc.Playing ? string.Format("{0}[{1}]", ipc.Name, ipc.LiveViewPlayerIndex + 1) : ipc.Entity.Namex,
                Tag = ipc,
                ContextMenu = _ipcMenu,
                NodeType = NodeType.IPC,
                Image = GetIPCNodeImage(ipc)
            };
        }

        /// <summary>
        /// Set-only and not stored: it affects the camera nodes in _allNodes at the time of the
        /// call, so it must be set again after BuildTree or AddIPC.
        /// </summary>
        public bool IPCNodeCheckBoxVisible
        {
            set
            {
                List<MyNode> ms = _allNodes.FindAll(n => n.NodeType == NodeType.IPC);
                foreach (MyNode node in ms)
                {
                    node.CheckBoxVisible = value;
                }
            }
        }

        public bool IPCGroupCheckBoxVisible
        {
            set
            {
                // Same rule as above, applied to group nodes only.
                List<MyNode> ms = _allNodes.FindAll(n => n.NodeType == NodeType.IPCGroup);
                foreach (MyNode node in ms)
                {
                    node.CheckBoxVisible = value;
                }
            }
        }

        public bool NodeCheckBoxVisible
        {
            set
            {
                // Applies to both groups and cameras currently in _allNodes.
                foreach (MyNode node in _allNodes)
                {
                    node.CheckBoxVisible = value;
                }
            }
        }
        #endregion

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // A full rebuild; new nodes replace the old ones, so checked and expanded states are
            // not carried over.
            BuildTree();
        }

        #region 使用树
        private Bitmap GetIPCNodeImage(IPC ipc)
        {
            Bitmap img = null;
            // Alarm shares the normal image; any status not listed falls back to ipc36.
            switch (ipc.Status)
            {
                case IPCStatus.Offline:
                    img = Properties.Resources.CameraOffline;
                    break;
                case IPCStatus.Normal:
                    img = Properties.Resources.CameraNomal;
                    break;
                case IPCStatus.Alarm:
                    img = Properties.Resources.CameraNomal;
                    break;
                default:
                    img = Properties.Resources.ipc36;
                    break;
            }
            return img;
        }
        /// <summary>
        /// 更改设备列表中对应设备状态图标
        /// </summary>
        /// <param name="ipc"></param>
        private void UpdateDeviceState(IPC ipc)
        {
            // Cameras without a node in the tree are ignored; one image is chosen and set on every
            // node of that camera.
            if (_deviceNodes.ContainsKey(ipc.GUID))
            {
                Bitmap tempImage = GetIPCNodeImage(ipc);
                for (int i = 0; i < _deviceNodes[ipc.GUID].Count; i++)
                {
                    _deviceNodes[ipc.GUID][i].Image = tempImage;
                }
            }
        }

        public MyNode GetDeviceGroupNode(IPCGroup group)
        {
            if (_deviceGroupNodes.ContainsKey(group.Entity.ID.ToString()))
            {
                return _deviceGroupNodes[group.Entity.ID.ToString()];
            }
            return null;
        }

        public List<MyNode> GetDeviceNodes(IPC ipc)
        {
            // Returns the indexed list itself, not a copy, so changing it changes the index; an
            // unknown camera gets a new empty list.
            if (_deviceNodes.ContainsKey(ipc.GUID))
            {
                return _deviceNodes[ipc.GUID];
            }
            return new List<MyNode>();
        }

        public void MoveNode(MyNode node, MyNode newParent)
        {
            // The node object stays the same, so both indexes remain valid without updating;
            // newParent's type is not checked.
            node.Remove();
            newParent.Nodes.Add(node);
        }

        public void AddIPC(IPC ipc, MyNode parent)
        {
            MyNode node = CreateIPCNode(ipc);
            if (!_deviceNodes.ContainsKey(ipc.GUID))
            {
                _deviceNodes.Add(ipc.GUID, new List<MyNode>());
            }
            _deviceNodes[ipc.GUID].Add(node);

            // Null parent puts the camera at the root; a group parent takes it as a child.
            if (parent == null)
            {
                advTreeIPC.Nodes.Add(node);
            }
            else if (parent.NodeType == NodeType.IPCGroup)
            {
                parent.Nodes.Add(node);
            }
            else if (parent.NodeType == NodeType.IPC)
            {
                // A camera as parent means next to it: the new node joins that camera's parent, or
                // the root when that camera is top-level.
                if (parent.Parent == null)
                {
                    advTreeIPC.Nodes.Add(node);
                }
                else
                {
                    parent.Parent.Nodes.Add(node);
                }
            }
            _allNodes.Add(node);
        }

        public void AddIPCGroup(IPCGroup grp, MyNode parent)
        {
            // Only a group or null may be the parent; a camera parent prints a message and nothing
            // is added.
            if (parent != null && parent.NodeType == NodeType.IPC)
            {
                StaticRes.PrintMsg("", "添加IPC组节点失败：父节点必须是组或空。", true);
                return;
            }

            // Unlike CreateGroupNode, this adds no subgroups or cameras and always uses Namex as
            // the caption, even for a top-level group.
            MyNode node = new MyNode();
            node.NodeType = NodeType.IPCGroup;
            node.Image = global::IPCCommon.Properties.Resources.folder;
            node.Tag = grp;
            node.Text = grp.Entity.Namex;
            node.ContextMenu = _ipcGroupMenu;
            _allNodes.Add(node);
            if (parent == null)
            {
                advTreeIPC.Nodes.Add(node);
            }
            else
            {
                parent.Nodes.Add(node);
            }

            // Dictionary.Add throws on a duplicate key, so the group's ID must not already be
            // indexed, e.g. by an earlier BuildTree.
            _deviceGroupNodes.Add(grp.Entity.ID.ToString(), node);
        }

        public void RemoveNode(MyNode node)
        {
            if (node.NodeType == NodeType.IPC)
            {
                // The GUID key stays in _deviceNodes even when its list becomes empty.
                if (_deviceNodes.ContainsKey((node.Tag as IPC).GUID))
                {
                    _deviceNodes[(node.Tag as IPC).GUID].Remove(node);
                }
                node.Remove();
            }
            else if (node.NodeType == NodeType.IPCGroup)
            {
                // Children are removed from last to first because each removal shrinks node.Nodes;
                // nested groups recurse, so every camera below loses its _deviceNodes entry.
                for (int i = node.Nodes.Count - 1; i >= 0; i--)
                {
                    RemoveNode(node.Nodes[i] as MyNode);
                }

                node.Remove();
                IPCGroup grp = node.Tag as IPCGroup;
                if (_deviceGroupNodes.ContainsKey(grp.GUID))
                {
                    _deviceGroupNodes.Remove(grp.GUID);
                }
            }
        }
        #endregion



        /// <summary>
        /// The first click after the keyword changes selects the first result. Later clicks cycle
        /// through the results and wrap around, e.g. with 3 results the clicks select 0, 1, 2, 0.
        /// Each result selects that camera's first node; a camera with no node selects nothing.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (_reSearch)
            {
                Search(txbKeyword.Text);
                _indexNavigateSearchResult = 0;
                // With no match _reSearch stays true, so the next click runs the search again.
                if (_searchResult.Count > 0)
                {
                    _reSearch = false;
                    List<MyNode> ns = GetDeviceNodes(_searchResult[0]);
                    if (ns.Count > 0)
                    {
                        ns[0].EnsureVisible();
                        advTreeIPC.SelectedNode = ns[0];
                    }
                    _indexNavigateSearchResult++;
                }
            }
            else
            {
                if (_indexNavigateSearchResult > _searchResult.Count - 1)
                {
                    _indexNavigateSearchResult = 0;
                }
                // Only reached after a search with at least one result, so the index after
                // wrapping is within range.
                List<MyNode> ns = GetDeviceNodes(_searchResult[_indexNavigateSearchResult]);
                if (ns.Count > 0)
                {
                    ns[0].EnsureVisible();
                    advTreeIPC.SelectedNode = ns[0];
                }
                _indexNavigateSearchResult++;
            }
        }

        private void txbKeyword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the keyword box acts like clicking the search button.
            if (e.KeyChar == '\r')
            {
                this.btnSearch_Click(null, null);
            }
        }

        private void Search(string keyword)
        {
            // A blank keyword keeps the previous _searchResult, while the click still restarts
            // from index 0.
            if (string.IsNullOrEmpty(keyword))
            {
                return;
            }
            // Case-sensitive substring match on Namex or Uid; results keep the order of
            // IPCMng.IPCs.
            _searchResult = IPCMng.IPCs.FindAll(ipc => ipc.Entity.Namex.Contains(keyword) || ipc.Entity.Uid.Contains(keyword));
        }

        private void txbKeyword_TextChanged(object sender, EventArgs e)
        {
            _reSearch = true;
        }

        private void UCIPCTree_Load(object sender, EventArgs e)
        {
            // Click is wired at Load rather than in the constructor with the other tree events.
            advTreeIPC.Click += new EventHandler(advTreeIPC_Click);
        }

        void advTreeIPC_Click(object sender, EventArgs e)
        {
            // Raises OnSetRight for whichever camera node is selected when the click is handled;
            // group nodes raise nothing.
            if (advTreeIPC.SelectedNode != null)
            {
                IPC ipc = advTreeIPC.SelectedNode.Tag as IPC;
                if (ipc != null)
                {
                    if (OnSetRight != null)
                    {
                        OnSetRight(ipc.GUID);
                    }
                }
            }
        }

        delegate void SetNodeTextHandle(IPC ipc, string text);
        public void SetIPCTextAppended(IPC ipc, string textAppended)
        {
            // From another thread the call re-enters itself on the UI thread through Invoke, which
            // blocks until the captions are set.
            if (this.InvokeRequired)
            {
                SetNodeTextHandle handle = SetIPCTextAppended;
                this.Invoke(handle, ipc, textAppended);
            }
            else
            {
                if (_deviceNodes.ContainsKey(ipc.GUID))
                {
                    // Blank or whitespace text restores the plain Name; otherwise e.g. "2" gives
                    // Name[2], the same form CreateIPCNode uses for a playing camera.
                    if (string.IsNullOrWhiteSpace(textAppended))
                    {
                        foreach (MyNode node in _deviceNodes[ipc.GUID])
                        {
                            node.Text = ipc.Name;
                        }
                    }
                    else
                    {
                        foreach (MyNode node in _deviceNodes[ipc.GUID])
                        {
                            node.Text = string.Format("{0}[{1}]", ipc.Name, textAppended);
                        }
                    }
                }
            }
        }

        public MyNode GetNodeAt(int x, int y)
        {
            // Coordinates are in the tree's client space; null when no node is there.
            return (MyNode)advTreeIPC.GetNodeAt(x, y);
        }
        private void advTreeIPC_NodeDragStart(object sender, EventArgs e)
        {
            // A drag starts only for a connected camera that is not playing; the data carries the
            // node itself under the "treeNode" format with a Move effect.
            if (advTreeIPC.SelectedNode == null) return;
            if (((MyNode)advTreeIPC.SelectedNode).NodeType != NodeType.IPC) return;
            IPC ipc = advTreeIPC.SelectedNode.Tag as IPC;
            if (ipc.Playing) return;
            if (!ipc.Connected) return;
            advTreeIPC.DoDragDrop(new DataObject("treeNode", advTreeIPC.SelectedNode), DragDropEffects.Move);
        }

        private void advTreeIPC_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            // Drops onto this tree are always refused, so a camera node can't be dropped back
            // inside it.
            e.AllowDrop = false;
        }

    }
}
