/*
 * Shows a modal message dialog with OK and Cancel. The constructor builds the controls, writes the
 * message into the label and the caption into the title bar. Each button sets DialogResult, which
 * ends ShowDialog with that result. Dispose releases the designer's component container before the
 * base form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// Themed drawing comes from MyThemeForm; this class adds the message label and the two result
    /// buttons.
    /// </summary>
    public class MsgBaseForm : MyThemeForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// text is written to label1 after InitializeComponent, because label1 only exists once
        /// that call has created it.
        /// </summary>
        public MsgBaseForm(string text, string caption)
        {
            this.InitializeComponent();

            this.label1.Text = text;
            this.Text = caption;
        }

        /// <summary>
        /// 显示的文本
        /// </summary>
        public string ShowText { get; set; }

        /// <summary>
        /// OK回调
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return OK.
            this.DialogResult = DialogResult.OK;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Closes the modal form the same way, with ShowDialog returning Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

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
			// This runs whether or not disposing is true, so the base form always releases its own
			// resources.
			base.Dispose(disposing);
		}

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
		private void InitializeComponent()
		{
			this.OKBtn = new Ixdenex.gui.UserControls.CustomButton();
			this.CancelBtn = new Ixdenex.gui.UserControls.CustomButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKBtn
			// 
			this.OKBtn.BackColor = System.Drawing.Color.White;
			this.OKBtn.Depth = 0;
			this.OKBtn.Location = new System.Drawing.Point(49, 175);
			this.OKBtn.MouseState = Ixdenex.gui.UserControls.MouseState.Hover;
			this.OKBtn.MyBackColor = System.Drawing.Color.White;
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Primary = true;
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 0;
			this.OKBtn.Text = "OK";
			this.OKBtn.UnEnableColor = System.Drawing.Color.Gray;
			this.OKBtn.UseVisualStyleBackColor = false;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.BackColor = System.Drawing.Color.White;
			this.CancelBtn.Depth = 0;
			this.CancelBtn.Location = new System.Drawing.Point(210, 175);
			this.CancelBtn.MouseState = Ixdenex.gui.UserControls.MouseState.Hover;
			this.CancelBtn.MyBackColor = System.Drawing.Color.White;
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Primary = true;
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 0;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UnEnableColor = System.Drawing.Color.Gray;
			this.CancelBtn.UseVisualStyleBackColor = false;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(149, 101);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			// 
			// MsgBaseForm
			// 
			this.ClientSize = new System.Drawing.Size(366, 227);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Name = "MsgBaseForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private CustomButton OKBtn;
		private CustomButton CancelBtn;
		/// <summary>
		/// AutoSize is on, so the label's width follows its text from the fixed left edge at x=149.
		/// </summary>
		private System.Windows.Forms.Label label1;
    }
}
