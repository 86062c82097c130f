/*
 * Edits one MonoFilter crossover corner with a frequency knob and text box, a family list, an
 * order list and a bypass button, all placed at fixed positions. Setting MonoFilterParam copies
 * the filter's values into the controls and then calls Type_PropertyChanging with null arguments.
 * That call rebuilds the order list allowed for the current family and restores the text shown on
 * both lists. Type_PropertyChanging returns at once while no filter is set, so it only has effect
 * after MonoFilterParam.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixdenex.app.Properties;
using Ixdenex.app.View.SimpleView;
using Ixdenex.bas.DspParams;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.UserControls.Component
{
    /// <summary>
    /// One crossover corner: frequency knob and box, filter family and order drop-downs, bypass.
    /// AES (Linkwitz-Riley) corners take even orders only.
    /// </summary>
    [ToolboxItem(false)]
    public class MonoFilterSimpleComboControl : UserControl
    {
        private readonly TurnKnob turnKnob_Freq = new TurnKnob { Location = new Point(10, 18), Size = new Size(44, 44), TurnKnobImage = Resources.Knob_Big };
        private readonly MyTextBox myTextBox_Freq = new MyTextBox { Location = new Point(10, 64), Size = new Size(44, 15), MaxLength = 6, BackColor = Color.Black, TextAlign = HorizontalAlignment.Center };
        private readonly ComboFormBox comboBox_Type = new ComboFormBox { Location = new Point(84, 18), Size = new Size(76, 21) };
        private readonly ComboFormBox comboBox_Order = new ComboFormBox { Location = new Point(84, 58), Size = new Size(76, 21) };
        private readonly CheckedButton checkedButton_ByPass = new CheckedButton { Location = new Point(58, 100), Size = new Size(64, 22), ShowText = true, ShowCheckedPic = true };
        private MonoFilter _monoFilterParam;

        public MonoFilterSimpleComboControl()
        {
            // The knob is given ten frequencies, from 20 to 20000 Hz.
            turnKnob_Freq.InitTurnKnob(new[] { 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 });
            // Every ETF_Type member becomes an item whose text is the member's name and whose
            // value is the member cast to int.
            comboBox_Type.DataSource = Enum.GetValues(typeof(ETF_Type)).Cast<ETF_Type>()
                .Select(t => new DorpDownPair<string, object>(t.ToString(), (int)t)).ToList();
            Controls.AddRange(new Control[]
            {
                new Label { Name = "label_Freq", Text = "Hz", AutoSize = true, Location = new Point(22, 2) }, turnKnob_Freq, myTextBox_Freq,
                new Label { Name = "label_Type", Text = "Type", AutoSize = true, Location = new Point(84, 2) }, comboBox_Type,
                new Label { Name = "label_Order", Text = "dB/Oct", AutoSize = true, Location = new Point(84, 42) }, comboBox_Order,
                checkedButton_ByPass
            });
        }

        /// <summary>The corner shown and edited; null shows nothing.</summary>
        [Browsable(false)]
        public MonoFilter MonoFilterParam
        {
            get { return _monoFilterParam; }
            set
            {
                _monoFilterParam = value;
                // A null clears only the field: the controls keep whatever values they showed
                // last.
                if (value == null) return;
                // The chained assignment gives the knob and the text box the same Freq value.
                turnKnob_Freq.Value = myTextBox_Freq.Value = value.Freq;
                comboBox_Type.Value = value.FType;
                comboBox_Order.Value = value.FOrder;
                checkedButton_ByPass.Value = value.ByPass;
                // Null arguments are passed because the method reads only the stored filter, not
                // the sender or the event.
                Type_PropertyChanging(null, null);
            }
        }

        public string ByPassButtonText
        {
            get { return checkedButton_ByPass.MyText; }
            set { checkedButton_ByPass.MyText = value; }
        }

        public string ByPassButtonCheckText
        {
            get { return checkedButton_ByPass.CheckText; }
            set { checkedButton_ByPass.CheckText = value; }
        }

        public string ByPassButtonUnCheckText
        {
            get { return checkedButton_ByPass.UnCheckText; }
            set { checkedButton_ByPass.UnCheckText = value; }
        }

        /// <summary>Shows the corner's family and order, and offers the orders its family allows.</summary>
        public void Type_PropertyChanging(object sender, EventArgs e)
        {
            if (_monoFilterParam == null) return;
            var type = (ETF_Type)_monoFilterParam.FType.Value;
            // A new list selects its first item, which is no choice of the user's: unbound meanwhile.
            comboBox_Order.Value = null;
            // Orders 1 to 8 are offered as 6 dB/Oct per order, so 1 shows "6" and 8 shows "48".
            // AES keeps only the even orders, which show as 12, 24, 36 and 48.
            comboBox_Order.DataSource = Enumerable.Range(1, 8).Where(o => type != ETF_Type.AES || o % 2 == 0)
                .Select(o => new DorpDownPair<string, object>((o * 6).ToString(), o)).ToList();
            // The corner's own order is bound again once the new list is in place.
            comboBox_Order.Value = _monoFilterParam.FOrder;
            comboBox_Type.MyText = type.ToString();
            // The text is worked out from the order rather than read from the list item, so an
            // order of 4 shows "24".
            comboBox_Order.MyText = (_monoFilterParam.FOrder.Value * 6).ToString();
        }
    }
}
