/*
 * Keeps an input view's per-channel mixer selections consistent with the ducker, ANC (SPL) and
 * auto-mixer assignments held in _ansMixerViewData. Handlers for the per-channel assignment lists
 * first recompute the view's Is...Enable flags. They then call the matching master-flag handler
 * with null arguments, since none of these handlers read sender or e. That handler forces the
 * affected MixerValues entries off, or on for the auto mixer, and then refreshes the buttons. When
 * a channel's button is disabled, its mixer value is stashed, and the stash is put back when the
 * button is enabled again; the button's Enabled state records whether a stash is held.
 */
using System.Windows.Forms;

using Ixdenex.bas;
using Ixdenex.bas.NetData;
using Ixdenex.bas.Configuration;

using Ixdenex.gui;
using Ixdenex.gui.UserControls;

using System.ComponentModel;

using System.Linq;

namespace Ixdenex.app.View.SimpleView
{
    public partial class InAnsMixerView : BaseView
    {
        void DuckerMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs only while the master ducker flag is set; the button refresh at the end runs
            // either way.
            if (_ansMixerViewData != null && _ansMixerViewData.DuckerMixerValues.Value)
            {
                for (var i = 0; i < BasicConfig.ModuleInfo.InChnnNum; i++)
                {
                    if (_ansMixerViewData.InDuckerMixerValues[i].Value)
                    {
                        _ansMixerViewData.MixerValues[i].Value = false;
                    }
                }
                // Only router values below 255 name a channel to clear, so a value of 255 or more
                // leaves MixerValues untouched.
                var index = _ansMixerViewData.InDuckerrouter.Value;
                if (index < 255)
                {
                    _ansMixerViewData.MixerValues[index].Value = false;
                }
            }

            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        void SPLMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_ansMixerViewData != null && _ansMixerViewData.SplMixerValues.Value)
            {
                for (var i = 0; i < BasicConfig.ModuleInfo.InChnnNum; i++)
                {//通道静音---->通道Ducker状态和通道ANC静音
                    if (_ansMixerViewData.InAncMixerValues[i].Value)
                    {
                        _ansMixerViewData.MixerValues[i].Value = false;
                    }
                }

                // Uses the same below-255 rule as the ducker router, here with the ANC router.
                var index = _ansMixerViewData.InAnCrouter.Value;
                if (index < 255)
                {
                    _ansMixerViewData.MixerValues[index].Value = false;
                }
            }

            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        void AutoMixerValues_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The auto-mixer entries are applied only when the module has an auto mixer and the
            // ducker flag, not a separate auto-mixer flag, is set. Unlike the other two handlers,
            // this one turns the channel's mixer value on.
            if (_ansMixerViewData != null && BasicConfig.ModuleInfo.IsHaveAutoMixer && _ansMixerViewData.DuckerMixerValues.Value)
            {
                for (var i = 0; i < BasicConfig.ModuleInfo.InChnnNum; i++)
                {
                    if (_ansMixerViewData.InAutoMixerValues[i].Value)
                    {
                        _ansMixerViewData.MixerValues[i].Value = true;
                    }
                }
            }

            IsMyCheckButtonApEnable();
            IsOutButtonEnabledd();
        }

        /// <summary>
        /// Runs two identical passes, one over the analog inputs (InChnnNum) and one over the
        /// digital inputs (InDigitChnNum), each with its own button list and stash array.
        /// </summary>
        private void IsMyCheckButtonApEnable()
        {
            if (_ansMixerViewData != null && (_ansMixerViewData.DuckerMixerValues.Value || _ansMixerViewData.SplMixerValues.Value))
            {
                for (var i = 0; i < BasicConfig.ModuleInfo.InChnnNum; i++)
                {
                    var enabled = _myCheckButtonList[i].Enabled;
                    var isDucker = _ansMixerViewData.DuckerMixerValues.Value && _ansMixerViewData.InDuckerMixerValues[i].Value;
                    var isAnc = _ansMixerViewData.SplMixerValues.Value && _ansMixerViewData.InAncMixerValues[i].Value;
                    var isAm = BasicConfig.ModuleInfo.IsHaveAutoMixer && _ansMixerViewData.DuckerMixerValues.Value && _ansMixerViewData.InAutoMixerValues[i].Value;
                    // A channel counts as claimed if it is assigned to the ducker or the auto
                    // mixer while the ducker flag is set, or to ANC while the SPL flag is set.
                    if (isDucker || isAnc || isAm)
                    {
                        // The value is stashed only on the enabled-to-disabled change, so repeated
                        // calls don't overwrite the stash with the forced false. For example,
                        // channel 3 is on and then gets ducked: true is stashed, the value is set
                        // false and the button is disabled. A later call sees the button disabled
                        // and stashes nothing.
                        if (enabled)
                        {
                            _saveStatus[i] = _ansMixerViewData.MixerValues[i].Value;
                            _ansMixerViewData.MixerValues[i].Value = false;
                        }
                        _myCheckButtonList[i].Enabled = false;
                    }
                    else
                    {
                        // A disabled button means a stash is held. Continuing the example, when
                        // the claim ends the value goes back to true and the button is enabled
                        // again, so the restore happens only once.
                        if (!enabled)
                            _ansMixerViewData.MixerValues[i].Value = _saveStatus[i];
                        _myCheckButtonList[i].Enabled = true;
                    }
                }
            }
            else
            {
                // With both master flags off, no channel is claimed, so every disabled button gets
                // its stashed value back and is enabled.
                for (var i = 0; i < BasicConfig.ModuleInfo.InChnnNum; i++)
                {
                    var enabled = _myCheckButtonList[i].Enabled;
                    if (!enabled)
                        _ansMixerViewData.MixerValues[i].Value = _saveStatus[i];
                    _myCheckButtonList[i].Enabled = true;
                }

            }

            if (_ansMixerViewData != null && (_ansMixerViewData.DuckerMixerValues.Value || _ansMixerViewData.SplMixerValues.Value))
            {
                for (var i = 0; i < BasicConfig.ModuleInfo.InDigitChnNum; i++)
                {
                    // Digital channel i reads the same index i of the ducker and ANC lists as
                    // analog channel i. Only the auto-mixer check uses a Dante-specific list.
                    var enabled = _danteInBtnList[i].Enabled;
                    var isDucker = _ansMixerViewData.DuckerMixerValues.Value && _ansMixerViewData.InDuckerMixerValues[i].Value;
                    var isAnc = _ansMixerViewData.SplMixerValues.Value && _ansMixerViewData.InAncMixerValues[i].Value;
                    var isAm = BasicConfig.ModuleInfo.IsHaveAutoMixer && _ansMixerViewData.DuckerMixerValues.Value && _ansMixerViewData.DanteInAutoMixerValues[i].Value;
                    if (isDucker || isAnc || isAm)
                    {
                        if (enabled)
                        {
                            _saveDanteStatus[i] = _ansMixerViewData.DanteMixerValues[i].Value;
                            _ansMixerViewData.DanteMixerValues[i].Value = false;
                        }
                        _danteInBtnList[i].Enabled = false;
                    }
                    else
                    {
                        if (!enabled)
                            _ansMixerViewData.DanteMixerValues[i].Value = _saveDanteStatus[i];
                        _danteInBtnList[i].Enabled = true;
                    }
                }
            }
            else
            {
                for (var i = 0; i < BasicConfig.ModuleInfo.InDigitChnNum; i++)
                {
                    var enabled = _danteInBtnList[i].Enabled;
                    if (!enabled)
                        _ansMixerViewData.DanteMixerValues[i].Value = _saveDanteStatus[i];
                    _danteInBtnList[i].Enabled = true;
                }
            }
        }

        void InANCMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_ansMixerViewData == null || _ansMixerViewData == null) return;
            // ANC counts as in use if any channel is assigned to it or the ANC router names a
            // channel below 255.
            IsAncEnable = !_ansMixerViewData.InAncMixerValues.All(v => !v.Value) || _ansMixerViewData.InAnCrouter.Value < 255;

            SPLMixerValues_PropertyChanged(null, null);
        }

        void InDuckerMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_ansMixerViewData == null || _ansMixerViewData == null) return;
            // Uses the same rule as the ANC flag, applied to the ducker assignments and router.
            IsDuckerEnable = !_ansMixerViewData.InDuckerMixerValues.All(v => !v.Value) || _ansMixerViewData.InDuckerrouter.Value < 255;

            DuckerMixerValues_PropertyChanged(null, null);
        }

        void InAutoMixerView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_ansMixerViewData == null) return;

            var hasAutoMixerDanteIn = false;
            var isByPass = false;
            // With no digital inputs, both Dante flags stay false, so only an analog assignment
            // can set IsAutoMixerEnable.
            if (BasicConfig.ModuleInfo.InDigitChnNum > 0)
            {
                // Only the first InDigitChnNum Dante entries are inspected; the list may hold
                // more.
                isByPass = _ansMixerViewData.DanteInAutoMixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InDigitChnNum).All(v => !v.Value);
                hasAutoMixerDanteIn = _ansMixerViewData.DanteInAutoMixerValues.ToList().GetRange(0, BasicConfig.ModuleInfo.InDigitChnNum).Exists(d => d.Value);
            }

            // Dante auto-mixer assignments count only while ByPass is off.
            IsAutoMixerEnable = !_ansMixerViewData.InAutoMixerValues.All(v => !v.Value) || (hasAutoMixerDanteIn && !_ansMixerViewData.ByPass.Value);

            // && binds tighter than ||, so the ducker flag is cleared when ByPass is set, or when
            // no analog or Dante channel has an auto-mixer assignment. With no digital inputs,
            // isByPass stays false, so only ByPass can clear it.
            if (_ansMixerViewData.InAutoMixerValues.All(v => !v.Value) && isByPass || _ansMixerViewData.ByPass.Value)
            {
                _ansMixerViewData.DuckerMixerValues.Value = false;
            }

            // Runs after the possible clearing of the ducker flag, so the handler sees its final
            // value.
            AutoMixerValues_PropertyChanged(null, null);
        }
    }
}
