using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;
using Ixdenex.gui;
using Ixdenex.gui.Lib;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// A channel strip or block editor: a title bar (title, the channel's name, close box), a
    /// border that marks the selection, and a right-click menu that copies the view's data and
    /// pastes it into another view of the same kind.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseView : UserControl
    {
        private static List<IViewData> _copied = new List<IViewData>();
        private string _title;
        private NotifyValue<string> _subTitleValue;
        private bool _isSelected;
        private bool _isShowTitle;
        private Color _borderColor = Color.FromArgb(45, 74, 104);

        public BaseView() : this(EViewType.Null, false)
        {
        }

        public BaseView(EViewType inOrOut, bool isShowTitle)
        {
            InOrOut = inOrOut;
            _isShowTitle = isShowTitle;
            DoubleBuffered = true;
            RightMenu = new ContextMenuStrip();
            RightMenu.Items.Add(new ToolStripMenuItem(Resources.MouseMeun_Copy, null, (s, e) => Copy()) { Name = "Copy" });
            RightMenu.Items.Add(new ToolStripMenuItem(Resources.MouseMeun_Paste, null, (s, e) => Paste()) { Name = "Paste" });
            RightMenu.Opening += RightMenu_Opening;
            ContextMenuStrip = RightMenu;
        }

        public event EventHandler<SelectedChangedEventArgs> SelectedChanged;

        public virtual IViewData ViewData { get; set; }

        /// <summary>The view's data and the data of the views that go with it, copied and pasted together.</summary>
        public virtual List<IViewData> CopyViewDataList
        {
            get { return ViewData == null ? new List<IViewData>() : new List<IViewData> { ViewData }; }
        }

        public EViewType InOrOut { get; set; }
        private float? _ratio;

        /// <summary>Width over height in the flow view; a view that sets none keeps the width it lays itself out to (the half pixel outlasts rounding down).</summary>
        public float Ratio
        {
            get { return _ratio ?? (Height > 0 ? (Width + 0.5f) / Height : 1f); }
            set { _ratio = value; }
        }

        public int GroupId { get; set; }
        public bool CanCopy { get; set; } = true;
        public string ViewDataString { get; set; }
        public ContextMenuStrip RightMenu { get; private set; }
        public int TitleHeight { get; set; } = 20;
        public bool IsShowColseBox { get; set; } = true;

        public string Title
        {
            get { return _title; }
            set { _title = value; Invalidate(); }
        }

        /// <summary>Shown after the title; the view follows its changes (the channel's name).</summary>
        public NotifyValue<string> SubTitleValue
        {
            get { return _subTitleValue; }
            set
            {
                if (_subTitleValue != null) _subTitleValue.PropertyChanged -= SubTitle_PropertyChanged;
                _subTitleValue = value;
                if (_subTitleValue != null) _subTitleValue.PropertyChanged += SubTitle_PropertyChanged;
                Invalidate();
            }
        }

        public bool IsShowTitle
        {
            get { return _isShowTitle; }
            set { _isShowTitle = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                Invalidate();
                SelectedChanged?.Invoke(this, new SelectedChangedEventArgs());
            }
        }

        /// <summary>Called once by ViewCollection after the view is made, before its first resize.</summary>
        public virtual void Init()
        {
        }

        public virtual void SetView(EViewType inOrOut)
        {
            InOrOut = inOrOut;
        }

        public virtual void ChangeLanguage()
        {
            SetRightMenuText();
            Invalidate();
        }

        public void SetRightMenuText()
        {
            RightMenu.Items["Copy"].Text = Resources.MouseMeun_Copy;
            RightMenu.Items["Paste"].Text = Resources.MouseMeun_Paste;
        }

        public virtual void ViewDispose()
        {
            SubTitleValue = null;
        }

        /// <summary>Sets the block's parameters back to the default layout's values (sent to the device).</summary>
        public void ResetViewData(EViewType inOrOut)
        {
            ViewDataService.ResetViewData(ViewData);
        }

        /// <summary>A mouse press on the view or any control in it selects the view.</summary>
        public virtual void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
        {
            IsSelected = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            OnControlAndChild_MouseDown(this, e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            HookMouseDown(e.Control);
        }

        private void HookMouseDown(Control control)
        {
            control.MouseDown += OnControlAndChild_MouseDown;
            control.ControlAdded += (s, e) => HookMouseDown(e.Control);
            foreach (Control child in control.Controls) HookMouseDown(child);
        }

        private void SubTitle_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        private void RightMenu_Opening(object sender, CancelEventArgs e)
        {
            RightMenu.Items["Copy"].Visible = RightMenu.Items["Paste"].Visible = CanCopy;
            RightMenu.Items["Paste"].Enabled = CopyViewDataList.Any(d => d != null && _copied.Any(d.CanPaste));
        }

        private void Copy()
        {
            _copied = CopyViewDataList.Where(d => d != null).Select(d => (IViewData)d.Clone()).ToList();
        }

        private void Paste()
        {
            foreach (var data in CopyViewDataList.Where(d => d != null))
            {
                var source = _copied.FirstOrDefault(data.CanPaste);
                if (source != null) data.Paste(source);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (IsShowTitle)
            {
                var text = Title + (SubTitleValue == null ? "" : "  " + SubTitleValue.Value);
                // The title starts right of a channel arrow in its corner.
                var left = Controls.OfType<FastChannels>().Where(c => c.Visible).Select(c => c.Right).DefaultIfEmpty(0).Max() + 4;
                TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(left, 0, Width - TitleHeight - left, TitleHeight), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                if (IsShowColseBox)
                    TextRenderer.DrawText(e.Graphics, "×", Font, new Rectangle(Width - TitleHeight, 0, TitleHeight, TitleHeight), ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }
            using (var pen = new Pen(IsSelected ? SystemColors.Highlight : BorderColor, IsSelected ? 2 : 1))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
