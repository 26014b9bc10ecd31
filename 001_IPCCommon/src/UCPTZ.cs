/*
 * A pan-tilt-zoom button panel that sends each button press to IPCSDK for the camera assigned
 * through the IPC property. The eight direction buttons send a movement action on MouseDown and
 * Stop on MouseUp, so the camera moves only while a button is held. Center, ScrollX, ScrollY, IR
 * and Output are click toggles that keep their on or off state in the button's Tag, where null is
 * the first state. Most handlers return early while no IPC is set, so the property must be
 * assigned before the buttons act.
 */
using IPCCommon.CoreObj;
using System;
using System.Drawing;
using System.Windows.Forms;
using IPCDriver;
using IPCEntity;
using DevComponents.DotNetBar;

namespace IPCCommon
{
    public partial class UCPTZ : IPCUC
    {
        /// <summary>
        /// Builds the designer layout, then removes the designer border. It replaces the image of
        /// each button except btnCenter with one from Res.GetImage, so at run time those images
        /// come from Res rather than the designer resources.
        /// </summary>
        public UCPTZ()
        {
            InitializeComponent();
            this.BorderStyle = BorderStyle.None;
            btnB.Image = Res.GetImage(ImageName.dir_B);
            btnIR.Image = Res.GetImage(ImageName.lamp);
            btnL.Image = Res.GetImage(ImageName.dir_L);
            btnLB.Image = Res.GetImage(ImageName.dir_LB);
            btnLU.Image = Res.GetImage(ImageName.dir_LU);
            btnOutput.Image = Res.GetImage(ImageName.outputOff);
            btnR.Image = Res.GetImage(ImageName.dir_R);
            btnRB.Image = Res.GetImage(ImageName.dir_RB);
            btnRU.Image = Res.GetImage(ImageName.dir_RU);
            btnScrollX.Image = Res.GetImage(ImageName.scrollX24);
            btnScrollY.Image = Res.GetImage(ImageName.scrollY24);
            btnU.Image = Res.GetImage(ImageName.dir_U);
            btnZoomIn.Image = Res.GetImage(ImageName.zoomIn);
            btnZoomOut.Image = Res.GetImage(ImageName.zoomOut);
        }

        /// <summary>
        /// Target camera for every command sent from this panel. It stays null until a caller
        /// assigns it, and each handler reads it at the moment of the event, so a new value takes
        /// effect on the next press.
        /// </summary>
        private IPC _ipc;
        public IPC IPC
        {
            get { return _ipc; }
            set { _ipc = value; }
        }

        /// <summary>
        /// Starts a LeftUp move that continues until the matching MouseUp sends Stop. The same
        /// press and release pairing repeats below for U, RU, R, RB, B, LB and L, each with its own
        /// action.
        /// </summary>
        private void btnLU_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.LeftUp, 0, 0);
        }

        /// <summary>
        /// Release sends the shared Stop action, not a direction-specific one. If IPC became null
        /// after the press, this returns before anything is sent.
        /// </summary>
        private void btnLU_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        private void btnU_MouseDown(object sender, MouseEventArgs e)
        {
            if(_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Up, 0, 0);
        }

        private void btnU_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        private void btnRU_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.RightUp, 0, 0);
        }

        private void btnRU_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        private void btnR_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Right, 0, 0);
        }

        private void btnR_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        private void btnRB_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.RightDown, 0, 0);
        }

        private void btnRB_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        /// <summary>
        /// btnB is the bottom button, so its press maps to PTZActionType.Down.
        /// </summary>
        private void btnB_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Down, 0, 0);
        }

        private void btnB_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        private void btnLB_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.LeftDown, 0, 0);
        }

        private void btnLB_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        private void btnL_MouseDown(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Left, 0, 0);
        }

        private void btnL_MouseUp(object sender, MouseEventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
        }

        /// <summary>
        /// Tag toggle: the first click (Tag null) sends Center and sets Tag to true, and the next
        /// click sends Stop and clears Tag. The button's colour stays the same in both states.
        /// </summary>
        private void btnCenter_Click(object sender, EventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            if (btnCenter.Tag == null)
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.Center, 0, 0);
                btnCenter.Tag = true;
            }
            else
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
                btnCenter.Tag = null;
            }
        }

        /// <summary>
        /// Same Tag toggle as Center, but ColorTable switches to Flat while scrolling and back to
        /// the designer's OrangeWithBackground after Stop. Example: click one sends ScrollX and
        /// sets Tag true and Flat; click two sends Stop and sets Tag null and orange.
        /// </summary>
        private void btnScrollX_Click(object sender, EventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            if (btnScrollX.Tag == null)
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.ScrollX, 0, 0);
                btnScrollX.Tag = true;
                btnScrollX.ColorTable = eButtonColor.Flat;
            }
            else
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
                btnScrollX.Tag = null;
                btnScrollX.ColorTable = eButtonColor.OrangeWithBackground;
            }
        }

        /// <summary>
        /// Mirrors btnScrollX with the ScrollY action. The two toggles keep separate Tags, so each
        /// tracks its own on state.
        /// </summary>
        private void btnScrollY_Click(object sender, EventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            if (btnScrollY.Tag == null)
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.ScrollY, 0, 0);
                btnScrollY.Tag = true;
                btnScrollY.ColorTable = eButtonColor.Flat;
            }
            else
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.Stop, 0, 0);
                btnScrollY.Tag = null;
                btnScrollY.ColorTable = eButtonColor.OrangeWithBackground;
            }
        }

        /// <summary>
        /// Two-state light toggle. When Tag is null it sends LightAuto, stores false and shows
        /// lampOff. Any other Tag sends LightOn, clears Tag and shows lamp. Because Tag holds false
        /// rather than true, only the null check decides the branch. The images here come from
        /// Properties.Resources, not from Res.GetImage as in the constructor.
        /// </summary>
        private void btnIR_Click(object sender, EventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            if (btnIR.Tag == null)//关灯
            {
                IPCSDK.PTZOperate(_ipc, PTZActionType.LightAuto, 0, 0);
                btnIR.Tag = false;
                btnIR.Image = Properties.Resources.lampOff;
            }
            else//自动
            {
                
                btnIR.Tag = null;
                IPCSDK.PTZOperate(_ipc, PTZActionType.LightOn, 0, 0);
                btnIR.Image = Properties.Resources.lamp;
            }
        }

        /// <summary>
        /// Output toggle: Tag holds a plain object marker while output is on and null while it is
        /// off. OutputControl returns an ErrorCode that is compared against Succeed.
        /// </summary>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            if (_ipc == null)
            {
                return;
            }
            if (btnOutput.Tag == null)
            {
                // The Tag and image change only when the call reports Succeed. On failure the
                // button keeps its state, and the next click sends the same command again.
                if (IPCSDK.OutputControl(_ipc, true) == ErrorCode.Succeed)
                {
                    btnOutput.Tag = new object();
                    btnOutput.Image = Res.GetImage(ImageName.outputOn);
                }
            }
            else
            {
                if (IPCSDK.OutputControl(_ipc, false) == ErrorCode.Succeed)
                {
                    btnOutput.Tag = null;
                    btnOutput.Image = Res.GetImage(ImageName.outputOff);
                }
            }
        }

        /// <summary>
        /// Each click sends one ZoomIn action and nothing follows it. No Stop is sent and nothing
        /// waits for a release.
        /// </summary>
        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            IPCSDK.PTZOperate(_ipc, PTZActionType.ZoomIn, 0, 0);
        }

        /// <summary>
        /// Counterpart of btnZoomIn, sending ZoomOut once per click.
        /// </summary>
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            IPCSDK.PTZOperate(_ipc, PTZActionType.ZoomOut, 0, 0);
        }
    }
}
