/*
 * Event codes travel as ushort and are not contiguous: connecting is 0, the errors run from 1 to
 * 15 with gaps, and connected and connect error sit at 100 and 101. The Rectangle enum holds the
 * single scale limit used for zoom coordinates.
 */
namespace IPCDriver.brivilio
{
    /// <summary>
    /// 事件回调的消息码，取值同 Cam360SDK.NET_EVENT_*
    /// </summary>
    public enum Msg_t : ushort
    {
        EVENT_CONNECTTING = 0,
        EVENT_CONNECTED = 100,
        EVENT_CONNECT_ERROR = 101,
        EVENT_ERROR_USER_PWD = 1,
        EVENT_ERROR_MAX_USER = 2,
        EVENT_ERROR_STREAM_ID = 3,
        EVENT_ERROR_VIDEO_LOST = 4,
        EVENT_ERROR_INVALID_ID = 5,
        EVENT_P2P_NOT_ON_LINE = 9,
        EVENT_CONNECT_TIMEOUT = 10,
        EVENT_DISCONNECT = 11,
        EVENT_CHECK_ACCOUNT = 12,
        EVENT_TALKBACK_BUSY = 13,
        EVENT_NO_PERMISSION = 14,
        EVENT_CMDSESS_EXISTED = 15,
    }

    /// <summary>
    /// 缩放坐标的取值范围：0~Max_Rectangle 对应整个窗口
    /// </summary>
    public enum Rectangle
    {
        /// <summary>
        /// A point halfway across the window is 500.
        /// </summary>
        Max_Rectangle = 1000,
    }
}
