using System;
using System.ComponentModel;

namespace Ixdenex.bas.NetData
{
    /// <summary>A value that the interface binds to and that is sent to or set by the device.</summary>
    public interface INotifyValue : INotifyPropertyChanged
    {
        object Value { get; set; }
        object OldValue { get; }
        bool IsSetp { get; set; }
        object Max { get; set; }
        object Min { get; set; }
    }

    public class NotifyValue<T> : INotifyValue
    {
        private T _value;
        public T max;
        public T min;

        public NotifyValue()
        {
            if (typeof(T) == typeof(bool))
            {
                max = (T)(object)true;
                min = (T)(object)false;
            }
        }

        public NotifyValue(T value) : this()
        {
            _value = value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises PropertyChanged, with this object as sender, only when the value really changes.</summary>
        public T Value
        {
            get { return _value; }
            set
            {
                if (Equals(_value, value)) return;
                OldValue = _value;
                _value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }

        object INotifyValue.Value
        {
            get { return _value; }
            set { Value = ToT(value); }
        }

        public object OldValue { get; private set; }
        public bool IsSetp { get; set; }
        public object Max { get { return max; } set { max = ToT(value); } }
        public object Min { get { return min; } set { min = ToT(value); } }

        private static T ToT(object value)
        {
            if (value == null || value is T) return (T)value;
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum) return (T)Enum.ToObject(type, value);
            return (T)Convert.ChangeType(value, type);
        }

        public override string ToString()
        {
            return Convert.ToString(_value);
        }
    }

    public enum CompileFiledType
    {
        Normal,
        Collection
    }

    /// <summary>Where a notify value stands in its block: the field index and, for collections, the item indexes.</summary>
    public class CompileFiledInfo
    {
        public uint FieldIndex;
        public int[] ItemIndexs = new int[0];
        public CompileFiledType Type;
        public bool NotSendToDevice;
    }

    public class NotifyValueInfo
    {
        public INotifyValue Value;
        public CompileFiledInfo FieldInfo;
        public DspParams.BaseParam Param;
    }

    /// <summary>One parameter command: block (compile index), field (item) and its data.</summary>
    [Serializable]
    public struct Cmd_data
    {
        public uint Index;
        public uint Item;
        public int[] value;

        public Cmd_data(uint index, uint item, int[] value)
        {
            Index = index;
            Item = item;
            this.value = value;
        }
    }
}
