/*
 * Shows an output mixer as a crosspoint grid of 18 output rows by 22 input columns. Each cell is a
 * CheckedButton with a hidden LevelTrackBar and MyTextBox bound to the same gain value. Init
 * builds every control and must run before the ViewData setter or UpdateUi, because both index the
 * arrays and label lists it creates. The ViewData setter binds the cells to an AllMixerViewData,
 * subscribes to its change events, then lays out the grid and sets which cells are locked. Columns
 * 16 to 19 are routes through processing blocks chosen by the ExtMixer lists; UpdateMixerStatus
 * disables, colours, saves and restores the direct crosspoints those routes already carry. Mouse
 * handlers highlight the hovered row and column and open one row's gain sliders at a time.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.Lib;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Helper;
using Ixdenex.bas.NetData;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;

#endregion
namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// 所有混音界面
    /// </summary>
    [ToolboxItem(false)]
    public partial class AllMixerView : BaseView
    {
        #region Constractor
        /// <summary>
        /// 所有混音界面
        /// </summary>
        public AllMixerView()
            : base(EViewType.Out, true)
        {
            InitializeComponent();
            // Visible is set before VisibleChanged is subscribed, so this assignment cannot reach
            // UpdateUi before Init has built the controls it reads.
            Visible = false;
            VisibleChanged += Visible_Changed;
            SizeChanged += View_SizeChanged;
        }
        #endregion Constractor
        /// <summary>
        /// 调整大小
        /// </summary>
        /// <param name="sender">UtilityPanel</param>
        /// <param name="e">e</param>
        private void View_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the hosting container exactly as wide as the grid, which UpdateUi and the
            // UpdateUibyText methods resize as channels and label widths change.
            if (Parent != null)
                Parent.Width = Width;
        }

        /// <summary>
        /// 设置界面背景颜色
        /// </summary>
        /// <param name="inOrOut">是否是左右界面</param>
        public override void SetView(EViewType inOrOut)
        {
            // The base class runs first, then the background is replaced from the configured
            // colour for this view.
            base.SetView(inOrOut);
            BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.InViewColor);
        }

        /// <summary>
        /// 窗体显示时调用
        /// </summary>
        /// <param name="sender">this</param>
        /// <param name="e">参数</param>
        private void Visible_Changed(object sender, EventArgs e)
        {
            // Runs on every show and every hide. Because UpdateUi starts with lbl_MouseDown, each
            // change also closes any open gain sliders.
            UpdateUi();
        }
        /// <summary>
        /// 设置界面布局参数
        /// </summary>
        private void UpdateUi()
        {
            // extraLabel is the number of rows used to centre the grid vertically: one more than
            // the output count, plus one each for the USB and TEL rows. For example, with Height
            // 365, a 16-pixel input label, 8 outputs and both USB and TEL, starty = 16 + (365 - 16
            // - 11 * 18) / 2 = 16 + 75 = 91.
            int extraLabel = 1;
            // The sender is this view, not a Label, so lbl_MouseDown finds no row: findIndex stays
            // at the list count, every output label goes grey and every slider and text box is
            // hidden.
            lbl_MouseDown(this, null);
            _inNum = (uint)BasicConfig.ModuleInfo.InChnnNum;
            _outNum = (uint)BasicConfig.ModuleInfo.OutChnnNum;

            // These four flags are forced false here. Columns 16 to 19 and their input labels are
            // therefore hidden in this layout; only the USB and TEL columns (20 and 21) depend on
            // the module configuration.
            _amx = false;
            _aec = false;
            _afc = false;
            _ans = false;
            _usbrec =  BasicConfig.ModuleConfig.ModuleInfo.IsHaveUSB;
            _tel = BasicConfig.ModuleConfig.ModuleInfo.IsHaveTEL;
            int starty;
            int startx;

            var startHight = _lblIn[0].Height;
            extraLabel = BasicConfig.ModuleConfig.ModuleInfo.IsHaveUSB ? extraLabel +1 : extraLabel;
            extraLabel = BasicConfig.ModuleConfig.ModuleInfo.IsHaveTEL ? extraLabel + 1 : extraLabel;
            // In the IsUnNormal layout, channels 4 to 7 are left out of both rows and columns, so
            // four fewer output rows are counted when centring.
            if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
            {
                starty = startHight + (Height - startHight - (int)(_outNum - 4 + extraLabel) * _hdistance) / 2;
            }
            else
            {
                starty = startHight + (Height - startHight - (int)(_outNum + extraLabel) * _hdistance) / 2;
            }
            // Centring can go negative on a short view or with many rows; the top is clamped so
            // the grid never starts above the input header.
            starty = starty < startHight ? startHight : starty;

            // startx 65 leaves room for the 60-pixel output labels, which are right-aligned
            // against it. _endX is the right edge of the ordinary input columns; for example, 8
            // inputs give 8 * 45 + 65 = 425.
            startx = 65;
            _endX = (int)_inNum * _wdistance + startx;
            int teleprex = 0;
            int i=startx;
            // Places the 16 ordinary input labels 45 pixels apart. In IsUnNormal mode labels 4 to
            // 7 are hidden and do not advance i, so label 8 takes the slot that label 4 would have
            // used.
            for (int j = 0; j < 16; j++)
            {
                _lblIn[j].Location = new Point(i, starty);
                _lblIn[j].Visible = j< _inNum;
                if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
                {
                    _endX = ((int)_inNum - 4) * _wdistance + startx;
                    _lblIn[j].Visible = j < _inNum && (j < 4 || j >= 8);
                    if (j < 4 || j >= 8)
                        i += _wdistance;

                }
                else
                    i += _wdistance;
            }
            // The extra input labels follow the ordinary ones in the order USB (20), TEL (21), AM
            // (19), AFC (16), AEC (18), ANS (17). Each one advances the x position only when it is
            // shown, so hidden ones collapse onto the next visible slot. The same order is used
            // for the button columns below.
            teleprex = _endX;
            _lblIn[20].Visible = _usbrec;
            _lblIn[20].Location = new Point(teleprex, starty); 
            teleprex += _usbrec ? _wdistance : 0;
            _lblIn[21].Visible = _tel;
            _lblIn[21].Location = new Point(teleprex, starty);
            teleprex += _tel ? _wdistance : 0;

            _lblIn[19].Visible = _amx;
            _lblIn[19].Location = new Point(teleprex, starty); 
            teleprex += _amx ? _wdistance : 0;

            _lblIn[16].Visible = _afc;
            _lblIn[16].Location = new Point(teleprex, starty); 
            teleprex += _afc ? _wdistance : 0;
            _lblIn[18].Visible = _aec;
            _lblIn[18].Location = new Point(teleprex, starty); 
            teleprex += _aec ? _wdistance : 0;
            _lblIn[17].Visible = _ans;
            _lblIn[17].Location = new Point(teleprex, starty); 
            teleprex += _ans?_wdistance:0;
            // Moves starty below the input header; row 0 of the grid starts here.
            starty += _lblIn[17].Height;

            int finishy = 0;
            // The reset label sits in the top-left corner, just left of column 0 and two pixels
            // above row 0.
            lbl_reset.Location = new Point(startx - lbl_reset.Width, starty - lbl_reset.Height - 2);
            // yyyy starts one row spacing above the grid (plus one pixel). In IsUnNormal mode each
            // row adds _hdistance, so row 0 lands at starty + 1.
            int yyyy = starty-_hdistance+1;
            int ii = startx;
            for (var k = 0; k < TotalRow; k++)
            {

                // finishy counts the USB and TEL rows. It is recomputed on every pass with the
                // same value and read after the loop to find _endY.
                finishy = 0;
                finishy = BasicConfig.ModuleConfig.ModuleInfo.IsHaveUSB ? finishy + 1 : finishy;
                finishy = BasicConfig.ModuleConfig.ModuleInfo.IsHaveTEL ? finishy + 1 : finishy;

                ii = startx;
                // In IsUnNormal mode rows 4 to 7 keep the previous y (they are hidden), and rows
                // 16 and 17 start just below the last ordinary row. In the normal layout row k
                // sits at starty + k * 18, and rows 16 and 17 both start at starty + _outNum * 18.
                // For example, with 8 outputs row 7 is at starty + 126 and row 16 at starty + 144.
                if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
                {
                    if (k < 4 || k >= 8)
                        yyyy = k >= 16 ? (starty + ((int)_outNum - 4) * _hdistance + 2) : yyyy + _hdistance;
                }
                else
                    yyyy = k >= 16 ? (starty + (int)_outNum * _hdistance) : (starty + k * _hdistance);
                if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
                {
                    // Row 17 (TEL) moves down one more row only when the USB row 16 is shown above
                    // it; without USB it takes row 16's position.
                    yyyy = k == 17 && _usbrec ? yyyy + _hdistance : yyyy;
                    yyyy = k >= TotalRow ? yyyy + (k - TotalRow + finishy - 4) * _hdistance : yyyy;
                }
                else
                {
                    // With 8 outputs and USB, row 17 ends up at starty + 162; without USB it stays
                    // at starty + 144.
                    yyyy = k == 17 && _usbrec ? yyyy + _hdistance : yyyy;
                    yyyy = k >= TotalRow ? yyyy + (k - TotalRow + finishy) * _hdistance : yyyy;
                }
                // Output labels are right-aligned to startx, so their right edge meets the first
                // button column whatever their width.
                _lblOut[k].Location = new Point(startx - _lblOut[k].Width, yyyy);
                // A row is shown when it is an ordinary output below _outNum (excluding 4 to 7 in
                // IsUnNormal mode), when it is row 16 and USB exists, or when it is row 17 and TEL
                // exists.
                if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
                    _lblOut[k].Visible = (k < _outNum && !(k >= 4 && k < 8)) || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante);
                else
                    _lblOut[k].Visible = k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante); 
                // Places the 16 ordinary cells of row k. In the IsUnNormal branch the column test
                // already excludes columns 4 to 7, so the visibility expression reduces to: column
                // below _inNum and not 4 to 7, and the row visible and not 4 to 7. x only advances
                // for cells outside both bands.
                for (var l = 0; l < 16; l++)
                {
                    _checkedButton[k, l].Location = new Point(ii, yyyy);
                    if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
                    {
                        _checkedButton[k, l].Visible = l < _inNum && !(l >= 4 && l < 8) && ((k < _outNum && !((k >= 4 || l >= 4 && l < 8) && (k < 8 || l >= 4 && l < 8))) || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                        if ((k < 4 && (l < 4 || l >= 8)) || (k >= 8 && (l < 4 || l >= 8)))
                            ii += _wdistance;
                    }
                    else
                    {
                        // In the normal layout a cell is visible when its column is below _inNum
                        // and its row passes the same test as its output label.
                        _checkedButton[k, l].Visible = l < _inNum && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                        ii += _wdistance;
                    }
                }
                // x is reset to the fixed right edge of the ordinary columns. In IsUnNormal mode
                // rows 4 to 7 never advanced ii, so without this reset the extra columns in those
                // rows would be misplaced.
                if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
                    ii = startx+ ((int)_inNum-4) * _wdistance;
                else
                    ii = startx + (int)_inNum * _wdistance;
                // Each extra column is shown only when its feature flag is set and the row is
                // visible. x advances only past shown columns, keeping the same collapse order as
                // the input labels above.
                _checkedButton[k, 20].Location = new Point(ii, yyyy);
                _checkedButton[k, 20].Visible = _usbrec && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                ii += _usbrec ? _wdistance : 0;
                _checkedButton[k, 21].Location = new Point(ii, yyyy);
                _checkedButton[k, 21].Visible = _tel && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                ii += _tel ? _wdistance : 0;
                _checkedButton[k, 19].Location = new Point(ii, yyyy);
                _checkedButton[k, 19].Visible = _amx && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                ii += _amx ? _wdistance : 0;
                _checkedButton[k, 16].Location = new Point(ii, yyyy);
                _checkedButton[k, 16].Visible = _afc && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                ii += _afc ? _wdistance : 0;
                _checkedButton[k, 18].Location = new Point(ii, yyyy);
                _checkedButton[k, 18].Visible = _aec && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                ii += _aec ? _wdistance : 0;

                _checkedButton[k, 17].Location = new Point(ii, yyyy);
                _checkedButton[k, 17].Visible = _ans && (k < _outNum || (k == 16 && _usbrec) || (k == 17 && _tel) || (k >= TotalRow && _dante));
                ii += _ans ? _wdistance:0;
            }
            // After the loop, ii is the right edge of the last visible column. For example, 8
            // inputs with USB and TEL give ii = 425 + 45 + 45 = 515, so Width becomes 525. _endY
            // is the bottom of the last visible row, measured from the first output label's top.
            _endX = ii - 2;
            _endY = ((int)_outNum + finishy) * _hdistance + _lblOut[0].Top - 2;
            Width = ii + 10;
            label1_Input.Location = new System.Drawing.Point(Width / 2, starty - 40);
            // The parent's location is captured and reapplied around the width change, so the
            // container keeps its place while it is resized.
            if (Parent != null)
            {
                var location = Parent.Location;
                Parent.Width = Width;
                Parent.Location = location;
            }

            // Each cell's slider and text box open downward when the space below the button is
            // more than slider + text box + 5 pixels. Otherwise they stack upward. For example,
            // with Height 365 and a button bottom at 300, 65 is less than 138 + 16 + 5 = 159, so
            // they go above. All of them start hidden.
            for (int k = 0; k < TotalRow; k++)
            {
                for (int l = 0; l < TotalCol; l++)
                {
                    if ((Height - _checkedButton[k, l].Bottom) >
                        _levelTrackBars[k, l].Height + _myTextBoxs[k, l].Height + 5)
                    {
                        _levelTrackBars[k, l].Location = new Point(_checkedButton[k, l].Left, _checkedButton[k, l].Bottom);
                        _myTextBoxs[k, l].Location = new Point(_levelTrackBars[k, l].Left, _levelTrackBars[k, l].Bottom);
                    }
                    else
                    {
                        _levelTrackBars[k, l].Location = new Point(_checkedButton[k, l].Left, _checkedButton[k, l].Top - _levelTrackBars[k, l].Height);
                        _myTextBoxs[k, l].Location = new Point(_levelTrackBars[k, l].Left, _levelTrackBars[k, l].Top - _myTextBoxs[k, l].Height);
                    }
                    _levelTrackBars[k, l].Visible = false;
                    _myTextBoxs[k, l].Visible = false;
                }
            }
        }
        /// <summary>
        /// 切换显示语言
        /// </summary>
        public override void ChangeLanguage()
        {
            // The count check covers calls made before Init has created the labels; indices 17 and
            // 21 must exist before the USB and TEL titles are translated.
            SuspendLayout();
            if (_lblOut != null && _lblIn != null && _lblOut.Count > 17 && _lblIn.Count > 21)
            {
                _lblOut[16].MyText = Properties.Resources.RECTitle;
                _lblOut[17].MyText = Properties.Resources.TEL_Title;
                _lblIn[20].MyText = Properties.Resources.PLAYTitle;
                _lblIn[21].MyText = Properties.Resources.TEL_Title;
            }
            Title = Properties.Resources.AllMixerView_Text;
            if(lbl_reset!=null)
                lbl_reset.Text = Properties.Resources.AllMixerView_Clear;
            // base.ChangeLanguage runs before the font pass, so FormCommons.ChangeFontSize sees
            // the final translated texts of every child control.
            base.ChangeLanguage();
            FormCommons.ChangeFontSize(Controls);
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Cleared first so that a repeated Init does not grow the list past one 43-pixel entry
            // per column.
            _mixeBtnWidths.Clear();
            for (int i = 0; i < TotalCol; i++)
            {
                _mixeBtnWidths.Add(_btnWidth);
            }

            label1_Input.Visible = false;
            label2_Output.Visible = false;
            // Every per-cell array is 18 x 22 and indexed [row, column]; row k is an output and
            // column l an input or processing source.
            _checkedButton = new CheckedButton[TotalRow, TotalCol];
            _saveValue = new bool[TotalRow, TotalCol];
            _saveEnabled = new bool[TotalRow, TotalCol];
            _levelTrackBars = new LevelTrackBar[TotalRow, TotalCol];
            _myTextBoxs = new MyTextBox[TotalRow, TotalCol];
            for (int i = 0; i < TotalRow; i++)
            {
                for (int j = 0; j < TotalCol; j++)
                {
                    var chButton = new CheckedButton
                                   {
                                       ForeColor = Color.Black,
                                       ShowMytext = DeviceConfig.SysConfig.IsShowMixerLevel,
                                       Size = new Size(_btnWidth, _btnHight),
                                       UnCheckedColor = Color.White,
                                       UnEnabledColor = Color.DimGray,
                                       CheckedColor = Color.FromArgb(51, 202, 111),
                                   };
                    // Each button is added to Controls before its slider and text box. The later
                    // BringToFront calls keep those two above the buttons they overlap when a row
                    // is opened.
                    Controls.Add(chButton);
                    _checkedButton[i, j] = chButton;
                    // EnabledChanged keeps the cell's slider and text box enabled in step with the
                    // button whenever UpdateMixerStatus locks or unlocks it.
                    chButton.EnabledChanged += btn_EnabledChanged;
                    _checkedButton[i, j].MouseEnter += Checkbtn_MouseEnter;
                    // MouseHover is wired to the same handler as MouseEnter. The handler sets
                    // absolute colour values, so running it twice has no extra effect.
                    _checkedButton[i, j].MouseHover += Checkbtn_MouseEnter;
                    _checkedButton[i, j].MouseLeave += Checkbtn_MouseLeave;
                    // ControlId encodes the cell's position as row * 22 + column. For example, row
                    // 2, column 5 gives 49; the hover handlers recover row 49 / 22 = 2 and column
                    // 49 % 22 = 5. The largest id is 17 * 22 + 21 = 395.
                    _checkedButton[i, j].ControlId = (ushort)(i * TotalCol + j);


                    // The gain slider takes the column's width and is 138 pixels tall. It stays
                    // hidden until its row is opened from the output label.
                    var tracker = new LevelTrackBar
                                          {
                                              Visible = false,
                                              ButtonImage = Properties.Resources.Track_VerticalBtn,
                                              Size = new Size(_btnWidth, 138),
                                              BackColor = BackColor
                                          };
                    Controls.Add(tracker);
                    tracker.BringToFront();
                    _levelTrackBars[i, j] = tracker;

                    // DecimalOffset 1 makes the text box show the gain with one decimal place,
                    // matching the button text that the gain handlers write as value / 100.
                    var myTextBox = new MyTextBox {DecimalOffset = 1, Visible = false, Size = new Size(_btnWidth, _btnHight), BackColor = Color.Black};
                    Controls.Add(myTextBox);
                    myTextBox.BringToFront();
                    _myTextBoxs[i, j] = myTextBox;
                }
            }
            lbl_reset = new Label
            {
                Size = new Size(Outlblwidth, _btnHight),
                BackColor = Color.Gray,
                ForeColor = Color.White,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "Reset",
            };

            // Clicking Reset sets every crosspoint in MixerValues to false; nothing happens when
            // no data is bound.
            lbl_reset.Click += normalButton_ResetAll_Click;
            lbl_reset.Visible = true;
            Controls.Add(lbl_reset);
            _lblOut = new System.Collections.Generic.List<MyLabel>();
            // Ordinary output labels get an empty NotifyValue placeholder, which the ViewData
            // setter replaces with the channel name. Tag holds the row index that the resize
            // handlers read back.
            for (var i = 0; i < 16; i++)
            {
                var txtOut1 = new MyLabel
                              {
                                  Size = new Size(Outlblwidth, _btnHight),
                                  BackColor = Color.Gray,
                                  ForeColor = Color.White,
                                  Value = new NotifyValue<string>(),
                                  Tag = i
                              };
                _lblOut.Add(txtOut1);
                Controls.Add(txtOut1);
                // Click handling is attached to the inner labelDis, not to the MyLabel itself.
                // lbl_MouseDown matches the click by the label's Parent, which is the MyLabel in
                // _lblOut.
                if (DeviceConfig.SysConfig.IsShowMixerLevel)
                {
                    txtOut1.labelDis.MouseDown += lbl_MouseDown;
                    txtOut1.labelDis.MouseEnter += lbl_MouseEnter;
                    txtOut1.labelDis.MouseLeave += lbl_MouseLeave; 
                }
            }
            // Rows 16 and 17 get placeholder texts that are overwritten just below with the
            // recording and telephone titles. They stay hidden until UpdateUi decides whether USB
            // or TEL exists.
            for (var i = 16; i < TotalRow; i++)
            {
                var txtOut1 = new MyLabel
                                  {
                                      Size = new Size(Outlblwidth, _btnHight),
                                      BackColor = Color.Gray,
                                      ForeColor = Color.White,
                                      Padding = new Padding(0),
                                      Text = "Out" + i,
                                      MyText = "Out" + i,
                                      Tag = i
                                  };
                _lblOut.Add(txtOut1);
                Controls.Add(txtOut1);
                txtOut1.Visible = false;
                if (DeviceConfig.SysConfig.IsShowMixerLevel)
                {
                    txtOut1.labelDis.MouseDown += lbl_MouseDown;
                    txtOut1.labelDis.MouseEnter += lbl_MouseEnter;
                    txtOut1.labelDis.MouseLeave += lbl_MouseLeave; 
                }
            }
            _lblOut[16].MyText = Properties.Resources.RECTitle;
            _lblOut[17].MyText = Properties.Resources.TEL_Title;
            _lblIn = new System.Collections.Generic.List<MyLabel>();
            // Ordinary input labels have a transparent background and a NotifyValue placeholder
            // that the ViewData setter swaps for the channel name.
            for (var i = 0; i < 16; i++)
            {
                var txtIn = new MyLabel
                {
                    Value = new NotifyValue<string>(),
                    ForeColor = Color.White,
                    BackColor = Color.FromArgb(0, 0, 0, 0),
                    Tag = i,
                    Padding = new Padding(0),
                    Size = new Size(_btnWidth, _btnHight)
                };
                _lblIn.Add(txtIn);
                Controls.Add(txtIn);
            }
            for (var i = 16; i < TotalCol; i++)
            {
                var txtIn = new MyLabel
                {
                    Tag = i,
                    Text = "In" + i,
                    Size = new Size(_btnWidth, _btnHight)
                };
                _lblIn.Add(txtIn);
                txtIn.Visible = false;
                Controls.Add(txtIn);
            }
            // Extra input labels use fixed titles for the four processing columns; PLAY and TEL
            // come from resources so ChangeLanguage can refresh them.
            _lblIn[16].MyText = "AFC";
            _lblIn[17].MyText = "ANS";
            _lblIn[18].MyText = "AEC";
            _lblIn[19].MyText = "AM";
            _lblIn[20].MyText = Properties.Resources.PLAYTitle;
            _lblIn[21].MyText = Properties.Resources.TEL_Title;
        }
        #region MouseLevel
        /// <summary>
        /// 按钮的mouseevent监听
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void AllMixerView_MouseMove(object sender, MouseEventArgs e)
        {
            // GetChildAtPoint only finds direct children, so this reacts to the buttons themselves
            // and not to the labels' inner controls.
            var control = GetChildAtPoint(e.Location);
            if (control != null && control is CheckedButton)
            {
                // _isLeaveUnEableBtn makes the highlight run once per entry onto a disabled
                // button; it is cleared only when the pointer is over something other than a
                // CheckedButton.
                if (control.Enabled == false && _isLeaveUnEableBtn == false)
                {
                    _isLeaveUnEableBtn = true;
                    var btn = control as CheckedButton;
                    // Every button in the hovered row is dimmed to alpha 140. Enabled ones change
                    // their checked and unchecked colours; disabled ones get alpha 140 on each
                    // colour in their UnEnabledColors list.
                    for (var i = 0; i < TotalCol; i++)
                    {
                        if (_checkedButton[btn.ControlId / TotalCol, i].Enabled)
                        {
                            _checkedButton[btn.ControlId / TotalCol, i].UnCheckedColor = Color.FromArgb(140, 255, 255, 255);
                            _checkedButton[btn.ControlId / TotalCol, i].CheckedColor = Color.FromArgb(140, 51, 202, 111);
                        }
                        else
                        {
                            for (var j = 0; j < _checkedButton[btn.ControlId / TotalCol, i].UnEnabledColors.Count; j++)
                            {
                                var color = _checkedButton[btn.ControlId / TotalCol, i].UnEnabledColors[j];
                                _checkedButton[btn.ControlId / TotalCol, i].UnEnabledColors[j] = Color.FromArgb(140, color.R, color.G,color.B);
                            }
                        }
                        _checkedButton[btn.ControlId / TotalCol, i].Invalidate();
                    }
                    // The same dimming is applied to every button in the hovered column.
                    for (var i = 0; i < TotalRow; i++)
                    {
                        if (_checkedButton[i, btn.ControlId % TotalCol].Enabled)
                        {
                            _checkedButton[i, btn.ControlId % TotalCol].UnCheckedColor = Color.FromArgb(140, 255, 255, 255);
                            _checkedButton[i, btn.ControlId % TotalCol].CheckedColor = Color.FromArgb(140, 51, 202, 111);
                        }
                        else
                        {
                            for (var j = 0; j < _checkedButton[i, btn.ControlId % TotalCol].UnEnabledColors.Count; j++)
                            {
                                var color = _checkedButton[i, btn.ControlId % TotalCol].UnEnabledColors[j];
                                _checkedButton[i, btn.ControlId % TotalCol].UnEnabledColors[j] = Color.FromArgb(140, color.R, color.G, color.B);
                            }
                        }
                        _checkedButton[i, btn.ControlId % TotalCol].Invalidate();
                    }
                    // The hovered button itself goes to alpha 64, so it stands out against its row
                    // and column, which were just set to 140.
                    btn.UnCheckedColor = Color.FromArgb(64, 255, 255, 255);
                    btn.CheckedColor = Color.FromArgb(64, 51, 202, 111);
                    btn.Invalidate();
                    return;
                }
            }
            else
            {
                // Leaving the disabled button repaints the whole view but does not restore the
                // alpha values set above.
                if (_isLeaveUnEableBtn)
                {
                    Invalidate();
                }
                _isLeaveUnEableBtn = false;
            }
        }
        /// <summary>
        /// 按钮鼠标移入时设置相同行列的按钮背景颜色高亮显示
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void Checkbtn_MouseEnter(object sender, EventArgs e)
        {
            var checkedBtn = sender as CheckedButton;
            // The row is ControlId / 22. Every other button in that row is dimmed to alpha 140,
            // and the hovered button keeps its own colours.
            for (var i = 0; i < TotalCol; i++)
            {
                if (_checkedButton[checkedBtn.ControlId / TotalCol, i] != checkedBtn)
                {
                    if (_checkedButton[checkedBtn.ControlId / TotalCol, i].Enabled)
                    {
                        _checkedButton[checkedBtn.ControlId / TotalCol, i].UnCheckedColor = Color.FromArgb(140, 255, 255, 255);
                        _checkedButton[checkedBtn.ControlId / TotalCol, i].CheckedColor = Color.FromArgb(140, 51, 202, 111);
                    }
                    else
                    {
                        for (var j = 0; j < _checkedButton[checkedBtn.ControlId / TotalCol, i].UnEnabledColors.Count; j++)
                        {
                            var color = _checkedButton[checkedBtn.ControlId / TotalCol, i].UnEnabledColors[j];
                            _checkedButton[checkedBtn.ControlId / TotalCol, i].UnEnabledColors[j] = Color.FromArgb(140, color.R, color.G, color.B);
                        }
                    }
                    _checkedButton[checkedBtn.ControlId / TotalCol, i].Invalidate();
                }
            }
            // The column is ControlId % 22; the column's other buttons are dimmed the same way.
            for (var i = 0; i < TotalRow; i++)
            {
                if (_checkedButton[i, checkedBtn.ControlId % TotalCol] != checkedBtn)
                {
                    if (_checkedButton[i, checkedBtn.ControlId % TotalCol].Enabled)
                    {
                        _checkedButton[i, checkedBtn.ControlId % TotalCol].UnCheckedColor = Color.FromArgb(140, 255, 255, 255);
                        _checkedButton[i, checkedBtn.ControlId % TotalCol].CheckedColor = Color.FromArgb(140, 51, 202, 111);
                    }
                    else
                    {
                        for (var j = 0; j < _checkedButton[i, checkedBtn.ControlId % TotalCol].UnEnabledColors.Count; j++)
                        {
                            var color = _checkedButton[i, checkedBtn.ControlId % TotalCol].UnEnabledColors[j];
                            _checkedButton[i, checkedBtn.ControlId % TotalCol].UnEnabledColors[j] = Color.FromArgb(140, color.R, color.G, color.B);
                        }
                    }
                    _checkedButton[i, checkedBtn.ControlId % TotalCol].Invalidate();
                }
            }
        }
        /// <summary>
        /// 按钮鼠标移出时恢复相同行列的按钮背景原始颜色
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void Checkbtn_MouseLeave(object sender, EventArgs e)
        {
            var checkedBtn = sender as CheckedButton;
            // Unlike MouseEnter, this includes the hovered button itself, so the whole row and
            // column return to full opacity. The colours restored to enabled buttons are fixed
            // values rather than values saved on entry.
            for (var i = 0; i < TotalCol; i++)
            {
                if (_checkedButton[checkedBtn.ControlId / TotalCol, i].Enabled)
                {
                    _checkedButton[checkedBtn.ControlId / TotalCol, i].UnCheckedColor = Color.FromArgb(255, 255, 255);
                    _checkedButton[checkedBtn.ControlId / TotalCol, i].CheckedColor = Color.FromArgb(51, 202, 111);
                }
                else
                {
                    for (var j = 0; j < _checkedButton[checkedBtn.ControlId / TotalCol, i].UnEnabledColors.Count; j++)
                    {
                        var color = _checkedButton[checkedBtn.ControlId / TotalCol, i].UnEnabledColors[j];
                        _checkedButton[checkedBtn.ControlId / TotalCol, i].UnEnabledColors[j] = Color.FromArgb(255, color.R, color.G, color.B);
                    }
                }
                _checkedButton[checkedBtn.ControlId / TotalCol, i].Invalidate();
            }
            // The column is restored the same way, using ControlId % 22 for the column index.
            for (var i = 0; i < TotalRow; i++)
            {
                if (_checkedButton[i, checkedBtn.ControlId % TotalCol].Enabled)
                {
                    _checkedButton[i, checkedBtn.ControlId % TotalCol].UnCheckedColor = Color.FromArgb(255, 255, 255);
                    _checkedButton[i, checkedBtn.ControlId % TotalCol].CheckedColor = Color.FromArgb(51, 202, 111);
                }
                else
                {
                    for (var j = 0; j < _checkedButton[i, checkedBtn.ControlId % TotalCol].UnEnabledColors.Count; j++)
                    {
                        var color = _checkedButton[i, checkedBtn.ControlId % TotalCol].UnEnabledColors[j];
                        _checkedButton[i, checkedBtn.ControlId % TotalCol].UnEnabledColors[j] = Color.FromArgb(255, color.R, color.G, color.B);
                    }
                }
                _checkedButton[i, checkedBtn.ControlId % TotalCol].Invalidate();
            }
        }
        /// <summary>
        /// 激活按钮显示
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            var lblInput = sender as Label;
            // findIndex defaults to the list count, which matches no row. A call whose sender is
            // not a Label therefore closes every row.
            var findIndex = _lblOut.Count;
            if (lblInput != null)
            {
                for (var i = 0; i < _lblOut.Count; i++)
                {
                    // The sender is the labelDis inside a MyLabel, so its Parent is compared with
                    // each output label.
                    if (lblInput.Parent.Equals(_lblOut[i]))
                    {
                        findIndex = i;
                        break;
                    }
                }
            }

            for (var x = 0; x < TotalRow; x++)
            {
                // The highlight is chosen from column 0's slider before the toggle below. For
                // example, clicking row 3 while its sliders are closed turns the label yellow and
                // opens them; clicking it again sees slider 0 visible, turns the label grey and
                // closes them.
                if (x == findIndex)
                    _lblOut[x].BackColor = _levelTrackBars[findIndex, 0].Visible
                                               ? Color.Gray
                                               : Color.FromArgb(231, 217, 144);
                else
                    _lblOut[x].BackColor = Color.Gray;
                for (var y = 0; y < TotalCol; y++)
                {
                    // Only visible cells of the clicked row are toggled, and every other row is
                    // forced closed, so at most one row's sliders are open at a time.
                    if (x == findIndex && _checkedButton[x, y].Visible)
                    {
                        _levelTrackBars[x, y].Visible = !_levelTrackBars[x, y].Visible;
                        _myTextBoxs[x, y].Visible = !_myTextBoxs[x, y].Visible;
                        // The text box is refreshed right after the toggle so it repaints its
                        // current gain value.
                        _myTextBoxs[x, y].Refresh();
                    }
                    else
                    {
                        _levelTrackBars[x, y].Visible = false;
                        _myTextBoxs[x, y].Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// 按钮鼠标标签移入
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            // Shows a hand cursor over the clickable output label text; MouseLeave below puts the
            // default cursor back.
            var label = sender as Label;
            label.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// 按钮鼠标移开设置鼠标
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            var label = sender as Label;
            label.Cursor = Cursors.Default;
        }
        /// <summary>
        /// bypass的enable改变时调整按钮的状态
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void btn_EnabledChanged(object sender, EventArgs e)
        {
            // The sender is found by scanning all 396 cells. Its text box and slider then take the
            // button's Enabled state, so a locked crosspoint's gain cannot be edited.
            for (int i = 0; i < TotalRow; i++)
            {
                for (int j = 0; j < TotalCol; j++)
                {
                    if (_checkedButton[i, j].Equals(sender))
                    {
                        _myTextBoxs[i, j].Enabled = _checkedButton[i, j].Enabled;
                        _levelTrackBars[i, j].Enabled = _checkedButton[i, j].Enabled;
                    }
                }
            }
        }
        #endregion MouseLevel
        /// <summary>
        /// 界面数据对象
        /// </summary>
        public override IViewData ViewData
        {
            get
            {
                return _allMixerData;
            }
            set
            {
                // Handlers are first removed from the previously bound data. A later rebinding
                // therefore leaves no old subscriptions, and old data cannot change this view.
                if (_allMixerData != null)
                {
                    foreach (var extBypas in _allMixerData.ExtBypass)
                    {
                        extBypas.PropertyChanged -= ExtBypass_PropertyChanged;
                    }
                    foreach (var notifyValues in _allMixerData.ExtMixer)
                    {
                        foreach (var notifyValue in notifyValues)
                        {
                            notifyValue.PropertyChanged -= ExtMix_PropertyChanged;
                        }
                    }

                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < TotalRow; j++)
                        {
                            // Only the four processing columns 16 to 19 of MixerValues are
                            // watched; turning one of them on or off changes which direct
                            // crosspoints in that row are locked.
                            _allMixerData.MixerValues[j][16 + i].PropertyChanged -= Mixer_PropertyChanged;
                        }
                    }
                    for (int i = 0; i < TotalRow; i++)
                    {
                        for (int j = 0; j < TotalCol; j++)
                        {
                            _allMixerData.Gain[i][j].PropertyChanged -= LevelTrackBarValue_PropertyChanged;
                        }
                    }
                }
                _allMixerData = value as AllMixerViewData;
                if (_allMixerData != null)
                {
                    foreach (var extBypas in _allMixerData.ExtBypass)
                    {
                        extBypas.PropertyChanged += ExtBypass_PropertyChanged;
                    }
                    foreach (var notifyValues in _allMixerData.ExtMixer)
                    {
                        foreach (var notifyValue in notifyValues)
                        {
                            notifyValue.PropertyChanged += ExtMix_PropertyChanged;
                        }
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < TotalRow; j++)
                        {
                            _allMixerData.MixerValues[j][16 + i].PropertyChanged += Mixer_PropertyChanged;
                        }
                    }
                    for (int i = 0; i < TotalRow; i++)
                    {
                        for (int j = 0; j < TotalCol; j++)
                        {
                            _allMixerData.Gain[i][j].PropertyChanged += LevelTrackBarValue_PropertyChanged;
                        }
                    }

                    // Input and output labels 0 to 15 are bound to the data's channel name values.
                    // Rows and columns 16 and above keep their fixed titles.
                    for (var i = 0; i < 16; i++)
                    {
                        _lblIn[i].Value = _allMixerData.InputChanName[i];
                        _lblOut[i].Value = _allMixerData.OutputChanName[i];
                    }
                    for (var i = 0; i < 16; i++)
                    {
                        // The handlers are removed before being added, so binding the same name
                        // values again does not subscribe them twice.
                        if (DeviceConfig.SysConfig.IsChangeMixerSize)
                        {
                            ((INotifyPropertyChanged)_lblIn[i].Value).PropertyChanged -= LblIn_Changed;
                            ((INotifyPropertyChanged)_lblOut[i].Value).PropertyChanged -= LblOut_Changed;
                            ((INotifyPropertyChanged)_lblIn[i].Value).PropertyChanged += LblIn_Changed;
                            ((INotifyPropertyChanged)_lblOut[i].Value).PropertyChanged += LblOut_Changed;
                        }
                    }


                    for (var j = 0; j < TotalRow; j++)
                    {
                        // enabled[n] is true when ExtMixer list n has at least one selected entry.
                        // It becomes the starting Enabled state of column 16 + n; the bypass flag
                        // is applied later by UpdateMixerStatus.
                        var enabled = new[]{
                            Array.Exists(_allMixerData.ExtMixer[0],d=>d.Value),
                            Array.Exists(_allMixerData.ExtMixer[1],d=>d.Value),
                            Array.Exists(_allMixerData.ExtMixer[2],d=>d.Value),
                            Array.Exists(_allMixerData.ExtMixer[3],d=>d.Value),
                        };
                        for (var i = 0; i < TotalCol; i++)
                        {
                            // Each cell is bound to its MixerValues entry, and the slider and text
                            // box share that cell's single Gain value.
                            _checkedButton[j, i].Value = _allMixerData.MixerValues[j][i];

                            // The save slots are filled only on the first binding. Every slot
                            // starts as the crosspoint's current state, so a later lock/unlock
                            // cycle restores what was on then.
                            if (_isSaveInit == false)
                            {
                                for (var m = 0; m < 5; m++)
                                {
                                    _saveStatus[m, j, i] = _allMixerData.MixerValues[j][i].Value;
                                }
                            }
                            _levelTrackBars[j, i].Value = _allMixerData.Gain[j][i];
                            _myTextBoxs[j, i].Value = _allMixerData.Gain[j][i];
                            var value2 = _allMixerData.Gain[j][i].Value;
                            var s = value2 / 100f;
                            // Button text shows the gain divided by 100 with one decimal. For
                            // example, a stored -1250 reads "-12.5", and
                            // LevelTrackBarValue_PropertyChanged keeps this text current
                            // afterwards.
                            _checkedButton[j, i].MyText = s.ToString("0.0");
                            // For columns 0 to 15, a call with k = i < 16 only resets the cell's
                            // disabled colours to an empty list. Columns 16 to 19 take their
                            // starting state from the enabled array, and columns 20 and 21 start
                            // enabled.
                            if (i < 16)
                                UpdateMixerStatus(i, j, i);
                            else if(i<20)
                                _checkedButton[j, i].Enabled = enabled[i - 16];
                            else
                                _checkedButton[j, i].Enabled = true;
                        }
                    }
                    // Set after the first full binding, so later bindings keep the saved states
                    // instead of overwriting them.
                    _isSaveInit = true;
                }
                // UpdateUi runs even when null was assigned, so Init must already have created the
                // labels and controls.
                UpdateUi();
                // Every cell is passed to UpdateMixerStatus with k from 16 to 21. This locks and
                // colours direct crosspoints already fed through a processing column, and sets
                // columns 16 to 19 from their ExtMixer and ExtBypass state.
                for (var k = 16; k < TotalCol; k++)
                {
                    for (var i = 0; i < TotalCol; i++)
                    {
                        for (var j = 0; j < TotalRow; j++)
                        {
                            UpdateMixerStatus(i, j, k);
                        }
                    }
                }
            }
        }

        private void LblOut_Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The changed value is matched to its label by reference, because each bound label
            // holds the same NotifyValue it was given.
            var mystring = sender as NotifyValue<string>;

            int findindex = _lblOut.FindIndex(d => d.Value == mystring);
            MyLabel control = null;
            if (findindex >= 0) control = _lblOut[findindex];

            if (control != null)
            {
                int i = (int)control.Tag;
                // The widest output name among all 18 labels decides the width, so every row label
                // stays the same width.
                var ss = TextRenderer.MeasureText(control.MyText, control.Font);
                var max = ss.Width;
                for (var j = 0; j < _lblOut.Count; j++)
                {
                    var size = TextRenderer.MeasureText(_lblOut[j].MyText, control.Font);
                    if (size.Width > max)
                    {
                        max = size.Width;
                    }
                }
                // Names wider than Outlblwidth widen every output label to fit. For example, a
                // 75-pixel name makes all labels 75 wide and shifts the grid right by 15.
                // Otherwise the labels go back to Outlblwidth, unless the widest text measures
                // exactly _btnWidth.
                if (max > Outlblwidth)
                {
                    UpdateUibyOutText(i, max);
                }
                else if (max != _btnWidth)
                {
                    UpdateUibyOutText(i, Outlblwidth);
                }
            }
        }
        /// <summary>
        /// 根据输出改变宽度调整界面
        /// </summary>
        /// <param name="startCol">第几列</param>
        /// <param name="width">宽度</param>
        private void UpdateUibyOutText(int startCol, int width)
        {
            // The shift is the change in width of the label at startCol, and all labels share one
            // width. For example, going from 60 to 75 moves every input label, button, slider and
            // text box 15 pixels right; the same width again gives 0 and moves nothing.
            int additional = width - _lblOut[startCol].Width;
            for (int j = 0; j < TotalRow; j++)
            {
                // Output labels keep their Left and grow rightward, which is why everything to
                // their right is shifted by the same amount.
                _lblOut[j].Width = width;
            }
            for (var y = 0; y < TotalCol; y++)
            {
                _lblIn[y].Left = _lblIn[y].Left+additional;

            }
            for (int i = 0; i < TotalRow; i++)
            {
                for (int j = 0; j < TotalCol; j++)
                {
                    _checkedButton[i, j].Left = _checkedButton[i, j].Left + additional;
                    _levelTrackBars[i, j].Left = _levelTrackBars[i, j].Left + additional;
                    _myTextBoxs[i, j].Left = _myTextBoxs[i, j].Left + additional;
                }
            }

            // The view, and its parent when it has one, grows by the same shift so the rightmost
            // columns stay inside it.
            Width += additional;
            if (Parent != null)
            {
                Parent.Width = Width;
                Invalidate();
            }
        }

        /// <summary>
        /// 根据输入改变宽度调整界面
        /// </summary>
        /// <param name="startCol">第几列</param>
        /// <param name="width">宽度</param>
        private void UpdateUibyText(int startCol, int width)
        {
            // Only column startCol is widened. Labels, buttons and text boxes to its right move by
            // the difference. For example, a column 3 name measuring 70 pixels gives 70 - 43 = 27,
            // so columns 4 to 21 move 27 pixels right and the view grows by 27.
            int additional = width - _lblIn[startCol].Width;
            _lblIn[startCol].Width = width;
            for (var y = startCol + 1; y < TotalCol; y++)
            {
                _lblIn[y].Left = _lblIn[y].Left + additional;

            }
            for (int i = 0; i < TotalRow; i++)
            {
                // The difference is recomputed per row from that row's button. The sliders are
                // then snapped to their buttons' Left instead of being shifted, so they stay
                // aligned with the cells they belong to.
                var addition2 = width - _checkedButton[i, startCol].Width;
                _checkedButton[i, startCol].Width = width;
                _levelTrackBars[i, startCol].Width = width;
                _myTextBoxs[i, startCol].Width = width;
                for (int j = startCol+1; j < TotalCol; j++)
                {
                    _checkedButton[i, j].Left = _checkedButton[i, j].Left + addition2;
                    _myTextBoxs[i, j].Left = _myTextBoxs[i, j].Left + addition2;
                }
                for (int j = 0; j < TotalCol; j++)
                {
                    _levelTrackBars[i, j].Left = _checkedButton[i, j].Left;
                    _levelTrackBars[i, j].Invalidate();
                }
            }

            Width += additional;
            if (Parent != null)
            {
                Parent.Width = Width;
                Invalidate();
            }
        }

        /// <summary>
        /// Lbl输入发生变化时进行判断是否宽度变化调整界面
        /// </summary>
        /// <param name="sender">发生变化的对象</param>
        /// <param name="e">NotifyValue输入对象</param>
        private void LblIn_Changed(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Uses the same reference match as LblOut_Changed, but resizes only the column whose
            // name changed.
            var mystring = sender as NotifyValue<string>;

            int findindex = _lblIn.FindIndex(d => d.Value == mystring);
            MyLabel control = null;
            if (findindex >= 0) control = _lblIn[findindex];


            if (control != null)
            {
                int i = (int)control.Tag;
                var size = TextRenderer.MeasureText(control.MyText, control.Font);
                // A name wider than a button widens its column to the measured text width. A name
                // that fits returns a widened column to _btnWidth; a column already at that width
                // is left alone.
                if (size.Width > _btnWidth)
                {
                    UpdateUibyText(i, size.Width);
                }
                else if (control.Width != _btnWidth)
                {
                    UpdateUibyText(i, _btnWidth);

                }
            }
        }

        /// <summary>
        /// 混音发生变化时调整界面上按钮背景颜色
        /// </summary>
        /// <param name="sender">发生变化的对象</param>
        /// <param name="e">发生变化的值</param>
        private void Mixer_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Finds the row whose MixerValues contains the changed value; its position in the row
            // is the column.
            for (var j = 0; j < TotalRow; j++)
            {
                int index = Array.IndexOf(_allMixerData.MixerValues[j], sender);
                if (index >= 0)
                {
                    // A direct column refreshes only its own cell. A processing column refreshes
                    // all 16 direct cells in the row, since it can lock or unlock any of them.
                    if (index < 16)
                    {
                        UpdateMixerStatus(index, j, index);
                    }
                    else
                    {

                        for (var i = 0; i < 16; i++)
                        {
                            UpdateMixerStatus(i, j, index);
                        }
                    }
                    break;
                }
            }

        }
        /// <summary>
        /// 设置Bypass列按钮的可用状态
        /// </summary>
        /// <param name="sender">发送对象</param>
        /// <param name="e">参数</param>
        private void ExtBypass_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            int index;
            // The bypass index n maps to processing column 16 + n. The column is usable only when
            // ExtMixer list n has a selected entry and the bypass is off.
            index = Array.IndexOf(_allMixerData.ExtBypass, sender);

            var enable = Array.Exists(_allMixerData.ExtMixer[index], d => d.Value) && !_allMixerData.ExtBypass[index].Value;
            for (var i = 0; i < TotalRow; i++)
            {
                _checkedButton[i, index + 16].Enabled = enable;
                // Every crosspoint in the column is cleared, whatever the new Enabled state. Each
                // clear goes through a value that Mixer_PropertyChanged watches for these columns.
                if (_allMixerData.MixerValues[i][index + 16].Value)
                {
                    _allMixerData.MixerValues[i][index + 16].Value = false;
                }
            }
        }

        /// <summary>
        /// 更新界面状态
        /// </summary>
        /// <param name="i">行数</param>
        /// <param name="j">列数</param>
        /// <param name="k">当前输出通道</param>
        private void UpdateMixerStatus(int i, int j, int k)
        {
            // Here i is the column, j the row and k the processing column being checked against.
            // With k below 16 the method only empties the cell's disabled colour list.
            if (_allMixerData != null)
            {
                var bgColor = new System.Collections.Generic.List<Color>();
                if (k >= 16)
                {
                    if (i < 16)
                    {
                        // When entry 16 of ExtMixer list 0, 1 or 2 is set and that route's column
                        // (16, 17 or 18) is on in row j, a direct cell whose input is selected in
                        // ExtMixer[3] gets the yellow mark as well.
                        if ((_allMixerData.ExtMixer[0][16].Value && _allMixerData.MixerValues[j][16].Value)
                            || (_allMixerData.ExtMixer[1][16].Value && _allMixerData.MixerValues[j][17].Value)
                            || (_allMixerData.ExtMixer[2][16].Value && _allMixerData.MixerValues[j][18].Value))
                        {
                            if (_allMixerData.ExtMixer[3][i].Value)
                            {
                                bgColor.Add(Color.FromArgb(231, 217, 144));
                            }
                        }
                        // Each colour marks one route that already carries this input to row j:
                        // yellow through column 19 (list 3), cyan through 16 (list 0), red through
                        // 18 (list 2), green through 17 (list 1). The list can hold several
                        // colours when an input reaches the row by more than one route.
                        if (_allMixerData.MixerValues[j][19].Value && _allMixerData.ExtMixer[3][i].Value)
                        {
                            bgColor.Add(Color.FromArgb(231, 217, 144));
                        }

                        if (_allMixerData.MixerValues[j][16].Value && _allMixerData.ExtMixer[0][i].Value)
                        {
                            bgColor.Add(Color.FromArgb(11, 234, 206));
                        }
                        if (_allMixerData.MixerValues[j][18].Value && _allMixerData.ExtMixer[2][i].Value)
                        {
                            bgColor.Add(Color.FromArgb(255, 128, 128));
                        }
                        if (_allMixerData.MixerValues[j][17].Value && _allMixerData.ExtMixer[1][i].Value)
                        {
                            bgColor.Add(Color.FromArgb(162, 239, 125));
                        }


                        // The state before the update is kept so that only a change from enabled
                        // to disabled, or back, saves or restores the crosspoint. For example, row
                        // 2 with column 16 on and ExtMixer[0][5] set disables cell (2, 5), saves
                        // its value and clears it.
                        var lastvale = _checkedButton[j, i].Enabled;
                        _checkedButton[j, i].Enabled =
                            ((_allMixerData.MixerValues[j][19].Value && _allMixerData.ExtMixer[3][i].Value)
                             || (_allMixerData.MixerValues[j][16].Value && _allMixerData.ExtMixer[0][i].Value)
                             || (_allMixerData.MixerValues[j][17].Value && _allMixerData.ExtMixer[1][i].Value)
                             || (_allMixerData.MixerValues[j][18].Value && _allMixerData.ExtMixer[2][i].Value)
                             || (_allMixerData.ExtMixer[0][16].Value && _allMixerData.MixerValues[j][16].Value && _allMixerData.ExtMixer[3][i].Value)
                             || (_allMixerData.ExtMixer[1][16].Value && _allMixerData.MixerValues[j][17].Value && _allMixerData.ExtMixer[3][i].Value)
                            || (_allMixerData.ExtMixer[2][16].Value && _allMixerData.MixerValues[j][18].Value && _allMixerData.ExtMixer[3][i].Value))
                                ? false
                                : true;
                        // When a cell goes from enabled to disabled, its crosspoint is saved in
                        // slot k - 16 and then cleared. When it is enabled again, one saved on under
                        // the same k is switched back on; a saved off leaves it, as the full-screen
                        // mixer, which locks the same crosspoints, may have cleared it first. So
                        // turning a processing route off restores the earlier direct crosspoints.
                        if (lastvale && !_checkedButton[j, i].Enabled)
                        {
                            _saveStatus[k - 16, j, i] = _allMixerData.MixerValues[j][i].Value;
                            _allMixerData.MixerValues[j][i].Value = false;
                        }
                        if (lastvale == false && _checkedButton[j, i].Enabled)
                        {
                            _allMixerData.MixerValues[j][i].Value |= _saveStatus[k - 16, j, i];

                        }
                    }
                    else
                    {
                        // Columns 16 to 19 are usable only while their ExtMixer list has at least
                        // one selected input and are not bypassed. Columns 20 and 21 keep their
                        // current Enabled state.
                        // Any crosspoint left on in a disabled column is cleared.
                        if (i < 20)
                        {
                            _checkedButton[j, i].Enabled = Array.Exists(_allMixerData.ExtMixer[i - 16], d => d.Value) && !_allMixerData.ExtBypass[i - 16].Value;

                        }
                        if (_checkedButton[j, i].Enabled == false && _allMixerData.MixerValues[j][i].Value)
                        {
                            _allMixerData.MixerValues[j][i].Value = false;
                        }
                    }
                }
                // The colour list is replaced on every call, so colours that the hover handlers
                // changed in the old list are discarded.
                _checkedButton[j, i].UnEnabledColors = bgColor;
            }
        }
        /// <summary>
        /// extbypass选择预备输出混音发生变化时调整界面
        /// </summary>
        /// <param name="sender">发生变化的对象</param>
        /// <param name="e">发送对象</param>
        private void ExtMix_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Finds which ExtMixer list k holds the changed entry; list k belongs to processing
            // column k + 16.
            for (var k = 0; k < _allMixerData.ExtMixer.Count(); k++)
            {
                var index = Array.IndexOf(_allMixerData.ExtMixer[k], sender);
                if (index >= 0)
                {
                    for (var j = 0; j < TotalRow; j++)
                    {
                        // Entries 0 to 15 affect one input, so only that direct cell and the
                        // processing column itself are refreshed in each row. Any other entry,
                        // such as entry 16 used in the yellow test, refreshes every column in
                        // every row.
                        if (index < 16)
                        {
                            UpdateMixerStatus(index, j, k + 16);
                            UpdateMixerStatus(k + 16, j, k + 16);
                        }
                        else
                        {
                            for (var i = 0; i < TotalCol; i++)
                            {
                                UpdateMixerStatus(i, j, k + 16);
                            }
                        }
                    }
                }
            }
        }
        #region Dispose

        /// <summary>
        /// 释放界面
        /// </summary>
        /// <param name="disposing">是否释放控件</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip created by InitializeComponent, so it is disposed here
            // with the view.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

    }

}
