/*
 * Serialises audio processor settings from a device topology into XML and wraps a set of device
 * requests. DataToXml picks a struct layout from a vertex's processor type and turns its raw
 * attribute bytes into that struct with DataPack.ToStruct. It then appends the struct's fields as
 * child elements of the element the caller passed in. SaveToXmlFile2 does the same for every
 * vertex of a device's stored topology, choosing layouts through VertexCollection.TypeDic, and
 * saves the result as a file. The remaining methods only build arguments for SendData; several
 * read the shared DevManager.Ip and send nothing while it is null.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Ixdenex.bas.Manager;
using static Ixdenex.bas.Core.ParmControl;

namespace Ixdenex.bas.Core
{
    public partial class Protocal
    {
        /// <summary>
        /// 保存数据到XML文件
        /// </summary>
        public static void DataToXml(ref XElement proEle, Topo_S.AudProcr_t audprocr)
        {
            // The processor type decides which struct layout ProcrAttr is read as, so a vertex
            // whose bytes do not match its PType gives wrong values in every field written below.
            tagProcerType ptype;
            ptype = audprocr.PType;
            switch (ptype)
            {
                case tagProcerType.emInputCtrl:       ///<  输入通道
                    {
                        // ToStruct returns object, and the cast throws InvalidCastException if it
                        // hands back any type other than InputCtrl_t; every case below follows
                        // this same cast pattern.
                        Topo_S.InputCtrl_t output = (Topo_S.InputCtrl_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.InputCtrl_t));
                        // The hardware attributes are nested as IHWAttr holding MicAttr and
                        // LineAttr, matching the struct's nesting. IHWAttr is added first, so it
                        // comes before the flat fields in the output.
                        XElement inpinfo = new XElement("IHWAttr");
                        XElement mic = new XElement("MicAttr");
                        mic.Add(GetEle("Phant", output.IHWAttr.MicAttr.Phant.ToString()));
                        mic.Add(GetEle("Gain", output.IHWAttr.MicAttr.Gain.ToString()));
                        inpinfo.Add(mic);
                        XElement line = new XElement("LineAttr");
                        line.Add(GetEle("Sensitivity", output.IHWAttr.LineAttr.Sensitivity.ToString()));
                        line.Add(GetEle("Trim", output.IHWAttr.LineAttr.Trim.ToString()));
                        inpinfo.Add(line);
                        proEle.Add(inpinfo);

                        proEle.Add(GetEle("InputIndex", output.InputIndex.ToString()));
                        proEle.Add(GetEle("IType", output.IType.ToString()));
                        proEle.Add(GetEle("Mute", output.Mute.ToString()));
                        proEle.Add(GetEle("Inverted", output.Inverted.ToString()));
                        proEle.Add(GetEle("ChanGain", output.ChanGain.ToString()));
                        // The fixed-size alias byte array is decoded with Encoding.Default, which
                        // is the ANSI code page on .NET Framework and UTF-8 on .NET Core and
                        // later. Every NUL character is then removed, not only the trailing
                        // padding. For example, the bytes "Mic1\0\0\0" become "Mic1".
                        proEle.Add(GetEle("name", Encoding.Default.GetString(output.InputAlias).Replace("\0", "")));
                        proEle.Add(GetEle("MeterProc", output.MeterProc.ToString()));
                        proEle.Add(GetEle("MeterPin", output.MeterPin.ToString()));
                    }
                    break;
                case tagProcerType.emSingalGen:       ///<  信号发生器
                    {
                        Topo_S.SignalGen_t output = (Topo_S.SignalGen_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.SignalGen_t));
                        // The generator's nested frequency and level go under a SingalGenAttr
                        // child, while the availability flag and generator type stay at the top
                        // level of proEle.
                        XElement sngen = new XElement("SingalGenAttr");
                        sngen.Add(GetEle("Freq", output.SignalGenAttr.Freq.ToString()));
                        sngen.Add(GetEle("Level", output.SignalGenAttr.Level.ToString()));
                        proEle.Add(sngen);
                        proEle.Add(GetEle("Avail", output.Avail.ToString()));
                        proEle.Add(GetEle("SignalGenType", output.SignalGenType.ToString()));
                    }
                    break;
                case tagProcerType.emRouter:          ///<  路由
                    {
                        Topo_S.Router_t output = (Topo_S.Router_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Router_t));
                        // InputIndex is flattened into one comma-separated text value with no
                        // trailing comma. For example, {0, 3, 5} gives "0,3,5", and an empty array
                        // gives an empty element.
                        string str = "";
                        for (int i = 0; i < output.InputIndex.Length; i++)
                        {
                            str += output.InputIndex[i];
                            if (i != output.InputIndex.Length - 1)
                            {
                                str += ",";
                            }
                        }
                        proEle.Add(GetEle("Input", str));
                        proEle.Add(GetEle("InputNum", output.InputNum.ToString()));
                        proEle.Add(GetEle("OutputNum", output.OutputNum.ToString()));
                    }
                    break;
                case tagProcerType.emMeter:           ///<  计量表
                    {
                        Topo_S.Meter_t output = (Topo_S.Meter_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Meter_t));
                        // From here on, most fields go to GetEle as their raw values rather than
                        // as ToString results, so formatting depends on the GetEle overload
                        // chosen. Element names do not always match field names; for example,
                        // Threshold is written as ThresHold.
                        proEle.Add(GetEle("InputNum", output.InputNum));
                        proEle.Add(GetEle("InfiniteHold", output.InfiniteHold));
                        proEle.Add(GetEle("HoldEnable", output.HoldEnable));
                        proEle.Add(GetEle("AutoTrace", output.AutoTrace));
                        proEle.Add(GetEle("HoldTime", output.HoldTime));
                        proEle.Add(GetEle("ThresHold", output.Threshold));
                        proEle.Add(GetEle("MeterType", output.MeterType));
                        proEle.Add(GetEle("DefaultChn", output.DefaultChn));
                        // Each PTZ entry becomes its own repeated PtzCtrlInfo sibling, in array
                        // order. A reader must rely on position to match entries back to indexes,
                        // and the Band field is written under the name Bind.
                        for (int i = 0; i < output.PtzCtrlInfo.Length; i++)
                        {
                            XElement ptz = new XElement("PtzCtrlInfo");
                            ptz.Add(GetEle("Bind", output.PtzCtrlInfo[i].Band));
                            ptz.Add(GetEle("MeterChn", output.PtzCtrlInfo[i].MeterChn));
                            ptz.Add(GetEle("Priority", output.PtzCtrlInfo[i].Priority));
                            ptz.Add(GetEle("PtzAddr", output.PtzCtrlInfo[i].PtzAddr));
                            ptz.Add(GetEle("PtzPreset", output.PtzCtrlInfo[i].PtzPreset));
                            ptz.Add(GetEle("PtzProtocol", output.PtzCtrlInfo[i].PtzProtocol));
                            ptz.Add(GetEle("SerialNum", output.PtzCtrlInfo[i].SerialNum));
                            proEle.Add(ptz);
                        }
                    }
                    break;
                case tagProcerType.emExpand:          ///<  扩展器
                    {
                        Topo_S.Expander_t output = (Topo_S.Expander_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Expander_t));
                        proEle.Add(GetEle("ByPass", output.ByPass));
                        proEle.Add(GetEle("Attack", output.EAttack));
                        proEle.Add(GetEle("Decay", output.EDecay));
                        proEle.Add(GetEle("Ratio", output.ERatio));
                        proEle.Add(GetEle("ThresHold", output.EThresHold));
                    }
                    break;
                case tagProcerType.emParamEQ:         ///<  参数均衡器
                    {
                        Topo_S.ParamEqualizer_t output = (Topo_S.ParamEqualizer_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.ParamEqualizer_t));
                        // Each filter section becomes a repeated PEQFilter element with its
                        // frequency, level and Q nested under FilterAttr. After all sections come
                        // the section count, written under the name peq_t, and ByPassAll.
                        for (int i = 0; i < output.PEQFilter.Length; i++)
                        {
                            XElement peq = new XElement("PEQFilter");
                            peq.Add(GetEle("ByPass", output.PEQFilter[i].ByPass));
                            // FType is cast to int, so the XML holds the enum's numeric value
                            // instead of its member name; the crossover corners below do the same.
                            peq.Add(GetEle("FType", ((int)output.PEQFilter[i].FType).ToString()));
                            XElement filter = new XElement("FilterAttr");
                            filter.Add(GetEle("Freq", output.PEQFilter[i].FilterAttr.Freq));
                            filter.Add(GetEle("Level", output.PEQFilter[i].FilterAttr.Level));
                            filter.Add(GetEle("QValue", output.PEQFilter[i].FilterAttr.QValue));
                            peq.Add(filter);
                            proEle.Add(peq);
                        }
                        proEle.Add(GetEle("peq_t", output.PEQSectionNum));
                        proEle.Add(GetEle("ByPassAll", output.ByPassAll));
                    }
                    break;
                case tagProcerType.emCompressor:      ///<  压缩器
                    {
                        Topo_S.Compressor_t output = (Topo_S.Compressor_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Compressor_t));
                        proEle.Add(GetEle("ByPass", output.ByPass));
                        proEle.Add(GetEle("CAttack", output.CAttack));
                        proEle.Add(GetEle("CDecay", output.CDecay));
                        proEle.Add(GetEle("CGain", output.CGain));
                        proEle.Add(GetEle("CThresHold", output.CThresHold));
                        proEle.Add(GetEle("CRatio", output.CRatio));
                    }
                    break;
                case tagProcerType.emAGC:             ///<  自动增益控制
                    {
                        Topo_S.AGC_t output = (Topo_S.AGC_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.AGC_t));
                        proEle.Add(GetEle("ByPass", output.ByPass));
                        proEle.Add(GetEle("AttackTime", output.AttackTime));
                        proEle.Add(GetEle("DecayTime", output.DecayTime));
                        proEle.Add(GetEle("TargetLevel", output.TargetLevel));
                        proEle.Add(GetEle("MaxGain", output.MaxGain));
                        proEle.Add(GetEle("Threshold", output.ThreshHold));
                        proEle.Add(GetEle("Ratio", output.Ratio));
                    }
                    break;
                case tagProcerType.emAutoMixer:       ///<  自动混音器
                    {
                        Topo_S.AutoMixer_t output = (Topo_S.AutoMixer_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.AutoMixer_t));
                        // The auto mixer writes lowercase element names, unlike most other
                        // processors, so a reader must match these exact spellings.
                        proEle.Add(GetEle("bypass", output.ByPass));
                        proEle.Add(GetEle("slope", output.Slope));
                        proEle.Add(GetEle("response", output.Response));
                        proEle.Add(GetEle("channel", output.InputChnnNum));
                        proEle.Add(GetEle("gain_out", output.GainOut));
                        proEle.Add(GetEle("automix", output.Automix));
                        proEle.Add(GetEle("mute", output.Mute));
                        // Priority and Gain are each joined into comma-separated strings, in the
                        // same way as the router inputs, and written after the scalar fields.
                        string strpri = "";
                        for (int i = 0; i < output.Priority.Length; i++)
                        {
                            strpri += output.Priority[i];
                            if (i != output.Priority.Length - 1)
                            {
                                strpri += ",";
                            }
                        }
                        string strg = "";
                        for (int i = 0; i < output.Gain.Length; i++)
                        {
                            strg += output.Gain[i];
                            if (i != output.Gain.Length - 1)
                            {
                                strg += ",";
                            }
                        }
                        proEle.Add(GetEle("priority", strpri));
                        proEle.Add(GetEle("gain", strg));
                    }
                    break;
                case tagProcerType.emMixer:           ///<  混音器
                    {
                        Topo_S.Mixer_t output = (Topo_S.Mixer_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Mixer_t));
                        //输入的逻辑信号
                        string strInput = "";
                        for (int i = 0; i < 32; i++)
                        {
                            strInput += output.InputGain[i];
                            if (i != 32 - 1)
                            {
                                strInput += ",";
                            }
                        }

                        string strInputNew = "";
                        // Entries from index 32 to the end of InputGain are joined into the
                        // OutputGain value. If the array has 32 entries or fewer, this string
                        // stays empty.
                        for (int i = 32; i < output.InputGain.Length; i++)
                        {
                            strInputNew += output.InputGain[i];
                            if (i != output.InputGain.Length - 1)
                            {
                                strInputNew += ",";
                            }
                        }


                        string strOutput = "";
                        // OutputMask is joined and written under the element name InputMask.
                        for (int i = 0; i < output.OutputMask.Length; i++)
                        {
                            strOutput += output.OutputMask[i];
                            if (i != output.OutputMask.Length - 1)
                            {
                                strOutput += ",";
                            }
                        }
                        proEle.Add(GetEle("InputMask", strOutput));
                        // Slices the first 32 InputGain entries into one "input" element per
                        // output. With OutputNums 4, sliceSize is 8, giving entries 0-7, 8-15, 16-23 and
                        // 24-31. OutputNums must be nonzero, or this division throws.
                        int sliceSize = 32 / output.OutputNums;
                        int n = 0;
                        // One InputGain element collects one "input" child per output, each
                        // holding that output's slice of the first 32 gains as a comma-separated
                        // string.
                        XElement input = new XElement("InputGain");
                        int m = 0;
                        for (int i = 0; i < output.OutputNums; i++)
                        {
                            // The last slice always runs to entry 32, so any remainder from the
                            // integer division goes to it. With OutputNums 3, sliceSize is 10, giving
                            // entries 0-9, 10-19 and 20-31.
                            if (output.OutputNums - 1 == i)
                            {
                                m = 32;
                            }
                            else
                            {
                                m = n + sliceSize;
                            }
                            strInput = "";
                            // The loop indexes InputGain up to entry 31, so the array must hold at
                            // least 32 values or this throws IndexOutOfRangeException.
                            for (int j = n; j < m; j++)
                            {
                                // Only the final entry of a slice is written without a trailing
                                // comma. With entries 8 to 15 holding 0 through 7, the result is
                                // "0,1,2,3,4,5,6,7".
                                if (j == m - 1)
                                {
                                    strInput += output.InputGain[j];
                                }
                                else
                                {
                                    strInput += output.InputGain[j] + ",";
                                }
                            }
                            input.Add(GetEle("input", strInput));
                            // n always advances by sliceSize, even after the last slice, because that
                            // slice ends at 32 rather than at n + sliceSize.
                            n = n + sliceSize;
                        }
                        // The element order is fixed: the sliced InputGain block, then OutputGain,
                        // then the input and output counts.
                        proEle.Add(input);
                        proEle.Add(GetEle("OutputGain", strInputNew));
                        proEle.Add(GetEle("InputNum", output.InputNums));
                        proEle.Add(GetEle("OutputNum", output.OutputNums));
                    }
                    break;
                case tagProcerType.emDucker:          ///<  避让器
                    {
                        // Ducker, ANC, ANS and AEC settings are written as flat lowercase
                        // elements. For example, AttackTime becomes attack and ReleaseTime becomes
                        // release.
                        Topo_S.Ducker_t output = (Topo_S.Ducker_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Ducker_t));
                        proEle.Add(GetEle("bypass", output.ByPass));
                        proEle.Add(GetEle("gain", output.Gain));
                        proEle.Add(GetEle("threshold", output.ThresHold));
                        proEle.Add(GetEle("attack", output.AttackTime));
                        proEle.Add(GetEle("hold", output.HoldTime));
                        proEle.Add(GetEle("release", output.ReleaseTime));
                        proEle.Add(GetEle("depth", output.Depth));
                    }
                    break;
                case tagProcerType.emANC:             ///<  自动噪声控制
                    {
                        Topo_S.ANC_t output = (Topo_S.ANC_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.ANC_t));
                        proEle.Add(GetEle("bypass", output.ByPass));
                        proEle.Add(GetEle("threshold", output.Threshold));
                        proEle.Add(GetEle("gain_max", output.Gain_Max));
                        proEle.Add(GetEle("gain_min", output.Gain_Min));
                        proEle.Add(GetEle("gain_ratio", output.Gain_Ratio));
                        proEle.Add(GetEle("speed", output.Speed));
                        proEle.Add(GetEle("gap_threshold", output.Gap_Threshold));
                        proEle.Add(GetEle("gap_time", output.Gap_Time));
                        proEle.Add(GetEle("gap_interval", output.Gap_Interval));
                        proEle.Add(GetEle("update_interval", output.Update_Interval));
                    }
                    break;
                case tagProcerType.emAFC:             ///<  自动反馈抑制
                    {
                        // Only the bypass flag is written for this processor, so any other AFC_t
                        // fields are left out of the XML.
                        Topo_S.AFC_t output = (Topo_S.AFC_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.AFC_t));
                        proEle.Add(GetEle("ByPass", output.ByPass));

                    }
                    break;
                case tagProcerType.emANS:             ///<  自动噪音抑制
                    {
                        Topo_S.ANS_t output = (Topo_S.ANS_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.ANS_t));
                        proEle.Add(GetEle("bypass", output.ByPass));
                        proEle.Add(GetEle("level", output.Level));
                    }
                    break;
                case tagProcerType.emAEC:             ///<  声回音消除
                    {
                        Topo_S.AEC_t output = (Topo_S.AEC_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.AEC_t));
                        proEle.Add(GetEle("bypass", output.ByPass));
                        proEle.Add(GetEle("sample_rate", output.SampleRate));
                        proEle.Add(GetEle("aec_param", output.AecParam));
                        proEle.Add(GetEle("dt_param", output.DtParam));
                        proEle.Add(GetEle("nlp_param", output.NlpParam));
                        proEle.Add(GetEle("ns_param", output.NsParam));
                        proEle.Add(GetEle("agc_param", output.AgcParam));
                        proEle.Add(GetEle("ref_param", output.RefParam));
                    }
                    break;
                case tagProcerType.emDelay:           ///<  延时器
                    {
                        Topo_S.Delay_t output = (Topo_S.Delay_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Delay_t));
                        proEle.Add(GetEle("ByPass", output.ByPass));
                        proEle.Add(GetEle("MSec", output.MSec));
                        proEle.Add(GetEle("USec", output.USec));
                    }
                    break;
                case tagProcerType.emCrossor:         ///<  交叉滤波器
                    {
                        Topo_S.CrossoverF_t output = (Topo_S.CrossoverF_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.CrossoverF_t));
                        // The low and high corners are each nested with their type as an int,
                        // frequency and bypass. The overall Bypass and the two gains follow, with
                        // HighGain written as HLevel and LowGain as LLevel.
                        XElement lc = new XElement("LCorner");
                        lc.Add(GetEle("Type", ((int)output.LCorner.Type).ToString()));
                        lc.Add(GetEle("Freq", output.LCorner.Freq));
                        lc.Add(GetEle("Bypass", output.LCorner.Bypass));

                        XElement hc = new XElement("HCorner");
                        hc.Add(GetEle("Type", ((int)output.HCorner.Type).ToString()));
                        hc.Add(GetEle("Freq", output.HCorner.Freq));
                        hc.Add(GetEle("Bypass", output.HCorner.Bypass));

                        proEle.Add(lc);
                        proEle.Add(hc);
                        proEle.Add(GetEle("Bypass", output.Bypass));
                        proEle.Add(GetEle("HLevel", output.HighGain));
                        proEle.Add(GetEle("LLevel", output.LowGain));
                    }
                    break;
                case tagProcerType.emGraphicEQ:       ///<  图形均衡器
                    {
                        Topo_S.GraphicEqualizer_t output = (Topo_S.GraphicEqualizer_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.GraphicEqualizer_t));
                        // All graphic EQ band gains go into one comma-separated GEQGain value. The
                        // section count, ByPassAll and Bandwidth are written as separate elements.
                        string strInput = "";
                        for (int i = 0; i < output.GEQGain.Length; i++)
                        {
                            strInput += output.GEQGain[i];
                            if (i != output.GEQGain.Length - 1)
                            {
                                strInput += ",";
                            }
                        }
                        proEle.Add(GetEle("GEQGain", strInput));
                        proEle.Add(GetEle("GEQSectionNum", output.GEQSectionNum));
                        proEle.Add(GetEle("ByPassAll", output.ByPassAll));
                        proEle.Add(GetEle("Bandwidth", output.Bandwidth));
                    }
                    break;
                case tagProcerType.emInverted:        ///<  反向器
                    {
                        Topo_S.Inverted_t output = (Topo_S.Inverted_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Inverted_t));
                        proEle.Add(GetEle("Inverted", output.Inverted));

                    }
                    break;
                case tagProcerType.emGain:            ///<  增益
                    {
                        Topo_S.Gain_t output = (Topo_S.Gain_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Gain_t));
                        proEle.Add(GetEle("Mute", output.Mute));
                        proEle.Add(GetEle("MasterGain", output.MasterGain));
                        proEle.Add(GetEle("ChanGain", output.ChanGain));
                    }
                    break;
                case tagProcerType.emLimiter:         ///<  音频限制器
                    {
                        Topo_S.Limiter_t output = (Topo_S.Limiter_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.Limiter_t));
                        proEle.Add(GetEle("ByPass", output.ByPass));
                        proEle.Add(GetEle("LAttack", output.LAttack));
                        proEle.Add(GetEle("LDecay", output.LDecay));
                        proEle.Add(GetEle("LGain", output.LGain));
                        proEle.Add(GetEle("LThresHold", output.LThresHold));
                        proEle.Add(GetEle("LRatio", output.LRatio));
                    }
                    break;
                case tagProcerType.emOutputCtrl:      ///<  输出端口
                    {
                        // The output port uses the same alias decoding as the input channel.
                        // Sensitivity is written under the short name sens.
                        Topo_S.OutputCtrl_t output = (Topo_S.OutputCtrl_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.OutputCtrl_t));
                        proEle.Add(GetEle("OutputIndex", output.OutputIndex));
                        proEle.Add(GetEle("Mute", output.Mute));
                        proEle.Add(GetEle("Inverted", output.Inverted));
                        proEle.Add(GetEle("ChanGain", output.ChanGain));
                        proEle.Add(GetEle("name", Encoding.Default.GetString(output.OutputAlias).Replace("\0", "")));
                        proEle.Add(GetEle("sens", output.Sensitivity));
                        proEle.Add(GetEle("MeterPin", output.MeterPin));
                    }
                    break;
                case tagProcerType.emHugeMixerAux:    ///<  专业混音器辅助
                    {
                        // The struct is converted, but no fields are added, so proEle gets no
                        // children for this processor type.
                        Topo_S.HugeMixerAux_t output = (Topo_S.HugeMixerAux_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.HugeMixerAux_t));
                    }
                    break;
                case tagProcerType.emDCA:             ///<  DCA控制
                    {
                        Topo_S.DCACtrl_t output = (Topo_S.DCACtrl_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.DCACtrl_t));
                        proEle.Add(GetEle("index", output.index));
                        // Both name and procID are fixed-size byte arrays, decoded with
                        // Encoding.Default and stripped of all NULs, in the same way as the
                        // channel aliases.
                        proEle.Add(GetEle("name", Encoding.Default.GetString(output.name).Replace("\0", "")));
                        proEle.Add(GetEle("type", output.type));
                        proEle.Add(GetEle("gainPercent", output.gainPercent));
                        proEle.Add(GetEle("procID", Encoding.Default.GetString(output.procID).Replace("\0", "")));
                        proEle.Add(GetEle("Mute", output.Mute));

                    }
                    break;
                case tagProcerType.emGroup:           ///<  Group控制
                    {
                        // Group control mirrors the DCA case, but writes gainValue where DCA
                        // writes gainPercent.
                        Topo_S.GroupCtrl_t output = (Topo_S.GroupCtrl_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.GroupCtrl_t));
                        proEle.Add(GetEle("index", output.index));
                        proEle.Add(GetEle("name", Encoding.Default.GetString(output.name).Replace("\0", "")));
                        proEle.Add(GetEle("type", output.type));
                        proEle.Add(GetEle("gainValue", output.gainValue));
                        proEle.Add(GetEle("procID", Encoding.Default.GetString(output.procID).Replace("\0", "")));
                        proEle.Add(GetEle("Mute", output.Mute));
                    }
                    break;
                case tagProcerType.emMixerAux:        ///<  混音器辅助
                    {
                        Topo_S.MixerAux_t output = (Topo_S.MixerAux_t)DataPack.ToStruct(audprocr.ProcrAttr, typeof(Topo_S.MixerAux_t));
                        // Target, input count and output range come first as scalars, followed by
                        // the whole Gain array joined with commas.
                        proEle.Add(GetEle("TargetId", output.TargetId));
                        proEle.Add(GetEle("InNum", output.InNum));
                        proEle.Add(GetEle("OutOff", output.OutOff));
                        proEle.Add(GetEle("OutEnd", output.OutEnd));
                        string strInput = "";
                        for (int i = 0; i < output.Gain.Length; i++)
                        {
                            strInput += output.Gain[i];
                            if (i != output.Gain.Length - 1)
                            {
                                strInput += ",";
                            }
                        }
                        proEle.Add(GetEle("Gain", strInput));

                    }
                    break;
                // These types and any type not listed fall through to break, leaving proEle
                // unchanged.
                case tagProcerType.emDevice:          ///<  设备
                    break;
                case tagProcerType.emGate:            ///<  噪音门限
                    break;
                case tagProcerType.emSplitter:        ///<  分流器
                    break;
                case tagProcerType.emFilter:          ///<  滤波器
                    break;
                case tagProcerType.emRoutewayout:     ///<  路由输出
                    break;
                case tagProcerType.emRoutewayin:      ///<  路由输入
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false without touching the file when no device info is found for devIp.
        /// Otherwise it writes a document rooted at Topo to fileDir and returns true;
        /// XDocument.Save creates or overwrites that file, and any I/O error propagates as an
        /// exception.
        /// </summary>
        public static bool SaveToXmlFile2(IPAddress devIp, string fileDir)
        {
            SubDevice.devinfo inData;
            if (SubDevice.GetDevInfo(devIp, out inData))
            {
                XDocument xMeta = new XDocument();
                XElement xElement = new XElement("Topo");
                // The vertices come from the topology already held in the device info, so the file
                // reflects whatever state was last stored there rather than a fresh read from the
                // device.
                Topo_S.topoGraph_t topoFileData = inData.topomatStruct.TopoFileData;

                for (int i = 0; i < topoFileData.VertexArray.Length; i++)
                {
                    // Vertices whose type has no entry in TypeDic are skipped silently, so the
                    // file can hold fewer elements than VertexArray has entries.
                    if (VertexCollection.TypeDic.ContainsKey(topoFileData.VertexArray[i].PType) == true)
                    {
                        object ts = DataPack.ToStruct(topoFileData.VertexArray[i].ProcrAttr,
                                                           VertexCollection.TypeDic[topoFileData.VertexArray[i].PType]);
                        // Unlike DataToXml, this path leaves element naming to StructToXEle, which
                        // builds the vertex's element from the converted struct.
                        xElement.Add(StructToXEle(ts));
                    }
                }
                xMeta.Add(xElement);
                xMeta.Save(fileDir);
                return true;
            }
            return false;
        }

        #region 获取开机预案信息
        /// <summary>
        /// topo is narrowed to ushort, which keeps only its low 16 bits. For example, 65536 is sent
        /// as 0.
        /// </summary>
        public static bool GetPresetInfo(IPAddress targetIp, uint topo)
        {
            return SendData(targetIp, EInfoType.MsgGetPresetReq, (ushort)topo);
        }
        #endregion

        #region 获取开机预案
        /// <summary>
        /// Returns false without sending while DevManager.Ip is null; otherwise it returns
        /// SendData's result for a topology-management request carrying num.
        /// </summary>
        public static bool GetPresetNewInfo(ushort num)
        {
            if (DevManager.Ip == null)
            {
                return false;
            }
            return SendData(DevManager.Ip, 0, EInfoType.MsgDspTopoManageReq, 0, 0, num, 1);
        }
        /// <summary>
        /// Sends the same request as GetPresetNewInfo, except that the fourth argument is 6 instead
        /// of 0, and it has the same null-address check.
        /// </summary>
        public static bool GetStartPreset(ushort num)
        {
            if (DevManager.Ip == null)
            {
                return false;
            }
            return SendData(DevManager.Ip, 0, EInfoType.MsgDspTopoManageReq, 6, 0, num, 1);
        }
        #endregion

        #region 设置开机预案名称
        /// <summary>
        /// Returns void, so a null DevManager.Ip and a failed SendData both go unnoticed by the
        /// caller.
        /// </summary>
        public static void SetPresetName(PresetInfo pnInfo)
        {
            if (DevManager.Ip == null)
            {
                return;
            }
            SendData(DevManager.Ip, pnInfo, EInfoType.MsgDspTopoManageReq, 3, 0, 0, 1);
        }
        /// <summary>
        /// presetName is encoded as UTF-8 into the header. topo and preset are narrowed to byte, so
        /// 300 is sent as 44, and tag is narrowed to ushort.
        /// </summary>
        public static bool SetPresetName(IPAddress targetIp, uint topo, uint preset, string presetName, byte defaultpreset, uint tag)
        {
            TopoMatHdrT thisHrT = new TopoMatHdrT(0,
                                                                     Encoding.UTF8.GetBytes(presetName));
            PresetInfoT outData = new PresetInfoT((byte)topo,
                                                                   (byte)preset,
                                                                   1,
                                                                   defaultpreset,
                                                                   thisHrT
                                                                  );
            return SendData(targetIp, outData, EInfoType.MsgSetPresetNameReq, (ushort)tag);
        }
        #endregion

        #region 系统静音查询
        public static bool GetSysMute(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgSysmuteGetReq);
        }
        #endregion

        #region 系统静音设置
        public static bool SetSysMute(IPAddress targetIp, uint isMute)
        {
            // The double cast keeps only the low 8 bits of isMute, so 256 is sent as 0 and 257 as
            // 1.
            return SendData(targetIp, EInfoType.MsgSysmuteSetReq, (ushort)(byte)isMute);
        }
        #endregion

        #region 获取串口设置
        public static bool GetSerialInfo(IPAddress targetIp)
        {
            return SendData(targetIp, EInfoType.MsgGetSerialReq);
        }

        #endregion
        #region 获取设备信息
        public static bool GetSpecialDevInfo(IPAddress targetIp)
        {
            // Passes the request type along with the response type it pairs with and a data type
            // to SendGetDevInfoDataMsg, and returns that call's result.
            return SendGetDevInfoDataMsg(targetIp, EDataType.DataRcvDev, EInfoType.MsgGetDevReq, EInfoType.MsgGetDevRes);
        }
        #endregion
    }
}
