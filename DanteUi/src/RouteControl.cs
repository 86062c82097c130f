/*
 * Builds a grid of connection states between two devices. Rows come from rDev's channel count with
 * true, and columns come from tDev's channel count with false. The constructor creates one
 * ConnectBase per cell and asks the network whether that connection exists. UpdateConnect later
 * re-queries the same ConnectBase objects in place.
 */
using System.Collections.Generic;
using System.Windows;
using DanteDll;

namespace DanteUi
{
    public class RouteControl
    {
        private readonly int _rowNum;
        private readonly int _colNum;
        private readonly bool _isSameDevice;
        public Rect RouteRect;
        public List<List<bool>> IsConnects = new List<List<bool>>();
        public List<List<ConnectBase>> ConnectBases = new List<List<ConnectBase>>();
        public Rect MainRect;
        private readonly Device _rDevice;
        private readonly Device _tDevice;
        private Network _network;

        public bool IsExpand
        {
            get;
            set;
        }
        public bool IsHtlExpand
        {
            get;
            set;
        }
        public bool IsVtlExpand
        {
            get;
            set;
        }

        public int RowNum
        {
            get
            {
                return _rowNum;
            }
        }
        public int ColNum
        {
            get
            {
                return _colNum;
            }
        }
        public bool IsSameDevice
        {
            get
            {
                return _isSameDevice;
            }
        }

        public RouteControl(Device rDev, Device tDev, Network network)
        {
            _rDevice = rDev;
            _tDevice = tDev;
            _network = network;
            _rowNum = rDev.GetChannelCount(true);
            _colNum = tDev.GetChannelCount(false);

            string rName = rDev.GetName();
            string tName = tDev.GetName();
            // This is reference equality, so it is true only when the same Device object is passed
            // for both roles.
            _isSameDevice = rDev == tDev;

            for (int i = 0; i < _rowNum; i++)
            {
                List<bool> isConnect = new List<bool>();
                List<ConnectBase> connectBase = new List<ConnectBase>();
                for (int j = 0; j < _colNum; j++)
                {
                    // Cell [i][j] pairs tDev channel j + 1 with rDev channel i + 1. For example,
                    // row 0, column 2 pairs tDev channel 3 with rDev channel 1.
                    ConnectBase cb = new ConnectBase(tName, j + 1, rName, i + 1);
                    connectBase.Add(cb);
                    // Any non-null result from GetConnect counts as connected. The ConnectBase is
                    // stored so that UpdateConnect can reuse it.
                    bool bl = network.GetConnect(cb) == null ? false : true;
                    isConnect.Add(bl);
                }
                IsConnects.Add(isConnect);
                ConnectBases.Add(connectBase);
            }
        }

        public void UpdateConnect()
        {
            for (int i = 0; i < _rowNum; i++)
            {
                for (int j = 0; j < _colNum; j++)
                {
                    // This overwrites cells in place, so it relies on both grids keeping the
                    // RowNum by ColNum shape built in the constructor.
                    IsConnects[i][j] = _network.GetConnect(ConnectBases[i][j]) == null ? false : true;
                }
            }
        }
    }
}
