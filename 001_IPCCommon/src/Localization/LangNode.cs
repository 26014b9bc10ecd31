/*
 * Data that LangMng reads from and writes to Localization.xml through XmlSerializer: the current
 * language code and the list of languages offered, each item storing Name and Desc as XML
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IPCCommon.Localization
{
    /// <summary>
    /// 语言
    /// </summary>
    [Serializable] 
    public class Langs
    {
        /// <summary>
        /// Default kept when Localization.xml is missing or unreadable; LangMng builds the string
        /// file name Lang_&lt;code&gt;.xml from this value.
        /// </summary>
        private string _curLang = "CHS";         //当前所使用的语言
        private List<LangItem> _items=new List<LangItem>();          //系统可以使用的所有语言

        public string CurLang
        {
            get { return _curLang; }
            set
            {
                _curLang = value;
            }
        }
        /// <summary>
        /// 当前系统可以使用的语言
        /// </summary>
        public List<LangItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
    }
    /// <summary>
    /// 语言项
    /// </summary>
    [Serializable] 
    public class LangItem
    {
        string _name;                       //对应，文件名
        string _desc;                       //描述

        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [XmlAttribute]
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
    }
}
