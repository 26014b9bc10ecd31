/*
 * Abstract base for request and config objects. GetXmlText turns the object's runtime type into
 * XML text by way of a temporary file. Deserialize rebuilds an object of that same type from an
 * XML file path.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace IPCDriver
{
    [Serializable]    
    public abstract class XmlParam
    {
        /// <summary>
        /// 获得XML字符串
        /// </summary>
        /// <returns></returns>
        public virtual string GetXmlText()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());

                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                // An empty prefix-to-namespace entry stops XmlSerializer from adding the xsi and
                // xsd declarations to the root element.
                namespaces.Add("", "");

                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Encoding = Encoding.UTF8;

                // The temporary file name comes from the current tick count and is relative, so
                // the file is written in the process's working directory.
                string tempFile = string.Format("{0}.xml", DateTime.Now.Ticks);
                
                XmlWriter xmlWriter = XmlWriter.Create(tempFile, setting);
                try
                {
                    serializer.Serialize(xmlWriter, this, namespaces);
                }
                catch (Exception)
                {
                    // A failed write closes its file and leaves none behind.
                    xmlWriter.Close();
                    File.Delete(tempFile);
                    throw;
                }
                xmlWriter.Close();

                XmlDocument doc = new XmlDocument();
                doc.Load(tempFile);
                
                string strXml = doc.InnerXml;                
                // The delete runs here on success; a failed write has already removed the file.
                File.Delete(tempFile);

                return strXml;
            }
            catch (Exception)
            {
                // Every failure, including the rethrow above, ends here, so callers get an empty
                // string rather than an exception.
                return "";
            }                     
        }

        /// <summary>
        /// 从XML文件反序列化该对象
        /// <param name="xmlFile">XML文件</param>
        /// </summary>
        public virtual XmlParam Deserialize(string xmlFile)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                XmlReader reader = XmlReader.Create(xmlFile);
                object obj;
                try
                {
                    obj = serializer.Deserialize(reader);
                }
                finally
                {
                    reader.Close();
                }

                // Returns a new object and leaves this instance unfilled, so callers must use the
                // return value.
                return (XmlParam)obj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  用指定的XML文本反序列化该对象
        /// </summary>
        /// <param name="xmltext"></param>
        public virtual XmlParam DeserializeFromXmlText(string xmltext)
        {
            // The base does not parse the text; derived types must override this to accept XML
            // text.
            return null;
        }

    }
}
