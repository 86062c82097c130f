using System;
using System.Collections.Generic;
using System.Linq;
using Ixdenex.app.View.SimpleView;
using Ixdenex.bas.Configuration;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;
using Ixdenex.bas.NetData;
using Ixdenex.gui;

namespace Ixdenex.app.Service
{
    /// <summary>What a view's data is asked for: a channel of one side, or a matrix section.</summary>
    public class ViewDataArgs
    {
        public int ChanNumber;
        public EViewType ViewType = EViewType.Null;
        public int Index;
        public MatrixParm Matrix;
        public List<int> List;
    }

    /// <summary>
    /// Makes a view's data from DevManager.CurrentVertex. The data holds the very parameter objects
    /// (and so the NotifyValues) of the device's blocks, so that an edit is sent to the device.
    /// A parameter list belongs to the output side when its DspName starts with "Out", else to the
    /// input side; item i of the list is channel i.
    /// </summary>
    public static class ViewDataService
    {
        public static IViewData GetViewData(Type type)
        {
            return GetViewData(type, new ViewDataArgs());
        }

        public static IViewData GetViewData(Type type, int chanNumber)
        {
            return GetViewData(type, new ViewDataArgs { ChanNumber = chanNumber });
        }

        public static IViewData GetViewData(Type type, int chanNumber, EViewType viewType)
        {
            return GetViewData(type, chanNumber, viewType, 0);
        }

        public static IViewData GetViewData(Type type, int chanNumber, EViewType viewType, int index)
        {
            return GetViewData(type, new ViewDataArgs { ChanNumber = chanNumber, ViewType = viewType, Index = index });
        }

        public static IViewData GetViewData(Type type, MatrixParm matrix, List<int> list)
        {
            return GetViewData(type, new ViewDataArgs { Matrix = matrix, List = list, ViewType = EViewType.AllMixer });
        }

        /// <summary>A null type (a data class looked up by name and not found) gives null.</summary>
        private static IViewData GetViewData(Type type, ViewDataArgs args)
        {
            if (type == null) return null;
            var data = (IViewData)Activator.CreateInstance(type);
            data.Load(args);
            return data;
        }

        public static T GetParam<T>(EViewType viewType, int chanNumber) where T : BaseParam
        {
            return (T)GetParam(typeof(T), viewType, chanNumber);
        }

        /// <summary>The device's parameter object of this type for a channel of a side, or null.</summary>
        public static BaseParam GetParam(Type paramType, EViewType viewType, int chanNumber)
        {
            var list = SideLists(viewType).FirstOrDefault(l => l[0].GetType() == paramType)
                       ?? SideLists(IsOutput(viewType) ? EViewType.Input : EViewType.Output).FirstOrDefault(l => l[0].GetType() == paramType);
            return list != null && chanNumber >= 0 && chanNumber < list.Count ? list[chanNumber] : null;
        }

        /// <summary>The first text value (the channel's alias) among the side's parameters of that channel.</summary>
        public static NotifyValue<string> GetChannelName(EViewType viewType, int chanNumber)
        {
            foreach (var list in SideLists(viewType).Where(l => chanNumber >= 0 && chanNumber < l.Count))
            {
                var field = list[chanNumber].GetType().GetFields().FirstOrDefault(f => f.FieldType == typeof(NotifyValue<string>));
                if (field != null) return (NotifyValue<string>)field.GetValue(list[chanNumber]);
                var prop = list[chanNumber].GetType().GetProperties().FirstOrDefault(p => p.PropertyType == typeof(NotifyValue<string>));
                if (prop != null) return (NotifyValue<string>)prop.GetValue(list[chanNumber], null);
            }
            return null;
        }

        public static void FillParams(IViewData data, ViewDataArgs args)
        {
            foreach (var field in data.GetType().GetFields().Where(f => typeof(BaseParam).IsAssignableFrom(f.FieldType)))
            {
                var param = GetParam(field.FieldType, args.ViewType, args.ChanNumber);
                if (param != null) field.SetValue(data, param);
            }
        }

        /// <summary>The device's parameter objects held by the data.</summary>
        public static IEnumerable<BaseParam> ParamsOf(IViewData data)
        {
            return data.GetType().GetFields().Where(f => typeof(BaseParam).IsAssignableFrom(f.FieldType))
                .Select(f => (BaseParam)f.GetValue(data)).Where(p => p != null);
        }

        /// <summary>
        /// Sets the parameters the data holds back to their backup (ParamResetService, from the
        /// default layout); each change is sent to the device. Values the device only reports
        /// (meters) are left alone.
        /// </summary>
        public static void ResetViewData(IViewData data)
        {
            var vertex = DevManager.CurrentVertex;
            Dictionary<string, List<BaseParam>> backUps;
            if (data == null || vertex == null ||
                !ParamResetService.BackupParamDic.TryGetValue(BasicConfig.CurTopoConfig.TopoKey, out backUps)) return;
            foreach (var param in ParamsOf(data).Where(p => backUps.ContainsKey(p.Name) && vertex.DspParamDic.ContainsKey(p.Name)))
            {
                var backUp = backUps[param.Name][vertex.DspParamDic[param.Name].IndexOf(param)].CompileFiledList;
                for (int i = 0; i < param.CompileFiledList.Count && i < backUp.Count; i++)
                {
                    if (!param.CompileFiledList[i].FieldInfo.NotSendToDevice)
                        param.CompileFiledList[i].Value.Value = backUp[i].Value.Value;
                }
            }
        }

        private static IEnumerable<List<BaseParam>> SideLists(EViewType viewType)
        {
            var vertex = DevManager.CurrentVertex;
            if (vertex == null) return Enumerable.Empty<List<BaseParam>>();
            return vertex.DspParamDic.Values.Where(l => l.Count > 0 &&
                l[0].Name.StartsWith("Out", StringComparison.OrdinalIgnoreCase) == IsOutput(viewType));
        }

        private static bool IsOutput(EViewType viewType)
        {
            return viewType == EViewType.Output || viewType == EViewType.Out || viewType == EViewType.EOut;
        }
    }
}
