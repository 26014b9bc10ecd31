/*
 * Maps entity classes to SQLite tables by reflection: the class name is the table and each public
 * instance property is a column. Every read or write opens its own connection through Open, which
 * builds the database from the schema script when the file is missing. GetRecords builds a select,
 * creates one entity per row and fills its properties. AddRecord and ModifyRecord build insert and
 * update statements, and Execute fills their named parameters from the same properties. DateTime
 * values go out as DateFormat text and are parsed back with that format, so both sides must keep
 * it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Raltebex.DBInterface
{
    /// <summary>
    /// 数据库记录（IPCEntity 中的实体）
    /// </summary>
    public interface IRecord
    {
    }

    /// <summary>
    /// SQLite 数据库访问。库文件由配置项 DBFile 指定（默认 db\IPCClient.db），不存在时按 db\schema.sql 建立。
    /// 实体类名即表名，属性即列名；日期以 yyyy-MM-dd HH:mm:ss 文本保存，以便 between 按文本比较。
    /// </summary>
    public static class DBHelper
    {
        /// <summary>
        /// Fixed-width text sorts in time order, so comparing stored dates as strings gives the
        /// same result as comparing the times.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static string _dbFile;
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public static string DBFile
        {
            // Resolved once and cached. A relative setting is taken from the program folder, while
            // an absolute one wins because Path.Combine returns the second path when it is rooted.
            // Setting null makes the next read resolve it again.
            get { return _dbFile ?? (_dbFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DBFile"] ?? Path.Combine("db", "IPCClient.db"))); }
            set { _dbFile = value; }
        }

        /// <summary>
        /// 打开数据库；库文件不存在时按程序目录下的 db\schema.sql 建立。
        /// </summary>
        public static SqliteConnection Open()
        {
            // Checked before opening, because opening a SQLite connection creates an empty file;
            // checked afterwards, the file would always exist and the schema would never run.
            bool create = !File.Exists(DBFile);
            // The folder must exist first, because SQLite creates the file but not its
            // directories.
            if (create && !string.IsNullOrEmpty(Path.GetDirectoryName(DBFile))) Directory.CreateDirectory(Path.GetDirectoryName(DBFile));
            var conn = new SqliteConnection("Data Source=" + DBFile);
            conn.Open();
            if (create)
            {
                using (var cmd = conn.CreateCommand())
                {
                    // The whole script is sent as a single command text.
                    cmd.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", "schema.sql"));
                    cmd.ExecuteNonQuery();
                }
            }
            // The caller owns the returned open connection and must dispose it.
            return conn;
        }

        /// <summary>
        /// 查询表中满足条件的记录。where 为空时取全部；Access 的 #...# 日期写法转为 SQLite 的字符串。
        /// </summary>
        public static List<IRecord> GetRecords(string entityNamespace, string tableName, string where)
        {
            // With throwOnError true, a missing type throws instead of returning null. For
            // example, namespace IPCEntity and table TIPC look up IPCEntity.TIPC in this assembly.
            Type type = typeof(DBHelper).Assembly.GetType(entityNamespace + "." + tableName, true);
            var list = new List<IRecord>();
            using (var conn = Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "select * from " + tableName;
                // A null, empty or blank condition selects every row.
                if (!string.IsNullOrEmpty(where) && where.Trim() != "")
                    cmd.CommandText += " where " + Regex.Replace(where, "#([^#']*)#", "'$1'");
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var record = (IRecord)Activator.CreateInstance(type);
                        foreach (PropertyInfo p in Columns(type))
                        {
                            // GetOrdinal fails when a property has no column of the same name, so
                            // every public property must be a column of the table.
                            int i = reader.GetOrdinal(p.Name);
                            // A NULL column leaves the property at its default value.
                            if (reader.IsDBNull(i)) continue;
                            object v = reader.GetValue(i);
                            // SQLite returns integers as 64-bit values, which ChangeType narrows
                            // to int, throwing on overflow. Date text that is not in DateFormat
                            // throws FormatException.
                            p.SetValue(record, p.PropertyType == typeof(DateTime)
                                ? DateTime.ParseExact(v.ToString(), DateFormat, null)
                                : Convert.ChangeType(v, p.PropertyType));
                        }
                        list.Add(record);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 新增一条记录
        /// </summary>
        public static int AddRecord(IRecord record)
        {
            var cols = Columns(record.GetType());
            // For TUser this gives insert into TUser (UserName,UserType) values
            // (@UserName,@UserType).
            return Execute(record, string.Format("insert into {0} ({1}) values ({2})", record.GetType().Name,
                string.Join(",", cols.Select(p => p.Name)), string.Join(",", cols.Select(p => "@" + p.Name))));
        }

        /// <summary>
        /// 按主键（实体的第一个属性）更新一条记录
        /// </summary>
        public static int ModifyRecord(IRecord record)
        {
            var cols = Columns(record.GetType());
            // Every property after the first goes into the set clause, and the first one is the
            // key. For TIPCGroup this gives update TIPCGroup set ParentID=@ParentID,Namex=@Namex
            // where ID=@ID. The result is 0 when no row has that key.
            return Execute(record, string.Format("update {0} set {1} where {2}=@{2}", record.GetType().Name,
                string.Join(",", cols.Skip(1).Select(p => p.Name + "=@" + p.Name)), cols[0].Name));
        }

        private static PropertyInfo[] Columns(Type type)
        {
            // Only public instance properties are returned, so static fields such as TableNameCns
            // are never treated as columns.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        private static int Execute(IRecord record, string sql)
        {
            using (var conn = Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                // Binds every property, the key included, as @ plus its name, matching the
                // placeholders built by AddRecord and ModifyRecord.
                foreach (PropertyInfo p in Columns(record.GetType()))
                {
                    object v = p.GetValue(record);
                    // Dates are written as DateFormat text so that GetRecords can parse them back
                    // and between can compare them as strings.
                    cmd.Parameters.AddWithValue("@" + p.Name, v is DateTime ? ((DateTime)v).ToString(DateFormat) : v);
                }
                // Returns the number of rows changed.
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
