/*
 * Abstract base for a pluggable module. A subclass reports its ModuleType, exposes its control
 * through UI and takes commands in ExecuteOrder. It asks the host for actions by calling Request,
 * which raises ModuleRequest. The remaining virtual hooks do nothing unless overridden.
 */
using System.Windows.Forms;

namespace IPCCommon
{
    //准备用于窗口管理
    public abstract class IModule
    {
        public abstract ModuleType ModuleType
        {
            get;
        }

        protected Control _ui;
        public virtual Control UI
        {
            get { return _ui; } //界面功能可能为懒加载
        }


        //功能开发者自己定义指令内容及传入参数
        public virtual void ExecuteOrder(ModuleOrder order, object arg)
        {
          
        }

        public event ModuleRequestEventHandler ModuleRequest;
        /// <summary>
        /// Does nothing when no host has subscribed to ModuleRequest.
        /// </summary>
        protected void Request(ModuleRequestType type, object arg)
        {
            if (ModuleRequest != null)
            {
                ModuleRequest(type, arg);
            }
        }
        public virtual void AppExit()
        {
        }
        public virtual void Logout()
        {
        }
        public virtual void ShowForm(object arg = null)
        {
        }

        public virtual void SetRight()
        {
        }


    }
}
