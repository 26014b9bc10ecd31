/*
 * Gathers shared helpers: application paths and a cached icon, a message event for UI output,
 * moving a control to full screen and back, XML serialization to and from files, text and streams,
 * starting background workers, building the IPC group tree in a combo tree, selecting a file in
 * Explorer, exporting grid or list contents to Excel, and reading the first frame of a record file
 * through a native DLL. The two Excel exports follow one sequence: start a hidden Excel instance,
 * fill a string array per sheet, write it with one range assignment, format it, save a copy, then
 * shut Excel down through EndReport. The tree builder reads the shared IPCMng group and camera
 * lists and recurses through CreateGroupNode.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using IPCCommon.CoreObj;
using IPCCommon.Properties;
using System.Resources;
using IPCDriver.Xml;
using Microsoft.Office.Interop.Excel;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IPCEntity;
using log4net;

namespace IPCCommon
{
    /// <summary>
    /// Provide some public static methods.
    /// </summary>
    public static class StaticRes
    {
        /// <summary>
        /// Return the application path.
        /// </summary>
        public static string AppPath
        {
            get { return System.Windows.Forms.Application.StartupPath; }
        }

        /// <summary>
        /// Return the path of localization resources.
        /// </summary>
        public static string LocalizationPath
        {
            // StartupPath has no trailing backslash, so every path built from it adds its own
            // separator.
            get { return System.Windows.Forms.Application.StartupPath + "\\res\\localization"; }
        }

        private static System.Drawing.Icon _appIcon = null;
        /// <summary>
        /// Return the icon of application.
        /// </summary>
        public static System.Drawing.Icon AppIcon
        {
            get {
                // Only a successful load is cached; while the icon file is missing, each read
                // returns null and checks the disk again.
                if (_appIcon != null) return _appIcon;
                if (File.Exists(AppPath + "\\res\\images\\app.ico"))
                    _appIcon = new System.Drawing.Icon(AppPath + "\\res\\images\\app.ico");
                return _appIcon;
            }
        }

        /// <summary>
        /// Message print event handler, here to print message to UI.
        /// </summary>
        public static event MessagePrintEventHandler MessagePrint;

        /// <summary>
        /// Post print message event at all classes.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="msg">Message string.</param>
        public static void PrintMsg(object sender, string msg, bool isDebug)
        {
            // With no subscribers the message is dropped; handlers run synchronously on the
            // caller's thread.
            if (MessagePrint != null)
                MessagePrint(sender, msg, isDebug);
        }        

        /// <summary>
        /// Make a user control use for full-screen.
        /// </summary>
        /// <param name="uc">User control.</param>
        /// <returns></returns>
        public static Form UCCtrlFullScreen(Control uc)
        {
            // Moves uc into a new borderless, maximized form that opens at the screen origin;
            // adding it to the form's Controls takes it out of its current parent, because a
            // control has one parent at a time. The caller gets the form back and closes it to
            // return the control.
            Form frmFloat = new Form();
            frmFloat.StartPosition = FormStartPosition.Manual;
            frmFloat.Location = new System.Drawing.Point(0, 0);
            DockStyle oldDockStyle = uc.Dock;
            // The order is fixed: index 0 is the control, 1 its original parent and 2 its Dock
            // value, as frmFloat_FormClosed reads them back.
            object[] tagArr = new object[3] { uc, uc.Parent, oldDockStyle };
            frmFloat.Tag = tagArr;
            frmFloat.Controls.Add(uc);
            frmFloat.WindowState = FormWindowState.Maximized;
            frmFloat.FormBorderStyle = FormBorderStyle.None;
            frmFloat.FormClosed += new FormClosedEventHandler(frmFloat_FormClosed);
            frmFloat.Show();
            return frmFloat;
        }

        static void frmFloat_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs when the floating form closes, before it is disposed, so moving uc back here
            // keeps it from being disposed along with that form. The control must have had a
            // parent when it went full screen, or parCtrl is null and the re-add throws.
            Form frm = sender as Form;
            object[] tagVal = frm.Tag as object[];
            Control uc = tagVal[0] as Control;
            uc.Dock = (DockStyle)tagVal[2];
            Control parCtrl = tagVal[1] as Control;
            parCtrl.Controls.Add(uc);
        }

        /// <summary>
        /// Convert a type of object to a xml stream.
        /// </summary>
        /// <param name="obj">Source object.</param>
        /// <param name="fileName">File path and name to save.</param>
        public static void SerializeObj(object obj, string fileName)
        {
            // The serializer is built for the runtime type of obj, so a derived object writes its
            // own members; obj must not be null.
            XmlSerializer serl = new XmlSerializer(obj.GetType());
            // FileMode.Create truncates an existing file. If Serialize throws, the stream is still
            // closed, leaving the file partly written but not locked.
            Stream stream = new FileStream(fileName, FileMode.Create);
            try
            {
                serl.Serialize(stream, obj);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Convert a type of object to a xml stream.
        /// </summary>
        /// <param name="obj">Source object.</param>
        /// <returns>Return a memory stream.</returns>
        public static Stream SerializeObj(object obj)
        {
            XmlSerializer serl = new XmlSerializer(obj.GetType());
            // After Serialize the stream is left positioned at its end, so the caller must seek to
            // 0 before reading it and also owns its disposal.
            Stream stream = new MemoryStream();
            serl.Serialize(stream, obj);
            return stream;
        }

        /// <summary>
        /// Restore a object from a xml file.
        /// </summary>
        /// <param name="xmlFile">xml file name</param>
        /// <returns>The obj of need.</returns>
        public static T Deserialize<T>(string xmlFile) where T : class
        {
            // The FileStream is opened before the try, so a missing file throws straight to the
            // caller with nothing to close.
            T rv = null;
            XmlSerializer xmlSlr = new XmlSerializer(typeof(T));
            // FileShare.Read lets other readers open the file at the same time but keeps writers
            // out until the stream closes.
            Stream stream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                rv = xmlSlr.Deserialize(stream) as T;                
            }
            finally
            {
                stream.Close();
            }

            return rv;
        }

        /// <summary>
        /// Restore a object from a xml text.
        /// </summary>
        /// <param name="xmlText">xml text</param>
        /// <returns>The obj of need.</returns>
        public static T DeserializeFromText<T>(string xmlText) where T : class
        {
            // An empty string returns null; a null string is not caught here and reaches
            // Encoding.GetBytes, which throws.
            if (xmlText == "") return null;
            XmlSerializer xmlSlr = new XmlSerializer(typeof(T));
            Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlText));
            T rv = xmlSlr.Deserialize(stream) as T;

            return rv;
        }

        /// <summary>
        /// Restore a object from a xml file.
        /// </summary>
        /// <param name="xmlFile">xml file name</param>
        /// <returns>The stream of the xml file.</returns>
        public static Stream Deserialize2<T>(string xmlFile, T objType) where T : class
        {
            // Only the opened stream is returned, and the caller must close it.
            Stream stream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read, FileShare.Read);

            return stream;
        }

        /// <summary>
        /// Using BackgroundWorker to make a new background worker.
        /// </summary>
        /// <param name="worker">Background worker.</param>
        /// <param name="completedEventHandle">Background worker complete event handler.</param>
        /// <param name="arg">Background worker argument.</param>
        public static void StartBackWorker(DoWorkEventHandler worker, RunWorkerCompletedEventHandler completedEventHandle, Object arg)
        {
            // The worker is not kept anywhere. RunWorkerCompleted is raised on the synchronization
            // context of the calling thread, so starting from the UI thread lets the completed
            // handler touch controls. arg arrives in DoWorkEventArgs.Argument, and an exception in
            // DoWork is reported through RunWorkerCompletedEventArgs.Error instead of being
            // thrown.
            BackgroundWorker theWorker = new BackgroundWorker();
            theWorker.DoWork += worker;
            theWorker.RunWorkerCompleted += completedEventHandle;
            theWorker.RunWorkerAsync(arg);
        }

        /// <summary>
        /// Using IPC groups to build a combo tree control.
        /// </summary>
        /// <param name="comboTree">The combo tree control.</param>
        public static void BuilderIPCComboTree(DevComponents.DotNetBar.Controls.ComboTree comboTree)
        {
            // Clearing first means the group added on pass i lands at Nodes[i], which is why the
            // loop can expand it by index.
            comboTree.Nodes.Clear();

            List<IPCGroup> list = IPCMng.IPCGroups.FindAll(delegate(IPCGroup g)
            {
                // ParentID -1 marks a group with no parent; only these become top-level nodes,
                // each built with its whole subtree.
                return g.Entity.ParentID == -1;
            });

            for (int i = 0; i < list.Count; i++)
            {
                comboTree.Nodes.Add(CreateGroupNode(list[i]));
                comboTree.Nodes[i].Expanded = true;
            }

            List<IPC> ipcList = IPCMng.IPCs.FindAll(delegate(IPC ipc)
            {
                // Cameras whose GroupID is -1 belong to no group and are added at the top level
                // after all group nodes.
                return ipc.Entity.GroupID == -1;
            });
            for (int i = 0; i < ipcList.Count; ++i)
            {
                MyNode ipcNode = new MyNode();
                ipcNode.Text = ipcList[i].Entity.Namex;
                ipcNode.Tag = ipcList[i];
                ipcNode.NodeType = NodeType.IPC;
                // The icon shows the Connected flag as it is while the tree is built; this code
                // does not refresh it later.
                ipcNode.Image = ipcList[i].Connected ? Resources.CameraNomal : Resources.CameraOffline;
                comboTree.Nodes.Add(ipcNode);
            }
        }

        /// <summary>
        /// Builds one group node recursively: first the child groups whose ParentID equals this
        /// group's ID, then the cameras whose GroupID matches, so subgroups always sit above
        /// cameras. Each call scans the full group and camera lists, and parent links that loop
        /// back to an ancestor would recurse without end.
        /// </summary>
        private static Node CreateGroupNode(IPCGroup tIPCGroup)
        {
            MyNode node = new MyNode();
            node.Text = tIPCGroup.Entity.Namex;
            node.Tag = tIPCGroup;
            node.NodeType = NodeType.IPCGroup;
            node.Image = Resources.folder;

            List<IPCGroup> list = IPCMng.IPCGroups.FindAll(delegate(IPCGroup g)
            {
                return g.Entity.ParentID == tIPCGroup.Entity.ID;
            });

            for(int j=0; j<list.Count; ++j)
            {
                node.Nodes.Add(CreateGroupNode(list[j]));
            }

            List<IPC> cams = IPCMng.IPCs.FindAll(delegate(IPC cam)
            {
                return cam.Entity.GroupID == tIPCGroup.Entity.ID;
            });
            for (int k = 0; k < cams.Count; ++k)
            {
                MyNode camNode = new MyNode();
                camNode.Text = cams[k].Entity.Namex;
                camNode.Tag = cams[k];
                camNode.NodeType = NodeType.IPC; 
                camNode.Image = cams[k].Connected ? Resources.CameraNomal : Resources.CameraOffline;
                node.Nodes.Add(camNode);
            }

            return node;
        }

        /// <summary>
        /// Select a file in Windows Explorer.
        /// </summary>
        /// <param name="file">Full-path.</param>
        public static void FocusFile(string file)
        {
            // A missing file does nothing. The path is quoted so spaces survive, and /select makes
            // Explorer open the containing folder with the file highlighted.
            if (!File.Exists(file)) return;
            System.Diagnostics.ProcessStartInfo psi = new ProcessStartInfo("Explorer.exe");
            psi.Arguments = "/e,/select,\"" + file + "\"";
            System.Diagnostics.Process.Start(psi);
        }

        /// <summary>
        /// Export DataGridViewX data to excel document.
        /// </summary>
        /// <param name="table">Table to save.</param>
        /// <param name="fileFullName">The full path name of file to save.</param>
        public static void DataTabletoExcel(DataGridViewX table, string fileFullName)
        {
            // Copies every grid row into a new workbook, with header texts as the first row, and
            // saves it at fileFullName. Excel is started before the try, so a failure to start it
            // reaches the caller. Any later error is shown in a message box and not rethrown, and
            // EndReport runs either way.
            if (table == null) return;
            Microsoft.Office.Interop.Excel.Application m_xlApp = null;
            // Rows.Count includes the grid's new-row placeholder when it shows one; its null cells
            // are written as empty strings.
            long totalCount = table.Rows.Count;
            int rowRead = 0;
            int i = 0;
            int j = 0;
            int columnNum = table.Columns.Count;

            m_xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            // With alerts and the window hidden, Excel shows no prompts or UI during the export.
            m_xlApp.DisplayAlerts = false;
            m_xlApp.Visible = false;

            Microsoft.Office.Interop.Excel.Workbooks workbooks = m_xlApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
            Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];

            // Each sheet takes at most line data rows, which together with the header row fills
            // 65536 rows.
            long line = 65535;

            try
            {
                // Only counts above 65536 are split, so exactly 65536 rows take the single-sheet
                // branch and use 65537 rows with the header. For 150000 rows: 150000 / 65535 = 2,
                // and 2 * 65535 = 131070 falls short, so netCounts becomes 3.
                if (totalCount > 65536)
                {
                    int netCounts = (int)totalCount / (int)line;
                    if (netCounts * line < totalCount)
                        netCounts++;
                    for (j = 1; j <= netCounts; j++)
                    {
                        if (j > 1)
                        {
                            object missing = System.Reflection.Missing.Value;
                            // Worksheets.Add inserts the new sheet after the previous chunk's
                            // sheet, so the chunks keep their order in the workbook.
                            worksheet = (Worksheet)workbook.Worksheets.Add(missing, worksheet, missing, missing);
                        }
                        else worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[j];

                        // Sized for a full chunk; on the last, shorter chunk the unused rows stay
                        // null and are simply outside the range written below.
                        string[,] dataArray = new string[line + 1, columnNum];
                        for (int c = 0; c < columnNum; c++)
                        {
                            dataArray[0, c] = table.Columns[c].HeaderText;
                        }

                        Microsoft.Office.Interop.Excel.Range xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, columnNum]);
                        xlrange.Interior.ColorIndex = 15;
                        xlrange.Font.Bold = true;
                        xlrange.Font.Size = 9;

                        // Chunk j reads rows from (j-1)*line up to min(j*line, totalCount). With
                        // 150000 rows, chunk 1 reads 0 to 65534, chunk 2 reads 65535 to 131069 and
                        // chunk 3 reads 131070 to 149999, so readnum ends at 18930.
                        int intskipnum = (int)((j - 1) * line);

                        int k = 0;
                        int readnum = 0;
                        if (line * (j) >= totalCount)
                        {
                            rowRead = (int)totalCount;
                        }
                        else
                        {
                            rowRead = (int)(line * j);
                        }

                        for (k = intskipnum; k < rowRead; k++)
                        {
                            readnum++;
                            for (int c = 0; c < columnNum; c++)
                            {
                                object temp = table[c, k].Value;
                                // readnum starts at 1 because array row 0 holds the headers. A
                                // leading apostrophe makes Excel store the value as text, so
                                // numbers and dates keep the form they had in the grid.
                                dataArray[readnum, c] = temp == null ? "" : "'" + temp.ToString().Trim();
                            }

                            // Pumps the message queue once per row so the UI keeps repainting
                            // during a long copy; other UI events can also run partway through the
                            // export.
                            System.Windows.Forms.Application.DoEvents();
                        }

                        // Assigning the whole array to Value2 writes the chunk in one COM call
                        // instead of one per cell.
                        Microsoft.Office.Interop.Excel.Range xlrange2 = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[readnum + 1, columnNum]);
                        xlrange2.Value2 = dataArray;
                        worksheet.Columns.EntireColumn.AutoFit();
                        m_xlApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                        xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[readnum + 1, columnNum]);
                        xlrange.Font.Size = 9;
                        xlrange.RowHeight = 14.25;
                        xlrange.Borders.LineStyle = 1;
                        xlrange.HorizontalAlignment = 1;

                    }
                }
                else
                {
                    // The array holds the header plus every row, and the same fill, write and
                    // format steps run once on the first sheet.
                    string[,] dataArray = new string[totalCount + 1, columnNum];
                    for (int c = 0; c < columnNum; c++)
                    {
                        dataArray[0, c] = table.Columns[c].HeaderText;
                    }

                    Microsoft.Office.Interop.Excel.Range xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, columnNum]);
                    xlrange.Interior.ColorIndex = 15;
                    xlrange.Font.Bold = true;
                    xlrange.Font.Size = 9;

                    for (i = 0; i < totalCount; i++)
                    {
                        for (int c = 0; c < columnNum; c++)
                        {
                            object temp = table[c, i].Value;
                            dataArray[i + 1, c] = temp == null ? "" : "'" + temp.ToString().Trim();
                        }

                        System.Windows.Forms.Application.DoEvents();
                    }

                    Microsoft.Office.Interop.Excel.Range xlrange2 = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[totalCount + 1, columnNum]);
                    xlrange2.Value2 = dataArray;
                    worksheet.Columns.EntireColumn.AutoFit();
                    m_xlApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                    xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[totalCount + 1, columnNum]);
                    xlrange.Font.Size = 9;
                    xlrange.RowHeight = 14.25;
                    xlrange.Borders.LineStyle = 1;
                    xlrange.HorizontalAlignment = 1;
                }

                // Marking the workbook saved and writing only a copy leaves the open workbook
                // unchanged and clean, so closing it in EndReport raises no save prompt.
                workbook.Saved = true;
                workbook.SaveCopyAs(fileFullName);
            }
            catch (Exception e)
            {
                MessageBox.Show("导出异常：" + e.Message, "导出异常", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                EndReport(m_xlApp);
            }             
        }

        /// <summary>
        /// Export ListView data to excel document.
        /// </summary>
        /// <param name="table">Table to save.</param>
        /// <param name="fileFullName">The full path name of file to save.</param>
        public static void ListViewtoExcel(ListViewEx table, string fileFullName)
        {
            // Runs the same export as DataTabletoExcel, reading each column header's Text and each
            // item's subitem texts. Here Excel starts inside the try, and every error goes back to
            // the caller after EndReport runs. Each item needs at least as many subitems as there
            // are columns, or the SubItems index throws.
            Microsoft.Office.Interop.Excel.Application m_xlApp = null;
            if (table == null) return;
            try
            {
                long totalCount = table.Items.Count;
                int rowRead = 0;
                int i = 0;
                int j = 0;
                int columnNum = table.Columns.Count;

                m_xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                m_xlApp.DisplayAlerts = false;
                m_xlApp.Visible = false;

                Microsoft.Office.Interop.Excel.Workbooks workbooks = m_xlApp.Workbooks;
                Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
                Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];

                long line = 65535;
                if (totalCount > 65536)
                {
                    int netCounts = (int)totalCount / (int)line;
                    if (netCounts * line < totalCount)
                        netCounts++;
                    for (j = 1; j <= netCounts; j++)
                    {
                        if (j > 1)
                        {
                            object missing = System.Reflection.Missing.Value;
                            worksheet = (Worksheet)workbook.Worksheets.Add(missing, worksheet, missing, missing);
                        }
                        else worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[j];

                        string[,] dataArray = new string[line + 1, columnNum];
                        for (int c = 0; c < columnNum; c++)
                        {
                            dataArray[0, c] = table.Columns[c].Text;
                        }

                        Microsoft.Office.Interop.Excel.Range xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, columnNum]);
                        xlrange.Interior.ColorIndex = 15;
                        xlrange.Font.Bold = true;
                        xlrange.Font.Size = 9;

                        int intskipnum = (int)((j - 1) * line);

                        int k = 0;
                        int readnum = 0;
                        if (line * (j) >= totalCount)
                        {
                            rowRead = (int)totalCount;
                        }
                        else
                        {
                            rowRead = (int)(line * j);
                        }

                        for (k = intskipnum; k < rowRead; k++)
                        {
                            readnum++;
                            for (int c = 0; c < columnNum; c++)
                            {
                                object temp = table.Items[k].SubItems[c].Text;
                                dataArray[readnum, c] = temp == null ? "" : "'" + temp.ToString().Trim();
                            }

                            System.Windows.Forms.Application.DoEvents();
                        }

                        Microsoft.Office.Interop.Excel.Range xlrange2 = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[readnum + 1, columnNum]);
                        xlrange2.Value2 = dataArray;
                        worksheet.Columns.EntireColumn.AutoFit();
                        m_xlApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                        xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[readnum + 1, columnNum]);
                        xlrange.Font.Size = 9;
                        xlrange.RowHeight = 14.25;
                        xlrange.Borders.LineStyle = 1;
                        xlrange.HorizontalAlignment = 1;

                    }
                }
                else
                {
                    string[,] dataArray = new string[totalCount + 1, columnNum];
                    for (int c = 0; c < columnNum; c++)
                    {
                        dataArray[0, c] = table.Columns[c].Text;
                    }

                    Microsoft.Office.Interop.Excel.Range xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[1, columnNum]);
                    xlrange.Interior.ColorIndex = 15;
                    xlrange.Font.Bold = true;
                    xlrange.Font.Size = 9;

                    for (i = 0; i < totalCount; i++)
                    {
                        for (int c = 0; c < columnNum; c++)
                        {
                            object temp = table.Items[i].SubItems[c].Text;
                            dataArray[i + 1, c] = temp == null ? "" : "'" + temp.ToString().Trim();
                        }

                        System.Windows.Forms.Application.DoEvents();
                    }

                    Microsoft.Office.Interop.Excel.Range xlrange2 = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[totalCount + 1, columnNum]);
                    xlrange2.Value2 = dataArray;
                    worksheet.Columns.EntireColumn.AutoFit();
                    m_xlApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlMaximized;
                    xlrange = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[totalCount + 1, columnNum]);
                    xlrange.Font.Size = 9;
                    xlrange.RowHeight = 14.25;
                    xlrange.Borders.LineStyle = 1;
                    xlrange.HorizontalAlignment = 1;
                }

                workbook.Saved = true;
                workbook.SaveCopyAs(fileFullName);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                EndReport(m_xlApp);
            } 
        }

        /// <summary>
        /// Shuts the Excel instance down and releases its COM references. Each step has its own try
        /// with an empty catch, so a failure at any point is absorbed and the later steps still
        /// run, including when m_xlApp is null because Excel never started. GC.Collect at the end
        /// prompts collection of any COM wrappers still held.
        /// </summary>
        private static void EndReport(Microsoft.Office.Interop.Excel.Application m_xlApp)
        {
            object missing = System.Reflection.Missing.Value;
            try
            {
                // Workbooks are closed before Quit so Excel has no open documents when it is asked
                // to exit.
                m_xlApp.Workbooks.Close();
                m_xlApp.Workbooks.Application.Quit();
                m_xlApp.Application.Quit();
                m_xlApp.Quit();
            }
            catch
            { }
            finally
            {
                try
                {
                    Marshal.ReleaseComObject(m_xlApp.Workbooks);
                    Marshal.ReleaseComObject(m_xlApp.Application);
                    Marshal.ReleaseComObject(m_xlApp);
                    m_xlApp = null;
                }
                catch
                { }

                try
                {
                    killProcessThread();
                }
                catch
                { }
                GC.Collect();
            }
        }

        private static void killProcessThread()
        {
            ArrayList arr = new ArrayList();
            for (int i = 0; i < arr.Count; i++)
            {
                try
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(int.Parse((string)arr[i]));
                    p.Kill();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Native entry point that takes the file name as a UTF-16 string, fills the caller's
        /// buffer with picture data, reports width and height, and returns the byte length that the
        /// caller copies out.
        /// </summary>
        [DllImport("PreviewFileF.dll", EntryPoint = "PreviewFileF_API_FirstPicture", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int PreviewFileF_API_FirstPicture(String szFileName, IntPtr pBMPBufferData, ref int width, ref int height);

        /// <summary>
        /// Return a first picture of a recorded file.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetRecordFileFirstFrame(string filename)
        {
            // Returns a Bitmap of the first frame, or null on any failure. The native call fills a
            // fixed 3072000-byte buffer, its return value sets how many bytes are copied into
            // managed memory, and GDI+ decodes those bytes as an image.
            IntPtr buf = IntPtr.Zero;
            try
            {
                buf = Marshal.AllocHGlobal(3072000);//申请一个存储图片缓冲区，约3M
                int outW = 0;
                int outH = 0;
                int nGetLen = PreviewFileF_API_FirstPicture(filename, buf, ref outW, ref outH);//调用dll的方法用以获得解码后的BMP文件的指针和大小
                // A negative length makes this allocation throw OverflowException, which reaches
                // the catch and returns null.
                Byte[] pBmpData = new Byte[nGetLen];//备置byte[]缓冲区用以保存复制下来的数据
                Marshal.Copy(buf, pBmpData, 0, nGetLen);//复制图片数据到byte[]缓冲区            
                MemoryStream ms = new MemoryStream(pBmpData);
                // GDI+ needs the source stream kept open for the life of a bitmap loaded from a
                // stream, so the frame is copied into a bitmap of its own before the stream closes.
                Bitmap bmp;
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms))
                {
                    bmp = new Bitmap(img);
                }
                ms.Close();
                Marshal.FreeHGlobal(buf);
                return bmp;
            }
            catch (Exception e)
            {
                // Any failure returns null. If it happens after allocation, the unmanaged buffer
                // is freed here.
                if (buf != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buf);
                }
                return null;
            }
        }
    }
}
