/*
 * A menu item fixed at 120x30 whose drop-down, outside the designer, is a MyThemeContextMenuStrip
 * given the items of the default drop-down.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;

namespace Ixdenex.gui.UserControls
{
   public class MyThemeToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// 初始化一个ToolStripMenu实例
        /// <remarks>主要设置其外型：固定大小为120，宽，30高</remarks>
        /// </summary>
        public MyThemeToolStripMenuItem()
        {

            // AutoSize is turned off first; otherwise the size set next would be recalculated from
            // the item's content.
            this.AutoSize = false;

            this.Size = new System.Drawing.Size(120, 30);


        }


        /// <summary>
        /// 重写创建默认下拉菜单操作
        /// </summary>
        /// <returns>内部包含的工具栏项集合</returns>
        protected override ToolStripDropDown CreateDefaultDropDown()
        {

            ToolStripDropDown menu = base.CreateDefaultDropDown();


            // In design mode the standard drop-down is returned unchanged.
            if (this.DesignMode)
            {

                return menu;
            }

            MyThemeContextMenuStrip menuStrip = new MyThemeContextMenuStrip();


            // The items are added from the base drop-down, so the returned strip starts with the
            // same content.
            menuStrip.Items.AddRange(menu.Items);
            return menuStrip;
        }
    }
}
