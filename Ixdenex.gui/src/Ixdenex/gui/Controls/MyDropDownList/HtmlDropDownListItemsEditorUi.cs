using System;
using System.Linq;
using System.Windows.Forms;

namespace Ixdenex.gui.Controls.MyDropDownList
{
    /// <summary>Dialog of HtmlDropDownListItemsEditor: one item per line; OK writes the lines into Items.</summary>
    public class HtmlDropDownListItemsEditorUi : Form
    {
        private readonly ComboBox _owner = new ComboBox();
        private readonly TextBox _lines = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, AcceptsReturn = true };

        public HtmlDropDownListItemsEditorUi(ImageList imageList, string baseHref)
        {
            ImageList = imageList;
            BaseHref = baseHref;
            Text = "Items";
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            ok.Click += (s, e) =>
            {
                Items.Clear();
                Items.AddRange(_lines.Lines.Where(l => l.Length > 0).Cast<object>().ToArray());
            };
            Controls.Add(_lines);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public ImageList ImageList { get; }

        public string BaseHref { get; }

        public ComboBox.ObjectCollection Items => _owner.Items;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _lines.Lines = Items.Cast<object>().Select(i => Convert.ToString(i)).ToArray();
        }
    }
}
