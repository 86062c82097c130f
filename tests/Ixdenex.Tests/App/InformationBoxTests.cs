/*
 * Shows an InformationBox with a countdown of 2, checks its caption and message label, then runs
 * the Windows Forms message loop every 20 ms until the box has disposed itself or ten seconds have
 * passed.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.app.Forms;
using Xunit;

namespace Ixdenex.Tests.App
{
    [Collection("App")]
    public class InformationBoxTests
    {
        [Fact]
        public void ShowsTheMessageAndClosesWhenTheCountdownEnds()
        {
            var box = new InformationBox();
            box.Show(null, "Upgrade complete", "Info", InformationBoxIcon.Information, 2);
            Assert.True(box.Visible);
            Assert.Equal("Info", box.Text);
            Assert.Contains(box.Controls.Find("InformationTxt", true), c => c.Text == "Upgrade complete");
            var watch = Stopwatch.StartNew();
            // DoEvents lets the form handle its queued messages while the test waits on this
            // thread; the 10000 ms cap ends the loop if the box never disposes.
            while (!box.IsDisposed && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(box.IsDisposed);
            // A close before 2000 ms, that is before the countdown of 2 given to Show has run out,
            // fails here.
            Assert.InRange(watch.ElapsedMilliseconds, 2000, 10000);
        }
    }
}
