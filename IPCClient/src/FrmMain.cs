/*
 * Builds the main window in code and wires its parts together: the device tree and the PTZ and
 * video-settings tabs on the left, the video panel and a message list on the right, and a report
 * tab. It subscribes to static events from StaticRes and IPCSDK, whose callbacks may arrive on
 * other threads, and reposts each one to the UI thread before acting. On load it restores the
 * saved window layout and may connect all devices on a background thread. On closing it stops
 * video, uninitialises both SDKs and saves the layout path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IPCCommon;
using IPCCommon.CoreObj;
using IPCDriver;
using IPCDriver.Xml;
using IPCReports;
using StaticRes = IPCCommon.StaticRes;

namespace IPCClient
{
    /// <summary>
    /// 主窗口：左侧设备树、云台和视频参数，右侧视频窗口和消息；报表页为用户日志。
    /// </summary>
    public class FrmMain : IPCForm
    {
        public readonly UCIPCTree IPCTree = new UCIPCTree { Dock = DockStyle.Fill };
        public readonly UCPTZ PTZ = new UCPTZ { Dock = DockStyle.Fill };
        public readonly UCVideoSetting VideoSetting = new UCVideoSetting { Dock = DockStyle.Fill };
        public readonly UCVideoPanel VideoPanel = new UCVideoPanel { Dock = DockStyle.Fill };
        public readonly UCReportWork ReportWork = new UCReportWork { Dock = DockStyle.Fill };
        public readonly ListBox Messages = new ListBox { Dock = DockStyle.Bottom, Height = 90, HorizontalScrollbar = true };
        private readonly TabControl _tools = new TabControl { Dock = DockStyle.Bottom, Height = 300 };
        private readonly TabPage _pageSetting = new TabPage("视频参数");

        public FrmMain()
        {
            Text = "IPC Client";
            Icon = StaticRes.AppIcon;
            Size = new Size(1000, 720);
            // Manual replaces the CenterParent that IPCForm sets.
            StartPosition = FormStartPosition.Manual;
            RuntimeRes.MainForm = this;

            var pagePTZ = new TabPage("云台");
            pagePTZ.Controls.Add(PTZ);
            _pageSetting.Controls.Add(VideoSetting);
            _tools.TabPages.AddRange(new[] { pagePTZ, _pageSetting });
            var split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            // Applied on Load so the splitter distance is set against the form's final size.
            Load += (s, e) => split.SplitterDistance = 250;
            split.Panel1.Controls.Add(IPCTree);
            // Docking is laid out from the last-added control back to the first, so _tools takes
            // the bottom before IPCTree fills the rest. The same order puts Messages at the bottom
            // of Panel2.
            split.Panel1.Controls.Add(_tools);
            // 视频窗口单独放在一个容器里，退出全屏时重新加入后仍在原位，不压到消息列表下面。
            var videoArea = new Panel { Dock = DockStyle.Fill };
            videoArea.Controls.Add(VideoPanel);
            split.Panel2.Controls.Add(videoArea);
            split.Panel2.Controls.Add(Messages);
            var pageVideo = new TabPage("实时视频");
            pageVideo.Controls.Add(split);
            var pageReport = new TabPage("报表");
            pageReport.Controls.Add(ReportWork);
            var pages = new TabControl { Dock = DockStyle.Fill };
            pages.TabPages.AddRange(new[] { pageVideo, pageReport });
            Controls.Add(pages);

            StaticRes.MessagePrint += StaticRes_MessagePrint;
            IPCSDK.IPCEvent += IPCSDK_IPCEvent;
            IPCSDK.ReplayCallbackEvent += IPCSDK_ReplayCallbackEvent;
            // Selecting a device in the tree points the PTZ panel at that device.
            IPCTree.OnSetRight += deviceId => PTZ.IPC = IPCMng.GetIPC(deviceId);
            // Only nodes whose Tag is an IPC start live video, and other nodes are ignored.
            IPCTree.NodeDoubleClick += (s, e) => { IPC ipc = e.Node.Tag as IPC; if (ipc != null) VideoPanel.StartRealVideo(ipc); };
            VideoPanel.CellSelectedChanged += cell =>
            {
                RuntimeRes.SelectedCell = cell;
                IPCCommon.Events.OnLiveVideoCellSelectedChanged(cell);
            };
            // Set once here so RuntimeRes has the current cell before any selection change fires.
            RuntimeRes.SelectedCell = VideoPanel.CellSelected;
            VideoPanel.OpenIPCSettingPageRequesting += ipc => _tools.SelectedTab = _pageSetting;
            VideoPanel.WinNumEditable(true);
            VideoPanel.SetToolBarVisible(true);
            VideoPanel.SetRight();
            IPCTree.BuildTree();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string layout = LocalConfig.Config.Media.VideoPnlConfig.WinConfigFile;
            // When the saved layout file is missing, the panel keeps its default split.
            if (File.Exists(layout))
            {
                VideoPanel.CurWinConfigFile = layout;
                VideoPanel.WindowSplit(new WinConfig.WinConfig().Load(layout));
            }
            if (LocalConfig.Config.AutoConnectDevice)
            {
                // A background thread keeps the window responsive while connecting and does not
                // keep the process alive after exit.
                new Thread(IPCMng.ConnectAllIPC) { IsBackground = true }.Start();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Video is stopped before the SDKs are uninitialised, and the layout path is saved
            // last.
            VideoPanel.StopAll();
            IPCSDK.DevSDK.UnInit();
            IPCSDK.DevBrivilio.UnInit();
            LocalConfig.Config.Media.VideoPnlConfig.WinConfigFile = VideoPanel.CurWinConfigFile;
            LocalConfig.Config.Save();
        }

        void StaticRes_MessagePrint(object sender, string msg, bool isDebug)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MessagePrintEventHandler(StaticRes_MessagePrint), sender, msg, isDebug);
                return;
            }
            // The newest message goes on top, formatted as in 12:34:56 [sender] text.
            Messages.Items.Insert(0, string.Format("{0:HH:mm:ss} [{1}] {2}", DateTime.Now, sender, msg));
        }

        void IPCSDK_IPCEvent(string head, int headXmlType, string body, int bodyXmlType, int userdata1, int userdata2)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new IPCSDK.EventCallbackHandler(IPCSDK_IPCEvent), head, headXmlType, body, bodyXmlType, userdata1, userdata2);
                return;
            }
            // headXmlType is not passed on.
            Program.HandleEvent(head, body, bodyXmlType, userdata1, userdata2);
        }

        void IPCSDK_ReplayCallbackEvent(string szHeader, XmlDataType eDataType, int nUserData1, int nUserData2)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ReplayPositionCallback(IPCSDK_ReplayCallbackEvent), szHeader, eDataType, nUserData1, nUserData2);
                return;
            }
            // The header text is XML that is deserialised into XmlReplayProgress, and only its
            // position reaches the video panel.
            VideoPanel.UpdateReplayProgress(StaticRes.DeserializeFromText<XmlReplayProgress>(szHeader).position);
        }
    }
}
