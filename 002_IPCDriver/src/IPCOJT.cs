/*
 * Declares the native entry points of two libraries, one for device networking and one for stream
 * playback, as static P/Invoke methods, together with integer event and alarm codes. Network calls
 * use the Cdecl convention and identify a connection by a uint handle of the kind
 * device_net_work_createInstance returns; player calls use DllImport defaults and a uint handle of
 * the kind x_player_createPlayInstance returns. Each init or create declaration has a matching
 * deInit, uninit or destroy declaration, and each start or open has a stop or close. Media buffers
 * reach managed code through AVDataCallBack as a pointer and byte count, the same pair
 * x_player_inputNetFrame takes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace IPCDriver {
	/// <summary>
	/// Holds no state: every member is a constant or a static extern declaration.
	/// </summary>
	public class IPCOJT {
		/// <summary>
		/// Both library paths are relative, so the loader resolves them against the application
		/// directory or search path; the brivilio folder has to ship beside the executable.
		/// </summary>
		private const string NetDllName = "brivilio\\IPCClientNetLib.dll";
		private const string PlayDllName = "brivilio\\StreamPlayLib.dll";

		/// <summary>
		/// Connection results are not contiguous; they use 0 to 12 and 100 to 101, and the alarm
		/// codes start at 25.
		/// </summary>
		public const int NET_EVENT_CONNECTTING = 0;
		public const int NET_EVENT_CONNECTED = 100;
		public const int NET_EVENT_CONNECT_ERROR = 101;
		public const int NET_EVENT_ERROR_USER_PWD = 1;
		public const int NET_EVENT_ERROR_MAX_USER = 2;
		public const int NET_EVENT_ERROR_STREAM_ID = 3;
		public const int NET_EVENT_ERROR_VIDEO_LOST = 4;
		public const int NET_EVENT_ERROR_INVALID_ID = 5;
		public const int NET_EVENT_P2P_NOT_ON_LINE = 9;
		public const int NET_EVENT_CONNECT_TIMEOUT = 10;
		public const int NET_EVENT_DISCONNECT = 11;
		public const int NET_EVENT_CHECK_ACCOUNT = 12;
		/// <summary>
		/// The two P2P mode codes, 6 and 7, sit between the error codes 5 and 9.
		/// </summary>
		public const int NET_EVENT_P2P_MODE_RELAY = 6;  //p2p network established in relay mode
		public const int NET_EVENT_P2P_MODE_P2P = 7;    //p2p network established in p2p mode

		/// <summary>
		/// Single alarms use 25 and 32 to 41; 26 to 31 and 42 to 63 are not used by any constant
		/// here.
		/// </summary>
		public const int NET_EVENT_ALARM_CLEAR = 25;
		public const int NET_EVENT_ALARM_MOTION_START = 32;
		public const int NET_EVENT_ALARM_GPIO_START = 33;
		public const int NET_EVENT_ALARM_MOTION_END = 34;
		public const int NET_EVENT_ALARM_GPIO_END = 35;
		public const int NET_EVENT_ALARM_AUDIO_START = 36;
		public const int NET_EVENT_ALARM_IR = 37;  ///< 红外布防
		public const int NET_EVENT_ALARM_DOORSENSOR = 38;  ///< 门磁布防
		public const int NET_EVENT_ALARM_SMOKE = 39;  ///< 烟雾
		public const int NET_EVENT_ALARM_BELLITF = 40;  ///< 可视对讲
		public const int NET_EVENT_ALARM_DOORBELL_PRESS = 41;  ///< 可视对讲
		/// <summary>
		/// From 64 on, the codes come in blocks of four per zone, so member n of a block is its
		/// base plus n − 1; HALL3, for example, is 72 + 2 = 74.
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
		/// <summary>
		/// Follows OTHER4 (95) as the last code, outside the blocks of four.
		/// </summary>
		public const int NET_EVENT_ALARM_WVR_GPIO = 96;

		//初始化网络库
		[DllImport(NetDllName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_init(string key);

		//清理网络库
		[DllImport(NetDllName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_deInit();

		//创建实例
		[DllImport(NetDllName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		public static extern uint device_net_work_createInstance(__login_user_info_t t, int netType);

		//销毁实例
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_destroyInstance(uint loginHandle);

		//设置回调
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_set_event_callback(uint loginHandle, EventCallbackHandler callback, IntPtr userdata);

        /// <summary>
        /// Unlike the calls around it, this one takes an int rather than a uint handle and returns
        /// an int rather than a bool.
        /// </summary>
        [DllImport(NetDllName, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_start(int UserID);

        /// <summary>
        /// Takes the same int as device_net_work_start and also returns an int.
        /// </summary>
        [DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int device_net_work_stop(int UserID);

		//开启流
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_startStreamV2(uint loginHandle, int streamID, int subStreamId, AVDataCallBack callback, IntPtr userData);

		//关闭流
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_stopStream(uint loginHandle);

		//开启声音
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_startAudio(uint loginHandle, int audioID, AVDataCallBack callback, IntPtr userData);

		//关闭声音
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_stopAudio(uint loginHandle);

		//开启语音对讲
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_startTalk(uint loginHandle);

		//关闭语音对讲
		[DllImport(NetDllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern bool device_net_work_stopTalk(uint loginHandle);


		/// <summary>
		/// The player imports give no CharSet or CallingConvention, so they use the DllImport
		/// defaults, ANSI strings and the Winapi convention, which differs from the Cdecl network
		/// imports.
		/// </summary>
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
		/// buffer must point to memory that stays valid and unmoved for the whole call, holding
		/// size bytes; the IntPtr and UInt32 that AVDataCallBack receives have the same types and
		/// can be passed on directly.
		/// </summary>
		[DllImport(PlayDllName)]
		public static extern bool x_player_inputNetFrame(uint playHandle, IntPtr buffer, uint size);

		/// <summary>
		/// controlHandle is a native window handle, such as the IntPtr from a WinForms
		/// Control.Handle.
		/// </summary>
		[DllImport(PlayDllName)]
		public static extern bool x_player_setPlayWnd(uint playHandle, IntPtr controlHandle);

		[DllImport(PlayDllName)]
		public static extern IntPtr x_player_getPlayWnd(uint playHandle);

		[DllImport(PlayDllName)]
		public static extern bool x_player_refreshLastPicture(uint playHandle);

		[DllImport(PlayDllName)]
		public static extern bool x_player_openSound(uint playHandle);
			
		[DllImport(PlayDllName)]
		public static extern bool x_player_closeSound(uint playHandle);

		/// <summary>
		/// With the default ANSI setting, fileName is converted to the system code page, so
		/// characters outside it may not survive in the path.
		/// </summary>
		[DllImport(PlayDllName)]
		public static extern bool x_player_capturePicture(uint playHandle, string fileName);

		/// <summary>
		/// Only a pointer is passed, so the caller allocates the buffer and decides its size.
		/// </summary>
		[DllImport(PlayDllName)]
		public static extern bool x_player_capturePictureBuf(uint playHandle, IntPtr buffer);

		/// <summary>
		/// Takes the same uint player handle as the other player calls, here named player_id;
		/// record_info_t is passed by value.
		/// </summary>
		[DllImport(PlayDllName)]
		public static extern bool x_player_startlocalrecord(uint player_id, record_info_t record_info);

		[DllImport(PlayDllName)]
		public static extern bool x_player_stoplocalrecord(uint player_id);

		[DllImport(PlayDllName)]
		public static extern bool x_player_getrecordstatus(uint player_id);

	}
}
