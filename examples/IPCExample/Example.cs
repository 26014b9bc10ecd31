/*
 * Drives the library from a single form on the UI thread. Main calls Program.Start, hooks the SDK
 * events so that each handler is queued onto the form with BeginInvoke, and builds the form with
 * the controls under test. All calls then run in the Shown handler, one after another, and the SDK
 * is uninitialised once the form has closed. The variable reply, shared between the event handler
 * and the steps, holds the latest non-null event body: a step clears it, makes its call, then
 * polls with WaitFor until an answer lands.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using IPCCommon;
using IPCCommon.CoreObj;
using IPCCommon.Localization;
using IPCDriver;
using IPCDriver.Xml;

/// <summary>
/// Makes, once each, the library calls that no screen of the program makes, against the camera
/// whose device id is the first argument, else the first that comes online, and prints what comes
/// back. Run from the program folder after the program's start (database, cameras, configuration).
/// </summary>
static class Example
{
    /// <summary>
    /// Captured by the SDK event handlers, which need the form to queue their work onto the UI
    /// thread.
    /// </summary>
    static Form _form;

    static void Print(string what, object result) { Console.WriteLine("{0}: {1}", what, result); }

    /// <summary>
    /// Polls every 20 ms until the condition holds or ms of sleeping have passed, so the default
    /// gives at most 250 polls; time spent in DoEvents is not counted. DoEvents is needed because
    /// the event handlers are queued with BeginInvoke on this same thread and would never run
    /// during a plain sleep. The condition's last value is returned, so false means a timeout.
    /// </summary>
    static bool WaitFor(Func<bool> condition, int ms = 5000)
    {
        for (int waited = 0; !condition() && waited < ms; waited += 20) { Application.DoEvents(); Thread.Sleep(20); }
        return condition();
    }

    [STAThread]
    static void Main(string[] args)
    {
        string deviceId = args.Length > 0 ? args[0] : null;
        IPCClient.Program.Start();
        string reply = null;
        // SDK events come in off the UI thread; HandleEvent and the update of reply run on the
        // form's thread. reply keeps the last non-null body of any event, not necessarily the
        // answer to the call being awaited.
        IPCSDK.IPCEvent += (head, ht, body, bt, u1, u2) => _form.BeginInvoke((MethodInvoker)(() =>
        {
            IPCClient.Program.HandleEvent(head, body, bt, u1, u2);
            if (body != null) reply = body;
        }));
        var panel = new UCVideoPanel { Dock = DockStyle.Fill };
        var combo = new ComboTreeIPC { Dock = DockStyle.Top };
        var bar = new ProgressBarEx { Dock = DockStyle.Bottom };
        var grid = new DataGridViewX { Dock = DockStyle.Bottom, ColumnCount = 2 };
        _form = new Form { Text = "IPCExample", Width = 640, Height = 480 };
        _form.Controls.AddRange(new Control[] { panel, combo, bar, grid });
        // Each replay progress report moves the panel's progress to the position parsed from the
        // report's head.
        IPCSDK.ReplayCallbackEvent += (h, t, u1, u2) => _form.BeginInvoke((MethodInvoker)(() =>
            panel.UpdateReplayProgress(IPCCommon.StaticRes.DeserializeFromText<XmlReplayProgress>(h).position)));
        _form.Shown += (s, e) =>
        {
            // Every known camera is opened first, so that one can come online during the wait
            // below.
            IPCMng.IPCs.ForEach(i => IPCSDK.OpenDevice(i));
            IPC ipc = null;
            // The assignment inside the condition leaves the found camera in ipc; with no device
            // id any connected camera will do.
            WaitFor(() => (ipc = IPCMng.IPCs.FirstOrDefault(i => i.Connected && (deviceId == null || i.GUID == deviceId))) != null);
            Print("camera", ipc == null ? "none online" : ipc.GUID);
            if (ipc == null) { _form.Close(); return; }

            IPCSDK.DeviceSearchResultCallbackEvent += (text, t, u1, u2) => Print("device found", text);
            Print("SearchDevice", IPCSDK.SearchDevice());

            // Cleared so that the wait below only ends on a body that arrives after this call.
            reply = null;
            Print("SearchRecordFile", IPCSDK.SearchRecordFile(ipc, DateTime.Today.AddYears(-10), DateTime.Now));
            WaitFor(() => reply != null);
            Print("recordings", reply);
            // If no answer came within 5 s, file is null and download and playback are skipped;
            // otherwise the first file listed is used.
            var file = reply == null ? null : IPCCommon.StaticRes.DeserializeFromText<XmlRecordFileResult>(reply).filelist.FirstOrDefault();

            if (file != null)
            {
                int progress = 0;
                // The progress is the number after the first position tag in the callback's head.
                IPCSDK.DownloadCallbackEvent += (h, t, u1, u2) => progress = int.Parse(System.Text.RegularExpressions.Regex.Match(h, "<position>(\\d+)").Groups[1].Value);
                string target = Path.Combine(RuntimeRes.RecordFilesPathDownload, file.filename);
                Print("RecordDownload", IPCSDK.RecordDownload(ipc, file.filename, target, file.size));
                // Waits up to 10 s for 100 percent, then sends the stop whether the download
                // finished or not.
                WaitFor(() => progress >= 100, 10000);
                Print("download progress", progress);
                Print("RecordDownloadControl (stop)", IPCSDK.RecordDownloadControl(ipc, false));
                IPCCommon.StaticRes.FocusFile(target);

                int replay = 0;
                // Added next to the handler that moves the panel, so both run for each report; the
                // wait ends after the fourth report.
                IPCSDK.ReplayCallbackEvent += (h, t, u1, u2) => replay++;
                Print("StartPlayback", panel.StartPlayback(ipc, new RecordFile { filename = file.filename, size = 1 }));
                WaitFor(() => replay > 3);
                Print("replay progress reports", replay);
                IPCSDK.ReplayStop(ipc);
            }

            IPCSDK.RemoteSnapCallbackEvent += (h, t, buffer, length, u1, u2) => Print("snapshot bytes", length);
            Print("RemoteSnap", IPCSDK.RemoteSnap(ipc));

            reply = null;
            Print("ControlDevice (get encoder)", IPCSDK.ControlDevice(ipc, DeviceControlType.E_DeviceControl_Code_Get_Parameter, DeviceConfigType.Encoder, ""));
            WaitFor(() => reply != null);
            Print("encoder", reply ?? "no answer");
            Print("IPCReboot", IPCSDK.IPCReboot(ipc));

            Print("ChangeLanguage", LangMng.ChangeLanguage(LangMng.LangInfo.CurLang));
            MsgBox.TipBox("IPCExample", true, 1000);
            // The condition holds once only the example form is left open, that is, after the tip
            // box has gone.
            WaitFor(() => Application.OpenForms.Count == 1, 5000);
            Print("tip box open forms after closing", Application.OpenForms.Count);

            combo.BuildTree();
            combo.IPCSelected = ipc;
            Print("ComboTreeIPC selected", combo.IPCSelected == null ? "nothing" : combo.IPCSelected.Name);
            bar.Percent = 50;
            // Shows the Value that results from setting Percent.
            Print("ProgressBarEx", bar.Value);

            Print("OpenVideo", IPCSDK.OpenVideo(ipc, panel.Handle));
            // Live recording is switched on for about 600 ms and off again, so the newest file in
            // the camera's folder under the recording root should come from it.
            IPCSDK.RealRecordControl(ipc, new RecordControl { enable = 1, value = 1 }, true);
            Thread.Sleep(600);
            IPCSDK.RealRecordControl(ipc, new RecordControl { enable = 1, value = 0 }, false);
            var init = (XmlInit)new XmlInit().Deserialize(Path.Combine(Application.StartupPath, "xml", "Initialize", "Initialize.xml"));
            // The root is made absolute against the working directory, which Start set to the
            // program folder.
            string root = Path.GetFullPath(init.record.root);
            // The newest file by last write time is taken; null when the folder has none.
            var recording = Directory.GetFiles(Path.Combine(root, ipc.GUID)).OrderBy(File.GetLastWriteTime).LastOrDefault();
            var frame = recording == null ? null : IPCCommon.StaticRes.GetRecordFileFirstFrame(recording);
            Print("GetRecordFileFirstFrame", frame == null ? "null" : frame.Width + "x" + frame.Height);
            IPCSDK.RealVideoClose(ipc);

            grid.Rows.Add(ipc.GUID, ipc.Name);
            string sheet = Path.Combine(RuntimeRes.LocalFilePath, "cameras.xls");
            // The grid holds the one row added just above, so the sheet's size shows whether the
            // export wrote anything.
            IPCCommon.StaticRes.DataTabletoExcel(grid, sheet);
            Print("DataTabletoExcel", File.Exists(sheet) ? new FileInfo(sheet).Length + " bytes" : "not written");
            _form.Close();
        };
        Application.Run(_form);
        // Runs only after Application.Run returns, once the form has closed.
        IPCSDK.DevSDK.UnInit();
    }
}
