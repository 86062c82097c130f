/*
 * Builds a horizontal UFlowLayoutPanel of eight 100 px labels inside a Panel inside a SmartPanel,
 * shows it in a small form, and checks that scrolling by a set distance and by a drag moves both
 * the scroll position and the flow panel's first shown index. The form is closed in finally
 * whether or not an assert fails.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.gui.UserControls;
using Xunit;

namespace Ixdenex.Tests.Gui
{
    [Collection("Gui")]
    public class ScrollTests
    {
        [Fact]
        public void SmartPanelScrollsItsFlowPanelByDistanceAndByDrag()
        {
            // A shown form lives on the one UI thread of the run (Mono's WinForms wants one).
            Bas.DeviceLink.Shared.Ui(ShowAndScroll);
        }

        private static void ShowAndScroll()
        {
            var flow = new UFlowLayoutPanel { OrientationHv = Orientation.Horizontal, AutoScroll = true, Size = new Size(200, 60) };
            for (int i = 0; i < 8; i++)
            {
                flow.AddControl(new Label { Location = new Point(i * 100, 0), Size = new Size(100, 40), Margin = Padding.Empty });
            }
            var holder = new Panel { Size = new Size(200, 60) };
            holder.Controls.Add(flow);
            var smart = new SmartPanel { Size = new Size(200, 60) };
            smart.Controls.Add(holder);
            var form = new Form { ClientSize = new Size(220, 80) };
            form.Controls.Add(smart);
            form.Show();
            try
            {
                smart.SlideMoveDistance(250, 0);
                // Scrolling 250 px leaves the scroll position at -250.
                Assert.Equal(-250, smart.GetScrollPosition());
                // 250 px past labels of 100 px each makes label 2 the first one shown.
                Assert.Equal(2, flow.BeginShowIndex);

                // Dragging 100 px to the left scrolls 100 px further.
                Cursor.Position = new Point(300, 300);
                smart.SmartPanel_MouseDown(flow, ValueControlTests.Left(0, 0));
                Cursor.Position = new Point(200, 300);
                smart.SmartPanel_MouseMove(flow, ValueControlTests.Left(0, 0));
                Assert.Equal(-350, smart.GetScrollPosition());
            }
            finally
            {
                form.Close();
            }
        }
    }
}
