/*
 * Declares P/Invoke bindings to a native recorder library that records audio and video frames into
 * a file named by the path given to vcp_start_record. It also declares the media-type and codec-id
 * constants. Native objects come back as opaque IntPtr handles, which the caller keeps and passes
 * back into the recording, audio and stop calls. The vcp_trans_codec handle has its own release
 * call, free_trans_codec.
 */
using System;
using System.Runtime.InteropServices;

namespace IPCDriver.MP4Write
{
    public class AVRecorder
    {
        public const int TM_MEDIA_AUDIO = 0;
        public const int TM_MEDIA_VIDEO = 1;
        public const int H264_ID = 1;
        public const int AMRNB_ID = 2;
        public const int AMRWB_ID = 3;
        public const int AAC_ID = 4;
        public const int PCMA_ID = 5;
        public const int PCMU_ID = 6;
        public const int MAX_STREAM_NUM = 2;
        /// <summary>
        /// Relative path, so the DLL is looked up under a "brivilio" folder in the normal DLL
        /// search paths.
        /// </summary>
        private const string NetDllName = "brivilio\\AVRecorder.dll";

        [DllImport(NetDllName,
       EntryPoint = "vcp_trans_codec",
       CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr vcp_trans_codec(int type, int freq, int channels, int samples);

        /// <summary>
        /// No CallingConvention is set here, so the DllImport default applies instead of the Cdecl
        /// that the other entry points declare.
        /// </summary>
        [DllImport(NetDllName,
         EntryPoint = "free_trans_codec")]
        public static extern void free_trans_codec(IntPtr pt);

        /// <summary>
        /// The byte array is passed as a pointer to its first element, so data_len is the only size
        /// the native side receives.
        /// </summary>
        [DllImport(NetDllName,
       EntryPoint = "vcp_record_audio",
       CallingConvention = CallingConvention.Cdecl)]
        public static extern int vcp_record_audio(IntPtr hd, IntPtr pt, byte[] data, int data_len, uint ts);


        /// <summary>
        /// Pack = 1 with sequential layout gives four back-to-back 32-bit ints in declaration
        /// order: 16 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct VCP_AAC_INFO
        {
            public int sbr;
            public int sampleRate;
            public int channel;
            public int bitsPerSample;
        }


        /// <summary>
        /// path is marshalled with the DllImport default ANSI character set, and audioInfo goes
        /// across as a raw byte pointer with no length.
        /// </summary>
        [DllImport(NetDllName, EntryPoint = "vcp_start_record", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr vcp_start_record(string path, int vcodecid, int frameRate, int acodecid, byte[] audioInfo);


        [DllImport(NetDllName, EntryPoint = "vcp_stop_record", CallingConvention = CallingConvention.Cdecl)]
        public static extern void vcp_stop_record(IntPtr pc, IntPtr pt);


        [DllImport(NetDllName, EntryPoint = "vcp_record_hook", CallingConvention = CallingConvention.Cdecl)]
        public static extern int vcp_record_hook(IntPtr hd, int type, byte[] data, int data_len, uint ts, int frame_type);


    }
}
