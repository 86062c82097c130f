using System;
using Ixdenex.bas.Core;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.bas.Manager
{
    /// <summary>A device's scenes and topology transfers.</summary>
    public class PresetInfoParam : BaseDeviceParam
    {
        /// <summary>Saves the device's current parameters as scene id.</summary>
        public void SaveAsTopo(int id)
        {
            Protocal.SendData(Ip, EInfoType.MsgPcTopoSaveReq, (ushort)id);
        }

        public event EventHandler<NetEventArgs> PresetGeted;
        public event EventHandler<NetEventArgs> PresetNameSeted;
        public event EventHandler<NetEventArgs> TopoSaved;
        public event EventHandler<NetEventArgs> TopoLoaded;
        public event EventHandler<NetEventArgs> TopoUpLoaded;
        public event EventHandler<NetEventArgs> TopoUpLoading;
        public event EventHandler<NetEventArgs> TopoDownLoaded;
        public event EventHandler<NetEventArgs> TopoDownLoading;
        public event EventHandler<NetEventArgs> TopoRecovered;
        public event EventHandler<NetEventArgs> TopoRecoveredAll;
        public event EventHandler<NetEventArgs> TopoAnalysised;

        public override void Process(CorePackData packData)
        {
            var e = new NetEventArgs(packData);
            switch (packData.MessageType)
            {
                case EInfoType.MsgGetPresetRes: EventHelper.RaiseNetEvent(PresetGeted, this, e); break;
                case EInfoType.MsgSetPresetNameRes: EventHelper.RaiseNetEvent(PresetNameSeted, this, e); break;
                case EInfoType.MsgPcTopoSaveRes: EventHelper.RaiseNetEvent(TopoSaved, this, e); break;
                case EInfoType.MsgPcTopoLoadRes:
                case EInfoType.MsgDspTopoRes: EventHelper.RaiseNetEvent(TopoLoaded, this, e); break;
                case EInfoType.MsgPcTopoUpRes: EventHelper.RaiseNetEvent(packData.Result == StrCode.Complete ? TopoUpLoaded : TopoUpLoading, this, e); break;
                case EInfoType.MsgPcTopoRecoverRes: EventHelper.RaiseNetEvent(TopoRecovered, this, e); break;
                case EInfoType.MsgPcTopoRecoverAllRes: EventHelper.RaiseNetEvent(TopoRecoveredAll, this, e); break;
                case EInfoType.MsgPcTopoDownRes:
                    // Pages before the last only report progress; the last one (Complete) carries the topology.
                    if (packData.Result != StrCode.Complete)
                    {
                        EventHelper.RaiseNetEvent(TopoDownLoading, this, e);
                        break;
                    }
                    EventHelper.RaiseNetEvent(TopoDownLoaded, this, e);
                    DevManager.CurrentVertex.AnalysisTop((Topo_S.topoGraph_t)packData.ObjData);
                    EventHelper.RaiseNetEvent(TopoAnalysised, this, e);
                    DevManager.IsOnlineTopoLoaded = true;
                    break;
            }
        }
    }
}
