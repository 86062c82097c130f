using System.ComponentModel;
using Ixdenex.app.Properties;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    // The signal-flow view's player, recorder and telephone panels (MainView.CreateView). They
    // hold no data (EViewType.Null) and stay hidden unless opened.

    [ToolboxItem(false)]
    public class PlayListView : BaseView
    {
        public PlayListView() : base(EViewType.Null, true) { Title = Resources.PLAYTitle; }
    }

    [ToolboxItem(false)]
    public class UsbRecView : BaseView
    {
        public UsbRecView() : base(EViewType.Null, true) { Title = Resources.RECTitle; }
    }

    [ToolboxItem(false)]
    public class TelView : BaseView
    {
        public TelView() : base(EViewType.Null, true) { Title = Resources.TEL_Title; }
    }
}
