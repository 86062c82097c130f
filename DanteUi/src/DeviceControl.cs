/*
 * Caches the name, channel count and channel names of one side of a device, chosen by isR. The
 * direction set in the constructor later decides which side UpdateName reads from.
 */
using System.Collections.Generic;
using System.Windows;
using DanteDll;

namespace DanteUi
{
    public class DeviceControl
    {

        private Device _device;
        public Rect MainRect;

        public int ChnNum
        {
            get;
        }
        public string DeviceName
        {
            get;
            set;
        }
        public List<string> ChnNames
        {
            get;
            set;
        }=new List<string>();

        public DeviceControl(Device device, bool isR)
        {
            _device = device;
            DeviceName = _device.GetName();
            ChnNum = _device.GetChannelCount(isR);
            for (int i = 0; i < ChnNum; i++)
            {
                // Channels are fetched by 1-based number, so ChnNames[i] holds channel i + 1.
                ChnNames.Add(_device.GetChannel(isR, i + 1).name);
            }

            Dction = isR ? Direction.H : Direction.V;
        }

        public void UpdateName()
        {
            for (int i = 0; i < ChnNum; i++)
            {
                // The side is taken from Dction, so changing Dction after construction reads the
                // other side while ChnNum still counts the original side.
                ChnNames[i] = _device.GetChannel(Dction == Direction.H, i + 1).name;
            }
        }

        public bool IsExpand
        {
            get;
            set;
        }
        public Direction Dction
        {
            get;
            set;
        }
    }
}
