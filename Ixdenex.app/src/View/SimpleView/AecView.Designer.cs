using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    public partial class AecView
    {
        private readonly string[] disText = Enumerable.Range(1, 16).Select(i => i.ToString()).ToArray();
        private readonly bool[] _saveStatus = new bool[19];
        private readonly bool[] _saveDanteStatus = new bool[19];
        private readonly Dictionary<int, string> _levelDic = new Dictionary<int, string>();
        private readonly Dictionary<int, string> _levelNsDic = new Dictionary<int, string>();
        private string[] _levelName;
        private string[] _levelNsName;

        /// <summary>16 local mic inputs, then the auto-mixer, ducker and SPL (external mixers 0-2).</summary>
        private readonly List<CheckedButton> _checkedButtonList;
        private readonly List<CheckedButton> _remoteCheckedList, _checkedOutButtonList, _danteInBtnList, _danteOutBtnList, _danteRtmInBtnList;
        private AecViewData _localAecMixerData;
        private AllMixerViewData _allMixerViewData;

        private IContainer components;
        private CheckedButton checkedButton_USB, checkedButton_TEL, checkedButton_AutoMixer, checkedButton_SPL, checkedButton_Ducker;
        private ComboFormBox comboBox_level, comboBox_ns_level;
        private UPanel uPanel1, uPanel2;
        private Label label_Local, label_Remote, label_Output, label_DanteInput, label_DanteRInput, label_DanteOutput, lbl_Aec_level, lbl_Ans_level;
        private Panel[] _columns;

        public AecView()
            : base(EViewType.InView, true)
        {
            InitializeComponent();
            _checkedButtonList = Buttons(_columns[0], 16).Concat(new[] { checkedButton_AutoMixer, checkedButton_Ducker, checkedButton_SPL }).ToList();
            _remoteCheckedList = Buttons(_columns[1], 16);
            _checkedOutButtonList = Buttons(_columns[2], 16);
            _danteInBtnList = Buttons(_columns[3], 16);
            _danteRtmInBtnList = Buttons(_columns[4], 16);
            _danteOutBtnList = Buttons(_columns[5], 16);
            comboBox_level.SetFont(DevManager.GlobalFont);
            comboBox_ns_level.SetFont(DevManager.GlobalFont);
            comboBox_level.DataSource = new short[] { 160, 300, 500 }.Select(l => new DorpDownPair<string, object>(l.ToString(), l)).ToList();
            comboBox_ns_level.DataSource = new short[] { 0, 6, 12, 18 }.Select(l => new DorpDownPair<string, object>(l + "dB", l)).ToList();
            Uiinit();
            UpdateUi();
        }

        /// <summary>
        /// Binds the buttons to the data (the outputs and the USB/TEL feeds are the matrix's AEC
        /// column) and subscribes the interlock handlers, each run once for the current state.
        /// </summary>
        public override IViewData ViewData
        {
            get { return _localAecMixerData; }
            set
            {
                Subscribe(false);
                UnBindValue();
                _allMixerViewData = GetAllMixDataView();
                _localAecMixerData = value as AecViewData;
                if (_localAecMixerData == null || _allMixerViewData == null) return;
                var data = _localAecMixerData;
                for (int i = 0; i < 16; i++)
                {
                    _remoteCheckedList[i].Value = data.RemoteMixerValues[i];
                    _checkedOutButtonList[i].Value = _allMixerViewData.MixerValues[i][18];
                    _danteInBtnList[i].Value = data.DanteMixerValues[i];
                    _danteRtmInBtnList[i].Value = data.DanteRemoteMixerValues[i];
                    _danteOutBtnList[i].Value = data.DanteOutMixerValues[i];
                    _checkedOutButtonList[i].Visible = i < BasicConfig.ModuleInfo.OutChnnNum;
                    _danteInBtnList[i].Visible = _danteRtmInBtnList[i].Visible = i < BasicConfig.ModuleInfo.InDigitChnNum;
                    _danteOutBtnList[i].Visible = i < BasicConfig.ModuleInfo.OutDigitChnNum;
                }
                for (int i = 0; i < _checkedButtonList.Count; i++)
                    _checkedButtonList[i].Value = data.LocalMixerValues[i];
                checkedButton_USB.Value = _allMixerViewData.MixerValues[16][18];
                checkedButton_TEL.Value = _allMixerViewData.MixerValues[17][18];
                comboBox_level.Value = data.AecLevel;
                comboBox_ns_level.Value = data.AecNsLevel;
                Subscribe(true);
                BindValue();
                InAutoMixerView_PropertyChanged(null, null);
                InANCMixerView_PropertyChanged(null, null);
                InDuckerMixerView_PropertyChanged(null, null);
            }
        }

        private void Subscribe(bool on)
        {
            var data = _localAecMixerData;
            if (data == null) return;
            void Sub(INotifyPropertyChanged value, PropertyChangedEventHandler handler)
            {
                value.PropertyChanged -= handler;
                if (!on) return;
                value.PropertyChanged += handler;
                handler(value, null);
            }
            foreach (var v in data.ExtBypass) Sub(v, ExtMixerBypass_PropertyChanged);
            foreach (var v in data.ExtMixerValues.SelectMany(m => m)) Sub(v, ExtMixerValues_PropertyChanged);
            foreach (var v in data.LocalMixerValues)
            {
                Sub(v, LocalMixerValues_PropertyChanged);
                Sub(v, localAECMixerData_PropertyChanged);
            }
            foreach (var v in data.RemoteMixerValues) Sub(v, RemoteMixerValues_PropertyChanged);
            foreach (var v in data.DanteMixerValues) Sub(v, DanteMixerValues_PropertyChanged);
            foreach (var v in data.DanteRemoteMixerValues) Sub(v, Dante_RemoteMixerValues_PropertyChanged);
            Sub(data.AecLevel, AECLevel_PropertyChanged);
            Sub(data.AecNsLevel, AECNsLevel_PropertyChanged);
        }

        private static List<CheckedButton> Buttons(Control column, int count)
        {
            return Enumerable.Range(0, count).Select(i => NewButton(column)).ToList();
        }

        private static CheckedButton NewButton(Control column)
        {
            var button = new CheckedButton { ForeColor = Color.White, Size = new Size(88, 25) };
            column.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Columns of 112 px every 115 px: local, remote, outputs, Dante input, Dante remote, Dante
        /// output, levels; uPanel1/uPanel2 are the rules Uiinit puts between the first three.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var titles = new[] { label_Local = new Label(), label_Remote = new Label(), label_Output = new Label(), label_DanteInput = new Label(),
                label_DanteRInput = new Label(), label_DanteOutput = new Label(), lbl_Aec_level = new Label() };
            SuspendLayout();
            _columns = titles.Select((title, k) =>
            {
                var column = new Panel { Bounds = new Rectangle(3 + k * 115, 30, 112, 330) };
                title.Bounds = new Rectangle(0, 0, 112, 18);
                title.ForeColor = Color.White;
                title.TextAlign = ContentAlignment.MiddleCenter;
                column.Controls.Add(title);
                column.Visible = k < 3 || k == 6 || BasicConfig.ModuleInfo.IsHaveDante;
                return column;
            }).ToArray();
            if (!BasicConfig.ModuleInfo.IsHaveDante) _columns[6].Left = _columns[3].Left;
            checkedButton_AutoMixer = NewButton(_columns[0]);
            checkedButton_Ducker = NewButton(_columns[0]);
            checkedButton_SPL = NewButton(_columns[0]);
            checkedButton_USB = NewButton(_columns[2]);
            checkedButton_TEL = NewButton(_columns[2]);
            comboBox_level = new ComboFormBox { Bounds = new Rectangle(12, 24, 88, 25) };
            lbl_Ans_level = new Label { Bounds = new Rectangle(0, 60, 112, 18), ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter };
            comboBox_ns_level = new ComboFormBox { Bounds = new Rectangle(12, 84, 88, 25) };
            _columns[6].Controls.AddRange(new Control[] { comboBox_level, lbl_Ans_level, comboBox_ns_level });
            uPanel1 = new UPanel { Size = new Size(1, 300), BackColor = Color.FromArgb(45, 74, 104) };
            uPanel2 = new UPanel { Size = new Size(1, 300), BackColor = Color.FromArgb(45, 74, 104) };
            Controls.AddRange(_columns);
            Controls.Add(uPanel1);
            Controls.Add(uPanel2);
            Name = "AecView";
            Size = new Size(_columns[6].Right + 3, 365);
            ResumeLayout(false);
        }
    }
}
