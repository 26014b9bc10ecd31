/*
 * Device-search request serialized under a config root, with a wait value that defaults to 5 and a
 * list of adapter addresses.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IPCDriver.Xml
{
    [Serializable]
    [XmlRoot("config")]
    public class XmlSearchDevice:XmlParam
    {
		private int _waitSencods = 5;
		public int wait {
			
			get {return _waitSencods;}
			set{_waitSencods = value;}
		}
		
		private List<DeviceSearchResultAdapter> _adapterList = new List<DeviceSearchResultAdapter>();
        /// <summary>
        /// Items are written as adapter elements inside the adapterlist element.
        /// </summary>
        [XmlArrayItem("adapter")]
		public List<DeviceSearchResultAdapter> adapterlist
		{
			get{return _adapterList;}
			set{_adapterList = value;}
		}
    }

	public class DeviceSearchResultAdapter
	{
		private string _address;
		public string address 
		{
			get {return _address;}
			set {_address = value;}
		}
	}
}
