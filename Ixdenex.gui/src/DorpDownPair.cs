namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 下拉列表子项
    /// </summary>
    /// <typeparam name="T1">子项显示文本类型 </typeparam>
    /// <typeparam name="T2">返回值类型 </typeparam>
    public class DorpDownPair<T1, T2>
    {
        /// <summary>
        /// 初始化构造函数
        /// </summary>
        /// <param name="name">
        /// 子项显示文本
        /// </param>
        /// <param name="value">
        /// 对应有参数
        /// </param>
        public DorpDownPair(T1 name, T2 value)
        {
            // Name is what the list shows: the list box binds DisplayMember to the property named
            // Name, so renaming it breaks the display.
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public T1 Name { get; set; }

        /// <summary>
        /// Gets or sets the combo box value.
        /// </summary>
        public T2 Value { get; set; }
    }
}
