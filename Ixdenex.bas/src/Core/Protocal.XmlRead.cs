/*
 * Reads a topology description from an XML file and fills a topology structure with one vertex
 * record per processing block. AnalysisXmlFile loads the whole document into memory, reads the key
 * and counts from the root topo element, and builds a new topoGraph_t from them. It then walks
 * every proc element under each control element. For each one it fills the vertex slot named by
 * the proc's id with the shared fields, then parses the nested property element into a struct
 * chosen by processor type and stores it in ProcrAttr through DataPack.ToBytes. A malformed number
 * or a missing element or attribute throws partway through, leaving the graph partly filled.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Management;

namespace Ixdenex.bas.Core
{
    public partial class Protocal
    {
        /// <summary>
        /// Fills topoSt.TopoFileData from the file at xmlFilePath. No value is returned; results
        /// reach the caller only through the ref parameter. Nothing is caught here, so every parse
        /// error propagates to the caller. Missing attributes or elements throw
        /// NullReferenceException when .Value is read. Non-numeric text throws FormatException, and
        /// numbers outside the target type's range throw OverflowException.
        /// </summary>
        public static void AnalysisXmlFile(ref Topo_S.topomatStruct_t topoSt,string xmlFilePath)
        {
            // The reader is set to skip any DTD instead of processing it, to resolve no external
            // resources, and to drop whitespace-only text nodes, so XDocument.Load sees only
            // elements, attributes and real text.
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            readerSettings.IgnoreWhitespace = true;
            XDocument xDocument;
            // The using block disposes the reader, and with it the file handle, once the document
            // is loaded. XDocument.Load reads everything into memory, so nothing after this point
            // touches the file again.
            using (XmlReader reader = XmlReader.Create(xmlFilePath, readerSettings))
            {
                xDocument = XDocument.Load(reader);
            }

            // The root element must be named topo and must carry the key, dsp, dev, elem and proc
            // attributes. Otherwise Element or Attribute returns null and reading .Value throws
            // before any graph is built. Each value must also fit its type: key as an unsigned
            // 32-bit number, the others as signed 32-bit numbers.
            uint uTopoKey= Convert.ToUInt32(xDocument.Element("topo").Attribute("key").Value);
            int nDspNum = Convert.ToInt32(xDocument.Element("topo").Attribute("dsp").Value);
            int nDevNum = Convert.ToInt32(xDocument.Element("topo").Attribute("dev").Value);
            int nElemNum = Convert.ToInt32(xDocument.Element("topo").Attribute("elem").Value);
            int nProcrNum = Convert.ToInt32(xDocument.Element("topo").Attribute("proc").Value);

            // The header values go to the topoGraph_t constructor in the order key, elem, dsp,
            // proc, dev, which differs from the order they are read. Because topoSt is passed by
            // ref, the caller sees this new graph even if topomatStruct_t is a value type. Any
            // graph it held before is replaced. The assignment happens before the loop, so a later
            // exception leaves the caller holding a partly filled graph.
            topoSt.TopoFileData = new Topo_S.topoGraph_t(uTopoKey, nElemNum, nDspNum, nProcrNum, nDevNum);

            // The path is root topo, then every control child, then every proc child of those, in
            // document order. proc elements placed anywhere else are not visited. If there are no
            // control or proc elements, the loop does nothing and the graph keeps whatever state
            // its constructor gave it.
            foreach (var procElement in xDocument.Elements("topo").Elements("control").Elements("proc"))
            {
                // The proc's id attribute chooses the vertex slot directly, so it must be a valid
                // index into VertexArray or the write throws IndexOutOfRangeException. Two proc
                // elements with the same id write into the same slot, and the later one overwrites
                // the earlier one's fields.
                int pType = Convert.ToInt32(procElement.Attribute("type").Value);
                int index = Convert.ToInt32(procElement.Attribute("id").Value);
                // PIndex repeats the slot number as a 16-bit value, so an id above 65535 wraps in
                // the cast while still addressing the slot by its full value.
                topoSt.TopoFileData.VertexArray[index].PIndex = (ushort)index;
                // The integer is cast to the enum without a range check. A type number with no
                // matching enum member is stored as it is and falls to the default branch of the
                // switch below.
                topoSt.TopoFileData.VertexArray[index].PType = (ParmControl.tagProcerType)pType;
                topoSt.TopoFileData.VertexArray[index].PNum = Convert.ToUInt32(procElement.Attribute("pos").Value);
                // Position is set to zero for every vertex; nothing read from the file changes it.
                topoSt.TopoFileData.VertexArray[index].Position = 0;
                // Parent is the enclosing control element, because the loop reaches proc only
                // through control. Its id attribute becomes CIndex, so every proc under one
                // control element shares the same CIndex.
                topoSt.TopoFileData.VertexArray[index].CIndex = Convert.ToUInt32(procElement.Parent.Attribute("id").Value);

                // Each vertex gets a fresh 256-byte buffer, so an absent or empty input attribute
                // leaves it all zeros. Given "1,2", the three bytes 0x31 0x2C 0x32 fill the start
                // of the buffer and the rest stays zero. A string encoding to more than 256 bytes
                // makes Array.Copy throw ArgumentException.
                topoSt.TopoFileData.VertexArray[index].InputChannel = new byte[256];
                if (procElement.Attribute("input")!=null)
                {
                    // The bytes come from the system default encoding. Their count can exceed the
                    // character count for non-ASCII text, and that byte count is what is checked
                    // against the 256-byte buffer.
                    byte[] inputChannel = Encoding.Default.GetBytes(procElement.Attribute("input").Value);
                    if (inputChannel.Length > 0)
                    {
                        Array.Copy(inputChannel, topoSt.TopoFileData.VertexArray[index].InputChannel, inputChannel.Length);
                    }
                }

                // The output attribute is handled the same way as input: a fresh 256-byte zeroed
                // buffer, filled from the start with the encoded string. The buffer stays zero
                // when the attribute is missing or empty.
                topoSt.TopoFileData.VertexArray[index].OutChannel = new byte[256];
                if (procElement.Attribute("output")!=null)
                {
                    byte[] outChannel = Encoding.Default.GetBytes(procElement.Attribute("output").Value);
                    if (outChannel.Length>0)
                    {
                        Array.Copy(outChannel, topoSt.TopoFileData.VertexArray[index].OutChannel, outChannel.Length);
                    }
                }

                // Unlike input and output, the channel and dsp attributes are required. channel
                // must parse to 0–255 to fit a byte, and dsp must be an unsigned 32-bit value.
                topoSt.TopoFileData.VertexArray[index].PhyChann = Convert.ToByte(procElement.Attribute("channel").Value);
                topoSt.TopoFileData.VertexArray[index].DspIndex = Convert.ToUInt32(procElement.Attribute("dsp").Value);
                //ProcrAttr  这个后面填写需要执行不同的方案。

                ParmControl.tagProcerType pType_ = (ParmControl.tagProcerType)pType;
                // Each case builds a struct through its (0) constructor and fills it from child
                // elements of the proc's property element, looked up by exact, case-sensitive
                // name. It then stores DataPack.ToBytes of that struct in ProcrAttr. Names differ
                // in case between processor types, for example ByPass, Bypass and bypass, so each
                // case needs the spelling it reads. A type with no case here, or emHugeMixerAux,
                // leaves ProcrAttr unchanged.
                switch (pType_)
                {
                    case ParmControl.tagProcerType.emInputCtrl:
                        // The input control reads its scalar fields straight from property. The
                        // nested IHWAttr element must hold both a MicAttr and a LineAttr element,
                        // since both are read unconditionally whatever the IType value is.
                        Topo_S.InputCtrl_t inputCtrt = new Topo_S.InputCtrl_t(0);
                        inputCtrt.InputIndex = Convert.ToByte(procElement.Element("property").Element("InputIndex").Value);
                        inputCtrt.Mute = Convert.ToByte(procElement.Element("property").Element("Mute").Value);
                        inputCtrt.IType = Convert.ToByte(procElement.Element("property").Element("IType").Value);
                        inputCtrt.Inverted = Convert.ToByte(procElement.Element("property").Element("Inverted").Value);
                        inputCtrt.ChanGain = Convert.ToInt32(procElement.Element("property").Element("ChanGain").Value);
                        byte[] inputAlias = Encoding.Default.GetBytes(procElement.Element("property").Element("name").Value);
                        // The alias is cut to at most 16 encoded bytes. A 20-byte name copies its
                        // first 16 bytes, and a 5-byte name copies 5, leaving the rest of
                        // InputAlias as the constructor set it. The cut is by bytes, so it can
                        // split a multi-byte character.
                        int temp = inputAlias.Length > 16 ? 16 : inputAlias.Length;
                        Array.Copy(inputAlias, inputCtrt.InputAlias, temp);
                        inputCtrt.MeterProc = Convert.ToInt32(procElement.Element("property").Element("MeterProc").Value);
                        inputCtrt.MeterPin = Convert.ToInt32(procElement.Element("property").Element("MeterPin").Value);
                        inputCtrt.IHWAttr.MicAttr.Gain = Convert.ToInt32(procElement.Element("property").Element("IHWAttr").Element("MicAttr").Element("Gain").Value);
                        inputCtrt.IHWAttr.MicAttr.Phant = Convert.ToByte(procElement.Element("property").Element("IHWAttr").Element("MicAttr").Element("Phant").Value);
                        // Sensitivity is parsed as a signed byte, so the text must lie in -128 to
                        // 127, unlike the 32-bit fields around it.
                        inputCtrt.IHWAttr.LineAttr.Sensitivity = Convert.ToSByte(procElement.Element("property").Element("IHWAttr").Element("LineAttr").Element("Sensitivity").Value);
                        inputCtrt.IHWAttr.LineAttr.Trim = Convert.ToInt32(procElement.Element("property").Element("IHWAttr").Element("LineAttr").Element("Trim").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(inputCtrt);
                        break;
                    case ParmControl.tagProcerType.emSingalGen:
                        // The frequency and level live under an element spelled SingalGenAttr in
                        // the XML, while the struct field is SignalGenAttr. The lookup needs the
                        // XML spelling exactly, or Element returns null and .Value throws.
                        Topo_S.SignalGen_t singalGen = new Topo_S.SignalGen_t(0);
                        singalGen.Avail = Convert.ToByte(procElement.Element("property").Element("Avail").Value);
                        singalGen.SignalGenType = Convert.ToByte(procElement.Element("property").Element("SignalGenType").Value);
                        singalGen.SignalGenAttr.Freq = Convert.ToUInt16(procElement.Element("property").Element("SingalGenAttr").Element("Freq").Value);
                        singalGen.SignalGenAttr.Level = Convert.ToInt32(procElement.Element("property").Element("SingalGenAttr").Element("Level").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(singalGen);
                        break;
                    case ParmControl.tagProcerType.emRouter:
                        Topo_S.Router_t router = new Topo_S.Router_t(0);
                        // Input is a comma-separated list whose entries go to InputIndex by
                        // position, so "0,3,5" sets InputIndex[0]=0, [1]=3 and [2]=5. An empty
                        // value splits into one empty string, which makes Convert.ToByte throw
                        // FormatException. A list longer than InputIndex throws
                        // IndexOutOfRangeException.
                        string[] pIndex1 = procElement.Element("property").Element("Input").Value.Split(',');
                        for (int i = 0; i < pIndex1.Length; i++)
                        {
                            router.InputIndex[i] = Convert.ToByte(pIndex1[i]);
                        }
                        // InputNum and OutputNum come from their own elements and are not derived
                        // from how many Input entries were parsed.
                        router.InputNum= Convert.ToUInt16(procElement.Element("property").Element("InputNum").Value);
                        router.OutputNum = Convert.ToUInt16(procElement.Element("property").Element("OutputNum").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(router);
                        break;
                    case ParmControl.tagProcerType.emMeter:
                        // The meter's ThresHold element uses that exact casing, which differs from
                        // the AGC's Threshold. HoldTime is assigned twice from the same element,
                        // so the second read stores the same value again.
                        Topo_S.Meter_t meter = new Topo_S.Meter_t(0);
                        meter.InputNum = Convert.ToByte(procElement.Element("property").Element("InputNum").Value);
                        meter.InfiniteHold = Convert.ToByte(procElement.Element("property").Element("InfiniteHold").Value);
                        meter.HoldEnable = Convert.ToByte(procElement.Element("property").Element("HoldEnable").Value);
                        meter.AutoTrace = Convert.ToByte(procElement.Element("property").Element("AutoTrace").Value);
                        meter.HoldTime = Convert.ToInt32(procElement.Element("property").Element("HoldTime").Value);
                        meter.MeterType = Convert.ToByte(procElement.Element("property").Element("MeterType").Value);
                        meter.Threshold = Convert.ToInt16(procElement.Element("property").Element("ThresHold").Value);
                        meter.HoldTime = Convert.ToInt32(procElement.Element("property").Element("HoldTime").Value);
                        meter.DefaultChn = Convert.ToByte(procElement.Element("property").Element("DefaultChn").Value);
                        // index1 counts the PtzCtrlInfo elements, so the nth element fills
                        // PtzCtrlInfo[n-1] in document order. Slots with no matching element keep
                        // their constructor values. More elements than the array holds throw
                        // IndexOutOfRangeException.
                        int index1=0;
                        foreach (var meterCtrl in procElement.Element("property").Elements("PtzCtrlInfo"))
                        {
                            // The Band field is filled from a child element named Bind; the XML
                            // must use that name.
                            meter.PtzCtrlInfo[index1].Band = Convert.ToByte(meterCtrl.Element("Bind").Value);
                            meter.PtzCtrlInfo[index1].MeterChn = Convert.ToUInt16(meterCtrl.Element("MeterChn").Value);
                            meter.PtzCtrlInfo[index1].Priority = Convert.ToByte(meterCtrl.Element("Priority").Value);
                            meter.PtzCtrlInfo[index1].PtzAddr = Convert.ToByte(meterCtrl.Element("PtzAddr").Value);
                            meter.PtzCtrlInfo[index1].PtzPreset = Convert.ToByte(meterCtrl.Element("PtzPreset").Value);
                            meter.PtzCtrlInfo[index1].PtzProtocol = Convert.ToByte(meterCtrl.Element("PtzProtocol").Value);
                            meter.PtzCtrlInfo[index1].SerialNum = Convert.ToByte(meterCtrl.Element("SerialNum").Value);
                            index1++;
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(meter);
                        break;
                    case ParmControl.tagProcerType.emExpand:
                        // The expander reads the unprefixed names Attack, Decay, Ratio and
                        // ThresHold, while the limiter and compressor below read L- and C-prefixed
                        // names. Property elements cannot be shared between these types without
                        // renaming.
                        Topo_S.Expander_t expand = new Topo_S.Expander_t(0);
                        expand.ByPass = Convert.ToByte(procElement.Element("property").Element("ByPass").Value);
                        expand.EAttack= Convert.ToUInt16(procElement.Element("property").Element("Attack").Value);
                        expand.EDecay = Convert.ToUInt16(procElement.Element("property").Element("Decay").Value);
                        expand.ERatio = Convert.ToInt32(procElement.Element("property").Element("Ratio").Value);
                        expand.EThresHold = Convert.ToInt32(procElement.Element("property").Element("ThresHold").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(expand);
                        break;
                    case ParmControl.tagProcerType.emLimiter:
                        // Attack and decay are parsed as unsigned 16-bit values, so negative text
                        // throws OverflowException. Gain, threshold and ratio are signed 32-bit
                        // and accept negatives.
                        Topo_S.Limiter_t limiter = new Topo_S.Limiter_t(0);
                        limiter.ByPass = Convert.ToByte(procElement.Element("property").Element("ByPass").Value);
                        limiter.LAttack = Convert.ToUInt16(procElement.Element("property").Element("LAttack").Value);
                        limiter.LDecay = Convert.ToUInt16(procElement.Element("property").Element("LDecay").Value);
                        limiter.LGain= Convert.ToInt32(procElement.Element("property").Element("LGain").Value);
                        limiter.LThresHold = Convert.ToInt32(procElement.Element("property").Element("LThresHold").Value);
                        limiter.LRatio= Convert.ToInt32(procElement.Element("property").Element("LRatio").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(limiter);
                        break;
                    case ParmControl.tagProcerType.emCompressor:
                        Topo_S.Compressor_t compressor = new Topo_S.Compressor_t(0);
                        compressor.ByPass= Convert.ToByte(procElement.Element("property").Element("ByPass").Value);
                        compressor.CAttack= Convert.ToUInt16(procElement.Element("property").Element("CAttack").Value);
                        compressor.CDecay = Convert.ToUInt16(procElement.Element("property").Element("CDecay").Value);
                        compressor.CGain = Convert.ToInt32(procElement.Element("property").Element("CGain").Value);
                        compressor.CThresHold = Convert.ToInt32(procElement.Element("property").Element("CThresHold").Value);
                        compressor.CRatio = Convert.ToInt32(procElement.Element("property").Element("CRatio").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(compressor);
                        break;
                    case ParmControl.tagProcerType.emAGC:
                        // The AGC reads its threshold from an element spelled Threshold into the
                        // field ThreshHold. All seven property children are required.
                        Topo_S.AGC_t agc = new Topo_S.AGC_t(0);
                        agc.ByPass = Convert.ToByte(procElement.Element("property").Element("ByPass").Value);
                        agc.AttackTime = Convert.ToUInt16(procElement.Element("property").Element("AttackTime").Value);
                        agc.DecayTime = Convert.ToUInt16(procElement.Element("property").Element("DecayTime").Value);
                        agc.TargetLevel = Convert.ToInt32(procElement.Element("property").Element("TargetLevel").Value);
                        agc.MaxGain = Convert.ToInt32(procElement.Element("property").Element("MaxGain").Value);
                        agc.ThreshHold = Convert.ToInt32(procElement.Element("property").Element("Threshold").Value);
                        agc.Ratio= Convert.ToInt32(procElement.Element("property").Element("Ratio").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(agc);
                        break;                    
                    case ParmControl.tagProcerType.emAutoMixer:
                        // The auto-mixer's property children all use lowercase names, such as
                        // bypass, slope and gain_out. Its channel element is read into
                        // InputChnnNum, separate from the proc's own channel attribute read
                        // earlier.
                        Topo_S.AutoMixer_t automixer = new Topo_S.AutoMixer_t(0);
                        automixer.ByPass= Convert.ToByte(procElement.Element("property").Element("bypass").Value);
                        automixer.Slope= Convert.ToInt32(procElement.Element("property").Element("slope").Value);
                        automixer.Response = Convert.ToInt32(procElement.Element("property").Element("response").Value);
                        automixer.InputChnnNum = Convert.ToInt16(procElement.Element("property").Element("channel").Value);
                        automixer.GainOut= Convert.ToInt32(procElement.Element("property").Element("gain_out").Value);
                        automixer.Automix= Convert.ToUInt32(procElement.Element("property").Element("automix").Value);
                        automixer.Mute= Convert.ToUInt32(procElement.Element("property").Element("mute").Value);
                        // The priority and gain lists fill Priority and Gain from position 0, one
                        // signed 16-bit value per comma-separated entry. For "1,0,2",
                        // Priority[0..2] becomes 1, 0, 2. The entry count is not checked against
                        // InputChnnNum.
                        string[] priorities = procElement.Element("property").Element("priority").Value.Split(',');
                        for (int i = 0; i < priorities.Length; i++)
                        {
                            automixer.Priority[i] = Convert.ToInt16(priorities[i]);
                        }
                        string[] gains = procElement.Element("property").Element("gain").Value.Split(',');
                        for (int i = 0; i < gains.Length; i++)
                        {
                            automixer.Gain[i] = Convert.ToInt16(gains[i]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(automixer);
                        break;
                    case ParmControl.tagProcerType.emMixer:
                        // InputNums and OutputNums come from their own elements and do not limit
                        // how many list entries are parsed below.
                        Topo_S.Mixer_t mixer = new Topo_S.Mixer_t(0);
                        mixer.InputNums = Convert.ToUInt16(procElement.Element("property").Element("InputNum").Value);
                        mixer.OutputNums = Convert.ToUInt16(procElement.Element("property").Element("OutputNum").Value);
                        // The entries of the InputMask element are stored in OutputMask at the
                        // same positions, one unsigned 32-bit value each. For "3,12",
                        // OutputMask[0]=3 and OutputMask[1]=12.
                        string[] inputMasks = procElement.Element("property").Element("InputMask").Value.Split(',');
                        for (int i = 0; i < inputMasks.Length; i++)
                        {
                            mixer.OutputMask[i] = Convert.ToUInt32(inputMasks[i]);
                        }
                        // The text of every input child of InputGain is joined with no separator
                        // before splitting. Children "1,2," and "3" give "1,2,3", which is three
                        // gains. Children "1" and "2" give "12", which is a single gain of 12.
                        // Each child except the last must therefore end with a comma.
                        string inputGainText = "";
                        foreach (var inputElement in procElement.Element("property").Element("InputGain").Elements("input"))
                        {
                            inputGainText += inputElement.Value;
                        }

                        // The joined input gains fill InputGain from position 0. If InputGain has
                        // no input children, the text is empty and the single empty entry makes
                        // Convert.ToInt16 throw FormatException.
                        string[] inputGains = inputGainText.Split(',');
                        for (int i = 0; i < inputGains.Length; i++)
                        {
                            mixer.InputGain[i] = Convert.ToInt16(inputGains[i]);
                        }
                        // Output gains go into InputGain at an offset of 32. For "5,6",
                        // InputGain[32]=5 and InputGain[33]=6. This runs after the input gains, so
                        // any input gain at position 32 or higher is overwritten by an output
                        // gain.
                        string[] outputGains = procElement.Element("property").Element("OutputGain").Value.Split(',');
                        for (int i = 0; i < outputGains.Length; i++)
                        {
                            mixer.InputGain[i + 32] = Convert.ToInt16(outputGains[i]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(mixer);
                        break;
                    case ParmControl.tagProcerType.emDucker:
                        // The ducker stores ByPass as a 32-bit value, where most other types use a
                        // byte. All of its property children use lowercase names.
                        Topo_S.Ducker_t ducker = new Topo_S.Ducker_t(0);
                        ducker.ByPass = Convert.ToInt32(procElement.Element("property").Element("bypass").Value);
                        ducker.Gain = Convert.ToInt16(procElement.Element("property").Element("gain").Value);
                        ducker.ThresHold = Convert.ToInt16(procElement.Element("property").Element("threshold").Value);
                        ducker.AttackTime = Convert.ToUInt16(procElement.Element("property").Element("attack").Value);
                        ducker.HoldTime = Convert.ToUInt16(procElement.Element("property").Element("hold").Value);
                        ducker.ReleaseTime = Convert.ToUInt16(procElement.Element("property").Element("release").Value);
                        ducker.Depth = Convert.ToInt32(procElement.Element("property").Element("depth").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(ducker);
                        break;
                    case ParmControl.tagProcerType.emANC:
                        // The ANC fields are all signed 16-bit except ByPass, so each element's
                        // text must lie in -32768 to 32767. All ten elements are required.
                        Topo_S.ANC_t anc = new Topo_S.ANC_t(0);
                        anc.ByPass= Convert.ToInt32(procElement.Element("property").Element("bypass").Value);
                        anc.Threshold = Convert.ToInt16(procElement.Element("property").Element("threshold").Value);
                        anc.Gain_Max = Convert.ToInt16(procElement.Element("property").Element("gain_max").Value);
                        anc.Gain_Min = Convert.ToInt16(procElement.Element("property").Element("gain_min").Value);
                        anc.Gain_Ratio = Convert.ToInt16(procElement.Element("property").Element("gain_ratio").Value);
                        anc.Speed = Convert.ToInt16(procElement.Element("property").Element("speed").Value);
                        anc.Gap_Threshold = Convert.ToInt16(procElement.Element("property").Element("gap_threshold").Value);
                        anc.Gap_Time = Convert.ToInt16(procElement.Element("property").Element("gap_time").Value);
                        anc.Gap_Interval = Convert.ToInt16(procElement.Element("property").Element("gap_interval").Value);
                        anc.Update_Interval = Convert.ToInt16(procElement.Element("property").Element("update_interval").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(anc);
                        break;
                    case ParmControl.tagProcerType.emAFC:
                        // Only ByPass is read for AFC; every other field of AFC_t keeps the value
                        // from its (0) constructor.
                        Topo_S.AFC_t afc = new Topo_S.AFC_t(0);
                        afc.ByPass = Convert.ToByte(procElement.Element("property").Element("ByPass").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(afc);
                        break;
                    case ParmControl.tagProcerType.emANS:
                        Topo_S.ANS_t ans = new Topo_S.ANS_t(0);
                        ans.ByPass = Convert.ToByte(procElement.Element("property").Element("bypass").Value);
                        ans.Level = Convert.ToInt16(procElement.Element("property").Element("level").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(ans);
                        break;
                    case ParmControl.tagProcerType.emAEC:
                        // sample_rate is parsed as a signed 16-bit value, so a rate above 32767 in
                        // the XML throws OverflowException.
                        Topo_S.AEC_t aec = new Topo_S.AEC_t(0);
                        aec.ByPass= Convert.ToByte(procElement.Element("property").Element("bypass").Value);
                        aec.SampleRate = Convert.ToInt16(procElement.Element("property").Element("sample_rate").Value);
                        aec.AecParam = Convert.ToInt16(procElement.Element("property").Element("aec_param").Value);
                        aec.DtParam = Convert.ToInt16(procElement.Element("property").Element("dt_param").Value);
                        aec.NlpParam = Convert.ToInt16(procElement.Element("property").Element("nlp_param").Value);
                        aec.NsParam = Convert.ToInt16(procElement.Element("property").Element("ns_param").Value);
                        aec.AgcParam = Convert.ToInt16(procElement.Element("property").Element("agc_param").Value);
                        aec.RefParam = Convert.ToInt16(procElement.Element("property").Element("ref_param").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(aec);
                        break;
                    case ParmControl.tagProcerType.emDelay:
                        // The delay is given as two unsigned 16-bit parts, MSec and USec, each
                        // limited to 0–65535.
                        Topo_S.Delay_t delay = new Topo_S.Delay_t(0);
                        delay.ByPass = Convert.ToByte(procElement.Element("property").Element("ByPass").Value);
                        delay.MSec = Convert.ToUInt16(procElement.Element("property").Element("MSec").Value);
                        delay.USec = Convert.ToUInt16(procElement.Element("property").Element("USec").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(delay);
                        break;
                    case ParmControl.tagProcerType.emCrossor:
                        // HLevel and LLevel fill HighGain and LowGain. Each corner's Type integer
                        // is cast to FilterType_e without checking that it names a defined member.
                        Topo_S.CrossoverF_t crossor = new Topo_S.CrossoverF_t(0);
                        crossor.Bypass= Convert.ToByte(procElement.Element("property").Element("Bypass").Value);
                        crossor.HighGain= Convert.ToInt16(procElement.Element("property").Element("HLevel").Value);
                        crossor.LowGain = Convert.ToInt16(procElement.Element("property").Element("LLevel").Value);
                        crossor.LCorner.Bypass = Convert.ToByte(procElement.Element("property").Element("LCorner").Element("Bypass").Value);
                        crossor.LCorner.Type= (Topo_S.FilterType_e)(Convert.ToInt32(procElement.Element("property").Element("LCorner").Element("Type").Value));
                        crossor.LCorner.Freq = Convert.ToUInt16(procElement.Element("property").Element("LCorner").Element("Freq").Value);
                        crossor.HCorner.Bypass = Convert.ToByte(procElement.Element("property").Element("HCorner").Element("Bypass").Value);
                        crossor.HCorner.Type = (Topo_S.FilterType_e)(Convert.ToInt32(procElement.Element("property").Element("HCorner").Element("Type").Value));
                        crossor.HCorner.Freq = Convert.ToUInt16(procElement.Element("property").Element("HCorner").Element("Freq").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(crossor);
                        break;
                    case ParmControl.tagProcerType.emGraphicEQ:
                        // GEQSectionNum is read from its own element and is not compared with the
                        // number of GEQGain entries. Those entries fill GEQGain from position 0,
                        // one signed 32-bit value each.
                        Topo_S.GraphicEqualizer_t grp = new Topo_S.GraphicEqualizer_t(0);
                        grp.Bandwidth = Convert.ToUInt16(procElement.Element("property").Element("Bandwidth").Value);
                        grp.ByPassAll = Convert.ToByte(procElement.Element("property").Element("ByPassAll").Value);
                        grp.GEQSectionNum = Convert.ToByte(procElement.Element("property").Element("GEQSectionNum").Value);
                        string[] GEQGainstr = procElement.Element("property").Element("GEQGain").Value.Split(',');
                        for (int i = 0; i < GEQGainstr.Length; i++)
                        {
                            grp.GEQGain[i] = Convert.ToInt32(GEQGainstr[i]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(grp);
                        break;
                    case ParmControl.tagProcerType.emParamEQ:
                        Topo_S.ParamEqualizer_t pep = new Topo_S.ParamEqualizer_t(0);
                        // j counts PEQFilter elements, so the nth element fills PEQFilter[n-1].
                        // PEQSectionNum comes from a separate peq_t element, not from j. Three
                        // filters in the XML with peq_t of 5 are stored as written.
                        int j = 0;
                        foreach (var item in procElement.Element("property").Elements("PEQFilter"))
                        {
                            pep.PEQFilter[j].ByPass= Convert.ToByte(item.Element("ByPass").Value);
                            // FType is cast from the integer text to FilterType_e with no check
                            // that the value is a defined member.
                            pep.PEQFilter[j].FType= (Topo_S.FilterType_e)Convert.ToInt32(item.Element("FType").Value);
                            pep.PEQFilter[j].FilterAttr.Freq= Convert.ToUInt16(item.Element("FilterAttr").Element("Freq").Value);
                            pep.PEQFilter[j].FilterAttr.Level = Convert.ToInt32(item.Element("FilterAttr").Element("Level").Value);
                            pep.PEQFilter[j].FilterAttr.QValue = Convert.ToInt32(item.Element("FilterAttr").Element("QValue").Value);
                            j++;
                        }
                        pep.ByPassAll = Convert.ToByte(procElement.Element("property").Element("ByPassAll").Value);
                        // The section count comes from an element named peq_t, which must exist
                        // even if there are no PEQFilter elements.
                        pep.PEQSectionNum = Convert.ToByte(procElement.Element("property").Element("peq_t").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(pep);
                        break;
                    case ParmControl.tagProcerType.emInverted:
                        Topo_S.Inverted_t inverted = new Topo_S.Inverted_t(0);
                        inverted.Inverted= Convert.ToByte(procElement.Element("property").Element("Inverted").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(inverted);
                        break;
                    case ParmControl.tagProcerType.emGain:
                        // The gain block reads ChanGain and MasterGain as signed 32-bit values, so
                        // negative gains parse normally.
                        Topo_S.Gain_t gain = new Topo_S.Gain_t(0);
                        gain.ChanGain = Convert.ToInt32(procElement.Element("property").Element("ChanGain").Value);
                        gain.Mute= Convert.ToByte(procElement.Element("property").Element("Mute").Value);
                        gain.MasterGain= Convert.ToInt32(procElement.Element("property").Element("MasterGain").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(gain);
                        break;
                    case ParmControl.tagProcerType.emOutputCtrl:
                        // The output control's sensitivity is read from an element named sens. Its
                        // name is cut to 16 bytes like the input alias, so a 20-byte name keeps
                        // only its first 16.
                        Topo_S.OutputCtrl_t outputCtrl = new Topo_S.OutputCtrl_t(0);
                        outputCtrl.OutputIndex = Convert.ToByte(procElement.Element("property").Element("OutputIndex").Value);
                        outputCtrl.Mute = Convert.ToByte(procElement.Element("property").Element("Mute").Value);
                        outputCtrl.Inverted = Convert.ToByte(procElement.Element("property").Element("Inverted").Value);
                        outputCtrl.ChanGain = Convert.ToInt32(procElement.Element("property").Element("ChanGain").Value);
                        byte[] OutputAlias = Encoding.Default.GetBytes(procElement.Element("property").Element("name").Value);
                        int temp2 = OutputAlias.Length > 16 ? 16 : OutputAlias.Length;
                        Array.Copy(OutputAlias, outputCtrl.OutputAlias, temp2);
                        outputCtrl.Sensitivity= Convert.ToInt32(procElement.Element("property").Element("sens").Value);
                        outputCtrl.MeterPin= Convert.ToInt32(procElement.Element("property").Element("MeterPin").Value);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(outputCtrl);
                        break;
                    case ParmControl.tagProcerType.emDCA:
                        // DCA and group controls each copy both procID and name into their 16-byte
                        // fields. Each string is truncated to 16 encoded bytes, and shorter
                        // strings leave the remaining bytes as the constructor set them.
                        Topo_S.DCACtrl_t dcaCtrl = new Topo_S.DCACtrl_t(0);
                        dcaCtrl.Mute = Convert.ToByte(procElement.Element("property").Element("Mute").Value);
                        dcaCtrl.index= Convert.ToInt32(procElement.Element("property").Element("index").Value);
                        dcaCtrl.type= Convert.ToInt32(procElement.Element("property").Element("type").Value);
                        dcaCtrl.gainPercent= Convert.ToInt32(procElement.Element("property").Element("gainPercent").Value);
                        byte[] procId = Encoding.Default.GetBytes(procElement.Element("property").Element("procID").Value);
                        int temp3 = procId.Length > 16 ? 16 : procId.Length;
                        Array.Copy(procId, dcaCtrl.procID, temp3);
                        byte[] name = Encoding.Default.GetBytes(procElement.Element("property").Element("name").Value);
                        int temp4 = name.Length > 16 ? 16 : name.Length;
                        Array.Copy(name, dcaCtrl.name, temp4);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(dcaCtrl);
                        break;
                    case ParmControl.tagProcerType.emGroup:
                        // The group control matches the DCA case except that it reads gainValue
                        // instead of gainPercent.
                        Topo_S.GroupCtrl_t groupCtrl = new Topo_S.GroupCtrl_t(0);
                        groupCtrl.Mute = Convert.ToByte(procElement.Element("property").Element("Mute").Value);
                        groupCtrl.index = Convert.ToInt32(procElement.Element("property").Element("index").Value);
                        groupCtrl.type = Convert.ToInt32(procElement.Element("property").Element("type").Value);
                        groupCtrl.gainValue = Convert.ToInt32(procElement.Element("property").Element("gainValue").Value);
                        byte[] procId1 = Encoding.Default.GetBytes(procElement.Element("property").Element("procID").Value);
                        int temp5 = procId1.Length > 16 ? 16 : procId1.Length;
                        Array.Copy(procId1, groupCtrl.procID, temp5);
                        byte[] name1 = Encoding.Default.GetBytes(procElement.Element("property").Element("name").Value);
                        int temp6 = name1.Length > 16 ? 16 : name1.Length;
                        Array.Copy(name1, groupCtrl.name, temp6);
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(groupCtrl);
                        break;
                    case ParmControl.tagProcerType.emMixerAux:
                        // TargetId, InNum, OutOff and OutEnd are signed 16-bit values. The
                        // comma-separated Gain list fills Gain from position 0 regardless of
                        // InNum, OutOff or OutEnd.
                        Topo_S.MixerAux_t mixerAux= new Topo_S.MixerAux_t(0);
                        mixerAux.TargetId= Convert.ToInt16(procElement.Element("property").Element("TargetId").Value);
                        mixerAux.InNum= Convert.ToInt16(procElement.Element("property").Element("InNum").Value);
                        mixerAux.OutOff = Convert.ToInt16(procElement.Element("property").Element("OutOff").Value);
                        mixerAux.OutEnd = Convert.ToInt16(procElement.Element("property").Element("OutEnd").Value);
                        string[] auxGains = procElement.Element("property").Element("Gain").Value.Split(',');
                        for (int i = 0; i < auxGains.Length; i++)
                        {
                            mixerAux.Gain[i] = Convert.ToInt16(auxGains[i]);
                        }
                        topoSt.TopoFileData.VertexArray[index].ProcrAttr = DataPack.ToBytes(mixerAux);
                        break;
                    // No struct is built for emHugeMixerAux, so the vertex keeps its shared fields
                    // but ProcrAttr is not assigned.
                    case ParmControl.tagProcerType.emHugeMixerAux:
                        break;
                    // Any type value without a case, including numbers the enum does not define,
                    // leaves ProcrAttr unassigned while keeping the shared fields set above.
                    default:
                        break;
                }
            }
        }
    }
}
