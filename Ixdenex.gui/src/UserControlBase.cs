using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ixdenex.bas.NetData;
using Ixdenex.gui.Lib;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// Base of the value controls: binds one INotifyValue, follows its changes through Value_Changed
    /// and writes user edits back through SetValue.
    /// </summary>
    public class UserControlBase : UserControl
    {
        private INotifyValue _value;
        private string _myText;

        /// <summary>
        /// The bound value. Binding subscribes Value_Changed and calls it once, so the control shows
        /// the current value at once.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual INotifyValue Value
        {
            get { return _value; }
            set
            {
                if (_value != null)
                {
                    _value.PropertyChanged -= Value_Changed;
                }
                _value = value;
                if (_value != null)
                {
                    _value.PropertyChanged += Value_Changed;
                    Value_Changed(_value, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>Whether edits in the control are written to the bound value.</summary>
        public bool IsSyncToValue { get; set; } = true;

        /// <summary>Set on a control that the lock (Win32.LockControl) does not hold for a plain user: the strips' gain faders (the views' region 普通用户需要增益锁定), meters.</summary>
        public bool IgnoreLock { get; set; }

        /// <summary>Whether the lock holds the user's edits of this control: always for an administrator, for a plain user unless IgnoreLock is set.</summary>
        protected bool IsLocked => Win32.LockControl && (Win32.IsAdmin || !IgnoreLock);

        /// <summary>Set while another surface paints this control at the clip origin (PaintIts).</summary>
        public bool IsExternalPaint { get; set; }

        public int ControlId { get; set; }

        public int LinkControlId { get; set; }

        public bool IsSetp { get; set; }

        public virtual string MyText
        {
            get { return _myText; }
            set
            {
                _myText = value;
                Invalidate();
            }
        }

        /// <summary>Writes into the bound value (converted to its type by the value itself).</summary>
        public void SetValue(object value)
        {
            if (Value != null)
            {
                Value.Value = value;
            }
        }

        protected virtual void Value_Changed(object sender, PropertyChangedEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnDraw(e);
        }

        protected virtual void OnDraw(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The scale of a value stored as an integer: levels, gains, ratios and Q are kept in
        /// hundredths and shown with decimalOffset (1 or 2) decimals; offset 0 is a whole value.
        /// </summary>
        public int GetMultiple(int decimalOffset)
        {
            return StepValueByOffset.GetPreStepByOffset(decimalOffset);
        }

        public float GetRMultiple(int decimalOffset)
        {
            return GetMultiple(decimalOffset);
        }
    }

    /// <summary>Marks a control that draws its content itself (text boxes and labels).</summary>
    public interface IPaintIts
    {
    }

    public delegate void SelectedItemChangedEventHandle<T1, T2>(object sender, SelectedItemedEventArgs<T1, T2> e);

    /// <summary>Crossover filter families; an AES corner is a Linkwitz-Riley one.</summary>
    public enum FilterType
    {
        LinkwitzRiley,
        Bessel,
        Butterworth,
        Aes = LinkwitzRiley
    }
}
