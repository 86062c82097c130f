namespace Ixdenex.app.Forms
{
    partial class InformationBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.PausePb = new System.Windows.Forms.PictureBox();
            this.TimeLab2 = new System.Windows.Forms.Label();
            this.TimeLab1 = new System.Windows.Forms.Label();
            this.TimeLab3 = new System.Windows.Forms.Label();
            this.testLab = new System.Windows.Forms.Label();
            this.InformationTxt = new System.Windows.Forms.Label();
            this.IconPb = new System.Windows.Forms.PictureBox();
            this.BtnPanel = new System.Windows.Forms.Panel();
            this.OKButton = new System.Windows.Forms.Button();
            this.OKTip = new System.Windows.Forms.ToolTip(this.components);
            this.PauseTip = new System.Windows.Forms.ToolTip(this.components);
            this.TimeLab4 = new System.Windows.Forms.Label();
            this.InfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PausePb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconPb)).BeginInit();
            this.BtnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // InfoPanel
            // 
            this.InfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.InfoPanel.Controls.Add(this.TimeLab4);
            this.InfoPanel.Controls.Add(this.PausePb);
            this.InfoPanel.Controls.Add(this.TimeLab2);
            this.InfoPanel.Controls.Add(this.TimeLab1);
            this.InfoPanel.Controls.Add(this.TimeLab3);
            this.InfoPanel.Controls.Add(this.testLab);
            this.InfoPanel.Controls.Add(this.InformationTxt);
            this.InfoPanel.Controls.Add(this.IconPb);
            this.InfoPanel.Location = new System.Drawing.Point(0, 0);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Size = new System.Drawing.Size(190, 94);
            this.InfoPanel.TabIndex = 1;
            // 
            // PausePb
            // 
            this.PausePb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.PausePb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PausePb.Image = global::Ixdenex.app.Properties.Resources.PauseIcon;
            this.PausePb.Location = new System.Drawing.Point(165, 70);
            this.PausePb.Name = "PausePb";
            this.PausePb.Size = new System.Drawing.Size(20, 20);
            this.PausePb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PausePb.TabIndex = 9;
            this.PausePb.TabStop = false;
            this.PausePb.DoubleClick += new System.EventHandler(this.pausePb_DoubleClick);
            // 
            // TimeLab2
            // 
            this.TimeLab2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLab2.AutoSize = true;
            this.TimeLab2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.TimeLab2.ForeColor = System.Drawing.Color.OrangeRed;
            this.TimeLab2.Location = new System.Drawing.Point(65, 72);
            this.TimeLab2.Name = "TimeLab2";
            this.TimeLab2.Size = new System.Drawing.Size(15, 17);
            this.TimeLab2.TabIndex = 8;
            this.TimeLab2.Text = "5";
            // 
            // TimeLab1
            // 
            this.TimeLab1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLab1.AutoSize = true;
            this.TimeLab1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.TimeLab1.ForeColor = System.Drawing.Color.OrangeRed;
            this.TimeLab1.Location = new System.Drawing.Point(34, 72);
            this.TimeLab1.Name = "TimeLab1";
            this.TimeLab1.Size = new System.Drawing.Size(32, 17);
            this.TimeLab1.TabIndex = 7;
            this.TimeLab1.Text = "将于";
            // 
            // TimeLab3
            // 
            this.TimeLab3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLab3.AutoSize = true;
            this.TimeLab3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.TimeLab3.ForeColor = System.Drawing.Color.OrangeRed;
            this.TimeLab3.Location = new System.Drawing.Point(83, 72);
            this.TimeLab3.Name = "TimeLab3";
            this.TimeLab3.Size = new System.Drawing.Size(80, 17);
            this.TimeLab3.TabIndex = 6;
            this.TimeLab3.Text = "秒后自动关闭";
            // 
            // testLab
            // 
            this.testLab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.testLab.AutoSize = true;
            this.testLab.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.testLab.Location = new System.Drawing.Point(12, 72);
            this.testLab.Name = "testLab";
            this.testLab.Size = new System.Drawing.Size(0, 17);
            this.testLab.TabIndex = 3;
            this.testLab.Visible = false;
            // 
            // InformationTxt
            // 
            this.InformationTxt.AutoSize = true;
            this.InformationTxt.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.InformationTxt.Location = new System.Drawing.Point(63, 33);
            this.InformationTxt.MaximumSize = new System.Drawing.Size(390, 0);
            this.InformationTxt.Name = "InformationTxt";
            this.InformationTxt.Size = new System.Drawing.Size(17, 17);
            this.InformationTxt.TabIndex = 1;
            this.InformationTxt.Text = "...";
            // 
            // IconPb
            // 
            this.IconPb.Location = new System.Drawing.Point(21, 24);
            this.IconPb.Name = "IconPb";
            this.IconPb.Size = new System.Drawing.Size(40, 40);
            this.IconPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.IconPb.TabIndex = 0;
            this.IconPb.TabStop = false;
            // 
            // BtnPanel
            // 
            this.BtnPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnPanel.BackColor = System.Drawing.SystemColors.Control;
            this.BtnPanel.Controls.Add(this.OKButton);
            this.BtnPanel.Location = new System.Drawing.Point(0, 94);
            this.BtnPanel.Name = "BtnPanel";
            this.BtnPanel.Size = new System.Drawing.Size(190, 55);
            this.BtnPanel.TabIndex = 0;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OKButton.BackColor = System.Drawing.Color.Transparent;
            this.OKButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.OKButton.FlatAppearance.BorderSize = 2;
            this.OKButton.Location = new System.Drawing.Point(83, 10);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(88, 32);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "确定";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // TimeLab4
            // 
            this.TimeLab4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLab4.AutoSize = true;
            this.TimeLab4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.TimeLab4.ForeColor = System.Drawing.Color.OrangeRed;
            this.TimeLab4.Location = new System.Drawing.Point(83, 72);
            this.TimeLab4.Name = "TimeLab4";
            this.TimeLab4.Size = new System.Drawing.Size(80, 17);
            this.TimeLab4.TabIndex = 10;
            this.TimeLab4.Text = "正在自动关闭";
            this.TimeLab4.Visible = false;
            // 
            // InformationBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(190, 149);
            this.Controls.Add(this.BtnPanel);
            this.Controls.Add(this.InfoPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InformationBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InformationBox_FormClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InformationBox_KeyPress);
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PausePb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconPb)).EndInit();
            this.BtnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel InfoPanel;
        private System.Windows.Forms.Panel BtnPanel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.PictureBox IconPb;
        private System.Windows.Forms.Label InformationTxt;
        private System.Windows.Forms.Label testLab;
        private System.Windows.Forms.ToolTip OKTip;
        private System.Windows.Forms.Label TimeLab2;
        private System.Windows.Forms.Label TimeLab1;
        private System.Windows.Forms.Label TimeLab3;
        private System.Windows.Forms.PictureBox PausePb;
        private System.Windows.Forms.ToolTip PauseTip;
        private System.Windows.Forms.Label TimeLab4;
    }
}
