using System.Collections.Generic;
using Ixdenex.bas.DspParams;
using Ixdenex.bas.Manager;

namespace Ixdenex.app.Service
{
    /// <summary>The default (backup) parameters of each topology key, which a reset goes back to.</summary>
    public static class ParamResetService
    {
        public static Dictionary<uint, Dictionary<string, List<BaseParam>>> BackupParamDic { get; } = new Dictionary<uint, Dictionary<string, List<BaseParam>>>();

        public static void UpdateBackupParamDic(uint topoKey)
        {
            if (DevManager.CurrentVertex != null) BackupParamDic[topoKey] = DevManager.CurrentVertex.BackUpDspParamDic;
        }
    }
}
