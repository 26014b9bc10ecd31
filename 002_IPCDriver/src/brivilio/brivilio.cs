/*
 * Defines binary layouts for a device protocol: a message header, frames with a 128 KiB payload
 * buffer, a network discovery reply, and login and record settings. It also declares callbacks
 * that receive buffers, alarm and event codes, wave data and parameter replies. Two enums supply
 * the numeric codes, AlarmType for alarms and DeviceParam for parameter commands. The structs are
 * sequential with fixed-width ANSI strings, so field order and sizes are the byte contract with
 * the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// Four bytes in all. nStartCode is signed, so the 0xAAAA pattern is stored as
    /// unchecked((short)0xAAAA) and reads back as -21846; a plain comparison with the int literal
    /// 0xAAAA is never true.
    /// </summary>
    public struct MESSAGE_HEAD
    {
        public Int16 nStartCode;	//0xAAAA
        public Int16 nCmd;			//命令类型
    }

    public static class ConstDefine
    {
        /// <summary>
        /// 128 × 1024 = 131072 bytes; the same constant sizes FrameData.frameBuf, so changing it
        /// changes that struct's marshaled size.
        /// </summary>
        public const int MAX_FRAME_BUF_SIZE = 1024 * 128;	//帧的最大长度    
    }
    /// <summary>
    /// Marshals to the 32-byte FrameHead followed by all 131072 buffer bytes, 131104 bytes in
    /// total, whatever head.len says.
    /// </summary>
    public struct FrameData	{
        public FrameHead head;		//帧数据
        /// <summary>
        /// The frame's binary data, zero bytes included.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstDefine.MAX_FRAME_BUF_SIZE)]
        public Byte[] frameBuf;		//帧缓冲
    }
    /// <summary>
    /// With default ANSI marshaling streamid takes one byte, so militime sits at offset 6, sectime
    /// at 8, frameno at 12, len at 16, version and size at 20 and 21, other at 22, and the adpcm
    /// fields at 24 and 28, for 32 bytes.
    /// </summary>
    public struct FrameHead	{
        public UInt32 startcode;	//start code
        public Byte type;		//类型。视频，音频等。如果是视频，连续的视频帧【有相同的startcode】组成一个图像
        public Char streamid;	//码流id。 主码流or子码流。frames per iframe
        public UInt16 militime;	//modulu of 1000. we don't have this time resolution.
        public UInt32 sectime;	//time of epoch in secs 
        public UInt32 frameno;	//frame sequence number.
        /// <summary>
        /// Any len above ConstDefine.MAX_FRAME_BUF_SIZE cannot fit in FrameData.frameBuf.
        /// </summary>
        public UInt32 len;		//长度，除了不算head的长度，都要算进去
        public Byte version;	//version for frame
        public Byte size;		//size including startcode, size and crc at the end; size includes header+frame
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public String other;		//保留字段
        public Int32 adpcmindex;	//adpcm上一帧数据中保存的最后一个index
        public Int32 adpcmsample;	//adpcm上一帧数据中保存的最后一个sample
    }

    /// <summary>
    /// Discovery reply; szMacAddr holds the raw 6-byte MAC, zero bytes included.
    /// </summary>
    public struct BCASTPARAM
    {
        /// <summary>
        /// The reply marshals to 320 bytes with no padding; the five 16-byte address strings fill
        /// offsets 0 to 79, each holding up to 15 characters, the length of the longest dotted IPv4
        /// text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String szIpAddr;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String szMask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String szGateway;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String szDns1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String szDns2;
        /// <summary>
        /// Six raw bytes at offsets 80 to 85, so nPort lands on 86 and dwDeviceID on 88;
        /// BitConverter.ToString renders them as hyphen-separated hex pairs for display.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public Byte[] szMacAddr;
        public UInt16 nPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String dwDeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public String szDevName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String sysver;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public String appver;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String szUserName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public String szPassword;
        public Byte sysmode;
        public Byte dhcp;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public String other;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public String other1;
    }


    /// <summary>
    /// If one of these delegates is handed to native code, keep a managed reference to it for as
    /// long as the native side may call it, or the garbage collector can reclaim it.
    /// </summary>
    public delegate void AVDataCallBack(IntPtr buffer, UInt32 bufferSize, IntPtr userData);
    public delegate void AlarmCallBack(UInt32 nType, IntPtr pContext);
    public delegate void WaveDataCallback(IntPtr pData, UInt32 nDataLen, IntPtr pContext);
    public delegate void EventCallbackHandler(UInt16 eventType, IntPtr userdata);
    public delegate void P2PModeCallBack(UInt32 nType, IntPtr pContext);

    /// <summary>
    /// Codes start at 0x19, and 0x2A to 0x3F are unassigned; from 0x40 on, codes come in blocks of
    /// four, one block per source and one code per numbered unit.
    /// </summary>
    public enum AlarmType:int{
        none = 0x00,
        NET_EVENT_ALARM_CLEAR		= 0x19,		//清除报警
        NET_EVENT_ALARM_MOTION_START		= 0x20,		//移动侦测报警开始
        NET_EVENT_ALARM_GPIO_START		= 0x21,		//Gpio检测报警开始
        NET_EVENT_ALARM_MOTION_END		= 0x22,		//移动侦测报警结束
        NET_EVENT_ALARM_GPIO_END		= 0x23,		//Gpio检测报警结束
        NET_EVENT_ALARM_AUDIO_START		= 0x24,		//	音频检测报警开始
        NET_EVENT_ALARM_IR  = 0x25,     //红外检测报警开始
        NET_EVENT_ALARM_DOORSENSOR		        = 0x26,		    //门磁检测报警开始
        NET_EVENT_ALARM_SMOKE		= 0x27,		//烟感检测报警开始
        NET_EVENT_ALARM_BELLITF		= 0x28,		//手拉报警
        NET_EVENT_ALARM_DOORBELL_PRESS		        = 0x29,		        //门铃按键被按下
        /// <summary>
        /// Within the blocks, block = (code − 0x40) / 4 and unit = (code − 0x40) % 4 + 1; for 0x4D,
        /// 13 / 4 = 3 picks the window block and 13 % 4 + 1 = 2 gives NET_EVENT_ALARM_WINDOW2.
        /// </summary>
        NET_EVENT_ALARM_REMOTE_CONTROL1		        = 0x40,		//遥控器按键1被按下
        NET_EVENT_ALARM_REMOTE_CONTROL2		= 0x41,		//遥控器按键2被按下
        NET_EVENT_ALARM_REMOTE_CONTROL3		= 0x42,		//遥控器按键3被按下
        NET_EVENT_ALARM_REMOTE_CONTROL4		        = 0x43,		    //遥控器按键4被按下
        NET_EVENT_ALARM_DOORBELL1		        = 0x44,		                //门铃1
        NET_EVENT_ALARM_DOORBELL2		        = 0x45,		//门铃2
        NET_EVENT_ALARM_DOORBELL3		= 0x46,		//门铃3
        NET_EVENT_ALARM_DOORBELL4		= 0x47,		//门铃4
        NET_EVENT_ALARM_HALL1		            = 0x48,		                //门磁报警门
        NET_EVENT_ALARM_HALL2		= 0x49,		//门磁报警铃2
        NET_EVENT_ALARM_HALL3		= 0x4a,		//门磁报警铃3
        NET_EVENT_ALARM_HALL4		= 0x4b,		//门磁报警铃4 
        NET_EVENT_ALARM_WINDOW1		        = 0x4c,		                //窗户1报警
        NET_EVENT_ALARM_WINDOW2		= 0x4d,		//窗户2报警
        NET_EVENT_ALARM_WINDOW3		= 0x4e,		//窗户3报警
        NET_EVENT_ALARM_WINDOW4		= 0x4f,		//窗户4报警
        NET_EVENT_ALARM_VERANDA1		        = 0x50,		                //阳台1报警
        NET_EVENT_ALARM_VERANDA2		= 0x51,		//阳台2报警
        NET_EVENT_ALARM_VERANDA3		= 0x52,		//阳台3报警
        NET_EVENT_ALARM_VERANDA4		= 0x53,		//阳台4报警
        NET_EVENT_ALARM_BEDROOM1		        = 0x54,		//卧室1报警
        NET_EVENT_ALARM_BEDROOM2		= 0x55,		//卧室2报警
        NET_EVENT_ALARM_BEDROOM3		= 0x56,		//卧室3报警
        NET_EVENT_ALARM_BEDROOM4		= 0x57,		//卧室4报警
        NET_EVENT_ALARM_YARD1		            = 0x58,		                //院子1报警
        NET_EVENT_ALARM_YARD2		= 0x59,		//院子2报警
        NET_EVENT_ALARM_YARD3		= 0x5a,		//院子3报警
        NET_EVENT_ALARM_YARD4		= 0x5b,		//院子4报警
        NET_EVENT_ALARM_OTHER1		        = 0x5c,		//其他1报警
        NET_EVENT_ALARM_OTHER2		= 0x5d,		//其他2报警
        NET_EVENT_ALARM_OTHER3		        = 0x5e,		//其他3报警
        NET_EVENT_ALARM_OTHER4		= 0x5f,		//其他4报警
    }



    /// <summary>
    /// Same 260-byte layout as IPCDriver.__login_user_info_t, but the port field is named ServPort
    /// and the two are separate types.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct __login_user_info_t {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szUser;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szPwd;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szServIp;
        public Int32 ServPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public String szDid;
    };

    public struct __param_network {
        public Int32 dhcp;
    };

    /// <summary>
    /// The message arrives as a raw pointer with no marshaler conversion, so a handler reads it
    /// itself, for example with Marshal.PtrToStringAnsi(pszMessage, nMessageLen).
    /// </summary>
    public delegate void get_param_callback(
            UInt16 nParamType,
            IntPtr pszMessage,
            UInt16 nMessageLen,
            IntPtr pUser);
    public delegate void set_param_callback(
            UInt16 nParamType,
            UInt16 nResult,
            IntPtr pUser);

    /// <summary>
    /// 784 bytes, matching IPCDriver.record_info_t field for field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct record_info_t {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String szPath;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String szName;
        public UInt32 recordFileLen;
        public UInt32 recordTimeLen;
        public UInt32 reservedDiskSpace;
        public Int32 recordCover;
    };

    /// <summary>
    /// From 0x2000 to 0x2018 a SET code is usually followed by its GET code; the values jump from
    /// 0x2009 to 0x2010, leaving 0x200A to 0x200F unused, and every value fits in 16 bits.
    /// </summary>
    public enum DeviceParam :int
    {
        SET_PARAM_NETWORK = 0x2000,
        GET_PARAM_NETWORK = 0x2001,
        SET_PARAM_USERINFO = 0x2002,
        GET_PARAM_USERINFO = 0x2003,
        SET_PARAM_DDNS = 0x2004,
        GET_PARAM_DDNS = 0x2005,
        SET_PARAM_FTP = 0x2006,
        GET_PARAM_FTP = 0x2007,
        SET_PARAM_MAIL = 0x2008,
        GET_PARAM_MAIL = 0x2009,
        SET_PARAM_PTZ = 0x2010,
        GET_PARAM_PTZ = 0x2011,
        SET_PARAM_WIFI = 0x2012,
        GET_PARAM_WIFI = 0x2013,
        GET_PARAM_WIFI_LIST = 0x2014,
        SET_PARAM_DATETIME = 0x2015,
        GET_PARAM_DATETIME = 0x2016,
        SET_PARAM_ALARM = 0x2017,
        GET_PARAM_ALARM = 0x2018,

        /// <summary>
        /// Here the order flips, GET before SET, so a SET code is not always the lower of the pair.
        /// </summary>
        GET_PARAM_RECORDSCH = 0x2021,
        SET_PARAM_RECORDSCH = 0x2022,
        SET_PARAM_SDFORMAT = 0x2024,
        GET_CAMERA_PARAMS = 0x2025,
        SET_CAMERA_PARAMS = 0x2026,
        SET_FACTORY_PARAM = 0x2027,
        /// <summary>
        /// A second block runs without gaps from 0x2700 through 0x270E, skips 0x270F, then
        /// continues from 0x2710 to 0x2726.
        /// </summary>
        REBOOT_EDV = 0x2700,
        GET_PARAM_STATUS = 0x2701,
        SET_PARAM_ALIAS = 0x2702,
        GET_PARAM_APWIFI = 0x2703,
        SET_PARAM_APWIFI = 0x2704,
        GET_LOGIN_PARAM = 0x2705,
        SEARCH_RECORD_FILE = 0x2706,
        WIFI_SCAN = 0x2707,
        CHECK_USER = 0x2708,
        GET_PARAM_ONVIF = 0x2709,
        SET_PARAM_ONVIF = 0x270A,

        GET_PARAM_RTSP = 0x270B,
        SET_PARAM_RTSP = 0x270C,
        //060300
        GET_PARAM_ONLINE_USER = 0x270D,

        GET_SNAPSHOT = 0x270E,

        //ARM9
        RESTORE_FACTORY = 0x2710,

        SET_IOS_PUSH = 0x2711,
        SET_IOS_PUSH_STOP = 0x2712,

        GET_PARAM_ALARM_CAM_LIST = 0x2713,
        SET_PARAM_ALARM_CAM_PRESET_CTRL = 0x2714,
        SET_PARAM_ALARM_CAM_CODE = 0x2715,
        DOOR_BELL_CONTROL = 0x2716,
        SET_TRANSMIT_FILE = 0x2717,
        SET_TRANSMIT_FILE_PROGRESS = 0x2718,

        SET_UPGRADE_FILE_CONFIRM = 0x2719,

        GET_PARAM_FILE_MD5 = 0x271A,

        SET_DOOR_BELL_VOICE_LANGUAGE = 0x271B,
        GET_DOOR_BELL_VOICE_LANGUAGE = 0x271C,

        SET_DOOR_BELL_MASTER_BUSY = 0x271D,

        SET_PARAM_EXTRA = 0x271E,//at mar 9,2016.

        /// <summary>
        /// Preset n maps to 29 + n, so these two bound 32 codes; only the ends are named, and they
        /// lie far below the 0x2000 range.
        /// </summary>
        ALARM_PRESET_SET1 = 30, //30~61, same with pc
        ALARM_PRESET_SET32 = 61,

        GET_PARAM_ALARM_PTZ_LIST = 0x271F,
        SET_PARAM_ALARM_PTZ = 0x2720,

        SET_PARAM_CALL_ALARM_PTZ = 0x2721,

        GET_PARAM_DOORBELL_USER = 0x2722,
        SET_PARAM_DOORBELL_USER = 0x2723,
        CHECK_DOORBELL_USER = 0x2724,
        
        SEND_PARAM_SERIAL_DATA = 0x2725,
        RECV_PARAM_SERIAL_DATA = 0x2726,
    }
}
