/*
 * Small strips and panels around the channel strips: fixed-size player and USB strips, the
 * telephone card's two mutes, and a label showing where the current input comes from. The data
 * classes here refuse paste, and their clones carry only the channel number. InputSourceView keeps
 * its mode and Dante number in fields and rebuilds the label text from them whenever either
 * changes or Sensitivity_Changed is raised.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixdenex.app.Properties;
using Ixdenex.app.Service;
using Ixdenex.bas.NetData;
using Ixdenex.gui;

namespace Ixdenex.app.View.SimpleView
{
    /// <summary>The player's strip after the inputs (group 16).</summary>
    [ToolboxItem(false)]
    public class PlayView : BaseView
    {
        public PlayView() : base(EViewType.Input, true)
        {
            Title = Resources.PLAYTitle;
            // The strip has a fixed size of 62 x 233 and no close box, the same as the USB strip.
            IsShowColseBox = false;
            Size = new Size(62, 233);
        }
    }

    /// <summary>The USB strip after the outputs (group 16).</summary>
    [ToolboxItem(false)]
    public class UsbView : BaseView
    {
        public UsbView() : base(EViewType.Output, true)
        {
            Title = "USB";
            IsShowColseBox = false;
            Size = new Size(62, 233);
        }
    }

    public class UsbViewData : ChanViewData<UsbViewData>
    {
        public override bool CanPaste(IViewData viewData) => false;

        public override void Paste(IViewData viewData)
        {
        }

        public override object Clone() => new UsbViewData { ChanNumber = ChanNumber };
    }

    /// <summary>The telephone card's mutes, which the master mute buttons also switch.</summary>
    [ToolboxItem(false)]
    public class TelQicView : BaseView
    {
        public TelQicViewData TelQViewData => (TelQicViewData)ViewData;
    }

    public class TelQicViewData : ChanViewData<TelQicViewData>
    {
        /// <summary>
        /// These are plain values, not device params, so each instance starts with both mutes off.
        /// </summary>
        public NotifyValue<bool> InMute = new NotifyValue<bool>(false);
        public NotifyValue<bool> OutMute = new NotifyValue<bool>(false);

        public override bool CanPaste(IViewData viewData) => false;

        public override void Paste(IViewData viewData)
        {
        }

        public override object Clone() => new TelQicViewData { ChanNumber = ChanNumber };
    }

    /// <summary>Where the current input comes from: its analog input or, for a Dante input, its Dante channel.</summary>
    [ToolboxItem(false)]
    public class InputSourceView : BaseView
    {
        private readonly Label _source = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private bool _isDante;

        public InputSourceView() : base(EViewType.Input, true)
        {
            Title = Resources.MainView_Input;
            Controls.Add(_source);
        }

        public int CurDanteChnNum { get; set; }

        /// <summary>
        /// Both setters rewrite the label at once. Until DanteDevChanged runs, the Dante text reads
        /// "Dante 0".
        /// </summary>
        public void ChangeView(bool isDante)
        {
            _isDante = isDante;
            Sensitivity_Changed(this, EventArgs.Empty);
        }

        public void DanteDevChanged(int danteIndex)
        {
            // The index is zero-based and the label one-based, so danteIndex 2 shows "Dante 3".
            CurDanteChnNum = danteIndex + 1;
            Sensitivity_Changed(this, EventArgs.Empty);
        }

        public void Sensitivity_Changed(object sender, EventArgs e)
        {
            // The analog text reads the shared current input at the moment this runs, so
            // CurrentInNumber 0 reads "IN 1". A later change of current input shows only after the
            // next call.
            _source.Text = _isDante ? "Dante " + CurDanteChnNum : "IN " + (CurrentIoView.CurrentInNumber + 1);
        }
    }
}
