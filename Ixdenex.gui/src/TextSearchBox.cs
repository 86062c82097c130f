/*
 * Combines a text box (tb) and a button (btn) into one search control. It exposes tb's text,
 * placeholder, caret and auto-complete list as its own properties and forwards tb's TextChanged as
 * TbTextChanged. The button cannot take focus and swaps to BtnHotImg while the left button is
 * held. It raises OnMouseLongDown once if held for a second, and a click raises ButtonSelectClick.
 * Layout is recomputed in the constructor and on every paint, so tb always fills the width to the
 * left of the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixdenex.gui.Properties;

namespace Ixdenex.gui.UserControls
{
    public partial class TextSearchBox : UserControl
    {
        public delegate void ButtonClick();

        private Image _btnImg;
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread. It is started by a button press and
        /// stopped by the release or by its first tick.
        /// </summary>
        private readonly Timer _timer;
        public delegate void MouseDownOne();
        public delegate void TbText(object sender, EventArgs e);

        public TextSearchBox()
        {
            InitializeComponent();
            SetButton(btn);
            if (BtnImg != null) btn.Image = BtnImg;
            btn.MouseDown += Btn_MouseDown;
            btn.MouseUp += Btn_MouseUp;
            tb.TextChanged += MyTbTextChanged;
            tb.AutoSize = false;

            // Example with the designer size of 209 by 25 and a 25 px button: tb becomes 184 by 25
            // at the origin, and btn moves to x 184 with height 25.
            tb.Location = new Point(0, 0);
            btn.Height = Height;
            tb.Size = new Size(Width - btn.Width, Height);
            btn.Location = new Point(tb.Width, 0);
            // Holding for one second before release counts as a long press.
            _timer = new Timer
            {
                Interval = 1000
            };
            _timer.Tick += timer_Tick;
        }

        public AutoCompleteStringCollection AutoCmpClo
        {
            get => tb.AutoCompleteCustomSource;
            set => tb.AutoCompleteCustomSource = value;
        }

        public Image BtnImg
        {
            get => _btnImg;
            set
            {
                // Only the first non-null image is shown at once. Later assignments are stored and
                // appear after the next left-button release.
                if (BtnImg == null) btn.Image = value;
                _btnImg = value;
            }
        }

        public Image BtnHotImg { get; set; }

        public string WaterText
        {
            get => tb.WaterText;
            set => tb.WaterText = value;
        }

        /// <summary>
        /// Overrides the control's own Text, so the designer and callers read and write tb.Text
        /// directly.
        /// </summary>
        [Category("自定义"), Description("显示文本内容")]
        public override string Text
        {
            get => tb.Text;
            set => tb.Text = value;
        }

        public int SelectionStart
        {
            get => tb.SelectionStart;
            set => tb.SelectionStart = value;
        }

        public event MouseDownOne OnMouseLongDown;
        public event TbText TbTextChanged;

        private void MyTbTextChanged(object sender, EventArgs e)
        {
            TbTextChanged?.Invoke(sender, e);
        }


        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the long-press event fire once per press instead of every
            // second.
            _timer.Stop();
            OnMouseLongDown?.Invoke();
        }

        private void TbTextChange(object sender, EventArgs e)
        {
        }

        private void Btn_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && BtnHotImg != null) btn.Image = BtnHotImg;
            // The timer starts for any mouse button, while the hot image swaps only for the left
            // one.
            _timer.Start();
        }

        private void Btn_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _btnImg != null) btn.Image = _btnImg;
            _timer.Stop();
        }

        private void SetButton(Button button)
        {
            // SetStyle is protected on Control, so it is reached through reflection. Clearing
            // Selectable keeps the button from taking focus when clicked.
            button.GetType().GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod).Invoke(button, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, new object[]
            {
                ControlStyles.Selectable,
                false
            }, Application.CurrentCulture);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Repeats the constructor's layout on each paint so it follows resizes of the control.
            tb.AutoSize = false;
            tb.Location = new Point(0, 0);
            btn.Height = Height;
            tb.Size = new Size(Width - btn.Width, Height);
            btn.Location = new Point(tb.Width, 0);
            base.OnPaint(e);
        }

        public event ButtonClick ButtonSelectClick;

        private void tb_Enter(object sender, EventArgs e)
        {
        }

        private void tb_Leave(object sender, EventArgs e)
        {
        }

        private void UCLineTextBox_Load(object sender, EventArgs e)
        {
        }

        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                // DynamicInvoke with no arguments calls each subscriber in turn. An exception from
                // any of them is caught and discarded here, and subscribers after the one that
                // threw are not called.
                ButtonSelectClick?.DynamicInvoke();
            }
            catch (Exception)
            {
            }
        }
    }
}
