-- 数据库结构：由 DBHelper 在库文件不存在时执行。日期以 yyyy-MM-dd HH:mm:ss 文本保存。
create table TIPCGroup (ID integer primary key, ParentID integer not null default -1, Namex text);
create table TIPC (Uid text, Namex text, IP text, Port integer default 0, UserName text, Pwd text, UIDValid integer default 1, GroupID integer default -1);
create table TUser (UserName text primary key, UserType integer default 0);
create table TUserLog (UserX text, LogTime text, LogType integer, DeviceID text, Description text);
