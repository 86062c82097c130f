/*
 * Shows a borderless top-level form holding one docked, owner-drawn ListBox that lists
 * DorpDownPair items by Name. ListDataSource rebinds the list and sizes the form to at most eight
 * rows; UpdateDropDownListItemRecs rebuilds per-row rectangles and resets _lastRec to the first
 * row. Selection changes are passed on through DrowDownListSelectIndexChanged with the selected
 * pair, and a click or the Enter key hides the form. Moving the mouse paints a hover highlight
 * directly onto the ListBox, using _lastLoc and _lastRec to remember the last point and the last
 * highlighted row.
 */
namespace Ixdenex.gui.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using System.Windows.Forms;

    /// <summary>
    /// 下拉列表选择事件参数
    /// </summary>
    public class SelectedItemedEventArgs<T1, T2>
    {
        /// <summary>
        /// Null when the ListBox's selected item is not a DorpDownPair of the matching types,
        /// because it is filled with an as cast.
        /// </summary>
        public DorpDownPair<T1, T2> SelectedItem { get; set; }
    }

    /// <summary>
    /// The drop down list form.
    /// </summary>
    public class DropDownListForm : Form
    {
        /// <summary>
        /// The components.
        /// </summary>
        private readonly System.ComponentModel.IContainer components;

        /// <summary>
        /// The _drop down list item recs.
        /// </summary>
        private readonly List<Rectangle> _dropDownListItemRecs = new List<Rectangle>();

        /// <summary>
        /// The _last loc.
        /// </summary>
        private Point _lastLoc = new Point(-1, -1);

        /// <summary>
        /// The _last rec.
        /// </summary>
        private Rectangle _lastRec = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// The list box_ data source.
        /// </summary>
        private ListBox _listBoxDataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownListForm"/> class.
        /// </summary>
        public DropDownListForm()
        {
            // InitializeComponent creates the ListBox that Init configures and hooks, so this
            // order is required.
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Gets or sets ListDataSource.
        /// </summary>
        public List<DorpDownPair<string, object>> ListDataSource
        {
            get
            {
                // Returns null when nothing is bound or the bound object is a different type.
                return this._listBoxDataSource.DataSource as List<DorpDownPair<string, object>>;
            }

            set
            {
                // Null or empty input is ignored and the previous items stay. Clearing DataSource
                // first drops the old binding, so passing the same list again still rebinds it.
                if (value != null && value.Count > 0)
                {
                    this._listBoxDataSource.DisplayMember = "Name";
                    this._listBoxDataSource.DataSource = null;
                    this._listBoxDataSource.DataSource = value;
                    // Shows at most eight rows, using the current ListItemHeight. For example, 12
                    // items at height 20 give 160 and 3 items give 60; the form's 300-pixel
                    // MaximumSize still caps larger results.
                    this.Height = value.Count > 8 ? 8 * this.ListItemHeight : value.Count * this.ListItemHeight;
                }
            }
        }

        /// <summary>
        /// Gets or sets ListBackColor.
        /// </summary>
        public Color ListBackColor
        {
            get
            {
                return this._listBoxDataSource.BackColor;
            }
            set
            {
                this._listBoxDataSource.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets ListItemHeight.
        /// </summary>
        public int ListItemHeight
        {
            // The ListBox uses OwnerDrawVariable, so MeasureItem assigns this value to every row.
            get { return this._listBoxDataSource.ItemHeight; }
            set { this._listBoxDataSource.ItemHeight = value; }
        }

        /// <summary>
        /// 记录每行的坐标
        /// </summary>
        public void UpdateDropDownListItemRecs()
        {
            // Rows are stacked from y = 0, each as wide as the ListBox and ItemHeight tall. For
            // example, height 20 and three items give y = 0, 20, 40, and _lastRec becomes the
            // first row.
            this._dropDownListItemRecs.Clear();
            int x = 0;
            int y = 0;
            for (int i = 0; i < this._listBoxDataSource.Items.Count; i++)
            {
                Rectangle rec = new Rectangle(x, y, this._listBoxDataSource.Width, this._listBoxDataSource.ItemHeight);
                this._dropDownListItemRecs.Add(rec);
                y += this._listBoxDataSource.ItemHeight;
                if (i == 0)
                {
                    this._lastRec = rec;
                }
            }

            this._listBoxDataSource.Refresh();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Docking makes the list follow the form's size, including the height set by
            // ListDataSource.
            this._listBoxDataSource.Dock = DockStyle.Fill;

            this._listBoxDataSource.BackColor = Color.NavajoWhite;
            this._listBoxDataSource.SelectedIndexChanged += this.ListBox_DataSource_SelectedIndexChanged;
            this._listBoxDataSource.Click += this.ListBox_DataSource_Click;
            this._listBoxDataSource.KeyUp += this.ListBox_DataSource_KeyUp;
            this._listBoxDataSource.DrawItem += this.ListBox_DataSource_DrawItem;
            this._listBoxDataSource.MeasureItem += this.ListBox_DataSource_MeasureItem;
            this._listBoxDataSource.MouseMove += this.ListBox_DataSource_MouseMove;
        }

        /// <summary>
        /// 改变子项高度
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件变量
        /// </param>
        private void ListBox_DataSource_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // With variable owner-draw, the ListBox asks this event for each item's height, so all
            // rows get the same ListItemHeight.
            e.ItemHeight = this.ListItemHeight;
        }

        /// <summary>
        /// 绘制子项
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// 事件变量
        /// </param>
        private void ListBox_DataSource_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Skips drawing when nothing is bound or the index is negative, which is how the
            // ListBox draws an empty list.
            if (this._listBoxDataSource.DataSource == null || e.Index < 0 || e.Index > (this._listBoxDataSource.DataSource as List<DorpDownPair<string, object>>).Count)
            {
                return;
            }

            // The background and focus rectangle reflect the row's selection state; the Name is
            // then drawn in the supplied ForeColor and Font.
            e.DrawBackground();
            e.DrawFocusRectangle();

            e.Graphics.DrawString((this._listBoxDataSource.DataSource as List<DorpDownPair<string, object>>)[e.Index].Name, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        }

        /// <summary>
        ///  键盘回车隐藏
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ListBox_DataSource_KeyUp(object sender, KeyEventArgs e)
        {
            // 13 is the Enter key code. The selection has already been reported by
            // SelectedIndexChanged, so this only closes the list.
            if (e.KeyValue == 13)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ListBox_DataSource_MouseMove(object sender, MouseEventArgs e)
        {
            // Returns early when the previous and the current points lie in the same highlighted
            // row. The initial (-1,-1) point and an empty _lastRec contain no point, so the first
            // move, and any move after leaving the rows, always repaints.
            if (this._lastRec.Contains(this._lastLoc) && this._lastRec.Contains(e.Location))
            {
                return;
            }

            this._lastLoc = e.Location;
            // Paints outside the normal paint cycle, so any later repaint of the ListBox replaces
            // the highlight. The hovered row is drawn in blue with text in the form's BackColor,
            // and the row equal to _lastRec is restored in ListBackColor and ForeColor.
            Graphics grap = this._listBoxDataSource.CreateGraphics();
            Rectangle rec = Rectangle.Empty;
            for (int i = 0; i < this._listBoxDataSource.Items.Count; i++)
            {
                Rectangle r = this._listBoxDataSource.GetItemRectangle(i);
                if (r.Contains(e.Location))
                {
                    grap.FillRectangle(new SolidBrush(Color.FromArgb(38, 98, 223)), r);
                    grap.DrawString((this._listBoxDataSource.DataSource as List<DorpDownPair<string, object>>)[i].Name, this.Font, new SolidBrush(this.BackColor), r);
                    rec = r;
                }
                else
                {
                    if (r == this._lastRec)
                    {
                        grap.FillRectangle(new SolidBrush(this.ListBackColor), r);
                        grap.DrawString((this._listBoxDataSource.DataSource as List<DorpDownPair<string, object>>)[i].Name, this.Font, new SolidBrush(this.ForeColor), r);
                    }
                }
            }

            // Stores the hovered row, or Empty when the pointer is over no row. For example,
            // moving from row (0,0,w,20) into (0,20,w,20) highlights row 1, restores row 0 and
            // stores row 1.
            this._lastRec = rec;

            grap.Dispose();
        }

        /// <summary>
        /// 点击隐藏
        /// </summary>
        /// <param name="sender">
        /// 发送者
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ListBox_DataSource_Click(object sender, EventArgs e)
        {
            // Hiding only closes the list; the chosen item has already been reported through
            // SelectedIndexChanged.
            this.Hide();
        }

        /// <summary>
        /// The list box_ data source_ selected index changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ListBox_DataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised only when there is a selection and a subscriber. The ListBox, not the form,
            // is passed as sender.
            if (this._listBoxDataSource.SelectedItem != null && this.DrowDownListSelectIndexChanged != null)
            {
                SelectedItemedEventArgs<string, object> args = new SelectedItemedEventArgs<string, object> { SelectedItem = this._listBoxDataSource.SelectedItem as DorpDownPair<string, object> };
                this.DrowDownListSelectIndexChanged.Invoke(sender, args);
            }
        }

        /// <summary>
        /// The drow down list select index changed.
        /// </summary>
        public event SelectedItemChangedEventHandle<string, object> DrowDownListSelectIndexChanged;

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this._listBoxDataSource = new ListBox();
            this.SuspendLayout();

            // 
            // ListBox_FilterType
            // 
            this._listBoxDataSource.BackColor = Color.NavajoWhite;
            this._listBoxDataSource.BorderStyle = BorderStyle.None;
            this._listBoxDataSource.FormattingEnabled = true;
            this._listBoxDataSource.DrawMode = DrawMode.OwnerDrawVariable;
            this._listBoxDataSource.Location = new Point(0, 0);
            this._listBoxDataSource.Name = "ListBox_FilterType";
            this._listBoxDataSource.Size = new Size(50, 144);
            this._listBoxDataSource.TabIndex = 0;
            this._listBoxDataSource.Margin = new Padding(6);

            // 
            // DropDownListForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(80, 156);
            this.ControlBox = false;
            this.Controls.Add(this._listBoxDataSource);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(160, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(36, 0);
            this.Name = "DropDownListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
    }
}
