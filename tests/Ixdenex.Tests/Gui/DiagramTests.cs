/*
 * Drives the EQ and dynamics diagrams as a mouse would. Each diagram is painted to an off-screen
 * bitmap before any point is read or pressed. The protected mouse handlers are invoked through
 * ValueControlTests.Call with left-button events at pixels computed by the diagram's own GetX/GetY
 * or GetPointByFreqGain. The asserts check the values the drag wrote back, with ranges that allow
 * for pixel rounding.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.UserControls;
using Ixdenex.gui.UserControls.Diagram;
using Xunit;
using static Ixdenex.Tests.Gui.ValueControlTests;

namespace Ixdenex.Tests.Gui
{
    [Collection("Gui")]
    public class DiagramTests
    {
        /// <summary>
        /// DrawToBitmap runs the control's painting without a shown window; the bitmap itself is
        /// thrown away.
        /// </summary>
        private static void Paint(System.Windows.Forms.Control c)
        {
            c.DrawToBitmap(new Bitmap(c.Width, c.Height), new Rectangle(0, 0, c.Width, c.Height));
        }

        [Fact]
        public void PeqDiagramDrawsTheSummedBandsAndADraggedBandPointSetsFreqAndGain()
        {
            var eq = new Equalizer_P();
            // Gains are in hundredths of a dB, so 600 is 6 dB; frequencies keep their defaults,
            // and band 1 is expected at 1000 Hz below.
            eq.EQFilter[0].Gain.Value = 600;
            eq.EQFilter[1].Gain.Value = 600;
            var diagram = new PeqDiagram { Size = new Size(434, 138) };
            diagram.EqColorList.AddRange(new[] { Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Magenta });
            diagram.PeqParam = eq;
            Paint(diagram);

            // Two 6 dB bands at 1 kHz sum to 12 dB there.
            var curve = ((IEnumerable)typeof(EqDiagram).GetField("_pointsCur", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(diagram)).Cast<object>()
                .Select(p => new Point(Convert.ToInt32(p.GetType().GetField("X").GetValue(p)), Convert.ToInt32(p.GetType().GetField("Y").GetValue(p)))).ToList();
            int x1k = (int)diagram.GetX(1000);
            // Screen Y grows downward, so the peak of the curve is the smallest Y, and GetY(12.5)
            // is the lower bound of the range.
            Assert.InRange(curve.Where(p => Math.Abs(p.X - x1k) <= 1).Min(p => p.Y), diagram.GetY(12.5), diagram.GetY(11.5));

            // The press at 1 kHz and 6 dB lands on the points of both bands.
            var center = new Point(x1k, (int)diagram.GetY(6));
            Call(diagram, "OnMouseDown", Left(center.X, center.Y));
            var target = new Point((int)diagram.GetX(4000), (int)diagram.GetY(-3));
            Call(diagram, "OnMouseMove", Left(target.X, target.Y));
            // The first band under the pointer (band 0) follows it.
            Assert.InRange(eq.EQFilter[0].Freq.Value, 3800, 4200);
            // -3 dB is -300 in hundredths; the ranges of ±200 Hz and ±30 absorb pixel rounding.
            Assert.InRange(eq.EQFilter[0].Gain.Value, -330, -270);
            Assert.Equal(1000, eq.EQFilter[1].Freq.Value);
        }

        [Fact]
        public void DynamicsDiagramsMoveTheirThresholdWithTheDraggedPoint()
        {
            var comp = new Compress();
            var lim = new Limiter();
            var agc = new AGC();
            var gate = new Gate();
            // The gate gets a threshold of -30 dB and a depth of 12 dB before binding; the other
            // processors keep their defaults.
            gate.GThresHold.Value = -3000;
            gate.GDepth.Value = 1200;
            var exp = new Expander();
            var cases = new (DynamicDiagram diagram, Func<int> threshold)[]
            {
                (new CompDiagram { CompParam = comp }, () => comp.CThresHold.Value),
                (new LimiterDiagram { LimitParam = lim }, () => lim.LThresHold.Value),
                (new AgcDiagram { AgcParam = agc }, () => agc.Threshold.Value),
                (new GateDiagram { GateParam = gate }, () => gate.GThresHold.Value),
                (new ExpanderDiagram { ExpParam = exp }, () => exp.EThresHold.Value),
            };
            foreach (var (diagram, threshold) in cases)
            {
                diagram.Size = new Size(198, 188);
                // Each diagram gets the same coordinate range before painting, so
                // GetPointByFreqGain(t, t) puts the press on the threshold point, with t the
                // threshold in dB.
                diagram.InitCoordRange(-60, 0, 6, 0, -60, -6);
                Paint(diagram);
                float t = threshold() / 100f;
                Point p = diagram.GetPointByFreqGain(t, t);
                Call(diagram, "OnMouseDown", Left(p.X, p.Y));
                Point to = diagram.GetPointByFreqGain(-12, -12);
                Call(diagram, "OnMouseMove", Left(to.X, to.Y));
                Call(diagram, "OnMouseUp", Left(to.X, to.Y));
                // Dragging that point to (-12, -12) must move the threshold to -12 dB, that is
                // -1200 in hundredths, within ±50.
                Assert.InRange(threshold(), -1250, -1150);
            }

            // Compressor: the end point of the curve sets the ratio, run over rise above the threshold.
            var compDiagram = (CompDiagram)cases[0].diagram;
            Paint(compDiagram);
            Point end = compDiagram.GetPointByFreqGain(0, -9);
            // With the threshold at -12 dB and a ratio R in hundredths, the curve ends at output
            // -12 + 12 / (R / 100) for 0 dB input, and the press starts there. Moving to -9 gives
            // a 3 dB rise over 12 dB, a ratio of 4, stored as 400.
            Point endNow = compDiagram.GetPointByFreqGain(0, -12 + 12f / comp.CRatio.Value * 100);
            Call(compDiagram, "OnMouseDown", Left(endNow.X, endNow.Y));
            Call(compDiagram, "OnMouseMove", Left(end.X, end.Y));
            Assert.InRange(comp.CRatio.Value, 390, 410);

            // Expander: the lower point sets the ratio (output drop over input drop).
            var expDiagram = (ExpanderDiagram)cases[4].diagram;
            Paint(expDiagram);
            // The lower point sits at output -60 dB, at input -12 - 48 / (ratio / 100). Dragging
            // it to input -24 makes a 48 dB output drop over a 12 dB input drop: a ratio of 4,
            // stored as 400 and checked within ±20.
            Point low = expDiagram.GetPointByFreqGain(-12 - 48f / exp.ERatio.Value * 100, -60);
            Call(expDiagram, "OnMouseDown", Left(low.X, low.Y));
            Point steeper = expDiagram.GetPointByFreqGain(-24, -60);
            Call(expDiagram, "OnMouseMove", Left(steeper.X, steeper.Y));
            Assert.InRange(exp.ERatio.Value, 380, 420);
        }
    }
}
