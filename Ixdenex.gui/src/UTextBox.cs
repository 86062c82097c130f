using System;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// Inner text box of MyTextBox/MyCustTextBox. Textchanged reports the user's text when it is
    /// committed (Enter or leaving the box), or on every change with IsTrigger; text set through
    /// the lower-case <see cref="text"/> never raises it.
    /// </summary>
    public class UTextBox : TextBox
    {
        private bool _silent;
        private bool _dirty;

        public int BackAlpha { get; set; }

        public bool IsExternalPaint { get; set; }

        public bool IsTrigger { get; set; }

        public event EventHandler Textchanged;

        public string text
        {
            get { return Text; }
            set
            {
                _silent = true;
                Text = value;
                _silent = false;
                _dirty = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (_silent)
            {
                return;
            }
            _dirty = true;
            if (IsTrigger)
            {
                Commit();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                Commit();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Commit();
        }

        private void Commit()
        {
            if (_dirty)
            {
                _dirty = false;
                Textchanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
