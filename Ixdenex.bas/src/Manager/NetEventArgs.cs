using System;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.bas.Manager
{
    public class NetEventArgs : EventArgs
    {
        public NetEventArgs()
        {
        }

        public NetEventArgs(CorePackData packData)
        {
            Obj = packData.ObjData;
            Result = packData.Result;
            MsgTag = (short)packData.MsgTag;
        }

        public object Obj { get; set; }
        public StrCode Result { get; set; }
        public short MsgTag { get; set; }
    }

    public static class EventHelper
    {
        public static void RaiseNetEvent<T>(EventHandler<T> handler, object sender, T e)
        {
            handler?.Invoke(sender, e);
        }

        public static void RaiseNetEvent(EventHandler handler, object sender, EventArgs e)
        {
            handler?.Invoke(sender, e);
        }
    }

    /// <summary>A timer that carries one value for its handler (the address being reconnected).</summary>
    public class MyTimer : System.Timers.Timer
    {
        private object _num;

        public void SetNum(object num)
        {
            _num = num;
        }

        public object GetNum()
        {
            return _num;
        }
    }
}
