/*
 * Marshaling helpers that move interop structs between managed objects, byte arrays and unmanaged
 * pointers, sized by Marshal.SizeOf of the struct.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace IPCDriver
{
    /// <summary>
    /// StructToBytes copies through a temporary HGlobal block of the marshaled size, and
    /// BytesToStruct reverses it. BytesToStruct returns null when the array is shorter than the
    /// struct and ignores bytes past its size. For example, AP_STRU_DateTime is 24 bytes, so a
    /// 30-byte array converts from its first 24 bytes and a 20-byte array gives null.
    /// </summary>
    public class Utils
    {
        #region Convertion

        /// <summary>
        /// 将结构体转为字节数组
        /// </summary>
        /// <param name="structObj">要转换的结构体</param>
        /// <returns>转换后的byte数组</returns>
        public static byte[] StructToBytes(Object structObj)
        {

            //得到结构体的大小

            int size = Marshal.SizeOf(structObj);

            //创建byte数组

            byte[] bytes = new byte[size];

            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            //这个就是转换非托管内存的函数 第一个参数将数据源传到分配出来的内存空间

            Marshal.StructureToPtr(structObj, structPtr, false);

            //将内存空间转换为byte数组

            Marshal.Copy(structPtr, bytes, 0, size);

            //释放内存空间

            Marshal.FreeHGlobal(structPtr);

            //返回byte数组

            return bytes;

        }

        /// <summary>
        /// 将byte数组转换为结构体
        /// </summary>
        /// <param name="bytes">byte数组</param>
        /// <param name="strType">结构体类型</param>
        /// <returns>转换后的结构体</returns>
        public static Object BytesToStruct(byte[] bytes, Type strType)
        {

            //得到结构体的大小
            int size = Marshal.SizeOf(strType);

            //byte数组长度小于结构体的大小

            if (size > bytes.Length)
            {

                //返回空
                return null;

            }

            //分配结构体大小的内存空间
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            //将byte数组拷到分配好的内存空间
            Marshal.Copy(bytes, 0, structPtr, size);

            //将内存空间转换为目标结构体

            Object obj = Marshal.PtrToStructure(structPtr, strType);

            //释放内存空间

            Marshal.FreeHGlobal(structPtr);

            //返回结构体

            return obj;

        }
        #endregion

        #region Marshal

        /// <summary>
        /// Reads count structs laid end to end from p; a count of zero or less gives an empty list,
        /// and an exception stops the loop and returns the items read so far.
        /// </summary>
        public static List<T> MarshalPtrToStructArray<T>(IntPtr p, int count)
        {
            List<T> list = new List<T>();

            try
            {
                for (int i = 0; i < count; ++i)
                {
                    T obj = (T)Marshal.PtrToStructure(p, typeof(T));
                    list.Add(obj);
                    // Steps by the marshaled size using a 64-bit address; for a 24-byte T and a
                    // count of 3, the reads are at p, p+24 and p+48.
                    p = new IntPtr(p.ToInt64() + Marshal.SizeOf(typeof(T)));
                }
            }
            catch (Exception ex)
            {
              
            }

            return list;
        }

        /// <summary>
        /// On failure it returns default(T) instead of throwing, which is null for a reference type
        /// and all-zero fields for a struct.
        /// </summary>
        public static T MarshalPtrToStruct<T>(IntPtr p)
        {
            T obj = default(T);
            try
            {
                obj = (T)Marshal.PtrToStructure(p, typeof(T));
            }
            catch (Exception ex)
            {

            }


            return obj;
        }

        #endregion
    }

}
