namespace Ixdenex.gui.UserControls
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The checked button.
    /// </summary>
    public class CheckedButton : ButtonBase
    {
        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckedButton"/> class.
        /// </summary>
        public CheckedButton()
        {
            // Hover colouring acts only when IsChangeMvColor is set.
            this.MouseEnter += this.BtnMouseEnter;
            this.MouseLeave += this.BtnMouseLeave;
        }

        public System.Drawing.Color DefalutColor { get; set; } = System.Drawing.Color.Red;

        public System.Drawing.Color EnterColor { get; set; } = System.Drawing.Color.Gray;

        /// <summary>
        /// Gets or sets a value indicating whether is change mv color.
        /// </summary>
        public bool IsChangeMvColor { get; set; }

        /// <summary>
        /// The btn mouse enter.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnMouseEnter(object sender, EventArgs e)
        {
            if (this.IsChangeMvColor)
            {
                // The current back colour is saved before it is replaced, so leaving restores
                // whatever colour was there on entry; the Red default is overwritten on the first
                // entry.
                this.DefalutColor = this.BackColor;
                this.BackColor = this.EnterColor;
            }
        }

        /// <summary>
        /// The btn mouse leave.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnMouseLeave(object sender, EventArgs e)
        {
            if (this.IsChangeMvColor)
            {
                // Restores only if the flag is still set when the pointer leaves.
                this.BackColor = this.DefalutColor;
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // 支持透明背景。
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "CheckedButton";
            this.Size = new System.Drawing.Size(57, 20);
            this.MouseDown += this.CheckedButton_MouseDown;
            this.ResumeLayout(false);
        }
    }
}
