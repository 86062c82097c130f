/*
 * A ButtonBase variant that behaves like a radio choice. A left click checks it, and unless
 * IsAllowUnChecked is set, clicking an already checked button leaves it checked instead of
 * toggling it. DesiredValue stores an object and repaints whenever a different reference is
 * assigned.
 */
namespace Ixdenex.gui.UserControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 带单选按钮
    /// </summary>
    public class RadioCheckButton : ButtonBase
    {
        private object _desiredValue; //当值为此时为选中状态
        public bool IsAllowUnChecked = false;

        public object DesiredValue
        {
            get { return _desiredValue; }
            set
            {
                if (_desiredValue != value)
                {
                    _desiredValue = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Right and middle clicks are ignored. With IsAllowUnChecked the base handler decides;
        /// otherwise only the unchecked-to-checked change happens.
        /// </summary>
        protected override void CheckedButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (IsAllowUnChecked)
                    base.CheckedButton_MouseDown(sender, e);
                else
                {
                    if (!Checked)
                    {
                        Checked = true;
                    }
                }
            }
        }

        // 字段声明
        private IContainer components = null;

        // 释放资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region 代码自动生成设计器
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // RadioCheckButton
            // 
            Size = new Size(200, 20);
            ResumeLayout(false);
        }
        #endregion
    }
}
