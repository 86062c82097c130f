/*
 * Keeps the echo-cancellation view's local, remote, Dante and mixer buttons consistent with one
 * another. ChangeLanguage reloads the captions and rebuilds the AEC and ANS level lookups from
 * comma-separated resource strings. The PropertyChanged handlers form the interlock: when an input
 * goes to the remote path, or into an extension mixer that is itself sent to local, its local
 * button is disabled and its value is parked in _saveStatus or _saveDanteStatus. The parked value
 * is put back once the button is enabled again. Each handler finds its channel by looking up the
 * sender in the arrays of _localAecMixerData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Ixdenex.app.Properties;
using Ixdenex.bas.NetData;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    using Configuration = Ixdenex.bas.Configuration;

    /// <summary>
    /// 回声消除界面
    /// </summary>
    public partial class AecView : BaseView
    {
        /// <summary>
        /// 语言切换
        /// </summary>
        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            //Out通道
            label_Output.Text = Resources.Local_OUT_Text;
            checkedButton_AutoMixer.MyText = Resources.AECView_AutoMixer;
            checkedButton_TEL.MyText = Resources.TEL_Title;
            checkedButton_USB.MyText = Resources.RECTitle;
            checkedButton_SPL.MyText = Resources.AECView_SPL;
            checkedButton_Ducker.MyText = Resources.AECView_Ducker;
            //Aec级别
            lbl_Ans_level.Text = Resources.ANS_Level_Text;
            lbl_Aec_level.Text = Resources.AEC_Level_Text;
            //本地扩声信号
            label_Remote.Text = Resources.Remote_IN_Text;
            label_Local.Text = Resources.Local_IN_Text;
            //Dante本地扩声输入信号
            label_DanteInput.Text = Resources.Dante_IN_Text;
            //Dante本地输出信号
            label_DanteOutput.Text = Resources.Dante_OUT_Text;
            //Dante远端扩声输入信号
            label_DanteRInput.Text = Resources.Dante_Remote_IN_Text;
            //界面名称
            Title = Resources.AECView_Text;

            //AEC级别
            _levelDic.Clear();
            // Empty entries are dropped, and the i-th name is keyed by the i-th value of level, so
            // three names map to 160, 300 and 500.
            _levelName = Resources.InAECView_AECLevel.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            short[] level = new short[] { 160, 300, 500 };
            for (int i = 0; i < _levelName.Length; ++i)
            {
                _levelDic.Add(level[i], _levelName[i]);
            }
            // Only the display names of the existing drop-down pairs are renamed, in place, so
            // their values and the selection stay; item i takes name i, so the list needs at least
            // as many names as items.
            List<DorpDownPair<string, object>> levelSource = (List<DorpDownPair<string, object>>)comboBox_level.DataSource;
            for (int i = 0; i < levelSource.Count; ++i)
                levelSource[i].Name = _levelName[i];
            //ANS级别
            _levelNsDic.Clear();
            _levelNsName = Resources.InAECView_ANSLevel.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _levelNsName.Length; ++i)
            {
                // ANS levels are keyed in steps of 6: names 0, 1 and 2 get the keys 0, 6 and 12.
                _levelNsDic.Add(i * 6, _levelNsName[i]);
            }
            List<DorpDownPair<string, object>> levelNsSource = (List<DorpDownPair<string, object>>)comboBox_ns_level.DataSource;
            for (int i = 0; i < levelNsSource.Count; ++i)
                levelNsSource[i].Name = _levelNsName[i];

            // The box text is taken from the selected pair, so it is set again after the rename;
            // with no selection the text is left as it is.
            if(comboBox_ns_level.DorpDownSelectItem!=null)
            comboBox_ns_level.MyText = ((DorpDownPair<string, object>)comboBox_ns_level.DorpDownSelectItem).Name;
            if (comboBox_level.DorpDownSelectItem != null)
            comboBox_level.MyText = ((DorpDownPair<string, object>)comboBox_level.DorpDownSelectItem).Name;
            // Both level handlers are rerun with a null sender and args once the dictionaries are
            // rebuilt, so they must not rely on either argument.
            AECLevel_PropertyChanged(null, null);
            AECNsLevel_PropertyChanged(null, null);
        }

        /// <summary>
        /// 销毁View
        /// </summary>
        public override void ViewDispose()
        {
            base.ViewDispose();
            // The parameterless Dispose is the Component one, which calls the Dispose(bool)
            // override below with true, so components are released as well.
            base.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose; with disposing false, only the
            // base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Aec混音互锁处理
        /// </summary>
        private void InANCMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // SPL stays selectable when extension mixer 2 has at least one input routed and is not
            // bypassed, or when InAnCrouter is below 255; with no mixer data the button keeps its
            // state.
            if (_localAecMixerData != null)
                checkedButton_SPL.Enabled = (_localAecMixerData.ExtMixerValues[2].Any(d => d.Value) &&
                                            !_localAecMixerData.ExtBypass[2].Value)
                                            || _localAecMixerData.InAnCrouter.Value < 255;
            // A mixer change can lock or free channels, so the input interlock and the output
            // states are recomputed afterwards.
            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        /// <summary>
        /// SD混音互锁处理
        /// </summary>
        private void InDuckerMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same rule as SPL, using extension mixer 1 and InDuckerrouter.
            if (_localAecMixerData != null)
                checkedButton_Ducker.Enabled = (_localAecMixerData.ExtMixerValues[1].Any(d => d.Value) &&
                                               !_localAecMixerData.ExtBypass[1].Value)
                                               || _localAecMixerData.InDuckerrouter.Value < 255;
            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        /// <summary>
        /// AM混音互锁处理
        /// </summary>
        private void InAutoMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The auto mixer has no button of its own here; only the shared interlock is
            // recomputed.
            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        /// <summary>
        /// 设置输入互锁
        /// </summary>
        private void IsMyCheckButtonApEnable()
        {
            //本域扩声MIC与Local设置可选状态
            if (_localAecMixerData != null && (_localAecMixerData.DuckerMixerValues.Value || _localAecMixerData.SplMixerValues.Value ))
            {
                // Reached only while the ducker or SPL mixer is on, otherwise the analog buttons
                // are left untouched; a local button is locked when its channel goes to remote or,
                // on modules with an auto mixer and the ducker on, into the auto mixer.
                for (int i = 0; i < Configuration.BasicConfig.ModuleInfo.InChnnNum; i++)
                {
                    //获取原始状态
                    bool tempE = _checkedButtonList[i].Enabled;
                    //保存当前的按钮状态
                    bool normalMix = false;
                    bool remoteMix = _localAecMixerData.RemoteMixerValues[i].Value;
                    bool autoMixer = Configuration.BasicConfig.ModuleInfo.IsHaveAutoMixer  && _localAecMixerData.DuckerMixerValues.Value && _localAecMixerData.InAutoMixerValues[i].Value;
                    //AM、正常、远端扩声混音启动的时候各个按钮状态保存
                    if (normalMix || remoteMix || autoMixer)
                    {
                        _checkedButtonList[i].Enabled = false;
                        // The previous Enabled value separates transitions: the local value is
                        // saved and cleared only on the step from enabled to locked, so repeated
                        // calls never overwrite the saved value with the forced false.
                        if (tempE)
                        {
                            _saveStatus[i] = _localAecMixerData.LocalMixerValues[i].Value;
                            _localAecMixerData.LocalMixerValues[i].Value = false;
                        }
                    }
                    else
                    {
                        // Only on the step from locked to enabled is the saved value restored.
                        if (!tempE)
                        {
                            _localAecMixerData.LocalMixerValues[i].Value = _saveStatus[i];
                        }
                        _checkedButtonList[i].Enabled = true;
                    }
                }
            }
            //Dante本地扩声MIC与Local设置可选状态
            if (_localAecMixerData != null && (_localAecMixerData.DuckerMixerValues.Value || _localAecMixerData.SplMixerValues.Value))
            {
                // Dante inputs follow the same rules, using the Dante remote and auto-mixer
                // selections and _saveDanteStatus.
                for (int i = 0; i < Configuration.BasicConfig.ModuleInfo.InDigitChnNum; i++)
                {
                    //获取原始状态
                    bool tempE = _danteInBtnList[i].Enabled;
                    //保存当前的按钮状态
                    bool normalMix = false;
                    bool autoMixer = Configuration.BasicConfig.ModuleInfo.IsHaveAutoMixer && _localAecMixerData.DuckerMixerValues.Value &&
                                     _localAecMixerData.DanteInAutoMixerValues[i].Value;
                    bool remoteMix = _localAecMixerData.DanteRemoteMixerValues[i].Value;
                    //AM、正常、远端扩声混音启动的时候各个按钮状态保存
                    if (normalMix || remoteMix || autoMixer)
                    {
                        if (tempE)
                        {
                            _saveDanteStatus[i] = _localAecMixerData.DanteMixerValues[i].Value;
                            _localAecMixerData.DanteMixerValues[i].Value = false;
                        }
                        _danteInBtnList[i].Enabled = false;
                    }
                    else
                    {
                        if (!tempE)
                        {
                            _localAecMixerData.DanteMixerValues[i].Value = _saveDanteStatus[i];
                        }
                        _danteInBtnList[i].Enabled = true;
                    }
                }
            }
            else
            {
                // With neither ducker nor SPL on, every Dante input is freed, and any that were
                // locked get their saved value back.
                for (int i = 0; i < Configuration.BasicConfig.ModuleInfo.InDigitChnNum; i++)
                {
                    //保存当前的按钮状态
                    bool tempE = _danteInBtnList[i].Enabled;
                    if (!tempE)
                    {
                        _localAecMixerData.DanteMixerValues[i].Value = _saveDanteStatus[i];
                    }
                    _danteInBtnList[i].Enabled = true;
                }
            }
        }

        /// <summary>
        /// 远端扩声车Mic输入与Local输入互锁
        /// </summary>
        void LocalMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender's position picks the case: positions below the remote button count are
            // per-channel local inputs, and the positions after them are the extension mixers'
            // local entries.
            int i = Array.IndexOf(_localAecMixerData.LocalMixerValues, sender);
            if (i < _remoteCheckedList.Count)//本地输入
            {
                // A channel sent to local cannot also be sent to remote.
                _remoteCheckedList[i].Enabled = !(sender as NotifyValue<Boolean>).Value;
            }
            else
            {
                // k is the extension mixer index; with 8 remote buttons, entry 10 gives k = 2.
                int k = i - _remoteCheckedList.Count;
                bool aecMix = (sender as NotifyValue<Boolean>).Value;
                for (int j = 0; j < _localAecMixerData.ExtMixerValues[k].Length; j++)
                {
                    bool tempE = _checkedButtonList[j].Enabled;
                    // Each input routed into mixer k is forced off while that mixer is sent to
                    // local, and its value is saved first only if its button was still enabled.
                    if (_localAecMixerData.ExtMixerValues[k][j].Value && aecMix)
                    {
                        if (tempE)
                        {
                            _saveStatus[j] = _localAecMixerData.LocalMixerValues[j].Value;
                        }
                        _checkedButtonList[j].Value.Value = false;
                    }
                    if (aecMix && _localAecMixerData.ExtMixerValues[k][j].Value)
                    {
                        _checkedButtonList[j].Enabled = false;
                        _remoteCheckedList[j].Enabled = false;
                    }
                    else
                    {
                        // Otherwise the local button depends only on the remote selection, and the
                        // remote button only on the local value, which keeps the two exclusive.
                        _checkedButtonList[j].Enabled = !_localAecMixerData.RemoteMixerValues[j].Value;
                        _remoteCheckedList[j].Enabled = !(bool)_checkedButtonList[j].Value.Value;
                    }
                    // A button that was locked and is now free gets its saved value back.
                    if (_checkedButtonList[j].Enabled && !tempE)
                    {
                        _checkedButtonList[j].Value.Value = _saveStatus[j];
                    }
                }
            }
        }
        /// <summary>
        /// 远端扩声车MIC输入与Local输入互锁
        /// </summary>
        private void RemoteMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Channel i's local button is locked when the channel is sent to remote, or when it
            // feeds any of the three extension mixers whose local entry, stored after the
            // per-channel entries, is on; for example, channel 3 routed into mixer 1 stays locked
            // while LocalMixerValues[count + 1] is true, even with remote cleared.
            int i = Array.IndexOf(_localAecMixerData.RemoteMixerValues, sender);

            _checkedButtonList[i].Enabled = !((sender as NotifyValue<Boolean>).Value
                                             || (_localAecMixerData.ExtMixerValues[0][i].Value && _localAecMixerData.LocalMixerValues[_remoteCheckedList.Count].Value)
                                             || (_localAecMixerData.ExtMixerValues[1][i].Value && _localAecMixerData.LocalMixerValues[_remoteCheckedList.Count+1].Value)
                                             || (_localAecMixerData.ExtMixerValues[2][i].Value && _localAecMixerData.LocalMixerValues[_remoteCheckedList.Count+2].Value));
        }

        /// <summary>
        /// Dante本地输入互锁处理
        /// </summary>
        void DanteMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same layout as LocalMixerValues: positions below the Dante remote button count are
            // per-channel entries, and later positions are the extension mixers' Dante local
            // entries.
            int i = Array.IndexOf(_localAecMixerData.DanteMixerValues, sender);
            if (i < _danteRtmInBtnList.Count)
            {
                _danteRtmInBtnList[i].Enabled = !(sender as NotifyValue<bool>).Value;
            }
            else
            {
                int k = i - _danteRtmInBtnList.Count;
                bool aecMix = (sender as NotifyValue<Boolean>).Value;
                // The loop runs over mixer k's inputs, and j indexes _danteInBtnList and
                // _saveDanteStatus as well.
                for (int j = 0; j < _localAecMixerData.ExtMixerValues[k].Length; j++)
                {
                    bool tempE = _danteInBtnList[j].Enabled;
                    // The Dante input is forced off while it feeds a mixer sent to local, and its
                    // value is saved only if its button was still enabled.
                    if (_localAecMixerData.ExtMixerValues[k][j].Value && aecMix)
                    {
                        if (tempE)
                        {
                            _saveDanteStatus[j] = _localAecMixerData.DanteMixerValues[j].Value;
                        }
                        _danteInBtnList[j].Value.Value = false;
                    }
                    // Here the enabled state depends on the Dante remote selection for that
                    // input and on whether this extension mixer locks it.
                    _danteInBtnList[j].Enabled = !(_localAecMixerData.DanteRemoteMixerValues[j].Value
                                                   || (aecMix && _localAecMixerData.ExtMixerValues[k][j].Value));
                    // A Dante button that was locked and is now free gets its saved value back.
                    if (_danteInBtnList[j].Enabled && !tempE)
                    {
                        _danteInBtnList[j].Value.Value = _saveDanteStatus[j];
                    }
                }
            }
        }
    }
}
