using System;
using System.Windows.Forms;
using Ixdenex.gui.Properties;

namespace Ixdenex.gui.UserControls
{
    public partial class TextSearchBox
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tb = new Ixdenex.gui.UserControls.CustTextBox();
            this.btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tb
            // 
            this.tb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tb.BackColor = System.Drawing.Color.White;
            this.tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb.BorderWidth = 0;
            this.tb.FocusHotTrack = false;
            this.tb.HotBackColor = System.Drawing.Color.White;
            this.tb.HotBorderColor = System.Drawing.Color.White;
            this.tb.Location = new System.Drawing.Point(3, 8);
            this.tb.LostBackColor = System.Drawing.Color.White;
            this.tb.LostBorderColor = System.Drawing.Color.Transparent;
            this.tb.Name = "tb";
            this.tb.Size = new System.Drawing.Size(170, 14);
            this.tb.TabIndex = 1;
            this.tb.WaterText = "搜索";
            this.tb.Enter += new System.EventHandler(this.tb_Enter);
            this.tb.Leave += new System.EventHandler(this.tb_Leave);
            // 
            // btn
            // 
            this.btn.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn.Image = ((System.Drawing.Image)(Resources.search_button));
            this.btn.Location = new System.Drawing.Point(185, 0);
            this.btn.Name = "btn";
            this.btn.Size = new System.Drawing.Size(25, 25);
            this.btn.TabIndex = 2;
            this.btn.UseVisualStyleBackColor = false;
            this.btn.Click += new System.EventHandler(this.btn_Click);
            // 
            // TextSearchBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btn);
            this.Controls.Add(this.tb);
            this.Name = "TextSearchBox";
            this.Size = new System.Drawing.Size(209, 25);
            this.Load += new System.EventHandler(this.UCLineTextBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ixdenex.gui.UserControls.CustTextBox tb;
        private System.Windows.Forms.Button btn;
    }
}
