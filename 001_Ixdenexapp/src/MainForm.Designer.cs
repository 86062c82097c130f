using System.Windows.Forms;
using Ixdenex.app.Service;
using Ixdenex.gui.Lib;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel labelUserStatus;
        private System.Windows.Forms.ToolStripStatusLabel labelDevStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Progress;
        private gui.UserControls.UToolStripProgressBar progressBarInfo2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripLicenceStatus;
        private System.Windows.Forms.ToolStripStatusLabel label_DSPStatus;
        private System.Windows.Forms.ToolStripStatusLabel label_DSPStatus2;

        public gui.UserControls.SmartPanel panelInput;
        public gui.UserControls.SmartPanel panelOutput;
        public gui.UserControls.UPanel panel_USB;
        public gui.UserControls.SmartPanel quickInputPanel;
        private gui.UserControls.CheckedButton radioCheckButton_M;
        private gui.UserControls.CheckedButton radioCheckButton1;
        private gui.UserControls.CheckedButton radioCheckButton2;
        private gui.UserControls.CheckedButton radioCheckButton3;
        private gui.UserControls.CheckedButton radioCheckButton4;
        private gui.UserControls.CheckedButton radioCheckButton5;
        public gui.UserControls.SmartPanel quickOutputPanel;
        private gui.UserControls.CheckedButton radioCheckButton11;
        private gui.UserControls.CheckedButton radioCheckButton8;
        private gui.UserControls.CheckedButton radioCheckButton7;
        private gui.UserControls.CheckedButton radioCheckButton9;
        private gui.UserControls.CheckedButton radioCheckButton6;
        private gui.UserControls.CheckedButton radioCheckButton10;
        private gui.UserControls.CheckedButton checkedButton8;
        private gui.UserControls.CheckedButton checkedButton5;
        private gui.UserControls.CheckedButton checkedButton7;
        private gui.UserControls.CheckedButton checkedButton1;
        private gui.UserControls.CheckedButton checkedButton6;
        private gui.UserControls.CheckedButton checkedButton2;
        private gui.UserControls.CheckedButton checkedButton3;
        private gui.UserControls.CheckedButton checkedButton4;
        private gui.UserControls.CheckedButton radioCheckButton_disTip;
        private gui.UserControls.CheckedButton radioCheckButton_showTipOut;
        private System.Windows.Forms.Panel pnlGpio;
        private System.Windows.Forms.Label label1;
        public gui.UserControls.UPanel panelPlay;
        public gui.UserControls.UPanel panelTel;
        private gui.UserControls.CheckedButton inUp;
        private gui.UserControls.CheckedButton inDown;
        private gui.UserControls.CheckedButton outUp;
        private gui.UserControls.CheckedButton outDown;
        private Panel panelMenu;
        private ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dsafToolStripMenuItem;
        private ToolStrip mainMenu;
        private UToolStripMenuItem ToolStripMenuItem_File;
        private UToolStripMenuItem ToolStripMenuItem_language;
        public UToolStripMenuItem ToolStripMenuItem_New;
        public UToolStripMenuItem ToolStripMenuItem_Open;
        private UToolStripMenuItem ToolStripMenuItem_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private UToolStripMenuItem ToolStripMenuItem_CN;
        private UToolStripMenuItem ToolStripMenuItem_EN;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_CHT;
        private UToolStripMenuItem ToolStripMenuItem_Exit;
        private UToolStripMenuItem toolStrip_Set;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_CCGen;
        public System.Windows.Forms.ToolStripMenuItem toolStrip_Panel;
        public System.Windows.Forms.ToolStripMenuItem toolStrip_DevSet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_Link;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_Windows;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_OpenAll;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_OpenInput;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_OpenOutput;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_OpenSearchList;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_Help;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_HelpFile;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_Register;
        public System.Windows.Forms.ToolStripMenuItem toolStrip_Upgrade;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_About;
        private gui.Controls.MyToolStripLabel progressBarInfo;
        public ToolStripButton lockBtn;
        public ToolStripButton SceneBtn;
        public ToolStripButton ConnectBtn;
        public ToolStripButton SearchBtn;
        public ToolStripButton Button_SaveSence;
        private UToolStripProgressBar progressBarInfoOem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FR;
        private Panel pnlMixer;
        private System.Windows.Forms.ToolStripMenuItem toolStrip_full;
        private System.Windows.Forms.ToolStripMenuItem danteToolStripMenuItem;
    }
}
