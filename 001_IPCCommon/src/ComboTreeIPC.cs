/*
 * Shows camera groups and cameras as a drop-down tree built from the IPCMng group and camera
 * lists, and keeps each camera's icon in step with its status. BuildTree clears and refills the
 * tree, recursing through CreateGroupNode for nested groups. Each camera node it creates is
 * recorded in _deviceNodes under the camera's GUID. The status handler and the IPCSelected setter
 * both look nodes up in that index, so neither finds anything until BuildTree has run. Status
 * changes arrive through the static IPCStatusChanged event, with the changed camera as the sender.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using IPCCommon.CoreObj;
using IPCCommon.Localization;
using System.Drawing;
using IPCCommon.Properties;

namespace IPCCommon
{
    /// <summary>
    /// Tree node that records whether it stands for a group or a camera, set next to the object
    /// stored in Tag when BuildTree and CreateGroupNode create it.
    /// </summary>
    public class MyNode: Node
    {
        private NodeType _nodeType;

        public NodeType NodeType
        {
            get { return _nodeType; }
            set { _nodeType = value; }
        }
    }

    public class ComboTreeIPC: DevComponents.DotNetBar.Controls.ComboTree
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Camera GUID to the nodes that show that camera. IPCSelected selects the first entry of a
        /// list and UpdateDeviceState repaints every entry; BuildTree clears and refills it.
        /// </summary>
        private Dictionary<string, List<MyNode>> _deviceNodes=new Dictionary<string,List<MyNode>>();

        public ComboTreeIPC()
        {
            InitializeComponent();

            // The handler is subscribed to a static event; Dispose removes it, so the event does not
            // keep this control reachable.
            IPCCommon.Events.IPCStatusChanged += new System.EventHandler(Events_IPCStatusChanged);
        }

        public ComboTreeIPC(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            IPCCommon.Events.IPCStatusChanged += new System.EventHandler(Events_IPCStatusChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Removing a newly created delegate works because delegates over the same method and
            // target compare equal; this runs whether or not disposing is true.
            IPCCommon.Events.IPCStatusChanged -= new System.EventHandler(Events_IPCStatusChanged);
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Events
        /// <summary>
        /// IPC的状态发生了变化
        /// </summary>
        /// <param name="sender"></param>
        void Events_IPCStatusChanged(object sender, EventArgs e)
        {
            // The sender is cast to IPC, so raising this event with any other sender throws.
            UpdateDeviceState((IPC)sender);
        }
        #endregion

        #region 控制变化
        #region 选中设备
        public IPC IPCSelected
        {
            get
            {
                // The exact-type check means a Tag holding a group, or an instance of a class
                // derived from IPC, gives null.
                if (null != SelectedNode
                    && null != SelectedNode.Tag
                    && SelectedNode.Tag.GetType() == typeof(IPC))
                {
                    return SelectedNode.Tag as IPC;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A camera not found in the index leaves the current selection unchanged.
                if (_deviceNodes.ContainsKey(value.GUID))
                {
                    SelectedNode = _deviceNodes[value.GUID][0];
                }
            }
        }
        #endregion

        #region 更新设备
        private void UpdateDeviceState(IPC ipc)
        {
            if (_deviceNodes.ContainsKey(ipc.GUID))
            {
                // The icon is computed once and the same bitmap is assigned to every node showing
                // this camera.
                Bitmap deviceImage = GetIPCNodeImage(ipc);
                for (int n = 0; n < _deviceNodes[ipc.GUID].Count; ++n)
                {
                    _deviceNodes[ipc.GUID][n].Image = deviceImage;
                }
            }
        }
        #endregion
        #endregion

        #region 插入节点
        public void BuildTree()
        {
            // The tree and the index are cleared together so they stay in step; nodes from an
            // earlier build would otherwise still receive icon updates.
            Nodes.Clear();
            _deviceNodes.Clear();

            List<IPCGroup> root = IPCMng.IPCGroups.FindAll(g => g.Entity.ParentID == -1);
            for (int n = 0; n < root.Count; ++n)
            {
                Nodes.Add(CreateGroupNode(root[n]));
                // Index n matches the nth root group because these groups are the first nodes
                // added after Clear.
                Nodes[n].Expanded = true;
            }

            // Cameras with GroupID -1 sit at the top level, indexed like the cameras of a group.
            List<IPC> cams = IPCMng.IPCs.FindAll(ipc => ipc.Entity.GroupID == -1);
            for (int n = 0; n < cams.Count; ++n)
            {
                MyNode deviceNode = new MyNode();
                deviceNode.Text = cams[n].Entity.Namex;
                deviceNode.Tag = cams[n];
                deviceNode.NodeType = NodeType.IPC;
                // The first icon comes from Connected, while later updates pick it from Status
                // through GetIPCNodeImage.
                deviceNode.Image = cams[n].Connected ? Resources.CameraNomal : Resources.CameraOffline;

                Nodes.Add(deviceNode);

                if (!_deviceNodes.ContainsKey(cams[n].GUID))
                {
                    _deviceNodes.Add(cams[n].GUID, new List<MyNode>());
                }
                _deviceNodes[cams[n].GUID].Add(deviceNode);
            }
        }

        private Node CreateGroupNode(IPCGroup tIPCGroup)
        {
            MyNode groupNode = new MyNode();
            groupNode.Tag = tIPCGroup;
            groupNode.NodeType = NodeType.IPCGroup;
            groupNode.Image = Resources.folder;
            // Top-level groups show the localized "strMyDeviceGroup" text instead of their own
            // name, so LangMng strings must be loaded first; a missing key throws.
            if (-1 == tIPCGroup.Entity.ParentID)
            {
                groupNode.Text = LangMng.StrDictPublic["strMyDeviceGroup"];
            }
            else
            {
                groupNode.Text = tIPCGroup.Entity.Namex;
            }
            // Each recursive call handles one level of child groups; subgroups are added before
            // the group's own cameras, so they appear above them.
            List<IPCGroup> children = IPCMng.IPCGroups.FindAll(g => g.Entity.ParentID == tIPCGroup.Entity.ID);
            for (int n = 0; n < children.Count; ++n)
            {
                groupNode.Nodes.Add(CreateGroupNode(children[n]));
            }

            List<IPC> cams = IPCMng.IPCs.FindAll(cam => cam.Entity.GroupID == tIPCGroup.Entity.ID);
            for (int n = 0; n < cams.Count; ++n)
            {
                MyNode deviceNode = new MyNode();
                deviceNode.Text = cams[n].Entity.Namex;
                deviceNode.Tag = cams[n];
                deviceNode.NodeType = NodeType.IPC;
                deviceNode.Image = cams[n].Connected ? Resources.CameraNomal : Resources.CameraOffline;
                groupNode.Nodes.Add(deviceNode);

                if (!_deviceNodes.ContainsKey(cams[n].GUID))
                {
                    _deviceNodes.Add(cams[n].GUID, new List<MyNode>());
                }
                _deviceNodes[cams[n].GUID].Add(deviceNode);
            }
            return groupNode;
        }

        /// <summary>
        /// 获取IPC状态对应的节点图标
        /// </summary>
        private Bitmap GetIPCNodeImage(IPC ipc)
        {
            Bitmap deviceImage = null;
            // Alarm shares the normal icon, and any status not listed here falls back to ipc36.
            switch (ipc.Status)
            {
                case IPCStatus.Offline:
                    deviceImage = Resources.CameraOffline; break;
                case IPCStatus.Normal:
                    deviceImage = Resources.CameraNomal; break;
                case IPCStatus.Alarm:
                    deviceImage = Resources.CameraNomal; break;
                default:
                    deviceImage = Resources.ipc36; break;
            }
            return deviceImage;
        }
        #endregion
    }
}
