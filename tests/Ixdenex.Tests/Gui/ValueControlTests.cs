/*
 * Unit tests for the value-bound controls. Each test binds a NotifyValue with min and max to a
 * control, checks that the control follows changes to the value, then invokes its protected mouse
 * and key handlers by reflection and checks what the control writes back. Win32.LockControl and
 * Win32.IsAdmin are static, so each test that changes them sets them back in finally. Call, Left
 * and Type are shared with the diagram, scroll and main window tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixdenex.bas.NetData;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;
using Xunit;

namespace Ixdenex.Tests.Gui
{
    [Collection("Gui")]
    public class ValueControlTests
    {
        /// <summary>
        /// Walks from the runtime type up through the base types with DeclaredOnly, so the most
        /// derived declaration of a handler such as OnMouseDown is found first, public or not. Two
        /// overloads of the name on one type would make GetMethod throw AmbiguousMatchException; a
        /// name found on no type throws MissingMethodException.
        /// </summary>
        internal static object Call(object target, string method, params object[] args)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    return m.Invoke(target, args);
                }
            }
            throw new System.MissingMethodException(method);
        }

        /// <summary>
        /// A single left click at x, y with no wheel movement.
        /// </summary>
        internal static MouseEventArgs Left(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

        /// <summary>Types text into the box and presses Enter, as a user does.</summary>
        internal static void Type(MyTextBox box, string text)
        {
            // The box's first child is taken as its inner TextBox; the text is committed through
            // Enter in OnKeyDown.
            var inner = (TextBox)box.Controls[0];
            inner.Text = text;
            Call(inner, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// The range set here is what the controls clamp to and, for the knob, what its step is
        /// worked from.
        /// </summary>
        private static NotifyValue<int> Range(int min, int max, int value) => new NotifyValue<int>(value) { min = min, max = max };

        [Fact]
        public void TurnKnobFollowsItsValueAndWritesDragsAndKeysClampedUnlessLocked()
        {
            var value = Range(-600, 600, 0);
            var knob = new TurnKnob { DecimalOffset = 2 };
            knob.Value = value;
            // Setting the value after binding checks that the knob follows it.
            value.Value = 300;
            Assert.Equal(300, knob.CurrentValue);

            // A drag upwards adds one step, (600 - -600) / 60 = 20.
            Call(knob, "OnMouseDown", Left(10, 20));
            // A 10 px upward move is expected to add exactly one step: 300 + 20 = 320.
            Call(knob, "OnMouseMove", Left(10, 10));
            Assert.Equal(320, value.Value);

            // Up is the coarse step of DecimalOffset 2 (100), Right the fine one (10); the range clamps.
            Call(knob, "ProcessDialogKey", Keys.Up);
            Call(knob, "ProcessDialogKey", Keys.Right);
            // 320 + 100 + 10 = 430.
            Assert.Equal(430, value.Value);
            value.Value = 590;
            // 590 + 100 would be 690, which is clamped to the maximum of 600.
            Call(knob, "ProcessDialogKey", Keys.Up);
            Assert.Equal(600, value.Value);

            // While locked, neither a key nor a drag may change the value.
            Win32.LockControl = true;
            try
            {
                Call(knob, "ProcessDialogKey", Keys.Down);
                Thread.Sleep(10);
                Call(knob, "OnMouseMove", Left(10, 30));
                Assert.Equal(600, value.Value);
            }
            finally
            {
                Win32.LockControl = false;
            }
        }

        /// <summary>A 170 px fader from -72 dB to +12 dB (in hundredths) on a scale of three pieces.</summary>
        private static LevelTrackBar Bar(NotifyValue<int> value)
        {
            // The button image is 20 px tall, which leaves 150 px of travel in the 170 px bar;
            // DecimalOffset 2 matches values kept in hundredths.
            var bar = new LevelTrackBar { ButtonImage = new Bitmap(10, 20), Size = new Size(16, 170), ValueDecimalOffset = 2 };
            // Four points make three segments, -72 to -24, -24 to 0 and 0 to +12 dB, each 50 px
            // high whatever its span in dB.
            bar.DividedPoints = new[] { -7200, -2400, 0, 1200 };
            bar.Value = value;
            return bar;
        }

        [Fact]
        public void LevelTrackBarPlacesTheValueOnItsPiecewiseScaleAndWritesDragsAndKeys()
        {
            var value = Range(-7200, 1200, -2400);
            var bar = Bar(value);
            // Three segments share the 150 px of travel: -2400 sits a third of the way up.
            Assert.Equal(170 - 20 - 50, bar.GetButtonRect().Top);

            Rectangle button = bar.GetButtonRect();
            // Pressing 10 px into the button and then moving to y 60 puts the button top at 50,
            // the upper end of the middle segment, so the value becomes 0.
            Call(bar, "OnMouseDown", Left(8, button.Top + 10));
            Thread.Sleep(20);
            Call(bar, "OnMouseMove", Left(8, 60));
            Assert.Equal(0, value.Value);

            Thread.Sleep(110);
            Call(bar, "ProcessDialogKey", Keys.Down);
            // Down takes one coarse step of 100 (1 dB).
            Assert.Equal(-100, value.Value);
            Thread.Sleep(110);
            Call(bar, "ProcessDialogKey", Keys.Right);
            // Right adds one fine step of 10: -100 + 10 = -90.
            Assert.Equal(-90, value.Value);
            Thread.Sleep(20);
            Call(bar, "OnMouseMove", Left(8, -500));
            // A move far above the bar is clamped to the top of the range, 1200.
            Assert.Equal(1200, value.Value);
        }

        [Fact]
        public void LevelTrackBarDragIsHeldWhileLockedButAPlainUsersBarThatIgnoresTheLockMoves()
        {
            var value = Range(-7200, 1200, -2400);
            var bar = Bar(value);
            // Each drag repeats the move to the 0 dB position of the previous test and releases
            // the button there.
            void Drag()
            {
                Call(bar, "OnMouseDown", Left(8, bar.GetButtonRect().Top + 10));
                Thread.Sleep(20);
                Call(bar, "OnMouseMove", Left(8, 60));
                Call(bar, "OnMouseUp", Left(8, 60));
                Thread.Sleep(110);
            }
            Win32.LockControl = true;
            try
            {
                Win32.IsAdmin = false;
                Drag();
                Win32.IsAdmin = true;
                bar.IgnoreLock = true;
                Drag();
                // Under the lock a drag by a non-admin, and one by an admin with IgnoreLock set,
                // are both expected to leave the value at -2400.
                Assert.Equal(-2400, value.Value);
                Win32.IsAdmin = false;
                Drag();
                // Only a non-admin with IgnoreLock set moves the bar to 0.
                Assert.Equal(0, value.Value);
            }
            finally
            {
                Win32.LockControl = false;
                Win32.IsAdmin = true;
            }
        }

        [Fact]
        public void MyTextBoxShowsTheScaledValueAndTakesTypedTextClampedToTheRange()
        {
            var value = Range(-7200, 1200, 0);
            var box = new MyTextBox { DecimalOffset = 1 };
            box.Value = value;
            var inner = (TextBox)box.Controls[0];
            // The text shows one decimal because of DecimalOffset 1.
            Assert.Equal("0.0", inner.Text);

            // Values are kept in hundredths and shown with DecimalOffset decimals.
            Type(box, "-10.5");
            // -10.5 times 100 gives -1050.
            Assert.Equal(-1050, value.Value);
            Type(box, "500");
            // 500 would be 50000 in hundredths, so it is clamped to the maximum of 1200, and the
            // text is rewritten as 12.0.
            Assert.Equal(1200, value.Value);
            Assert.Equal("12.0", inner.Text);
            // Text that is no number is replaced by the current value.
            Type(box, "abc");
            Assert.Equal(1200, value.Value);
            Assert.Equal("12.0", inner.Text);
            value.Value = -350;
            // Changing the bound value rewrites the text: -350 shows as -3.5.
            Assert.Equal("-3.5", inner.Text);

            Win32.LockControl = true;
            try
            {
                var press = new KeyPressEventArgs('7');
                Call(inner, "OnKeyPress", press);
                // A key press marked Handled is not put into the TextBox, so while locked a typed
                // digit is dropped.
                Assert.True(press.Handled);
            }
            finally
            {
                Win32.LockControl = false;
            }
        }

        [Fact]
        public void CheckedButtonTogglesItsBoolOnClickAndFollowsIt()
        {
            var value = new NotifyValue<bool>();
            var button = new CheckedButton();
            button.Value = value;
            // The press alone toggles the value, with no release needed.
            Call(button, "OnMouseDown", Left(5, 5));
            Assert.True(value.Value);
            value.Value = false;
            // The button follows the value back to false.
            Assert.False(button.Checked);

            Win32.IsAdmin = false;
            try
            {
                // Without admin rights a press changes nothing, even though the lock is off.
                Call(button, "OnMouseDown", Left(5, 5));
                Assert.False(value.Value);
            }
            finally
            {
                Win32.IsAdmin = true;
            }
        }

        [Fact]
        public void LevelDisplayFillsItsBarUpToTheMeterValue()
        {
            var display = new LevelDisplay { Size = new Size(21, 170) };
            // Three points make two segments, -48 to -20 and -20 to 0, each 85 px of the 170 px
            // height.
            display.DividedPoints = new float[] { -48, -20, 0 };
            display.MeterBackImage = Solid(Color.Black);
            display.DownToUpImage = Solid(Color.Lime);
            display.Value = new NotifyValue<float>(-10f) { min = -48f, max = 0f };
            Assert.Equal(-10f, display.CurrentValue);

            // -10 lies half-way up the upper of two equal segments: 3/4 of 170 px are lit.
            var shot = new Bitmap(21, 170);
            display.DrawToBitmap(shot, new Rectangle(0, 0, 21, 170));
            // -10 lies half-way up the upper segment, 42.5 px from the top, so the lit part starts
            // there: y 35 still shows the black background image and y 50 the lime fill image.
            Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(10, 35).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(10, 50).ToArgb());
        }

        /// <summary>
        /// A bitmap of the display's size in one colour, so reading a pixel tells which image was
        /// drawn there.
        /// </summary>
        private static Bitmap Solid(Color color)
        {
            var bmp = new Bitmap(21, 170);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            return bmp;
        }

        [Fact]
        public void ComboFormBoxSetsTheBoundValueToThePickedItem()
        {
            var value = new NotifyValue<short>(6);
            var combo = new ComboFormBox();
            combo.DataSource = new List<DorpDownPair<string, object>>
            {
                new DorpDownPair<string, object>("0 dB", (short)0),
                new DorpDownPair<string, object>("6 dB", (short)6),
                new DorpDownPair<string, object>("12 dB", (short)12),
            };
            combo.Value = value;
            // _dropDownForm is private and read by reflection; its first control is taken as the
            // list, and setting SelectedIndex acts as the user's pick.
            var form = (Form)typeof(ComboFormBox).GetField("_dropDownForm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(combo);
            var list = (ListBox)form.Controls[0];
            list.SelectedIndex = 2;
            // The object half of the picked pair, (short)12, goes to the bound value, and its text
            // goes to MyText.
            Assert.Equal((short)12, value.Value);
            Assert.Equal("12 dB", combo.MyText);
        }
    }
}
