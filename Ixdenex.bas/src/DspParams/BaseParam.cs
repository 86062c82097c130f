using System;
using System.Collections.Generic;
using Ixdenex.bas.NetData;

namespace Ixdenex.bas.DspParams
{
    /// <summary>
    /// The parameters of one processing block. InitParam registers each notify value with its field
    /// (and item) index in CompileFiledList; FillParams copies the block's struct into them.
    /// </summary>
    public abstract class BaseParam : ICloneable
    {
        public int CompileType { get; set; }
        public int CompileIndex { get; set; }
        public string Name { get; set; }
        public Type StructType { get; protected set; }
        public List<NotifyValueInfo> CompileFiledList { get; private set; } = new List<NotifyValueInfo>();

        public virtual void InitParam()
        {
        }

        public abstract void FillParams(object value);

        protected NotifyValue<T> Register<T>(NotifyValue<T> value, uint fieldIndex, params int[] itemIndexs)
        {
            CompileFiledList.Add(new NotifyValueInfo
            {
                Value = value,
                Param = this,
                FieldInfo = new CompileFiledInfo
                {
                    FieldIndex = fieldIndex,
                    ItemIndexs = itemIndexs,
                    Type = itemIndexs.Length == 0 ? CompileFiledType.Normal : CompileFiledType.Collection
                }
            });
            return value;
        }

        /// <summary>A value shown by the interface and set by the device (a meter), never sent.</summary>
        protected NotifyValue<T> RegisterLocal<T>(NotifyValue<T> value, uint fieldIndex)
        {
            Register(value, fieldIndex);
            CompileFiledList[CompileFiledList.Count - 1].FieldInfo.NotSendToDevice = true;
            return value;
        }

        /// <summary>A new object of the same type and block whose values are copies of these.</summary>
        public virtual object Clone()
        {
            var copy = (BaseParam)Activator.CreateInstance(GetType());
            copy.CompileType = CompileType;
            copy.CompileIndex = CompileIndex;
            copy.Name = Name;
            copy.InitParam();
            for (int i = 0; i < CompileFiledList.Count && i < copy.CompileFiledList.Count; i++)
            {
                var from = CompileFiledList[i].Value;
                var to = copy.CompileFiledList[i].Value;
                to.Max = from.Max;
                to.Min = from.Min;
                to.Value = from.Value;
            }
            return copy;
        }
    }
}
