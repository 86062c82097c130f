using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>Text box with a grey hint (WaterText) while empty and unfocused, and focus colours.</summary>
    public class CustTextBox : TextBox
    {
        private const int WmPaint = 0x000F;

        public string WaterText { get; set; } = "";

        public int BorderWidth { get; set; }

        /// <summary>With it, the box takes the Hot colours while focused and the Lost colours otherwise.</summary>
        public bool FocusHotTrack { get; set; }

        public Color HotBackColor { get; set; } = Color.White;

        public Color HotBorderColor { get; set; } = Color.White;

        public Color LostBackColor { get; set; } = Color.White;

        public Color LostBorderColor { get; set; } = Color.Transparent;

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (FocusHotTrack)
            {
                BackColor = HotBackColor;
            }
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (FocusHotTrack)
            {
                BackColor = LostBackColor;
            }
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg != WmPaint)
            {
                return;
            }
            using (Graphics g = CreateGraphics())
            {
                if (Text.Length == 0 && !Focused && !string.IsNullOrEmpty(WaterText))
                {
                    TextRenderer.DrawText(g, WaterText, Font, ClientRectangle, Color.Gray, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
                Color border = Focused ? HotBorderColor : LostBorderColor;
                if (BorderWidth > 0 && border.A > 0)
                {
                    using (var pen = new Pen(border, BorderWidth))
                    {
                        g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                    }
                }
            }
        }
    }
}
