/*
 * Draws the tab control itself instead of using the native look: UserPaint sends painting to
 * OnPaint, which fills the clip area with Backcolor and outlines it in BorderColor. While
 * UserChangeTab is false, left-button-down messages and Ctrl+Tab are dropped, which blocks those
 * two ways of switching tabs.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 主选项卡，减轻边线效果，添加自定义边框
    /// </summary>
    public class MyTabControl : TabControl
    {
        private System.ComponentModel.Container _components;

        public bool UserChangeTab=true;

        public Color Backcolor { get; set; } = Color.White;
        
        public Color BorderColor { get; set; } = Color.Red;

        public MyTabControl()
        {
            InitializeComponent();
            SetDafaultStyle();
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// 设置默认样式
        /// </summary>
        public void SetDafaultStyle()
        {
            this.Appearance = TabAppearance.FlatButtons;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var rec = e.ClipRectangle;

            e.Graphics.FillRectangle(new SolidBrush(Backcolor), rec);

            // Shrinking by one pixel on each side keeps the outline inside the clip area, because
            // DrawRectangle covers Width and Height inclusively.
            rec.Inflate(-1, -1);
            e.Graphics.DrawRectangle(new Pen(BorderColor), rec);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x201 && !UserChangeTab)//0x201是 按下鼠标左键消息
            {
                // Returning without calling base.WndProc means the control never sees the click,
                // so the selected tab stays the same.
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Tab && !UserChangeTab)
            {
                return;
            }            
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
