using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms.VisualStyles;

namespace IPCCommon
{
    /// <summary>  
    /// 扩展ProgressBar，设置文本显示为百分比  
    /// </summary>  
    public class ProgressBarEx : ProgressBarX
    {
        private bool _clickable;

        public ProgressBarEx()
        {
            InitializeComponent();
        }

        public ProgressBarEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>  
        /// 是否可点击更新ProgressBarX的数值。默认为false  
        /// </summary>  
        public bool Clickable
        {
            get { return _clickable; }
            set { _clickable = value; }
        }

   

        private int _percent;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (_clickable)
            {
                // Maps the click's X position to a value measured from Minimum: on a 200-pixel-wide
                // bar with range 0..100, a click at X=50 sets Value to 25.
                this.Value = this.Minimum + (int)(((double)e.X / this.Width) * (this.Maximum - this.Minimum));
            }
        }



        /// <summary>  
        /// 百分比,按Value与(Maximum - Minimum)的比例计算  
        /// </summary>  
        public int Percent
        {
            get
            {
                //尽量使用Value与Maximum的比例进行控制  
                double percent = (double)(this.Value - this.Minimum) / (this.Maximum - this.Minimum);
                return (int)(percent * 100);
            }
            set
            {
                // Clamps the input to 0..100 so the computed Value stays between Minimum and Maximum.
                if (value > 100)
                {
                    value = 100;
                }
                if (value < 0)
                {
                    value = 0;
                }
                // Example: Percent = 40 with range 0..250 gives 0.4 * 250 = 100.
                double prop = ((double)value / 100) * (this.Maximum - this.Minimum);
                this.Value = this.Minimum + (int)prop;
            }
        }
    }
}
