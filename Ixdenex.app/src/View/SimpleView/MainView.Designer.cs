namespace Ixdenex.app.View.SimpleView
{
    partial class MainView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.leftbutton = new System.Windows.Forms.Control();
            this.rightbutton = new System.Windows.Forms.Control();
            this.btnPanel = new System.Windows.Forms.Panel();
            this.pnlFlow = new Ixdenex.gui.UserControls.SmartPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.procTimer = new System.Windows.Forms.Timer(this.components);
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.pnlFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftbutton
            // 
            this.leftbutton.BackColor = System.Drawing.Color.Black;
            this.leftbutton.BackgroundImage = Ixdenex.app.Properties.Resources.main_left;
            this.leftbutton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.leftbutton.Location = new System.Drawing.Point(0, 0);
            this.leftbutton.Name = "leftbutton";
            this.leftbutton.Size = Ixdenex.app.Properties.Resources.main_left.Size;
            this.leftbutton.TabIndex = 2;
            this.leftbutton.Click += new System.EventHandler(this.Derictbutton_Click);
            // 
            // rightbutton
            // 
            this.rightbutton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rightbutton.BackColor = System.Drawing.Color.Black;
            this.rightbutton.BackgroundImage = Ixdenex.app.Properties.Resources.main_right;
            this.rightbutton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rightbutton.Location = new System.Drawing.Point(0, 0);
            this.rightbutton.Name = "rightbutton";
            this.rightbutton.Size = Ixdenex.app.Properties.Resources.main_right.Size;
            this.rightbutton.TabIndex = 3;
            this.rightbutton.Click += new System.EventHandler(this.Derictbutton_Click);
            // 
            // btnPanel
            // 
            this.btnPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPanel.BackColor = System.Drawing.Color.DimGray;
            this.btnPanel.Location = new System.Drawing.Point(0, 372);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(1458, 47);
            this.btnPanel.TabIndex = 1;
            // 
            // pnlFlow
            // 
            this.pnlFlow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.pnlFlow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlFlow.BorderWidth = 1F;
            this.pnlFlow.Controls.Add(this.label1);
            this.pnlFlow.IsGetMemoryPaint = false;
            this.pnlFlow.Location = new System.Drawing.Point(0, 0);
            this.pnlFlow.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFlow.Name = "pnlFlow";
            this.pnlFlow.ShowBorder = false;
            this.pnlFlow.Size = new System.Drawing.Size(1458, 370);
            this.pnlFlow.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(425, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(630, 340);
            this.label1.TabIndex = 1;
            // 
            // MainView
            // 
            this.Controls.Add(this.btnPanel);
            this.Controls.Add(this.pnlFlow);
            this.Controls.Add(this.leftbutton);
            this.Controls.Add(this.rightbutton);
            this.Name = "MainView";
            this.Size = new System.Drawing.Size(1458, 422);
            this.Title = "信号流程图";
            this.Resize += new System.EventHandler(this.MainView_Resize);
            this.pnlFlow.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ixdenex.gui.UserControls.SmartPanel pnlFlow;
        private System.Windows.Forms.Panel btnPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Control leftbutton;
        private System.Windows.Forms.Control rightbutton;
        private System.Windows.Forms.Timer procTimer;
        private System.Windows.Forms.Timer timerInit;
    }
}
