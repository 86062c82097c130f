using System.ComponentModel;
using System.Drawing;
using Ixdenex.app.Service;

namespace Ixdenex.app.View.SimpleView.CollectionView
{
    partial class OutputCollectionView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OutputCollectionView
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OutputCollectionView";
            this.Size = new System.Drawing.Size(470, 232);
            this.ResumeLayout(false);

        }

      
    }
}
