using System;
using System.Collections.Generic;
using System.Linq;
using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>
    /// The values all mixer views share. Full matrix numbering: inputs 0-15 analog, 16-31 Dante,
    /// 32/33 USB play, 34 TEL, 35 AFC, 36 ANS, 37 AEC, 38 AM; outputs 0-15 analog, 16-31 Dante,
    /// 32/33 USB record, 34 TEL. Crosspoints below 32 are the device's Mixer param, the AEC and ANS
    /// levels and bypasses its AEC/ANS params, the feeds of blocks 0 AFC, 1 ANS, 2 AEC, 3 AM and 4 the AEC's
    /// remote reference and the crosspoints of inputs 32-38 to outputs below 32 its AecAnsMixer params 0 and 1.
    /// What the device's topology has no param for (ducker, SPL, auto-mixer settings, USB and TEL outputs) is
    /// kept here for the session, one value per name, so that every view shows and locks on the same objects.
    /// </summary>
    public static class MixerStore
    {
        public const int InNum = 39, OutNum = 35, Play = 32, Rec = 32, Tel = 34, Afc = 35, Ans = 36, Aec = 37, Am = 38;

        private static readonly Dictionary<string, object> Own = new Dictionary<string, object>();

        public static Mixer Mixer => ViewDataService.GetParam<Mixer>(EViewType.Input, 0);
        public static AEC AecBlock => ViewDataService.GetParam<AEC>(EViewType.Input, 0);
        public static ANS AnsBlock => ViewDataService.GetParam<ANS>(EViewType.Input, 0);

        private static Mixer Routing(int index)
        {
            List<BaseParam> list = null;
            DevManager.CurrentVertex?.DspParamDic.TryGetValue("AecAnsMixer", out list);
            return list?.ElementAtOrDefault(index) as Mixer;
        }

        private static T Get<T>(string key, Func<T> make)
        {
            object value;
            if (!Own.TryGetValue(key, out value)) Own[key] = value = make();
            return (T)value;
        }

        public static NotifyValue<T> Value<T>(string key, T init = default(T))
        {
            return Get(key, () => new NotifyValue<T>(init));
        }

        public static NotifyValue<bool>[] Values(string key, int count)
        {
            return Enumerable.Range(0, count).Select(i => Value<bool>(key + i)).ToArray();
        }

        /// <summary>The bypasses of blocks 0 AFC, 1 ANS, 2 AEC, 3 AM (the device's where it has the block).</summary>
        public static NotifyValue<bool>[] Bypasses()
        {
            return new[] { Value<bool>("Bypass0"), AnsBlock?.Bypass ?? Value<bool>("Bypass1"), AecBlock?.Bypass ?? Value<bool>("Bypass2"), Value<bool>("Bypass3") };
        }

        /// <summary>The device mixer that holds the crosspoint (main for inputs below 32, else AecAnsMixer 1), null where none does; column is its input there.</summary>
        private static Mixer Holder(Mixer mixer, int input, int output, out int column)
        {
            column = input < 32 ? input : input - 32;
            return output >= 32 ? null : input < 32 ? mixer : Routing(1);
        }

        public static NotifyValue<bool> Cross(Mixer mixer, int input, int output)
        {
            int column;
            var holder = Holder(mixer, input, output, out column);
            return holder != null ? holder.MixerValues[output][column] : Value<bool>("Mix" + input + "." + output);
        }

        public static NotifyValue<short> Gain(Mixer mixer, int input, int output)
        {
            int column;
            var holder = Holder(mixer, input, output, out column);
            return holder != null ? holder.Gain[output][column]
                : Get("Gain" + input + "." + output, () => new NotifyValue<short> { min = -7200, max = 1200 });
        }

        /// <summary>Whether the input feeds block 0 AFC, 1 ANS, 2 AEC, 3 AM or 4 the AEC's remote reference.</summary>
        public static NotifyValue<bool>[] Feeds(int block, IEnumerable<int> inputs)
        {
            var feed = Routing(0);
            return inputs.Select(i => feed != null && i < 32 ? feed.MixerValues[block][i] : Value<bool>("Ext" + block + "." + i)).ToArray();
        }

        /// <summary>The device's channel name for analog channels it has, else a kept one.</summary>
        public static NotifyValue<string>[] Names(bool output, IEnumerable<int> channels)
        {
            return channels.Select(c => (c < 16 ? ViewDataService.GetChannelName(output ? EViewType.Output : EViewType.Input, c) : null)
                ?? Value((output ? "Out" : "In") + "Name" + c, c < 16 ? (c + 1).ToString() : c < 32 ? "D" + (c - 15)
                    : c == Tel ? Resources.TEL_Title : output ? Resources.RECTitle : Resources.PLAYTitle)).ToArray();
        }
    }
}
