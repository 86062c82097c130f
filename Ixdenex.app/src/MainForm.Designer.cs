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

        /// <summary>Creates the window's parts; MainForm_Resize lays them out.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            statusStrip = new StatusStrip();
            labelUserStatus = new ToolStripStatusLabel { Name = "labelUserStatus" };
            labelDevStatus = new ToolStripStatusLabel { Name = "labelDevStatus" };
            toolStripStatusLabel_Progress = new ToolStripStatusLabel { Name = "toolStripStatusLabel_Progress", Spring = true };
            progressBarInfo2 = new UToolStripProgressBar { Name = "progressBarInfo2", Visible = false };
            toolStripLicenceStatus = new ToolStripStatusLabel { Name = "toolStripLicenceStatus", ForeColor = System.Drawing.Color.OrangeRed };
            label_DSPStatus = new ToolStripStatusLabel { Name = "label_DSPStatus", Visible = false };
            label_DSPStatus2 = new ToolStripStatusLabel { Name = "label_DSPStatus2", Text = "DSP" };
            progressBarInfo = new gui.Controls.MyToolStripLabel { Name = "progressBarInfo" };
            progressBarInfoOem = new UToolStripProgressBar { Name = "progressBarInfoOem", Visible = false };
            statusStrip.Items.AddRange(new ToolStripItem[] { labelUserStatus, labelDevStatus, toolStripStatusLabel_Progress, progressBarInfo2, progressBarInfoOem, toolStripLicenceStatus, label_DSPStatus2, label_DSPStatus, progressBarInfo });
            statusStrip.Name = "statusStrip";
            statusStrip.Dock = DockStyle.Bottom;

            // The menu and the toolbar buttons share one 24-pixel strip, so a button's Bounds are
            // also its place in panelMenu, where the popups are shown.
            ToolStripMenuItem_New = new UToolStripMenuItem { Name = "ToolStripMenuItem_New", Text = "New" };
            ToolStripMenuItem_Open = new UToolStripMenuItem { Name = "ToolStripMenuItem_Open", Text = "Open" };
            ToolStripMenuItem_Save = new UToolStripMenuItem { Name = "ToolStripMenuItem_Save", Text = "Save" };
            toolStripSeparator8 = new ToolStripSeparator();
            ToolStripMenuItem_Exit = new UToolStripMenuItem { Name = "ToolStripMenuItem_Exit", Text = "Exit" };
            ToolStripMenuItem_Exit.Click += (s, e) => Close();
            ToolStripMenuItem_File = new UToolStripMenuItem { Name = "ToolStripMenuItem_File", Text = "File" };
            ToolStripMenuItem_File.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMenuItem_New, ToolStripMenuItem_Open, ToolStripMenuItem_Save, toolStripSeparator8, ToolStripMenuItem_Exit });

            ToolStripMenuItem_CN = new UToolStripMenuItem { Name = "ToolStripMenuItem_CN", Text = "简体中文", Tag = "zh-CN" };
            ToolStripMenuItem_EN = new UToolStripMenuItem { Name = "ToolStripMenuItem_EN", Text = "English", Tag = "en" };
            ToolStripMenuItem_CHT = new ToolStripMenuItem { Name = "ToolStripMenuItem_CHT", Text = "繁體中文", Tag = "zh-TW" };
            ToolStripMenuItem_FR = new ToolStripMenuItem { Name = "ToolStripMenuItem_FR", Text = "Français", Tag = "fr" };
            foreach (var item in new[] { ToolStripMenuItem_CN, ToolStripMenuItem_EN, ToolStripMenuItem_CHT, ToolStripMenuItem_FR })
                item.Click += LanguageItem_Click;
            ToolStripMenuItem_language = new UToolStripMenuItem { Name = "ToolStripMenuItem_language" };
            ToolStripMenuItem_language.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMenuItem_CN, ToolStripMenuItem_EN, ToolStripMenuItem_CHT, ToolStripMenuItem_FR });

            toolStrip_CCGen = new ToolStripMenuItem { Name = "toolStrip_CCGen", Text = "Control codes" };
            toolStrip_Panel = new ToolStripMenuItem { Name = "toolStrip_Panel" };
            toolStrip_DevSet = new ToolStripMenuItem { Name = "toolStrip_DevSet", Text = "Device" };
            toolStripSeparator3 = new ToolStripSeparator();
            toolStrip_Link = new ToolStripMenuItem { Name = "toolStrip_Link", Text = "Network" };
            ToolStripMenuItem = new ToolStripMenuItem { Name = "ToolStripMenuItem" };
            ToolStripMenuItem.Click += ToolStripMenuItem_Click;
            toolStrip_full = new ToolStripMenuItem { Name = "toolStrip_full" };
            toolStrip_full.Click += ToolStrip_full_Click;
            danteToolStripMenuItem = new ToolStripMenuItem { Name = "danteToolStripMenuItem" };
            danteToolStripMenuItem.Click += DanteToolStripMenuItem_Click;
            toolStrip_Set = new UToolStripMenuItem { Name = "toolStrip_Set", Text = "Settings" };
            toolStrip_Set.DropDownItems.AddRange(new ToolStripItem[] { ToolStripMenuItem_language, toolStrip_CCGen, toolStrip_Panel, toolStrip_DevSet, toolStripSeparator3, toolStrip_Link, ToolStripMenuItem, toolStrip_full, danteToolStripMenuItem });

            toolStrip_OpenAll = new ToolStripMenuItem { Name = "toolStrip_OpenAll", Text = "Open all" };
            toolStrip_OpenAll.Click += (s, e) => _panelDetail.OpenAllForm();
            toolStrip_OpenInput = new ToolStripMenuItem { Name = "toolStrip_OpenInput", Text = "Open inputs" };
            toolStrip_OpenInput.Click += (s, e) => _panelDetail.OpenInputForm();
            toolStrip_OpenOutput = new ToolStripMenuItem { Name = "toolStrip_OpenOutput", Text = "Open outputs" };
            toolStrip_OpenOutput.Click += (s, e) => _panelDetail.OpenOutputForm();
            toolStrip_OpenSearchList = new ToolStripMenuItem { Name = "toolStrip_OpenSearchList", Text = "Device list" };
            toolStrip_OpenSearchList.Click += (s, e) => SearchBtn.PerformClick();
            toolStrip_Windows = new ToolStripMenuItem { Name = "toolStrip_Windows", Text = "Windows" };
            toolStrip_Windows.DropDownItems.AddRange(new ToolStripItem[] { toolStrip_OpenAll, toolStrip_OpenInput, toolStrip_OpenOutput, toolStrip_OpenSearchList });

            toolStrip_HelpFile = new ToolStripMenuItem { Name = "toolStrip_HelpFile", Text = "Help" };
            toolStrip_Register = new ToolStripMenuItem { Name = "toolStrip_Register", Text = "Register" };
            toolStrip_Upgrade = new ToolStripMenuItem { Name = "toolStrip_Upgrade", Text = "Upgrade" };
            toolStrip_Upgrade.Click += ToolStrip_Upgrade_Click;
            toolStripSeparator7 = new ToolStripSeparator();
            toolStrip_About = new ToolStripMenuItem { Name = "toolStrip_About", Text = "About" };
            toolStrip_Help = new ToolStripMenuItem { Name = "toolStrip_Help", Text = "Help" };
            toolStrip_Help.DropDownItems.AddRange(new ToolStripItem[] { toolStrip_HelpFile, toolStrip_Register, toolStrip_Upgrade, toolStripSeparator7, toolStrip_About });

            SearchBtn = new ToolStripButton { Name = "SearchBtn", Alignment = ToolStripItemAlignment.Right };
            SearchBtn.Click += SearchBtn_Click;
            ConnectBtn = new ToolStripButton { Name = "ConnectBtn", Alignment = ToolStripItemAlignment.Right };
            ConnectBtn.Click += ToolStripButton1_Click;
            SceneBtn = new ToolStripButton { Name = "SceneBtn", Alignment = ToolStripItemAlignment.Right };
            SceneBtn.Click += SceneBtn_Click;
            Button_SaveSence = new ToolStripButton { Name = "Button_SaveSence", Alignment = ToolStripItemAlignment.Right };
            Button_SaveSence.Click += ToolStripButton1_Click_1;
            lockBtn = new ToolStripButton { Name = "lockBtn", Alignment = ToolStripItemAlignment.Right, TextImageRelation = TextImageRelation.ImageBeforeText };
            lockBtn.Click += LockBtn_Click;

            mainMenu = new ToolStrip { Name = "mainMenu", Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, AutoSize = false };
            // Right-aligned items are laid out from the right edge, so they are added in reverse.
            mainMenu.Items.AddRange(new ToolStripItem[] { ToolStripMenuItem_File, toolStrip_Set, toolStrip_Windows, toolStrip_Help, lockBtn, Button_SaveSence, SceneBtn, ConnectBtn, SearchBtn });
            mainMenu.MouseDown += MMenuMouseDown;
            panelMenu = new Panel { Name = "panelMenu", Height = 24 };
            panelMenu.Controls.Add(mainMenu);

            dsafToolStripMenuItem = new ToolStripMenuItem { Name = "dsafToolStripMenuItem" };
            contextMenuStrip1 = new ContextMenuStrip(components) { Name = "contextMenuStrip1" };
            contextMenuStrip1.Items.Add(dsafToolStripMenuItem);

            panelInput = new SmartPanel { Name = "panelInput" };
            panelOutput = new SmartPanel { Name = "panelOutput" };
            inUp = NewButton("inUp", "<", InUp_Click);
            inDown = NewButton("inDown", ">", InDown_Click);
            outUp = NewButton("outUp", "<", OutUp_Click);
            outDown = NewButton("outDown", ">", OutDown_Click);
            // The arrows only scroll: their state shows whether that way is open.
            inUp.LabelStyle = inDown.LabelStyle = outUp.LabelStyle = outDown.LabelStyle = true;

            quickInputPanel = new SmartPanel { Name = "quickInputPanel" };
            radioCheckButton_M = NewButton("radioCheckButton_M", "M", null);
            radioCheckButton_disTip = NewButton("radioCheckButton_disTip", "Tip", null);
            radioCheckButton1 = NewButton("radioCheckButton1", "P", null);
            radioCheckButton2 = NewButton("radioCheckButton2", "E", null);
            radioCheckButton3 = NewButton("radioCheckButton3", "Q", null);
            radioCheckButton4 = NewButton("radioCheckButton4", "C", null);
            radioCheckButton5 = NewButton("radioCheckButton5", "G", null);
            quickOutputPanel = new SmartPanel { Name = "quickOutputPanel" };
            radioCheckButton11 = NewButton("radioCheckButton11", "M", null);
            radioCheckButton_showTipOut = NewButton("radioCheckButton_showTipOut", "Tip", null);
            radioCheckButton6 = NewButton("radioCheckButton6", "D", null);
            radioCheckButton7 = NewButton("radioCheckButton7", "X", null);
            radioCheckButton8 = NewButton("radioCheckButton8", "Q", null);
            radioCheckButton9 = NewButton("radioCheckButton9", "V", null);
            radioCheckButton10 = NewButton("radioCheckButton10", "L", null);
            // The numbered buttons stand level with the strips' lettered buttons, as high as those.
            foreach (var b in new[] { radioCheckButton1, radioCheckButton2, radioCheckButton3, radioCheckButton4, radioCheckButton5 })
                b.Height = 17;
            foreach (var b in new[] { radioCheckButton6, radioCheckButton7, radioCheckButton8, radioCheckButton9, radioCheckButton10 })
                b.Height = 17;
            quickInputPanel.Controls.AddRange(new Control[] { radioCheckButton_M, radioCheckButton_disTip, radioCheckButton1, radioCheckButton2, radioCheckButton3, radioCheckButton4, radioCheckButton5 });
            quickOutputPanel.Controls.AddRange(new Control[] { radioCheckButton11, radioCheckButton_showTipOut, radioCheckButton6, radioCheckButton7, radioCheckButton8, radioCheckButton9, radioCheckButton10 });

            // The GPIO lamps only show a colour, so they are disabled buttons painted in UnEnabledColor.
            label1 = new Label { Name = "label1", Text = "GPIO", AutoSize = true, ForeColor = System.Drawing.Color.White, Location = new System.Drawing.Point(2, 4) };
            pnlGpio = new Panel { Name = "pnlGpio", Size = new System.Drawing.Size(44 + 8 * 22, 22) };
            pnlGpio.Controls.Add(label1);
            checkedButton1 = NewButton("checkedButton1", "1", null);
            checkedButton2 = NewButton("checkedButton2", "2", null);
            checkedButton3 = NewButton("checkedButton3", "3", null);
            checkedButton4 = NewButton("checkedButton4", "4", null);
            checkedButton5 = NewButton("checkedButton5", "5", null);
            checkedButton6 = NewButton("checkedButton6", "6", null);
            checkedButton7 = NewButton("checkedButton7", "7", null);
            checkedButton8 = NewButton("checkedButton8", "8", null);
            var lamps = new[] { checkedButton1, checkedButton2, checkedButton3, checkedButton4, checkedButton5, checkedButton6, checkedButton7, checkedButton8 };
            for (var i = 0; i < lamps.Length; i++)
            {
                lamps[i].Enabled = false;
                lamps[i].UnEnabledColor = System.Drawing.Color.Gray;
                lamps[i].Bounds = new System.Drawing.Rectangle(44 + i * 22, 2, 18, 18);
                pnlGpio.Controls.Add(lamps[i]);
            }

            panel_USB = new UPanel { Name = "panel_USB", Visible = false };
            panelPlay = new UPanel { Name = "panelPlay", Visible = false };
            panelTel = new UPanel { Name = "panelTel", Visible = false };
            pnlMixer = new Panel { Name = "pnlMixer", Visible = false };

            SuspendLayout();
            Name = "MainForm";
            ClientSize = new System.Drawing.Size(1280, 800);
            MinimumSize = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { pnlMixer, pnlGpio, panelMenu, quickInputPanel, inUp, panelInput, inDown, quickOutputPanel, outUp, panelOutput, outDown, panel_USB, panelPlay, panelTel, statusStrip });
            ResumeLayout(false);
            PerformLayout();
        }

        private static CheckedButton NewButton(string name, string text, System.EventHandler click)
        {
            var button = new CheckedButton { Name = name, MyText = text, CheckText = text, UnCheckText = text, UnEnableText = text, Size = new System.Drawing.Size(36, 24), Location = new System.Drawing.Point(4, 0),
                TextHAlign = System.Drawing.StringAlignment.Center, TextVAlign = System.Drawing.StringAlignment.Center, ForeColor = System.Drawing.Color.White };
            if (click != null) button.Click += click;
            return button;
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
