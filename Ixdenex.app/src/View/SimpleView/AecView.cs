/*
 * Builds and keeps in step the checkbox buttons of a mixer view. Uiinit sets each button list's
 * text, size, images and two-column position from the module's channel counts, and UpdateUi
 * decides which buttons show. BindValue and UnBindValue attach and detach the same handlers on the
 * shared _localAecMixerData and must stay paired. The PropertyChanged handlers read that data
 * after one value changes and recompute which buttons are enabled. Some handlers also clear a
 * value, after setting IsSendToDevice on DevManager.CurrentVertex. Most handlers skip their work
 * when _localAecMixerData is null, but the two Ext handlers assume it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Drawing;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui.UserControls;
using Ixdenex.app.Service;
using Ixdenex.app.Properties;

namespace Ixdenex.app.View.SimpleView
{
    public partial class AecView : BaseView
    {
        #region 处理全局值

        /// <summary>
        /// Buttons go in two columns of eight: indices 0–7 at x=12 and 8–15 at x=60, with rows 31
        /// pixels apart starting at y=21. Each list uses wide 88-pixel buttons with the _L images
        /// when its channel count is 8 or less, and narrow 40-pixel buttons otherwise.
        /// </summary>
        private void Uiinit()
        {
            #region 

            // location_x1 is the left column's x, location_x the right column's (60), and
            // location_y the top row's y (21).
            const int location_x1 = 12;
            const int location_x = 59+1;

            const int location_y = 55 - 34;

            int curr_y = location_y;
            // With IsUnNormal, indices 8–15 take disText[4..11], so button 8 shows the text of
            // slot 4. Slots 4–7 then appear only in the second column, because UpdateUi hides
            // buttons 4–7. In this branch disText needs at least 12 entries.
            if (BasicConfig.ModuleInfo.IsUnNormal == true)
            {
                for (int indx = 0; indx < 16; indx++)
                {
                    if (indx >= 8)
                    {
                        _checkedOutButtonList[indx].MyText = disText[indx - 4];
                        _checkedButtonList[indx].MyText = disText[indx - 4];
                        _remoteCheckedList[indx].MyText = disText[indx - 4];
                    }
                    else
                    {
                        _checkedOutButtonList[indx].MyText = disText[indx];
                        _checkedButtonList[indx].MyText = disText[indx];
                        _remoteCheckedList[indx].MyText = disText[indx];
                    }
                }
            }
            else
            {
                // In this branch disText needs at least 16 entries, one per button.
                for (int indx = 0; indx < 16; indx++)
                {
                    _checkedOutButtonList[indx].MyText = disText[indx];
                    _checkedButtonList[indx].MyText = disText[indx];
                    _remoteCheckedList[indx].MyText = disText[indx];
                }
            }

            for (int indx = 0; indx < 16; indx++)
            {
                _checkedButtonList[indx].Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
                if (BasicConfig.ModuleConfig.ModuleInfo.InChnnNum <= 8)
                {
                    _checkedButtonList[indx].Size = new Size(88, 25);
                    _checkedButtonList[indx].CheckedBackPic = Resources.AFC_MIC5_L;
                    _checkedButtonList[indx].UnCheckedBackPic = Resources.AFC_UNSET4_L;
                    _checkedButtonList[indx].UnEnablePic = Resources.AFC_MIC3_L;
                }
                else
                {
                    _checkedButtonList[indx].Size = new Size(40, 25);
                    _checkedButtonList[indx].CheckedBackPic = Resources.AFC_MIC5;
                    _checkedButtonList[indx].UnCheckedBackPic = Resources.AFC_UNSET4;
                    _checkedButtonList[indx].UnEnablePic = Resources.AFC_MIC3;
                }
                if (indx < 8)
                {
                    _checkedButtonList[indx].Location = new Point(location_x1, curr_y);
                }
                else
                {
                    _checkedButtonList[indx].Location = new Point(location_x, curr_y);
                }
                // Trace: indices 0–7 sit at y = 21, 52, …, 238. After index 7, y resets to 21 for
                // the second column. After index 15 it ends at 269, which is where buttons 16 and
                // 18 are then placed.
                curr_y = indx == 7 ? location_y : curr_y + (36 - 5);
            }
            // Buttons 16 and 18 share (12, 269), and button 17 sits one row lower at 300. UpdateUi
            // always hides 16 and shows 17 and 18 only under their own module flags.
            _checkedButtonList[16].Location = new Point(location_x1, curr_y);
            _checkedButtonList[18].Location = new Point(location_x1, curr_y);
            _checkedButtonList[17].Location = new Point(location_x1, curr_y + (36 - 5));


            // Each following list restarts at y=21 and uses the same stepping. In a list longer
            // than 16, index 16 would land at x=60, y=269, continuing down the second column.
            curr_y = location_y;
            for (int indx = 0; indx < _remoteCheckedList.Count; indx++)
            {
                _remoteCheckedList[indx].Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
                if (BasicConfig.ModuleConfig.ModuleInfo.InChnnNum <= 8)
                {
                    _remoteCheckedList[indx].Size = new Size(88, 25);
                    _remoteCheckedList[indx].CheckedBackPic = Resources.AFC_IN5_L;
                    _remoteCheckedList[indx].UnCheckedBackPic = Resources.AFC_UNSET4_L;
                    _remoteCheckedList[indx].UnEnablePic = Resources.AFC_MIC3_L;
                }
                else
                {
                    _remoteCheckedList[indx].Size = new Size(40, 25);
                    _remoteCheckedList[indx].CheckedBackPic = Resources.AEC_IN;
                    _remoteCheckedList[indx].UnCheckedBackPic = Resources.AFC_UNSET4;
                    _remoteCheckedList[indx].UnEnablePic = Resources.AFC_MIC3;
                }
                
                if (indx < 8)
                {
                    _remoteCheckedList[indx].Location = new Point(location_x1, curr_y);
                }
                else
                {
                    _remoteCheckedList[indx].Location = new Point(location_x, curr_y);
                }
                curr_y = indx == 7 ? location_y : curr_y + (36-5);
            }

            curr_y = location_y;
            for (int indx = 0; indx < _checkedOutButtonList.Count; indx++)
            {
                _checkedOutButtonList[indx].Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
                if (BasicConfig.ModuleConfig.ModuleInfo.OutChnnNum <= 8)
                {
                    _checkedOutButtonList[indx].Size = new Size(88, 25);
                    _checkedOutButtonList[indx].CheckedBackPic = Resources.AFC_spk4_L;
                    _checkedOutButtonList[indx].UnCheckedBackPic = Resources.AFC_UNSET4_L;
                    _checkedOutButtonList[indx].UnEnablePic = Resources.AFC_MIC3_L;
                }
                else
                {
                    _checkedOutButtonList[indx].Size = new Size(40, 25);
                    _checkedOutButtonList[indx].CheckedBackPic = Resources.AFC_spk4;
                    _checkedOutButtonList[indx].UnCheckedBackPic = Resources.AFC_UNSET4;
                    _checkedOutButtonList[indx].UnEnablePic = Resources.AFC_MIC3;
                }
                
                if (indx < 8)
                {
                    _checkedOutButtonList[indx].Location = new Point(location_x1, curr_y);
                }
                else
                {
                    _checkedOutButtonList[indx].Location = new Point(location_x, curr_y);
                }
                curr_y = indx == 7 ? location_y : curr_y + (36 - 5);
            }

            curr_y = location_y;
            // The Dante lists are sized by the digital channel counts instead of InChnnNum or
            // OutChnnNum.
            for (int indx = 0; indx < _danteInBtnList.Count; indx++)
            {
                _danteInBtnList[indx].Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
                if (BasicConfig.ModuleConfig.ModuleInfo.InDigitChnNum <= 8)
                {
                    _danteInBtnList[indx].Size = new Size(88, 25);
                    _danteInBtnList[indx].CheckedBackPic = Resources.AFC_MIC5_L;
                    _danteInBtnList[indx].UnCheckedBackPic = Resources.AFC_UNSET4_L;
                    _danteInBtnList[indx].UnEnablePic = Resources.AFC_MIC3_L;
                }
                else
                {
                    _danteInBtnList[indx].Size = new Size(40, 25);
                    _danteInBtnList[indx].CheckedBackPic = Resources.AFC_MIC5;
                    _danteInBtnList[indx].UnCheckedBackPic = Resources.AFC_UNSET4;
                    _danteInBtnList[indx].UnEnablePic = Resources.AFC_MIC3;
                }
                
                if (indx < 8)
                {
                    _danteInBtnList[indx].Location = new Point(location_x1, curr_y);
                }
                else
                {
                    _danteInBtnList[indx].Location = new Point(location_x, curr_y);
                }
                curr_y = indx == 7 ? location_y : curr_y + (36 - 5);
            }

            curr_y = location_y;
            for (int indx = 0; indx < _danteOutBtnList.Count; indx++)
            {
                _danteOutBtnList[indx].Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
                if (BasicConfig.ModuleConfig.ModuleInfo.OutDigitChnNum <= 8)
                {
                    _danteOutBtnList[indx].Size = new Size(88, 25);
                    _danteOutBtnList[indx].CheckedBackPic = Resources.AFC_spk4_L;
                    _danteOutBtnList[indx].UnCheckedBackPic = Resources.AFC_UNSET4_L;
                    _danteOutBtnList[indx].UnEnablePic = Resources.AFC_MIC3_L;
                }
                else
                {
                    _danteOutBtnList[indx].Size = new Size(40, 25);
                    _danteOutBtnList[indx].CheckedBackPic = Resources.AFC_spk4;
                    _danteOutBtnList[indx].UnCheckedBackPic = Resources.AFC_UNSET4;
                    _danteOutBtnList[indx].UnEnablePic = Resources.AFC_MIC3;
                }
                
                if (indx < 8)
                {
                    _danteOutBtnList[indx].Location = new Point(location_x1, curr_y);
                }
                else
                {
                    _danteOutBtnList[indx].Location = new Point(location_x, curr_y);
                }
                curr_y = indx == 7 ? location_y : curr_y + (36 - 5);
            }

            curr_y = location_y;
            for (int indx = 0; indx < _danteRtmInBtnList.Count; indx++)
            {
                _danteRtmInBtnList[indx].Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
                if (BasicConfig.ModuleConfig.ModuleInfo.OutDigitChnNum <= 8)
                {
                    _danteRtmInBtnList[indx].Size = new Size(88, 25);
                    _danteRtmInBtnList[indx].CheckedBackPic = Resources.AFC_IN5_L;
                    _danteRtmInBtnList[indx].UnCheckedBackPic = Resources.AFC_UNSET4_L;
                    _danteRtmInBtnList[indx].UnEnablePic = Resources.AFC_MIC3_L;
                }
                else
                {
                    _danteRtmInBtnList[indx].Size = new Size(40, 25);
                    _danteRtmInBtnList[indx].CheckedBackPic = Resources.AEC_IN;
                    _danteRtmInBtnList[indx].UnCheckedBackPic = Resources.AFC_UNSET4;
                    _danteRtmInBtnList[indx].UnEnablePic = Resources.AFC_MIC3;
                }
                
                if (indx < 8)
                {
                    _danteRtmInBtnList[indx].Location = new Point(location_x1, curr_y);
                }
                else
                {
                    _danteRtmInBtnList[indx].Location = new Point(location_x, curr_y);
                }
                curr_y = indx == 7 ? location_y : curr_y + (36 - 5);
            }



            // USB and TEL go where the _danteRtmInBtnList loop left curr_y. That is 21 if the list
            // is empty or holds exactly eight buttons, and 269 if it holds sixteen; TEL sits 31
            // pixels lower.
            checkedButton_USB.Location = new Point(location_x1, curr_y);
            curr_y = curr_y + (36 - 5);
            checkedButton_TEL.Location = new Point(location_x1, curr_y);



            /////////////combobox/////////////
            uPanel1.Location = BasicConfig.ModuleConfig.ModuleInfo.InChnnNum<=8?new Point(117, 30):new Point(117, 30);
            // Both branches give the same point, so the panels sit at (117, 30) and (232, 30) for
            // any channel count.
            uPanel2.Location = BasicConfig.ModuleConfig.ModuleInfo.InChnnNum<=8?new Point(232, 30):new Point(232, 30);
            #endregion
        }

        /// <summary>
        /// DuckerMixerValues gets two handlers, and SplMixerValues and InAnCrouter share one. Each
        /// += here needs a matching -= in UnBindValue. Otherwise a handler keeps running after
        /// unbinding, or fires twice if BindValue runs again.
        /// </summary>
        private void BindValue()
        {

            if (_localAecMixerData != null)
            {
                _localAecMixerData.DuckerMixerValues.PropertyChanged += InDuckerMixerView_PropertyChanged;
                _localAecMixerData.DuckerMixerValues.PropertyChanged += InAutoMixerView_PropertyChanged;
                _localAecMixerData.SplMixerValues.PropertyChanged += InANCMixerView_PropertyChanged;
                _localAecMixerData.InAnCrouter.PropertyChanged += InANCMixerView_PropertyChanged;
                _localAecMixerData.InDuckerrouter.PropertyChanged += InDuckerMixerView_PropertyChanged;
                for (int i = 0; i < _localAecMixerData.InAutoMixerValues.Length; i++)
                {
                    _localAecMixerData.InAutoMixerValues[i].PropertyChanged += InAutoMixerView_PropertyChanged;
                }
            }

           
        }


        /// <summary>
        /// Mirrors BindValue line for line. Removing a delegate that was never added does nothing
        /// in .NET, so calling this before BindValue has no effect.
        /// </summary>
        private void UnBindValue()
        {
            if (_localAecMixerData != null)
            {
                _localAecMixerData.DuckerMixerValues.PropertyChanged -= InDuckerMixerView_PropertyChanged;
                _localAecMixerData.DuckerMixerValues.PropertyChanged -= InAutoMixerView_PropertyChanged;
                _localAecMixerData.SplMixerValues.PropertyChanged -= InANCMixerView_PropertyChanged;
                _localAecMixerData.InAnCrouter.PropertyChanged -= InANCMixerView_PropertyChanged;
                _localAecMixerData.InDuckerrouter.PropertyChanged -= InDuckerMixerView_PropertyChanged;
                    for (int i = 0; i < _localAecMixerData.InAutoMixerValues.Length; i++)
                    {
                        _localAecMixerData.InAutoMixerValues[i].PropertyChanged -= InAutoMixerView_PropertyChanged;
                    }
            }

            
        }
        void Dante_RemoteMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_localAecMixerData != null)
            {
                // sender must be an element of DanteRemoteMixerValues. Otherwise IndexOf returns
                // -1 and indexing the button list with it throws.
                int indx = Array.IndexOf(_localAecMixerData.DanteRemoteMixerValues, sender);
                // Example: remote false, this channel's Dante auto-mixer flag true and ducker true
                // gives false, so the button is disabled. Turning either mixer flag off enables it
                // again.
                _danteInBtnList[indx].Enabled = !(sender as NotifyValue<bool>).Value&&(!_localAecMixerData.DanteInAutoMixerValues[indx].Value || !_localAecMixerData.DuckerMixerValues.Value);
            }
        }

        private void AECNsLevel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_localAecMixerData != null)
            {
                // The first query only tests for a matching entry, so a level with no entry leaves
                // the current selection untouched. Each entry's Value must be a boxed short,
                // because unboxing any other type throws InvalidCastException.
                if ((from dpp in (List<DorpDownPair<string, object>>) comboBox_ns_level.DataSource
                     where (short) dpp.Value == _localAecMixerData.AecNsLevel.Value
                     select dpp).FirstOrDefault() != null)
                {
                    comboBox_ns_level.DorpDownSelectItem = (from item in ((List<DorpDownPair<string, object>>)comboBox_ns_level.DataSource)
                                                            where (short)item.Value == _localAecMixerData.AecNsLevel.Value
                                                            select item).FirstOrDefault();               
                }
            }
        }

        private void AECLevel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_localAecMixerData != null)
            {
                // Same lookup as AECNsLevel_PropertyChanged, run against comboBox_level and
                // AecLevel.
                if ((from dpp in (List<DorpDownPair<string, object>>)comboBox_level.DataSource
                     where (short)dpp.Value == _localAecMixerData.AecLevel.Value
                     select dpp).FirstOrDefault() != null)
                {
                    comboBox_level.DorpDownSelectItem = (from item in ((List<DorpDownPair<string, object>>)comboBox_level.DataSource)
                                                         where (short)item.Value == _localAecMixerData.AecLevel.Value
                                                         select item).FirstOrDefault();
                }
            }
        }

        void IsOutButtonEnabledd()
        {
            if (_localAecMixerData != null)
            {
                bool isDanteEnable = false;
                if (BasicConfig.ModuleInfo.InDigitChnNum > 0)//如果有选中的dante输入，则dante得输出可以选择
                {
                    // GetRange takes the first InDigitChnNum entries and throws if that count
                    // exceeds the array length.
                    isDanteEnable = _localAecMixerData.DanteMixerValues.ToList().GetRange(0,BasicConfig.ModuleInfo.InDigitChnNum).Exists(d => d.Value == true);
                }
                // Outputs unlock when any input is ticked. Example: InChnnNum 4 with
                // LocalMixerValues[2] true gives true, even when Dante, ducker and SPL are all
                // off.
                bool isEnable = _localAecMixerData.LocalMixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InChnnNum).Exists(d => d.Value == true) || isDanteEnable || _localAecMixerData.DuckerMixerValues.Value || _localAecMixerData.SplMixerValues.Value;  //输入是否有勾选
                for (int i = 0; i < _checkedOutButtonList.Count; i++)
                {
                    _checkedOutButtonList[i].Enabled = isEnable;
                }
                for (int i = 0; i < _danteOutBtnList.Count; i++)
                {
                    _danteOutBtnList[i].Enabled = isEnable;
                }
                // With no input ticked, IsSendToDevice is set on the current vertex before the
                // first OutChnnNum output values are cleared. ExtMixerBypass_PropertyChanged uses
                // the same order when it clears a value.
                if (isEnable == false)
                {
                    if (DevManager.CurrentVertex != null)
                    {
                        DevManager.CurrentVertex.IsSendToDevice = true;
                    }
                    for (int i = 0; i < BasicConfig.ModuleInfo.OutChnnNum; i++)
                    {
                        _checkedOutButtonList[i].Value.Value = false;
                    }
                }
                checkedButton_USB.Enabled = isEnable;
                checkedButton_TEL.Enabled = isEnable;
            }
            
        }

        private void localAECMixerData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs the input-side check before the output-side one.
            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        private AllMixerViewData GetAllMixDataView()
        {
           // Resolves "<this view's namespace>.AllMixerViewData" in the executing assembly.
           // throwOnError is false, so a missing type yields null instead of an exception. The
           // as-cast also yields null if the service returns some other type.
           Type type = Assembly.GetExecutingAssembly().GetType(GetType().Namespace + ".AllMixerViewData", false);
           return ViewDataService.GetViewData(type) as AllMixerViewData;
        }



        #endregion

        #region App 事件处理

        private void UpdateUi()
        {
            checkedButton_USB.Visible = BasicConfig.ModuleInfo.IsHaveUSB;
            checkedButton_TEL.Visible = BasicConfig.ModuleInfo.IsHaveTEL;
            _checkedButtonList[16].Visible = false;
            // Index 16 never shows, and 17 and 18 show only when the auto-mixer is absent.
            // Example: IsHaveDuck true and IsHaveAutoMixer false shows 17.
            _checkedButtonList[17].Visible = BasicConfig.ModuleInfo.IsHaveDuck && !BasicConfig.ModuleInfo.IsHaveAutoMixer;
            _checkedButtonList[18].Visible = BasicConfig.ModuleInfo.IsHaveSPL && !BasicConfig.ModuleInfo.IsHaveAutoMixer;
            // The loop is bounded by the remote list's count but also sets _checkedButtonList, so
            // both lists share one index per channel.
            for (int i = 0; i < _remoteCheckedList.Count; i++)
            {
                // A channel shows only if its index is below InChnnNum. With IsUnNormal, 4–7 are
                // hidden as well.
                _checkedButtonList[i].Visible = BasicConfig.ModuleInfo.InChnnNum > i;
                _remoteCheckedList[i].Visible = BasicConfig.ModuleInfo.InChnnNum > i;
                if (BasicConfig.ModuleInfo.IsUnNormal == true)
                {
                    // Example: InChnnNum 12 with IsUnNormal leaves buttons 0–3 and 8–11 visible.
                    _checkedButtonList[i].Visible = BasicConfig.ModuleInfo.InChnnNum > i && !(i >= 4 && i < 8);
                    _remoteCheckedList[i].Visible = BasicConfig.ModuleInfo.InChnnNum > i && !(i >= 4 && i < 8);
                }
            }
        }

        void ExtMixerBypass_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // _checkedButtonList holds the channel buttons first and the Ext buttons after them.
            // So Ext slot n is button offset+n, and its routing flag is
            // LocalMixerValues[offset+n].
            int offset = _remoteCheckedList.Count;
            int indx = Array.IndexOf(_localAecMixerData.ExtBypass, sender);
            if (indx >= 0)
            {
                // The Ext button is usable only if at least one channel feeds that Ext mix and the
                // mix is not bypassed.
                _checkedButtonList[offset + indx].Enabled = Array.Exists(_localAecMixerData.ExtMixerValues[indx], c => c.Value == true) && _localAecMixerData.ExtBypass[indx].Value == false;
                if (_localAecMixerData.ExtBypass[indx].Value == true)
                {
                    // Bypassing a routed Ext slot sets IsSendToDevice, then clears its routing
                    // flag.
                    if (_localAecMixerData.LocalMixerValues[offset + indx].Value == true)
                    {
                        if (DevManager.CurrentVertex != null)
                        {
                            DevManager.CurrentVertex.IsSendToDevice = true;
                        }
                        _localAecMixerData.LocalMixerValues[offset + indx].Value = false;
                    }
                    // After a bypass, a channel is enabled only if every Ext mix it feeds (slots
                    // 0–2) is bypassed and its remote button is unticked. This code expects at
                    // least three Ext slots.
                    for (int i = 0; i < offset; i++)
                    {
                        _checkedButtonList[i].Enabled =
                            (!_localAecMixerData.ExtMixerValues[0][i].Value || _localAecMixerData.ExtBypass[0].Value)
                            && (!_localAecMixerData.ExtMixerValues[1][i].Value || _localAecMixerData.ExtBypass[1].Value)
                            && (!_localAecMixerData.ExtMixerValues[2][i].Value || _localAecMixerData.ExtBypass[2].Value)
                            && !(bool)_remoteCheckedList[i].Value.Value;
                    }
                }
            }

            // This part runs even when the sender is not found in ExtBypass.
            bool isDanteEnable = false;
            if (BasicConfig.ModuleInfo.InDigitChnNum > 0)//如果有选中的dante输入，则dante得输出可以选择
            {
                isDanteEnable = _localAecMixerData.DanteInAutoMixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InDigitChnNum).Exists(d => d.Value == true);
            }
            // && binds tighter than ||, so any ticked auto-mixer input alone enables the button.
            // Ticked Dante inputs count only while ExtBypass[0] is false. Example: all
            // InAutoMixerValues false, one Dante input ticked and ExtBypass[0] true gives false.
            checkedButton_AutoMixer.Enabled = !_localAecMixerData.InAutoMixerValues.All(v => !v.Value) || isDanteEnable && !_localAecMixerData.ExtBypass[0].Value;
        }

        void ExtMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            int offset = _remoteCheckedList.Count;
            for (int i = 0; i < _localAecMixerData.ExtMixerValues.Length; i++)
            {
                // Every Ext group is searched for the sender, so a value object held in several
                // groups updates each of them.
                int indx = Array.IndexOf(_localAecMixerData.ExtMixerValues[i], sender);
                if (indx >= 0)
                {
                    _checkedButtonList[offset + i].Enabled = Array.Exists(_localAecMixerData.ExtMixerValues[i], c => c.Value == true) && _localAecMixerData.ExtBypass[i].Value == false;
                    // When Ext slot i is itself routed, a channel joining that Ext mix locks both
                    // its local and remote buttons. Otherwise local and remote are mutually
                    // exclusive: each is enabled only while the other is unticked.
                    if (_localAecMixerData.LocalMixerValues[offset + i].Value == true)
                    {
                        if (_localAecMixerData.ExtMixerValues[i][indx].Value == true)
                        {
                            _checkedButtonList[indx].Enabled = false;
                            _remoteCheckedList[indx].Enabled = false;
                        }
                        else
                        {
                            _checkedButtonList[indx].Enabled = !_localAecMixerData.RemoteMixerValues[indx].Value;
                            _remoteCheckedList[indx].Enabled = !(bool)_checkedButtonList[indx].Value.Value;
                        }
                    }
                    else
                    {
                        _checkedButtonList[indx].Enabled = !_localAecMixerData.RemoteMixerValues[indx].Value;
                        _remoteCheckedList[indx].Enabled = !(bool)_checkedButtonList[indx].Value.Value;
                    }
                }
            }
            bool isDanteEnable = false;
            if (BasicConfig.ModuleInfo.InDigitChnNum > 0)//如果有选中的dante输入，则dante得输出可以选择
            {
                isDanteEnable = _localAecMixerData.DanteInAutoMixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InDigitChnNum).Exists(d => d.Value == true);
            }
            // Uses the non-short-circuit |, so both sides are evaluated. Unlike the bypass
            // handler, this line does not consult ExtBypass[0].
            checkedButton_AutoMixer.Enabled = !_localAecMixerData.InAutoMixerValues.All(v => !v.Value) | isDanteEnable;
        }
       
        #endregion
    }
}
