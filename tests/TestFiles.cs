using System;
using System.IO;
using System.Linq;
using IPCCommon;
using Raltebex.DBInterface;

namespace IPCTests
{
    /// <summary>
    /// Small data files the code reads from its program folder (the test folder), and a new database.
    /// </summary>
    public static class TestFiles
    {
        public static string AppPath { get { return StaticRes.AppPath; } }

        public static void Write(string relative, string text)
        {
            string path = Path.Combine(AppPath, relative.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// The program's shipped data files are beside the tests; the tests add a configuration with
        /// the stand-in's request log on, an English language file and the stand-in cameras.
        /// </summary>
        static TestFiles()
        {
            Write(@"xml\Initialize\Initialize.xml", "<config><serverlist><server>" +
                "<host key=\"HJ\" company=\"1\">127.0.0.1</host><host key=\"BV\" company=\"3\">TESTKEY</host>" +
                "</server></serverlist><record><root>" + Path.Combine(AppPath, "records") + "</root>" +
                "<package><time>300</time><size>300</size></package><disk><reserved>1000</reserved><overwrite>1</overwrite></disk></record>" +
                "<temp_path>" + Path.Combine(AppPath, "log") + "</temp_path><debug><support>1</support></debug></config>");
            string chs = File.ReadAllText(Path.Combine(AppPath, "res", "localization", "Lang_CHS.xml"));
            Write(@"res\localization\Lang_ENG.xml", chs.Replace("\"用户\"", "\"User\"").Replace("\"全部\"", "\"All\"").Replace("\"打开实时视频\"", "\"Open video\""));
            Camera("HJ01", "admin", "admin");
            Camera("HJ02", "admin", "secret");
            Write(@"cameras\HJ01\20260102_0900.rec", new string('x', 40000));
            File.SetLastWriteTime(Path.Combine(AppPath, "cameras", "HJ01", "20260102_0900.rec"), new DateTime(2026, 1, 2, 9, 0, 0));
            Camera("BV01", "admin", "admin");
            Camera("BV02", "admin", "secret");
            File.WriteAllBytes(Path.Combine(AppPath, "cameras", "BV01", "20260102_1000.rec"), Enumerable.Range(0, 1 << 20).Select(i => (byte)(i * 7)).ToArray());
            File.SetLastWriteTime(Path.Combine(AppPath, "cameras", "BV01", "20260102_1000.rec"), new DateTime(2026, 1, 2, 10, 0, 0));
            // The record root is made by the program's start.
            if (Directory.Exists(Path.Combine(AppPath, "records"))) Directory.Delete(Path.Combine(AppPath, "records"), true);
            File.Delete(CameraLogFile);
            Environment.SetEnvironmentVariable("IPC_CAMERA_LOG", CameraLogFile);
            IPCCommon.Localization.LangMng.Load();
        }

        static string CameraLogFile { get { return Path.Combine(AppPath, "log", "camera.log"); } }

        /// <summary>The Brivilio stand-in's log of PTZ, sound, talk and view requests.</summary>
        public static string CameraLog { get { return File.Exists(CameraLogFile) ? File.ReadAllText(CameraLogFile) : ""; } }

        static void Camera(string id, string user, string password)
        {
            Write(@"cameras\" + id + @"\account", user + "\n" + password + "\n");
        }

        /// <summary>The stand-in's request log.</summary>
        public static string Log
        {
            get
            {
                string file = Path.Combine(AppPath, "log", "IPCClient.sdk.log");
                return File.Exists(file) ? File.ReadAllText(file) : "";
            }
        }

        /// <summary>Points the database at a new file, made from the shipped schema.</summary>
        public static void NewDatabase()
        {
            string file = Path.Combine(AppPath, "db", Guid.NewGuid().ToString("N") + ".db");
            DBHelper.DBFile = file;
        }

        public static void Sql(string sql)
        {
            using (var conn = DBHelper.Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
