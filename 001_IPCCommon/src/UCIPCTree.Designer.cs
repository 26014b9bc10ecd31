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
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.TextBox txbKeyword;
        private DevComponents.DotNetBar.ButtonX btnSearch;
        private DevComponents.DotNetBar.ButtonX btnRefresh;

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
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.txbKeyword = new System.Windows.Forms.TextBox();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonX();
            this.pnlSearch.SuspendLayout();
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
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.txbKeyword);
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Controls.Add(this.btnRefresh);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Padding = new System.Windows.Forms.Padding(2);
            this.pnlSearch.Size = new System.Drawing.Size(234, 28);
            this.pnlSearch.TabIndex = 1;
            // 
            // txbKeyword
            // 
            this.txbKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txbKeyword.Location = new System.Drawing.Point(2, 2);
            this.txbKeyword.Name = "txbKeyword";
            this.txbKeyword.Size = new System.Drawing.Size(130, 23);
            this.txbKeyword.TabIndex = 0;
            this.txbKeyword.TextChanged += new System.EventHandler(this.txbKeyword_TextChanged);
            this.txbKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbKeyword_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSearch.Location = new System.Drawing.Point(132, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(50, 24);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "查找";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.Location = new System.Drawing.Point(182, 2);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(50, 24);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // UCIPCTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(234, 163);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.advTreeIPC);
            this.Controls.Add(this.pnlSearch);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.MinimumSize = new System.Drawing.Size(234, 163);
            this.Name = "UCIPCTree";
            this.Size = new System.Drawing.Size(234, 274);
            this.Load += new System.EventHandler(this.UCIPCTree_Load);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeIPC)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
