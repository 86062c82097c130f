/*
 * Rebuilds a device topology from XML text into a Topo_S.topomatStruct_t. AnalysisXmlString reads
 * the counts on the root topo element to create a new topoGraph_t, then walks every proc element
 * beneath every control element and fills the vertex slot whose position equals that proc's id.
 * For each proc, the type attribute selects a struct from Topo_S. That struct's fields are read
 * from the proc's property child, and DataPack.ToBytes of the struct becomes the vertex's
 * ProcrAttr. Nothing is caught, so the first bad element or value throws, and vertices filled
 * before it stay written.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;

using System.Management;
using static Ixdenex.bas.Core.ParmControl;

namespace Ixdenex.bas.Core
{
    public partial class Protocal
    {
        /// <summary>
        /// topoSt is passed by ref, so replacing TopoFileData and writing its vertices reach the
        /// caller's variable even if the struct is a value type. The graph is replaced, not merged:
        /// any vertex that no proc id names keeps whatever the new topoGraph_t holds.
        /// </summary>
        public static void AnalysisXmlString(ref Topo_S.topomatStruct_t topoSt, string xmlstring)
        {
            // Trim drops surrounding whitespace, because XDocument.Parse rejects text that has
            // whitespace before an XML declaration. Invalid XML throws XmlException here, before
            // topoSt is touched.
            XDocument xmldoc = XDocument.Parse(xmlstring.Trim());
            // All five root attributes are required. A missing one makes Attribute return null, so
            // reading Value throws. Convert throws FormatException or OverflowException on text
            // that is not a number in range. key must fit an unsigned 32-bit value; the other four
            // are signed 32-bit.
            uint key = Convert.ToUInt32(xmldoc.Element("topo").Attribute("key").Value);
            int dsp = Convert.ToInt32(xmldoc.Element("topo").Attribute("dsp").Value);
            int dev = Convert.ToInt32(xmldoc.Element("topo").Attribute("dev").Value);
            int elem = Convert.ToInt32(xmldoc.Element("topo").Attribute("elem").Value);
            int proc = Convert.ToInt32(xmldoc.Element("topo").Attribute("proc").Value);
            // The constructor takes its arguments as key, elem, dsp, proc, dev, which is not the
            // order they are read above. Every proc id below indexes the VertexArray of this new
            // graph.
            topoSt.TopoFileData = new Topo_S.topoGraph_t(key, elem, dsp, proc, dev);

            // The chained Elements calls flatten all proc elements of all control elements into
            // one sequence in document order. Proc elements placed directly under topo, or nested
            // deeper, are not visited.
            var proclist = xmldoc.Elements("topo").Elements("control").Elements("proc");
            foreach (var procer in proclist)
            {
                // type is kept as a plain int because it is cast twice: to tagProcerType for PType
                // and to ParmControl.tagProcerType for the switch below.
                int type = Convert.ToInt32(procer.Attribute("type").Value);
                int index = Convert.ToInt32(procer.Attribute("id").Value);
                // The proc id doubles as the array slot, so a negative or too-large id throws
                // IndexOutOfRangeException. If two procs share an id, both write the same slot and
                // the later one wins field by field.
                topoSt.TopoFileData.VertexArray[index].PIndex = (UInt16)index;
                topoSt.TopoFileData.VertexArray[index].PType = (tagProcerType)(type);
                // The pos attribute fills PNum, while Position is set to zero for every parsed
                // vertex.
                topoSt.TopoFileData.VertexArray[index].PNum = Convert.ToUInt32(procer.Attribute("pos").Value);
                topoSt.TopoFileData.VertexArray[index].Position = 0;
                // CIndex comes from the enclosing control element's id, so the control grouping in
                // the XML decides which control each vertex belongs to.
                topoSt.TopoFileData.VertexArray[index].CIndex = Convert.ToUInt32(procer.Parent.Attribute("id").Value);
                // A new zero-filled 256-byte buffer is created before the copy, so bytes after the
                // copied text stay zero. For example, input text "1,2" occupies three bytes and
                // the other 253 remain zero.
                topoSt.TopoFileData.VertexArray[index].InputChannel = new byte[256];
                if (procer.Attribute("input").Value != null)
                {
                    // The channel text is encoded with the platform default code page. Text that
                    // encodes to more than 256 bytes makes Array.Copy throw ArgumentException,
                    // because the buffer is fixed at 256. An empty attribute skips the copy and
                    // leaves the buffer all zeros.
                    byte[] bt = System.Text.Encoding.Default.GetBytes(procer.Attribute("input").Value);
                    if (bt.Length != 0)
                    {
                        Array.Copy(bt, topoSt.TopoFileData.VertexArray[index].InputChannel, bt.Length);
                    }

                }
                // The output channel follows the same rule as the input: a fresh 256-byte zero
                // buffer with the encoded text copied to its start.
                topoSt.TopoFileData.VertexArray[index].OutChannel = new byte[256];
                if (procer.Attribute("output").Value != null)
                {
                    byte[] bt = System.Text.Encoding.Default.GetBytes(procer.Attribute("output").Value);
                    if(bt.Length != 0)
                    {
                        Array.Copy(bt, topoSt.TopoFileData.VertexArray[index].OutChannel, bt.Length);
                    }

                }
                // channel must fit a byte (0 to 255) and dsp must fit an unsigned 32-bit value, or
                // Convert throws OverflowException.
                topoSt.TopoFileData.VertexArray[index].PhyChann = Convert.ToByte(procer.Attribute("channel").Value);
                topoSt.TopoFileData.VertexArray[index].DspIndex = Convert.ToUInt32(procer.Attribute("dsp").Value);
                
                // Each case builds its struct with the (0) constructor, overwrites the fields
                // named in the property child, and stores DataPack.ToBytes of the finished struct
                // in ProcrAttr. Element lookups are case-sensitive, so the XML must use each tag
                // exactly as spelled in its case. A missing child makes Element return null, and
                // the Value read then throws.
                switch ((ParmControl.tagProcerType)(type))
                {
                    case ParmControl.tagProcerType.emInputCtrl:
                        // The input control reads flat settings from property, then descends into
                        // IHWAttr, whose MicAttr and LineAttr children each hold their own fields.
                        Topo_S.InputCtrl_t incrt = new Topo_S.InputCtrl_t(0);
                        incrt.InputIndex = Convert.ToByte(procer.Element("property").Element("InputIndex").Value);
                        incrt.Mute = Convert.ToByte(procer.Element("property").Element("Mute").Value);
                        incrt.IType = Convert.ToByte(procer.Element("property").Element("IType").Value);
                        incrt.Inverted = Convert.ToByte(procer.Element("property").Element("Inverted").Value);
                        incrt.ChanGain = Convert.ToInt32(procer.Element("property").Element("ChanGain").Value);
                        // The alias is encoded with the default code page, and at most 16 bytes
                        // are copied into InputAlias. A 20-byte name keeps its first 16 bytes. A
                        // 5-byte name fills the first five slots and leaves the rest as the
                        // constructor set them.
                        byte[] bt = System.Text.Encoding.Default.GetBytes(procer.Element("property").Element("name").Value);
                        int name = bt.Length > 16 ? 16 : bt.Length;
                        Array.Copy(bt, incrt.InputAlias, name);
                        incrt.MeterProc = Convert.ToInt32(procer.Element("property").Element("MeterProc").Value);
                        incrt.MeterPin = Convert.ToInt32(procer.Element("property").Element("MeterPin").Value);
                        incrt.IHWAttr.MicAttr.Gain = Convert.ToInt32(procer.Element("property").Element("IHWAttr").Element("MicAttr").Element("Gain").Value);
                        incrt.IHWAttr.MicAttr.Phant = Convert.ToByte(procer.Element("property").Element("IHWAttr").Element("MicAttr").Element("Phant").Value);
                        // Sensitivity is parsed as a signed byte, so its text must lie between
                        // -128 and 127.
                        incrt.IHWAttr.LineAttr.Sensitivity = Convert.ToSByte(procer.Element("property").Element("IHWAttr").Element("LineAttr").Element("Sensitivity").Value);
                        incrt.IHWAttr.LineAttr.Trim = Convert.ToInt32(procer.Element("property").Element("IHWAttr").Element("LineAttr").Element("Trim").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(incrt);
                        break;
                    case ParmControl.tagProcerType.emSingalGen:
                        // The frequency and level are read from a child tagged SingalGenAttr,
                        // spelled that way, while the struct field is SignalGenAttr.
                        Topo_S.SignalGen_t signalGen = new Topo_S.SignalGen_t(0);
                        signalGen.Avail = Convert.ToByte(procer.Element("property").Element("Avail").Value);
                        signalGen.SignalGenType = Convert.ToByte(procer.Element("property").Element("SignalGenType").Value);
                        signalGen.SignalGenAttr.Freq = Convert.ToUInt16(procer.Element("property").Element("SingalGenAttr").Element("Freq").Value);
                        signalGen.SignalGenAttr.Level = Convert.ToInt32(procer.Element("property").Element("SingalGenAttr").Element("Level").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(signalGen);
                        break;
                    case ParmControl.tagProcerType.emRouter:
                        Topo_S.Router_t router1 = new Topo_S.Router_t(0);
                        // The Input text is a comma-separated list of byte values written into
                        // InputIndex from slot 0, so "3,1,2" sets slots 0 to 2. Every piece must
                        // parse. An empty element or a trailing comma yields an empty piece, and
                        // Convert.ToByte throws FormatException on it. More pieces than InputIndex
                        // holds throws IndexOutOfRangeException.
                        string[] inp = procer.Element("property").Element("Input").Value.Split(',');
                        for(int i=0;i< inp.Length;i++)
                        {
                            router1.InputIndex[i] = Convert.ToByte(inp[i]);
                        }
                        // InputNum and OutputNum are read on their own and are not compared with
                        // the number of indexes parsed above.
                        router1.InputNum = Convert.ToUInt16(procer.Element("property").Element("InputNum").Value);
                        router1.OutputNum = Convert.ToUInt16(procer.Element("property").Element("OutputNum").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(router1);
                        break;
                    
                    case ParmControl.tagProcerType.emMeter:
                        // The meter's scalar settings come first. The ThresHold tag fills
                        // Threshold, and the tags for Threshold and the other scalars must all be
                        // present before the PTZ entries are read.
                        Topo_S.Meter_t meter_t = new Topo_S.Meter_t(0);
                        meter_t.InputNum = Convert.ToByte(procer.Element("property").Element("InputNum").Value);
                        meter_t.InfiniteHold = Convert.ToByte(procer.Element("property").Element("InfiniteHold").Value);
                        meter_t.HoldEnable = Convert.ToByte(procer.Element("property").Element("HoldEnable").Value);
                        meter_t.AutoTrace = Convert.ToByte(procer.Element("property").Element("AutoTrace").Value);
                        meter_t.HoldTime = Convert.ToInt32(procer.Element("property").Element("HoldTime").Value);
                        meter_t.MeterType = Convert.ToByte(procer.Element("property").Element("MeterType").Value);
                        meter_t.Threshold = Convert.ToInt16(procer.Element("property").Element("ThresHold").Value);
                        meter_t.HoldTime = Convert.ToInt32(procer.Element("property").Element("HoldTime").Value);
                        meter_t.DefaultChn = Convert.ToByte(procer.Element("property").Element("DefaultChn").Value);

                        int j = 0;
                        // Each PtzCtrlInfo child fills the next entry of the PtzCtrlInfo array in
                        // document order, with j counting from zero. More children than the array
                        // holds throws IndexOutOfRangeException. With no children, the array keeps
                        // its constructed values.
                        foreach (var item in procer.Element("property").Elements("PtzCtrlInfo"))
                        {
                            // The Band field is read from a child tagged Bind.
                            meter_t.PtzCtrlInfo[j].Band = Convert.ToByte(item.Element("Bind").Value);
                            meter_t.PtzCtrlInfo[j].MeterChn = Convert.ToUInt16(item.Element("MeterChn").Value);
                            meter_t.PtzCtrlInfo[j].Priority = Convert.ToByte(item.Element("Priority").Value);
                            meter_t.PtzCtrlInfo[j].PtzAddr = Convert.ToByte(item.Element("PtzAddr").Value);
                            meter_t.PtzCtrlInfo[j].PtzPreset = Convert.ToByte(item.Element("PtzPreset").Value);
                            meter_t.PtzCtrlInfo[j].PtzProtocol = Convert.ToByte(item.Element("PtzProtocol").Value);
                            meter_t.PtzCtrlInfo[j].SerialNum = Convert.ToByte(item.Element("SerialNum").Value);

                            j++;
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(meter_t);

                        break;
                    case ParmControl.tagProcerType.emExpand:
                        // The expander's tags drop the E prefix of its struct fields: Attack,
                        // Decay, Ratio and ThresHold fill EAttack, EDecay, ERatio and EThresHold.
                        Topo_S.Expander_t expander = new Topo_S.Expander_t(0);
                        expander.ByPass = Convert.ToByte(procer.Element("property").Element("ByPass").Value);
                        expander.EAttack = Convert.ToUInt16(procer.Element("property").Element("Attack").Value);
                        expander.EDecay = Convert.ToUInt16(procer.Element("property").Element("Decay").Value);
                        expander.ERatio = Convert.ToInt32(procer.Element("property").Element("Ratio").Value);
                        expander.EThresHold = Convert.ToInt32(procer.Element("property").Element("ThresHold").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(expander);
                        break;
                    case ParmControl.tagProcerType.emLimiter:
                        // The limiter and the compressor read tags that match their prefixed field
                        // names exactly, such as LAttack and CAttack. Attack and decay must fit an
                        // unsigned 16-bit value.
                        Topo_S.Limiter_t llimter = new Topo_S.Limiter_t(0);
                        llimter.ByPass = Convert.ToByte(procer.Element("property").Element("ByPass").Value);
                        llimter.LAttack = Convert.ToUInt16(procer.Element("property").Element("LAttack").Value);
                        llimter.LDecay = Convert.ToUInt16(procer.Element("property").Element("LDecay").Value);
                        llimter.LGain = Convert.ToInt32(procer.Element("property").Element("LGain").Value);
                        llimter.LThresHold = Convert.ToInt32(procer.Element("property").Element("LThresHold").Value);
                        llimter.LRatio = Convert.ToInt32(procer.Element("property").Element("LRatio").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(llimter);
                        break;
                    case ParmControl.tagProcerType.emCompressor:
                        Topo_S.Compressor_t compressor = new Topo_S.Compressor_t(0);
                        compressor.ByPass = Convert.ToByte(procer.Element("property").Element("ByPass").Value);
                        compressor.CAttack = Convert.ToUInt16(procer.Element("property").Element("CAttack").Value);
                        compressor.CDecay = Convert.ToUInt16(procer.Element("property").Element("CDecay").Value);
                        compressor.CGain = Convert.ToInt32(procer.Element("property").Element("CGain").Value);
                        compressor.CThresHold = Convert.ToInt32(procer.Element("property").Element("CThresHold").Value);
                        compressor.CRatio = Convert.ToInt32(procer.Element("property").Element("CRatio").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(compressor);
                        break;
                    case ParmControl.tagProcerType.emAGC:
                        // For the AGC, ThreshHold is filled from a child spelled Threshold.
                        // AttackTime and DecayTime must fit an unsigned 16-bit value.
                        Topo_S.AGC_t agcc = new Topo_S.AGC_t(0);
                        agcc.ByPass = Convert.ToByte(procer.Element("property").Element("ByPass").Value);
                        agcc.AttackTime = Convert.ToUInt16(procer.Element("property").Element("AttackTime").Value);
                        agcc.DecayTime = Convert.ToUInt16(procer.Element("property").Element("DecayTime").Value);
                        agcc.TargetLevel = Convert.ToInt32(procer.Element("property").Element("TargetLevel").Value);
                        agcc.MaxGain = Convert.ToInt32(procer.Element("property").Element("MaxGain").Value);
                        agcc.ThreshHold = Convert.ToInt32(procer.Element("property").Element("Threshold").Value);
                        agcc.Ratio = Convert.ToInt32(procer.Element("property").Element("Ratio").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(agcc);
                        break;
                    case ParmControl.tagProcerType.emAutoMixer:
                        // The auto mixer's tags are lowercase, some with underscores such as
                        // gain_out, unlike most other cases. Its channel tag is a property child
                        // and is separate from the proc's channel attribute.
                        Topo_S.AutoMixer_t amixer = new Topo_S.AutoMixer_t(0);
                        amixer.ByPass = Convert.ToByte(procer.Element("property").Element("bypass").Value);
                        amixer.Slope = Convert.ToInt32(procer.Element("property").Element("slope").Value);
                        amixer.Response = Convert.ToInt32(procer.Element("property").Element("response").Value);
                        amixer.InputChnnNum = Convert.ToInt16(procer.Element("property").Element("channel").Value);
                        amixer.GainOut = Convert.ToInt32(procer.Element("property").Element("gain_out").Value);
                        amixer.Automix = Convert.ToUInt32(procer.Element("property").Element("automix").Value);
                        amixer.Mute = Convert.ToUInt32(procer.Element("property").Element("mute").Value);
                        // priority and gain are comma lists parsed into Priority and Gain from
                        // slot 0, one Int16 per piece. "0,1,1" fills three slots, and the same
                        // empty-piece and array-length limits apply as for the router list.
                        string[] amixerpri = procer.Element("property").Element("priority").Value.Split(',');
                        for(int idx=0;idx<amixerpri.Length;idx++)
                        {
                            amixer.Priority[idx] = Convert.ToInt16(amixerpri[idx]);
                        }
                        string[] amixergain = procer.Element("property").Element("gain").Value.Split(',');
                        for (int idx = 0; idx < amixergain.Length; idx++)
                        {
                            amixer.Gain[idx] = Convert.ToInt16(amixergain[idx]);
                        }

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(amixer);
                        break;
                    case ParmControl.tagProcerType.emMixer:
                        Topo_S.Mixer_t mixer = new Topo_S.Mixer_t(0);
                        // The mixer reads two counts, a mask list, input gains held as child
                        // elements, and an output gain list that shares the input gain array.
                        mixer.InputNums = Convert.ToUInt16(procer.Element("property").Element("InputNum").Value);
                        mixer.OutputNums = Convert.ToUInt16(procer.Element("property").Element("OutputNum").Value);
                        // The InputMask list is parsed as unsigned 32-bit values into OutputMask
                        // from slot 0.
                        string[] inputmask = procer.Element("property").Element("InputMask").Value.Split(',');
                        for (int idx = 0; idx < inputmask.Length; idx++)
                        {
                            mixer.OutputMask[idx] = Convert.ToUInt32(inputmask[idx]);
                        }
                        // InputGain is stored as separate input children rather than a comma list.
                        // Their values are joined with a trailing comma, so the split below always
                        // yields one empty last piece, which the Length-1 bound skips. For values
                        // 0 and -6 the text is "0,-6,", which splits into three pieces and stores
                        // two gains. With no children the text is "", so one piece and no gains.
                        string inputgain = "";
                        foreach (var item in procer.Element("property").Element("InputGain").Elements("input"))
                        {
                            inputgain += item.Value + ",";
                        }
                        string[] itg = inputgain.Split(',');
                        for (int idx = 0; idx < itg.Length-1; idx++)
                        {
                            mixer.InputGain[idx] = Convert.ToInt16(itg[idx]);
                        }
                        // The OutputGain comma list is written into the same InputGain array from
                        // slot 32, so "4,5" sets slots 32 and 33. A list that reaches past the
                        // array's end throws IndexOutOfRangeException.
                        string[] outputgain = procer.Element("property").Element("OutputGain").Value.Split(',');
                        for (int idx = 0; idx < outputgain.Length; idx++)
                        {
                            mixer.InputGain[idx + 32] = Convert.ToInt16(outputgain[idx]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(mixer);
                        break;
                    
                    case ParmControl.tagProcerType.emDucker:
                        // The ducker reads lowercase tags, and its bypass is parsed as a 32-bit
                        // int, not a byte as in most other cases. attack, hold and release must
                        // fit an unsigned 16-bit value.
                        Topo_S.Ducker_t ducker = new Topo_S.Ducker_t(0);
                        ducker.ByPass = Convert.ToInt32(procer.Element("property").Element("bypass").Value);
                        ducker.Gain = Convert.ToInt16(procer.Element("property").Element("gain").Value);
                        ducker.ThresHold = Convert.ToInt16(procer.Element("property").Element("threshold").Value);
                        ducker.AttackTime = Convert.ToUInt16(procer.Element("property").Element("attack").Value);
                        ducker.HoldTime = Convert.ToUInt16(procer.Element("property").Element("hold").Value);
                        ducker.ReleaseTime = Convert.ToUInt16(procer.Element("property").Element("release").Value);
                        ducker.Depth = Convert.ToInt32(procer.Element("property").Element("depth").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(ducker);
                        break;
                    case ParmControl.tagProcerType.emANC:
                        // The ANC reads lowercase, underscore-separated tags. All fields except
                        // bypass are parsed as Int16, so each value must lie between -32768 and
                        // 32767.
                        Topo_S.ANC_t ancc = new Topo_S.ANC_t(0);
                        ancc.ByPass = Convert.ToInt32(procer.Element("property").Element("bypass").Value);
                        ancc.Threshold = Convert.ToInt16(procer.Element("property").Element("threshold").Value);
                        ancc.Gain_Max = Convert.ToInt16(procer.Element("property").Element("gain_max").Value);
                        ancc.Gain_Min = Convert.ToInt16(procer.Element("property").Element("gain_min").Value);
                        ancc.Gain_Ratio = Convert.ToInt16(procer.Element("property").Element("gain_ratio").Value);
                        ancc.Speed = Convert.ToInt16(procer.Element("property").Element("speed").Value);
                        ancc.Gap_Threshold = Convert.ToInt16(procer.Element("property").Element("gap_threshold").Value);
                        ancc.Gap_Time = Convert.ToInt16(procer.Element("property").Element("gap_time").Value);
                        ancc.Gap_Interval = Convert.ToInt16(procer.Element("property").Element("gap_interval").Value);
                        ancc.Update_Interval = Convert.ToInt16(procer.Element("property").Element("update_interval").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(ancc);
                        break;
                    case ParmControl.tagProcerType.emAFC:
                        // The AFC sets only ByPass; every other field keeps what the (0)
                        // constructor gave it.
                        Topo_S.AFC_t afcc = new Topo_S.AFC_t(0);
                        afcc.ByPass = Convert.ToByte(procer.Element("property").Element("ByPass").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(afcc);
                        break;
                    case ParmControl.tagProcerType.emANS:
                        Topo_S.ANS_t ans = new Topo_S.ANS_t(0);
                        ans.ByPass = Convert.ToByte(procer.Element("property").Element("bypass").Value);
                        ans.Level = Convert.ToInt16(procer.Element("property").Element("level").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(ans);
                        break;
                    case ParmControl.tagProcerType.emAEC:
                        // The AEC reads lowercase tags with underscores, such as sample_rate, each
                        // parsed as Int16 apart from the byte bypass.
                        Topo_S.AEC_t aec = new Topo_S.AEC_t(0);
                        aec.ByPass = Convert.ToByte(procer.Element("property").Element("bypass").Value);
                        aec.SampleRate = Convert.ToInt16(procer.Element("property").Element("sample_rate").Value);
                        aec.AecParam = Convert.ToInt16(procer.Element("property").Element("aec_param").Value);
                        aec.DtParam = Convert.ToInt16(procer.Element("property").Element("dt_param").Value);
                        aec.NlpParam = Convert.ToInt16(procer.Element("property").Element("nlp_param").Value);
                        aec.NsParam = Convert.ToInt16(procer.Element("property").Element("ns_param").Value);
                        aec.AgcParam = Convert.ToInt16(procer.Element("property").Element("agc_param").Value);
                        aec.RefParam = Convert.ToInt16(procer.Element("property").Element("ref_param").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(aec);
                        break;
                    case ParmControl.tagProcerType.emDelay:
                        // The delay is held as two unsigned 16-bit parts, MSec and USec, each read
                        // from a tag of the same name.
                        Topo_S.Delay_t delay = new Topo_S.Delay_t(0);
                        delay.ByPass = Convert.ToByte(procer.Element("property").Element("ByPass").Value);
                        delay.MSec = Convert.ToUInt16(procer.Element("property").Element("MSec").Value);
                        delay.USec = Convert.ToUInt16(procer.Element("property").Element("USec").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(delay);
                        break;
                    case ParmControl.tagProcerType.emCrossor:
                        // HighGain and LowGain come from the HLevel and LLevel tags. Each corner's
                        // Type is cast from an int to FilterType_e with no range check, so any
                        // integer is accepted as a filter type.
                        Topo_S.CrossoverF_t crossover = new Topo_S.CrossoverF_t(0);
                        crossover.Bypass = Convert.ToByte(procer.Element("property").Element("Bypass").Value);
                        crossover.HighGain = Convert.ToInt16(procer.Element("property").Element("HLevel").Value);
                        crossover.LowGain = Convert.ToInt16(procer.Element("property").Element("LLevel").Value);
                        crossover.LCorner.Bypass = Convert.ToByte(procer.Element("property").Element("LCorner").Element("Bypass").Value);
                        crossover.LCorner.Type = (Topo_S.FilterType_e)Convert.ToInt32(procer.Element("property").Element("LCorner").Element("Type").Value);
                        crossover.LCorner.Freq = Convert.ToUInt16(procer.Element("property").Element("LCorner").Element("Freq").Value);
                        crossover.HCorner.Bypass = Convert.ToByte(procer.Element("property").Element("HCorner").Element("Bypass").Value);
                        crossover.HCorner.Type = (Topo_S.FilterType_e)Convert.ToInt32(procer.Element("property").Element("HCorner").Element("Type").Value);
                        crossover.HCorner.Freq = Convert.ToUInt16(procer.Element("property").Element("HCorner").Element("Freq").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(crossover);
                        break;
                    case ParmControl.tagProcerType.emGraphicEQ:
                        // GEQGain is a comma list of 32-bit values filled from slot 0. Its length
                        // is not checked against GEQSectionNum.
                        Topo_S.GraphicEqualizer_t geqt = new Topo_S.GraphicEqualizer_t(0);
                        geqt.Bandwidth = Convert.ToUInt16(procer.Element("property").Element("Bandwidth").Value);
                        geqt.ByPassAll = Convert.ToByte(procer.Element("property").Element("ByPassAll").Value);
                        geqt.GEQSectionNum = Convert.ToByte(procer.Element("property").Element("GEQSectionNum").Value);
                        string[] geq = procer.Element("property").Element("GEQGain").Value.Split(',');
                        for(int idx=0;idx<geq.Length;idx++)
                        {
                            geqt.GEQGain[idx] = Convert.ToInt32(geq[idx]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(geqt);
                        break;
                    case ParmControl.tagProcerType.emParamEQ:
                        Topo_S.ParamEqualizer_t peqt = new Topo_S.ParamEqualizer_t(0);
                        int idxpeq = 0;
                        // Each PEQFilter child fills the next filter slot in order, with idxpeq
                        // counting from zero. FType is cast to FilterType_e with no range check,
                        // and more children than PEQFilter holds throws IndexOutOfRangeException.
                        foreach (var item in procer.Element("property").Elements("PEQFilter"))
                        {
                            peqt.PEQFilter[idxpeq].ByPass = Convert.ToByte(item.Element("ByPass").Value);
                            peqt.PEQFilter[idxpeq].FType = (Topo_S.FilterType_e)Convert.ToInt32(item.Element("FType").Value);
                            peqt.PEQFilter[idxpeq].FilterAttr.Freq = Convert.ToUInt16(item.Element("FilterAttr").Element("Freq").Value);
                            peqt.PEQFilter[idxpeq].FilterAttr.Level = Convert.ToInt32(item.Element("FilterAttr").Element("Level").Value);
                            peqt.PEQFilter[idxpeq].FilterAttr.QValue = Convert.ToInt32(item.Element("FilterAttr").Element("QValue").Value);

                            idxpeq++;
                        }
                        peqt.ByPassAll = Convert.ToByte(procer.Element("property").Element("ByPassAll").Value);
                        // PEQSectionNum comes from a child tagged peq_t. It is read after the
                        // filters and does not depend on how many PEQFilter children were found.
                        peqt.PEQSectionNum = Convert.ToByte(procer.Element("property").Element("peq_t").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(peqt);
                        break;
                    case ParmControl.tagProcerType.emInverted:
                        Topo_S.Inverted_t inverted = new Topo_S.Inverted_t(0);
                        inverted.Inverted = Convert.ToByte(procer.Element("property").Element("Inverted").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(inverted);
                        break;
                    case ParmControl.tagProcerType.emGain:
                        Topo_S.Gain_t gain = new Topo_S.Gain_t(0);
                        gain.ChanGain = Convert.ToInt32(procer.Element("property").Element("ChanGain").Value);
                        gain.Mute = Convert.ToByte(procer.Element("property").Element("Mute").Value);
                        gain.MasterGain = Convert.ToInt32(procer.Element("property").Element("MasterGain").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(gain);
                        break;

                    case ParmControl.tagProcerType.emOutputCtrl:
                        // The output alias follows the input rule: default code page bytes, at
                        // most 16 of them copied into OutputAlias. Sensitivity is read from a
                        // child tagged sens.
                        Topo_S.OutputCtrl_t outctrl = new Topo_S.OutputCtrl_t(0);
                        outctrl.OutputIndex = Convert.ToByte(procer.Element("property").Element("OutputIndex").Value);
                        outctrl.Mute = Convert.ToByte(procer.Element("property").Element("Mute").Value);
                        outctrl.Inverted = Convert.ToByte(procer.Element("property").Element("Inverted").Value);
                        outctrl.ChanGain = Convert.ToInt32(procer.Element("property").Element("ChanGain").Value);
                        byte[] btoctrlname = System.Text.Encoding.Default.GetBytes(procer.Element("property").Element("name").Value);
                        int namelen = btoctrlname.Length > 16 ? 16 : btoctrlname.Length;
                        Array.Copy(btoctrlname, outctrl.OutputAlias, namelen);
                        outctrl.Sensitivity = Convert.ToInt32(procer.Element("property").Element("sens").Value);
                        outctrl.MeterPin = Convert.ToInt32(procer.Element("property").Element("MeterPin").Value);

                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(outctrl);
                        break;
                    case ParmControl.tagProcerType.emDCA:
                        // For the DCA, procID and name are both text copied as at most 16
                        // default-code-page bytes into fixed arrays, so a longer value is cut to
                        // its first 16 bytes.
                        Topo_S.DCACtrl_t dca = new Topo_S.DCACtrl_t(0);
                        dca.Mute = Convert.ToByte(procer.Element("property").Element("Mute").Value);
                        dca.index = Convert.ToInt32(procer.Element("property").Element("index").Value);
                        dca.type = Convert.ToInt32(procer.Element("property").Element("type").Value);
                        dca.gainPercent = Convert.ToInt32(procer.Element("property").Element("gainPercent").Value);
                        byte[] btprocID = System.Text.Encoding.Default.GetBytes(procer.Element("property").Element("procID").Value);
                        int len1 = btprocID.Length > 16 ? 16 : btprocID.Length;
                        Array.Copy(btprocID, dca.procID, len1);
                        byte[] btdca = System.Text.Encoding.Default.GetBytes(procer.Element("property").Element("name").Value);
                        int len2 = btdca.Length > 16 ? 16 : btdca.Length;
                        Array.Copy(btdca, dca.name, len2);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(dca);
                        break;

                    case ParmControl.tagProcerType.emGroup:
                        // The group case mirrors the DCA case, with the same 16-byte limits on
                        // procID and name, but reads gainValue instead of gainPercent.
                        Topo_S.GroupCtrl_t gpca = new Topo_S.GroupCtrl_t(0);
                        gpca.Mute = Convert.ToByte(procer.Element("property").Element("Mute").Value);
                        gpca.index = Convert.ToInt32(procer.Element("property").Element("index").Value);
                        gpca.type = Convert.ToInt32(procer.Element("property").Element("type").Value);
                        gpca.gainValue = Convert.ToInt32(procer.Element("property").Element("gainValue").Value);
                        byte[] btprocIDx = System.Text.Encoding.Default.GetBytes(procer.Element("property").Element("procID").Value);
                        int len1x = btprocIDx.Length > 16 ? 16 : btprocIDx.Length;
                        Array.Copy(btprocIDx, gpca.procID, len1x);
                        byte[] btgpx = System.Text.Encoding.Default.GetBytes(procer.Element("property").Element("name").Value);
                        int len2x = btgpx.Length > 16 ? 16 : btgpx.Length;
                        Array.Copy(btgpx, gpca.name, len2x);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(gpca);
                        break;
                    case ParmControl.tagProcerType.emMixerAux:
                        Topo_S.MixerAux_t mtx = new Topo_S.MixerAux_t(0);
                        // The target, input count and output range are Int16 values. Gain is a
                        // comma list of Int16 values filled from slot 0, with the same parsing
                        // limits as the other lists.
                        mtx.TargetId = Convert.ToInt16(procer.Element("property").Element("TargetId").Value);
                        mtx.InNum = Convert.ToInt16(procer.Element("property").Element("InNum").Value);
                        mtx.OutOff = Convert.ToInt16(procer.Element("property").Element("OutOff").Value);
                        mtx.OutEnd = Convert.ToInt16(procer.Element("property").Element("OutEnd").Value);
                        string[] mxGain = procer.Element("property").Element("Gain").Value.Split(',');
                        for (int idx = 0; idx < mxGain.Length; idx++)
                        {
                            mtx.Gain[idx] = Convert.ToInt16(mxGain[idx]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(mtx);
                        break;
                    // emHugeMixerAux and any unlisted type leave ProcrAttr unassigned, although
                    // the vertex's other fields were already set above.
                    case ParmControl.tagProcerType.emHugeMixerAux:
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
