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

        public ProgramFixture()
        {
            TestFiles.NewDatabase();
            TestFiles.Sql("insert into TIPCGroup values (1, -1, 'Floor');" +
                "insert into TIPC (Uid, Namex, UserName, Pwd, GroupID) values ('HJ01', 'Door', 'admin', 'admin', 1)," +
                "('HJ02', 'Hall', 'admin', 'admin', -1), ('HJ03', 'Gone', 'admin', 'admin', -1);" +
                "insert into TUser values ('admin', 0);");
            Program.Start();
            IPCCommon.Events.IPCCallback += (head, ipc, body, type, u1, u2) => { Heads.Add(head); Bodies.Add(body); };
            Form = new FrmMain();
            Form.Show();
        }

        public IPC Camera(string id) { return IPCMng.GetIPC(id); }

        /// <summary>Runs the message loop until the condition holds.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            for (int waited = 0; !condition() && waited < ms; waited += 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        public T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public ToolStripItem ToolItem(string name)
        {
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
            Assert.True(ProgramFixture.WaitFor(() => _p.Heads.Count(h => h.EventCode != (int)E_Event_Code.Config_Get) >= 3));
            Assert.Equal(IPCStatus.Normal, _p.Camera("HJ01").Status);
            Assert.Equal(IPCStatus.Offline, _p.Camera("HJ02").Status);
            Assert.Contains(_p.Heads, h => h.deviceid == "HJ02" && h.EventCode == (int)E_Event_Code.Device_Password_Invalid);
            Assert.Contains(_p.Heads, h => h.deviceid == "HJ03" && h.EventCode == (int)E_Event_Code.Device_ID_Error);
            var tree = _p.Find<TreeView>(_p.Form.IPCTree, "advTreeIPC");
            Assert.Equal("Door", tree.Nodes[0].Nodes[0].Text);
            Assert.Equal(new[] { "Hall", "Gone" }, tree.Nodes.Cast<TreeNode>().Skip(1).Select(n => n.Text));
        }

        UCVideoCell OpenDoor()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            _p.Form.VideoPanel.StopAll();
            Assert.True(_p.Form.VideoPanel.StartRealVideo(_p.Camera("HJ01")));
            var cell = _p.Form.VideoPanel.GetCellByIPC(_p.Camera("HJ01"));
            _p.Form.VideoPanel.SelecteCell(cell);
            return cell;
        }

        [Fact]
        public void LiveVideoOpensWritesTheUserLogAndCloses()
        {
            var cell = OpenDoor();
            Assert.Equal(PlayerMode.RealVideo, cell.CurMode);
            Assert.True(_p.Camera("HJ01").Playing);
            var log = DBHelper.GetRecords("IPCEntity", "TUserLog", "").Cast<TUserLog>().Last();
            Assert.Equal(new object[] { "admin", "HJ01", (int)UserLogType.OpenRealVideo }, new object[] { log.UserX, log.DeviceID, log.LogType });

            _p.ToolItem("btniClose").PerformClick();
            Assert.Equal(PlayerMode.None, cell.CurMode);
            Assert.False(_p.Camera("HJ01").Playing);
            Assert.Contains("<close><enable>1</enable><value>1</value></close>", TestFiles.Log);

            // The camera with the wrong password is refused.
            Assert.False(_p.Form.VideoPanel.StartRealVideo(_p.Camera("HJ02")));
        }

        [Fact]
        public void SnapshotWritesTheFrameTheCameraSends()
        {
            OpenDoor();
            string folder = Path.Combine(RuntimeRes.CaptureFilesPath.Replace('\\', '/'), "Door");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            _p.ToolItem("btniCapture").PerformClick();
            var file = Directory.GetFiles(folder, "HJ01_Door_*.bmp").Single();
            using (var image = new System.Drawing.Bitmap(file)) Assert.Equal(64, image.Width);
        }

        [Fact]
        public void LocalRecordWritesFramesFromStartToStop()
        {
            var cell = OpenDoor();
            string folder = Path.Combine(TestFiles.AppPath, "records", "HJ01");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            _p.ToolItem("btniRecord").PerformClick();
            Assert.True(cell.Recording);
            Assert.True(_p.Camera("HJ01").Recording);
            Thread.Sleep(500);
            _p.ToolItem("btniRecord").PerformClick();
            Assert.False(cell.Recording);
            long size = new FileInfo(Directory.GetFiles(folder).Single()).Length;
            Thread.Sleep(400);
            Assert.Equal(size, new FileInfo(Directory.GetFiles(folder).Single()).Length);
            Assert.True(size >= 2 * 9270 && size % 9270 == 0);
        }

        [Fact]
        public void PTZButtonMovesWhileHeldAndStopsOnRelease()
        {
            _p.Form.PTZ.IPC = _p.Camera("HJ01");
            var button = _p.Find<Button>(_p.Form.PTZ, "btnLU");
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { mouse });
            Assert.EndsWith("ControlDevice.body <?xml version=\"1.0\" encoding=\"utf-8\"?><config><type>5</type><x>0</x><y>0</y><channel>0</channel><preset>0</preset></config>\n", TestFiles.Log);
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(button, new object[] { mouse });
            Assert.EndsWith("<config><type>0</type><x>0</x><y>0</y><channel>0</channel><preset>0</preset></config>\n", TestFiles.Log);
            Assert.Contains("<deviceid>HJ01</deviceid><type>2</type>", TestFiles.Log);
        }

        [Fact]
        public void VideoSettingsGetThenApplyRoundTrip()
        {
            OpenDoor();
            var setting = _p.Form.VideoSetting;
            ((TabControl)setting.Parent.Parent).SelectedTab = (TabPage)setting.Parent;
            var bright = _p.Find<TrackBar>(setting, "sliderBright");
            var framerate = _p.Find<TrackBar>(setting, "sliderMainFramerate");
            _p.Find<Button>(setting, "btnGet").PerformClick();
            Assert.True(ProgramFixture.WaitFor(() => bright.Value == 50));
            Assert.Equal(25, framerate.Value);

            bright.Value = 70;
            _p.Find<Button>(setting, "btnApply").PerformClick();
            Assert.Contains("<bright>70</bright><contrast>50</contrast><hue>50</hue><saturation>50</saturation><main_framerate>25</main_framerate>", TestFiles.Log);
            bright.Value = 10;
            _p.Find<Button>(setting, "btnGet").PerformClick();
            Assert.True(ProgramFixture.WaitFor(() => bright.Value == 70));
        }

        [Fact]
        public void RecordSearchListsTheCamerasRecordingsInTheSpan()
        {
            ProgramFixture.WaitFor(() => _p.Camera("HJ01").Connected);
            int before = _p.Heads.Count;
            Assert.Equal(ErrorCode.Succeed, IPCSDK.SearchRecordFile(_p.Camera("HJ01"), new DateTime(2026, 1, 2), new DateTime(2026, 1, 3)));
            Assert.True(ProgramFixture.WaitFor(() => _p.Heads.Skip(before).Any(h => h.EventCode == (int)E_Event_Code.File_Query_Result)));
            int i = _p.Heads.FindIndex(before, h => h.EventCode == (int)E_Event_Code.File_Query_Result);
            var files = StaticRes.DeserializeFromText<XmlRecordFileResult>(_p.Bodies[i]).filelist;
            Assert.Equal("20260102_0900.rec", files.Single().filename);
            Assert.Equal(new object[] { 40000, "2026-01-02 09:00:00" }, new object[] { files[0].size, files[0].starttime });

            IPCSDK.SearchRecordFile(_p.Camera("HJ01"), new DateTime(2026, 1, 3), new DateTime(2026, 1, 4));
            ProgramFixture.WaitFor(() => _p.Heads.Count(h => h.EventCode == (int)E_Event_Code.File_Query_Result) == 2);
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
            Assert.Equal(ErrorCode.Parameter_Invalid, IPCSDK.RecordDownload(_p.Camera("HJ01"), "missing.rec", target, 1));
        }

        [Fact]
        public void DeviceSearchReportsEachCamera()
        {
            var found = new List<string>();
            DeviceSearchResultEventHandle onFound = (text, type, u1, u2) => found.Add(text);
            IPCSDK.DeviceSearchResultCallbackEvent += onFound;
            try { Assert.Equal(ErrorCode.Succeed, IPCSDK.SearchDevice()); }
            finally { IPCSDK.DeviceSearchResultCallbackEvent -= onFound; }
            Assert.Contains(found, t => t.Contains("<deviceid>HJ01</deviceid>"));
            Assert.Contains(found, t => t.Contains("<deviceid>HJ02</deviceid>"));
        }
    }
}
