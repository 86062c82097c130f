/*
 * Refreshes the input-mixer view from the module's capability flags and the current mixer data,
 * and keeps it in step with that data through PropertyChanged handlers. UpdateParam detaches
 * handlers, sets button visibility and values, re-runs each refresh handler once with null
 * arguments, lays the view out and reattaches handlers through BindValue. UnBindValue is its
 * counterpart and is also called from ViewDispose. ChangeLanguage reloads the captions and
 * rebuilds the level names from a comma-separated resource, then reselects the level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ixdenex.app.Properties;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.NetData;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    public partial class InAnsMixerView : BaseView
    {
        private void UpdateParam()
        {
            // Detaching first means handlers do not fire while values are reassigned below, and
            // repeated calls never leave a handler subscribed twice, since BindValue at the end
            // adds them again.
            UnBindValue();
            _checkedButtonUsb.Visible = BasicConfig.ModuleInfo.IsHaveUSB;
            _checkedButtonTel.Visible = BasicConfig.ModuleInfo.IsHaveTEL;
            _myCheckButtonAutoMixer.Visible = false;
            // The ducker and SPL buttons are shown only on modules without an auto mixer; the auto
            // mixer button itself is always hidden here.
            _myCheckButtonDucker.Visible = BasicConfig.ModuleInfo.IsHaveDuck && !BasicConfig.ModuleInfo.IsHaveAutoMixer;
            _myCheckButtonSpl.Visible = BasicConfig.ModuleInfo.IsHaveSPL && !BasicConfig.ModuleInfo.IsHaveAutoMixer;
            if (_ansMixerViewData != null)
            {
                for (var i = 0; i < _myCheckButtonList.Count; i++)
                {
                    // Values are copied only for visible channels, so MixerValues needs at least
                    // InChnnNum entries, not one per button.
                    _myCheckButtonList[i].Visible = i < BasicConfig.ModuleInfo.InChnnNum;
                    if (i < BasicConfig.ModuleInfo.InChnnNum)
                    {
                        _myCheckButtonList[i].Value = _ansMixerViewData.MixerValues[i];
                    }
                    if (BasicConfig.ModuleInfo.IsUnNormal)
                    {
                        // On this model kind, only channels 0 to 3 and 8 upward below InChnnNum
                        // are shown; 4 to 7 stay hidden even when they are below InChnnNum.
                        _myCheckButtonList[i].Visible = i < BasicConfig.ModuleInfo.InChnnNum && (i < 4 || (i < 8) == false);
                    }
                }
                for (var i = 0; i < _danteInBtnList.Count; i++)
                {
                    // The digital input and output buttons follow the same rule, using
                    // InDigitChnNum and OutDigitChnNum as their limits.
                    _danteInBtnList[i].Visible = i < BasicConfig.ModuleInfo.InDigitChnNum;
                    if (i < BasicConfig.ModuleInfo.InDigitChnNum)
                    {
                        _danteInBtnList[i].Value = _ansMixerViewData.DanteMixerValues[i];
                    }
                }
                for (var i = 0; i < _danteOutBtnList.Count; i++)
                {
                    _danteOutBtnList[i].Visible = i < BasicConfig.ModuleInfo.OutDigitChnNum;
                    if (i < BasicConfig.ModuleInfo.OutDigitChnNum)
                    {
                        _danteOutBtnList[i].Value = _ansMixerViewData.DanteOutMixerValues[i];
                    }
                }
                // Removing before adding keeps exactly one ANS level subscription however often
                // UpdateParam runs, because BindValue does not attach this handler. The direct
                // call afterwards syncs the combo selection at once.
                _ansMixerViewData.AnsLevel.PropertyChanged -= ANSLevel_PropertyChanged;
                // The auto mixer and ducker buttons are given the same DuckerMixerValues object.
                _myCheckButtonAutoMixer.Value = _ansMixerViewData.DuckerMixerValues;
                _myCheckButtonDucker.Value = _ansMixerViewData.DuckerMixerValues;
                _myCheckButtonSpl.Value = _ansMixerViewData.SplMixerValues;
                _comboBoxLevel.Value = _ansMixerViewData.AnsLevel;
                _ansMixerViewData.AnsLevel.PropertyChanged += ANSLevel_PropertyChanged;
                ANSLevel_PropertyChanged(null, null);
                for (var i = 0; i < _checkedOutButtonList.Count; i++)
                {
                    _checkedOutButtonList[i].Visible = i < BasicConfig.ModuleInfo.OutChnnNum;
                    // Unlike the input loop, this assignment runs for every button, so
                    // LocalOutMixerValues must have at least as many entries as
                    // _checkedOutButtonList.
                    _checkedOutButtonList[i].Value = _ansMixerViewData.LocalOutMixerValues[i];
                    if (BasicConfig.ModuleInfo.IsUnNormal)
                    {
                        // Same 0 to 3 and 8 upward rule as the inputs; for example OutChnnNum 6
                        // shows outputs 0 to 3 and hides 4 and 5.
                        _checkedOutButtonList[i].Visible = i < BasicConfig.ModuleInfo.OutChnnNum && (i < 4 || (i < 8) == false);
                    }
                }
            }
            if (_allMixerViewData != null)
            {
                _checkedButtonUsb.Value = _ansMixerViewData.UsbMixerValue;
                _checkedButtonTel.Value = _allMixerViewData.MixerValues[17][17];
            }
            
            IsOutButtonEnabledd();
            // Calling the handlers with null arguments refreshes the view from the current data
            // without waiting for a change event.
            InANCMixerView_PropertyChanged(null, null);
            InDuckerMixerView_PropertyChanged(null, null);
            InAutoMixerView_PropertyChanged(null, null);
            ansMixerView_PropertyChanged(null, null);
            AutoLayOut();
            BindValue();
        }

        private void ANSLevel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each item's Value is unboxed as short, so the data source must hold boxed shorts. If
            // no item matches the level, the current selection is left unchanged.
            if (_ansMixerViewData != null && ((List<DorpDownPair<string, object>>) _comboBoxLevel.DataSource).Find(d => (short)d.Value == _ansMixerViewData.AnsLevel.Value) != null)
            {
                _comboBoxLevel.DorpDownSelectItem =
                    ((List<DorpDownPair<string, object>>)_comboBoxLevel.DataSource).Find(
                        d => (short) d.Value == _ansMixerViewData.AnsLevel.Value);
            }
        }

        private void BindValue()
        {
            if (_ansMixerViewData != null)
            {
                _ansMixerViewData.DuckerMixerValues.PropertyChanged += DuckerMixerValues_PropertyChanged;
                // DuckerMixerValues notifies both the ducker and the auto mixer handlers, matching
                // the shared value set in UpdateParam.
                _ansMixerViewData.DuckerMixerValues.PropertyChanged += AutoMixerValues_PropertyChanged;
                _ansMixerViewData.SplMixerValues.PropertyChanged += SPLMixerValues_PropertyChanged;
                _ansMixerViewData.InAnCrouter.PropertyChanged += InANCMixerView_PropertyChanged;
                _ansMixerViewData.InDuckerrouter.PropertyChanged += InDuckerMixerView_PropertyChanged;
                _ansMixerViewData.ByPass.PropertyChanged += InAutoMixerView_PropertyChanged;
                // The loop bound comes from InAutoMixerValues alone, so the ANC and ducker arrays
                // must be at least that long.
                for (var i = 0; i < _ansMixerViewData.InAutoMixerValues.Length; i++)
                {
                    _ansMixerViewData.InAncMixerValues[i].PropertyChanged += InANCMixerView_PropertyChanged;
                    _ansMixerViewData.InDuckerMixerValues[i].PropertyChanged += InDuckerMixerView_PropertyChanged;
                    _ansMixerViewData.InAutoMixerValues[i].PropertyChanged += InAutoMixerView_PropertyChanged;
                }
                // InputChanName is indexed by button count here, while the tooltip handler loops
                // over InputChanName.Length and indexes the button list, so the two lengths must
                // agree.
                for (var i = 0; i < _myCheckButtonList.Count; i++)
                {
                    _ansMixerViewData.InputChanName[i].PropertyChanged += ansMixerView_PropertyChanged;
                }
            }
        }

        private void UnBindValue()
        {
            if (_ansMixerViewData != null)
            {
                _ansMixerViewData.DuckerMixerValues.PropertyChanged -= DuckerMixerValues_PropertyChanged;
                _ansMixerViewData.DuckerMixerValues.PropertyChanged -= AutoMixerValues_PropertyChanged;
                _ansMixerViewData.SplMixerValues.PropertyChanged -= SPLMixerValues_PropertyChanged;
                // Also detaches the ANS level handler, which is attached in UpdateParam rather
                // than in BindValue.
                _ansMixerViewData.AnsLevel.PropertyChanged -= ANSLevel_PropertyChanged;
                _ansMixerViewData.InAnCrouter.PropertyChanged -= InANCMixerView_PropertyChanged;
                _ansMixerViewData.InDuckerrouter.PropertyChanged -= InDuckerMixerView_PropertyChanged;
                _ansMixerViewData.ByPass.PropertyChanged -= InAutoMixerView_PropertyChanged;
                for (var i = 0; i < _ansMixerViewData.InAutoMixerValues.Length; i++)
                {
                    _ansMixerViewData.InAncMixerValues[i].PropertyChanged -= InANCMixerView_PropertyChanged;
                    _ansMixerViewData.InDuckerMixerValues[i].PropertyChanged -= InDuckerMixerView_PropertyChanged;
                    _ansMixerViewData.InAutoMixerValues[i].PropertyChanged -= InAutoMixerView_PropertyChanged;
                }
                for (var i = 0; i < _myCheckButtonList.Count; i++)
                {
                    _ansMixerViewData.InputChanName[i].PropertyChanged -= ansMixerView_PropertyChanged;
                }
            }
        }

        private void ansMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_ansMixerViewData != null)
            {
                for (var i = 0; i < _ansMixerViewData.InputChanName.Length; i++)
                {
                    // Each input button's tooltip is the alias caption followed by the channel's
                    // current name, so renaming a channel updates its tooltip.
                    _toolTip.SetToolTip(_myCheckButtonList[i],
                        Resources.InputChanAlias + _ansMixerViewData.InputChanName[i].Value);
                }
            }
        }

        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            _labelInput.Text = Resources.Local_IN_Text;
            _label1.Text = Resources.Local_OUT_Text;
            _myCheckButtonAutoMixer.MyText = Resources.AECView_AutoMixer;
            _checkedButtonTel.MyText = Resources.TEL_Title;
            _checkedButtonUsb.MyText = Resources.RECTitle;
            _myCheckButtonSpl.MyText = Resources.AECView_SPL;
            _myCheckButtonDucker.MyText = Resources.AECView_Ducker;
            _lblAnsLevel.Text = Resources.ANS_Level_Text;
            Title = Resources.InANSMixerView_Text;
            _labelDanteInput.Text = Resources.Dante_IN_Text;
            _labelDanteOutput.Text = Resources.Dante_OUT_Text;
            // Re-runs the tooltip refresh so tooltips pick up the new alias caption.
            ansMixerView_PropertyChanged(null, null);
            // Entry 0 of the split resource is skipped; for "a,b,c,d" the combo items are renamed
            // b, c, d, which needs at least one more entry than there are items.
            _levelName = Resources.InAECView_ANSLevel.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < ((List<DorpDownPair<string, object>>)_comboBoxLevel.DataSource).Count; i++)
            {
                ((List<DorpDownPair<string, object>>)_comboBoxLevel.DataSource)[i].Name = _levelName[i + 1];
            }
            _levelDic.Clear();
            for (var i = 1; i < _levelName.Length; i++)
            {
                // Keys step by 6 from 6, so the same example gives 6 to b, 12 to c and 18 to d.
                _levelDic.Add(i * 6, _levelName[i]);
            }
            // The combo text is copied from the selected item, because renaming items above does
            // not change what is already shown.
            if (((DorpDownPair<string, object>) _comboBoxLevel.DorpDownSelectItem) != null)
            {
                _comboBoxLevel.MyText = ((DorpDownPair<string, object>)_comboBoxLevel.DorpDownSelectItem).Name;
            };
        
            ANSLevel_PropertyChanged(null, null);
        }

        public override void ViewDispose()
        {
            base.ViewDispose();
            // Unbinding before Dispose stops the data objects from holding and calling this view's
            // handlers once the control is gone.
            UnBindValue();
            Dispose();
        }
    }
}
