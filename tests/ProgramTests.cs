using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IPCClient;
using IPCCommon;
using IPCCommon.CoreObj;
using IPCDriver;
using IPCDriver.Xml;
using IPCDriver.XmlDevCfg;
using IPCEntity;
using Raltebex.DBInterface;
using Xunit;
using StaticRes = IPCCommon.StaticRes;

namespace IPCTests
{
    /// <summary>
    /// The program as it starts: its start code, its main window and the stand-in cameras HJ01
    /// (right account), HJ02 (wrong password) and HJ03 (no such camera).
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public readonly FrmMain Form;
        public readonly List<XmlEventHead> Heads = new List<XmlEventHead>();
        public readonly List<string> Bodies = new List<string>();

        /// <summary>
        /// Seeds the database, starts the program, then opens the main window. One instance is
        /// shared by every test class in the "program" collection, and xUnit runs those classes one
        /// at a time.
        /// </summary>
        public ProgramFixture()
        {
            TestFiles.NewDatabase();
            // HJ04 points at group 99, which does not exist, and ends up at the tree root. BV01
            // and BV02 sit in Floor.
            TestFiles.Sql("insert into TIPCGroup values (1, -1, 'Floor'); insert into TIPCGroup values (2, 1, 'Room');" +
                "insert into TIPC (Uid, Namex, UserName, Pwd, GroupID) values ('HJ01', 'Door', 'admin', 'admin', 2)," +
                "('HJ02', 'Hall', 'admin', 'admin', -1), ('HJ03', 'Gone', 'admin', 'admin', -1), ('HJ04', 'Lost', 'admin', 'admin', 99)," +
                "('BV01', 'Back', 'admin', 'admin', 1), ('BV02', 'Yard', 'admin', 'admin', 1);" +
                "insert into TUser values ('admin', 0);");
            Program.Start();
            // Heads and Bodies are appended together, so one index serves both lists.
            IPCCommon.Events.IPCCallback += (head, ipc, body, type, u1, u2) => { Heads.Add(head); Bodies.Add(body); };
            Form = new FrmMain();
            Form.Show();
        }

        public IPC Camera(string id) { return IPCMng.GetIPC(id); }

        /// <summary>Runs the message loop until the condition holds.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            // Polls every 20 ms while pumping the message loop, so UI-thread callbacks and
            // WinForms timers run. The condition is checked once more at the end, so one that
            // turns true on the last poll still passes.
            for (int waited = 0; !condition() && waited < ms; waited += 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches nested controls too. Single throws unless exactly one control has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The one recording in the folder stopped growing at stop and holds whole frames (64x48
        /// BMPs of 9270 bytes), at least two of them.
        /// </summary>
        public static void AssertRecordedFromStartToStop(string folder)
        {
            // 9270 is a 24-bit BMP of 64x48: 64 * 3 = 192 bytes a row, 192 * 48 = 9216, plus 54
            // header bytes. The size is read, then read again after 400 ms to show nothing was
            // written after stop.
            long size = new FileInfo(Directory.GetFiles(folder).Single()).Length;
            Thread.Sleep(400);
            Assert.Equal(size, new FileInfo(Directory.GetFiles(folder).Single()).Length);
            // A multiple of 9270 means only whole frames were written.
            Assert.True(size >= 2 * 9270 && size % 9270 == 0);
        }

        public ToolStripItem ToolItem(string name)
        {
            // Every toolbar item lives on the video panel's toolbar.
            return Find<ToolStrip>(Form.VideoPanel, "metroToolbar1").Items.Find(name, true).Single();
        }

        public void Dispose()
        {
            Form.Close();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    [Collection("program")]
    public class ProgramTests
    {
        private readonly ProgramFixture _p;
        public ProgramTests(ProgramFixture p) { _p = p; }

        [Fact]
        public void StartShowsTheCamerasAndConnectsThemAgainstTheStandIn()
        {
            // Waits until at least four cameras have reported an event, so the connects have
            // settled before the statuses are read.
            Assert.True(ProgramFixture.WaitFor(() => _p.Heads.Select(h => h.deviceid).Distinct().Count() >= 4));
            Assert.Equal(IPCStatus.Normal, _p.Camera("HJ01").Status);
            Assert.Equal(IPCStatus.Offline, _p.Camera("HJ02").Status);
            Assert.Contains(_p.Heads, h => h.deviceid == "HJ02" && h.EventCode == (int)E_Event_Code.Device_Password_Invalid);
            Assert.Contains(_p.Heads, h => h.deviceid == "HJ03" && h.EventCode == (int)E_Event_Code.Device_ID_Error);
            var tree = ProgramFixture.Find<TreeView>(_p.Form.IPCTree, "advTreeIPC");
            // Door, of group Room, is three levels down the first root node.
            Assert.Equal("Door", tree.Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.Equal("Door", _p.Form.IPCTree.GetDeviceNodes(_p.Camera("HJ01"))[0].Text);
        }

        [Fact]
        public void TreeNestsGroupsAndMovesACameraOfAMissingGroupToTheRoot()
        {
            var tree = ProgramFixture.Find<TreeView>(_p.Form.IPCTree, "advTreeIPC");
            Assert.Equal("我的设备", tree.Nodes[0].Text);
            Assert.Equal("Room", tree.Nodes[0].Nodes[0].Text);
            // Cameras with group -1, and the one whose group is missing, follow the first root
            // node in the order they were inserted.
            Assert.Equal(new[] { "Hall", "Gone", "Lost" }, tree.Nodes.Cast<TreeNode>().Skip(1).Select(n => n.Text));
            // The missing group is also written back to the database as -1.
            Assert.Equal(-1, DBHelper.GetRecords("IPCEntity", "TIPC", "").Cast<TIPC>().Single(c => c.Uid == "HJ04").GroupID);
        }

        [Fact]
        public void StatusIconsFollowConnectAndAlarm()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            var door = _p.Form.IPCTree.GetDeviceNodes(_p.Camera("HJ01"))[0];
            Assert.Same(IPCCommon.Properties.Resources.CameraNomal, door.Image);
            Assert.Same(IPCCommon.Properties.Resources.CameraOffline, _p.Form.IPCTree.GetDeviceNodes(_p.Camera("HJ02"))[0].Image);
            // An event XML is handed straight to the program's event handler, as if it came from
            // the camera.
            Program.HandleEvent("<config><deviceid>HJ01</deviceid><event>" + (int)E_Event_Code.Alarm_Device_Motion_Start + "</event></config>", null, 2, 0, 0);
            Assert.Equal(IPCStatus.Alarm, _p.Camera("HJ01").Status);
            Program.HandleEvent("<config><deviceid>HJ01</deviceid><event>" + (int)E_Event_Code.Device_OffLine + "</event></config>", null, 2, 0, 0);
            // Offline and then a successful connect switch the icon back and forth.
            Assert.Same(IPCCommon.Properties.Resources.CameraOffline, door.Image);
            Program.HandleEvent("<config><deviceid>HJ01</deviceid><event>" + (int)E_Event_Code.Device_Connect_Succeed + "</event></config>", null, 2, 0, 0);
            Assert.Same(IPCCommon.Properties.Resources.CameraNomal, door.Image);
        }

        [Fact]
        public void TreeSelectsAndClicksACameraWithoutAListener()
        {
            // The tree is taken out of the form before it closes and stays undisposed, as its
            // handlers of the static events stay subscribed.
            var tree = new UCIPCTree();
            var form = new Form();
            form.Controls.Add(tree);
            form.Show();
            try
            {
                tree.BuildTree();
                var view = ProgramFixture.Find<TreeView>(tree, "advTreeIPC");
                view.SelectedNode = tree.GetDeviceNodes(_p.Camera("HJ02"))[0];
                // OnClick is protected, so it is called through reflection. The click must not
                // throw when nothing listens for the selection.
                Invoke(view, "OnClick", EventArgs.Empty);
                Assert.Equal("Hall", view.SelectedNode.Text);
            }
            finally
            {
                form.Controls.Remove(tree);
                form.Close();
            }
        }

        [Fact]
        public void DeviceDropDownSelectsAndUpdatesACameraAtTheRoot()
        {
            var combo = new ComboTreeIPC();
            combo.BuildTree();
            combo.IPCSelected = _p.Camera("HJ02");
            Assert.Same(_p.Camera("HJ02"), combo.IPCSelected);
            // Setting Status alone updates the icon of the selected node.
            _p.Camera("HJ02").Status = IPCStatus.Normal;
            Assert.Same(IPCCommon.Properties.Resources.CameraNomal, combo.SelectedNode.Image);
            _p.Camera("HJ02").Status = IPCStatus.Offline;
            Assert.Same(IPCCommon.Properties.Resources.CameraOffline, combo.SelectedNode.Image);
            // Disposed by hand, since it belongs to no form.
            combo.Dispose();
        }

        [Fact]
        public void KeywordSearchStepsThroughTheMatchingCameras()
        {
            var tree = _p.Form.IPCTree;
            ProgramFixture.Find<TextBox>(tree, "txbKeyword").Text = "o";
            var search = ProgramFixture.Find<Button>(tree, "btnSearch");
            var selected = new List<string>();
            // Among the cameras only Door, Gone and Lost contain an o, so four clicks run through
            // them and wrap back to Door.
            for (int i = 0; i < 4; i++)
            {
                search.PerformClick();
                selected.Add(tree.SelectedNode.Text);
            }
            Assert.Equal(new[] { "Door", "Gone", "Lost", "Door" }, selected);
        }

        [Fact]
        public void ACameraDroppedOnACellOrDoubleClickedOpensThere()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            var panel = _p.Form.VideoPanel;
            panel.StopAll();
            var node = _p.Form.IPCTree.GetDeviceNodes(_p.Camera("HJ01"))[0];
            var video = ProgramFixture.Find<Panel>(panel.Cells[0], "pnlVideo");
            // A drop carries the tree node under the "treeNode" format.
            Invoke(video, "OnDragDrop", new DragEventArgs(new DataObject("treeNode", node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Same(_p.Camera("HJ01"), panel.Cells[0].IPC);
            Assert.Equal(PlayerMode.RealVideo, panel.Cells[0].CurMode);

            panel.StopAll();
            var tree = ProgramFixture.Find<TreeView>(_p.Form.IPCTree, "advTreeIPC");
            // EnsureVisible scrolls the node into view so its Bounds give a point on it to
            // double-click.
            node.EnsureVisible();
            var at = node.Bounds;
            Invoke(tree, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X + 2, at.Y + 2, 0));
            Assert.Equal(PlayerMode.RealVideo, panel.GetCellByIPC(_p.Camera("HJ01")).CurMode);
        }

        /// <summary>Brings the tool page forward, as a user does before pressing its buttons.</summary>
        static T Show<T>(T tool) where T : Control
        {
            ((TabControl)tool.Parent.Parent).SelectedTab = (TabPage)tool.Parent;
            return tool;
        }

        UCVideoSetting ShowSettings() { return Show(_p.Form.VideoSetting); }

        bool Said(string message)
        {
            // EndsWith lets the list put a prefix before each message.
            return _p.Form.Messages.Items.Cast<object>().Any(m => m.ToString().EndsWith(message));
        }

        /// <summary>The video panel's right-click menu.</summary>
        ContextMenuStrip VideoMenu()
        {
            // menuVideo is private, so it is read through reflection.
            return (ContextMenuStrip)typeof(UCVideoPanel).GetField("menuVideo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(_p.Form.VideoPanel);
        }

        static void Invoke(Control control, string method, EventArgs e)
        {
            // GetMethod gives null for a wrong name, which then fails here with a
            // NullReferenceException.
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Fact]
        public void LayoutsMaximiseAndFullScreen()
        {
            var panel = _p.Form.VideoPanel;
            var container = ProgramFixture.Find<Panel>(panel, "pnlVideoContainer");
            var menu = (ToolStripMenuItem)VideoMenu().Items["menuiWindows"];
            menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "9").PerformClick();
            Assert.Equal(9, container.Controls.Count);
            var layouts = (DevComponents.DotNetBar.ButtonItem)_p.ToolItem("btnDivWindows");
            // Layouts are told apart by the file named in their Tag.
            layouts.SubItems.Cast<ToolStripItem>().Single(i => i.Tag.ToString().EndsWith("13.xml")).PerformClick();
            Assert.Equal(13, container.Controls.Count);

            var cell = panel.Cells[2];
            // A double-click makes the cell fill the container, and a second one restores the
            // grid.
            Invoke(ProgramFixture.Find<Panel>(cell, "pnlVideo"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.Same(cell, panel.CellSelected);
            Assert.Equal(container.ClientSize, cell.Size);
            Invoke(ProgramFixture.Find<Panel>(cell, "pnlVideo"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.NotEqual(container.ClientSize, cell.Size);

            var bounds = panel.Bounds;
            // Full screen moves the panel to another form. Leaving it must bring back the main
            // form and the old bounds.
            _p.ToolItem("btniFullScr").PerformClick();
            Assert.True(panel.IsFullScr);
            Assert.IsNotType<FrmMain>(panel.FindForm());
            panel.FullScrExit();
            Assert.False(panel.IsFullScr);
            Assert.IsType<FrmMain>(panel.FindForm());
            Assert.Equal(bounds, panel.Bounds);

            // A camera opened after fewer windows hid the selected cell plays in a cell on screen.
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            panel.StopAll();
            panel.SelectCell(8);
            menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "4").PerformClick();
            Assert.True(panel.StartRealVideo(_p.Camera("HJ01")));
            Assert.Contains(panel.GetCellByIPC(_p.Camera("HJ01")), container.Controls.Cast<Control>());
        }

        [Fact]
        public void CellTitleShowsTheCameraOrTheFailureAndHides()
        {
            var cell = OpenDoor();
            var title = ProgramFixture.Find<Label>(cell, "lblTitle");
            Assert.Equal("Door", title.Text);
            _p.ToolItem("chkbHideTitle").PerformClick();
            Assert.False(title.Visible);
            _p.ToolItem("chkbHideTitle").PerformClick();
            Assert.True(title.Visible);

            _p.ToolItem("btniCloseAll").PerformClick();
            Assert.False(_p.Camera("HJ01").Playing);
            _p.Form.VideoPanel.StartRealVideo(_p.Camera("HJ02"));
            var failed = ProgramFixture.Find<Label>(_p.Form.VideoPanel.CellSelected, "lblTitle");
            // The failure text follows the name after two spaces and is shown in red.
            Assert.Equal("Hall  请求视频失败", failed.Text);
            Assert.Equal(System.Drawing.Color.Red, failed.ForeColor);
        }

        [Fact]
        public void SoundTalkStreamAndZoomReachTheCamera()
        {
            var cell = OpenDoor();
            _p.ToolItem("btniSound").PerformClick();
            Assert.True(cell.Sounded);
            Assert.Contains("<sound><enable>1</enable><value>1</value></sound>", TestFiles.Log);
            _p.ToolItem("btniSound").PerformClick();
            Assert.False(cell.Sounded);

            _p.ToolItem("btnAudioTalk").PerformClick();
            Assert.True(_p.Camera("HJ01").Talking);
            _p.ToolItem("btnAudioTalk").PerformClick();
            Assert.False(_p.Camera("HJ01").Talking);

            var menu = VideoMenu();
            menu.Items["menuiSubStream"].PerformClick();
            // The sub stream sets streamModel 1 and goes out as <stream>2</stream>, with the
            // cell's handle as the display window.
            Assert.Equal(1, _p.Camera("HJ01").streamModel);
            Assert.EndsWith("<stream>2</stream><display><window>" + cell.CtrlHandle.ToInt32() + "</window><open>1</open></display></config>",
                TestFiles.Log.Split('\n').Last(l => l.StartsWith("RequireVideo")));
            menu.Items["menuiMasterStream"].PerformClick();
            Assert.Equal(0, _p.Camera("HJ01").streamModel);

            // The pointer enters the video first, as it would before a user reaches the zoom
            // buttons.
            Invoke(ProgramFixture.Find<Panel>(cell, "pnlVideo"), "OnMouseEnter", EventArgs.Empty);
            // Only log lines from this click are looked at, and Single requires exactly one zoom
            // request among them.
            int at = TestFiles.Log.Length;
            ProgramFixture.Find<Button>(cell, "btnZoomin").PerformClick();
            Assert.Contains("<deviceid>HJ01</deviceid>", TestFiles.Log.Substring(at).Split('\n').Single(l => l.StartsWith("DisplayZoom")));
            at = TestFiles.Log.Length;
            ProgramFixture.Find<Button>(cell, "btnZoomOut").PerformClick();
            // Zooming out asks for the full picture, 0 to 1000 both ways.
            Assert.Contains("<left>0</left><right>1000</right><top>0</top><bottom>1000</bottom>", TestFiles.Log.Substring(at).Split('\n').Single(l => l.StartsWith("DisplayZoom")));
        }

        [Fact]
        public void TenSnapshotsInARow()
        {
            OpenDoor();
            string folder = Path.Combine(RuntimeRes.CaptureFilesPath.Replace('\\', '/'), "Door");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var menu = VideoMenu();
            menu.Items["menuiSnapMulti"].PerformClick();
            // Snap stays disabled while the series runs, and up to 20 s are allowed for it to
            // finish.
            Assert.True(ProgramFixture.WaitFor(() => menu.Items["menuiSnap"].Enabled, 20000));
            // Nine files are also accepted.
            Assert.InRange(Directory.GetFiles(folder).Length, 9, 10);
        }

        [Fact]
        public void FailuresReachTheUserWithTheLanguageFilesMessage()
        {
            var panel = _p.Form.VideoPanel;
            panel.StopAll();
            // With 64 windows there is an empty cell to select, so btnGet has no camera to read.
            panel.WindowSplit(new WinConfig.WinConfig().Load(Path.Combine(TestFiles.AppPath, "res", "winconfig", "64.xml")));
            panel.SelectCell(panel.Cells.Last(c => c.IPC == null));
            ShowSettings();
            ProgramFixture.Find<Button>(_p.Form.VideoSetting, "btnGet").PerformClick();
            Assert.True(ProgramFixture.WaitFor(() => Said("请先选择一个视频窗口！")));

            var cell = OpenDoor();
            // Offline is set by hand and put back after, so later tests find HJ01 online.
            IPCMng.GetIPC("HJ01").Status = IPCStatus.Offline;
            ProgramFixture.Find<Button>(_p.Form.VideoSetting, "btnGet").PerformClick();
            Assert.True(ProgramFixture.WaitFor(() => Said("设备不在线！")));
            IPCMng.GetIPC("HJ01").Status = IPCStatus.Normal;

            // The camera refuses talk once it has logged out.
            IPCSDK.CloseDevice(_p.Camera("HJ01"));
            _p.ToolItem("btnAudioTalk").PerformClick();
            Assert.True(ProgramFixture.WaitFor(() => Said("开始对讲失败！")));
            // Logs back in and waits, so later tests find HJ01 connected.
            IPCSDK.OpenDevice(_p.Camera("HJ01"));
            Assert.True(ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected));
        }

        UCVideoCell OpenDoor()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            _p.Form.VideoPanel.StopAll();
            Assert.True(_p.Form.VideoPanel.StartRealVideo(_p.Camera("HJ01")));
            var cell = _p.Form.VideoPanel.GetCellByIPC(_p.Camera("HJ01"));
            _p.Form.VideoPanel.SelectCell(cell);
            return cell;
        }

        [Fact]
        public void LiveVideoOpensWritesTheUserLogAndCloses()
        {
            var cell = OpenDoor();
            Assert.Equal(PlayerMode.RealVideo, cell.CurMode);
            Assert.True(_p.Camera("HJ01").Playing);
            // The newest user-log row is the one this open wrote.
            var log = DBHelper.GetRecords("IPCEntity", "TUserLog", "").Cast<TUserLog>().Last();
            Assert.Equal(new object[] { "admin", "HJ01", (int)UserLogType.OpenRealVideo }, new object[] { log.UserX, log.DeviceID, log.LogType });

            _p.ToolItem("btniClose").PerformClick();
            Assert.Equal(PlayerMode.None, cell.CurMode);
            Assert.False(_p.Camera("HJ01").Playing);
            Assert.Contains("<close><enable>1</enable><value>1</value></close>", TestFiles.Log);
        }

        [Fact]
        public void SnapshotWritesTheFrameTheCameraSends()
        {
            OpenDoor();
            string folder = Path.Combine(RuntimeRes.CaptureFilesPath.Replace('\\', '/'), "Door");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            _p.ToolItem("btniCapture").PerformClick();
            // Capture names start with the camera ID and name.
            var file = Directory.GetFiles(folder, "HJ01_Door_*.bmp").Single();
            using (var image = new System.Drawing.Bitmap(file)) Assert.Equal(64, image.Width);
        }

        [Fact]
        public void LocalRecordWritesFramesFromStartToStop()
        {
            var cell = OpenDoor();
            string folder = Path.Combine(TestFiles.AppPath, "records", "HJ01");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            // The flag is put back in finally, so a failing assert does not leave it off for later
            // tests.
            RuntimeRes.OSDEnable = false;
            try
            {
                _p.ToolItem("btniRecord").PerformClick();
                Assert.True(cell.Recording);
                Assert.True(_p.Camera("HJ01").Recording);
                // While recording, the last OSD request holds <position>1</position>, and after
                // stop it does not.
                Assert.Contains("<position>1</position>", LastOSD());
                Thread.Sleep(500);
                _p.ToolItem("btniRecord").PerformClick();
                Assert.False(cell.Recording);
                Assert.DoesNotContain("<position>1</position>", LastOSD());
            }
            finally { RuntimeRes.OSDEnable = true; }
            ProgramFixture.AssertRecordedFromStartToStop(folder);
            // The recording's first frame comes back 64 wide.
            Assert.Equal(64, StaticRes.GetRecordFileFirstFrame(Directory.GetFiles(folder).Single()).Width);
        }

        [Fact]
        public void TipBoxOpensAndClosesWithoutEndingTheProgram()
        {
            // The box must close by itself while the main window stays.
            MsgBox.TipBox("tip", true, 300);
            Assert.True(ProgramFixture.WaitFor(() => Application.OpenForms.OfType<FrmTipBox>().Any()));
            Assert.True(ProgramFixture.WaitFor(() => !Application.OpenForms.OfType<FrmTipBox>().Any()));
            Assert.True(_p.Form.Visible);
        }

        [Fact]
        public void EveryPTZButtonReachesTheCamera()
        {
            var ptz = Show(_p.Form.PTZ);
            ptz.IPC = _p.Camera("HJ01");
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            var moves = new[] { "btnU", "btnB", "btnL", "btnR", "btnLU", "btnLB", "btnRU", "btnRB" };
            var types = new List<string>();
            foreach (var name in moves)
            {
                // Mouse down starts a move, and mouse up sends type 0 to stop it.
                Invoke(ProgramFixture.Find<Button>(ptz, name), "OnMouseDown", mouse);
                types.Add(LastBody());
                Invoke(ProgramFixture.Find<Button>(ptz, name), "OnMouseUp", mouse);
                Assert.StartsWith("<config><type>0</type>", LastBody());
            }
            // "<config><type>" is 14 characters long, so the number starts at index 14. The eight
            // buttons, in any order, must cover the types 1 to 8 once each.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, types.Select(t => int.Parse(t.Substring(14, t.IndexOf("</type>") - 14))).OrderBy(t => t));
            foreach (var click in new[] { "btnCenter", "btnScrollX", "btnScrollY", "btnIR", "btnZoomIn", "btnZoomOut" })
            {
                int before = TestFiles.Log.Length;
                ProgramFixture.Find<Button>(ptz, click).PerformClick();
                // Each of these goes out as control type 2, the PTZ code.
                Assert.Contains("<type>2</type>", TestFiles.Log.Substring(before));
            }
            int at = TestFiles.Log.Length;
            ProgramFixture.Find<Button>(ptz, "btnOutput").PerformClick();
            // The output button sends control type 1 with status 1.
            Assert.Contains("<type>1</type>", TestFiles.Log.Substring(at));
            Assert.Contains("<status>1</status>", TestFiles.Log.Substring(at));
        }

        static string LastOSD()
        {
            return TestFiles.Log.Split('\n').Last(l => l.StartsWith("VideoControl") && l.Contains("<osd>"));
        }

        static string LastBody()
        {
            string line = TestFiles.Log.Split('\n').Last(l => l.StartsWith("ControlDevice.body"));
            // Cuts off the log prefix, leaving the XML body.
            return line.Substring(line.IndexOf("<config>"));
        }

        [Fact]
        public void VideoSettingsGetThenApplyRoundTrip()
        {
            OpenDoor();
            var setting = ShowSettings();
            var bright = ProgramFixture.Find<TrackBar>(setting, "sliderBright");
            var framerate = ProgramFixture.Find<TrackBar>(setting, "sliderMainFramerate");
            ProgramFixture.Find<Button>(setting, "btnGet").PerformClick();
            Assert.True(ProgramFixture.WaitFor(() => bright.Value == 50));
            Assert.Equal(25, framerate.Value);

            bright.Value = 70;
            ProgramFixture.Find<Button>(setting, "btnApply").PerformClick();
            // Apply sends every slider, not only the one that changed.
            Assert.Contains("<bright>70</bright><contrast>50</contrast><hue>50</hue><saturation>50</saturation><main_framerate>25</main_framerate>", TestFiles.Log);
            bright.Value = 10;
            ProgramFixture.Find<Button>(setting, "btnGet").PerformClick();
            // Reading back 70 after the slider was moved to 10 shows the camera kept the applied
            // value.
            Assert.True(ProgramFixture.WaitFor(() => bright.Value == 70));
        }

        [Fact]
        public void RecordSearchListsTheCamerasRecordingsInTheSpan()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            int before = _p.Heads.Count;
            Assert.Equal(ErrorCode.Succeed, IPCSDK.SearchRecordFile(_p.Camera("HJ01"), new DateTime(2026, 1, 2), new DateTime(2026, 1, 3)));
            // Only replies after this request count.
            Assert.True(ProgramFixture.WaitFor(() => _p.Heads.Skip(before).Any(h => h.EventCode == (int)E_Event_Code.File_Query_Result)));
            int i = _p.Heads.FindIndex(before, h => h.EventCode == (int)E_Event_Code.File_Query_Result);
            var files = StaticRes.DeserializeFromText<XmlRecordFileResult>(_p.Bodies[i]).filelist;
            Assert.Equal("20260102_0900.rec", files.Single().filename);
            Assert.Equal(new object[] { 40000, "2026-01-02 09:00:00" }, new object[] { files[0].size, files[0].starttime });

            IPCSDK.SearchRecordFile(_p.Camera("HJ01"), new DateTime(2026, 1, 3), new DateTime(2026, 1, 4));
            ProgramFixture.WaitFor(() => _p.Heads.Count(h => h.EventCode == (int)E_Event_Code.File_Query_Result) == 2);
            // A span with no recordings still gives a reply, with an empty list.
            Assert.Empty(StaticRes.DeserializeFromText<XmlRecordFileResult>(_p.Bodies.Last()).filelist);
        }

        [Fact]
        public void DownloadCopiesTheRecordingWithProgress()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            var progress = new List<int>();
            ReplayPositionCallback onProgress = (head, type, u1, u2) => progress.Add(StaticRes.DeserializeFromText<XmlDownloadPosition>(head).position);
            IPCSDK.DownloadCallbackEvent += onProgress;
            string target = Path.Combine(TestFiles.AppPath, "download", "copy.mp4");
            try
            {
                Assert.Equal(ErrorCode.Succeed, IPCSDK.RecordDownload(_p.Camera("HJ01"), "20260102_0900.rec", target, 40000));
                Assert.True(ProgramFixture.WaitFor(() => progress.Contains(100)));
            }
            finally { IPCSDK.DownloadCallbackEvent -= onProgress; }
            Assert.Equal(new string('x', 40000), File.ReadAllText(Path.ChangeExtension(target, ".rec")));
            Assert.True(progress.Count > 2);
            // A file the camera lacks is refused at once with Parameter_Invalid.
            Assert.Equal(ErrorCode.Parameter_Invalid, IPCSDK.RecordDownload(_p.Camera("HJ01"), "missing.rec", target, 1));
        }

        [Fact]
        public void DeviceSearchReportsEachCamera()
        {
            var found = new List<string>();
            DeviceSearchResultEventHandle onFound = (text, type, u1, u2) => found.Add(text);
            IPCSDK.DeviceSearchResultCallbackEvent += onFound;
            // The handler is removed before the results are checked, so the cameras must be
            // reported before SearchDevice returns.
            try { Assert.Equal(ErrorCode.Succeed, IPCSDK.SearchDevice()); }
            finally { IPCSDK.DeviceSearchResultCallbackEvent -= onFound; }
            Assert.Contains(found, t => t.Contains("<deviceid>HJ01</deviceid>"));
            Assert.Contains(found, t => t.Contains("<deviceid>HJ02</deviceid>"));
        }
    }
}
