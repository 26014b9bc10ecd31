/*
 * Keeps the chosen language and the string tables for that language. Load reads the choice from
 * Localization.xml and then parses the matching Lang_<code>.xml into per-unit dictionaries; the
 * order matters because the string file name is built from CurLang. ChangeLanguage saves a new
 * choice, reloads the tables and raises LangResourcesLoaded before LangChanged. StrDictPublic and
 * StrDictLogType are replaced rather than edited on each load, so a caller holding an earlier
 * reference keeps the earlier language's strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Serialization;

using IPCCommon;

namespace IPCCommon.Localization
{
    /// <summary>
    /// 语言管理类
    /// </summary>
    public static class LangMng
    {
        //语言信息
        static Langs _LangInfo;
        /// <summary>
        /// Null until Load has run; ChangeLanguage reads CurLang from it.
        /// </summary>
        public static Langs LangInfo
        {
            get { return _LangInfo; }
        }

        //所有语言串资源
        static Dictionary<string, Dictionary<string,string>> dictAllStr = new Dictionary<string,Dictionary<string,string>>();
        //常用的语言资源
        public static Dictionary<string, string> StrDictPublic = new Dictionary<string, string>();
        //日志父子结构
        public static Dictionary<string, string> StrDictLogType = new Dictionary<string,string>();        

        /// <summary>
        /// 语言改变事件
        /// </summary>
        public static event EventHandler LangChanged;
        /// <summary>
        /// Raised before LangChanged with null sender and arguments, so handlers that refresh
        /// cached strings run before handlers reacting to the switch.
        /// </summary>
        public static event EventHandler LangResourcesLoaded;

        #region public methods ChangeLanguage
        public static bool ChangeLanguage(string lang)
        {
            // Choosing the current language again does nothing and returns true; false comes only
            // from a missing string file, and then the current choice is left as it was.
            if (_LangInfo.CurLang != lang.ToString())
            {
                string strFileName = StaticRes.LocalizationPath + "\\Lang_" + lang + ".xml";
                if (!File.Exists(strFileName))
                {
                    return false;
                }
                _LangInfo.CurLang = lang.ToString();
                // The choice is written to disk before the strings load, so an exception from
                // LoadStrResources propagates with the new language already saved and set in
                // _LangInfo.
                SaveLangInfo();
                LoadStrResources();
                if (null != LangResourcesLoaded)
                {
                    LangResourcesLoaded(null, null);
                }
                if (null != LangChanged)
                {
                    // Handlers receive the language code string as the sender.
                    LangChanged(lang, new EventArgs());
                }
            }
            return true;
        }

        /// <summary>
        /// An unknown unit gives a new empty dictionary rather than null; it is not stored, so
        /// entries added to it are not kept.
        /// </summary>
        public static Dictionary<string, string> GetStringResource(string unitName)
        {
            if (dictAllStr.ContainsKey(unitName))
            {
                return dictAllStr[unitName];
            }
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Takes the text between the last '[' and the last ']'. For "English [ENG]" the brackets
        /// sit at 8 and 12, so Substring(9, 3) gives "ENG". Without brackets, or with ']' before
        /// '[', the result is empty.
        /// </summary>
        public static string GetLangFromDesc(string sLanguageDesc)
        {
            string lang = string.Empty;
            int nleftIndex = sLanguageDesc.LastIndexOf('[');
            int nRightIndex = sLanguageDesc.LastIndexOf(']');
            if (nleftIndex > -1 && nRightIndex > -2 && nRightIndex > nleftIndex)
            {
                lang = sLanguageDesc.Substring(nleftIndex + 1, nRightIndex - nleftIndex - 1);
            }
            return lang;
        }
        #endregion

        #region public methods Load
        public static void Load()
        {
            LoadLangInfo();
            LoadStrResources();
        }
        #endregion

        #region private methods SaveLangInfo LoadLangInfo LoadStrResources
        static void SaveLangInfo()
        {
            XmlSerializer xs = new XmlSerializer(typeof(Langs));
            // FileMode.Create replaces any existing Localization.xml.
            Stream stream = new FileStream(StaticRes.LocalizationPath + "\\Localization.xml", FileMode.Create);
            xs.Serialize(stream, _LangInfo);
            stream.Close();
        }
        private static void LoadLangInfo()
        {
            try
            {
                string strFileName = StaticRes.LocalizationPath + "\\Localization.xml";
                // After this warning the defaults are kept and the missing file is not opened.
                if (!File.Exists(strFileName))
                {
                    _LangInfo = new Langs();
                    MsgBox.Error("语言信息文件不存在（The file is not exist）！\n" + strFileName);
                    return;
                }
                XmlSerializer xs = null;
                Stream stream = null;
                try
                {
                    xs = new XmlSerializer(typeof(Langs));
                    stream = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    object obj = xs.Deserialize(stream);
                    _LangInfo=obj as Langs;
                }
                catch (Exception)
                {
                    // A file that fails to deserialize gives the Langs defaults: language "CHS"
                    // and no items.
                    _LangInfo = new Langs();
                    MsgBox.Error("语言信息文件已损坏（The file is broken）！\n" + strFileName);
                }
                finally
                {
                    if (null != stream)
                    {
                        stream.Close();
                    }
                }

            }
            catch (Exception exx)
            {
                // Any other failure also falls back to the defaults, with the exception text shown
                // in a plain message box.
                _LangInfo = new Langs();
                MessageBox.Show(exx.ToString());
            }
        }

        private static bool LoadStrResources()
        {
            try
            {
                string strFileName = StaticRes.LocalizationPath + "\\Lang_" + _LangInfo.CurLang.ToString() + ".xml";
                if (!File.Exists(strFileName))
                {
                    throw new FileNotFoundException("语言文件不存在（The language file is not exist）！ \n"+strFileName);
                }
                XmlReader reader = null;
                Dictionary<string, Dictionary<string,string>> lang = new Dictionary<string, Dictionary<string,string>>();
                try
                {
                    XmlTextReader textReader = new XmlTextReader(strFileName);
                    textReader.XmlResolver = null;
                    reader = textReader;
                    string strMainKey = "";
                    // Single pass over all elements: each "unit" element names the table that the
                    // following "str" elements fill. A repeated unit name keeps adding to the same
                    // table, and a repeated key keeps its first value.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == "unit")
                            {
                                strMainKey = reader.GetAttribute("Name");
                                if (!lang.ContainsKey(strMainKey))
                                {
                                    lang.Add(strMainKey, new Dictionary<string, string>());
                                }
                                continue;
                            }
                            if (reader.Name == "str")
                            {
                                if (!lang[strMainKey].ContainsKey(reader.GetAttribute("key")))
                                {
                                    lang[strMainKey].Add(reader.GetAttribute("key"), reader.GetAttribute("value"));
                                }
                            }
                        }
                    }
                }
                catch(Exception)
                {
                    // A broken file is reported to the caller, and the loaded strings stay.
                    throw;
                }
                finally
                {
                    reader.Close();
                }

                //语言初始化
                dictAllStr = lang;
                // Each string file needs units "StrRes" and "LogTypeItems"; if either is missing
                // the indexer throws KeyNotFoundException after dictAllStr has already been
                // replaced.
                StrDictPublic = dictAllStr["StrRes"];
                StrDictLogType = dictAllStr["LogTypeItems"];

                // The method either returns true or throws; it has no path that returns false.
                return true;
            }
            catch (Exception exx)
            {
                throw exx;
            }
        }
        #endregion
    }
}
