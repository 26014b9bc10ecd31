/*
 * Loads a bitmap by image name from res/images under the current working directory, and returns
 * null when the file is absent; the caller owns and disposes the result.
 */
using System.Drawing;
using System.IO;
namespace IPCCommon
{
    public static class Res
    {
        public static Bitmap GetImage(ImageName name)
        {
            if (File.Exists(string.Format(Path.Combine("res", "images", "{0}.png"), name.ToString())))
            {
                return new Bitmap(string.Format(Path.Combine("res", "images", "{0}.png"), name.ToString()));
            }
            return null;
        }


        /// <summary>
        /// ex is appended as is, so it must include the dot: with ex ".gif", a name that prints as
        /// X looks for res/images/X.gif.
        /// </summary>
        public static Bitmap GetImage(ImageName name, string ex)
        {

            if (File.Exists(string.Format(Path.Combine("res", "images", "{0}{1}"), name.ToString(), ex)))
            {
                return new Bitmap(string.Format(Path.Combine("res", "images", "{0}{1}"), name.ToString(), ex));
            }
            return null;

        }

    }


}
