using System.Collections.Generic;
using Ixdenex.app.View.SimpleView;

namespace Ixdenex.app.Service
{
    public static partial class ViewCollection
    {
        /// <summary>The eight DCA/group strips, filled by the input collection.</summary>
        public static List<DcaView> DcaViewList { get; } = new List<DcaView>();
    }
}
