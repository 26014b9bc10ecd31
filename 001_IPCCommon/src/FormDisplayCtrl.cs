/*
 * Forwards window-animation requests to the Win32 AnimateWindow function in user32, passing the
 * handle, duration in milliseconds and flag bits unchanged, and returns its success result.
 */
using System;
using System.Runtime.InteropServices;


namespace IPCCommon
{
    public class FormDisplayCtrl
    {
        [DllImport("user32", EntryPoint = "AnimateWindow")]
        private static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        /// <summary>
        /// 显示窗体效果方式
        /// </summary>
        public static bool AnimateWinForm(IntPtr frmHandle, int dwTime, int style)
        {
            return FormDisplayCtrl.AnimateWindow(frmHandle, dwTime, style);
        }

    }
}
