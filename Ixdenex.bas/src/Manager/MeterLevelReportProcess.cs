using System.Collections.Generic;
using System.Linq;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.NetData;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.bas.Manager
{
    /// <summary>Puts a level report (block, field, item indexes and level per meter) into the meter values (those never sent to the device).</summary>
    public class MeterLevelReportProcess
    {
        private readonly Dictionary<int, BaseParam> _params;

        public MeterLevelReportProcess(Dictionary<int, BaseParam> indexToParam)
        {
            _params = indexToParam;
        }

        public void ProcessLevelValue(CorePackData packData)
        {
            foreach (var cmd in (List<Cmd_data>)packData.ObjData)
            {
                BaseParam param;
                if (cmd.value.Length == 0 || !_params.TryGetValue((int)cmd.Index, out param)) continue;
                var items = cmd.value.Take(cmd.value.Length - 1);
                var meter = param.CompileFiledList.FirstOrDefault(i => i.FieldInfo.NotSendToDevice && i.FieldInfo.FieldIndex == cmd.Item && i.FieldInfo.ItemIndexs.SequenceEqual(items));
                if (meter != null) meter.Value.Value = cmd.value[cmd.value.Length - 1];
            }
        }
    }
}
