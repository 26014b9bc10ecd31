// Stand-in for the DotNetBar tree (AdvTree) and its drop-down (ComboTree), built on the WinForms
// TreeView: nodes with images and check boxes, selection, double click and drag start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public enum eExpandButtonType { Rectangle, Ellipse, Triangle }

    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
    }

    /// <summary>The cell of a node that raised an event; Parent is the node.</summary>
    public class Cell
    {
        public Node Parent { get; set; }
    }

    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);
    public delegate void TreeDragFeedbackEventHander(object sender, TreeDragFeedbackEventArgs e);

    public class AdvTreeNodeEventArgs : EventArgs
    {
        public AdvTreeNodeEventArgs(Node node) { Node = node; }
        public Node Node { get; private set; }
    }

    public class AdvTreeCellEventArgs : EventArgs
    {
        public AdvTreeCellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; private set; }
    }

    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseEventArgs e) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Node = node; }
        public Node Node { get; private set; }
    }

    public class TreeDragFeedbackEventArgs : EventArgs
    {
        public bool AllowDrop { get; set; } = true;
    }

    /// <summary>The nodes of a tree or of a node; adding a node shows its image.</summary>
    public class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection _inner;
        internal NodeCollection(TreeNodeCollection inner) { _inner = inner; }
        public int Count { get { return _inner.Count; } }
        public Node this[int index] { get { return (Node)_inner[index]; } }
        public int Add(Node node) { int i = _inner.Add(node); node.ApplyImage(); return i; }
        public void AddRange(Node[] nodes) { foreach (Node n in nodes) Add(n); }
        public void Insert(int index, Node node) { _inner.Insert(index, node); node.ApplyImage(); }
        public void Remove(Node node) { _inner.Remove(node); }
        public void Clear() { _inner.Clear(); }
        public bool Contains(Node node) { return _inner.Contains(node); }
        public int IndexOf(Node node) { return _inner.IndexOf(node); }
        public IEnumerator GetEnumerator() { return _inner.GetEnumerator(); }
    }

    public class Node : TreeNode
    {
        private Image _image;
        private NodeCollection _nodes;

        public Node() { }
        public Node(string text) : base(text) { }

        public Image Image { get { return _image; } set { _image = value; ApplyImage(); } }
        /// <summary>
        /// Only stored in this stub: whether check boxes show follows the TreeView's CheckBoxes
        /// setting for the whole tree, unlike DotNetBar, where CheckBoxVisible shows or hides the
        /// check box of this one node.
        /// </summary>
        public bool CheckBoxVisible { get; set; }
        public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
        public new Node Parent { get { return base.Parent as Node; } }
        public new NodeCollection Nodes { get { return _nodes ?? (_nodes = new NodeCollection(base.Nodes)); } }
        /// <summary>The node's context menu (a ContextMenuStrip).</summary>
        public new object ContextMenu { get { return ContextMenuStrip; } set { ContextMenuStrip = value as ContextMenuStrip; } }

        /// <summary>Puts the image into the tree's image list, for this node and the nodes below it.</summary>
        internal void ApplyImage()
        {
            AdvTree tree = TreeView as AdvTree;
            if (tree == null) return;
            ImageKey = SelectedImageKey = tree.ImageKeyOf(_image);
            foreach (Node n in Nodes) n.ApplyImage();
        }
    }

    public class AdvTree : TreeView, ISupportInitialize
    {
        private NodeCollection _nodes;
        private ElementStyle _backgroundStyle = new ElementStyle();
        private List<ElementStyle> _styles = new List<ElementStyle>();
        private Point _mouseDown;

        public AdvTree()
        {
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            ImageList.Images.Add("", new Bitmap(16, 16));
            HideSelection = false;
        }

        public event AdvTreeNodeEventHandler AfterNodeSelect;
        public new event AdvTreeCellEventHandler AfterCheck;
        public event TreeNodeMouseEventHandler NodeDoubleClick;
        public event EventHandler NodeDragStart;
        public event TreeDragFeedbackEventHander NodeDragFeedback;

        public new NodeCollection Nodes { get { return _nodes ?? (_nodes = new NodeCollection(base.Nodes)); } }
        public new Node SelectedNode { get { return base.SelectedNode as Node; } set { base.SelectedNode = value; } }
        public int SelectedIndex { set { SelectedNode = value >= 0 && value < Nodes.Count ? Nodes[value] : null; } }
        public new Node GetNodeAt(int x, int y) { return base.GetNodeAt(x, y) as Node; }
        public ElementStyle BackgroundStyle { get { return _backgroundStyle; } }
        public List<ElementStyle> Styles { get { return _styles; } }
        /// <summary>
        /// NodeStyle, NodesConnector and ExpandButtonType only keep their values here and change
        /// nothing on screen, unlike DotNetBar, where they style the nodes, draw the connector
        /// lines and set the expand button's shape.
        /// </summary>
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public eExpandButtonType ExpandButtonType { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The key of an image in the tree's image list, added on first use.</summary>
        internal string ImageKeyOf(Image image)
        {
            if (image == null) return "";
            string key = RuntimeHelpers.GetHashCode(image).ToString();
            if (!ImageList.Images.ContainsKey(key)) ImageList.Images.Add(key, image);
            return key;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (AfterNodeSelect != null) AfterNodeSelect(this, new AdvTreeNodeEventArgs(e.Node as Node));
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (AfterCheck != null) AfterCheck(this, new AdvTreeCellEventArgs(new Cell { Parent = e.Node as Node }));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mouseDown = e.Location;
            Node node = GetNodeAt(e.X, e.Y);
            if (node != null) SelectedNode = node;
            if (node != null && e.Button == MouseButtons.Right && node.ContextMenuStrip != null)
                node.ContextMenuStrip.Show(this, e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Size drag = SystemInformation.DragSize;
            if (e.Button == MouseButtons.Left && SelectedNode != null
                && (Math.Abs(e.X - _mouseDown.X) > drag.Width || Math.Abs(e.Y - _mouseDown.Y) > drag.Height))
            {
                _mouseDown = e.Location;
                if (NodeDragStart != null) NodeDragStart(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Node node = GetNodeAt(e.X, e.Y);
            if (node != null && NodeDoubleClick != null) NodeDoubleClick(this, new TreeNodeMouseEventArgs(node, e));
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            var feedback = new TreeDragFeedbackEventArgs();
            if (NodeDragFeedback != null) NodeDragFeedback(this, feedback);
            if (!feedback.AllowDrop) e.Effect = DragDropEffects.None;
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    using DevComponents.AdvTree;

    /// <summary>A drop-down of a tree of Nodes, with SelectedNode.</summary>
    public class ComboTree : ComboBox
    {
        private readonly DevComponents.AdvTree.AdvTree _tree = new DevComponents.AdvTree.AdvTree { BorderStyle = BorderStyle.None, Size = new Size(200, 240) };
        private readonly ToolStripDropDown _dropDown = new ToolStripDropDown { Padding = Padding.Empty };

        public ComboTree()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            _dropDown.Items.Add(new ToolStripControlHost(_tree) { Padding = Padding.Empty, AutoSize = false, Size = _tree.Size });
            _tree.NodeMouseClick += (s, e) => { SelectedNode = e.Node as Node; _dropDown.Close(); };
        }

        public ComboTree(IContainer container) : this() { container.Add(this); }

        public event EventHandler SelectedNodeChanged;

        public NodeCollection Nodes { get { return _tree.Nodes; } }

        public Node SelectedNode
        {
            get { return _tree.SelectedNode; }
            set
            {
                _tree.SelectedNode = value;
                Items.Clear();
                if (value != null) { Items.Add(value.Text); SelectedIndex = 0; }
                if (SelectedNodeChanged != null) SelectedNodeChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke((MethodInvoker)(() => { DroppedDown = false; _dropDown.Show(this, 0, Height); }));
        }
    }
}
