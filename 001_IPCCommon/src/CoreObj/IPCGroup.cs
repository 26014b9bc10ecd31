/*
 * Wraps a TIPCGroup data entity and exposes its name and ID as strings, read live from whichever
 * entity is currently assigned.
 */
using System;
using IPCEntity;

namespace IPCCommon.CoreObj
{
    public class IPCGroup
    { 
        ///<summary>
        ///数据实体对象<br></br>
        ///</summary>
        public TIPCGroup Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        ///<summary>
        ///名称<br></br>
        ///</summary>
        public String Name
        {
            get { return _entity.Namex; }
        }
        #region GUID
        ///<summary>
        ///GUID<br></br>
        ///属性为字符型，操作为对象的ID属性<br></br>
        ///</summary>
        public String GUID
        {
            get { return _entity.ID.ToString(); }
        }
        #endregion
        /// <summary>
        /// Starts with a fresh entity so Name and GUID work before Entity is set; replacing Entity
        /// changes what both return.
        /// </summary>
        private TIPCGroup _entity = new TIPCGroup();
    }
}
