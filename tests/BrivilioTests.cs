using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IPCCommon;
using IPCCommon.CoreObj;
using IPCDriver;
using IPCDriver.Xml;
using IPCDriver.XmlDevCfg;
using Xunit;
using StaticRes = IPCCommon.StaticRes;
using Utils = IPCCommon.Utils;

namespace IPCTests
{
    /// <summary>
    /// The second driver through IPCSDK as the program joins it, against the Brivilio stand-ins:
    /// BV01 (right account, a 1 MiB recording) and BV02 (wrong password).
    /// </summary>
    [Collection("program")]
    public class BrivilioTests
    {
        private readonly ProgramFixture _p;
        public BrivilioTests(ProgramFixture p) { _p = p; }

        /// <summary>
        /// BV01 is fetched from the fixture on every use rather than kept in a field.
        /// </summary>
        IPC Back { get { return _p.Camera("BV01"); } }

        UCVideoCell OpenBack()
        {
            // WaitFor's result is asserted, so a camera that never connects fails here rather than
            // at the video start.
            Assert.True(ProgramFixture.WaitFor(() => Back.Connected));
            // Stopping every cell first leaves BV01's video as the only one the later toolbar
            // clicks can act on.
            _p.Form.VideoPanel.StopAll();
            Assert.True(_p.Form.VideoPanel.StartRealVideo(Back));
            var cell = _p.Form.VideoPanel.GetCellByIPC(Back);
            _p.Form.VideoPanel.SelectCell(cell);
            return cell;
        }

        [Fact]
        public void LoginGoesToTheBrivilioDriverAndReportsOnline()
        {
            // The id prefix picks the driver: BV matches the BV key that the test Initialize.xml
            // gives company 3.
            Assert.Equal(IPCProvider.Brivilio, Utils.GetDeviceType("BV01"));
            Assert.True(ProgramFixture.WaitFor(() => Back.Status == IPCStatus.Normal));
            // BV02 is the wrong-password camera, so the events collected by the fixture must hold
            // its Device_Password_Invalid head, and it must never connect.
            Assert.True(ProgramFixture.WaitFor(() => _p.Heads.Any(h => h.deviceid == "BV02" && h.EventCode == (int)E_Event_Code.Device_Password_Invalid)));
            Assert.False(_p.Camera("BV02").Connected);
        }

        [Fact]
        public void LiveVideoCapturesTheFrameShownAndCloses()
        {
            var cell = OpenBack();
            // Gives the live video half a second to show frames before the capture is taken.
            Thread.Sleep(500);
            string folder = Path.Combine(RuntimeRes.CaptureFilesPath.Replace('\\', '/'), "Back");
            // Clearing the capture folder first makes Single find just the file that this click
            // writes.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            _p.ToolItem("btniCapture").PerformClick();
            // Bitmap keeps its file open until it is disposed, so it is wrapped in a using block.
            using (var image = new System.Drawing.Bitmap(Directory.GetFiles(folder).Single())) Assert.Equal(48, image.Height);
            _p.ToolItem("btniClose").PerformClick();
            Assert.Equal(PlayerMode.None, cell.CurMode);
        }

        [Fact]
        public void SoundAndTalkReachTheCamera()
        {
            var cell = OpenBack();
            _p.ToolItem("btniSound").PerformClick();
            Assert.True(cell.Sounded);
            Assert.Contains("audio BV01 1", TestFiles.CameraLog);
            _p.ToolItem("btniSound").PerformClick();
            Assert.False(cell.Sounded);
            _p.ToolItem("btnAudioTalk").PerformClick();
            Assert.True(Back.Talking);
            // Unlike the audio line above, which is checked at once, the talk line is polled with
            // WaitFor.
            Assert.True(ProgramFixture.WaitFor(() => TestFiles.CameraLog.Contains("talk BV01")));
            _p.ToolItem("btnAudioTalk").PerformClick();
            Assert.False(Back.Talking);
        }

        [Fact]
        public void LocalRecordWritesTheFramesFromStartToStop()
        {
            OpenBack();
            string folder = Path.Combine(TestFiles.AppPath, "records", "BV01");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            _p.ToolItem("btniRecord").PerformClick();
            Thread.Sleep(700);
            _p.ToolItem("btniRecord").PerformClick();
            ProgramFixture.AssertRecordedFromStartToStop(folder);
        }

        [Fact]
        public void PTZMovesAndZoomReachTheCamera()
        {
            var cell = OpenBack();
            // Together, the Up and Stop calls must leave the log ending in the three lines checked
            // below.
            IPCSDK.PTZOperate(Back, PTZActionType.Up, 0, 0);
            IPCSDK.PTZOperate(Back, PTZActionType.Stop, 0, 0);
            Assert.EndsWith("ptz BV01 0\nptz BV01 254\nptz BV01 1\n", TestFiles.CameraLog);
            // Preset 2 is stored and then recalled, and the log must end with one line for each
            // call.
            IPCSDK.PTZOperate(Back, PTZActionType.PreSet, 2, 0);
            IPCSDK.PTZOperate(Back, PTZActionType.MoveToPrePos, 2, 0);
            Assert.EndsWith("ptz BV01 32\nptz BV01 33\n", TestFiles.CameraLog);

            var zoom = new DisplayZoom { deviceid = "BV01" };
            zoom.display.left = 250; zoom.display.right = 750; zoom.display.top = 0; zoom.display.bottom = 1000;
            zoom.display.Width = 400; zoom.display.Height = 300;
            Assert.Equal(ErrorCode.Succeed, IPCSDK.DisplayZoom(zoom));
            // The expected coordinates match the rectangle read as thousandths of the 400 by 300
            // window: left 250 × 400 / 1000 = 100, right 750 × 400 / 1000 = 300, top 0, bottom
            // 1000 × 300 / 1000 = 300.
            Assert.EndsWith(" 100 300 0 300\n", TestFiles.CameraLog);
        }

        [Fact]
        public void ParametersSetAreReadBackForEveryType()
        {
            Assert.True(ProgramFixture.WaitFor(() => Back.Connected));
            var alarm = new XmlAlarm();
            alarm.motion.sensitivity = 7;
            var record = new XmlRecord { time = 15 };
            // Each case gives a parameter type, the XML written with Set_Parameter, and a fragment
            // that must appear in the XML read back for that type.
            var cases = new[]
            {
                Tuple.Create(DeviceConfigType.Net, "<config><address>127.0.0.2</address><port>81</port></config>", "<port>81</port>"),
                Tuple.Create(DeviceConfigType.User, "<config><userlist><user><name>a</name><password>1</password></user>" +
                    "<user><name>b</name><password>2</password></user><user><name>c</name><password>3</password></user></userlist></config>", "<name>b</name>"),
                Tuple.Create(DeviceConfigType.DDNS, "<config><type>2</type><host>cam.example</host><proxy><host>p</host><port>9</port></proxy></config>", "<host>cam.example</host>"),
                Tuple.Create(DeviceConfigType.FTP, "<config><host>ftp.example</host><port>21</port><dir>/up</dir></config>", "<dir>/up</dir>"),
                Tuple.Create(DeviceConfigType.Mail, "<config><host>smtp.example</host><port>25</port><receiverlist><receiver><address>r@example</address></receiver></receiverlist></config>", "<address>r@example</address>"),
                Tuple.Create(DeviceConfigType.PTZ, "<config><led>1</led></config>", "<led>1</led>"),
                Tuple.Create(DeviceConfigType.WIFI, "<config><enable>1</enable><ssid>cam-net</ssid><wep /></config>", "<ssid>cam-net</ssid>"),
                Tuple.Create(DeviceConfigType.DateTime, "<config><now>2026-01-02 10:00:00</now><zone>8</zone><ntp><enable>1</enable><host>ntp.example</host></ntp></config>", "<now>2026-01-02 10:00:00</now>"),
                Tuple.Create(DeviceConfigType.Alarm, alarm.GetXmlText(), "<sensitivity>7</sensitivity>"),
                Tuple.Create(DeviceConfigType.RecordSchedule, record.GetXmlText(), "<time>15</time>"),
            };
            foreach (var c in cases)
            {
                Assert.Equal(ErrorCode.Succeed, IPCSDK.ControlDevice(Back, DeviceControlType.E_DeviceControl_Code_Set_Parameter, c.Item1, c.Item2));
                Assert.Contains(c.Item3, Get(c.Item1));
            }
            // DeviceStatus is only read, and its reply must name the camera.
            Assert.Contains("<id>BV01</id>", Get(DeviceConfigType.DeviceStatus));
        }

        string Get(DeviceConfigType type)
        {
            // Counting the heads first means only replies that arrive after this request are
            // searched, so an earlier Config_Get of the same type cannot satisfy the wait.
            int before = _p.Heads.Count;
            IPCSDK.ControlDevice(Back, DeviceControlType.E_DeviceControl_Code_Get_Parameter, type, "");
            Func<int> reply = () => _p.Heads.FindIndex(before, h => h.deviceid == "BV01" && h.EventCode == (int)E_Event_Code.Config_Get && h.data.type == (int)type);
            Assert.True(ProgramFixture.WaitFor(() => reply() >= 0), type.ToString());
            // The index found in Heads is used to read Bodies, so the two lists are taken to run
            // in step, with one body per head.
            return _p.Bodies[reply()];
        }

        [Fact]
        public void RecordSearchFindsTheRecordingThatReplaysAndDownloads()
        {
            Assert.True(ProgramFixture.WaitFor(() => Back.Connected));
            // As in Get, only heads added after the search request are looked at.
            int before = _p.Heads.Count;
            IPCSDK.SearchRecordFile(Back, new DateTime(2026, 1, 2), new DateTime(2026, 1, 3));
            Func<int> found = () => _p.Heads.FindIndex(before, h => h.deviceid == "BV01" && h.EventCode == (int)E_Event_Code.File_Query_Result);
            Assert.True(ProgramFixture.WaitFor(() => found() >= 0));
            var file = StaticRes.DeserializeFromText<XmlRecordFileResult>(_p.Bodies[found()]).filelist.Single();
            // 1 << 20 is the 1,048,576-byte file that TestFiles writes for BV01, and the start
            // time is the last-write time it sets on that file.
            Assert.Equal(new object[] { "20260102_1000.rec", 1 << 20, "2026-01-02 10:00:00" }, new object[] { file.filename, file.size, file.starttime });

            var progress = new List<int>();
            ReplayPositionCallback onReplay = (head, type, u1, u2) => progress.Add(StaticRes.DeserializeFromText<XmlReplayProgress>(head).position);
            IPCSDK.ReplayCallbackEvent += onReplay;
            try
            {
                // The replay size is in megabytes.
                Assert.True(_p.Form.VideoPanel.StartPlayback(Back, new RecordFile { filename = file.filename, size = 1 }));
                // Positions are collected until one reaches 100, with 8000 ms allowed; the failure
                // message lists them, so a stall shows where the replay stopped.
                Assert.True(ProgramFixture.WaitFor(() => progress.Any(p => p >= 100), 8000), "replay " + string.Join(",", progress));
            }
            finally { IPCSDK.ReplayCallbackEvent -= onReplay; }
            // More than two distinct positions shows that progress was reported along the way, not
            // only at the start and the end.
            Assert.True(progress.Distinct().Count() > 2);
            IPCSDK.ReplayStop(Back);

            var downloaded = new List<int>();
            ReplayPositionCallback onDownload = (head, type, u1, u2) => downloaded.Add(StaticRes.DeserializeFromText<XmlReplayProgress>(head).position);
            IPCSDK.DownloadCallbackEvent += onDownload;
            string target = Path.Combine(TestFiles.AppPath, "download", "back.mp4");
            // Deleting the target first stops a file left by an earlier run from passing the
            // existence and length check.
            File.Delete(target);
            try
            {
                IPCSDK.RecordDownload(Back, file.filename, target, file.size);
                // The download counts as done only when the file has its full size and the
                // driver's download list for BV01 is empty.
                Assert.True(ProgramFixture.WaitFor(() => File.Exists(target) && new FileInfo(target).Length == file.size
                    && !IPCDriver.brivilio.DownloadDataPool.GetDownloadList("BV01").Any(), 10000), "download " + string.Join(",", downloaded) + " " + (File.Exists(target) ? new FileInfo(target).Length : -1));
            }
            finally { IPCSDK.DownloadCallbackEvent -= onDownload; }
            Assert.Equal(File.ReadAllBytes(Path.Combine(TestFiles.AppPath, "cameras", "BV01", file.filename)), File.ReadAllBytes(target));
            Assert.NotEmpty(downloaded);
        }
    }
}
