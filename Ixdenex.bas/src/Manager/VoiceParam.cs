/*
 * Per-device wrapper that sends PTZ, serial passthrough and voice-trace commands to the device at
 * its Ip through Protocal, and handles that device's replies in Process. A successful set-trace
 * reply triggers a fresh get-trace request, so CustomCmd is refreshed from the later get reply
 * before GetAutoTraced fires.
 */
using System;
using Ixdenex.bas.Controller;
using Ixdenex.bas.Core;
using static Ixdenex.bas.Core.Protocal;

namespace Ixdenex.bas.Manager
{
    public class VoiceParam : BaseDeviceParam
    {
        #region Properties

        /// <summary>
        /// Last trace settings from a successful get reply; failed replies leave it unchanged.
        /// </summary>
        public MeterCustomCmd CustomCmd { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// 下发云台控制命令
        /// </summary>
        public void SendPtzCmd(PtzCtrlInfo ptz)
        {
            // Addresses this object's Ip, so the command goes to this device whichever device is
            // current at call time.
            Protocal.SendPtzCmd(Ip, ptz);
        }

        /// <summary>
        /// 串口透传协议
        /// </summary>
        public void SendSerialPortCmd(int serialNum, int length, byte[] command)
        {
            Protocal.SendSerialPortCmd(Ip, serialNum, length, command);
        }

        /// <summary>
        /// 设置语音追踪参数
        /// </summary>
        public void SetVoiceTraceInfo(ref MeterCustomCmd tmpData)
        {
            Protocal.SetVoiceTraceInfo(Ip, ref tmpData);
        }

        /// <summary>
        /// 获取语音追踪参数
        /// </summary>
        public void GetVoiceTraceInfo(int chanNum)
        {
            // chanNum is narrowed to a byte, so values outside 0–255 wrap (256 becomes 0).
            Protocal.GetVoiceTraceInfo(Ip, (Byte)chanNum);
        }

        #endregion

        #region Events

        public event EventHandler<NetEventArgs> GetAutoTraced;
        public event EventHandler<NetEventArgs> SetAutoTraced;

        #endregion

        #region Override methods
        
        public override void Process(CorePackData packData)
        {
            var e = new NetEventArgs(packData);

            switch (packData.MessageType)
            {

                case EInfoType.MsgSetTraceRes:
                    var res = packData.Result;
                    if (res == StrCode.Success)
                    {
                        // MsgTag is used as the channel number for the re-read.
                        Protocal.GetVoiceTraceInfo(Ip, (Byte)packData.MsgTag);
                    }
                    // Raised for every set reply, whether or not it succeeded.
                    EventHelper.RaiseNetEvent(SetAutoTraced, this, e);
                    break;

                case EInfoType.MsgGetTraceRes:
                    if (packData.Result == StrCode.Success)
                    {
                        // Throws InvalidCastException if ObjData holds any other type.
                        CustomCmd = (MeterCustomCmd)packData.ObjData;
                        // Failed get replies raise no event.
                        EventHelper.RaiseNetEvent(GetAutoTraced, this, e);
                    }
                    break;
            }
        }

        #endregion
    }
}
