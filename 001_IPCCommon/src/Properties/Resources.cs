/*
 * Serves control images by name. Each property asks Get for a fixed name, and Get loads the
 * matching PNG on first use and caches the bitmap in a shared static dictionary. When the file is
 * missing, a blank square stands in, so controls still get an image of the expected size. Every
 * later read returns the same Bitmap instance, so callers must not dispose it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace IPCCommon.Properties
{
    /// <summary>
    /// 控件使用的图片：取程序目录下 res\images\名称.png，没有时为空白图（大小取名称末尾的数字，缺省 16）。
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Bitmap> _images = new Dictionary<string, Bitmap>();

        private static Bitmap Get(string name)
        {
            Bitmap image;
            if (!_images.TryGetValue(name, out image))
            {
                string file = Path.Combine(StaticRes.AppPath, "res", "images", name + ".png");
                // Trailing digits give the blank image's size: cameraStop32 gives 32 by 32, ipc36
                // gives 36 by 36, and folder or dir_LU, with no digits, give 16 by 16.
                Match size = Regex.Match(name, "[0-9]+$");
                int n = size.Success ? int.Parse(size.Value) : 16;
                // A Bitmap loaded from a file keeps that file open for the bitmap's lifetime.
                image = File.Exists(file) ? new Bitmap(file) : new Bitmap(n, n);
                // Blank images are cached too, so a file added while the program runs is not
                // picked up until restart.
                _images[name] = image;
            }
            return image;
        }

        public static Bitmap CameraNomal { get { return Get("CameraNomal"); } }
        public static Bitmap CameraOffline { get { return Get("CameraOffline"); } }
        public static Bitmap cameraStop32 { get { return Get("cameraStop32"); } }
        public static Bitmap capture { get { return Get("capture"); } }
        public static Bitmap circle48 { get { return Get("circle48"); } }
        public static Bitmap dir_B { get { return Get("dir_B"); } }
        public static Bitmap dir_L { get { return Get("dir_L"); } }
        public static Bitmap dir_LB { get { return Get("dir_LB"); } }
        public static Bitmap dir_LU { get { return Get("dir_LU"); } }
        public static Bitmap dir_R { get { return Get("dir_R"); } }
        public static Bitmap dir_RB { get { return Get("dir_RB"); } }
        public static Bitmap dir_RU { get { return Get("dir_RU"); } }
        public static Bitmap dir_U { get { return Get("dir_U"); } }
        public static Bitmap folder { get { return Get("folder"); } }
        public static Bitmap fullScreen { get { return Get("fullScreen"); } }
        public static Bitmap ipc36 { get { return Get("ipc36"); } }
        public static Bitmap ipcCloseAll32 { get { return Get("ipcCloseAll32"); } }
        public static Bitmap lamp { get { return Get("lamp"); } }
        public static Bitmap lampOff { get { return Get("lampOff"); } }
        public static Bitmap outputOff { get { return Get("outputOff"); } }
        public static Bitmap record { get { return Get("record"); } }
        public static Bitmap scrollX24 { get { return Get("scrollX24"); } }
        public static Bitmap scrollY24 { get { return Get("scrollY24"); } }
        public static Bitmap sound { get { return Get("sound"); } }
        public static Bitmap soundDis { get { return Get("soundDis"); } }
        public static Bitmap soundH { get { return Get("soundH"); } }
        public static Bitmap talk { get { return Get("talk"); } }
        public static Bitmap talkH { get { return Get("talkH"); } }
        public static Bitmap windows { get { return Get("windows"); } }
        public static Bitmap zoomIn { get { return Get("zoomIn"); } }
        public static Bitmap zoomOut { get { return Get("zoomOut"); } }
    }
}
