/*
 * Declares native entry points and integer event codes for two unmanaged libraries loaded from a
 * brivilio subfolder. The network library is declared with init and deInit, instance create and
 * destroy, callback registration, start and stop of stream, audio and talk, parameter get and set,
 * PTZ, and recorded-file search and playback. The play library is declared with init and uninit,
 * play-instance create and destroy, frame input, window binding, picture capture, local recording
 * and a separate dual-talk instance. Net calls take a uint or int handle parameter, and play calls
 * take the uint returned by x_player_createPlayInstance. Each init and each create has a matching
 * release call declared.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver.brivilio
{
    public class Cam360SDK
    {
        #region 常量定义

        /// <summary>
        /// Connection status codes. The values do not follow listing order (6 and 7 come after 12),
        /// so compare against the constants rather than testing ranges.
        /// </summary>
        public const int NET_EVENT_CONNECTTING = 0;    //!< 正在连接
        public const int NET_EVENT_CONNECTED = 100;    //!< 连接成功
        public const int NET_EVENT_CONNECT_ERROR = 101;    //!< 连接失败
        public const int NET_EVENT_ERROR_USER_PWD = 1;    //!< 密码错误
        public const int NET_EVENT_ERROR_MAX_USER = 2;    //!< 达到连接用户数上限
        public const int NET_EVENT_ERROR_STREAM_ID = 3;    //!< 流ID错误，未知主码流
        public const int NET_EVENT_ERROR_VIDEO_LOST = 4;    //!< 当前探头无视频信号
        public const int NET_EVENT_ERROR_INVALID_ID = 5;    //!<非法ID号，检查输入的ID号是否正确
        public const int NET_EVENT_P2P_NOT_ON_LINE = 9;    //!<P2P连接失败，P2P探头离线
        public const int NET_EVENT_CONNECT_TIMEOUT = 10;    //!<连接超时
        public const int NET_EVENT_DISCONNECT = 11;    //!<连接断开
        public const int NET_EVENT_CHECK_ACCOUNT = 12;    //!<判断账号正确
        public const int NET_EVENT_P2P_MODE_RELAY = 6;    //!<当前连接模式为转发模式
        public const int NET_EVENT_P2P_MODE_P2P = 7;    //!<当前连接模式为P2P模式
        public const int NET_EVENT_ALARM_CLEAR = 25;    //!<清除警戒状态

        /// <summary>
        /// Alarm event codes. Start and end pair up as MOTION 32/34 and GPIO 33/35, while codes 37
        /// to 41 have no start or end counterpart.
        /// </summary>
        public const int NET_EVENT_ALARM_MOTION_START = 32;   //!<移动侦测
        public const int NET_EVENT_ALARM_GPIO_START = 33;   //!<IO输入报警
        public const int NET_EVENT_ALARM_MOTION_END = 34;
        public const int NET_EVENT_ALARM_GPIO_END = 35;
        public const int NET_EVENT_ALARM_AUDIO_START = 36;   //!<声音侦测警戒开始
        public const int NET_EVENT_ALARM_IR = 37;
        public const int NET_EVENT_ALARM_DOORSENSOR = 38;
        public const int NET_EVENT_ALARM_SMOKE = 39;
        public const int NET_EVENT_ALARM_BELLITF = 40;
        public const int NET_EVENT_ALARM_DOORBELL_PRESS = 41;

        /// <summary>
        /// From 64 upward the codes run in groups of four numbered 1 to 4 within each kind. For
        /// example, DOORBELL1 to DOORBELL4 are 68 to 71 and YARD1 to YARD4 are 88 to 91. WVR_GPIO
        /// follows at 96.
        /// </summary>
        public const int NET_EVENT_ALARM_REMOTE_CONTROL1 = 64;
        public const int NET_EVENT_ALARM_REMOTE_CONTROL2 = 65;
        public const int NET_EVENT_ALARM_REMOTE_CONTROL3 = 66;
        public const int NET_EVENT_ALARM_REMOTE_CONTROL4 = 67;
        public const int NET_EVENT_ALARM_DOORBELL1 = 68;
        public const int NET_EVENT_ALARM_DOORBELL2 = 69;
        public const int NET_EVENT_ALARM_DOORBELL3 = 70;
        public const int NET_EVENT_ALARM_DOORBELL4 = 71;
        public const int NET_EVENT_ALARM_HALL1 = 72;
        public const int NET_EVENT_ALARM_HALL2 = 73;
        public const int NET_EVENT_ALARM_HALL3 = 74;
        public const int NET_EVENT_ALARM_HALL4 = 75;
        public const int NET_EVENT_ALARM_WINDOW1 = 76;
        public const int NET_EVENT_ALARM_WINDOW2 = 77;
        public const int NET_EVENT_ALARM_WINDOW3 = 78;
        public const int NET_EVENT_ALARM_WINDOW4 = 79;
        public const int NET_EVENT_ALARM_VERANDA1 = 80;
        public const int NET_EVENT_ALARM_VERANDA2 = 81;
        public const int NET_EVENT_ALARM_VERANDA3 = 82;
        public const int NET_EVENT_ALARM_VERANDA4 = 83;
        public const int NET_EVENT_ALARM_BEDROOM1 = 84;
        public const int NET_EVENT_ALARM_BEDROOM2 = 85;
        public const int NET_EVENT_ALARM_BEDROOM3 = 86;
        public const int NET_EVENT_ALARM_BEDROOM4 = 87;
        public const int NET_EVENT_ALARM_YARD1 = 88;
        public const int NET_EVENT_ALARM_YARD2 = 89;
        public const int NET_EVENT_ALARM_YARD3 = 90;
        public const int NET_EVENT_ALARM_YARD4 = 91;
        public const int NET_EVENT_ALARM_OTHER1 = 92;
        public const int NET_EVENT_ALARM_OTHER2 = 93;
        public const int NET_EVENT_ALARM_OTHER3 = 94;
        public const int NET_EVENT_ALARM_OTHER4 = 95;
        public const int NET_EVENT_ALARM_WVR_GPIO = 96;


        #endregion 
        /// <summary>
        /// These relative paths are resolved through the normal DLL search, so the brivilio
        /// subfolder must sit below a searched directory, such as the application folder.
        /// </summary>
        private const string NetDllName = @"brivilio\IPCClientNetLib.dll";
        /// <summary>
        /// The play-library imports below name no calling convention, so they use the platform
        /// default (StdCall on 32-bit Windows), while the net imports use Cdecl. These attributes
        /// must match each DLL's export convention.
        /// </summary>
        private const string PlayDllName = @"brivilio\StreamPlayLib.dll";
              
        /// <summary>
        /// Delegates passed here and in the other callback registrations are marshalled as function
        /// pointers. The caller must keep each delegate referenced for as long as native code can
        /// call it, or the garbage collector may reclaim it and a later callback will fail.
        /// </summary>
        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_param_callback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_param_callback(uint UserID, get_param_callback fget, set_param_callback fset, IntPtr pUser);
        /// <summary>
        /// The byte array is passed as a pointer to its first element, and nLen tells the native
        /// side the length. The marshaller neither adds nor checks that length.
        /// </summary>
        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_set_param", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_set_param(uint UserID, int nType, byte[] param, int nLen);

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_get_param", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_get_param(uint UserID, int nType);

        /// <summary>
        /// With no CharSet given, key is marshalled as an ANSI string. Here and elsewhere, a bool
        /// return is marshalled from a 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_init", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_init(string key);

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_deInit", CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_deInit();

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_createInstance", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint device_net_work_createInstance(__login_user_info_t t,int netType);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_destroyInstance(UInt32 loginHandle);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_set_event_callback(UInt32 loginHandle, EventCallbackHandler callback, IntPtr userdata);

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_set_p2pmode_callback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_set_p2pmode_callback(uint UserID,  P2PModeCallBack pfn,IntPtr pUser);

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_set_alarmMessage_callback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_set_alarmMessage_callback(uint UserID, AlarmCallBack pfn, IntPtr pUser);


        /// <summary>
        /// Start and stop take an int UserID, while createInstance returns a uint and most other
        /// net calls take uint. A handle kept as uint must therefore be cast for these two calls.
        /// </summary>
        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_start(int UserID);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_stop(int UserID);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_startStreamV2(uint loginHandle,int streamID,int subStreamId, AVDataCallBack callback, IntPtr userData);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_stopStream(uint loginHandle);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_startAudio(uint loginHandle,int audioID, AVDataCallBack callback, IntPtr userData);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_stopAudio(uint loginHandle);

        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_startTalk(uint loginHandle);

        [DllImport(NetDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool device_net_work_stopTalk(uint loginHandle);

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_ptz", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_ptz(uint UserID, int nType);

        /// <summary>
        /// This declaration and the uint overload of device_net_work_startTalk bind to the same
        /// native export. C# overload resolution picks this one only for an int argument, and it
        /// returns the raw int instead of a marshalled bool. The two device_net_work_stopTalk
        /// declarations work the same way.
        /// </summary>
        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_startTalk", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_startTalk(int UserID);

        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_stopTalk", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_stopTalk(int UserID);

        /// <summary>
        /// param is passed as a raw pointer and the marshaller copies nothing, so the memory must
        /// stay valid until the call returns.
        /// </summary>
        [DllImportAttribute(NetDllName, EntryPoint = "device_net_work_sendTalkData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_sendTalkData(uint UserID, IntPtr param, uint nLen);


        /// <summary>
        /// filename is marshalled as an ANSI string because no CharSet is set.
        /// </summary>
        [DllImport(NetDllName, EntryPoint = "device_record_file_start", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_file_start(uint UserID, string filename,AVDataCallBack pfn,IntPtr pUser);

        [DllImport(NetDllName, EntryPoint = "device_record_file_stop", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_file_stop(uint UserID);

        [DllImport(NetDllName, EntryPoint = "device_record_file_set_pos", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_file_set_pos(uint UserID, uint pos);

        [DllImport(NetDllName, EntryPoint = "device_record_file_callback", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_file_callback(uint UserID, SearchSdFilesCallbackV2 pfn, IntPtr pUser);

        /// <summary>
        /// Search_File here and playInfo below are byte arrays marshalled as pointers with no
        /// length argument. Each array must therefore be at least as large as the native function
        /// reads.
        /// </summary>
        [DllImport(NetDllName, EntryPoint = "device_record_file_search", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_file_search(uint UserID,byte[] Search_File);

        [DllImport(NetDllName, EntryPoint = "device_record_data_callback", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_data_callback(uint UserID, AVDataCallBack pfn, IntPtr pUser);

        [DllImport(NetDllName, EntryPoint = "device_record_playback_control", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int device_record_playback_control(uint UserID,  byte[] playInfo);

        //play
        [DllImport(PlayDllName)]
        public static extern bool x_player_initPlayLib();

        [DllImport(PlayDllName)]
        public static extern bool x_player_uninitPlayLib();

        [DllImport(PlayDllName)]
        public static extern uint x_player_createPlayInstance(int streamType);

        [DllImport(PlayDllName)]
        public static extern bool x_player_destroyPlayInstance(uint playHandle);

        [DllImport(PlayDllName)]
        public static extern bool x_player_startPlay(uint playHandle);

        [DllImport(PlayDllName)]
        public static extern bool x_player_stopPlay(uint playHandle);

        /// <summary>
        /// The frame buffer is handed over as a raw pointer with its size. Nothing is copied by the
        /// marshaller, so the memory must stay valid until the call returns.
        /// </summary>
        [DllImport(PlayDllName)]
        public static extern bool x_player_inputNetFrame(uint playHandle, IntPtr buffer, uint size);

        [DllImport(PlayDllName)]
        public static extern bool x_player_setPlayWnd(uint playHandle, IntPtr controlHandle);

        [DllImport(PlayDllName)]
        public static extern IntPtr x_player_getPlayWnd(uint playHandle);

        [DllImport(PlayDllName)]
        public static extern bool x_player_refreshLastPicture(uint playHandle);//刷新显示最后一帧图片

        [DllImport(PlayDllName)]
        public static extern bool x_player_openSound(uint playHandle);

        [DllImport(PlayDllName)]
        public static extern bool x_player_closeSound(uint playHandle);

        /// <summary>
        /// fileName is marshalled as ANSI because no CharSet is set.
        /// </summary>
        [DllImport(PlayDllName)]
        public static extern bool x_player_capturePicture(uint playHandle, string fileName);  //bmp

        /// <summary>
        /// The caller allocates the memory behind buffer. Only the pointer is passed, with no size,
        /// so the buffer must be large enough for what the native side writes.
        /// </summary>
        [DllImport(PlayDllName)]
        public static extern bool x_player_capturePictureBuf(uint playHandle,IntPtr buffer);  //bmp

        [DllImport(PlayDllName)]
        public static extern bool x_player_startlocalrecord(UInt32 player_id, record_info_t record_info);

        [DllImport(PlayDllName)]
        public static extern bool x_player_stoplocalrecord(UInt32 player_id);

        [DllImport(PlayDllName)]
        public static extern bool x_player_getrecordstatus(UInt32 player_id);

        /// <summary>
        /// Two-way talk uses its own uint id from createDualtalkInstance, separate from play
        /// handles. The callback passed to x_player_StartDualTalk follows the same rule as the net
        /// callbacks: keep the delegate referenced while talk runs.
        /// </summary>
        [DllImport(PlayDllName)]
        public static extern UInt32 x_player_createDualtalkInstance();

        [DllImport(PlayDllName)]
        public static extern int x_player_destroyDualtalkInstance(UInt32 talk_id);

        [DllImport(PlayDllName)]
        public static extern int x_player_StartDualTalk(UInt32 talk_id, WaveDataCallback callback, IntPtr UserData);

        [DllImport(PlayDllName)]
        public static extern int x_player_StopDualTalk(UInt32 talk_id);

        /// <summary>
        /// The edges are taken in left, right, top, bottom order, not the common left, top, right,
        /// bottom, so arguments must follow this declaration.
        /// </summary>
        [DllImport(PlayDllName)]
        public static extern bool x_player_adjustViewArea(UInt32 player_id, int left, int right, int top, int bottom);
    }
}
