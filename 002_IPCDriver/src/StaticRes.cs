/*
 * Supplies the application's startup folder and its res\localization subfolder, and wraps
 * XmlSerializer to write objects to a file or a memory stream and read them back from a file or
 * UTF-8 text. The serializer is built from the object's runtime type when writing and from T when
 * reading, so a round trip needs the same type on both sides.
 */
using System.IO;
using System.Xml.Serialization;

namespace IPCDriver
{
    public static class StaticRes
    {
        public static string AppPath
        {
            get
            {
                return System.Windows.Forms.Application.StartupPath;
            }
        }

        public static string LocalizationPath
        {
            get { return System.Windows.Forms.Application.StartupPath + "\\res\\localization"; }
        }

        public static void SerializeObj(object obj, string fileName)
        {
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            // FileMode.Create truncates any existing file, and the finally closes it even when
            // serialization throws.
            Stream stream = new FileStream(fileName, FileMode.Create);
            try
            {
                xs.Serialize(stream, obj);
            }
            finally
            {
                stream.Close();
            }
        }

        public static Stream SerializeObj(object obj)
        {
            XmlSerializer xs = new XmlSerializer(obj.GetType());
            // The returned MemoryStream is left positioned at its end, so callers must rewind it
            // before reading, and they own its disposal.
            Stream stream = new MemoryStream();
            xs.Serialize(stream, obj);
            return stream;
        }

        public static T Deserialize<T>(string xmlFile) where T : class 
        {
            T entity = default(T);

            XmlSerializer xs = new XmlSerializer(typeof(T));
            Stream stream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                // The as cast yields null instead of throwing when the result is not a T.
                entity = xs.Deserialize(stream) as T;
            }
            finally
            {
                stream.Close();
            }

            return entity;
        }

        public static T DeserializeFromText<T>(string xmlText) where T : class
        {
            // Only the exact empty string returns null; any other input goes to the serializer,
            // which throws on malformed XML.
            if (xmlText == "")
                return null;

            XmlSerializer xs = new XmlSerializer(typeof (T));
            Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xmlText));
            T entity = xs.Deserialize(stream) as T;

            return entity;
        }
        public static Stream Deserialize2<T>(string xmlFile, T objType) where T : class 
        {
            // Only opens the file read-only with shared reading and hands back the stream, which
            // the caller must close.
            Stream stream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            return stream;
        }
    }
}
