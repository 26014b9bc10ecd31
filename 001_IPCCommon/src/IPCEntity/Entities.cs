/*
 * Plain records that DBHelper fills and writes by reflection. Each needs a parameterless
 * constructor for Activator.CreateInstance. TableNameCns is a static field, so it never becomes a
 * column.
 */
using System;
using Raltebex.DBInterface;

namespace IPCEntity
{
    /// <summary>
    /// 数据库实体：类名即表名，属性即列名；第一个属性是主键（DBHelper.ModifyRecord 按它更新）。
    /// </summary>
    public class TIPC : IRecord
    {
        public static string TableNameCns = "TIPC";
        public TIPC() { }

        /// <summary>
        /// As the first property, Uid is the key that ModifyRecord updates by.
        /// </summary>
        public string Uid { get; set; }
        public string Namex { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Pwd { get; set; }
        public int UIDValid { get; set; }
        /// <summary>
        /// 所属分组，-1 为根
        /// </summary>
        public int GroupID { get; set; }
    }

    public class TIPCGroup : IRecord
    {
        public static string TableNameCns = "TIPCGroup";
        public TIPCGroup() { }

        /// <summary>
        /// ID is the key for groups, and ParentID refers to another group's ID.
        /// </summary>
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Namex { get; set; }
    }

    public class TUser : IRecord
    {
        public static string TableNameCns = "TUser";
        public TUser() { }

        /// <summary>
        /// UserName is the first property and therefore the update key.
        /// </summary>
        public string UserName { get; set; }
        public int UserType { get; set; }
    }

    public class TUserLog : IRecord
    {
        public static string TableNameCns = "TUserLog";
        public TUserLog() { }

        public string UserX { get; set; }
        /// <summary>
        /// Stored as DateFormat text, so range queries on it compare strings.
        /// </summary>
        public DateTime LogTime { get; set; }
        public int LogType { get; set; }
        public string DeviceID { get; set; }
        public string Description { get; set; }
    }
}
