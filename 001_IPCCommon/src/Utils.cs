/*
 * Maps a device ID to a camera vendor using substring keys read from xml\Initialize\Initialize.xml
 * under the startup folder. Any call made while the cache is empty reads each
 * config/serverlist/server/host node and caches its key attribute with the vendor derived from its
 * company attribute. GetDeviceType then returns the vendor of the first cached key found inside
 * the ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IPCDriver;
using System.Xml;
using System.Windows.Forms;

namespace IPCCommon
{
    public class Utils
    {
        /// <summary>
        /// Shared across calls and filled only while empty, so edits to the file go unseen once a
        /// load has cached an entry; it keeps file order, which decides ties in the lookup.
        /// </summary>
        private static List<KeyModel> IPCProviderList = new List<KeyModel>();

        private class KeyModel
        {
            public string Key { get; set; }
            public IPCProvider bIPCProvider { get; set; }
        }

        public static IPCProvider GetDeviceType(string Did)
        {
            IPCProvider t = IPCProvider.Dahua;
            if (IPCProviderList.Count <= 0)
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load(Application.StartupPath + @"\xml\Initialize\Initialize.xml");
                XmlNodeList nodes = doc.SelectNodes("config/serverlist/server/host");
                foreach (XmlNode n in nodes)
                {
                    XmlAttribute att = n.Attributes["key"];
                    string key = att == null ? null : att.Value;
                    // Nodes without a key or company attribute, or with an empty key, add nothing
                    // to the cache.
                    if (att != null)
                    {
                        XmlAttribute attCompany = n.Attributes["company"];
                        if (attCompany != null)
                        {
                            switch (attCompany.Value)
                            {
                                // Company 1 or 2, or any unlisted value, maps to Dahua; only 3
                                // maps to Uniview.
                                case "1":
                                case "2":
                                    t = IPCProvider.Dahua;
                                    break;
                                case "3":
                                    t = IPCProvider.Uniview;
                                    break;
                                default:
                                    t = IPCProvider.Dahua;
                                    break;
                            }
                            if (key != null && key != "")
                            {
                                // A key already cached keeps its first vendor, and a later node
                                // with the same key is skipped.
                                var ipc = IPCProviderList.Where(m => m.Key == key);
                                if (ipc != null && ipc.Count() <= 0)
                                {
                                    KeyModel IPCModel = new KeyModel();
                                    IPCModel.Key = key;
                                    IPCModel.bIPCProvider = t;
                                    IPCProviderList.Add(IPCModel);
                                }
                            }

                        }

                    }
                }
            }

            // Substring match in file order, so the first key that appears anywhere in Did decides
            // the vendor. For example, with key "AB", the ID "xxABxx" matches. A null Did throws
            // here. No match gives Dahua, whatever company the last entry read above had.
            t = IPCProvider.Dahua;
            var k = IPCProviderList.Where(m => Did.Contains(m.Key));
            if (k != null && k.Count() > 0)
            {
                KeyModel KeyResult = k.First();
                t = KeyResult.bIPCProvider;
            }
            return t;
        }
    }
}
