namespace IPCCommon
{
    partial class UCIPCTree
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.AdvTree.AdvTree advTreeIPC;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.advTreeIPC = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeIPC)).BeginInit();
            this.SuspendLayout();
            // 
            // advTreeIPC
            // 
            this.advTreeIPC.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeIPC.AllowDrop = true;
            this.advTreeIPC.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.advTreeIPC.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeIPC.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeIPC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeIPC.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.advTreeIPC.Font = new System.Drawing.Font("宋体", 9F);
            this.advTreeIPC.Location = new System.Drawing.Point(0, 0);
            this.advTreeIPC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.advTreeIPC.Name = "advTreeIPC";
            this.advTreeIPC.NodesConnector = this.nodeConnector1;
            this.advTreeIPC.NodeStyle = this.elementStyle1;
            this.advTreeIPC.PathSeparator = ";";
            this.advTreeIPC.Size = new System.Drawing.Size(234, 274);
            this.advTreeIPC.Styles.Add(this.elementStyle1);
            this.advTreeIPC.TabIndex = 0;
            this.advTreeIPC.NodeDragStart += new System.EventHandler(this.advTreeIPC_NodeDragStart);
            this.advTreeIPC.NodeDragFeedback += new DevComponents.AdvTree.TreeDragFeedbackEventHander(this.advTreeIPC_NodeDragFeedback);
            this.advTreeIPC.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeIPC_NodeDoubleClick);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // UCIPCTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(234, 163);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.advTreeIPC);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(234, 163);
            this.Name = "UCIPCTree";
            this.Size = new System.Drawing.Size(234, 274);
            this.Load += new System.EventHandler(this.UCIPCTree_Load);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeIPC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
