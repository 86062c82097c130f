using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixdenex.gui.Controls.MyDropDownList
{
    /// <summary>Drop-down list whose items are edited at design time with HtmlDropDownListItemsEditor.</summary>
    public class MyDropDownList : ComboBox
    {
        /// <summary>Images the items can show.</summary>
        public ImageList ImageList { get; set; }

        /// <summary>Base address for links in the items' text.</summary>
        public string BaseHref { get; set; }

        [Editor(typeof(HtmlDropDownListItemsEditor), typeof(UITypeEditor))]
        public new ObjectCollection Items => base.Items;
    }
}
