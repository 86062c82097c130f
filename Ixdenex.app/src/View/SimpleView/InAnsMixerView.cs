/*
 * Builds the input-side mixer panel of the view. It holds four banks of 16 toggle buttons (local
 * inputs, local outputs, Dante inputs and Dante outputs) and a level combo box, and lays them out
 * from the device's module configuration. The constructor groups the controls created by
 * InitializeComponent into ordered lists. It then runs AutoLayOut, which calls Uiinit to label,
 * size and place the buttons, and UpdateData, which fills the level list. Assigning ViewData
 * subscribes to every mixer value's PropertyChanged, and each change reruns IsOutButtonEnabledd.
 * That method enables output routing only while some input source is on, and otherwise clears the
 * local outputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Properties;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Helper;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;
using Ixdenex.app.Configuration;
using Ixdenex.app.Service;

namespace Ixdenex.app.View.SimpleView
{
    public partial class InAnsMixerView : BaseView
    {
        /// <summary>
        /// 混音按钮数组
        /// </summary>
        private readonly List<CheckedButton> _checkedOutButtonList;

        /// <summary>
        /// Dante按钮输入数组
        /// </summary>
        private readonly List<CheckedButton> _danteInBtnList;

        /// <summary>
        /// Dante按钮输出数组
        /// </summary>
        private readonly List<CheckedButton> _danteOutBtnList;
        /// <summary>
        /// Maps each level value to its display name. UpdateData rebuilds it with keys i * 6 for i
        /// from 1, so keys are 6, 12, 18 and so on, and never collide.
        /// </summary>
        private readonly Dictionary<int, string> _levelDic = new Dictionary<int, string>();

        /// <summary>
        /// 参考按钮数组
        /// </summary>
        private readonly List<CheckedButton> _myCheckButtonList;

        /// <summary>
        /// 说明：是否关闭使能
        /// 创建时间：2012-10-02
        /// </summary>
        private bool _isAncEnable = true;

        /// <summary>
        /// 说明：自动混音是否有效
        /// 创建时间：2015-04-20
        /// </summary>
        private bool _isAutoMixerEnable = true;

        /// <summary>
        /// 说明：回声抑制是否有效（高通滤波器）
        /// 创建时间：2015-04-20
        /// </summary>
        private bool _isDuckerEnable = true;

        /// <summary>
        /// 自带Dante1616
        /// </summary>
        private bool _isHaveDante1616 = true;

        /// <summary>
        /// These defaults are replaced in UpdateData by the names split from the resource string,
        /// so they only hold until the constructor reaches that call.
        /// </summary>
        private string[] _levelName = new[] { "0dB", "6dB", "12dB", "18dB", "24dB", "30dB" };

        /// <summary>
        /// 显示本地Mic字符：1~16
        /// </summary>
        private readonly string[] disText = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16" };

        /// <summary>
        /// 说明：存储系统界面状态
        /// 创建时间：2013-01-24
        /// </summary>
        private readonly bool[] _saveStatus = new bool[17];

        /// <summary>
        /// 说明：暂存显示模拟语音状态
        /// 创建时间：2012-11-12
        /// </summary>
        private readonly bool[] _saveDanteStatus = new bool[17];

        /// <summary>
        /// 说明：用于控件的控制
        /// 创建时间：2017-03-18
        /// </summary>
        private AllMixerViewData _allMixerViewData;

        /// <summary>
        /// 数据
        /// </summary>
        private InAnsMixerViewData _ansMixerViewData;

        /// <summary>
        /// The In1–In16 buttons are gathered into _danteInBtnList in numeric order in the
        /// constructor, so the declaration order here has no effect on layout.
        /// </summary>
        private CheckedButton _checkedButtonIn1;

        private CheckedButton _checkedButtonIn10;

        private CheckedButton _checkedButtonIn11;

        private CheckedButton _checkedButtonIn12;

        private CheckedButton _checkedButtonIn13;

        private CheckedButton _checkedButtonIn14;

        private CheckedButton _checkedButtonIn15;

        private CheckedButton _checkedButtonIn16;

        private CheckedButton _checkedButtonIn2;

        private CheckedButton _checkedButtonIn3;

        private CheckedButton _checkedButtonIn4;

        private CheckedButton _checkedButtonIn5;

        private CheckedButton _checkedButtonIn6;

        private CheckedButton _checkedButtonIn7;

        private CheckedButton _checkedButtonIn8;

        private CheckedButton _checkedButtonIn9;

        /// <summary>
        /// The Out1–Out16 buttons are gathered into _danteOutBtnList in numeric order, which Uiinit
        /// uses to split them into two columns.
        /// </summary>
        private CheckedButton _checkedButtonOut1;

        private CheckedButton _checkedButtonOut10;

        private CheckedButton _checkedButtonOut11;

        private CheckedButton _checkedButtonOut12;

        private CheckedButton _checkedButtonOut13;

        private CheckedButton _checkedButtonOut14;

        private CheckedButton _checkedButtonOut15;

        private CheckedButton _checkedButtonOut16;

        private CheckedButton _checkedButtonOut2;

        private CheckedButton _checkedButtonOut3;

        private CheckedButton _checkedButtonOut4;

        private CheckedButton _checkedButtonOut5;

        private CheckedButton _checkedButtonOut6;

        private CheckedButton _checkedButtonOut7;

        private CheckedButton _checkedButtonOut8;

        private CheckedButton _checkedButtonOut9;

        /// <summary>
        /// Placed below the local output column by Uiinit and enabled or disabled together with the
        /// output buttons.
        /// </summary>
        private CheckedButton _checkedButtonTel;

        private CheckedButton _checkedButtonUsb;

        /// <summary>
        /// Filled by UpdateData with one entry per level name after the first.
        /// </summary>
        private ComboFormBox _comboBoxLevel;

        private Label _label1;

        private Label _labelDanteInput;

        private Label _labelDanteOutput;

        private Label _labelInput;

        private Label _lblAnsLevel;

        private CheckedButton _myCheckButtonAutoMixer;

        private CheckedButton _myCheckButtonDucker;

        /// <summary>
        /// The InAllMixer0–15 buttons make up _myCheckButtonList, whose index order is used for
        /// both labels and column placement.
        /// </summary>
        private CheckedButton _myCheckButtonInAllMixer0;

        private CheckedButton _myCheckButtonInAllMixer1;

        private CheckedButton _myCheckButtonInAllMixer10;

        private CheckedButton _myCheckButtonInAllMixer11;

        private CheckedButton _myCheckButtonInAllMixer12;

        private CheckedButton _myCheckButtonInAllMixer13;

        private CheckedButton _myCheckButtonInAllMixer14;

        private CheckedButton _myCheckButtonInAllMixer15;

        private CheckedButton _myCheckButtonInAllMixer2;

        private CheckedButton _myCheckButtonInAllMixer3;

        private CheckedButton _myCheckButtonInAllMixer4;

        private CheckedButton _myCheckButtonInAllMixer5;

        private CheckedButton _myCheckButtonInAllMixer6;

        private CheckedButton _myCheckButtonInAllMixer7;

        private CheckedButton _myCheckButtonInAllMixer8;

        private CheckedButton _myCheckButtonInAllMixer9;

        /// <summary>
        /// The OutAllMixer0–15 buttons make up _checkedOutButtonList, whose index order is used for
        /// both labels and column placement.
        /// </summary>
        private CheckedButton _myCheckButtonOutAllMixer0;

        private CheckedButton _myCheckButtonOutAllMixer1;

        private CheckedButton _myCheckButtonOutAllMixer10;

        private CheckedButton _myCheckButtonOutAllMixer11;

        private CheckedButton _myCheckButtonOutAllMixer12;

        private CheckedButton _myCheckButtonOutAllMixer13;

        private CheckedButton _myCheckButtonOutAllMixer14;

        private CheckedButton _myCheckButtonOutAllMixer15;

        private CheckedButton _myCheckButtonOutAllMixer2;

        private CheckedButton _myCheckButtonOutAllMixer3;

        private CheckedButton _myCheckButtonOutAllMixer4;

        private CheckedButton _myCheckButtonOutAllMixer5;

        private CheckedButton _myCheckButtonOutAllMixer6;

        private CheckedButton _myCheckButtonOutAllMixer7;

        private CheckedButton _myCheckButtonOutAllMixer8;

        private CheckedButton _myCheckButtonOutAllMixer9;

        private CheckedButton _myCheckButtonSpl;

        /// <summary>
        /// Placed last in the horizontal row by AutoLayOut. Its own width, not the channel panels'
        /// width, is added to the view's total width.
        /// </summary>
        private Panel _panelLevel;

        /// <summary>
        /// Its width is used as the horizontal step for every channel panel in AutoLayOut.
        /// </summary>
        private Panel _pnlLocalIn;

        private Panel _pnlLocalOut;

        private Panel _pnlRemoteIn;

        private Panel _pnlRemoteOut;

        private ToolTip _toolTip;

        private UPanel _uPanel1;

        private UPanel _uPanel2;

        private IContainer components;

        /// <summary>
        /// 说明：自动混音是否有效
        /// 创建时间：2015-04-20
        /// </summary>
        private bool IsAutoMixerEnable
        {
            get { return _isAutoMixerEnable; }
            // Writes the button's Enabled state only when the flag actually changes, so repeated
            // assignments of the same value leave the control untouched.
            set
            {
                if (_isAutoMixerEnable != value)
                {
                    _isAutoMixerEnable = value;
                    _myCheckButtonAutoMixer.Enabled = _isAutoMixerEnable;
                }
            }
        }

        /// <summary>
        /// 说明：回声抑制是否有效（高通滤波器）
        /// 创建时间：2015-04-20
        /// </summary>
        private bool IsDuckerEnable
        {
            get { return _isDuckerEnable; }
            set
            {
                if (_isDuckerEnable != value)
                {
                    _isDuckerEnable = value;
                    // The ducker flag drives only the ducker button. The combo box and the other
                    // buttons are not affected.
                    _myCheckButtonDucker.Enabled = _isDuckerEnable;
                }
            }
        }

        /// <summary>
        /// 说明：是否禁用实时双声道
        /// 创建时间：2015-04-20
        /// </summary>
        private bool IsAncEnable
        {
            get { return _isAncEnable; }
            // Despite the property's name, this flag drives the Spl button's Enabled state.
            set
            {
                if (_isAncEnable != value)
                {
                    _isAncEnable = value;
                    _myCheckButtonSpl.Enabled = _isAncEnable;
                }
            }
        }

        /// <summary>
        /// Passes EViewType.InView to the base view; SetView later colours the background with the
        /// configured input-view colour.
        /// </summary>
        public InAnsMixerView()
            : base(EViewType.InView, true)
        {
            // Must run first, because the lists built below read the control fields, which are
            // null until InitializeComponent assigns them.
            InitializeComponent();
            // Applies the shared device font to the level combo box.
            _comboBoxLevel.SetFont(DevManager.GlobalFont);

            _label1.Text = Resources.MainView_Output;
            
            // List order is the channel index order, and Uiinit relies on it for the column split
            // and for label indexing.
            _myCheckButtonList = new List<CheckedButton>
                                     {
                                         _myCheckButtonInAllMixer0,
                                         _myCheckButtonInAllMixer1,
                                         _myCheckButtonInAllMixer2,
                                         _myCheckButtonInAllMixer3,
                                         _myCheckButtonInAllMixer4,
                                         _myCheckButtonInAllMixer5,
                                         _myCheckButtonInAllMixer6,
                                         _myCheckButtonInAllMixer7,
                                         _myCheckButtonInAllMixer8,
                                         _myCheckButtonInAllMixer9,
                                         _myCheckButtonInAllMixer10,
                                         _myCheckButtonInAllMixer11,
                                         _myCheckButtonInAllMixer12,
                                         _myCheckButtonInAllMixer13,
                                         _myCheckButtonInAllMixer14,
                                         _myCheckButtonInAllMixer15
                                     };

            _checkedOutButtonList = new List<CheckedButton>
                                        {
                                            _myCheckButtonOutAllMixer0,
                                            _myCheckButtonOutAllMixer1,
                                            _myCheckButtonOutAllMixer2,
                                            _myCheckButtonOutAllMixer3,
                                            _myCheckButtonOutAllMixer4,
                                            _myCheckButtonOutAllMixer5,
                                            _myCheckButtonOutAllMixer6,
                                            _myCheckButtonOutAllMixer7,
                                            _myCheckButtonOutAllMixer8,
                                            _myCheckButtonOutAllMixer9,
                                            _myCheckButtonOutAllMixer10,
                                            _myCheckButtonOutAllMixer11,
                                            _myCheckButtonOutAllMixer12,
                                            _myCheckButtonOutAllMixer13,
                                            _myCheckButtonOutAllMixer14,
                                            _myCheckButtonOutAllMixer15
                                        };

            _danteInBtnList = new List<CheckedButton>
                                  {
                                      _checkedButtonIn1,
                                      _checkedButtonIn2,
                                      _checkedButtonIn3,
                                      _checkedButtonIn4,
                                      _checkedButtonIn5,
                                      _checkedButtonIn6,
                                      _checkedButtonIn7,
                                      _checkedButtonIn8,
                                      _checkedButtonIn9,
                                      _checkedButtonIn10,
                                      _checkedButtonIn11,
                                      _checkedButtonIn12,
                                      _checkedButtonIn13,
                                      _checkedButtonIn14,
                                      _checkedButtonIn15,
                                      _checkedButtonIn16
                                  };

            _danteOutBtnList = new List<CheckedButton>
                                   {
                                        _checkedButtonOut1,
                                        _checkedButtonOut2,
                                        _checkedButtonOut3,
                                        _checkedButtonOut4,
                                        _checkedButtonOut5,
                                        _checkedButtonOut6,
                                        _checkedButtonOut7,
                                        _checkedButtonOut8,
                                        _checkedButtonOut9,
                                        _checkedButtonOut10,
                                        _checkedButtonOut11,
                                        _checkedButtonOut12,
                                        _checkedButtonOut13,
                                        _checkedButtonOut14,
                                        _checkedButtonOut15,
                                        _checkedButtonOut16
                                    };

            // Needs all four lists filled, since Uiinit indexes each of them from 0 to 15. It also
            // sets the view's Width.
            AutoLayOut();
            // Fills the level combo box. It does not depend on layout, but the combo box must
            // already exist.
            UpdateData();
        }

        public InAnsMixerViewData AnsMixerViewData
        {
            get { return _ansMixerViewData; }
            set
            {
                // Reference comparison, so UpdateParam runs only when a different object is
                // assigned, not when the same one is set again.
                if (_ansMixerViewData != value)
                {
                    _ansMixerViewData = value;
                    UpdateParam();
                }
            }
        }

        public override IViewData ViewData
        {
            get { return AnsMixerViewData; }
            // Order matters here. The all-mixer data is fetched first, so it is already in place
            // when the following assignment triggers UpdateParam.
            set
            {
                // Writes the field directly rather than through the AllMixerViewData property, so
                // this step alone does not call UpdateParam.
                _allMixerViewData = GetAllMixDataView();
                // The cast throws InvalidCastException if value is another IViewData type. A null
                // value passes through and skips subscription below.
                AnsMixerViewData = (InAnsMixerViewData)value;

                //注册属性更改事件
                if (_ansMixerViewData != null)
                {
                    // Every local mixer value gets the handler, not just the first InChnnNum
                    // entries that IsOutButtonEnabledd inspects.
                    foreach (NotifyValue<bool> bVal in _ansMixerViewData.MixerValues)
                    {
                        bVal.PropertyChanged += ansMixerViewData_PropertyChanged;
                    }

                    // Null entries in the Dante list are skipped, so only present Dante channels
                    // raise re-evaluation.
                    foreach (var bVal in _ansMixerViewData.DanteMixerValues)
                    {
                        if (bVal != null)
                        {
                            bVal.PropertyChanged += ansMixerViewData_PropertyChanged;
                        }
                    }
                }
            }
        }

        public AllMixerViewData AllMixerViewData
        {
            // Performs a fresh lookup on every read instead of returning the stored field, so the
            // getter can differ from what the setter stored.
            get { return GetAllMixDataView(); }
            set
            {
                // A new object is stored and UpdateParam is called. Assigning the same reference
                // does nothing.
                if (_allMixerViewData != value)
                {
                    _allMixerViewData = value;
                    UpdateParam();
                }
            }
        }

        public override void SetView(EViewType inOrOut)
        {
            // The base view runs first, and the background colour from the input-view setting then
            // overrides whatever colour it set.
            base.SetView(inOrOut);
            BackColor = ConfigHelper.GetColor(DeviceConfig.SysConfig.InViewColor);
        }

        /// <summary>
        /// 针对控件进行调整布局（适应内嵌网页）
        /// 创建时间：2017-01-16
        /// </summary>
        private void AutoLayOut()
        {
            // Read on every layout pass, so a module change takes effect the next time AutoLayOut
            // runs.
            _isHaveDante1616 = BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
            //X 边框为8 控件间隔为5
            Uiinit();
            // Worked example: with a local input panel 110 px wide, the panels land at x = 8, 123,
            // 238 and 353, and the level panel lands at 468.
            var padding = 5;
            var sumWidth = 8;
            // Each channel panel is assumed to be as wide as the local input panel, because only
            // this width is added per step.
            var localInWidth = _pnlLocalIn.Width; //自动适应
            //本地输入通道
            _pnlLocalIn.Location = new Point(sumWidth, 20);
            // Advances the x position past the panel just placed, plus a 5 px gap.
            sumWidth = localInWidth + padding + sumWidth;
            //本地输出通道
            _pnlLocalOut.Location = new Point(sumWidth, 20);
            sumWidth = localInWidth + padding + sumWidth;
            // Hidden Dante panels are also left out of the x advance below, so the level panel
            // moves left to fill the space.
            _pnlRemoteIn.Visible = _isHaveDante1616;
            _pnlRemoteOut.Visible = _isHaveDante1616;
            //判断是否有Dante1616
            if (_isHaveDante1616)
            {
                //远程输入通道
                _pnlRemoteIn.Location = new Point(sumWidth, 20);
                sumWidth = localInWidth + padding + sumWidth;
                //远程输出通道
                _pnlRemoteOut.Location = new Point(sumWidth, 20);
                sumWidth = localInWidth + padding + sumWidth;
            }
            //AECLevel
            _panelLevel.Location = new Point(sumWidth, 20);
            // The total includes a trailing 5 px gap after the level panel.
            sumWidth = _panelLevel.Width + padding + sumWidth;

            // Example: a 150 px level panel at x = 468 gives a Width of 623. Without Dante it sits
            // at x = 238 and the Width is 393.
            Width = sumWidth;
        }

        /// <summary>
        /// UI界面调整
        /// 创建时间：2017-02-07
        /// </summary>
        private void Uiinit()
        {
            //设置按键名称显示
                            
            var x1 = 12;  //第一列起始位置
            // The right column of every bank starts here. Columns share the same rows, which step
            // 31 px down from y.
            var x2 = 60;  //第二列起始位置
            var y = 21;   //初始y坐标值
            var py = y;   //参考y坐标值

            // In the IsUnNormal case, input and output buttons 0–7 are labelled 1–8 and buttons
            // 8–15 are labelled 5–12. For example, M = 8 reads disText[4], "5", and M = 15 reads
            // disText[11], "12".
            if (BasicConfig.ModuleInfo.IsUnNormal)
            {
                for (var M = 0; M < 16; M++)
                {
                    if (M >= 8)
                    {
                        _checkedOutButtonList[M].MyText = disText[M - 4];
                        _myCheckButtonList[M].MyText = disText[M - 4];
                    }
                    else
                    {
                        _checkedOutButtonList[M].MyText = disText[M];
                        _myCheckButtonList[M].MyText = disText[M];
                    }
                }
            }
            else
            {
                for (var M = 0; M < 16; M++)
                {
                    _checkedOutButtonList[M].MyText = disText[M];
                    _myCheckButtonList[M].MyText = disText[M];
                }
            }


            #region  语音通道按钮样式调整

            for (var i = 0; i < _myCheckButtonList.Count; i++)
            {
                _myCheckButtonList[i].Padding = new Padding(1, 0, 0, 0);
                // With more than eight input channels the buttons are 40 px wide with the compact
                // images. Otherwise they are 88 px wide with the _L images.
                if (BasicConfig.ModuleConfig.ModuleInfo.InChnnNum > 8)
                {
                    _myCheckButtonList[i].Size = new Size(40, 25);
                    _myCheckButtonList[i].CheckedBackPic = Resources.AFC_MIC2;
                    _myCheckButtonList[i].UnCheckedBackPic = Resources.AFC_UNSET1;
                    _myCheckButtonList[i].UnEnablePic = Resources.AFC_MIC3;
                }
                else
                {
                    _myCheckButtonList[i].Size = new Size(88, 25);
                    _myCheckButtonList[i].CheckedBackPic = Resources.AFC_MIC2_L;
                    _myCheckButtonList[i].UnCheckedBackPic = Resources.AFC_UNSET1_L;
                    _myCheckButtonList[i].UnEnablePic = Resources.AFC_MIC3_L;
                }

                if (i < 8)
                {
                    _myCheckButtonList[i].Location = new Point(x1, py);
                }
                else
                {
                    _myCheckButtonList[i].Location = new Point(x2, py);
                }

                // After index 7 the row resets to y, so the right column starts at the top. Traced
                // through, py ends at 21 + 8 × 31 = 269 after index 15.
                py = i == 7 ? y : py + 31;
            }

            // The auto-mixer and Spl buttons both go at (12, 269), directly below the right
            // column's last row, and the ducker button goes one row lower at (12, 300).
            _myCheckButtonAutoMixer.Location = new Point(x1, py);
            _myCheckButtonSpl.Location = new Point(x1, py);
            _myCheckButtonDucker.Location = new Point(x1, py + 31);

            #endregion

            #region 本地输出通道按钮样式调整

            // Each bank restarts at the top row, because py was left at 269 by the previous loop.
            py = y;
            for (var i = 0; i < _checkedOutButtonList.Count; i++)
            {
                _checkedOutButtonList[i].Padding = new Padding(1, 0, 0, 0);
                // The output bank keys its size on OutChnnNum, not on InChnnNum, and uses speaker
                // images when checked.
                if (BasicConfig.ModuleConfig.ModuleInfo.OutChnnNum > 8)
                {
                    _checkedOutButtonList[i].Size = new Size(40, 25);
                    _checkedOutButtonList[i].CheckedBackPic = Resources.AFC_spk2;
                    _checkedOutButtonList[i].UnCheckedBackPic = Resources.AFC_UNSET1;
                    _checkedOutButtonList[i].UnEnablePic = Resources.AFC_MIC3;
                }
                else
                {
                    _checkedOutButtonList[i].Size = new Size(88, 25);
                    _checkedOutButtonList[i].CheckedBackPic = Resources.AFC_spk2_L;
                    _checkedOutButtonList[i].UnCheckedBackPic = Resources.AFC_UNSET1_L;
                    _checkedOutButtonList[i].UnEnablePic = Resources.AFC_MIC3_L;
                }
                if (i < 8)
                {
                    _checkedOutButtonList[i].Location = new Point(x1, py);
                }
                else
                {
                    _checkedOutButtonList[i].Location = new Point(x2, py);
                }

                py = i == 7 ? y : py + 31;
            }

            // Using the same trace as the input bank, USB lands at (12, 269) and Tel at (12, 300).
            _checkedButtonUsb.Location = new Point(x1, py);
            py += 31;
            _checkedButtonTel.Location = new Point(x1, py);

            #endregion

            #region Dante输入按钮样式调整
            // Places _uPanel1 at (117, 30) whatever the input channel count.
            _uPanel1.Location = BasicConfig.ModuleConfig.ModuleInfo.InChnnNum > 8 ? new Point(117, 30) : new Point(117, 30);
            py = y;
            for (var i = 0; i < _danteInBtnList.Count; i++)
            {
                _danteInBtnList[i].Padding = new Padding(1, 0, 0, 0); 
                // The Dante input bank keys its size on the digital input channel count.
                if (BasicConfig.ModuleConfig.ModuleInfo.InDigitChnNum > 8)
                {
                    _danteInBtnList[i].Size = new Size(40, 25);
                    _danteInBtnList[i].CheckedBackPic = Resources.AFC_MIC2;
                    _danteInBtnList[i].UnCheckedBackPic = Resources.AFC_UNSET1;
                    _danteInBtnList[i].UnEnablePic = Resources.AFC_MIC3;
                }
                else
                {
                    _danteInBtnList[i].Size = new Size(88, 25);
                    _danteInBtnList[i].CheckedBackPic = Resources.AFC_MIC2_L;
                    _danteInBtnList[i].UnCheckedBackPic = Resources.AFC_UNSET1_L;
                    _danteInBtnList[i].UnEnablePic = Resources.AFC_MIC3_L;
                }
                if (i < 8)
                {
                    _danteInBtnList[i].Location = new Point(x1, py);
                }
                else
                {
                    _danteInBtnList[i].Location = new Point(x2, py);
                }
                py = i == 7 ? y : py + 31;
            }
            #endregion

            #region Dante输出通道按钮样式调整
            py = y;
            for (var i = 0; i < _danteOutBtnList.Count; i++)
            {
                _danteOutBtnList[i].Padding = new Padding(1, 0, 0, 0); 
                // The Dante output bank keys its size on the digital output channel count.
                if (BasicConfig.ModuleConfig.ModuleInfo.OutDigitChnNum > 8)
                {
                    _danteOutBtnList[i].Size = new Size(40, 25);
                    _danteOutBtnList[i].CheckedBackPic = Resources.AFC_spk2;
                    _danteOutBtnList[i].UnCheckedBackPic = Resources.AFC_UNSET1;
                    _danteOutBtnList[i].UnEnablePic = Resources.AFC_MIC3;
                }
                else
                {
                    _danteOutBtnList[i].Size = new Size(88, 25);
                    _danteOutBtnList[i].CheckedBackPic = Resources.AFC_spk2_L;
                    _danteOutBtnList[i].UnCheckedBackPic = Resources.AFC_UNSET1_L;
                    _danteOutBtnList[i].UnEnablePic = Resources.AFC_MIC3_L;
                }
                if (i < 8)
                {
                    _danteOutBtnList[i].Location = new Point(x1, py);
                }
                else
                {
                    _danteOutBtnList[i].Location = new Point(x2, py);
                }

                py = i == 7 ? y : py + 31;
            }

            #endregion
        }

        private void UpdateData()
        {
            //更新ANC
            _levelDic.Clear();
            // Splits the localised comma-separated level list. Empty entries are dropped, so
            // trailing or doubled commas add no items.
            _levelName = Resources.InAECView_ANSLevel.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            var boundList = new List<DorpDownPair<string, object>>();
            // Entry 0 is never offered. If the split yields six names, names 1–5 become values 6,
            // 12, 18, 24 and 30, and a list of zero or one name leaves the combo box empty.
            for (var i = 1; i < _levelName.Length; i++)
            {
                // The combo box value is boxed as a short, while the dictionary key is the same
                // number as an int.
                var pair = new DorpDownPair<string, object>(_levelName[i], (short)(i * 6));
                boundList.Add(pair);

                _levelDic.Add(i * 6, _levelName[i]);
            }

            // The new list replaces any previous data source on each call.
            _comboBoxLevel.DataSource = boundList;
        }

        /// <summary>
        /// Recomputes whether any input source is routed and gates every output control on that
        /// result. It reads _ansMixerViewData without a null check, so it relies on being reached
        /// only through subscribed values.
        /// </summary>
        private void IsOutButtonEnabledd()
        {
            //Dante输入
            var isHaveDanteData = false;
            // With no digital inputs the Dante values are not consulted. Otherwise GetRange throws
            // ArgumentException if InDigitChnNum exceeds the list length.
            if (BasicConfig.ModuleInfo.InDigitChnNum > 0)
            {
                // Only the first InDigitChnNum Dante values count, so entries beyond the module's
                // channel count are ignored.
                isHaveDanteData = _ansMixerViewData.DanteMixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InDigitChnNum)
                    .Exists(d => d.Value);
              
            }

            //判断当前语音通道控件
            var listBool = _ansMixerViewData.MixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InChnnNum)
              .Exists(d => d.Value)
              || isHaveDanteData //Dante
              || _ansMixerViewData.DuckerMixerValues.Value //Ducker
              || _ansMixerViewData.SplMixerValues.Value; //实时双声道      
            //Out Mix
            for (var i = 0; i < _checkedOutButtonList.Count; i++)
            {
                // The result is true if any of the first InChnnNum local inputs, any counted Dante
                // input, the ducker value or the Spl value is on. For example, a single active
                // microphone enables all outputs.
                _checkedOutButtonList[i].Enabled = listBool;
            }

            //Dante输出    
            for (var i = 0; i < _danteOutBtnList.Count; i++)
            {
                // Dante outputs follow the same rule as local outputs, and their values are left
                // as they are when disabled.
                _danteOutBtnList[i].Enabled = listBool;
            }

            // With no input source active, the local outputs are switched off as well as disabled.
            if (!listBool)
            {
                // The current vertex, when there is one, is flagged with IsSendToDevice = true
                // before the values change.
                if (DevManager.CurrentVertex != null) DevManager.CurrentVertex.IsSendToDevice = true;
                // Clears only the first OutChnnNum local outputs. A count above 16 would index
                // past the list and throw.
                for (var i = 0; i < BasicConfig.ModuleInfo.OutChnnNum; i++)
                {
                    //本地输出
                    _checkedOutButtonList[i].Value.Value = false;
                }
            }

            //手机/USB音频输入
            _checkedButtonUsb.Enabled = listBool;

            //远端电话音频输出
            _checkedButtonTel.Enabled = listBool;
        }

        /// <summary>
        /// 属性改变处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ansMixerViewData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores sender and event arguments and re-evaluates the whole state on any
            // subscribed change.
            IsOutButtonEnabledd();
        }

        /// <summary>
        /// 获取混合视图数据
        /// </summary>
        /// <returns></returns>
        private AllMixerViewData GetAllMixDataView()
        {
            // Resolves the type from the runtime type's namespace plus ".AllMixerViewData".
            // Passing false makes GetType return null instead of throwing when no such type
            // exists.
            var viewType = System.Reflection.Assembly.GetExecutingAssembly().GetType(GetType().Namespace + ".AllMixerViewData", false);
            // The as cast yields null when the service returns anything other than an
            // AllMixerViewData.
            return ViewDataService.GetViewData(viewType) as AllMixerViewData;
        }
    }
}
