/*
 * Keeps a local parameter object for each configured DSP processor and keeps these objects in step
 * with the device in both directions. On construction, and again when a topology with a different
 * key is analysed, the objects are built from configuration by reflection. Each notifying field is
 * mapped to its processor index and field index, and a change-handler is attached to it. A field
 * change becomes a Cmd_data sent through Protocal.SetVertex. Device replies given to Process, and
 * vertices given to AnalysisTop, write into the same objects while sending is switched off. A
 * second set of backup objects is filled from the default topology file, and the registered data
 * filters can intercept or rewrite values in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.Core;
using static Ixdenex.bas.Core.ParmControl;
using static Ixdenex.bas.Core.Protocal;
using static Ixdenex.bas.Core.SubDevice;
using static Ixdenex.bas.Core.Topo_S;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Extensions;
using Ixdenex.bas.NetData;
using Ixdenex.bas.NetData.Filter;

namespace Ixdenex.bas.Manager {
    public class VertexCollection : BaseDeviceParam {
        /// <summary>
        /// Created by Init, not by the constructor, so Process needs Init to have run before level
        /// reports can be handled.
        /// </summary>
        private MeterLevelReportProcess _meterLevelProcess;
        /// <summary>
        /// Static and rebuilt by every constructor. AnalysisVertex uses it to pick the struct type
        /// for a processor; processor types not listed here are skipped.
        /// </summary>
        public static Dictionary<tagProcerType, Type> TypeDic;
        /// <summary>
        /// While false, field changes are not sent. Process and AnalysisTop clear it while they
        /// write device data into fields, so those writes are not echoed back to the device.
        /// </summary>
        public bool IsSendToDevice = true;
        public List<BaseParam> DspParamList { get; private set; } = new List<BaseParam>();
        /// <summary>
        /// Keyed by the configured DspName. Each list holds one object per entry in that config's
        /// CompileIndex.
        /// </summary>
        public Dictionary<string, List<BaseParam>> DspParamDic { get; private set; } = new Dictionary<string, List<BaseParam>>();
        public Dictionary<string, List<BaseParam>> BackUpDspParamDic { get; private set; } = new Dictionary<string, List<BaseParam>>();
        /// <summary>
        /// Maps a processor index to its parameter object. When two configs share an index, only
        /// the first object created keeps the entry.
        /// </summary>
        public Dictionary<int, BaseParam> IndexToParamDic { get; private set; } = new Dictionary<int, BaseParam>();
        public Dictionary<int, BaseParam> BackUpIndexToParamDic { get; private set; } = new Dictionary<int, BaseParam>();
        private const string DspParamNamespace = "Ixdenex.bas.DspParams";
        private const string NotifyValueValueFieldName = "Value";
        /// <summary>
        /// Filled by RegeditFilter. Its order matters, because the first filter that accepts a
        /// value or command wins.
        /// </summary>
        private readonly List<IDataFilter> _dataFilterList = new List<IDataFilter>();
        /// <summary>
        /// Order matters: InitParam must fill DspParamList before InitNotifyValue walks it to map
        /// and subscribe the fields.
        /// </summary>
        public VertexCollection() {
            NotifyValueDic = new Dictionary<INotifyValue, NotifyValueInfo>();
            Comparisons();
            InitParam();
            InitNotifyValue();
            RegeditFilter();
        }
        /// <summary>
        /// Local topology files are only applied while no device is current.
        /// </summary>
        public bool CanLoadLocal {
            get {
                return DevManager.CurrentDevice == null;
            }
        }
        public event EventHandler<NetEventArgs> SysMute;
        /// <summary>
        /// The current config's TopoKey must appear in TopoKeyList, because its position picks the
        /// default path to open.
        /// </summary>
        public void Init() {
            int index = DevManager.TopoKeyList.IndexOf((uint)BasicConfig.CurTopoConfig.TopoKey);

            Protocal.OpenLocalTopomatStruct(BasicConfig.ModuleInfo.TopoKey, DevManager.DefaultTopoPaths[index]);
            // A new processor is created on each call. AnalysisTop calls Init on the current
            // vertex after a layout change.
            _meterLevelProcess = new MeterLevelReportProcess(IndexToParamDic);
        }
        public void LoadDefaultTopo() {
            int index = DevManager.TopoKeyList.IndexOf(BasicConfig.ModuleInfo.TopoKey);
            Load(BasicConfig.ModuleInfo.TopoKey, DevManager.DefaultTopoPaths[index], true);
        }
        /// <summary>
        /// When a device is current this does nothing and raises no event. Otherwise the file is
        /// applied through AnalysisTop, then LoadDefaultTopoed or LoadTopoed is raised with the
        /// topology data.
        /// </summary>
        public void Load(uint topokey, string name, bool isDef) {
            if (CanLoadLocal) {
                var topo = Protocal.OpenLocalTopomatStruct(topokey, name).TopoFileData;
                // 把Tologic 标签文件binary -> 当前的 VertexCollection
                AnalysisTop(topo);
                if (isDef) {
                    EventHelper.RaiseNetEvent(LoadDefaultTopoed, this, new NetEventArgs {Obj = topo});
                } else {
                    EventHelper.RaiseNetEvent(LoadTopoed, this, new NetEventArgs { Obj = topo });
                }
            }
        }
        /// <summary>
        /// The same as Load, but reads the topology file through the XML reader.
        /// </summary>
        public void LoadXml(uint topokey, string name, bool isDef) {
            if (CanLoadLocal) {
                var topo = Protocal.OpenLocalTopomatStructXml(topokey, name).TopoFileData;
                // 把Tologic 标签文件binary -> 当前的 VertexCollection
                AnalysisTop(topo);
                if (isDef) {
                    EventHelper.RaiseNetEvent(LoadDefaultTopoed, this, new NetEventArgs { Obj = topo });
                } else {
                    EventHelper.RaiseNetEvent(LoadTopoed, this, new NetEventArgs { Obj = topo });
                }
            }
        }
        /// <summary>
        /// KeepParamsInTopo runs first so that the written file carries the values the fields hold
        /// now. SaveTopoed is raised after the write.
        /// </summary>
        public void Save(string name) {
            //把当前的 VertexCollection -> Tologic 标签文件binary
            KeepParamsInTopo();
            Protocal.SaveTopoToLocal(Ip, name);
            EventHelper.RaiseNetEvent(SaveTopoed, this, EventArgs.Empty);
        }
        /// <summary>
        /// Stores current values the same way as Save, but raises no event.
        /// </summary>
        public void SaveToXmlFile(string name)
        {
            KeepParamsInTopo();
            Protocal.SaveToXmlFile(Ip, name);
        }
        /// <summary>Writes what the parameters hold now into the topology kept for Ip, which the saves write.</summary>
        private void KeepParamsInTopo() {
            devinfo info;
            // With no device info for Ip nothing is stored, and the callers still go on to save.
            if (!GetDevInfo(Ip, out info)) return;
            var cmds = new List<Cmd_data>();
            foreach (var nv in NotifyValueDic.Keys) {
                Cmd_data cmd;
                // Passing nv.Value as the inner value skips the step conversion, so step fields
                // are stored as their absolute value, not a difference. Fields marked
                // NotSendToDevice are stored too, since every mapped key is visited.
                if (GetCommandDataByNotifyValue(nv, nv.Value, out cmd)) cmds.Add(cmd);
            }
            // Commands are grouped by processor index for KeepInTopo.
            Protocal.KeepInTopo(info.topomatStruct.TopoFileData, cmds.ToLookup(c => c.Index));
        }
        private static void Comparisons() {
            TypeDic = new Dictionary<tagProcerType, Type> {
                { tagProcerType.emGroup, typeof (GroupCtrl_t) },
                { tagProcerType.emDCA, typeof (DCACtrl_t) },
                { tagProcerType.emAFC, typeof (AFC_t) },
                { tagProcerType.emAGC, typeof (AGC_t) },
                { tagProcerType.emAutoMixer, typeof (AutoMixer_t) },
                { tagProcerType.emMeter, typeof (Meter_t) },
                { tagProcerType.emCompressor, typeof (Compressor_t) },
                { tagProcerType.emDelay, typeof (Delay_t) },
                { tagProcerType.emDucker, typeof (Ducker_t) },
                { tagProcerType.emGraphicEQ, typeof (GraphicEqualizer_t) },
                { tagProcerType.emParamEQ, typeof (ParamEqualizer_t) },
                { tagProcerType.emExpand, typeof (Expander_t) },
                { tagProcerType.emFilter, typeof (Filter_Info_t) },
                { tagProcerType.emGain, typeof (Gain_t) },
                { tagProcerType.emGate, typeof (Gate_t) },
                { tagProcerType.emSingalGen, typeof (SignalGen_t) },
                { tagProcerType.emInputCtrl, typeof (InputCtrl_t) },
                { tagProcerType.emInverted, typeof (Inverted_t) },
                { tagProcerType.emLimiter, typeof (Limiter_t) },
                { tagProcerType.emMixer, typeof (Mixer_t) },
                { tagProcerType.emMixerAux, typeof (MixerAux_t) },
                { tagProcerType.emHugeMixerAux, typeof (HugeMixerAux_t) },
                { tagProcerType.emOutputCtrl, typeof (OutputCtrl_t) },
                { tagProcerType.emRouter, typeof (Router_t) },
                { tagProcerType.emCrossor, typeof (CrossoverF_t) },
                { tagProcerType.emANC, typeof (ANC_t) },
                { tagProcerType.emAEC, typeof (AEC_t) },
                { tagProcerType.emANS, typeof (ANS_t) },
            };
        }
        public Dictionary<INotifyValue, NotifyValueInfo> NotifyValueDic { get; private set; }
        public event EventHandler<NetEventArgs> LoadTopoed;
        public event EventHandler<NetEventArgs> LoadDefaultTopoed;
        public event EventHandler SaveTopoed;
        /// <summary>
        /// When a notifying value appears more than once, the first info keeps the mapping. Fields
        /// marked NotSendToDevice are mapped but get no change-handler, so their changes are never
        /// sent to the device.
        /// </summary>
        private void InitNotifyValue() {
            //把界面上面定义的通知属性映射到对logic端的相应的参数值上去
            NotifyValueDic = new Dictionary<INotifyValue, NotifyValueInfo>();
            foreach (BaseParam param in DspParamList) {
                foreach (NotifyValueInfo nvInfo in param.CompileFiledList) {
                    if (!NotifyValueDic.ContainsKey(nvInfo.Value)) {
                        NotifyValueDic.Add(nvInfo.Value, nvInfo);
                    }
                    if (!nvInfo.FieldInfo.NotSendToDevice) {
                        nvInfo.Value.PropertyChanged += Value_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Sending is still gated by IsSendToDevice inside SendNotifyValueToDevice.
        /// </summary>
        private void Value_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // 界面数据改变必然触发该事件
            INotifyValue val = sender as INotifyValue;
            if (val != null) {
                // 会触发发送datapack 到logic
                SendNotifyValueToDevice(val);
            }
        }
        /// <summary>
        /// For every DspConfig the type name is built as the DspParams namespace, a dot and
        /// DspType, and a name not found in this assembly throws. For example, a config with
        /// CompileIndex [3, 4] yields two objects with indexes 3 and 4. Both are stored under the
        /// config's DspName and each gets a clone in the backup collections. The collections are
        /// cleared, not replaced, so references to them stay valid.
        /// </summary>
        private void InitParam() {
            //vertex response data: logic参数值 -> C# 实体参数值
            // 本地的DevManager分别实例化所有参数实体模板
            DspParamList.Clear();
            DspParamDic.Clear();
            IndexToParamDic.Clear();
            BackUpIndexToParamDic.Clear();
            BackUpDspParamDic.Clear();
            var curAss = Assembly.GetExecutingAssembly();
            // Sets the shared DspConfigs to those of the current topology config before they are
            // read below.
            BasicConfig.DspConfigs = BasicConfig.CurTopoConfig.DspConfigs;
            //实例化所有支持的参数实体
            foreach (DspConfig config in BasicConfig.DspConfigs) {
                string typeFlag = DspParamNamespace + "." + config.DspType;
                var type = curAss.GetType(typeFlag, false);
                if (type != null) {
                    if (!DspParamDic.ContainsKey(config.DspName)) {
                        DspParamDic.Add(config.DspName, new List<BaseParam>());
                        BackUpDspParamDic.Add(config.DspName, new List<BaseParam>());
                    }
                    //一种类型的dsp param根据index创建实例
                    foreach (var index in config.CompileIndex) {
                        var param = (BaseParam)curAss.CreateInstance(typeFlag);
                        param.CompileType = config.CompileType;
                        param.CompileIndex = index;
                        param.Name = config.DspName;
                        //设置配置
                        SetConfigPropertyValue(type, param, config.CustomPropertys);
                        //初始化参数实体
                        param.InitParam();
                        DspParamList.Add(param);
                        DspParamDic[config.DspName].Add(param);
                        // Cloned after configuration and InitParam, so each backup starts with the
                        // same settings as its live object.
                        var backUpParam = (BaseParam)param.Clone();
                        BackUpDspParamDic[config.DspName].Add(backUpParam);
                        if (!IndexToParamDic.ContainsKey(param.CompileIndex)) {
                            IndexToParamDic.Add(param.CompileIndex, param);
                        }
                        if (!BackUpIndexToParamDic.ContainsKey(backUpParam.CompileIndex)) {
                            BackUpIndexToParamDic.Add(backUpParam.CompileIndex, backUpParam);
                        }
                    }
                } else {
                    throw new Exception("配置文件错误: 未定义的类型" + typeFlag);
                }
            }
        }
        /// <summary>
        /// Entries with a null Value are skipped, and a name that is not a public instance member
        /// throws. Only the first member found for a name is used, and members that are neither
        /// property nor field are ignored. A member of generic type is treated as a wrapper: its
        /// Value property is set on the existing wrapper instance instead of the member being
        /// replaced.
        /// </summary>
        private void SetConfigPropertyValue(Type objType, BaseParam param, List<PropertyValue> values) {
            foreach (var pv in values) {
                if (pv.Value != null) {
                    var members = objType.GetMember(pv.Name, BindingFlags.Public | BindingFlags.Instance);
                    if (members.Length != 0) {
                        if (members[0].MemberType == MemberTypes.Property) {
                            var proinfo = members[0] as PropertyInfo;
                            if (proinfo.PropertyType.IsGenericType) {
                                var valueInfo = proinfo.PropertyType.GetProperty(NotifyValueValueFieldName);
                                var obj = MyConvert.ConvertTo(pv.Value, valueInfo.PropertyType);
                                valueInfo.SetValue(proinfo.GetValue(param, null), obj, null);
                            } else {
                                var obj = MyConvert.ConvertTo(pv.Value, proinfo.PropertyType);
                                proinfo.SetValue(param, obj, null);
                            }
                        } else if (members[0].MemberType == MemberTypes.Field) {
                            var fieldinfo = members[0] as FieldInfo;
                            if (fieldinfo.FieldType.IsGenericType) {
                                var valueInfo = fieldinfo.FieldType.GetProperty(NotifyValueValueFieldName);
                                var obj = MyConvert.ConvertTo(pv.Value, valueInfo.PropertyType);
                                valueInfo.SetValue(fieldinfo.GetValue(param), obj, null);
                            } else {
                                var obj = MyConvert.ConvertTo(pv.Value, fieldinfo.FieldType);
                                fieldinfo.SetValue(param, obj);
                            }
                        }
                    } else {
                        throw new Exception("Dsp配置信息错误: " + objType.Name + " 不存在 " + pv.Name);
                    }
                }
            }
        }
        /// <summary>
        /// Creates one instance of every type in this assembly that implements IDataFilter, by full
        /// name through CreateInstance. The order returned by GetTypes decides filter priority.
        /// </summary>
        private void RegeditFilter() {
            _dataFilterList.Clear();
            var filterInterfaceName = typeof(IDataFilter).FullName;
            var curAss = Assembly.GetExecutingAssembly();
            var filterTypeArray = curAss.GetTypes().Where(type => type.GetInterface(filterInterfaceName) != null);
            foreach (var type in filterTypeArray) {
                var filterInfo = (IDataFilter)curAss.CreateInstance(type.FullName);
                _dataFilterList.Add(filterInfo);
            }
        }
        /// <summary>
        /// Null or failed packets are dropped. Only packets not from the local IP, or with MsgAck
        /// 52, are handled, and when a device is current they must come from its IP. Level reports
        /// need an online topology to be loaded. Sysmute replies are raised as events. Every other
        /// message is read as a Cmd_data and applied only when its index has a local object.
        /// </summary>
        public override void Process(CorePackData codeData) {
            if (codeData == null) return;
            if (codeData.Result != StrCode.Success) return;
            if (!codeData.Ip.Equals(UDP.LocalIP) || codeData.MsgAck == 52) {
                if (DevManager.CurrentDevice != null && !codeData.Ip.Equals(DevManager.CurrentDevice.Ip)) return;
                IsSendToDevice = false;
                if (codeData.MessageType == EInfoType.MsgLevelReportRes) {
                    if (DevManager.CurrentDevice != null && DevManager.IsOnlineTopoLoaded) {
                        _meterLevelProcess.ProcessLevelValue(codeData);
                    }
                } else if (codeData.MessageType == EInfoType.MsgSysmuteGetRes || codeData.MessageType == EInfoType.MsgSysmuteSetRes) {
                    EventHelper.RaiseNetEvent(SysMute, this, new NetEventArgs(codeData));
                } else {
                    var cmdData = (Cmd_data)codeData.ObjData;
                    //收到参数\dsp回传
                    if (IndexToParamDic.ContainsKey((int)cmdData.Index)) {
                        SetCmdDataToParamValue(cmdData);
                    }
                }
                IsSendToDevice = true;
            }
        }

        /// <summary>
        /// Writes into the current vertex's objects, not necessarily this one's. A pre-filter that
        /// accepts the command consumes it. Fields are matched by FieldIndex equal to Item; if
        /// several match, the first whose first ItemIndexs entry equals value[0] is used. For
        /// example, with fields [0] and [1] under Item 5, value [1, -20] selects the second and
        /// sets it to -20.
        /// </summary>
        private bool SetCmdDataToParamValue(Cmd_data cmdData) {
            //通知界面值
            var index = (int)cmdData.Index;
            if (DevManager.CurrentVertex.IndexToParamDic.ContainsKey(index)) {
                if (_dataFilterList.Any(filter => filter.PreFilterCmdData(cmdData)))
                    return true;
                var nvInfoArray = DevManager.CurrentVertex.IndexToParamDic[index].CompileFiledList
                    .Where(i => i.FieldInfo.FieldIndex == cmdData.Item).ToArray();
                NotifyValueInfo nvInfo = null;
                if (nvInfoArray.Length > 1) {
                    nvInfo = nvInfoArray.FirstOrDefault(i => i.FieldInfo.ItemIndexs[0] == cmdData.value[0]);
                } else if (nvInfoArray.Length == 1) {
                    nvInfo = nvInfoArray[0];
                }
                if (nvInfo != null) {
                    nvInfo.Value.Value = GetNotifyValueValue(nvInfo, cmdData.value);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Needs the current value to be non-null, because its type is the conversion target.
        /// String fields decode the whole array; every other type takes only the last element.
        /// </summary>
        private object GetNotifyValueValue(NotifyValueInfo info, int[] data) {
            object result = null;
            if (info.Value.Value is string) {
                result = MyConvert.IntArrayToStr(data);
            } else {
                result = MyConvert.ConvertTo(data[data.Length - 1], info.Value.Value.GetType());
            }
            return result;
        }
        /// <summary>
        /// Does nothing while sending is off, when the value is not mapped, or when no topology key
        /// is known for Ip.
        /// </summary>
        public void SendNotifyValueToDevice(INotifyValue value) {
            Cmd_data cmdData;
            uint topoKey;
            //是否开启参数监控
            if (IsSendToDevice && GetCommandDataByNotifyValue(value, out cmdData)) {
                //得到传输参数到设备的参数值
                if (SubDevice.GetTopoKey(Ip, out topoKey)) {
                    Protocal.SetVertex(Ip, topoKey, cmdData);
                }
            }
        }
        // C#实体 -> 底层能识别的 cmdData（命令数据宏）
        private bool GetCommandDataByNotifyValue(INotifyValue nv, out Cmd_data cmdData) {
            return GetCommandDataByNotifyValue(nv, null, out cmdData);
        }
        // C#实体 -> 底层能识别的 cmdData（命令数据宏）
        private bool GetCommandDataByNotifyValue(INotifyValue nv, object innerValue, out Cmd_data cmdData) {
            if (NotifyValueDic.ContainsKey(nv)) {
                var nvInfo = NotifyValueDic[nv];
                if (innerValue == null) {
                    innerValue = nvInfo.Value.Value;
                    if (nvInfo.Value.IsSetp) {
                        innerValue = Convert.ToInt32(nvInfo.Value.Value) - Convert.ToInt32(nvInfo.Value.OldValue);
                    }
                }
                int[] data = null;
                foreach (var filter in _dataFilterList.Where(
                        filter => filter.PreFilterNotifyValue(nv, innerValue, out data))) {
                    break;
                }
                if (data == null) {
                    //根据情况组建参数数组
                    data = GetCmdDataValue(nvInfo, innerValue);
                }
                cmdData = new Cmd_data((uint)nvInfo.Param.CompileIndex, nvInfo.FieldInfo.FieldIndex, data);
                foreach (var filter in _dataFilterList) {
                    if (filter.ChangeCmdData(ref cmdData)) {
                        break;
                    }
                }
                return true;
            }
            cmdData = new Cmd_data();
            return false;
        }
        // C#实体 - innerValue/value -> int[] data
        private int[] GetCmdDataValue(NotifyValueInfo info, object value) {
            if (value is string) {
                return MyConvert.StrTo4IntArray(value.ToString());
            }
            int[] data = null;
            if (info.FieldInfo.Type == CompileFiledType.Normal) {
                data = new int[1];
            } else if (info.FieldInfo.Type == CompileFiledType.Collection) {
                data = new int[info.FieldInfo.ItemIndexs.Length + 1];
                for (int i = 0; i < info.FieldInfo.ItemIndexs.Length; i++) {
                    data[i] = info.FieldInfo.ItemIndexs[i];
                }
            }
            data[data.Length - 1] = Convert.ToInt32(value);
            return data;
        }
        public event EventHandler<NetEventArgs> ReBindDataEvent;
        public event EventHandler<NetEventArgs> ChangedTopoEvent;
        /// <summary>
        /// The default topology for the current key, reopened on each AnalysisTop call and used
        /// only to fill the backup objects.
        /// </summary>
        private topoGraph_t topobak;
        public void AnalysisTop(topoGraph_t topo) {
            // A different layout key rebuilds every parameter object, notification mapping and
            // filter before the vertices are applied. Objects from the old layout stop receiving
            // updates. If no config matches the key, the old layout and its objects stay.
            if (BasicConfig.CurTopoConfig != null && topo.Topokey != BasicConfig.CurTopoConfig.TopoKey) {
                var topoConfig = BasicConfig.TopoConfigs.Find(d => d.TopoKey == topo.Topokey);
                if (topoConfig != null) {
                    BasicConfig.CurTopoConfig = topoConfig;
                    InitParam();
                    InitNotifyValue();
                    RegeditFilter();
                    if (DevManager.CurrentVertex != null)
                        DevManager.CurrentVertex.Init();
                }
            }
            // Sending is switched off so that filling fields from the topology does not send each
            // value back to the device.
            IsSendToDevice = false;
            {
                if (topo.VertexArray != null) {
                    foreach (var vertex in topo.VertexArray) {
                        AnalysisVertex(vertex);
                    }
                }
            }
            // Raised after the live objects are filled and before the backups are read.
            EventHelper.RaiseNetEvent(ChangedTopoEvent, null, (NetEventArgs)null);

            // The backup file is looked up by the current config's key, which stays the old one
            // when no config matched the new key.
            int index = DevManager.TopoKeyList.IndexOf((uint)BasicConfig.CurTopoConfig.TopoKey);

            topobak = Protocal.OpenTopomatStruct(topo.Topokey, DevManager.DefaultTopoPaths[index]).TopoFileData;

            if (topobak.VertexArray != null) {
                foreach (var vertex in topobak.VertexArray) {
                    AnalysisBackUpVertex(vertex);
                }
            }
            // The reset service is updated only after every backup vertex has been applied.
            Ixdenex.app.Service.ParamResetService.UpdateBackupParamDic(topobak.Topokey);

            // Rebinding happens last, and sending is turned back on only after it.
            EventHelper.RaiseNetEvent(ReBindDataEvent, null, (NetEventArgs)null);
            IsSendToDevice = true;
        }

        /// <summary>
        /// Does the same as AnalysisVertex, but on the backup collection, so the backups hold the
        /// default topology's values.
        /// </summary>
        private void AnalysisBackUpVertex(AudProcr_t audProcrT) {
            var index = audProcrT.PIndex;
            if (TypeDic.ContainsKey(audProcrT.PType)) {
                Type type = TypeDic[audProcrT.PType];
                var param = DataPack.ToStruct(audProcrT.ProcrAttr, type);

                if (BackUpIndexToParamDic.Count(d => d.Key == index) > 0) {
                    if (BackUpIndexToParamDic[index].StructType != null
                        && BackUpIndexToParamDic[index].StructType != type) {
                        throw new Exception("备份 Topo图处理器索引号：" + index + ",设备上的类型是" + type +
                                            "本地上的类型是" + BackUpIndexToParamDic[index].StructType);
                    }
                }
                if (audProcrT.PType == tagProcerType.emMixerAux) {
                    MixerAux_t tmpParam = ((MixerAux_t)param);
                    BackUpIndexToParamDic[(int)tmpParam.TargetId].FillParams(param);
                } else if (audProcrT.PType == tagProcerType.emHugeMixerAux) {
                    HugeMixerAux_t tmpParam = (HugeMixerAux_t)param;
                    BackUpIndexToParamDic[(int)tmpParam.TargetId].FillParams(param);
                } else if (BackUpIndexToParamDic.Count(d => d.Key == index) > 0) {
                    BackUpIndexToParamDic[index].FillParams(param);
                }
            }
        }

        /// <summary>
        /// Processor types missing from TypeDic are skipped. A local object whose StructType
        /// differs from the received type throws. Aux mixer structs are applied to the object at
        /// their TargetId, which must exist, rather than to their own index. Any other processor
        /// without a local object is ignored.
        /// </summary>
        private void AnalysisVertex(AudProcr_t audProcrT) {
            var index = audProcrT.PIndex;
            if (TypeDic.ContainsKey(audProcrT.PType)) {
                Type type = TypeDic[audProcrT.PType];
                var param = DataPack.ToStruct(audProcrT.ProcrAttr, type);

                if (IndexToParamDic.Count(d => d.Key == index) > 0) {
                    if (IndexToParamDic[index].StructType != null
                        && IndexToParamDic[index].StructType != type) {
                        throw new Exception("Topo图处理器索引号：" + index + ",设备上的类型是" + type +
                                            "本地上的类型是" + IndexToParamDic[index].StructType);
                    }
                }
                if (audProcrT.PType == tagProcerType.emMixerAux) {
                    MixerAux_t tmpParam = ((MixerAux_t)param);
                    IndexToParamDic[(int)tmpParam.TargetId].FillParams(param);
                } else if (audProcrT.PType == tagProcerType.emHugeMixerAux) {
                    HugeMixerAux_t tmpParam = (HugeMixerAux_t)param;
                    IndexToParamDic[(int)tmpParam.TargetId].FillParams(param);
                } else if (IndexToParamDic.Count(d => d.Key == index) > 0) {
                    IndexToParamDic[index].FillParams(param);
                }
            }
        }
    }
}
