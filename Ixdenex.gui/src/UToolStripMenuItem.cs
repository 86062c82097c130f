using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixdenex.gui.UserControls
{
    /// <summary>
    /// 自定义ToolStripMenuItem, 禁用时不可选中
    /// </summary>
    public class UToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the ToolStripMenuItem class.
        /// </summary>
        public UToolStripMenuItem()
        {
            // Every constructor creates the components container, so Dispose has something to
            // release whichever overload is used.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ToolStripMenuItem class.
        /// </summary>
        /// <param name="text"></param>
        public UToolStripMenuItem(string text)
        {
            InitializeComponent();
            // This overload calls the parameterless base constructor, so the text is assigned here
            // rather than passed to the base.
            Text = text;
        }

        /// <summary>
        /// Initializes a new instance of the ToolStripMenuItem class.
        /// </summary>
        /// <param name="image"></param>
        public UToolStripMenuItem(Image image) : base(image)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ToolStripMenuItem class.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        public UToolStripMenuItem(string text, Image image) : base(text, image)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ToolStripMenuItem class.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        /// <param name="onClick"></param>
        public UToolStripMenuItem(string text, Image image, System.EventHandler onClick) : base(text, image, onClick)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the ToolStripMenuItem class.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="image"></param>
        /// <param name="dropDownItems"></param>
        public UToolStripMenuItem(string text, Image image, params ToolStripItem[] dropDownItems)
            : base(text, image, dropDownItems)
        {
            InitializeComponent();
        }

        /// <summary>
        /// 判断按钮是否能点击的属性
        /// </summary>
        public override bool CanSelect
        {
            // A disabled entry never reports itself selectable, even when the base item would
            // allow selection.
            get { return base.CanSelect && Enabled; }
        }
        IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; the base item is disposed
            // in either case, after them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
