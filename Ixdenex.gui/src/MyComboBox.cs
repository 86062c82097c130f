/*
 * Lists every KnownColor name in a drop-down that cannot be typed into, and draws each entry
 * itself as a small colour swatch followed by the name. Both constructors fill the list through
 * InitItems. InitItems also turns on fixed-height owner drawing, which makes OnDrawItem run for
 * each visible entry. OnDrawItem turns the stored name back into a colour with Color.FromName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 颜色下拉列表框
    /// </summary>
    class MyComboBox:ComboBox
    {
        /// <summary>
        /// 初始化新实例
        /// </summary>
        public MyComboBox()
        {
            this.InitItems();
        }

        /// <summary>
        /// 初始化新实例
        /// </summary>
        /// <param name="container"></param>
        public MyComboBox(IContainer container)
        {
            // Registering with the container lets the container dispose of this control together
            // with its other components.
            container.Add(this);

            this.InitItems();
        }

        /// <summary>
        /// 初始化下拉列表
        /// </summary>
        void InitItems()
        {
            // OwnerDrawFixed makes the control raise OnDrawItem for each item, all at the same
            // ItemHeight; without it the override below would never run.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            // Clearing first means a repeated call cannot add the colour names twice.
            this.Items.Clear();
            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
            {
                // The enum name is stored, not the value, because OnDrawItem rebuilds the colour
                // from the text with Color.FromName.
                this.Items.Add(kc.ToString());
            }

            //设置为第一个
            SelectedIndex = 0;
        }

        /// <summary>
        /// 重写绘制
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index is -1 when the control paints with no item to show; skipping that case avoids
            // reading Items[-1].
            if (e.Index >= 0)
            {
                String colorName = Items[e.Index].ToString();//取Index为e.Index的Item的显示值

                //填充用的颜色
                SolidBrush bkBrush = new SolidBrush(Color.FromName(colorName));

                //用此字体来画出文字，字号要让它与ItemHeight匹配
                Font drawFont = new Font("宋体", 9);

                //ItemHeight属性，代表单个Item所画区域的宽与高
                Rectangle bufferRect = e.Bounds;
                // Example: a 100x16 item at (0,0) shrinks to 96x12 at (2,2). The swatch then
                // covers x 2 to 22, and the text starts at x = 24, two pixels right of the swatch.
                bufferRect.Inflate(-2, -2);//将item的尺寸缩小，上下左右各缩进两个像素

                Rectangle rect = new Rectangle(
                    bufferRect.Location, new Size(20, bufferRect.Height));
                e.Graphics.FillRectangle(bkBrush, rect);
                e.Graphics.DrawRectangle(Pens.Black, rect);

                //画出文字
                e.Graphics.DrawString(colorName, //要写出来的字符串
                    drawFont,                   //字体
                    Brushes.Black,              //笔刷
                    bufferRect.X + 22,          //x坐标
                    bufferRect.Y                //y坐标
                    );
            }
        }
    }
}
