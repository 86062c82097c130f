/*
 * Shows a five-band parametric equaliser as knobs, numeric text boxes, per-band bypass buttons and
 * a response diagram. The constructor builds the controls, applies the In view type and hooks
 * resizing. Init then groups the per-band controls into lists indexed by band, and both the resize
 * handler and the ViewData setter walk those lists, so Init must run before either of them.
 * Setting ViewData copies each filter's frequency, gain, Q and bypass from the EqParam into the
 * controls. The diagram's index-change event then widens the marker label of the selected band.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixdenex.bas.Helper;
using Ixdenex.bas.Manager;
using Ixdenex.gui;
using Ixdenex.gui.UserControls;


using Ixdenex.app.Properties;
using Ixdenex.bas.DspParams;

namespace Ixdenex.app.View.SimpleView
{
    [ToolboxItem(false)]
    public partial class EqView : BaseView
    {
        /// <summary>
        /// Each list below holds five controls ordered by band, so index i means band i in every
        /// list; all are null until Init fills them.
        /// </summary>
        List<CheckedButton> _checkedButtonBypass;
        EqViewData _eqViewData;
        List<Label> _labelList;
        List<MyTextBox> _textBoxFreq;
        List<MyTextBox> _textBoxGain;
        List<MyTextBox> _textBoxQValue;
        List<TurnKnob> _turnKnobFreq;
        List<TurnKnob> _turnKnobGain;
        List<TurnKnob> _turnKnobQValue;
        /// <summary>
        /// Left positions of each band's frequency knob at the design height of 365; EqView_Resize
        /// scales them, e.g. band 2 at height 438 gives 232 × 1.2 = 278.4, truncated to 278.
        /// </summary>
        List<float> lfpos = new List<float> { 88, 160, 232, 306, 379 };

        public EqView() : base(EViewType.In, true)
        {
            InitializeComponent();
            // Called after InitializeComponent because SetView writes to fastChannels1, which only
            // exists once the designer code has run.
            SetView(EViewType.In);
            Resize += EqView_Resize;
            Ratio = 1.2f;
            
        }

        void EqView_Resize(object sender, EventArgs e)
        {
            peqDiagram.Width = Width - 4;
            // The height ratio scales both the vertical offsets and the band positions; at height
            // 438, f = 1.2, so panel1.Top = (int)(438 − 196 − 2.4) = 239 and the diagram starts at
            // y = 24.
            float f = Height / 365f;
            panel1.Top = (int)(Height - panel1.Height - 2 * f);
            panel1.Width = Width - 8;

            peqDiagram.Top = (int)(20 * f);
            // The diagram gets whatever height the bottom panel and a 34-pixel margin leave, e.g.
            // 438 − 196 − 34 = 208.
            peqDiagram.Height = Height - panel1.Height - 34;

            // Every other band control is placed relative to its band's frequency knob: text boxes
            // +3, small knobs +9, bypass button −11.
            for (var i = 0; i < _textBoxFreq.Count; i++)
            {
                _turnKnobFreq[i].Left = (int) (lfpos[i]*f);
                _textBoxGain[i].Left = _turnKnobFreq[i].Left+3;
                _textBoxFreq[i].Left = _turnKnobFreq[i].Left+3;
                _textBoxQValue[i].Left = _turnKnobFreq[i].Left+3;
                // A marker label wider than 10 is the selected band's label (width 40), otherwise
                // it is 6 wide. Offsets +2 and +19 both put its centre 22 pixels past the knob's
                // left edge, which is the middle of the 44-pixel knob.
                if (_labelList[i].Width>10)
                {
                    _labelList[i].Left = _turnKnobFreq[i].Left+2;
                }
                else
                {
                    _labelList[i].Left =  _turnKnobFreq[i].Left +19;
                }
                _turnKnobGain[i].Left = _turnKnobFreq[i].Left + 9;
                _turnKnobQValue[i].Left = _turnKnobFreq[i].Left + 9;
                _checkedButtonBypass[i].Left = _turnKnobFreq[i].Left-11;
            }
        }

        public override IViewData ViewData
        {
            get { return _eqViewData; }
            set
            {
                // Detaches the handler from the previous data before replacing it, so repeated
                // assignments never attach it more than once.
                if (_eqViewData != null)
                {
                    peqDiagram.CurrentEqIndexChanged -= peqDiagram_CurrentEQIndexChanged;
                }
                // A value that is not EqViewData becomes null here, leaving the controls as they
                // were and the handler detached.
                _eqViewData = value as EqViewData;
                if (_eqViewData != null)
                {
                    peqDiagram.PeqParam = _eqViewData.EqParam;
                    checkedButton_ByPassAll.Value = _eqViewData.EqParam.ByPassAll;
                    SubTitleValue = _eqViewData.ChannelName;
                    // Indexes the five-element control lists by filter position, so EQFilter must
                    // hold at most five entries.
                    for (var i = 0; i < _eqViewData.EqParam.EQFilter.Count; i++)
                    {
                        _turnKnobFreq[i].Value = _eqViewData.EqParam.EQFilter[i].Freq;
                        _turnKnobGain[i].Value = _eqViewData.EqParam.EQFilter[i].Gain;
                        _turnKnobQValue[i].Value = _eqViewData.EqParam.EQFilter[i].QValue;
                        _textBoxFreq[i].Value = _eqViewData.EqParam.EQFilter[i].Freq;
                        _textBoxGain[i].Value = _eqViewData.EqParam.EQFilter[i].Gain;
                        _textBoxQValue[i].Value = _eqViewData.EqParam.EQFilter[i].QValue;
                        
                        _checkedButtonBypass[i].Value = _eqViewData.EqParam.EQFilter[i].ByPass;
                    }
                    // Subscribed only after all controls hold the new values.
                    peqDiagram.CurrentEqIndexChanged += peqDiagram_CurrentEQIndexChanged;
                }
            }
        }

        public override void Init()
        {
            base.Init();
            // The same ten frequency values are handed to every frequency knob below.
            int[] freqOffset = { 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 };
            // Colour i belongs to band i; the loop further down paints marker label i with it, so
            // labels match the diagram's curve colours.
            peqDiagram.EqColorList = new List<Color>
                                                {
                                                    Color.FromArgb(0, 0, 0),
                                                    Color.FromArgb(255, 0, 0),
                                                    Color.FromArgb(255, 255, 0),
                                                    Color.FromArgb(0, 255, 0),
                                                    Color.FromArgb(0, 255, 255)
                                                };
            _labelList = new List<Label> { label2, label3, label5, label7, label8 };
            _turnKnobFreq = new List<TurnKnob>
                                     {
                                         turnKnob_Freq0, turnKnob_Freq1, turnKnob_Freq2, turnKnob_Freq3,
                                         turnKnob_Freq4
                                     };
            _turnKnobGain = new List<TurnKnob>
                                     {
                                         turnKnob_Gain0, turnKnob_Gain1, turnKnob_Gain2, turnKnob_Gain3,
                                         turnKnob_Gain4
                                     };
            _turnKnobQValue = new List<TurnKnob>
                                     {
                                         turnKnob_QValue0, turnKnob_QValue1, turnKnob_QValue2, turnKnob_QValue3,
                                         turnKnob_QValue4
                                     };
            _textBoxFreq = new List<MyTextBox>
                                    {
                                        myTextBox_Freq0, myTextBox_Freq1, myTextBox_Freq2, myTextBox_Freq3,
                                        myTextBox_Freq4
                                    };
            _textBoxGain = new List<MyTextBox>
                                    {
                                        myTextBox_Gain0, myTextBox_Gain1, myTextBox_Gain2, myTextBox_Gain3,
                                        myTextBox_Gain4
                                    };
            _textBoxQValue = new List<MyTextBox>
                                    {
                                        myTextBox_QValue0, myTextBox_QValue1, myTextBox_QValue2, myTextBox_QValue3,
                                        myTextBox_QValue4
                                    };
            _checkedButtonBypass = new List<CheckedButton>
                                          {
                                              checkedButton_ByPass0, checkedButton_ByPass1, checkedButton_ByPass2,
                                              checkedButton_ByPass3, checkedButton_ByPass4
                                          };
            // Runs over the five labels, matching the five colours in EqColorList.
            for (var i = 0; i < _labelList.Count; i++)
            {
                _labelList[i].BackColor = peqDiagram.EqColorList[i];
            }
            for (var i = 0; i < _turnKnobFreq.Count; i++)
            {
                _turnKnobFreq[i].InitTurnKnob(freqOffset);
            }
        }

        public override void SetView(EViewType inOrOut)
        {
            base.SetView(inOrOut);
            InOrOut = inOrOut;
            fastChannels1.InOrOut = inOrOut;
            // The background comes from the system configuration, choosing the In or Out colour
            // according to the view type just stored.
            BackColor = ConfigHelper.GetColor(InOrOut == EViewType.In
                                                      ? Configuration.DeviceConfig.SysConfig.InViewColor
                                                      : Configuration.DeviceConfig.SysConfig.OutViewColor);
        }

        /// <summary>
        ///    UI切换语言
        /// </summary>
        public override void ChangeLanguage()
        {
            // Replaces the designer's default texts with the resource strings for the current
            // language, including the per-band bypass captions for both states.
            base.ChangeLanguage();

            normalButton_ResetAll.MyText   = Resources.EQView_ResetAll;
            label_Freq.Text               = Resources.EQView_Freq;
            label_Gain.Text               = Resources.EQView_Gain;
            label_QValue.Text             = Resources.EQView_QValue;

            checkedButton_ByPass0.UnCheckText = Resources.EQView_ByPass0_UnChecked;
            checkedButton_ByPass0.CheckText   = Resources.EQView_ByPass0_Checked;

            checkedButton_ByPass1.UnCheckText = Resources.EQView_ByPass1_UnChecked;
            checkedButton_ByPass1.CheckText   = Resources.EQView_ByPass1_Checked;

            checkedButton_ByPass2.UnCheckText = Resources.EQView_ByPass2_UnChecked;
            checkedButton_ByPass2.CheckText   = Resources.EQView_ByPass2_Checked;

            checkedButton_ByPass3.UnCheckText = Resources.EQView_ByPass3_UnChecked;
            checkedButton_ByPass3.CheckText   = Resources.EQView_ByPass3_Checked;

            checkedButton_ByPass4.UnCheckText = Resources.EQView_ByPass4_UnChecked;
            checkedButton_ByPass4.CheckText   = Resources.EQView_ByPass4_Checked;

            checkedButton_ByPassAll.UnCheckText = Resources.EQView_ByPassAll_UnChecked;
            checkedButton_ByPassAll.CheckText   = Resources.EQView_ByPassAll_Checked;

            normalButton_ResetAll.MyText       = Resources.EQView_ResetAll;

            Title                               = Resources.EQView_Text;
        }

        void peqDiagram_CurrentEQIndexChanged(object sender, EventArgs e)
        {
            for (var i = 0; i < _labelList.Count; i++)
            {
                // Records the centre before changing the width so the label grows or shrinks
                // around that point. For example, Left 107 with width 6 gives centre 110; at width
                // 40 the new Left is 110 − 20 = 90.
                int centerX = _labelList[i].Left + _labelList[i].Width / 2;
                // Only the band selected in the diagram gets the wide label; every other band
                // shrinks back to 6.
                if (i == peqDiagram.CurrentEqIndex)
                {
                    _labelList[i].Width = 40;
                }
                else
                {
                    _labelList[i].Width = 6;
                }
                _labelList[i].Location = new Point(centerX - _labelList[i].Width / 2, _labelList[i].Top);
            }
        }

        
        private void normalButton_ResetAll_Click(object sender, EventArgs e)
        {
            var msg = new ThemeForm.MsgForm(Resources.MainForm_ParamReset, DevManager.GlobalFont);
            // The reset only happens when the confirmation dialog returns OK; any other result
            // leaves the parameters untouched.
            if (msg.ShowDialog() == DialogResult.OK)
            {
                // Resets using the view's current In/Out type.
                ResetViewData(InOrOut);
            }
        }

        #region Dispose

        public override void ViewDispose()
        {
            // Runs the base view cleanup first, then disposes this control itself.
            base.ViewDispose();
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Only components created through the designer container are disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
