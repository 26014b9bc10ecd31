/*
 * Defines the managed side of the native device interfaces: delegate signatures for callbacks,
 * numeric code enums for errors, events, control and configuration, and fixed-size structs whose
 * marshaled layout carries device settings. The structs use sequential layout with fixed-width
 * inline strings, so each has a constant native size set by field order and widths. Most use the
 * default ANSI character set, where an inline string of N bytes keeps at most N − 1 characters; in
 * this file only STRU_WIFI_PARAMS is Unicode. Several enums group their values in numeric ranges
 * rather than counting straight through, so members added later need explicit values.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IPCDriver
{
    /// <summary>
    /// head and body come in as null-terminated UTF-16 strings and are turned into managed strings
    /// before the handler runs; the handler returns a bool to the caller.
    /// </summary>
    public delegate bool IPCEventCallbackHandler([MarshalAs(UnmanagedType.LPWStr)] string head, Int32 headType, [MarshalAs(UnmanagedType.LPWStr)] string body, Int32 bodyDataType, Int32 nUserData1, Int32 nUserData2);
	public delegate void ReplayPositionCallback([MarshalAs(UnmanagedType.LPWStr)] string szHeader, XmlDataType eDataType, Int32 nUserData1, Int32 nUserData2);
	/// <summary>
	/// The image comes as a raw pointer plus an Int32 length rather than a managed array, so
	/// reading it takes Marshal.Copy or a similar call bounded by nBufferLength.
	/// </summary>
	public delegate void RemoteSnapCallback([MarshalAs(UnmanagedType.LPWStr)] string szHeader, XmlDataType eDataType, IntPtr pBuffer, Int32 nBufferLength, Int32 nUserData1, Int32 nUserData2);
	public delegate void DeviceSearchResultEventHandle([MarshalAs(UnmanagedType.LPWStr)] string szParameter, XmlDataType eType, Int32 nUserData1, Int32 nUserData2);

	/// <summary>
	/// This is the callback type of device_net_work_set_event_callback, which also takes an IntPtr
	/// userdata. A delegate handed to native code must stay referenced from managed code for as
	/// long as native code may call it, or the garbage collector can reclaim it.
	/// </summary>
	public delegate void EventCallbackHandler(ushort eventType, IntPtr userdata);

	/// <summary>
	/// This is the callback type of device_net_work_startStreamV2 and device_net_work_startAudio;
	/// the same lifetime rule as EventCallbackHandler applies.
	/// </summary>
	public delegate void AVDataCallBack(IntPtr buffer, UInt32 bufferSize, IntPtr userData);

	/// <summary>
	/// Implicit numbering gives Null 0, P2P 1 and DDNS 2.
	/// </summary>
	public enum E_NetLink_Code {
		Null = 0,
		P2P,
		DDNS,
	};

	/// <summary>
	/// Grouped by high byte: 0x0xx for general errors, 0x1xx for login and 0x2xx for business
	/// state. Unknown is 0xff and sits inside the general group.
	/// </summary>
	public enum ErrorCode {
		Succeed = 0,
		/// <summary>
		/// Implicit values follow Succeed: Uninitialize 1, Parameter_Invalid 2, Parameter_Unsupport
		/// 3, Function_Unsupport 4.
		/// </summary>
		Uninitialize,///< not initialization
		Parameter_Invalid,///< parameter is invalid
		Parameter_Unsupport,///< parameter is unsupported
		Function_Unsupport,///< function is unsupported
        Device_Unlogin=0x101,///< device is unlogined
        Business_Same=0x201,///< business have been started
        Business_UnStart=0x202,///< business is unstarted
		/// <summary>
		/// A member added after Unknown without a value would get 0x100, which falls just below
		/// Device_Unlogin's login group.
		/// </summary>
		Unknown=0xff,///< Unknown error
	};

	/// <summary>
	/// This numbering is separate from the NET_EVENT constants in IPCOJT; a successful connection
	/// is 3 here but 100 there, so the two sets can't be swapped.
	/// </summary>
	public enum E_Event_Code {
		Null = 0,
		/// <summary>
		/// Counted up from Null, so Device_Connect_Processing is 1 through to Device_OffLine at 10.
		/// </summary>
		Device_Connect_Processing,
		Device_Connect_Timeout,
		Device_Connect_Succeed,
		Device_Connect_Failed,
		Device_Password_Invalid,
		Device_User_Limited,
		Device_StreamID,
		Device_VideoLost,
		Device_ID_Error,
		Device_OffLine,
		/// <summary>
		/// Server codes start at 0x100, so Server_MONITOR_P2P is 0x101.
		/// </summary>
		Server_REPLAY_P2P=0x100,
		Server_MONITOR_P2P,
		/// <summary>
		/// Alarm codes run 0x200 to 0x203 in the order motion start, motion stop, IO start, IO
		/// stop.
		/// </summary>
		Alarm_Device_Motion_Start=0x200,
		Alarm_Device_Motion_Stop,
		Alarm_Device_IO_Start,
		Alarm_Device_IO_Stop,
		/// <summary>
		/// Config_Get is 0x300 and Config_Set 0x301; the query results are placed at 0x310 and
		/// 0x320 with gaps between them.
		/// </summary>
		Config_Get=0x300,
		Config_Set,
		File_Query_Result = 0x310,
		Device_Query_Result = 0x320,
	};

	//调用控制类型
	public enum DeviceControlType {
        /// <summary>
        /// Output through Set_Parameter count 1 to 4; Reboot restarts at 0x10, so Storage_Format is
        /// 0x11 and Reset 0x12.
        /// </summary>
        E_DeviceControl_Code_Null = 0,		
        E_DeviceControl_Code_Output,		//GPIO output
		E_DeviceControl_Code_PTZ,			//云台	
        E_DeviceControl_Code_Get_Parameter,//查询参数
        E_DeviceControl_Code_Set_Parameter,//设置参数	
		E_DeviceControl_Code_Reboot=0x10,   //重启	
		E_DeviceControl_Code_Storage_Format,//格式化记录分区
        E_DeviceControl_Code_Reset,//恢复出厂设置	
	};

	//调用查询参数，参数名称
	public enum DeviceConfigType {
        /// <summary>
        /// Net through IPCName count 1 to 12 in declaration order, so inserting a member in that
        /// run renumbers every later one; APResult and DeviceStatus are pinned at 0x1001 and
        /// 0x1002.
        /// </summary>
        Null = 0,		
		Net,	//网络	
        User,      //用户
		DDNS,    //ddns	
		FTP,		//ftp	
		Mail,	//email	
		PTZ,		//云台	
		WIFI,	//wifi	
		DateTime,//日期	
		Alarm,	//alarm	
		Encoder,	//编码	
		RecordSchedule,//计划录像	
		IPCName, //camera名
		APResult=0x1001,//WIFI扫描热点，查询相关参数
        DeviceStatus = 0x1002,//设备状态
	};
        
	public enum PTZActionType {
		/// <summary>
		/// Every action has an explicit value, 0 to 20, so reordering the lines does not change the
		/// codes.
		/// </summary>
		Stop          = 0,    //停止转动
		Up            = 1,    //向上转动  
		Down          = 2,    //向下转动  
		Left          = 3,    //向左转动    
		Right         = 4,    //向右转动    
		LeftUp        = 5,    //左上转动    
		LeftDown      = 6,    //左下转动    
		RightUp       = 7,    //右上转动    
		RightDown     = 8,    //右下转动    
		ZoomIn        = 9,    //系统增倍   
		ZoomOut       = 10,   //系统后退   
		LightOn       = 11,   //开启灯光   
		LightOff      = 12,   //关闭灯光  
		LightAuto     = 13,   //自动照明   
		FocusIn       = 14,   //聚焦      
		FocusOut      = 15,   //反焦      
		Center        = 16,    //云台复位     
		ScrollY        = 17,    //Y轴滚动     
		ScrollX        = 18,    //X轴滚动     
		PreSet        = 19,    //PRESET预置位设置
		MoveToPrePos  = 20,    //转到预置位	
    };
		

#region 参数结构体

    //时间参数 
    [StructLayout(LayoutKind.Sequential)]
    public struct STRU_DATETIME_PARAMS
    {
        /// <summary>
        /// Three Int32 fields take 12 bytes and ntp_svr 64, for 76 bytes in all; ntp_svr keeps at
        /// most 63 ANSI characters.
        /// </summary>
        public Int32 now;                               //时间，单位秒
        public Int32 tz;                                 //时区
        public Int32 ntp_enable;                        //是否打开NTP校时
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string ntp_svr;                          //ntp校时服务器地址
    }

	//ddns参数	
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_DDNS_PARAMS
    {
        public Int32 service;                            //ddns服务器类型 1-厂商DDNS 2-第三方DDNS(ipcam.jp) 3-第三方DDNS(3322.org) 4-第三方DDNS(dyndns.org)
        /// <summary>
        /// Four 64-byte strings sit between the leading Int32 and the three trailing ones, so the
        /// struct is 4 + 256 + 12 = 272 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string user;                             //用户名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pwd;                              //密码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string host;                             //服务地址
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string proxy_svr;                        //代理服务器地址
        public Int32 ddns_mode;                          //ddns注册服务器间的转换。 0-ddns服务器自动选择，1-按网络环境自动选择
        public Int32 proxy_port;                         //代理服务器端口
        public Int32 ddns_status;                        //DDNS服务器状态
    }

	//ftp参数
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_FTP_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string svr_ftp;                          //FTP服务器
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string user;                             //用户名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pwd;                              //密码
        /// <summary>
        /// dir is twice the width of the other strings, 128 bytes for up to 127 characters; the
        /// struct totals 3 × 64 + 128 + 12 = 332 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string dir;                              //上传目录
        public Int32 port;                               //端口
        public Int32 mode;                               //ftp传输模式
        public Int32 upload_interval;                    //ftp图片上传间隔
    }

	//邮箱参数
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_MAIL_PARAMS
    {
        /// <summary>
        /// Eight 64-byte strings and two Int32 fields give 520 bytes; each address keeps at most 63
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string svr;                              //SMTP服务器
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string user;                             //用户名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pwd;                              //密码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sender;                           //发件人地址
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string receiver1;                        //收件人地址1
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string receiver2;                        //收件人地址2
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string receiver3;                        //收件人地址3
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string receiver4;                        //收件人地址4
        public Int32 port;                               //smtp服务器端口
        public Int32 ssl;                                //是否打开ssl
    }

	//网络参数
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_NETWORK_PARAMS
    {
        /// <summary>
        /// Five 64-byte strings and three Int32 fields give 332 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string ipaddr;                           //网络地址
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string netmask;                          //网络掩码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string gatway;                           //网关
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string dns1;                             //首选DNS
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string dns2;                             //备选DNS
        public Int32 dhcp;                               //是否打开DHCP客户端
        public Int32 port;                               //IPC的端口。
        public Int32 rtspport;                           //RTSP端口
    }

	//云台参数
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_PTZ_PARAMS
    {
		/// <summary>
		/// Ten Int32 fields, 40 bytes, with no strings, so the character set has no effect here.
		/// </summary>
		public Int32 led_mode;								//设备的led配置选项。
        public Int32 ptz_center_onstart;							//启动时云台复位。
		public Int32 ptz_run_times;							//云台循环
		public Int32 ptz_patrol_rate;							//上下左右一起
		public Int32 ptz_patrol_up_rate;						//上下间隔
		public Int32 ptz_patrol_down_rate;						//上下间隔
		public Int32 ptz_patrol_left_rate;						//左右间隔
		public Int32 ptz_patrol_right_rate;						//左右间隔
		public Int32 disable_preset;							//是否关闭preset
		public Int32 ptz_preset;								//预置位
    }

	//云台类型选择
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_PTZ_ELECT_PARAMS
    {
		public Int32 elect_mode;
    }

	//WIFI参数
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Unicode)]
    public struct STRU_WIFI_PARAMS
    {
		/// <summary>
		/// Six 256-byte strings plus ten Int32 fields give 6 × 256 + 40 = 1576 bytes.
		/// </summary>
		public Int32  enable;                           //是否打开wifi功能。
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string ssid;                                  //WIFI热点名字                
        public Int32  channel;                          //WIFI通道                
        public Int32  mode;                             //连接方式：AP/STA                
        public Int32  authtype;                          //组网方式：OPEN，WEP，WPA，WPA2……                
        public Int32  encrypt;                          //加密算法                
        public Int32  keyformat;                         //秘钥格式                
        public Int32  defkey;                            //目前使用的秘钥id                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string key1;                             //秘钥1                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string key2;                             //秘钥2                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string key3;                             //秘钥3                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string key4;                             //秘钥4                
        public Int32  key1_bits;                        //秘钥1长度                
        public Int32  key2_bits;                        //秘钥2长度                
        public Int32  key3_bits;                        //秘钥3长度                
        public Int32  key4_bits;                        //秘钥4长度                
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string wpa_psk;                               //秘钥PSK		              
    }

	//编码格式
	[StructLayout(LayoutKind.Sequential)]
	public struct STRU_CAMERA_PARAMS 	{
		/// <summary>
		/// Ten Int32 fields, 40 bytes.
		/// </summary>
		public Int32  resolution;							//单位:像素
		public Int32  brightness;							//亮度值
		public Int32  contrast;							//对比度
		public Int32  hue;								//色度
		public Int32  saturation;							//饱和度
		public Int32  osdenable;							//OSD叠加
		public Int32  mode;								//图像模式，出厂模式，室外模式，室内模式等
		public Int32  flip;								//图像翻转动作
		public Int32  enc_framerate;						//iframe之间的间隔，每2秒id一个iframe，为正常
		public Int32  sub_enc_framerate;					//第二流的码流间隔(单位ms)，目前设置25为正常
	};

	[StructLayout(LayoutKind.Sequential)]
	public struct STRU_STATUS_PARAMS 	{
		/// <summary>
		/// Strings of 32, 96, 32, 32, 32, 32 and 32 bytes plus six Int32 fields give 288 + 24 = 312
		/// bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string sys_ver;							//内核版本/系统版本，根据系统和内核编译时间生成
		/// <summary>
		/// The @ prefix still leaves the field name as alias; at 96 bytes it keeps 95 characters,
		/// while STRU_ALIAS_PARAMS.alias keeps only 63, so copying a longer value across truncates
		/// it.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 96)]
		public string @alias;								//设备别名
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string deviceid;							//DeviceID
		public Int32 alarm_status;						//布防状态
		public Int32 sdcardstatus;						//扩展存储的状态
		public Int32 sdcardtotalsize;					//存储卡总大小
		public Int32 sdcardremainsize;					//存储卡剩余大小
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string mac;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string wifimac;
		public Int32 dns_status;
		public Int32 upnp_status;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string appver;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string oemid;
	};

	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_ALIAS_PARAMS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string alias;
    };

	//计费参数
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_BILL_PARAMS
    {
        /// <summary>
        /// Three 64-byte strings and two Int32 fields give 200 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string svr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string user;                             //用户名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pwd;                              //密码
        public Int32 port;
        public Int32 reboottime;
    }
        
	//云台控制参数
	[StructLayout(LayoutKind.Sequential)]
    public struct STRU_CAMERA_CONTROL
    {
        /// <summary>
        /// A param and value pair of Int32 fields, 8 bytes.
        /// </summary>
        public Int32 param;
        public Int32 value;
    };

    //用户信息，仅仅用于设置和获取
    [StructLayout(LayoutKind.Sequential)]
	public struct STRU_USER_INFO {
        /// <summary>
        /// Three user and password pairs of 64 bytes each give 384 bytes; each value keeps at most
        /// 63 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string user1;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string pwd1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string user2;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string pwd2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string user3;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string pwd3;
	};

    [StructLayout(LayoutKind.Sequential)]
	public struct STRU_RECORDSCH_PARAMS 	{
		/// <summary>
		/// Four leading Int32 fields, 21 schedule fields and three card fields give 28 Int32
		/// fields, 112 bytes.
		/// </summary>
		public Int32 record_cover;					//sd卡满的时候是否覆盖老数据
		public Int32 record_time;						//单个录像文件录制时间
		public Int32 record_size;						//单个录像文件大小
		public Int32 time_schedule_enable;				//是否计划录制	
		/// <summary>
		/// Three Int32 fields for each day from Sunday to Saturday, 7 × 3 = 21; STRU_ALARM_PARAMS
		/// uses the same names in the same order.
		/// </summary>
		public Int32 schedule_sun_0;
		public Int32 schedule_sun_1;
		public Int32 schedule_sun_2;
		public Int32 schedule_mon_0;
		public Int32 schedule_mon_1;
		public Int32 schedule_mon_2;
		public Int32 schedule_tue_0;
		public Int32 schedule_tue_1;
		public Int32 schedule_tue_2;
		public Int32 schedule_wed_0;
		public Int32 schedule_wed_1;
		public Int32 schedule_wed_2;
		public Int32 schedule_thu_0;
		public Int32 schedule_thu_1;
		public Int32 schedule_thu_2;
		public Int32 schedule_fri_0;
		public Int32 schedule_fri_1;
		public Int32 schedule_fri_2;
		public Int32 schedule_sat_0;
		public Int32 schedule_sat_1;
		public Int32 schedule_sat_2;
		public Int32 sdcard_status;
		public Int32 sdcard_totalsize;
		public Int32 sdcard_remainsize;
	};

    [StructLayout(LayoutKind.Sequential)]
    public struct STRU_ALARM_PARAMS
    {
		/// <summary>
		/// Thirteen settings and 21 schedule fields give 34 Int32 fields, 136 bytes.
		/// </summary>
		public Int32 motion_armed;						//移动侦测-开关
		public Int32 motion_sensitivity;					//移动侦测-灵敏度：-default:60
		public Int32 input_armed;						//IO侦测
		public Int32 ioin_level;						//GPIOIN 电平
		public Int32 iolinkage;						//开关量连动--default:1
		public Int32 iolinkage_level;					//GPIO_OUT 输出电平
		public Int32 alarmpresetsit;					//云台布防到指定的位置
		public Int32 mail;							//邮箱--
		public Int32 snapshot;						//Snapshot
		public Int32 record;						//Record
		public Int32 upload_interval;					//设备主动上报报警的时间间隔，单位：秒
		public Int32 enable_alarm_audio;				//是否开启报警声音
		public Int32 schedule_enable;					//Schedule record enable，继失守后是否自动开始布防设置
		public Int32 schedule_sun_0;
		public Int32 schedule_sun_1;
		public Int32 schedule_sun_2;
		public Int32 schedule_mon_0;
		public Int32 schedule_mon_1;
		public Int32 schedule_mon_2;
		public Int32 schedule_tue_0;
		public Int32 schedule_tue_1;
		public Int32 schedule_tue_2;
		public Int32 schedule_wed_0;
		public Int32 schedule_wed_1;
		public Int32 schedule_wed_2;
		public Int32 schedule_thu_0;
		public Int32 schedule_thu_1;
		public Int32 schedule_thu_2;
		public Int32 schedule_fri_0;
		public Int32 schedule_fri_1;
		public Int32 schedule_fri_2;
		public Int32 schedule_sat_0;
		public Int32 schedule_sat_1;
		public Int32 schedule_sat_2;

    };

	#endregion

    /// <summary>
    /// No StructLayout attribute, but C# structs default to sequential layout; two Int16 fields
    /// give 4 bytes.
    /// </summary>
    public struct MESSAGE_HEAD
    {
        public Int16 nStartCode;
        public Int16 nCmd;
    }

    //设备广播搜索参数
    [StructLayout(LayoutKind.Sequential)]
    public struct BCASTPARAM
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szIpAddr;                         //网络地址
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szMask;                           //网络掩码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szGateway;                        //网关
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szDns1;                           //首选DNS
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string szDns2;                           //备选DNS
        /// <summary>
        /// The raw 6-byte MAC, zero bytes included.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] szMacAddr;                        //MAC地址
        /// <summary>
        /// The 6-byte MAC ends at offset 86, which is already 2-aligned, so nPort follows with no
        /// padding.
        /// </summary>
        public UInt16 nPort;                            //端口
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dwDeviceID;                       //DeviceID
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szDevName;                        //设备名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string sysver;                           //系统版本
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string appver;                           //应用版本
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szUserName;                       //用户名
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPassword;                       //密码
        /// <summary>
        /// sysmode and dhcp are single bytes here, unlike the Int32 dhcp of STRU_NETWORK_PARAMS.
        /// </summary>
        public byte sysmode;
        public byte dhcp;                               //是否打开DHCP客户端
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string other;
        /// <summary>
        /// With other and other1 the record ends at 320 bytes; its largest field alignment is 2, so
        /// no trailing padding is added.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string other1;
    }

}
