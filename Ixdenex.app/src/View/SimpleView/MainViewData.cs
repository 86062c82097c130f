using System.Collections.Generic;
using System.Drawing;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>The signal-flow layout parsed from SysConfig.MainViewConfig: one entry per block button.</summary>
    public class MainViewData
    {
        public List<FlowViewData> FlowViewDatas = new List<FlowViewData>();
        public string ViewNameSpace;
        public int InNumber;
        public int OutNumber;
    }

    /// <summary>
    /// One block of the signal flow: view class name(s) and data class name(s) joined by '_', its
    /// side, colour, title key and the key naming its button and panel; IsCreate once its panel is made.
    /// </summary>
    public class FlowViewData
    {
        public string ViewName;
        public string ViewDataKey;
        public EViewType ViewType;
        public Color ViewColor;
        public string ViewTextKey;
        public string Key;
        public bool IsCreate;
    }
}
