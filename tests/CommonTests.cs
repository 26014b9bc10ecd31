/*
 * Exercises the client's own classes without the camera fixture. UCReportWork pages and
 * UCVideoPanel are built on plain forms. Modal dialogs are answered by a WinForms Timer that polls
 * Application.OpenForms for the FrmBox and acts on it from inside the dialog's message loop. The
 * static constructor gives the class a new database file before its first test, and the database
 * tests each make another one of their own. The language and LocalConfig tests set their
 * process-wide state back before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IPCCommon;
using IPCCommon.Localization;
using IPCDriver;
using IPCEntity;
using IPCReports;
using NPOI.HSSF.UserModel;
using Raltebex.DBInterface;
using Xunit;
using StaticRes = IPCCommon.StaticRes;
using Utils = IPCCommon.Utils;

namespace IPCTests
{
    /// <summary>
    /// The client's shared logic through its own classes: languages, layouts, dialogs, settings,
    /// the database and the user-log report.
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Runs once, before any test of this class reaches DBHelper, so the class starts on a
        /// database file of its own.
        /// </summary>
        static CommonTests() { TestFiles.NewDatabase(); }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return ProgramFixture.Find<T>(parent, name);
        }

        [Fact]
        public void ChangeLanguageSwitchesTheStringsOfALiveControl()
        {
            var page = new UCReportWork();
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                var list = Find<ListView>(page, "lvLog");
                var types = Find<ComboBox>(page, "cbLogType");
                // The first checks use the CHS strings, which the ENG file made by TestFiles
                // replaces.
                Assert.Equal("用户", list.Columns[0].Text);
                Assert.Equal(new[] { "全部", "登录", "退出", "打开实时视频" }, types.Items.Cast<object>().Select(i => i.ToString()));

                Assert.True(LangMng.ChangeLanguage("ENG"));
                // DoEvents lets any messages queued by the language change be handled before the
                // strings are read again.
                Application.DoEvents();
                Assert.Equal("User", list.Columns[0].Text);
                Assert.Equal("All", types.Items[0].ToString());
                // An unknown language code is refused, and switching back to CHS keeps later tests
                // on the strings they expect.
                Assert.False(LangMng.ChangeLanguage("XXX"));
                LangMng.ChangeLanguage("CHS");
            }
        }

        [Fact]
        public void WindowSplitMakesOneCellPerBlockAndFreeGridPosition()
        {
            // The shipped layout 6: 3x3 with the top-left 2x2 merged, 1 big cell and 5 single cells.
            var cfg = new WinConfig.WinConfig().Load(Path.Combine(TestFiles.AppPath, "res", "winconfig", "6.xml"));
            var panel = new UCVideoPanel { Size = new System.Drawing.Size(300, 300) };
            panel.WindowSplit(cfg);
            var container = Find<Panel>(panel, "pnlVideoContainer");
            Assert.Equal(6, container.Controls.Count);
            // The big cell spans two columns, so its width is about twice a single cell's; 4
            // pixels either way allow for rounding.
            Assert.InRange(container.Controls[0].Width, 2 * container.Controls[1].Width - 4, 2 * container.Controls[1].Width + 4);

            panel.WindowSplit(null);
            Assert.Single(container.Controls);
        }

        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            // MsgBox.YesNo blocks until the box closes, so the answer has to come from a timer
            // whose ticks run inside the box's message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<FrmBox>().FirstOrDefault();
                if (box == null) return;
                // The timer stops once the box is found, so it cannot act on a later dialog.
                timer.Stop();
                Assert.Equal("title", box.Text);
                var no = box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.No);
                no.PerformClick();
            };
            timer.Start();
            Assert.Equal(DialogResult.No, MsgBox.YesNo("message", "title"));
        }

        [Fact]
        public void LocalConfigSavesAndLoadsBack()
        {
            string file = Path.Combine(TestFiles.AppPath, "config", "Saved.xml");
            LocalConfig.Config.FileName = file;
            LocalConfig.Config.AutoConnectDevice = false;
            LocalConfig.Config.UserInfo.User = "operator";
            Assert.True(LocalConfig.Config.Save());

            // Reset is checked to restore AutoConnectDevice to true, so the false seen after Load
            // can only come from the saved file.
            LocalConfig.Config.Reset();
            Assert.True(LocalConfig.Config.AutoConnectDevice);
            LocalConfig.Config.FileName = file;
            Assert.True(LocalConfig.Config.Load());
            Assert.False(LocalConfig.Config.AutoConnectDevice);
            Assert.Equal("operator", LocalConfig.Config.UserInfo.User);
            // Leaves the defaults in place, so other tests do not see this test's user or file
            // name.
            LocalConfig.Config.Reset();
        }

        [Fact]
        public void DeviceRoutingFollowsTheCompanyOfTheKey()
        {
            // The first call reads the file, whose last key is a company-3 one.
            ((System.Collections.IList)typeof(Utils).GetField("IPCProviderList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
            // The unknown id is asked first, so the list is loaded on a miss and the id falls back
            // to HJ; the same call at the end shows that the filled list keeps that result.
            Assert.Equal(IPCProvider.HJ, Utils.GetDeviceType("unknown"));
            Assert.Equal(IPCProvider.Brivilio, Utils.GetDeviceType("BV000123"));
            Assert.Equal(IPCProvider.HJ, Utils.GetDeviceType("HJ000123"));
            Assert.Equal(IPCProvider.HJ, Utils.GetDeviceType("unknown"));
        }

        [Fact]
        public void LoadIPCReadsGroupsAndCamerasAndReportsADuplicateOnce()
        {
            TestFiles.NewDatabase();
            // Group 2 sits under group 1, HJ02 has no group (-1), and HJ01 appears twice, the
            // second time as Copy in group 1.
            TestFiles.Sql("insert into TIPCGroup values (1, -1, 'Floor 1'); insert into TIPCGroup values (2, 1, 'Room 2');" +
                "insert into TIPC (Uid, Namex, GroupID) values ('HJ01', 'Door', 2), ('HJ02', 'Hall', -1), ('HJ01', 'Copy', 1);");
            var messages = new System.Collections.Generic.List<string>();
            MessagePrintEventHandler print = (s, msg, alert) => messages.Add(msg);
            // Messages from the load are caught through MessagePrint, and the handler is removed
            // in finally so a failure leaves nothing on the static event.
            StaticRes.MessagePrint += print;
            try { IPCMng.LoadIPC(); }
            finally { StaticRes.MessagePrint -= print; }

            // The first HJ01 row is kept; the duplicate is dropped and reported in exactly one
            // message.
            Assert.Equal(new[] { "Door", "Hall" }, IPCMng.IPCs.Select(i => i.Name));
            Assert.Equal(2, IPCMng.IPCGroups.Count);
            Assert.Equal("Door", IPCMng.GetIPC("HJ01").Name);
            Assert.Single(messages);
            Assert.Contains("HJ01", messages[0]);
        }

        [Fact]
        public void ReportSearchesByTypeAndSpanAndExports()
        {
            TestFiles.NewDatabase();
            TestFiles.Sql("insert into TIPC (Uid, Namex, GroupID) values ('HJ01', 'Door', -1);");
            // Loading the cameras lets the report show the name Door for HJ01.
            IPCMng.LoadIPC();
            var day = new DateTime(2026, 1, 2);
            DBHelper.AddRecord(new TUserLog { UserX = "a", LogTime = day.AddHours(9), LogType = 2, DeviceID = "HJ01" });
            DBHelper.AddRecord(new TUserLog { UserX = "b", LogTime = day.AddHours(10), LogType = 0, DeviceID = "HJ01" });
            // Thirty hours after midnight is 06:00 on 3 January, past the end of the search span
            // at midnight on 3 January, so c is not listed.
            DBHelper.AddRecord(new TUserLog { UserX = "c", LogTime = day.AddHours(30), LogType = 2, DeviceID = "XX" });
            var page = new UCReportWork();
            using (var form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                Find<DateTimePicker>(page, "dateTimeInputBegin").Value = day;
                Find<DateTimePicker>(page, "dateTimeInputEnd").Value = day.AddDays(1);
                var types = Find<ComboBox>(page, "cbLogType");
                var list = Find<ListView>(page, "lvLog");

                Find<Button>(page, "btnSearch").PerformClick();
                Assert.Equal(new[] { "a", "b" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                // Index 0 of the combo is All, so each type sits one place after its UserLogType
                // value; this selects 打开实时视频, and only a, with LogType 2, matches.
                types.SelectedIndex = 1 + (int)UserLogType.OpenRealVideo;
                Find<Button>(page, "btnSearch").PerformClick();
                var item = list.Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "a", "2026-01-02 09:00:00", "打开实时视频", "Door" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(4).Select(s => s.Text));

                // A begin time not before the end time is refused with a warning, and the list stays.
                Find<DateTimePicker>(page, "dateTimeInputBegin").Value = day.AddDays(1);
                string warning = null;
                var timer = new Timer { Interval = 100 };
                // The timer keeps the label text of the warning box for the check and then closes
                // the box, so the search click can return.
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<FrmBox>().FirstOrDefault();
                    if (box == null) return;
                    timer.Stop();
                    warning = box.Controls.OfType<Label>().Single().Text;
                    box.Close();
                };
                timer.Start();
                Find<Button>(page, "btnSearch").PerformClick();
                Assert.Equal("开始时间必须早于结束时间！", warning);
                // The refused search leaves the earlier single result in the list.
                Assert.Single(list.Items);

                string file = Path.Combine(TestFiles.AppPath, "report.xls");
                File.Delete(file);
                // The .xls file is read back with NPOI's HSSFWorkbook: row 0 holds the column
                // headers and row 1 holds the first item, with the device name in column 3.
                StaticRes.ListViewtoExcel((DevComponents.DotNetBar.Controls.ListViewEx)list, file);
                using (var stream = File.OpenRead(file))
                {
                    var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal("用户", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("Door", sheet.GetRow(1).GetCell(3).StringCellValue);
                }
            }
        }
    }
}
