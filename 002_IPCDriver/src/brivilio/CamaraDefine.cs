/*
 * Managed mirrors of camera interop structures, laid out so Marshal can copy them to and from
 * unmanaged memory, for example through the Utils helpers. Strings are fixed ByValTStr buffers and
 * arrays are fixed ByValArray blocks, so each struct has one fixed marshaled size. Under the
 * default Ansi character set, each string character takes one byte. Most structs use Pack=1 to
 * place fields back to back. The order, count and SizeConst of the fields set every offset, so
 * inserting, removing or resizing a field moves everything after it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace IPCDriver.brivilio
{
    /// <summary>
    /// Holds no state; it only groups the nested struct types.
    /// </summary>
    public class CamaraDefine
    {

      /// <summary>
      /// A 128-byte file name, then pos and mode, for 136 bytes in all; a longer name is cut to fit
      /// with room left for a terminating null.
      /// </summary>
      [StructLayout(LayoutKind.Sequential,Pack=1)]      
        public struct CameraPlayRecordFile {   
         [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string  szFilename;    
            public uint pos;   
            public Int32 mode;
        }; 

        /// <summary>
        /// Six Int32 fields make 24 bytes; Search_File nests two of these back to back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]      
        public struct AP_STRU_DateTime
        {
            public Int32 nYear;
            public Int32 nMonth;
            public Int32 nDay;
            public Int32 nHour;
            public Int32 nMinute;
            public Int32 nSecond;
        };


       
       /// <summary>
       /// 36 Int32 fields make 144 bytes. The schedule block runs Sunday through Saturday with
       /// three values per day, 21 in all, starting at offset 48 right after schedule_enable.
       /// </summary>
       [StructLayout(LayoutKind.Sequential,Pack=1)]  
       public struct STRU_ALARM_PARAMS
       {
           public Int32 motion_armed;
           public Int32 motion_sensitivity;
           public Int32 input_armed;
           public Int32 ioin_level;
           public Int32 iolinkage;
           public Int32 iolinkage_level;
           public Int32 alarmpresetsit;
           public Int32 mail;
           public Int32 snapshot;
           public Int32 record;
           public Int32 upload_interval;

           public Int32 schedule_enable;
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
           public Int32 alarm_audio;
           public Int32 alarm_temp;
           public Int32 pirenable;
       }; 

       /// <summary>
       /// Three Int32 fields, then a 64-byte server string, for 76 bytes.
       /// </summary>
       [StructLayout(LayoutKind.Sequential,Pack=1)]  
       public struct STRU_DATETIME_PARAMS
       {
           public Int32 now;
           public Int32 tz;
           public Int32 ntp_enable;
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
           public string ntp_svr;
       }; 
    
        /// <summary>
        /// Has no StructLayout attribute, so the default sequential layout applies. Every Int32
        /// already sits on a four-byte boundary (offsets 0, 260, 264 and 268), so the size is 272
        /// bytes, as it would be with Pack=1.
        /// </summary>
        public struct STRU_DDNS_PARAMS
        {
            public Int32 service;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string user;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string pwd;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string host;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string proxy_svr;
            public Int32 ddns_mode;
            public Int32 proxy_port;
            public Int32 ddns_status;
        }
        /// <summary>
        /// Three 64-byte strings, a 128-byte directory, then three Int32, for 332 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]  
        public struct STRU_FTP_PARAMS
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string svr_ftp;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string user;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string pwd;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string dir;
            public Int32 port;
            public Int32 mode;
            public Int32 upload_interval;
        }

        /// <summary>
        /// Eight 64-byte strings followed by three Int32 make 524 bytes; the four receiver fields
        /// are separate members, not an array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]  
        public struct STRU_MAIL_PARAMS
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string svr;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string user;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string pwd;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string sender;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string receiver1;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string receiver2;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string receiver3;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string receiver4;
            public Int32 port;
            public Int32 ssl;
            public Int32 smtpupload;
        }
        /// <summary>
        /// Five 64-byte address strings and three Int32 make 332 bytes; the addresses are held as
        /// text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]  
        public struct STRU_NETWORK_PARAMS
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string ipaddr;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string netmask;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string gatway;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string dns1;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string dns2;
            public Int32 dhcp;
            public Int32 port;
            public Int32 rtspport;
        }
       /// <summary>
       /// Ten Int32 fields, then a 16-byte array, for 56 bytes. When marshaling out,
       /// ptz_preset_on_off must be allocated with 16 elements, since an embedded array shorter
       /// than SizeConst makes the conversion throw.
       /// </summary>
       [StructLayout(LayoutKind.Sequential,Pack=1)]  
       public struct STRU_PTZ_PARAMS
       {
           public Int32 led_mode;
           public Int32 ptz_center_onstart;
           public Int32 ptz_run_times;

           public Int32 ptz_patrol_rate;
           public Int32 ptz_patrol_up_rate;
           public Int32 ptz_patrol_down_rate;
           public Int32 ptz_patrol_left_rate;
           public Int32 ptz_patrol_right_rate;
           public Int32 disable_preset;
           public Int32 ptz_preset;
           [MarshalAs(UnmanagedType.ByValArray,SizeConst=16)]
           public byte[] ptz_preset_on_off;
       }
        /// <summary>
        /// 29 Int32 fields make 116 bytes. It has the same three-per-day, Sunday-to-Saturday
        /// schedule block as STRU_ALARM_PARAMS, here starting at offset 16.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]  
        public struct STRU_RECORDSCH_PARAMS
        {
        
            public Int32 record_cover;
            public Int32 record_time;
            public Int32 record_size;
            public Int32 time_schedule_enable;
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
            public Int32 record_audio;
        }
        /// <summary>
        /// The five counters take 20 bytes and each entry takes 144, so the struct is 144,020 bytes
        /// and every conversion copies all 1000 slots.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]  
        public struct STRU_RECORD_FILE_LIST
        {
            public Int32 nCount;
            public Int32 nRecordCount;
            public Int32 nPageCount;
            public Int32 nPageIndex;
            public Int32 nPageSize;
            /// <summary>
            /// 1000 entries; nCount gives how many are valid.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray,SizeConst=1000)]
            public STRU_SDCARD_RECORD_FILE[] recordFile;
        }

        /// <summary>
        /// Two Int32, a 128-byte name, a UInt32 and an Int32 make 144 bytes per entry.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)]  
        public struct STRU_SDCARD_RECORD_FILE
        {
           public Int32 nFileCount;
           public Int32 nFileNo;
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
           public string szFileName;
           public UInt32 nFileDate;
           public Int32 nFileSize;
      
        }
        
        /// <summary>
        /// Has no StructLayout attribute. As ordered, every Int32 falls on a four-byte boundary
        /// (the first at offset 160, the last three from 240), so the default layout adds no
        /// padding and the size is 252 bytes.
        /// </summary>
        public struct STRU_STATUS_PARAMS
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)]
            public string sys_ver;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=96)]
            public string alias;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)]
            public string deviceid ;
            public Int32 alarm_status ;
            public Int32 sdcardstatus ;
            public Int32 sdcardtotalsize ;
            public Int32 sdcardremainsize ;

            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)]
            public string mac ;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)]
            public string wifimac ;
            public Int32 dns_status ;
            public Int32 upnp_status ;
            public Int32 wifi_status ;

            
        }
        
         /// <summary>
         /// Three user and password pairs of 64 bytes each, 384 bytes in all.
         /// </summary>
         [StructLayout(LayoutKind.Sequential,Pack=1)] 
        public struct STRU_USER_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string user1;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string pwd1;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string user2;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string pwd2;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string user3;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
            public string pwd3;
        }
        /// <summary>
        /// 812 bytes: enable, a 128-byte ssid, six Int32, four 128-byte keys, four Int32 and a
        /// 128-byte wpa_psk.
        /// </summary>
        [StructLayout(LayoutKind.Sequential,Pack=1)] 
        public struct STRU_WIFI_PARAMS
        {
            public Int32 enable;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string ssid;
            public Int32 channel;
            public Int32 mode;
            public Int32 authtype;
            public Int32 encrypt;
            public Int32 keyformat;
            public Int32 defkey;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string key1;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string key2;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string key3;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string key4;
            public Int32 key1_bits;
            public Int32 key2_bits;
            public Int32 key3_bits;
            public Int32 key4_bits;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
            public string wpa_psk;
        }
        
       /// <summary>
       /// Has no StructLayout attribute; its fields fall on natural boundaries (security at 128,
       /// mode and channel at 196 and 200), giving 204 bytes.
       /// </summary>
       public struct STRU_WIFI_SEARCH_RESULT
       {
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
           public string ssid ;
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
           public string mac ;
           public Int32 security;
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)]
           public string dbm0 ;
           [MarshalAs(UnmanagedType.ByValTStr,SizeConst=32)]
           public string dbm1 ;
           public Int32 mode ;
           public Int32 channel;
       }

       /// <summary>
       /// A four-byte count plus 32 fixed entries of 204 bytes make 6,532 bytes; the array field
       /// has the same name as its element type.
       /// </summary>
       [StructLayout(LayoutKind.Sequential,Pack=1)]  
       public struct STRU_WIFI_SEARCH_RESULT_LIST
       {
           public Int32 wifiCount ;
           [MarshalAs(UnmanagedType.ByValArray,SizeConst=32)]
           public STRU_WIFI_SEARCH_RESULT[] STRU_WIFI_SEARCH_RESULT;
       }
       /// <summary>
       /// Two AP_STRU_DateTime values make 48 bytes, with no padding under the default layout.
       /// </summary>
       public struct Search_File  
       {         
           public AP_STRU_DateTime startTime;             
           public AP_STRU_DateTime endTime;
       }
       /// <summary>
       /// The frame buffer is a fixed 524,288-byte (512 x 1024) block, so marshaling a Frame_Data
       /// always copies the whole block whatever the header holds.
       /// </summary>
       public struct Frame_Data  
        {
            public Frame_Head head;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512 * 1024)]
            public byte[] frameBuf;      
        }  
       /// <summary>
       /// Uses the default sequential layout. startcode, type, streamid, militime, sectime, frameno
       /// and len sit at offsets 0, 4, 5, 6, 8, 12 and 16 with no padding, so these first 20 bytes
       /// match a packed layout.
       /// </summary>
       public  struct Frame_Head
       {        
           public Int32 startcode;
        
           public byte  type;   //from 1-4
         
           public byte  streamid;


           public Int16 militime;       // millisecond of frame time
       
           public Int32 sectime;       // seconds of frame time    
       
           public Int32 frameno;        //  frame no
      
           public Int32 len;

           public char version;
    
           public byte size;
     
           [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
           public byte[] other;

           public byte other2;

           public byte byzone;

           [MarshalAs(UnmanagedType.ByValArray,SizeConst=6)]
           public byte[] other1;
       }

    }
}
