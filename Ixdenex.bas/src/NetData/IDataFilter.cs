namespace Ixdenex.bas.NetData.Filter
{
    /// <summary>
    /// Special handling of parameter data between the interface and the device; every
    /// implementation in this assembly is found by reflection (VertexCollection.RegeditFilter).
    /// </summary>
    public interface IDataFilter
    {
        bool PreFilterCmdData(Cmd_data cmdData);
        bool PreFilterNotifyValue(INotifyValue nv, object value, out int[] data);
        bool ChangeCmdData(ref Cmd_data cmdData);
    }
}
