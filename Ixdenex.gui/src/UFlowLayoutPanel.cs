/*
 * Lays out child controls in a single row or column, each placed after the previous child's far
 * edge plus margins, and moves through them by changing AutoScrollPosition while WndProc keeps the
 * native scroll bars hidden. UpdatePanelStatus is the main relayout: it positions every child
 * through UpdateControlsLocation and GetControlLocation, optionally shifts the whole run, restores
 * the first shown index and raises the static AutoLayOutEvent. BeginShowIndex turns a child index
 * into a scroll offset by summing child extents from GetControlWh, and the paging and stepping
 * methods only pick a new index. Children added through AddControl or AdddragControl get mouse
 * handlers hooked over their whole subtree, and these handlers forward slide gestures to a
 * SmartPanel found from the sender. Drag-and-drop reordering draws an orange marker line and then
 * rebuilds the tail of the Controls collection in SetControlPosition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Ixdenex.gui.Lib;
using System.Drawing.Drawing2D;

namespace Ixdenex.gui.UserControls
{
    public class UFlowLayoutPanel : UserControl
    {
        /// <summary>
        /// When false, UpdatePanelStatus returns at once, so a caller can make many changes and
        /// relayout once afterwards.
        /// </summary>
        public bool IsAllowUpdate { get; set; } = true;

        /// <summary>
        /// Static, so one subscription hears the end of every UpdatePanelStatus on every instance
        /// of this panel.
        /// </summary>
        public static event AutoLayOut AutoLayOutEvent;

        public bool IsAllowScale { get; set; }

        /// <summary>
        /// 没有滚动条时的间隔
        /// </summary>
        public int MinMargin { get; set; } = 1;

        #region 滚动时滚动条的结构
        private const int ScrollMolecularConst = 5;//滚动比分子
        private const int ScrollDenominatorConst = 4;//滚动比分母
        public int ScrollDenominator = ScrollDenominatorConst;//滚动比分母
        public int ScrollMolecular = ScrollMolecularConst;//滚动比分子
        #endregion

        private readonly Boolean _isAddScroll;
        private const int WmVscroll = 0x115;
        private const int WmHscroll = 0x114;
        private const int WmCtlcolorscrollbar = 0x0137;
        /// <summary>
        /// Win32 ShowScrollBar: a show value of 0 hides the chosen bar and a nonzero value shows
        /// it; WndProc ignores the result.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowScrollBar(IntPtr hWnd, int bar, int show);

        /// <summary>
        /// 隐藏掉滚动条
        /// </summary>
        public void HideScroll()
        {
            // Only re-enables the scrollable area and AutoScrollPosition handling; the bars
            // themselves stay invisible because WndProc hides them on every message.
            AutoScroll = true;
        }

        protected override void WndProc(ref Message mMsg)
        {
            // Runs before every message this control receives, so scroll bars are hidden again
            // each time Windows would show them. Bar code 3 covers both the horizontal and the
            // vertical bar. user32 exists only on Windows; elsewhere (Mono) the call is skipped.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                ShowScrollBar(mMsg.HWnd, 3, 0);
            base.WndProc(ref mMsg);
        }

        /// <summary>
        /// WinForms calls this when a child gets focus to scroll it into view; returning the
        /// current position means focusing a child never moves the view.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return AutoScrollPosition;
        }

        private Orientation _orientationHv;

        /// <summary>
        /// Changing the axis reruns the full relayout; assigning the current value does nothing.
        /// </summary>
        public Orientation OrientationHv
        {
            get { return _orientationHv; }
            set
            {
                if (_orientationHv != value)
                {
                    _orientationHv = value;
                    UpdatePanelStatus();
                }
            }
        }

        /// <summary>
        /// Hides the inherited property but forwards both get and set to it unchanged.
        /// </summary>
        public new Size Size
        {
            get { return base.Size; }

            set { base.Size = value; }
        }

        private UFlowLayoutPanel _otherUFlowLayoutPanel;

        /// <summary>
        /// Panel whose scroll offsets are made to follow this one's in UFlowLayoutPanel_MouseWheel;
        /// the link works one way unless the other panel also points back.
        /// </summary>
        public UFlowLayoutPanel OtherUFlowLayoutPanel
        {
            get { return _otherUFlowLayoutPanel; }
            set
            {
                if (_otherUFlowLayoutPanel != value)
                {
                    _otherUFlowLayoutPanel = value;
                }
            }
        }

        public Boolean IsVerticalSlide { get; set; }

        /// <summary>
        /// Bounds of the drop marker drawn last, invalidated before the next marker is drawn and on
        /// drag leave or drop so the old line is painted over.
        /// </summary>
        private Rectangle RecreDraw { get; set; }

        private Boolean _isSetCenter = true;

        /// <summary>
        /// Gates SetCenterIfShowOver in UpdatePanelStatus; when false, a short run of children is
        /// never shifted.
        /// </summary>
        public Boolean IsSetCenter
        {
            get { return _isSetCenter; }
            set
            {
                if (_isSetCenter != value)
                {
                    _isSetCenter = value;
                }
            }
        }

        /// <summary>
        /// Child under the pointer during a drag, set by control_DragEnter and TargetControlIndex
        /// and used as the target by the panel-level drop handler.
        /// </summary>
        private Control LastDragEnterControl { get; set; }

        /// <summary>
        /// Backing field for BeginShowIndex; UpdatePanelStatus and GetBeginIndex write it directly
        /// to skip the setter's scrolling and repainting.
        /// </summary>
        private int _beginShowIndex;
        /// <summary>
        /// Picks the layout mode in GetControlLocation: true chains each child after the previous
        /// one, false places visible children in slots ordered by their int Tag.
        /// </summary>
        public bool IsUserOld { get; set; } = true;

        /// <summary>
        /// Total extent of all children along the layout axis plus both paddings on that axis,
        /// rebuilt by every UpdateControlsLocation call.
        /// </summary>
        private int _controlsWh;

        /// <summary>
        /// 指定Panel中需要显示的第一个控件的索引
        /// </summary>
        public int BeginShowIndex
        {
            get { return _beginShowIndex; }
            set
            {
                if (_beginShowIndex != value)
                {
                    int preValue = _beginShowIndex;
                    _beginShowIndex = value;
                    // The offset is the summed extent of all children before the index. Example:
                    // children 100 wide with margins of 3 on each side give 106 each, so index 2
                    // scrolls to X = 212.
                    if (OrientationHv == Orientation.Horizontal)
                    {
                        AutoScrollPosition = new Point(GetContorlWidthIndex(_beginShowIndex),
                            AutoScrollPosition.Y);
                    }
                    else
                    {
                        AutoScrollPosition = new Point(AutoScrollPosition.X,
                            GetContorlWidthIndex(_beginShowIndex));
                    }
                    // CheckFirtAndLastControlVisible repaints; moving to a higher index repaints a
                    // second time through Refresh below.
                    CheckFirtAndLastControlVisible();
                    if (preValue < _beginShowIndex)
                    {
                        Refresh();
                    }
                }

            }
        }

        /// <summary>
        /// Written by GetBeginIndex with the raw AutoScrollPosition, whose components are zero or
        /// negative.
        /// </summary>
        public Point SlideEndScrollPosition = Point.Empty;

        /// <summary>
        /// Only consulted by RemoveControl for children that do not implement IDragDrop.
        /// </summary>
        private Boolean IsAllowDrop { get; set; }

        /// <summary>
        /// When true, UpdatePanelStatus lays the children out again instead of centering them or
        /// docking them to the far edge.
        /// </summary>
        public Boolean IsAutoMargin { get; set; }

        /// <summary>
        /// When true, UpdatePanelStatus skips SetLastControlDockRight, so a gap after the last
        /// child is left as it is.
        /// </summary>
        public Boolean IsHideOutOfRect { get; set; }

        /// <summary>
        /// 当前panel下所有控件的宽度的总和
        /// </summary>
        public int ControlsWidthSum { get; private set; }

        /// <summary>
        /// 当前panel下所有控件的高度的总和
        /// </summary>
        public int ControlsHeightSum { get; private set; }

        /// <summary>
        /// 是否显示选择效果
        /// </summary>
        private bool _isShiftSelected = false;

        /// <summary>
        /// The setter raises IsShiftSelectedChange on every assignment, including one that repeats
        /// the current value.
        /// </summary>
        public bool IsShiftSelected
        {
            get
            {
                return _isShiftSelected;
            }
            set
            {
                _isShiftSelected = value;
                IsShiftSelectedChange?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsShiftSelectedChange;

        /// <summary>
        /// Makes IsMouseOnControlSlide return true even for null senders and for the excluded
        /// control kinds, so a slide can start anywhere.
        /// </summary>
        public bool IsCompelScale { get; set; }

        /// <summary>
        /// Static, so setting it blocks slide starts from every child of every panel unless that
        /// panel has IsCompelScale set.
        /// </summary>
        public static bool IsDrawingPoint = false;

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint and double buffering paints background and
        /// foreground in one buffered pass during WM_PAINT, which keeps the frequent Refresh calls
        /// from flickering; UpdateStyles applies the new styles to the existing window.
        /// </summary>
        public UFlowLayoutPanel()
        {
            this.InitializeComponent();

            DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // UFlowLayoutPanel
            //
            this.DoubleBuffered = true;
            this.Name = "UFlowLayoutPanel";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Drag events are wired from the item's own IsAllowDrop before the membership check, then
        /// the control is added at the end of Controls and its subtree gets the slide handlers. The
        /// argument has to be a Control, because it is cast with as and added directly.
        /// </summary>
        public void AdddragControl(IDragDrop dragDropData)
        {
            if (dragDropData.IsAllowDrop)
            {
                dragDropData.PanelDragEnter += control_DragEnter;
                dragDropData.PanelMouseDown += control_MouseDown;
                dragDropData.PanelDragDrop += control_DragDrop;
            }
            Control dragControl = dragDropData as Control;
            if (Controls.Contains(dragControl))
            {
                return;
            }

            Controls.Add(dragControl);
            AddChildMouseDown(dragControl);
            dragControl.Refresh();
        }

        /// <summary>
        /// A child that is already present is ignored. New children go to the end of Controls, so
        /// they come last in layout order; their position is only set by the next
        /// UpdateControlsLocation or UpdatePanelStatus.
        /// </summary>
        public void AddControl(Control control)
        {
            if (Controls.Contains(control))
            {
                return;
            }

            Controls.Add(control);

            AddChildMouseDown(control);

            control.Refresh();
        }

        /// <summary>
        /// Recurses through the whole subtree so a press on a deeply nested child still starts a
        /// slide. Nested UFlowLayoutPanels get no handlers themselves, but their children do. Only
        /// the children present at the time of the call are hooked.
        /// </summary>
        private void AddChildMouseDown(Control control)
        {
            if (!(control is UFlowLayoutPanel))
            {
                control.MouseDown += OnControlAndChild_MouseDown;
                control.MouseMove += OnControlAndChild_MouseMove;
                control.MouseUp += OnControlAndChild_MouseUp;
                control.MouseEnter += OnControlAndChild_MouseEnter;
            }

            if (control.Controls.Count > 0)
            {
                foreach (Control cc in control.Controls)
                {
                    AddChildMouseDown(cc);
                }
            }
        }

        /// <summary>
        /// Unhooks the same four handlers over the whole subtree, nested panels included; removing
        /// a handler that was never added has no effect.
        /// </summary>
        private void RemoveChildMouseDown(Control control)
        {
            control.MouseDown -= OnControlAndChild_MouseDown;
            control.MouseMove -= OnControlAndChild_MouseMove;
            control.MouseUp -= OnControlAndChild_MouseUp;
            control.MouseEnter -= OnControlAndChild_MouseEnter;

            if (control.Controls.Count > 0)
            {
                foreach (Control cc in control.Controls)
                {
                    RemoveChildMouseDown(cc);
                }
            }
        }

        /// <summary>
        /// IDragDrop children lose their panel drag events; other children lose the standard
        /// DragDrop, DragEnter and MouseDown handlers only while IsAllowDrop is set. Removing a
        /// child does not relayout the rest.
        /// </summary>
        public void RemoveControl(Control control)
        {
            if (control is IDragDrop)
            {
                (control as IDragDrop).PanelDragDrop -= control_DragDrop;
                (control as IDragDrop).PanelDragEnter -= control_DragEnter;
                (control as IDragDrop).PanelMouseDown -= control_MouseDown;
            }
            else if (IsAllowDrop)
            {
                control.DragDrop -= control_DragDrop;
                control.DragEnter -= control_DragEnter;
                control.MouseDown -= control_MouseDown;
            }


            Controls.Remove(control);
            RemoveChildMouseDown(control);
        }


        /// <summary>
        /// 向左移动一步
        /// </summary>
        public void LeftMove()
        {
            // Suspending layout groups the scroll change with the following PerformLayout. At
            // index 0 the setter would not fire, so the offset for index 0 is applied directly and
            // the view snaps back to the start.
            SuspendLayout();
            if (BeginShowIndex > 0)
            {
                BeginShowIndex--;
            }
            else
            {
                AutoScrollPosition = new Point(GetContorlWidthIndex(_beginShowIndex),
                        AutoScrollPosition.Y);
            }
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// 向右滑动1步
        /// </summary>
        public void RightMove()
        {
            // Steps forward one child through the setter, so the view scrolls by exactly that
            // child's extent.
            SuspendLayout();
            if (BeginShowIndex < Controls.Count)
            {
                if (_orientationHv == Orientation.Horizontal)
                {
                    // Steps only while the last control still sticks out past the panel's right
                    // edge, so stepping stops once the end is fully in view. Both sides are in
                    // this panel's client coordinates.
                    if (Controls[Controls.Count - 1].Right > ClientSize.Width)
                    {
                        BeginShowIndex++;
                    }
                }
                else
                {
                    if (Controls[Controls.Count - 1].Bottom > ClientSize.Height)
                    {
                        BeginShowIndex++;
                    }
                }
            }
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// 向右滑动一页
        /// </summary>
        public void PageUp()
        {
            // Example: at index 5 with 300-pixel width and extents of 106, GetNewBeginIndexUp
            // returns 3. Index 0 is applied again directly because the setter ignores an
            // assignment that leaves the index unchanged.
            BeginShowIndex = GetNewBeginIndexUp(BeginShowIndex);
            if (BeginShowIndex == 0)
            {
                if (OrientationHv == Orientation.Horizontal)
                {
                    AutoScrollPosition = new Point(GetContorlWidthIndex(_beginShowIndex),
                        AutoScrollPosition.Y);
                }
                else
                {
                    AutoScrollPosition = new Point(AutoScrollPosition.X,
                        GetContorlWidthIndex(_beginShowIndex));
                }
            }
        }

        /// <summary>
        /// 向左滑动一个页面宽的距离
        /// </summary>
        public void PageDown()
        {
            // Example: at index 0 with width 300 and extents of 106, the new index is 2, or less
            // if GetMaxBeginIndex is smaller.
            BeginShowIndex = GetNewBeginIndexDown(BeginShowIndex);
        }

        /// <summary>
        /// 翻页向右滑动
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetNewBeginIndexDown(int index)
        {
            int contralsWidth = 0;
            int view = 0;
            for (int i = index; i < Controls.Count; i++)
            {
                contralsWidth += GetControlWh(Controls[i]);
                view = i;
                if (OrientationHv == Orientation.Horizontal)
                {
                    if (contralsWidth >= Width + Controls[0].Margin.Left) break;
                }
                else
                {
                    if (contralsWidth >= Height + Controls[0].Margin.Top) break;
                }
            }
            int maxBeginIndex = GetMaxBeginIndex();
            view = view > maxBeginIndex ? maxBeginIndex : view;
            return view;
        }

        /// <summary>
        /// 翻页向左滑动
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetNewBeginIndexUp(int index)
        {
            int contralsWidth = 0;
            int view = 0;
            for (int i = index - 1; i >= 0; i--)
            {
                contralsWidth += GetControlWh(Controls[i]);
                view = i;
                if (OrientationHv == Orientation.Horizontal)
                {
                    if (contralsWidth >= Width + Controls[0].Margin.Left)
                    {
                        ++view;
                        break;
                    }
                }
                else
                {
                    if (contralsWidth >= Height + Controls[0].Margin.Top)
                    {
                        ++view;
                        break;
                    }
                }
            }
            return view;
        }

        /// <summary>
        /// 更新Panel状态
        /// </summary>
        public void UpdatePanelStatus()
        {
            // With no children there is nothing to place, and later steps index Controls[Count -
            // 1].
            if (Controls.Count == 0 || !IsAllowUpdate)
            {
                return;
            }

            // The requested index is saved and the field temporarily holds the first visible
            // child, which SetLastControlDockRight uses as the start of the run it shifts.
            int tempBeginIndex = _beginShowIndex;
            _beginShowIndex = 0;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Visible)
                {
                    _beginShowIndex = i;
                    break;
                }
            }
            // AutoScroll is off while children are moved and back on afterwards, so the scroll
            // range is rebuilt from the final positions.
            AutoScroll = false;
            UpdateControlsLocation();
            // The last visible child is the reference for the gap test; if none is visible, the
            // last child in the collection is used.
            Control lastControl = Controls[Controls.Count - 1];
            foreach(Control childControl in Controls)
            {
                if (childControl.Visible)
                {
                    lastControl = childControl;
                }
            }

            if (IsAutoMargin)
            {
                UpdateControlsLocation();
            }
            else
            {
                // Shifts only when nothing before the first child is hidden and the run ends short
                // of the right edge; this test compares along the horizontal axis in both
                // orientations.
                if ((BeginShowIndex == 0) && ((lastControl.Right + lastControl.Margin.Right + Padding.Right < Width)) && IsSetCenter)
                {
                    //首先确定最后一个控件是可见的
                    SetCenterIfShowOver();
                }
                else
                {
                    if (!IsHideOutOfRect)
                    {
                        SetLastControlDockRight();
                    }
                }
            }

            AutoScroll = true;

            // Goes through the setter, which scrolls and repaints only when the saved index
            // differs from the first-visible index stored above.
            BeginShowIndex = tempBeginIndex;
            CheckFirtAndLastControlVisible();
            AutoLayOutEvent?.Invoke();
        }

        /// <summary>
        /// 停靠到右边
        /// </summary>
        private void SetLastControlDockRight()
        {
            Control lastControl = Controls[Controls.Count - 1];
            int deltaDistance = 0;
            if (OrientationHv == Orientation.Horizontal)
            {
                deltaDistance = this.Width - Padding.Right - lastControl.Right -
                                                 lastControl.Margin.Right;
            }
            else
            {
                deltaDistance = this.Height - Padding.Bottom - lastControl.Bottom -
                                                 lastControl.Margin.Bottom;
            }
            // Acts only when some leading children are hidden and there is a positive gap;
            // otherwise the layout is left unchanged.
            if (_beginShowIndex > 0 && deltaDistance > 0)
            {
                if (OrientationHv == Orientation.Horizontal)
                {
                    for (int i = (Controls.Count - 1); i >= _beginShowIndex; i--)
                    {
                        Controls[i].Location = new Point(Controls[i].Location.X + deltaDistance, Controls[i].Location.Y);
                    }
                }
                else
                {
                    for (int i = (Controls.Count - 1); i >= _beginShowIndex; i--)
                    {
                        Controls[i].Location = new Point(Controls[i].Location.X, Controls[i].Location.Y + deltaDistance);
                    }
                }

                Control beginControl = Controls[_beginShowIndex - 1];

                if (OrientationHv == Orientation.Horizontal)
                {
                    beginControl.Location = new Point(Padding.Left + beginControl.Margin.Left -
                                                       (GetControlWh(beginControl) - deltaDistance), beginControl.Location.Y);
                }
                else
                {
                    beginControl.Location = new Point(beginControl.Location.X, Padding.Top + beginControl.Margin.Top -
                                                       (GetControlWh(beginControl) - deltaDistance));
                }
            }
        }

        /// <summary>
        /// 得到指定Index处控件左边的宽/上面的高
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private int GetContorlWidthIndex(int index)
        {
            int width = 0;
            if (index < Controls.Count && index >= 0)
            {
                for (int i = 0; i < index; i++)
                {
                    width += GetControlWh(Controls[i]);
                }
            }
            return width;
        }

        /// <summary>
        /// 设置每个控件的显示位置
        /// </summary>
        public void UpdateControlsLocation()
        {
            if (Width <= 0 || Height <= 0)
            {
                return;
            }
            _controlsWh = 0;
            if (OrientationHv == Orientation.Horizontal)
            {
                _controlsWh = Padding.Left + Padding.Right;
            }
            else
            {
                _controlsWh = Padding.Top + Padding.Bottom;
            }
            ControlsWidthSum = 0;
            ControlsHeightSum = 0;
            for (int i = 0; i < Controls.Count; i++)
            {
                _controlsWh += GetControlWh(Controls[i]);
                // Both sums add the same main-axis extent; each then drops the first child's
                // trailing margin. Example: three extents of 106 with margin 3 give 315. The
                // adjustment reads Controls[0], so at least one child is needed.
                ControlsWidthSum += GetControlWh(Controls[i]);
                ControlsHeightSum += GetControlWh(Controls[i]);
                int tag = 0;
                if (Controls[i].Tag is int)
                {
                    tag = (int)Controls[i].Tag;
                }
                Controls[i].Location = GetControlLocation(i, tag);
            }
            ControlsWidthSum = ControlsWidthSum - Controls[0].Margin.Right;
            ControlsHeightSum = ControlsHeightSum - Controls[0].Margin.Bottom;
        }

        /// <summary>
        /// Counts how many children fit with MinMargin on both sides, then spreads the leftover
        /// space equally as margin around each of them. Example: width 300, MinMargin 1, children
        /// 90 wide: 92, 184, 276 fit, and 368 ≥ 300 stops the count at 3; the new margin is 1 +
        /// (300 - 276) / 6 = 5. Integer division drops the remainder.
        /// </summary>
        public void AutoAdjustMargin()
        {
            var total = this.OrientationHv == Orientation.Horizontal ? this.Padding.Left + this.Padding.Right : this.Padding.Top + this.Padding.Bottom;
            int visCnt = 0;  //处于可见中的控件数量，包含边界
            for (int i = 0; i < this.Controls.Count; i++)
            {
                int wh = this.OrientationHv == Orientation.Horizontal ? this.Controls[i].Width + this.MinMargin * 2 : this.Controls[i].Height + this.MinMargin * 2;
                if (total + wh >= (this.OrientationHv == Orientation.Horizontal ? this.Width : this.Height))
                {
                    break;
                }
                total += wh;
                visCnt++;
            }
            int newMargin = this.MinMargin;
            if (visCnt > 0)
            {
                newMargin += ((this.OrientationHv == Orientation.Horizontal ? this.Width : this.Height) - total) / (visCnt * 2);
            }
            // The new margin goes to every child, including those beyond the fitted count, and
            // each child is repositioned right after its margin changes, so the chained positions
            // use the new values.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Margin = this.OrientationHv == Orientation.Horizontal ? new Padding(newMargin, this.Controls[i].Margin.Top, newMargin, this.Controls[i].Margin.Bottom) : new Padding(this.Controls[i].Margin.Left, newMargin, this.Controls[i].Margin.Right, newMargin);
                int tag = 0;
                if (this.Controls[i].Tag is int)
                {
                    tag = (int)this.Controls[i].Tag;
                }
                this.Controls[i].Location = GetControlLocation(i, tag);
            }
        }

        /// <summary>
        /// 控件未铺满时整体右移
        /// </summary>
        private void SetCenterIfShowOver()
        {
            if (Controls.Count > 0)
            {
                Control lastControl = Controls[Controls.Count - 1];
                foreach (Control ct in Controls)
                {
                    if (ct.Visible)
                    {
                        lastControl = ct;
                    }
                }

                int deltaDistance;
                if (OrientationHv == Orientation.Horizontal)
                {
                    deltaDistance = Width - (lastControl.Right + lastControl.Margin.Right + Padding.Right);
                }
                else
                {
                    deltaDistance = Height - (lastControl.Top + lastControl.Margin.Bottom +
                                                 Padding.Bottom);
                }
                if (BeginShowIndex == 0 && deltaDistance > 0)
                {
                    deltaDistance = Controls[0].Width;
                    //整体右移
                    if (OrientationHv == Orientation.Horizontal)
                    {
                        for (int i = 0; i < Controls.Count; i++)
                        {
                            if (Controls[i].Visible)
                            {
                                Controls[i].Left += deltaDistance;
                            }
                            else
                            {
                                for (int j = 0; j < Controls.Count; j++)
                                {
                                    if (Controls[j].Visible)
                                    {
                                        Controls[j].Left += deltaDistance;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same chained position as GetControlLocation in old mode: index 0 starts at the padding,
        /// later children start after the previous child's far edge and trailing margin.
        /// </summary>
        public Point GetControlLocationB(int showControlIndex)
        {
            int controlVisibleValue = showControlIndex == 0 ?
                   OrientationHv == Orientation.Horizontal ? Padding.Left : Padding.Top :
                   OrientationHv == Orientation.Horizontal ?
                                         Controls[showControlIndex - 1].Right + Controls[showControlIndex - 1].Margin.Right :
                                         Controls[showControlIndex - 1].Bottom + Controls[showControlIndex - 1].Margin.Bottom;
            if (OrientationHv == Orientation.Horizontal)
            {
                return new Point(controlVisibleValue + Controls[showControlIndex].Margin.Left,
                    Padding.Top + Controls[showControlIndex].Margin.Top);
            }
            else
            {
                return new Point(Padding.Left + Controls[showControlIndex].Margin.Left,
                    controlVisibleValue + Controls[showControlIndex].Margin.Top);
            }
        }

        /// <summary>
        /// In slot mode a hidden child goes to (0,0) and a visible child goes to slot
        /// GetVisiableNum(id) with a 4-pixel gap, offset by the centering start. Example: start X
        /// 20, width 80, slot 2, margin 3 gives 2 * 84 + 3 + 20 = 191. Slot mode always places
        /// children in a row.
        /// </summary>
        public Point GetControlLocation(int showControlIndex, int id)
        {
            int controlVisibleValue;
            Point begin = GetBeginPoint();
            if (IsUserOld)
            {
                controlVisibleValue = showControlIndex == 0 ?
                OrientationHv == Orientation.Horizontal ? Padding.Left : Padding.Top :
                OrientationHv == Orientation.Horizontal ?
                                      Controls[showControlIndex - 1].Right + Controls[showControlIndex - 1].Margin.Right :
                                      Controls[showControlIndex - 1].Bottom + Controls[showControlIndex - 1].Margin.Bottom;
            }
            else
            {
                if (!Controls[showControlIndex].Visible) return new Point(0, 0);

                return new Point(GetVisiableNum(id) * (Controls[showControlIndex].Width + 4) + Controls[showControlIndex].Margin.Left + begin.X, Padding.Top + Controls[showControlIndex].Margin.Top);
            }
            if (OrientationHv == Orientation.Horizontal)
            {
                return new Point(controlVisibleValue + Controls[showControlIndex].Margin.Left,
                    Padding.Top + Controls[showControlIndex].Margin.Top);
            }
            else
            {
                return new Point(Padding.Left + Controls[showControlIndex].Margin.Left,
                    controlVisibleValue + Controls[showControlIndex].Margin.Top);
            }
        }

        /// <summary>
        /// Index of the first visible child, or 0 when none is visible; the same search as at the
        /// start of UpdatePanelStatus.
        /// </summary>
        private int GetBeginShowIndex()
        {
            int index = 0;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Visible)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// 获取所有空间的起始点坐标（只会在不刷新屏幕的情况下用）
        /// </summary>
        /// <returns></returns>
        private Point GetBeginPoint()
        {
            int width = 0;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Visible)
                {
                    width += Controls[i].Width;
                }
            }
            return new Point(width >= Width ? Padding.Left : Padding.Left + (Width - width) / 2, Padding.Top);
        }

        /// <summary>
        /// 可见的控件数量
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private int GetVisiableNum(int id)
        {
            int i = 0;
            for (int index = 0; index < Controls.Count; index++)
            {
                if (Controls[index].Tag is int && (int)Controls[index].Tag < id)
                {
                    if (Controls[index].Visible)
                    {
                        i++;
                    }
                }
            }
            return i;
        }

        /// <summary>
        /// Searches backward from index - 1 for a visible child. It stops at 0 even if that child
        /// is hidden, and returns -1 for index 0.
        /// </summary>
        private int GetLastVisiableIndex(int index)
        {
            int i = index - 1;
            if (i >= 0)
            {
                while (!Controls[i].Visible)
                {
                    if (i <= 0)
                    {
                        break;
                    }
                    i--;
                }
            }
            return i;
        }

        /// <summary>
        /// Extent along the layout axis including both margins, for example width 100 with margins
        /// 3 and 3 gives 106.
        /// </summary>
        public int GetControlWh(Control control)
        {
            if (OrientationHv == Orientation.Horizontal)
            {
                return control.Width + control.Margin.Left + control.Margin.Right;
            }
            return control.Height + control.Margin.Top + control.Margin.Bottom;
        }


        /// <summary>
        /// 得到左侧可见时的控件index
        /// </summary>
        public void GetBeginIndex()
        {
            Point positon = AutoScrollPosition;
            SlideEndScrollPosition = AutoScrollPosition;
            int width = 0;
            _beginShowIndex = 0;
            if (OrientationHv == Orientation.Horizontal)
            {
                for (int i = 0; i < Controls.Count && Math.Abs(positon.X) > 0; i++)
                {
                    width += GetControlWh(Controls[i]);
                    if (width >= Math.Abs(positon.X))
                    {
                        _beginShowIndex = i;
                        break;
                    }

                }
            }
            else
            {
                for (int i = 0; i < Controls.Count && Math.Abs(positon.Y) > 0; i++)
                {
                    width += GetControlWh(Controls[i]);
                    if (width >= Math.Abs(positon.Y))
                    {
                        _beginShowIndex = i;
                        break;
                    }

                }
            }
            int maxIndex = GetMaxBeginIndex();
            BeginShowIndex = _beginShowIndex > maxIndex ? maxIndex : _beginShowIndex;
            CheckFirtAndLastControlVisible();
        }

        /// <summary>
        /// Walks back from the last child until the summed extent exceeds the panel extent plus the
        /// first child's leading margin, then steps forward one. Example: five extents of 106 with
        /// width 300: 106, 212, 318 &gt; 303 at index 2, so 3. If everything fits, or there are no
        /// children, the result is 0.
        /// </summary>
        public int GetMaxBeginIndex()
        {
            int index = 0;
            int width = 0;
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                index = i;
                width += GetControlWh(Controls[i]);
                if (OrientationHv == Orientation.Horizontal)
                {
                    if (width > Width + Controls[0].Margin.Left)
                    {
                        ++index;
                        break;
                    }
                }
                else
                {
                    if (width > Height + Controls[0].Margin.Top)
                    {
                        ++index;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Only repaints the panel and its children.
        /// </summary>
        private void CheckFirtAndLastControlVisible()
        {
            Refresh();
        }

        /// <summary>
        /// Every resize runs a full relayout and then a repaint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (_isAddScroll) return;
            base.OnResize(e);
            UpdatePanelStatus();
            Refresh();
        }

        /// <summary>
        /// The base paint runs first, so the border is drawn on top of the background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawDesignModeStyle(e.Graphics);
        }

        /// <summary>
        ///矩形 
        /// </summary>
        /// <param name="g"></param>
        private void DrawDesignModeStyle(Graphics g)
        {
            // Width - 1 and Height - 1 keep the one-pixel outline inside the client area, because
            // DrawRectangle covers its right and bottom edges.
            Rectangle rec = new Rectangle(0, 0, Width - 1, Height - 1);
            g.DrawRectangle(new Pen(Color.FromArgb(24, 66, 99), 1), rec);    //矩形
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checks direct children only, so a control nested inside a child is not a member.
        /// </summary>
        private bool IsInOneFlowLayoutPanel(Control control)
        {
            if (Controls.IndexOf(control) == -1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts a drag with the pressed child itself as the data. DoDragDrop does not return
        /// until the drop ends or is cancelled.
        /// </summary>
        private void control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.DoDragDrop(sender as Control, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Uses the first format the data reports. A drop is accepted only when the source is a
        /// direct child other than the target; otherwise the previous marker is erased.
        /// </summary>
        private void control_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(e.Data.GetFormats()[0]))
            {

                Control sourceControl = e.Data.GetData(e.Data.GetFormats()[0]) as Control;
                Control targetControl = sender as Control;
                LastDragEnterControl = targetControl;
                if (sourceControl != targetControl && IsInOneFlowLayoutPanel(sourceControl))
                {
                    e.Effect = DragDropEffects.Copy;
                    ReDrawDargRectanger(sourceControl, targetControl);
                }
                else
                {
                    Invalidate(RecreDraw);
                    Update();
                }

            }
        }

        /// <summary>
        /// The dragged child moves next to the target; see SetControlPosition for where exactly it
        /// lands.
        /// </summary>
        private void control_DragDrop(object sender, DragEventArgs e)
        {
            Control sourceControl = e.Data.GetData(e.Data.GetFormats()[0]) as Control;
            Control targetControl = sender as Control;
            SetControlPosition(sourceControl, targetControl);
        }

        /// <summary>
        /// Draws a line on the side of the target where the source will land: before the target
        /// when the source comes from later in the order, after it otherwise. The old marker is
        /// invalidated and painted before the new line is drawn straight to the screen, so any
        /// later repaint also erases the line.
        /// </summary>
        private void ReDrawDargRectanger(Control sourceControl, Control targetControl)
        {
            Pen pen = new Pen(Color.Orange);
            Graphics graphics = CreateGraphics();
            Rectangle reTem;
            Point p1, p2;
            if (OrientationHv == Orientation.Horizontal)
            {
                if (Controls.IndexOf(sourceControl) > Controls.IndexOf(targetControl))
                {
                    p1 = new Point(targetControl.Left - targetControl.Margin.Left,
                            targetControl.Top);
                    p2 = new Point(targetControl.Left - targetControl.Margin.Left,
                        targetControl.Top + targetControl.Height);
                    reTem = new Rectangle(targetControl.Left - targetControl.Margin.Left, targetControl.Top, 2,
                        targetControl.Height);
                }
                else
                {
                    p1 = new Point(targetControl.Right + targetControl.Margin.Right,
                        targetControl.Top);
                    p2 = new Point(targetControl.Right + targetControl.Margin.Right,
                        targetControl.Top + targetControl.Height);
                    reTem = new Rectangle(targetControl.Right + targetControl.Margin.Right, targetControl.Top, 2,
                        targetControl.Height);
                }
            }
            else
            {
                if (Controls.IndexOf(sourceControl) > Controls.IndexOf(targetControl))
                {
                    p1 = new Point(targetControl.Top - targetControl.Margin.Top,
                            targetControl.Left);
                    p2 = new Point(targetControl.Top - targetControl.Margin.Top,
                        targetControl.Left + targetControl.Width);
                    reTem = new Rectangle(targetControl.Top - targetControl.Margin.Top, targetControl.Left, 2, targetControl.Width);
                }
                else
                {
                    p1 = new Point(targetControl.Bottom + targetControl.Margin.Bottom,
                        targetControl.Left);
                    p2 = new Point(targetControl.Bottom + targetControl.Margin.Bottom,
                         targetControl.Left + targetControl.Width);
                    reTem = new Rectangle(targetControl.Bottom + targetControl.Margin.Bottom, targetControl.Top, 2, targetControl.Width);
                }
            }
            Invalidate(RecreDraw);
            Update();
            RecreDraw = reTem;
            graphics.DrawLine(pen, p1, p2);
            pen.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Moves sourceControl to the target's place by removing and re-adding the children from
        /// the target onward. Example: A B C D E, D onto B: the copy [B,C,D,E] becomes [D,B,C,E],
        /// giving A D B C E. If the source comes before the target, it lands after the target: B
        /// onto D copies [D,E], overwrites D to get [B,E], and gives A C D B E.
        /// </summary>
        public void SetControlPosition(Control sourceControl, Control targetControl)
        {
            int indexSource = Controls.IndexOf(sourceControl);
            int indexTarget = Controls.IndexOf(targetControl);
            if (indexTarget >= 0)
            {
                // Pages toward the target if it lies outside the panel edges, in this panel's
                // client coordinates as in RightMove.
                if (Controls[indexTarget].Left < 0)
                {
                    PageUp();
                }
                else if (Controls[indexTarget].Right > ClientSize.Width)
                {
                    PageDown();
                }
            }
            if (indexTarget >= 0 && indexSource >= 0 && indexSource != indexTarget && IsInOneFlowLayoutPanel(sourceControl))
            {
                // AutoScroll stays off while children are removed and re-added; UpdatePanelStatus
                // below turns it back on and relays out.
                AutoScroll = false;
                Control[] controlsTemp = new Control[Controls.Count - indexTarget];
                int index = 0;
                for (int i = 0; i < (Controls.Count - indexTarget); i++)
                {
                    controlsTemp[i] = Controls[i + indexTarget];
                    if (controlsTemp[i] == sourceControl)
                    {
                        controlsTemp[i] = null;
                        index = i;
                    }
                }
                if (controlsTemp[0] == null)
                {
                    controlsTemp[0] = sourceControl;
                }
                else
                {
                    for (int i = index; i > 0; i--)
                    {
                        controlsTemp[i] = controlsTemp[i - 1];
                    }
                    controlsTemp[0] = sourceControl;
                }
                for (int i = 0; i < controlsTemp.Length; i++)
                {
                    RemoveControl(controlsTemp[i]);
                }
                for (int i = 0; i < controlsTemp.Length; i++)
                {
                    // IDragDrop controls are re-added with their drag wiring; other controls are re-added plainly.
                    if (controlsTemp[i] is IDragDrop)
                    {
                        AdddragControl(controlsTemp[i] as IDragDrop);
                    }
                    else
                    {
                        AddControl(controlsTemp[i]);
                    }
                }
                UpdatePanelStatus();
                Invalidate(RecreDraw);
                Update();
            }
        }

        /// <summary>
        /// Panel-level drag enter: maps the pointer to a child with TargetControlIndex, then
        /// handles it as if the pointer had entered that child.
        /// </summary>
        private void MyFlowLayoutPanel_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(e.Data.GetFormats()[0]))
            {

                Control sourceControl = e.Data.GetData(e.Data.GetFormats()[0]) as Control;
                TargetControlIndex(new Point(e.X, e.Y), sourceControl);
                if (LastDragEnterControl != null)
                {
                    control_DragEnter(LastDragEnterControl, e);
                }
            }
        }

        /// <summary>
        /// Erases the marker when the drag leaves the panel.
        /// </summary>
        private void MyFlowLayoutPanel_DragLeave(object sender, EventArgs e)
        {
            Invalidate(RecreDraw);
            Update();
        }

        /// <summary>
        /// Drops onto the child recorded last during the drag.
        /// </summary>
        private void MyFlowLayoutPanel_DragDrop(object sender, DragEventArgs e)
        {
            control_DragDrop(LastDragEnterControl, e);
        }

        /// <summary>
        /// 当拖拽所定位的矩形范围和当前拖拽的index值 点index+1 pm index-1 mp
        /// </summary>
        /// <param name="point"></param>
        /// <param name="sourceControl"></param>
        private void TargetControlIndex(Point point, Control sourceControl)
        {
            //当当前Flowlayout.contains
            if (IsInOneFlowLayoutPanel(sourceControl))
            {
                int ii = Controls.IndexOf(sourceControl);
                int inCount = Controls.Count;

                Rectangle[] res = new Rectangle[inCount - 1];
                for (int i = 0; i < ii; i++)
                {
                    if (i == 0)
                    {
                        res[i] = new Rectangle(Controls[i].Location.X - Controls[i].Margin.Left,
                            Controls[i].Location.Y - Margin.Top,
                            Controls[i].ClientRectangle.Width + Controls[i].Margin.Left,
                            Controls[i].ClientRectangle.Height + Margin.Top + Margin.Bottom);
                    }
                    else
                    {
                        res[i] = new Rectangle(Controls[i].Location.X - Controls[i].Margin.Left - Controls[i].Margin.Right,
                            Controls[i].Location.Y - Margin.Top,
                            Controls[i].ClientRectangle.Width + Controls[i].Margin.Left + Controls[i].Margin.Right,
                            Controls[i].ClientRectangle.Height + Margin.Top + Margin.Bottom);
                    }
                }
                for (int i = ii + 1; i < inCount; i++)
                {
                    if (i == inCount - 1)
                    {
                        res[i - 1] =
                                   new Rectangle(Controls[i].Location.X, Controls[i].Location.Y,
                                       Controls[i].ClientRectangle.Width + Controls[i].Margin.Right,
                                       Controls[i].ClientRectangle.Height + Margin.Top + Margin.Bottom);
                    }
                    else
                    {
                        res[i - 1] =
                                   new Rectangle(Controls[i].Location.X, Controls[i].Location.Y,
                                       Controls[i].ClientRectangle.Width + Controls[i].Margin.Left + Controls[i].Margin.Right,
                                       Controls[i].ClientRectangle.Height + Margin.Top + Margin.Bottom);
                    }
                }
                for (int i = 0; i < res.Length; i++)
                {
                    if (res[i].Contains(PointToClient(point)))
                    {
                        if (i < ii)
                        {
                            LastDragEnterControl = Controls[i];
                        }
                        else
                        {
                            LastDragEnterControl = Controls[i + 1];
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Presses on a trackbar button, on excluded control kinds or with a button other than the
        /// left one are ignored. The start point is kept in screen coordinates. The SmartPanel
        /// lookup is cached after the first success, while the owning panel is looked up again on
        /// every press.
        /// </summary>
        public void OnControlAndChild_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            if (c is LevelTrackBar)
            {
                if ((c as LevelTrackBar).GetButtonRect().Contains(e.Location))
                {
                    return;
                }
            }

            if (c is LevelTrackBar && (c as LevelTrackBar).IsOnButtonLocation)
            {
                return;
            }

            if (!IsMouseOnControlSlide(c))
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            Focus();

            _isMouseDown = true;
            _startPoint = Cursor.Position;
            _smartPanel = _smartPanel == null ? SmartPanel.GetSmartPanel(sender as Control) : _smartPanel;
            _uLayoutPanel = SmartPanel.GetUFlowLayoutPanel(sender as Control);
            if (_smartPanel != null)
            {
                _smartPanel.SmartPanel_MouseDown(_uLayoutPanel, e);
            }
        }

        /// <summary>
        /// Static, so one value is shared by every panel; it is set while sliding and reset to -1
        /// by ClearSlideData.
        /// </summary>
        private static int _oldX = -1;

        /// <summary>
        /// The cursor is updated on every move, but the slide is forwarded only after a press and
        /// once the pointer has left the press position.
        /// </summary>
        public void OnControlAndChild_MouseMove(object sender, MouseEventArgs e)
        {
            SetCursor(sender);

            if (_isMouseDown && _startPoint != Cursor.Position)
            {
                _oldX = Cursor.Position.X;
                _isMouseMove = true;
                _smartPanel = _smartPanel == null ? SmartPanel.GetSmartPanel(sender as Control) : _smartPanel;
                if (_smartPanel != null)
                {
                    _smartPanel.SmartPanel_MouseMove(this, e);
                }
            }
        }

        /// <summary>
        /// Only a press that moved is forwarded, so a plain click never reaches SmartPanel_MouseUp;
        /// the slide state is cleared in both cases.
        /// </summary>
        public void OnControlAndChild_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isMouseMove)
            {
                _smartPanel = _smartPanel == null ? SmartPanel.GetSmartPanel(sender as Control) : _smartPanel;
                if (_smartPanel != null)
                {
                    _smartPanel.SmartPanel_MouseUp(this, e);
                }
            }

            ClearSlideData();
        }

        private bool _isMouseDown = false;
        private bool _isMouseMove = false;

        private void ClearSlideData()
        {
            _isMouseMove = false;
            _isMouseDown = false;
            _oldX = -1;
        }

        public void OnControlAndChild_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows a hand over slidable children only when the content overflows, as reported by the
        /// scroll properties' Visible flags; a trackbar whose IsButtonRec is set keeps the default
        /// cursor.
        /// </summary>
        private void SetCursor(object sender)
        {
            Control c = sender as Control;
            if (c != null)
            {
                if (IsMouseOnControlSlide(c))
                {
                    if (VerticalScroll.Visible || HorizontalScroll.Visible)
                    {
                        if (c is LevelTrackBar && (c as LevelTrackBar).IsButtonRec)
                        {
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                        }
                        else
                        {
                            this.Cursor = System.Windows.Forms.Cursors.Hand;
                        }

                        return;
                    }
                }

                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Cached on first successful lookup and kept for the life of the panel, so later senders
        /// cannot change it.
        /// </summary>
        private SmartPanel _smartPanel = null;

        private UFlowLayoutPanel _uLayoutPanel;

        private Point _startPoint = Point.Empty; //获取鼠标点

        private Point _oldEndPoint = new Point(-1, -1); //最后的点对比防手抖

        /// <summary>
        /// Wheel events within 10 ms of Win32.LastWheelTick are dropped; masking with int.MaxValue
        /// keeps the tick count non-negative after it wraps. Only a horizontal panel with
        /// horizontal overflow scrolls here, always by +10, except wheel-up at 0 and wheel-down at
        /// the last value written, which do nothing. GetBeginIndex runs in every case that gets
        /// past the first check.
        /// </summary>
        private void UFlowLayoutPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((Environment.TickCount & int.MaxValue) - Win32.LastWheelTick < 10)
            {
                return;
            }
            if (!VerticalScroll.Visible || OrientationHv != Orientation.Vertical)
            {
                if (HorizontalScroll.Visible && OrientationHv == Orientation.Horizontal)
                {
                    if (HorizontalScroll.Visible)
                    {
                        if (HorizontalScroll.Value == 0 && e.Delta > 0)
                        {
                        }
                        else if (HorizontalScroll.Value == _lastRightPanelHorizontalScrollValue && e.Delta < 0)
                        {

                        }
                        else
                        {
                            HorizontalScroll.Value += 10;
                            _lastRightPanelHorizontalScrollValue = HorizontalScroll.Value;
                            Refresh();
                        }
                    }
                    _smartPanel = _smartPanel == null ? SmartPanel.GetSmartPanel(sender as Control) : _smartPanel;
                    if (_smartPanel != null)
                    {
                        _smartPanel.SmartPanel_MouseWheel(this, e);
                    }
                }
            }

            // The first index is recomputed from the new position, and the linked panel follows.
            // Its offsets are set from the negated readings, because AutoScrollPosition reads as
            // negative but must be set as positive.
            GetBeginIndex();
            //左右两个列表同步滚动
            if (_otherUFlowLayoutPanel != null)
            {

                _otherUFlowLayoutPanel.AutoScrollPosition = new Point(-AutoScrollPosition.X,
                    -AutoScrollPosition.Y);
                _otherUFlowLayoutPanel.GetBeginIndex();
            }
        }

        /// <summary>
        /// Decides whether a press or cursor over c may start a slide: buttons, knobs, picture
        /// boxes and text boxes keep their own mouse handling, as does every control while
        /// IsDrawingPoint is set, unless IsCompelScale overrides it.
        /// </summary>
        private bool IsMouseOnControlSlide(Control c)
        {
            if (c == null)
            {
                if (IsCompelScale)
                {
                    return true;
                }
                return false;
            }
            if (c is ButtonBase ||
                c is TurnKnob ||
                c is PictureBox ||
                c is TextBox ||
                IsDrawingPoint)
            {
                if (IsCompelScale)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Signature of the static AutoLayOutEvent, raised with no arguments.
        /// </summary>
        public delegate void AutoLayOut();

        /// <summary>
        /// Last horizontal value written by the wheel handler; starting at -1 means the first
        /// wheel-down is never mistaken for the end.
        /// </summary>
        private int _lastRightPanelHorizontalScrollValue = -1;
    }
}
