/*
 * Draws a 19-by-19 grid of input-to-output routing cells and keeps it in step with a
 * MatrixViewData model. Setting ViewData lays the grid out through UpdateData, subscribes to the
 * model's notify values and copies each current value into the cell objects. From then on, change
 * events only update cell state and invalidate, and OnPaint draws every visible cell.
 * UpdateMixerStatus works out which cells are locked by four processing rows and which stripe
 * colours they show, and it stashes or restores routing values as cells lock and unlock. Two
 * selectors switch between a first and second channel set by reloading data through
 * ViewCollection, and clicking an output label shows per-input gain sliders for that output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Configuration;
using Ixdenex.app.Lib;
using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.bas;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
	/// <summary>
	/// Grid cells are not child controls. MixerButton objects only hold a rectangle and state, and
	/// all grid pixels come from OnPaint, so a state change shows only after Invalidate.
	/// </summary>
	public class AllMixerViewControl : BaseView
	{
		/// <summary>
		/// Static and shared by every instance. The ViewData setter writes the channel totals into
		/// it, the selector handlers write CurInIndex and CurOutIndex, and the whole value is
		/// passed to ViewCollection.UpdateViewData.
		/// </summary>
		public static MatrixParm CurMatrixParm;

		/// <summary>
		/// Passed unchanged to ViewCollection.UpdateViewData. No code in this class adds to it.
		/// </summary>
		public static List<int> CurViList = new List<int>();

		/// <summary>
		/// One per input. UpdateData and InputNameChanged set its Content and rectangle, but
		/// DrawMixerButton paints only _listMixerButtons.
		/// </summary>
		private readonly List<MixerButton> _listInTitle = new List<MixerButton>();

		/// <summary>
		/// Indexed [input][output], 19 by 19. InitData builds it once, and UpdateData repositions
		/// the same objects on every layout.
		/// </summary>
		private readonly List<List<MixerButton>> _listMixerButtons = new List<List<MixerButton>>();

		private readonly List<MixerButton> _listOutTitle = new List<MixerButton>();

		/// <summary>
		/// Indexed [input][output] by UpdateMixerStatus. It is built at 34 by 34, and at most the
		/// first 32 by 32 entries are read.
		/// </summary>
		private readonly List<List<VirtualButton>> _listVirtualButtons = new List<List<VirtualButton>>();

		private MatrixViewData _allMixerData;

		/// <summary>
		/// Row height and column pitch below are reset on every resize by
		/// AllMixerViewControl_Resize, so these initial values only matter before the first resize.
		/// </summary>
		private int _btnHight = 16;

		private int _hdistance = 16;

		private int _btnWidth = 45;

		private int _wdistance = 45;

		private const int alpha = 120;

		/// <summary>
		/// The output whose gains the sliders show. After a label click, indices 16, 17 and 18 are
		/// replaced by OutChnnNum so the slider row is placed just below the last analog output
		/// row.
		/// </summary>
		private int _curOutIndex;

		private Point _curPoint = default(Point);

		/// <summary>
		/// While either flag is set, UpdateMixerStatus neither stashes nor restores routing values.
		/// </summary>
		private bool _isInSelChange;

		private bool _isOutSelChange;

		/// <summary>
		/// Compared with the clicked index in Lbl_MouseDown. Clicking the same output label twice
		/// toggles the sliders instead of showing them again.
		/// </summary>
		private int _lastOutIndex;
		private readonly Font _formattedText = DevManager.GlobalFont;

		/// <summary>
		/// 16 channel slots plus indices 16, 17 and 18, which IsInView and IsOutView tie to the
		/// USB, USB-stereo and TEL module flags.
		/// </summary>
		private readonly uint _inNum = 19u;

		private readonly uint _outNum = 19u;

		private List<MyLabel> _lblIn;

		private List<MyLabel> _lblOut;

		private LevelTrackBar[] _levelTrackBars;

		private MyTextBox[] _myTextBoxs;

		/// <summary>
		/// Copied from the model's InputNum and OutputNum in the ViewData setter.
		/// </summary>
		private int _mixInNum = 19;

		private int _mixOutNum = 19;

		/// <summary>
		/// Output labels are this wide but start _lblWidth - _wdistance left of _startX, so their
		/// right edge meets the first cell column. With _startX 30, _wdistance 55 and width 80, a
		/// label spans 5 to 85 and the first cell starts at 86.
		/// </summary>
		private int _lblWidth = 80;

		private int _lvHeight = 138;

		private int _startX = 60;

		private int _startY = 20;

		/// <summary>
		/// Recreated as an all-false 19 by 19 array on every UpdateData.
		/// </summary>
		private bool[,] _saveStatus;

		/// <summary>
		/// Hover highlighting is drawn only while the cursor lies inside this rectangle.
		/// </summary>
		private Rectangle disPlayRec;

		/// <summary>
		/// The last width change from a label resize. UpdateData adds it to the width of
		/// disPlayRec.
		/// </summary>
		private int addWidth;

		private Label lbl_reset;

		/// <summary>
		/// Row indices of the four processing rows in MixMatrixValues. The ViewData setter replaces
		/// these defaults from the model. Its loops take afcIndex through afcIndex + 3, which with
		/// these defaults (16 to 19) covers all four rows.
		/// </summary>
		private int aecIndex = 18;

		private int afcIndex = 16;

		private int amIndex = 19;

		private int ansIndex = 17;

		private Image Track_VerticalBtn = Properties.Resources.Track_VerticalBtn;
		/// <summary>
		/// Set only inside ChangeIndex, so InSelChanged skips its reload while selectors are reset
		/// in code.
		/// </summary>
		private bool isign;

		private IContainer components;

		private Ixdenex.gui.UserControls.ToolBar _inSel;

		private Ixdenex.gui.UserControls.ToolBar _outSel;

		private Label labelOutput;

		private Label labelInput;

		/// <summary>
		/// InitializeComponent must run first: RegistEvent subscribes to _inSel and _outSel, and
		/// InitData reads their SelectedIndex. The ViewData setter indexes _lblIn and _lblOut,
		/// which Init creates, so Init must have run before a model is assigned.
		/// </summary>
		public AllMixerViewControl()
			: base(EViewType.AllMixerView, true)
		{
			InitializeComponent();
			RegistEvent();
			InitData();
		}

		public override IViewData ViewData
		{
			get
			{
				return _allMixerData;
			}
			set
			{
				// A value that is not a MatrixViewData leaves the field null. All subscription
				// steps are then skipped, but UpdateData still repositions the selectors and the
				// reset label.
				_allMixerData = value as MatrixViewData;
				if (_allMixerData != null)
				{
					_mixInNum = _allMixerData.InputNum.Value;
					_mixOutNum = _allMixerData.OutputNum.Value;
					afcIndex = _allMixerData.AfcIndex.Value;
					ansIndex = _allMixerData.AnsIndex.Value;
					aecIndex = _allMixerData.AecIndex.Value;
					amIndex = _allMixerData.AmIndex.Value;
					// Handlers are removed from the incoming model before they are added again
					// below, so assigning the same model twice leaves one subscription per value
					// rather than two.
					for (uint i = 0u; i < _inNum; i++)
					{
						for (uint j = 0u; j < _outNum; j++)
						{
							_allMixerData.MixerValues[i][j].PropertyChanged -= MixerValues_Changed;
							_allMixerData.Gain[i][j].PropertyChanged -= GainValue_Changed;
						}
					}
					for (uint inIndex = 0u; inIndex < _inNum; inIndex++)
					{
						_allMixerData.InputChanName[inIndex].PropertyChanged -= InputNameChanged;
					}
					for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
					{
						_allMixerData.OutputChanName[outIndex].PropertyChanged -= OutputNameChanged;
					}
				}
				// Not every processing-row slot holds a value, so each entry is checked for null
				// before it is unhooked.
				for (int k = 0; _allMixerData != null && k < 4; k++)
				{
					for (uint outIndex = 0u; outIndex < _allMixerData.MixMatrixValues.GetLength(1); outIndex++)
					{
						if (_allMixerData.MixMatrixValues[afcIndex + k, (int)outIndex] != null)
						{
							_allMixerData.MixMatrixValues[afcIndex + k, (int)outIndex].PropertyChanged -= Mixer_PropertyChanged;
						}
					}
				}
				// Layout runs before subscription, so UpdateData fills cell content, checked state
				// and lock status from the new model. The handlers attached next only react to
				// later changes.
				UpdateData();
				if (_allMixerData != null)
				{
					// Totals go into the shared parameter object, which the selector handlers
					// later send to ViewCollection.UpdateViewData.
					CurMatrixParm.TotalOutnum = _allMixerData.OutputNum.Value;
					CurMatrixParm.TotalInNum = _allMixerData.InputNum.Value;
					afcIndex = _allMixerData.AfcIndex.Value;
					ansIndex = _allMixerData.AnsIndex.Value;
					aecIndex = _allMixerData.AecIndex.Value;
					amIndex = _allMixerData.AmIndex.Value;
					for (uint inIndex = 0u; inIndex < _inNum; inIndex++)
					{
						for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
						{
							_allMixerData.MixerValues[inIndex][outIndex].PropertyChanged += MixerValues_Changed;
							// Calling the handlers directly with the value as sender copies its
							// current state into the matching cell. Each call scans all 361 model
							// values to find the sender, so this loop performs 361 full scans for
							// the routing flags and another 361 for the gains.
							MixerValues_Changed(_allMixerData.MixerValues[inIndex][outIndex], null);
						}
						for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
						{
							_allMixerData.Gain[inIndex][outIndex].PropertyChanged += GainValue_Changed;
							GainValue_Changed(_allMixerData.Gain[inIndex][outIndex], null);
						}
					}
					for (uint inIndex = 0u; inIndex < _inNum; inIndex++)
					{
						// The label's Value becomes the model's own name object. LblIn_Changed and
						// LblOut_Changed find the label by comparing references with the sender,
						// so this sharing is what lets those lookups succeed.
						_lblIn[(int)inIndex].Value = _allMixerData.InputChanName[inIndex];
						_allMixerData.InputChanName[inIndex].PropertyChanged += InputNameChanged;
					}
					for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
					{
						_lblOut[(int)outIndex].Value = _allMixerData.OutputChanName[outIndex];
						_allMixerData.OutputChanName[outIndex].PropertyChanged += OutputNameChanged;
					}
					// Bounded by _outNum but used for both label lists, which both hold 19
					// entries. Label-driven resizing is wired only when IsChangeMixerSize is set,
					// and remove-then-add keeps a single subscription.
					for (uint labelIndex = 0u; labelIndex < _outNum; labelIndex++)
					{
						if (DeviceConfig.SysConfig.IsChangeMixerSize)
						{
							((INotifyPropertyChanged)_lblIn[(int)labelIndex].Value).PropertyChanged -= LblIn_Changed;
							((INotifyPropertyChanged)_lblOut[(int)labelIndex].Value).PropertyChanged -= LblOut_Changed;
							((INotifyPropertyChanged)_lblIn[(int)labelIndex].Value).PropertyChanged += LblIn_Changed;
							((INotifyPropertyChanged)_lblOut[(int)labelIndex].Value).PropertyChanged += LblOut_Changed;
						}
					}
					// Any bypass or external-mixer flag change reruns UpdateMixerStatus, because
					// those flags decide which cells are locked.
					foreach (NotifyValue<bool> extBypassFlag in _allMixerData.ExtBypass)
					{
						if (extBypassFlag != null)
						{
							extBypassFlag.PropertyChanged -= Ext_PropertyChanged;
							extBypassFlag.PropertyChanged += Ext_PropertyChanged;
						}
					}
					foreach (NotifyValue<bool>[] extMixerFlags in _allMixerData.ExtMixer)
					{
						foreach (NotifyValue<bool> extMixerFlag in extMixerFlags)
						{
							if (extMixerFlag != null)
							{
								extMixerFlag.PropertyChanged -= Ext_PropertyChanged;
								extMixerFlag.PropertyChanged += Ext_PropertyChanged;
							}
						}
					}
					// Only the four processing rows are watched. Ordinary routing flags reach the
					// display through MixerValues_Changed instead.
					for (int processRow = 0; processRow < 4; processRow++)
					{
						for (int outIndex = 0; outIndex < _allMixerData.MixMatrixValues.GetLength(1); outIndex++)
						{
							if (_allMixerData.MixMatrixValues[afcIndex + processRow, outIndex] != null)
							{
								_allMixerData.MixMatrixValues[afcIndex + processRow, outIndex].PropertyChanged += Mixer_PropertyChanged;
							}
						}
					}
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Every output label shares one width, so the widest text among all of them decides the
		/// width, not just the sender's. For example, if the widest measures 96 px, each label
		/// becomes 96 and the inputs and cells move right by 16. If the widest fits in 80, the
		/// width returns to _lblWidth.
		/// </summary>
		private void LblOut_Changed(object sender, PropertyChangedEventArgs e)
		{
			MyLabel myLabel = null;
			NotifyValue<string> mystring = sender as NotifyValue<string>;
			int labelIndex = _lblOut.FindIndex((MyLabel d) => (object)d.Value == mystring);
			if (labelIndex >= 0)
			{
				myLabel = _lblOut[labelIndex];
			}
			if (myLabel == null)
			{
				return;
			}
			// Init stores the index as a boxed int in Tag, so this unboxing cast relies on labels
			// created there.
			int outIndex = (int)myLabel.Tag;
			Size size = TextRenderer.MeasureText(myLabel.MyText, myLabel.Font);
			int maxTextWidth = size.Width;
			for (int i = 0; i < _lblOut.Count; i++)
			{
				Size labelTextSize = TextRenderer.MeasureText(_lblOut[i].MyText, myLabel.Font);
				if (labelTextSize.Width > maxTextWidth)
				{
					maxTextWidth = labelTextSize.Width;
				}
			}
			if (maxTextWidth > _lblWidth)
			{
				UpdateUibyOutText(outIndex, maxTextWidth);
			}
			else if (maxTextWidth != _btnWidth)
			{
				UpdateUibyOutText(outIndex, _lblWidth);
			}
		}

		/// <summary>
		/// startCol is used only to read the current label width, and since all output labels share
		/// that width the delta is the same for any column. Output labels keep their Left and grow
		/// to the right, while input labels and every cell shift right by the delta.
		/// </summary>
		private void UpdateUibyOutText(int startCol, int width)
		{
			int widthDelta = width - _lblOut[startCol].Width;
			for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
			{
				_lblOut[(int)outIndex].Width = width;
			}
			lbl_reset.Width = width;
			for (uint inIndex = 0u; inIndex < _inNum; inIndex++)
			{
				_lblIn[(int)inIndex].Left = _lblIn[(int)inIndex].Left + widthDelta;
			}
			for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
			{
				for (uint inIndex = 0u; inIndex < _inNum; inIndex++)
				{
					_listMixerButtons[(int)inIndex][(int)outIndex].MixRect = new Rectangle(_listMixerButtons[(int)inIndex][(int)outIndex].MixRect.X + widthDelta, _listMixerButtons[(int)inIndex][(int)outIndex].MixRect.Y, _listMixerButtons[(int)inIndex][(int)outIndex].MixRect.Width, _listMixerButtons[(int)inIndex][(int)outIndex].MixRect.Height);
				}
			}
			// Kept so that the next UpdateData widens the hover rectangle by the same amount.
			addWidth = widthDelta;
			Width += widthDelta;
			disPlayRec = new Rectangle(disPlayRec.X, disPlayRec.Y, disPlayRec.Width + widthDelta, disPlayRec.Height);
			if (Parent != null)
			{
				// The host is resized to match so the widened grid is not clipped.
				Parent.Width = Width;
				Invalidate();
			}
		}

		/// <summary>
		/// Input columns resize independently, with _btnWidth as the minimum. A name measuring 70
		/// px with _btnWidth 55 widens its column to 70 and pushes every later column 15 px right,
		/// while a short name shrinks the column back to 55.
		/// </summary>
		private void LblIn_Changed(object sender, PropertyChangedEventArgs e)
		{
			MyLabel myLabel = null;
			NotifyValue<string> mystring = sender as NotifyValue<string>;
			int labelIndex = _lblIn.FindIndex((MyLabel d) => (object)d.Value == mystring);
			if (labelIndex >= 0)
			{
				myLabel = _lblIn[labelIndex];
			}
			if (myLabel == null)
			{
				return;
			}
			int inIndex = (int)myLabel.Tag;
			Size size = TextRenderer.MeasureText(myLabel.MyText, myLabel.Font);
			if (size.Width > _btnWidth)
			{
				UpdateUibyText(inIndex, size.Width);
			}
			else if (myLabel.Width != _btnWidth)
			{
				UpdateUibyText(inIndex, _btnWidth);
			}
		}

		/// <summary>
		/// Widens one input column. The label and the cells in every output row take the new width,
		/// and all later columns move by the same delta. MixRect is a field of a class instance, so
		/// its Width can be set in place, while the later cells need a new Rectangle to change X.
		/// </summary>
		private void UpdateUibyText(int startCol, int width)
		{
			int widthDelta = width - _lblIn[startCol].Width;
			_lblIn[startCol].Width = width;
			for (uint inIndex = (uint)(startCol + 1); inIndex < _inNum; inIndex++)
			{
				_lblIn[(int)inIndex].Left = _lblIn[(int)inIndex].Left + widthDelta;
			}
			for (uint outIndex = 0u; outIndex < _outNum; outIndex++)
			{
				int buttonWidthDelta = width - _listMixerButtons[startCol][(int)outIndex].MixRect.Width;
				_listMixerButtons[startCol][(int)outIndex].MixRect.Width = width;
				// The slider and text box of the column are widened together with its cells, so
				// they stay aligned when Lbl_MouseDown places them at the cell's X.
				_levelTrackBars[startCol].Width = width;
				_myTextBoxs[startCol].Width = width;
				for (uint inIndex = (uint)(startCol + 1); inIndex < _outNum; inIndex++)
				{
					_listMixerButtons[(int)inIndex][(int)outIndex].MixRect = new Rectangle(_listMixerButtons[(int)inIndex][(int)outIndex].MixRect.X + buttonWidthDelta, _listMixerButtons[(int)inIndex][(int)outIndex].MixRect.Y, _listMixerButtons[(int)inIndex][(int)outIndex].MixRect.Width, _listMixerButtons[(int)inIndex][(int)outIndex].MixRect.Height);
				}
			}
			addWidth = widthDelta;
			Width += widthDelta;
			disPlayRec = new Rectangle(disPlayRec.X, disPlayRec.Y, disPlayRec.Width + widthDelta, disPlayRec.Height);
			if (Parent != null)
			{
				Parent.Width = Width;
				Invalidate();
			}
		}

		/// <summary>
		/// Raised when a topology download starts. The flag stays set until
		/// DevManager_TopoAnalysised clears it, so no lock transitions stash or restore values
		/// while the new topology is loading.
		/// </summary>
		private void PresetManager_TopoDownLoaded(object sender, NetEventArgs e)
		{
			_isInSelChange = true;
		}

		/// <summary>
		/// Rows and columns 16 to 18 get fixed resource titles. The count check requires all 19
		/// labels, so nothing is renamed before Init has built them.
		/// </summary>
		public override void ChangeLanguage()
		{
			SuspendLayout();
			if (_lblOut != null && _lblIn != null && _lblOut.Count > 18 && _lblIn.Count > 18)
			{
				_lblOut[16].MyText = Properties.Resources.RECTitle;
				_lblOut[17].MyText = Properties.Resources.RECTitle;
				_lblOut[18].MyText = Properties.Resources.TEL_Title;
				_lblIn[16].MyText = Properties.Resources.PLAYTitle;
				_lblIn[17].MyText = Properties.Resources.PLAYTitle;
				_lblIn[18].MyText = Properties.Resources.TEL_Title;
			}
			Title = Properties.Resources.AllMixerView_Text;
			_inSel.Items[0].Text = Properties.Resources.Analog_Text;
			_inSel.Items[1].Text = Properties.Resources.Dante_Text;
			_inSel.Invalidate();
			_outSel.Items[0].Text = Properties.Resources.Analog_Text;
			_outSel.Items[1].Text = Properties.Resources.Dante_Text;
			labelOutput.Text = Properties.Resources.MainView_Output;
			labelInput.Text = Properties.Resources.MainView_Input;
			_outSel.Invalidate();
			if (lbl_reset != null)
			{
				lbl_reset.Text = Resources.AllMixerView_Clear;
			}
			base.ChangeLanguage();
			FormCommons.ChangeFontSize(Controls);
			Invalidate();
		}
		/// <summary>
		/// Binds each input's slider and text box to the model's gain object for one output. The
		/// controls receive the notify value itself, not a copied number. outIndex must be a valid
		/// second index into Gain.
		/// </summary>
		private void UpdateGain(int outIndex)
		{
			if (_allMixerData != null)
			{
				for (int i = 0; i < _levelTrackBars.Length; i++)
				{
					_levelTrackBars[i].Value = _allMixerData.Gain[i][outIndex];
					_myTextBoxs[i].Value = _allMixerData.Gain[i][outIndex];
				}
			}
		}

		/// <summary>
		/// Changes in the processing rows alter which cells are locked, so the whole lock state is
		/// recomputed.
		/// </summary>
		private void Mixer_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateMixerStatus();
		}

		private void Ext_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateMixerStatus();
		}

		/// <summary>
		/// A name change triggers a full lock recomputation, which ends with a repaint.
		/// </summary>
		private void OutputNameChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateMixerStatus();
		}

		/// <summary>
		/// The sender is looked up by reference in InputName. A sender not found there leaves every
		/// title unchanged.
		/// </summary>
		private void InputNameChanged(object sender, PropertyChangedEventArgs e)
		{
			if (_allMixerData != null)
			{
				int inIndex = Array.IndexOf(_allMixerData.InputName, sender);
				if (inIndex >= 0)
				{
					_listInTitle[inIndex].Content = _allMixerData.InputName[inIndex].Value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Builds one slider, text box and label per input, and one label per output, then the
		/// reset label. Sliders and text boxes start hidden until an output label is clicked.
		/// Entries 16 and above get a blue background, and the label handlers restore that colour.
		/// </summary>
		public override void Init()
		{
			base.Init();
			_lblIn = new List<MyLabel>();
			_levelTrackBars = new LevelTrackBar[_inNum];
			_myTextBoxs = new MyTextBox[_inNum];
			for (int i = 0; i < _inNum; i++)
			{
				_levelTrackBars[i] = new LevelTrackBar
				{
					Visible = false,
					ButtonImage = Track_VerticalBtn,
					Size = new Size(_btnWidth, _lvHeight),
					BackColor = BackColor
				};
				Controls.Add(_levelTrackBars[i]);
				_levelTrackBars[i].BringToFront();
				_myTextBoxs[i] = new MyTextBox
				{
					DecimalOffset = 1,
					MaxLength = 4,
					Visible = false,
					Size = new Size(_btnWidth, _btnHight),
					BackColor = Color.Black
				};
				Controls.Add(_myTextBoxs[i]);
				_myTextBoxs[i].BringToFront();
				var newInLabel = new MyLabel();
				newInLabel.Value=new NotifyValue<string>();
				newInLabel.ForeColor = Color.White;
				newInLabel.BackColor = Color.Gray;
				// Both the inner labelDis and the MyLabel carry the index. LblIn_Changed and
				// LblOut_Changed read it from the MyLabel's Tag.
				newInLabel.labelDis.Tag = i;
				newInLabel.Padding=new Padding(0);
				newInLabel.Size = new Size(_btnWidth, _btnHight);
				newInLabel.Tag = i;
				newInLabel.Font = _formattedText;
				var inLabel =newInLabel;
				if (i>=16)
				{
					inLabel.BackColor = Color.FromArgb(77, 156, 228);
				}
				_lblIn.Add(inLabel);
				Controls.Add(inLabel);
			}
			_lblOut = new List<MyLabel>();
			for (int j = 0; j < _outNum; j++)
			{
				var newOutLabel = new MyLabel();
				newOutLabel.Size = new Size(_lblWidth, _btnHight);
				newOutLabel.BackColor = Color.Gray;
				newOutLabel.ForeColor = Color.White;
				newOutLabel.Value=new NotifyValue<string>();
				newOutLabel.Font = _formattedText;
				newOutLabel.Tag = j;
				newOutLabel.labelDis.Tag = j;
				var outLabel =newOutLabel;
				// The mouse handlers sit on the inner labelDis. Lbl_MouseDown maps a click back to
				// its output by comparing the sender's Parent with each MyLabel.
				outLabel.labelDis.MouseDown += Lbl_MouseDown;
				outLabel.labelDis.MouseEnter += Lbl_MouseEnter;
				outLabel.labelDis.MouseLeave += lbl_MouseLeave;
				_lblOut.Add(outLabel);
				Controls.Add(outLabel);
				if (j>=16)
				{
					outLabel.BackColor = Color.FromArgb(77, 156, 228);
				}
			}
			lbl_reset = new Label
			{
				Size = new Size(_lblWidth, _btnHight),
				BackColor = Color.Gray,
				ForeColor = Color.White,
				TextAlign = ContentAlignment.MiddleCenter,
				Text = "Reset"
			};
			lbl_reset.Click += NormalButton_ResetAll_Click;
			lbl_reset.Visible = true;
			Controls.Add(lbl_reset);
		}

		/// <summary>
		/// Clears every non-null entry of the full processing matrix, processing rows included, and
		/// then repaints.
		/// </summary>
		private void NormalButton_ResetAll_Click(object sender, EventArgs e)
		{
			if (_allMixerData != null)
			{
				for (int i = 0; i < _allMixerData.MixMatrixValues.GetLength(0); i++)
				{
					for (int j = 0; j < _allMixerData.MixMatrixValues.GetLength(1); j++)
					{
						if (_allMixerData.MixMatrixValues[i, j] != null)
						{
							_allMixerData.MixMatrixValues[i, j].Value = false;
						}
					}
				}
			}
			Invalidate();
		}

		private void lbl_MouseLeave(object sender, EventArgs e)
		{
			((Label)sender).Cursor = Cursors.Hand;
		}

		private void Lbl_MouseEnter(object sender, EventArgs e)
		{
			((Label)sender).Cursor = Cursors.Default;
		}

		private void Lbl_MouseDown(object sender, MouseEventArgs e)
		{
			// The sender is the inner label that received the click, and its Parent is the MyLabel
			// that this method compares against.
			Label label = sender as Label;
			// A click that matches no label leaves clickedIndex equal to the label count, which is one past
			// the last valid index.
			int clickedIndex = _lblOut.Count;
			if (label != null)
			{
				for (int i = 0; i < _lblOut.Count; i++)
				{
					if (label.Parent.Equals(_lblOut[i]))
					{
						clickedIndex = i;
						break;
					}
				}
			}
			_curOutIndex = clickedIndex;
			// Gains are bound using the clicked index before the remap below changes _curOutIndex.
			UpdateGain(clickedIndex);
			// The three extra outputs have no row of their own here, so their slider row is placed
			// as if at OutChnnNum, just below the last analog output.
			_curOutIndex = ((_curOutIndex == 16) ? BasicConfig.ModuleInfo.OutChnnNum : _curOutIndex);
			_curOutIndex = ((_curOutIndex == 17) ? BasicConfig.ModuleInfo.OutChnnNum : _curOutIndex);
			_curOutIndex = ((_curOutIndex == 18) ? BasicConfig.ModuleInfo.OutChnnNum : _curOutIndex);
			// Sliders hang above the text box row, and the text boxes sit one row below the
			// output. With _startY 20, _hdistance 20, index 3 and _lvHeight 138, y = 20 + 4 * 21 +
			// 138 = 242 and the sliders start at 104. If y comes within 20 px of the bottom, the
			// text boxes move up to the output row itself.
			int y = _startY + (_curOutIndex + 1) * (_hdistance + 1) + _lvHeight;
			if (y >= Height - 20)
			{
				y = _startY + (_curOutIndex + 1) * (_hdistance + 1);
			}
			int visibleInCount = 0;
			for (int j = 0; j < _inNum; j++)
			{
				bool visible = _levelTrackBars[j].Visible;
				bool inputInView = IsInView(j);
				// X comes from the input's cell in output row 0, so the controls follow any column
				// shift made by a label-driven resize.
				_levelTrackBars[j].Location = new Point(_listMixerButtons[j][0].MixRect.X, y - _lvHeight);
				_myTextBoxs[j].Location = new Point(_listMixerButtons[j][0].MixRect.X, y);
				if (IsInView(j))
				{
					visibleInCount++;
				}
				if (_lastOutIndex == clickedIndex)
				{
					// A second click on the same label hides the sliders, and a first click on
					// another label shows them. In both cases inputs out of view stay hidden.
					_levelTrackBars[j].Visible = (!visible & inputInView);
					_myTextBoxs[j].Visible = (!visible & inputInView);
				}
				else
				{
					_levelTrackBars[j].Visible = inputInView;
					_myTextBoxs[j].Visible = inputInView;
				}
				// A slider is enabled only when its crosspoint with the clicked output is not
				// locked by UpdateMixerStatus.
				_levelTrackBars[j].Enabled = _listMixerButtons[j][clickedIndex].IsEnabled;
				_myTextBoxs[j].Enabled = _listMixerButtons[j][clickedIndex].IsEnabled;
			}
			for (int k = 0; k < _outNum; k++)
			{
				if (k == clickedIndex)
				{
					if (k < 16)
					{
						// Visibility of the first slider stands in for the whole row. The clicked
						// label turns gold while sliders are shown and returns to its base colour
						// when they are hidden.
						_lblOut[k].BackColor = ((!_levelTrackBars[0].Visible) ? Color.Gray : Color.FromArgb(231, 217, 144));
					}
					else
					{
						_lblOut[k].BackColor = ((!_levelTrackBars[0].Visible) ? Color.FromArgb(77, 156, 228) : Color.FromArgb(231, 217, 144));
					}
				}
				else if (k < 16)
				{
					_lblOut[k].BackColor = Color.Gray;
				}
				else
				{
					_lblOut[k].BackColor = Color.FromArgb(77, 156, 228);
				}
			}
			_lastOutIndex = clickedIndex;
		}

		/// <summary>
		/// Slots 0 to 15 are real channels. The first selector item shows the first OutChnnNum of
		/// them, with slots 4 to 7 skipped when IsUnNormal is set; the second item shows the first
		/// OutDigitChnNum. For example, IsUnNormal with 12 channels shows 0 to 3 and 8 to 11, which
		/// is eight outputs. Slots 16 to 18 depend on module flags, and anything higher is never
		/// shown.
		/// </summary>
		private bool IsOutView(int j)
		{
			if (j < 16)
			{
				if (_outSel.SelectedIndex == 0)
				{
					if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
					{
						if ((j < 4 || j >= 8) && j < BasicConfig.ModuleInfo.OutChnnNum)
						{
							return true;
						}
						return false;
					}
					if (j < BasicConfig.ModuleInfo.OutChnnNum)
					{
						return true;
					}
					return false;
				}
				if (j < BasicConfig.ModuleInfo.OutDigitChnNum)
				{
					return true;
				}
				return false;
			}
			if (j == 16)
			{
				if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveUSB)
				{
					return true;
				}
				return false;
			}
			if (j == 17)
			{
				if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveUsbStereo)
				{
					return true;
				}
				return false;
			}
			if (j == 18)
			{
				if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveTEL)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Mirrors IsOutView for inputs, using InChnnNum and InDigitChnNum with the same slot
		/// rules.
		/// </summary>
		private bool IsInView(int i)
		{
			if (i < 16)
			{
				if (_inSel.SelectedIndex == 0)
				{
					if (BasicConfig.ModuleConfig.ModuleInfo.IsUnNormal)
					{
						if ((i < 4 || i >= 8) && i < BasicConfig.ModuleInfo.InChnnNum)
						{
							return true;
						}
						return false;
					}
					if (i < BasicConfig.ModuleInfo.InChnnNum)
					{
						return true;
					}
					return false;
				}
				if (i < BasicConfig.ModuleInfo.InDigitChnNum)
				{
					return true;
				}
				return false;
			}
			if (i == 16)
			{
				if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveUSB)
				{
					return true;
				}
				return false;
			}
			if (i == 17)
			{
				if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveUsbStereo)
				{
					return true;
				}
				return false;
			}
			if (i == 18)
			{
				if (BasicConfig.ModuleConfig.ModuleInfo.IsHaveTEL)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Creates the per-crosspoint lock state and the title and cell objects. Positions come
		/// from counters of visible channels, so hidden channels take no space: a hidden column
		/// keeps the previous visible column's X but is not drawn.
		/// </summary>
		private void InitData()
		{
			_listVirtualButtons.Clear();
			for (int i = 0; i < 34; i++)
			{
				List<VirtualButton> virtualRow = new List<VirtualButton>();
				for (int j = 0; j < 34; j++)
				{
					VirtualButton virtualButton = new VirtualButton();
					virtualRow.Add(virtualButton);
				}
				_listVirtualButtons.Add(virtualRow);
			}
			// The control width tracks the visible input count. For example, 16 inputs at a 45 px
			// pitch give 16 * 45 + 250 = 970.
			int outCount = (int)(_outSel.SelectedIndex == 0 ? BasicConfig.ModuleInfo.OutChnnNum : BasicConfig.ModuleInfo.OutDigitChnNum);
			int inCount = (int)(_inSel.SelectedIndex == 0 ? BasicConfig.ModuleInfo.InChnnNum : BasicConfig.ModuleInfo.InDigitChnNum);
			Width = inCount * _wdistance + 250;
			if (Parent != null)
			{
				Parent.Width = Width;
			}
			// Centres the rows vertically. Height 365 with 16 outputs at 16 px gives (365 - 256) /
			// 2 - 20 = 34, using integer division.
			_startY = (Height - outCount * _hdistance) / 2 - 20;
			_listMixerButtons.Clear();
			_listInTitle.Clear();
			_listOutTitle.Clear();
			int colGap = 1;
			int rowGap = 1;
			int visibleTitleIndex = -1;
			for (int k = 0; k < _inNum; k++)
			{
				MixerButton inTitle = new MixerButton();
				if (IsInView(k))
				{
					inTitle.Visible = true;
					visibleTitleIndex++;
				}
				else
				{
					inTitle.Visible = false;
				}
				_listInTitle.Add(inTitle);
			}
			visibleTitleIndex = -1;
			for (int l = 0; l < _outNum; l++)
			{
				MixerButton outTitle = new MixerButton();
				if (IsOutView(l))
				{
					outTitle.Visible = true;
					visibleTitleIndex++;
				}
				else
				{
					outTitle.Visible = false;
				}
				_listOutTitle.Add(outTitle);
			}
			int visibleInIndex = -1;
			int visibleOutIndex = 0;
			bool inVisible = true;
			bool outVisible = true;
			for (int m = 0; m < _inNum; m++)
			{
				if (IsInView(m))
				{
					inVisible = true;
					visibleInIndex++;
				}
				else
				{
					inVisible = false;
				}
				List<MixerButton> inButtons = new List<MixerButton>();
				visibleOutIndex = 0;
				for (int n = 0; n < _outNum; n++)
				{
					MixerButton cellButton = new MixerButton
					{
						MixRect = new Rectangle(_startX + (visibleInIndex + 1) * (_wdistance + colGap), _startY + (visibleOutIndex + 1) * (_hdistance + rowGap), _wdistance, _hdistance),
						InIndex = m,
						OutIndex = n
					};
					if (IsOutView(n))
					{
						outVisible = true;
						visibleOutIndex++;
					}
					else
					{
						outVisible = false;
					}
					cellButton.Visible = (inVisible & outVisible);
					inButtons.Add(cellButton);
				}
				_listMixerButtons.Add(inButtons);
			}
		}

		/// <summary>
		/// Repositions everything for the current size, selector items and model, then refreshes
		/// the lock state. The selectors and their labels are placed on screen only when
		/// IsDante1616 is set; otherwise they are moved to negative coordinates, out of view. Cell
		/// content and checked state are filled only when a model is present.
		/// </summary>
		private void UpdateData()
		{
			int outCount = (int)(_outSel.SelectedIndex == 0 ? BasicConfig.ModuleInfo.OutChnnNum : BasicConfig.ModuleInfo.OutDigitChnNum);
			int inCount = (int)(_inSel.SelectedIndex == 0 ? BasicConfig.ModuleInfo.InChnnNum : BasicConfig.ModuleInfo.InDigitChnNum);
			if (BasicConfig.ModuleConfig.ModuleInfo.IsDante1616)
			{
				Width = inCount * _wdistance + 250 + 50;
				if (Parent != null)
				{
					Parent.Width = Width;
				}
				// This branch widens the control by 50 px and moves the grid to x 90, which leaves
				// room for the vertical output selector on the left.
				_startX = 90;
				int selectorY = Height - 22;
				_inSel.Location = new Point(128, selectorY);
				_outSel.Location = new Point(26, 117);
				labelInput.Location = new Point(28, selectorY);
				labelOutput.Location = new Point(26, 30);
			}
			else
			{
				_inSel.Location = new Point(-20, -20);
				_outSel.Location = new Point(-20, -20);
				labelInput.Location = new Point(-100, -100);
				labelOutput.Location = new Point(-100, -100);
				Width = inCount * _wdistance + 250;
				if (Parent != null)
				{
					Parent.Width = Width;
				}
			}
			_startY = (Height - outCount * _hdistance) / 2 - 30;
			if (lbl_reset != null)
			{
				// The reset label occupies the top-left corner, on the input-label row and above
				// the output labels.
				lbl_reset.Location = new Point(_startX - (_lblWidth - _wdistance), _startY);
				lbl_reset.Size = new Size(_lblWidth, _hdistance);
			}
			if (_allMixerData != null)
			{
				int colGap = 1;
				int rowGap = 1;
				int visibleIndex = -1;
				for (int i = 0; i < _inNum; i++)
				{
					MixerButton mixerButton = _listInTitle[i];
					mixerButton.Content = _allMixerData.InputName[i].Value;
					mixerButton.MixRect = new Rectangle(_startX + (visibleIndex + 1) * (_wdistance + colGap), _startY, _wdistance, _hdistance);
					if (IsInView(i))
					{
						mixerButton.Visible = true;
						visibleIndex++;
					}
					else
					{
						mixerButton.Visible = false;
					}
					_lblIn[i].Size = new Size(_wdistance, _hdistance);
					_myTextBoxs[i].Size = new Size(_btnWidth, _btnHight);
					_levelTrackBars[i].Size = new Size(_btnWidth, _lvHeight);
					// The label is placed after the counter moves, so it lines up over its input's
					// cell column.
					_lblIn[i].Location = new Point(_startX + (visibleIndex + 1) * (_wdistance + colGap), _startY);
					int y = _startY + (_curOutIndex + 1) * (_hdistance + 1) + _lvHeight;
					// If the slider row would run past the bottom of all 19 rows, the text boxes
					// move up to the output row itself, as in Lbl_MouseDown.
					if (y >= _startY + (int)_inNum * (_hdistance + 1))
					{
						y = _startY + (_curOutIndex + 1) * (_hdistance + 1);
					}
					_levelTrackBars[i].Location = new Point(_startX + (visibleIndex + 1) * (_wdistance + colGap), y - _lvHeight);
					_myTextBoxs[i].Location = new Point(_startX + (visibleIndex + 1) * (_wdistance + colGap), y);
				}
				visibleIndex = -1;
				for (int j = 0; j < _outNum; j++)
				{
					MixerButton outTitle = _listOutTitle[j];
					outTitle.Content = _allMixerData.OutputName[j].Value;
					outTitle.MixRect = new Rectangle(_startX, _startY + (visibleIndex + 1) * (_hdistance + rowGap), _wdistance, _hdistance);
					if (IsOutView(j))
					{
						outTitle.Visible = true;
						visibleIndex++;
					}
					else
					{
						outTitle.Visible = false;
					}
					_lblOut[j].Size = new Size(_lblWidth, _hdistance);
					// Set after the counter moves, so the first visible output label lines up with
					// the first cell row one pitch below _startY.
					_lblOut[j].Location = new Point(_startX - (_lblWidth - _wdistance), _startY + (visibleIndex + 1) * (_hdistance + rowGap));
				}
				int visibleInIndex = -1;
				int visibleOutIndex = 0;
				bool inVisible = true;
				bool outVisible = true;
				for (int k = 0; k < _inNum; k++)
				{
					if (IsInView(k))
					{
						inVisible = true;
						visibleInIndex++;
					}
					else
					{
						inVisible = false;
					}
					visibleOutIndex = 0;
					for (int l = 0; l < _outNum; l++)
					{
						MixerButton cellButton = _listMixerButtons[k][l];
						// Gains are stored in hundredths and shown with one decimal. A value of
						// 1234 is displayed as 12.3, and -250 as -2.5.
						cellButton.Content = (_allMixerData.Gain[k][l].Value / 100f).ToString("F1");
						cellButton.IsChecked = _allMixerData.MixerValues[k][l].Value;
						cellButton.MixRect = new Rectangle(_startX + (visibleInIndex + 1) * (_wdistance + colGap), _startY + (visibleOutIndex + 1) * (_hdistance + rowGap), _wdistance, _hdistance);
						cellButton.InIndex = k;
						cellButton.OutIndex = l;
						if (IsOutView(l))
						{
							outVisible = true;
							visibleOutIndex++;
						}
						else
						{
							outVisible = false;
						}
						cellButton.Visible = (inVisible & outVisible);
					}
				}
				// visibleOutIndex now holds the count of visible outputs. With _startX 30, 16
				// visible inputs at 55 px and no label widening, the width is 30 + 16 * 56 = 926.
				// With _startY 20 and 16 outputs at 20 px, the height is 20 + 15 * 21 = 335.
				disPlayRec = new Rectangle(_startX, _startY, _startX + (visibleInIndex + 1) * (_wdistance + colGap) + addWidth, _startY + (visibleOutIndex - 1) * (_hdistance + rowGap));
			}
			_saveStatus = new bool[_inNum, _outNum];
			UpdateMixerStatus();
		}

		/// <summary>
		/// The base paint runs first, so the cells are drawn over the control's own background.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawMixerButton(e.Graphics);
			e.Dispose();
		}

		/// <summary>
		/// Recomputes, for each crosspoint, whether a processing path locks it and which colours
		/// mark the lock, then copies the result to the grid cells shown for the current selector
		/// items. i walks outputs and j walks inputs. The grid is 32 square when IsDante1616 is set
		/// and 16 otherwise. The per-input ExtMixer flags are indexed by input, and the flag at
		/// algIndex selects whether an algorithm path applies.
		/// </summary>
		private void UpdateMixerStatus()
		{
			bool isDante1616 = BasicConfig.ModuleConfig.ModuleInfo.IsDante1616;
			int gridSize = 16;
			int maxOutNum = 16;
			if (isDante1616)
			{
				gridSize = 32;
				maxOutNum = 32;
			}
			else
			{
				gridSize = 16;
				maxOutNum = 16;
			}
			if (_allMixerData == null)
			{
				return;
			}
			int algIndex = _allMixerData.AlgIndex.Value;
			for (int i = 0; i < gridSize; i++)
			{
				for (int j = 0; j < maxOutNum; j++)
				{
					List<Color> lockColors = new List<Color>();
					int inIndex = j;
					int outIndex = i;
					int amInIndex = inIndex;
					int procInIndex = amInIndex;
					int procOutIndex = outIndex;
					// Gold stripe: an algorithm path that feeds this output through the afc, ans
					// or aec row, combined with the input's am flag.
					if (((_allMixerData.ExtMixer[0][algIndex].Value && _allMixerData.MixMatrixValues[afcIndex, procOutIndex].Value) || (_allMixerData.ExtMixer[1][algIndex].Value && _allMixerData.MixMatrixValues[ansIndex, procOutIndex].Value) || (_allMixerData.ExtMixer[2][algIndex].Value && _allMixerData.MixMatrixValues[aecIndex, procOutIndex].Value)) && _allMixerData.ExtMixer[3][amInIndex].Value)
					{
						lockColors.Add(Color.FromArgb(231, 217, 144));
					}
					if (_allMixerData.ExtMixer[3][amInIndex] != null && _allMixerData.MixMatrixValues[amIndex, procOutIndex].Value && _allMixerData.ExtMixer[3][amInIndex].Value)
					{
						lockColors.Add(Color.FromArgb(231, 217, 144));
					}
					// One stripe per processing row that both routes to this output and is flagged
					// for this input: cyan for afc, red for aec, green for ans. Together with the
					// two gold checks, a cell can carry up to five stripes.
					if (_allMixerData.MixMatrixValues[afcIndex, procOutIndex].Value && _allMixerData.ExtMixer[0][procInIndex].Value)
					{
						lockColors.Add(Color.FromArgb(11, 234, 206));
					}
					if (_allMixerData.MixMatrixValues[aecIndex, procOutIndex].Value && _allMixerData.ExtMixer[2][procInIndex].Value)
					{
						lockColors.Add(Color.FromArgb(255, 128, 128));
					}
					if (_allMixerData.MixMatrixValues[ansIndex, procOutIndex].Value && _allMixerData.ExtMixer[1][procInIndex].Value)
					{
						lockColors.Add(Color.FromArgb(162, 239, 125));
					}
					// Captured before the new state is written, so the lock and unlock transitions
					// below can be detected.
					bool enabled = _listVirtualButtons[j][i].Enabled;

					var v =false;
					if(_allMixerData.MixMatrixValues[amIndex, procOutIndex].Value && _allMixerData.ExtMixer[3][amInIndex].Value)
					    v = true;
					if(_allMixerData.MixMatrixValues[afcIndex, procOutIndex].Value && _allMixerData.ExtMixer[0][procInIndex].Value)
					    v = true;
					if(_allMixerData.MixMatrixValues[ansIndex, procOutIndex].Value && _allMixerData.ExtMixer[1][procInIndex].Value)
					    v = true;
					if(_allMixerData.MixMatrixValues[aecIndex, procOutIndex].Value && _allMixerData.ExtMixer[2][procInIndex].Value)
					    v = true;
					if(_allMixerData.ExtMixer[0][algIndex].Value && _allMixerData.MixMatrixValues[afcIndex, procOutIndex].Value && _allMixerData.ExtMixer[3][amInIndex].Value)
					    v = true;
					if(_allMixerData.ExtMixer[1][algIndex].Value && _allMixerData.MixMatrixValues[ansIndex, procOutIndex].Value && _allMixerData.ExtMixer[3][amInIndex].Value)
					    v = true;
					if(_allMixerData.ExtMixer[2][algIndex].Value && _allMixerData.MixMatrixValues[aecIndex, procOutIndex].Value && _allMixerData.ExtMixer[3][amInIndex].Value)
					    v = true;

					// v now means the cell is free. It is true only when none of the seven
					// conditions above held.
					if(!v)
					    v = true;
					else
					    v = false;

					var virtualButton = _listVirtualButtons[j][i];
					virtualButton.Enabled = v;
					// The same list object is handed to the grid cell below, so the virtual and
					// drawn cells share one colour list.
					_listVirtualButtons[j][i].UnEnabledColors = lockColors;
					// A virtual position maps to grid cell [j % 16][i % 16] only when both
					// selector items match its quadrant. For example, virtual [20][5] updates cell
					// [4][5] only while the input selector is on its second item and the output
					// selector on its first.
					if (j < 16 && i < 16)
					{
						if (_inSel.SelectedIndex == 0 && _outSel.SelectedIndex == 0)
						{
							_listMixerButtons[j % 16][i % 16].IsEnabled = _listVirtualButtons[j][i].Enabled;
							_listMixerButtons[j % 16][i % 16].UnEnabledColors = lockColors;
						}
					}
					else if (j < 16 && i >= 16)
					{
						if (_inSel.SelectedIndex == 0 && _outSel.SelectedIndex == 1)
						{
							_listMixerButtons[j % 16][i % 16].IsEnabled = _listVirtualButtons[j][i].Enabled;
							_listMixerButtons[j % 16][i % 16].UnEnabledColors = lockColors;
						}
					}
					else if (j >= 16 && i < 16)
					{
						if (_inSel.SelectedIndex == 1 && _outSel.SelectedIndex == 0)
						{
							_listMixerButtons[j % 16][i % 16].IsEnabled = _listVirtualButtons[j][i].Enabled;
							_listMixerButtons[j % 16][i % 16].UnEnabledColors = lockColors;
						}
					}
					else if (j >= 16 && i >= 16 && _inSel.SelectedIndex == 1 && _outSel.SelectedIndex == 1)
					{
						_listMixerButtons[j % 16][i % 16].IsEnabled = _listVirtualButtons[j][i].Enabled;
						_listMixerButtons[j % 16][i % 16].UnEnabledColors = lockColors;
					}
					// When a crosspoint goes from enabled to locked, its routing value is stashed
					// and cleared; when it unlocks, a stashed on is restored (the flow row's mixer
					// locks the same crosspoints, so one of the two stashes the cleared off, which
					// must not switch off what the other gave back). Both steps are skipped
					// while an input or output selector change is in progress, so swapping between
					// analog and network data never saves or restores values that belong to the
					// other side.
					if (enabled && !_listVirtualButtons[j][i].Enabled && !_isInSelChange && !_isOutSelChange)
					{
						_listVirtualButtons[inIndex][outIndex].SaveValue = _allMixerData.MixMatrixValues[inIndex, outIndex].Value;
						_allMixerData.MixMatrixValues[inIndex, outIndex].Value = false;
					}
					if (!enabled && _listVirtualButtons[j][i].Enabled && !_isInSelChange && !_isOutSelChange)
					{
						_allMixerData.MixMatrixValues[inIndex, outIndex].Value |= _listVirtualButtons[inIndex][outIndex].SaveValue;
					}
				}
			}
			Invalidate();
		}

		/// <summary>
		/// Draws one cell at once, without waiting for OnPaint. The hover test passes when the
		/// cursor is strictly inside the cell's column span or its row span, so every cell in the
		/// hovered row and column is tinted, forming a crosshair, but only while the cursor is
		/// inside disPlayRec.
		/// </summary>
		private void UpdateButton(Graphics drawingContext, MixerButton mbt, Point cp)
		{
			if (mbt.IsEnabled)
			{
				if (((mbt.MixRect.X < cp.X && cp.X - mbt.MixRect.X < mbt.MixRect.Width && mbt.MixRect.X + mbt.MixRect.Width > cp.X) || (mbt.MixRect.Y < cp.Y && cp.Y - mbt.MixRect.Y < mbt.MixRect.Height && mbt.MixRect.Y + mbt.MixRect.Height > cp.Y)) && disPlayRec.Contains(cp))
				{
					if (!mbt.IsChecked)
					{
						using (Brush hoverBrush = new SolidBrush(Color.FromArgb(120, 255, 255, 255)))
						{
							drawingContext.FillRectangle(hoverBrush, mbt.MixRect);
						}
					}
					else
					{
						using (Brush checkedHoverBrush = new SolidBrush(Color.FromArgb(120, 51, 202, 111)))
						{
							drawingContext.FillRectangle(checkedHoverBrush, mbt.MixRect);
						}
					}
				}
				else if (!mbt.IsChecked)
				{
					using (Brush whiteBrush = new SolidBrush(Color.White))
					{
						drawingContext.FillRectangle(whiteBrush, mbt.MixRect);
					}
				}
				else
				{
					using (Brush checkedBrush = new SolidBrush(Color.FromArgb(255, 51, 202, 111)))
					{
						drawingContext.FillRectangle(checkedBrush, mbt.MixRect);
					}
				}
			}
			else if (mbt.UnEnabledColors != null)
			{
				if (mbt.UnEnabledColors.Count > 0)
				{
					// Stripes split the cell width by integer division. A 55 px cell with two
					// colours gets two 27 px stripes, leaving the last pixel column unpainted.
					int stripeWidth = mbt.MixRect.Width / mbt.UnEnabledColors.Count;
					for (int i = 0; i < mbt.UnEnabledColors.Count; i++)
					{
						Rectangle rect = new Rectangle(mbt.MixRect.X + i * stripeWidth, mbt.MixRect.Y, stripeWidth, mbt.MixRect.Height);
						if (((mbt.MixRect.X < cp.X && cp.X - mbt.MixRect.X < mbt.MixRect.Width && mbt.MixRect.X + mbt.MixRect.Width > cp.X) || (mbt.MixRect.Y < cp.Y && cp.Y - mbt.MixRect.Y < mbt.MixRect.Height && mbt.MixRect.Y + mbt.MixRect.Height > cp.Y)) && disPlayRec.Contains(cp))
						{
							using (Brush brush = new SolidBrush(Color.FromArgb(120, mbt.UnEnabledColors[i])))
							{
								drawingContext.FillRectangle(brush, rect);
							}
							continue;
						}
						using (Brush stripeBrush = new SolidBrush(mbt.UnEnabledColors[i]))
						{
							drawingContext.FillRectangle(stripeBrush, rect);
						}
					}
				}
				else if (((mbt.MixRect.X < cp.X && cp.X - mbt.MixRect.X < mbt.MixRect.Width && mbt.MixRect.X + mbt.MixRect.Width > cp.X) || (mbt.MixRect.Y < cp.Y && cp.Y - mbt.MixRect.Y < mbt.MixRect.Height && mbt.MixRect.Y + mbt.MixRect.Height > cp.Y)) && disPlayRec.Contains(cp))
				{
					using (Brush lockedHoverBrush = new SolidBrush(Color.FromArgb(120, 169, 169, 169)))
					{
						drawingContext.FillRectangle(lockedHoverBrush, mbt.MixRect);
					}
				}
				else
				{
					using (Brush lockedBrush = new SolidBrush(Color.DarkGray))
					{
						drawingContext.FillRectangle(lockedBrush, mbt.MixRect);
					}
				}
			}
			else if (((mbt.MixRect.X < cp.X && cp.X - mbt.MixRect.X < mbt.MixRect.Width && mbt.MixRect.X + mbt.MixRect.Width > cp.X) || (mbt.MixRect.Y < cp.Y && cp.Y - mbt.MixRect.Y < mbt.MixRect.Height && mbt.MixRect.Y + mbt.MixRect.Height > cp.Y)) && disPlayRec.Contains(cp))
			{
				using (Brush lockedHoverBrush = new SolidBrush(Color.FromArgb(120, 169, 169, 169)))
				{
					drawingContext.FillRectangle(lockedHoverBrush, mbt.MixRect);
				}
			}
			else
			{
				using (Brush lockedBrush = new SolidBrush(Color.DarkGray))
				{
					drawingContext.FillRectangle(lockedBrush, mbt.MixRect);
				}
			}
		}

		/// <summary>
		/// Paints every visible cell with a non-zero size using the same colour and hover rules as
		/// UpdateButton, then writes its text on top. The cursor position is read once per paint,
		/// and MixerView_move invalidates on every move, so the crosshair follows the pointer.
		/// </summary>
		private void DrawMixerButton(Graphics drawingContext)
		{
			if (drawingContext == null)
			{
				return;
			}
			Point cp = PointToClient(MousePosition);
			if (_allMixerData != null)
			{
				for (int i = 0; i < _listMixerButtons.Count; i++)
				{
					for (int j = 0; j < _listMixerButtons[i].Count; j++)
					{
						if (!_listMixerButtons[i][j].Visible || _listMixerButtons[i][j].MixRect.Width <= 0 || _listMixerButtons[i][j].MixRect.Height <= 0)
						{
							continue;
						}
						if (_listMixerButtons[i][j].IsEnabled)
						{
							if (((_listMixerButtons[i][j].MixRect.X < cp.X && cp.X - _listMixerButtons[i][j].MixRect.X < _listMixerButtons[i][j].MixRect.Width && _listMixerButtons[i][j].MixRect.X + _listMixerButtons[i][j].MixRect.Width > cp.X) || (_listMixerButtons[i][j].MixRect.Y < cp.Y && cp.Y - _listMixerButtons[i][j].MixRect.Y < _listMixerButtons[i][j].MixRect.Height && _listMixerButtons[i][j].MixRect.Y + _listMixerButtons[i][j].MixRect.Height > cp.Y)) && disPlayRec.Contains(cp))
							{
								if (!_listMixerButtons[i][j].IsChecked)
								{
									using (Brush hoverBrush = new SolidBrush(Color.FromArgb(120, 255, 255, 255)))
									{
										drawingContext.FillRectangle(hoverBrush, _listMixerButtons[i][j].MixRect);
									}
								}
								else
								{
									using (Brush checkedHoverBrush = new SolidBrush(Color.FromArgb(120, 51, 202, 111)))
									{
										drawingContext.FillRectangle(checkedHoverBrush, _listMixerButtons[i][j].MixRect);
									}
								}
							}
							else if (!_listMixerButtons[i][j].IsChecked)
							{
								using (Brush whiteBrush = new SolidBrush(Color.White))
								{
									drawingContext.FillRectangle(whiteBrush, _listMixerButtons[i][j].MixRect);
								}
							}
							else
							{
								using (Brush checkedBrush = new SolidBrush(Color.FromArgb(51, 202, 111)))
								{
									drawingContext.FillRectangle(checkedBrush, _listMixerButtons[i][j].MixRect);
								}
							}
						}
						else if (_listMixerButtons[i][j].UnEnabledColors != null)
						{
							if (_listMixerButtons[i][j].UnEnabledColors.Count > 0)
							{
								int stripeWidth = _listMixerButtons[i][j].MixRect.Width / _listMixerButtons[i][j].UnEnabledColors.Count;
								for (int k = 0; k < _listMixerButtons[i][j].UnEnabledColors.Count; k++)
								{
									Rectangle rect = new Rectangle(_listMixerButtons[i][j].MixRect.X + k * stripeWidth, _listMixerButtons[i][j].MixRect.Y, stripeWidth, _listMixerButtons[i][j].MixRect.Height);
									if (((_listMixerButtons[i][j].MixRect.X < cp.X && cp.X - _listMixerButtons[i][j].MixRect.X < _listMixerButtons[i][j].MixRect.Width && _listMixerButtons[i][j].MixRect.X + _listMixerButtons[i][j].MixRect.Width > cp.X) || (_listMixerButtons[i][j].MixRect.Y < cp.Y && cp.Y - _listMixerButtons[i][j].MixRect.Y < _listMixerButtons[i][j].MixRect.Height && _listMixerButtons[i][j].MixRect.Y + _listMixerButtons[i][j].MixRect.Height > cp.Y)) && disPlayRec.Contains(cp))
									{
										using (Brush brush = new SolidBrush(Color.FromArgb(120, _listMixerButtons[i][j].UnEnabledColors[k])))
										{
											drawingContext.FillRectangle(brush, rect);
										}
										continue;
									}
									using (Brush stripeBrush = new SolidBrush(_listMixerButtons[i][j].UnEnabledColors[k]))
									{
										drawingContext.FillRectangle(stripeBrush, rect);
									}
								}
							}
							else
							{
								using (Brush lockedBrush = new SolidBrush(Color.DarkGray))
								{
									drawingContext.FillRectangle(lockedBrush, _listMixerButtons[i][j].MixRect);
								}
							}
						}
						else
						{
							using (Brush lockedBrush = new SolidBrush(Color.DarkGray))
							{
								drawingContext.FillRectangle(lockedBrush, _listMixerButtons[i][j].MixRect);
							}
						}
						if (_listMixerButtons[i][j].Content != null)
						{
							UpdateContent(drawingContext, _listMixerButtons[i][j].Content, _listMixerButtons[i][j].MixRect);
						}
					}
				}
			}
		}

		/// <summary>
		/// Text is centred in black in the shared global font. The string format and brush are
		/// disposed after each call.
		/// </summary>
		private void UpdateContent(Graphics g, string ct, Rectangle rec)
		{
			using (StringFormat stringFormat = new StringFormat
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			})
			using (Brush textBrush = new SolidBrush(Color.Black))
			{
				g.DrawString(ct, _formattedText, textBrush, rec, stringFormat);
			}
		}

		/// <summary>
		/// Delegates run in subscription order, so on TopoAnalysised the selector reset in
		/// DevManager_ChangeDevEvent runs before _isInSelChange is cleared.
		/// </summary>
		private void RegistEvent()
		{
			DevManager.TopoDownLoaded += PresetManager_TopoDownLoaded;
			DevManager.TopoAnalysised += DevManager_ChangeDevEvent;
			DevManager.TopoAnalysised += DevManager_TopoAnalysised;
			MouseDown += MixerView_MouseDown;
			MouseMove += MixerView_move;
			Resize += MixerViewControl_Resize;
			_outSel.SelectedIndexChanged += OutSelChanged;
			_inSel.SelectedIndexChanged += InSelChanged;
			DevManager.DeviceLogined += DevManager_DeviceLogined;
			Resize += AllMixerViewControl_Resize;
			Ratio = 2.605f;
		}

		/// <summary>
		/// Resets the base metrics and derives the row pitch from the height: (Height - 30) divided
		/// by 21 rows, with 16 as the minimum. Height 365 gives 335 / 21 = 15, so 16 is used;
		/// height 500 gives 22. UpdateData then lays everything out again.
		/// </summary>
		private void AllMixerViewControl_Resize(object sender, EventArgs e)
		{
			int verticalMargin = 30;
			int minRowPitch = 16;
			_wdistance = 55;
			_hdistance = 20;
			_btnHight = 20;
			_btnWidth = 55;
			_lblWidth = 80;
			_lvHeight = 138;
			_startX = 30;
			_startY = 20;
			_hdistance = (((Height - verticalMargin) / (int)(_outNum + 2u) > minRowPitch) ? ((Height - verticalMargin) / (int)(_outNum + 2u)) : minRowPitch);
			_btnHight = (((Height - verticalMargin) / (int)(_outNum + 2u) > minRowPitch) ? ((Height - verticalMargin) / (int)(_outNum + 2u)) : minRowPitch);
			UpdateData();
			Invalidate();
		}

		/// <summary>
		/// Ends the quiet period begun by PresetManager_TopoDownLoaded or left open by ChangeIndex.
		/// </summary>
		private void DevManager_TopoAnalysised(object sender, NetEventArgs e)
		{
			_isInSelChange = false;
		}

		/// <summary>
		/// Hides all sliders. Because the first slider is now hidden, the current output's label
		/// also falls back to its base colour.
		/// </summary>
		private void DevManager_DeviceLogined(object sender, NetEventArgs e)
		{
			for (int i = 0; i < _levelTrackBars.Length; i++)
			{
				_levelTrackBars[i].Visible = false;
				_myTextBoxs[i].Visible = false;
			}
			for (int j = 0; j < _outNum; j++)
			{
				if (j == _curOutIndex)
				{
					if (j < 16)
					{
						_lblOut[j].BackColor = ((!_levelTrackBars[0].Visible) ? Color.Gray : Color.FromArgb(231, 217, 144));
					}
					else
					{
						_lblOut[j].BackColor = ((!_levelTrackBars[0].Visible) ? Color.FromArgb(77, 156, 228) : Color.FromArgb(231, 217, 144));
					}
				}
				else if (j < 16)
				{
					_lblOut[j].BackColor = Color.Gray;
				}
				else
				{
					_lblOut[j].BackColor = Color.FromArgb(77, 156, 228);
				}
			}
		}

		private void DevManager_ChangeDevEvent(object sender, NetEventArgs e)
		{
			ChangeIndex();
		}

		/// <summary>
		/// With isign set, InSelChanged only records the index and skips the reload, leaving
		/// _isInSelChange set. OutSelChanged does not read isign, so resetting the output selector
		/// still reloads the data.
		/// </summary>
		public void ChangeIndex()
		{
			isign = true;
			_inSel.ChangeSelectIndex(0);
			_outSel.ChangeSelectIndex(0);
			isign = false;
		}

		/// <summary>
		/// The parameter object is sent with the new input index, then gains and locks are
		/// refreshed while the flag is still set, so the change cannot trigger a stash or restore.
		/// </summary>
		private void InSelChanged(object sender, EventArgs e)
		{
			_isInSelChange = true;
			if (_inSel.SelectedIndex == 0)
			{
				CurMatrixParm.CurInIndex = 0;
			}
			else
			{
				CurMatrixParm.CurInIndex = 1;
			}
			if (!isign)
			{
				ViewCollection.UpdateViewData(typeof(AllMixerViewControl), CurMatrixParm ,CurViList);
				UpdateGain(_curOutIndex);
				UpdateMixerStatus();
				_isInSelChange = false;
			}
		}

		/// <summary>
		/// Mirrors InSelChanged for outputs but always reloads, and clears its flag when done.
		/// </summary>
		private void OutSelChanged(object sender, EventArgs e)
		{
			_isOutSelChange = true;
			if (_outSel.SelectedIndex == 0)
			{
				CurMatrixParm.CurOutIndex = 0;
			}
			else
			{
				CurMatrixParm.CurOutIndex = 1;
			}
			ViewCollection.UpdateViewData(typeof(AllMixerViewControl), CurMatrixParm ,CurViList);
			UpdateGain(_curOutIndex);
			UpdateMixerStatus();
			_isOutSelChange = false;
		}

		private void MixerViewControl_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Each move repaints so the hover crosshair follows the cursor.
		/// </summary>
		private void MixerView_move(object sender, MouseEventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Finds the changed gain among all 361 by Equals, updates its text and draws it straight
		/// away, then a full repaint follows through Invalidate.
		/// </summary>
		private void GainValue_Changed(object sender, PropertyChangedEventArgs e)
		{
			if (_allMixerData != null)
			{
				for (int i = 0; i < _inNum; i++)
				{
					for (int j = 0; j < _outNum; j++)
					{
						if (_allMixerData.Gain[i][j].Equals(sender))
						{
							_listMixerButtons[i][j].Content = (_allMixerData.Gain[i][j].Value / 100f).ToString("F1");
							using (Graphics graphics = CreateGraphics())
							{
								UpdateContent(graphics, _listMixerButtons[i][j].Content, _listMixerButtons[i][j].MixRect);
							}
						}
					}
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Updates the checked state of the matching cell and redraws that cell at once, using the
		/// current cursor for the hover tint, before invalidating the whole control.
		/// </summary>
		private void MixerValues_Changed(object sender, PropertyChangedEventArgs e)
		{
			if (_allMixerData != null)
			{
				Point cp = PointToClient(MousePosition);
				for (int i = 0; i < _inNum; i++)
				{
					for (int j = 0; j < _outNum; j++)
					{
						if (_allMixerData.MixerValues[i][j].Equals(sender))
						{
							_listMixerButtons[i][j].IsChecked = _allMixerData.MixerValues[i][j].Value;
							using (Graphics graphics = CreateGraphics())
							{
								UpdateButton(graphics, _listMixerButtons[i][j], cp);
							}
						}
					}
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Hit-tests through the labels, not the cells: the input comes from the click's X against
		/// the input labels' horizontal span, and the output from its Y against the output labels'
		/// vertical span. A hidden label sits at the position of the visible one before it, and the
		/// loop stops at the first match, so the lower-index visible label wins. Without both
		/// matches, null is returned.
		/// </summary>
		private MixerButton GetMixButton()
		{
			int inIndex = -1;
			int outIndex = -1;
			for (int i = 0; i < _lblIn.Count; i++)
			{
				Rectangle bounds = _lblIn[i].Bounds;
				if (bounds.Contains(new Point(_curPoint.X, _lblIn[i].Bounds.Y)))
				{
					inIndex = i;
					break;
				}
			}
			for (int j = 0; j < _lblOut.Count; j++)
			{
				Rectangle bounds = _lblOut[j].Bounds;
				if (bounds.Contains(new Point(_lblOut[j].Bounds.X, _curPoint.Y)))
				{
					outIndex = j;
					break;
				}
			}
			if (inIndex > -1 && outIndex > -1)
			{
				return _listMixerButtons[inIndex][outIndex];
			}
			return null;
		}

		/// <summary>
		/// Toggles a routing flag only when control is unlocked, the user is admin and the cell is
		/// not locked. The redraw comes through MixerValues_Changed, which the ViewData setter
		/// subscribed to every flag.
		/// </summary>
		private void MixerView_MouseDown(object sender, MouseEventArgs e)
		{
			if (!Win32.LockControl && Win32.IsAdmin)
			{
				_curPoint = new Point(e.X, e.Y);
				MixerButton mixButton = GetMixButton();
				if (mixButton != null)
				{
					if (!mixButton.IsEnabled)
					{
						return;
					}
					if (_allMixerData != null)
					{
						_allMixerData.MixerValues[mixButton.InIndex][mixButton.OutIndex].Value = !_allMixerData.MixerValues[mixButton.InIndex][mixButton.OutIndex].Value;
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The selectors start at (-20, -20), out of view, until UpdateData places them. The output
		/// selector is vertical, with its text turned 270 degrees and 20 by 100 items.
		/// </summary>
		private void InitializeComponent()
		{
			ToolItem toolItem1 = new ToolItem();
			ToolItem toolItem2 = new ToolItem();
			ToolItem toolItem3 = new ToolItem();
			ToolItem toolItem4 = new ToolItem();
			_inSel = new Ixdenex.gui.UserControls.ToolBar();
			_outSel = new Ixdenex.gui.UserControls.ToolBar();
			labelOutput = new Label();
			labelInput = new Label();
			SuspendLayout();
			_inSel.BackColor = Color.FromArgb(0, 13, 26);
			_inSel.IsNormal = true;
			toolItem1.Image = null;
			toolItem1.Tag = null;
			toolItem1.Text = "本地输入";
			toolItem2.Image = null;
			toolItem2.Tag = null;
			toolItem2.Text = "Dante输入";
			_inSel.Items.Add(toolItem1);
			_inSel.Items.Add(toolItem2);
			_inSel.ItemSize = new Size(80, 20);
			_inSel.ItemSpace = 5;
			_inSel.Location = new Point(-20, -20);
			_inSel.Name = "_inSel";
			_inSel.SelColor = Color.FromArgb(51, 202, 111);
			_inSel.Size = new Size(168, 20);
			_inSel.StringAngle = 0f;
			_inSel.TabIndex = 79;
			_inSel.Text = "toolBar1";
			_outSel.BackColor = Color.FromArgb(0, 13, 26);
			_outSel.IsNormal = false;
			toolItem3.Image = null;
			toolItem3.Tag = null;
			toolItem3.Text = "本地输出";
			toolItem4.Image = null;
			toolItem4.Tag = null;
			toolItem4.Text = "Dante输出";
			_outSel.Items.Add(toolItem3);
			_outSel.Items.Add(toolItem4);
			_outSel.ItemSize = new Size(20, 100);
			_outSel.ItemSpace = 5;
			_outSel.Location = new Point(-20, -20);
			_outSel.Name = "_outSel";
			_outSel.SelColor = Color.FromArgb(51, 202, 111);
			_outSel.Size = new Size(20, 208);
			_outSel.StringAngle = 270f;
			_outSel.TabIndex = 80;
			_outSel.Text = "toolBar1";
			labelOutput.Location = new Point(19, 66);
			labelOutput.Name = "labelOutput";
			labelOutput.Size = new Size(16, 86);
			labelOutput.TabIndex = 81;
			labelOutput.Text = "Output";
			labelOutput.TextAlign = ContentAlignment.MiddleCenter;
			labelInput.Location = new Point(50, 345);
			labelInput.Name = "labelInput";
			labelInput.Size = new Size(85, 20);
			labelInput.TabIndex = 81;
			labelInput.Text = "Input";
			labelInput.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(labelInput);
			Controls.Add(labelOutput);
			Controls.Add(_inSel);
			Controls.Add(_outSel);
			IsShowTitle = true;
			Name = "AllMixerViewControl";
			Size = new Size(951, 365);
			ResumeLayout(false);
		}

		/// <summary>
		/// Plain state holder for one grid cell. Painting and hit-testing read its fields directly.
		/// </summary>
		public class MixerButton
		{
			private bool _isChecked;

			public string Content;

			public int InIndex;

			public bool IsEnabled = true;

			public Rectangle MixRect;

			public int OutIndex;

			public List<Color> UnEnabledColors { get; set; }

			/// <summary>
			/// The setter only stores the value and raises no event, so callers must invalidate
			/// themselves.
			/// </summary>
			public bool IsChecked
			{
				get
				{
					return _isChecked;
				}
				set
				{
					if (_isChecked != value)
					{
						_isChecked = value;
					}
				}
			}

			public bool Visible = true;
		}

		/// <summary>
		/// Lock state for one crosspoint. Enabled starts true, so on the first UpdateMixerStatus
		/// pass each cell that turns out locked counts as a transition: its routing value is
		/// stashed and then cleared, unless a selector change is in progress.
		/// </summary>
		public class VirtualButton
		{
			public bool Enabled = true;

			public bool LastEnabled;

			public bool Value;

			public bool SaveValue;

			public List<Color> UnEnabledColors = new List<Color>();
		}
	}
}
