/*
 * Static registry of monitoring devices and their groups, filled from the database by LoadIPC.
 * Devices are held twice: in the IPCs list and in DictIPC keyed by GUID. AddIPC and RemoveIPC keep
 * the two in step, and the GUID key is what rejects duplicates. Loading connects nothing:
 * ConnectAllIPC opens every device on the calling thread, and ConnectIPCAsyn opens one device on a
 * background worker whose DoWork handler takes the device from the worker argument.
 */
using System.Collections.Generic;
using IPCDriver;
using IPCCommon.CoreObj;
using Raltebex.DBInterface;

namespace IPCCommon
{
    public class IPCMng
    {

        private static List<IPC> _ipcs = new List<IPC>();
        /// <summary>
        /// Assigning this replaces only the list; DictIPC keeps its entries, so later AddIPC calls
        /// still reject GUIDs stored there.
        /// </summary>
        public static List<IPC> IPCs
        {
            get { return IPCMng._ipcs; }
            set { IPCMng._ipcs = value; }
        }

        private static Dictionary<string, IPC> _dictIPC = new Dictionary<string, IPC>();
        public static Dictionary<string, IPC> DictIPC
        {
            get { return IPCMng._dictIPC; }
        }



        private static List<IPCGroup> _ipcGroups = new List<IPCGroup>();
        public static List<IPCGroup> IPCGroups
        {
            get { return IPCMng._ipcGroups; }
            set { IPCMng._ipcGroups = value; }
        }

        /// <summary>
        /// Runs on the background worker; the device arrives as the worker argument passed by
        /// AddIPC or ConnectIPCAsyn.
        /// </summary>
        private static void ConnectIPC_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            IPC ipc= e.Argument as IPC;
            IPCSDK.OpenDevice(ipc);
            
        }
        private static void ConnectIPC_DoWorkCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
           
        }
        private static void LogoutIPC_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            IPC ipc = e.Argument as IPC;
            IPCSDK.CloseDevice(ipc);
        }
        private static void LogoutIPC_DoWorkCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// 加载所有分组及IPC
        /// </summary>
        public static void LoadIPC()
        {
            // The dictionary is cleared before reloading so that AddIPC below does not reject
            // devices left from an earlier load as duplicates.
            _dictIPC.Clear();
            //加载分组
            List<IRecord> listGroups = DBHelper.GetRecords(typeof(IPCEntity.TIPCGroup).Namespace, IPCEntity.TIPCGroup.TableNameCns, "");
            _ipcGroups.Clear();
            for (int i = 0; i < listGroups.Count; i++)
            {
                IPCGroup ipcg = new IPCGroup();
                ipcg.Entity = (IPCEntity.TIPCGroup)listGroups[i];
                _ipcGroups.Add(ipcg);
            }
            //加载IPC
            List<IRecord> listIPCs = DBHelper.GetRecords(typeof(IPCEntity.TIPC).Namespace, IPCEntity.TIPC.TableNameCns, "");
            _ipcs.Clear();
            for (int i = 0; i < listIPCs.Count; i++)
            {
                IPC ipc = new IPC();
                ipc.Entity = (IPCEntity.TIPC)listIPCs[i];
                // When two database rows share a GUID, the first one wins and the later one is
                // only reported. For example, rows A then B that both have GUID g keep A, and the
                // message prints B's name beside A's.
                if (!_dictIPC.ContainsKey(ipc.GUID))
                {
                    AddIPC(ipc);
                }
                else
                {
                    StaticRes.PrintMsg("Error", string.Format("存在重复ID的设备：{0}[{1}]--{2}[{1}]", ipc.Name, ipc.GUID, _dictIPC[ipc.GUID].Name), true);
                }
            }
            
        }
        /// <summary>
        /// 连接所有设备登录
        /// </summary>
        public static void ConnectAllIPC()
        {
            // Opens each device in turn on the calling thread, so this returns only after every
            // OpenDevice call has returned.
            for (int i = 0; i < _ipcs.Count; i++)
            {
                IPCSDK.OpenDevice(_ipcs[i]);
            }
        }

        public static void SetIPCStatus(IPC ipc, IPCStatus state)
        {
            if (ipc != null)
            {
                ipc.Status = state;
            }
        }

        /// <summary>
        /// Matches on the entity's Uid rather than on GUID, and returns null when no device
        /// matches.
        /// </summary>
        public static IPC GetIPC(string deviceid)
        {
            return _ipcs.Find(p => p.Entity.Uid == deviceid);
        }
        /// <summary>
        /// 添加IPC(需要判断存在性)
        /// </summary>
        /// <param name="ipc">设备</param>
        /// <param name="bConnect">是否异步连接设备</param>
        public static bool AddIPC(IPC ipc, bool bConnect=false) 
        {
            if (_dictIPC.ContainsKey(ipc.GUID))
            {
                return false;
            }
            _ipcs.Add(ipc);
            _dictIPC.Add(ipc.GUID, ipc);
            // With bConnect false, as in LoadIPC, the device is only registered and no connection
            // starts.
            if (bConnect)
            {
                StaticRes.StartBackWorker(new System.ComponentModel.DoWorkEventHandler(ConnectIPC_DoWork), new System.ComponentModel.RunWorkerCompletedEventHandler(ConnectIPC_DoWorkCompleted), ipc);
            }
            return true;
        }
        /// <summary>
        /// Removes the device from both collections and then starts a background logout, even when
        /// the device was not registered.
        /// </summary>
        public static void RemoveIPC(IPC ipc)
        {
            if (_dictIPC.ContainsKey(ipc.GUID))
            {
                _dictIPC.Remove(ipc.GUID);
            }
            _ipcs.Remove(ipc);
            LogoutIPCAsyn(ipc);
        }

        public static void ConnectIPCAsyn(IPC ipc)
        {
            StaticRes.StartBackWorker(new System.ComponentModel.DoWorkEventHandler(ConnectIPC_DoWork), new System.ComponentModel.RunWorkerCompletedEventHandler(ConnectIPC_DoWorkCompleted), ipc);
        }
        public static void LogoutIPCAsyn(IPC ipc)
        {
            StaticRes.StartBackWorker(new System.ComponentModel.DoWorkEventHandler(LogoutIPC_DoWork), new System.ComponentModel.RunWorkerCompletedEventHandler(LogoutIPC_DoWorkCompleted), ipc);
        }
    }
}
