using System.Windows.Forms;
using Ixdenex.gui.UserControls.Diagram;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// Crossover plot: the combined high-pass/low-pass response that XrGeqDiagram computes, shown
    /// without equaliser bands (segment number 0 draws the line points only) and not editable.
    /// </summary>
    public class FilterViewBase : XrGeqDiagram
    {
        public FilterViewBase()
        {
            SegmentNumber = 0;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }
    }
}
