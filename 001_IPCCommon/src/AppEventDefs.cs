using IPCCommon.CoreObj;
using IPCDriver.Xml;

namespace IPCCommon
{
    #region 委托定义(事件)

    /// <summary>
    /// 显示载入的文字信息的事件委托函数
    /// </summary>
    public delegate void MessagePrintEventHandler(object sender, string msg, bool isDebug);

    /// <summary>
    /// 设备事件回调处理委托函数
    /// </summary>
    public delegate void DVoidIPCEventHandler(IPC ipc);

    /// <summary>
    /// IPC回调调用时触发
    /// </summary>
    public delegate void DVoidIPCCallbackEventHandler(XmlEventHead head, IPC ipc, string bodyxml, IPCDriver.XmlDataType bodyXmlType, int nUserData1, int nUserData2);

    /// <summary>
    /// 字符串型事件
    /// </summary>
    public delegate void DVoidStrEventHandler(string str);

    /// <summary>
    /// 视频显示分区选择发生改变时
    /// </summary>
    /// <param name="cell">当前选择的分区</param>
    public delegate void DVoidVideoCellSelectedChanged(UCVideoCell cell);

    #endregion
}
