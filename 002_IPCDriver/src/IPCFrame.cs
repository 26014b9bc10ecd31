/*
 * Declares the marshaled shapes of a media frame, a fixed header followed by a 131072-byte payload
 * array, plus small enums for record file types and user rights.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver
{
    public static class ConstDefine
    {
        /// <summary>
        /// Must stay a compile-time constant because FrameData uses it as the SizeConst of
        /// frameBuf; 1024 * 128 = 131072 bytes.
        /// </summary>
        public const Int32 MAX_FRAME_BUF_SIZE = 1024 * 128;

    }


	//录像文件类型
	public enum RecordFileType 
	{
		RecordTypeUnknown = 0,		
		/// <summary>
		/// Values are single bits, so types can be combined and told apart; Timing | Moving gives
		/// 0x05.
		/// </summary>
		RecordTypeTiming = 0x01,	
		RecordTypeIO = 0x02,		
		RecordTypeMoving = 0x04,
	}


    //apk和摄像机的用户类型权限
	public enum DPC_USER_TYPE {
		DPC_USER_TYPE_ERROR = 0,	//无权限 	
		DPC_USER_TYPE_COM,		//user权限
		DPC_USER_TYPE_OP,		//privs_1以上权限
		DPC_USER_TYPE_ADMIN,	//admin权限
	}

    /// <summary>
    /// Sequential layout keeps declaration order, so changing or retyping a field shifts every
    /// later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FrameHead
    {
        public UInt32 startcode;    //开始码
        public byte type;
        public Char streamid;       //流编号
        public UInt16 militime;      //毫秒
        public UInt32 sectime;       //时间戳
        public UInt32 frameno;       //帧号
        public UInt32 len;           //帧长
        public byte version;        //逻辑地址版本
        public byte size;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
        public string other;
        public Int32 adpcmindex;
        public Int32 adpcmsample;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FrameData
    {
        public FrameHead head;
        /// <summary>
        /// The frame's 128 KB of binary data, zero bytes included.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = ConstDefine.MAX_FRAME_BUF_SIZE)]
        public byte[] frameBuf;
    }
}
