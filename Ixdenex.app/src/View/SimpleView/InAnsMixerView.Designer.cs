using System.Drawing;
using System.Windows.Forms;
using Ixdenex.gui.UserControls;

namespace Ixdenex.app.View.SimpleView
{
    public partial class InAnsMixerView
    {
        /// <summary>A channel button in a column panel; Uiinit gives it its size, place and images.</summary>
        private static CheckedButton NewButton(Control parent)
        {
            var button = new CheckedButton { ForeColor = Color.White, Size = new Size(40, 25) };
            parent.Controls.Add(button);
            return button;
        }

        private static Panel NewColumn(Label title)
        {
            var panel = new Panel { Size = new Size(112, 330) };
            title.AutoSize = false;
            title.ForeColor = Color.White;
            title.Bounds = new Rectangle(0, 0, 112, 18);
            title.TextAlign = ContentAlignment.MiddleCenter;
            panel.Controls.Add(title);
            return panel;
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _toolTip = new ToolTip(components);
            _labelInput = new Label();
            _label1 = new Label();
            _labelDanteInput = new Label();
            _labelDanteOutput = new Label();
            _lblAnsLevel = new Label();
            _pnlLocalIn = NewColumn(_labelInput);
            _pnlLocalOut = NewColumn(_label1);
            _pnlRemoteIn = NewColumn(_labelDanteInput);
            _pnlRemoteOut = NewColumn(_labelDanteOutput);
            _panelLevel = NewColumn(_lblAnsLevel);
            SuspendLayout();
            _myCheckButtonInAllMixer0 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer1 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer2 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer3 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer4 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer5 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer6 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer7 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer8 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer9 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer10 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer11 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer12 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer13 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer14 = NewButton(_pnlLocalIn);
            _myCheckButtonInAllMixer15 = NewButton(_pnlLocalIn);
            _myCheckButtonAutoMixer = NewButton(_pnlLocalIn);
            _myCheckButtonSpl = NewButton(_pnlLocalIn);
            _myCheckButtonDucker = NewButton(_pnlLocalIn);
            _myCheckButtonOutAllMixer0 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer1 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer2 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer3 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer4 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer5 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer6 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer7 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer8 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer9 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer10 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer11 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer12 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer13 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer14 = NewButton(_pnlLocalOut);
            _myCheckButtonOutAllMixer15 = NewButton(_pnlLocalOut);
            _checkedButtonUsb = NewButton(_pnlLocalOut);
            _checkedButtonTel = NewButton(_pnlLocalOut);
            _checkedButtonIn1 = NewButton(_pnlRemoteIn);
            _checkedButtonIn2 = NewButton(_pnlRemoteIn);
            _checkedButtonIn3 = NewButton(_pnlRemoteIn);
            _checkedButtonIn4 = NewButton(_pnlRemoteIn);
            _checkedButtonIn5 = NewButton(_pnlRemoteIn);
            _checkedButtonIn6 = NewButton(_pnlRemoteIn);
            _checkedButtonIn7 = NewButton(_pnlRemoteIn);
            _checkedButtonIn8 = NewButton(_pnlRemoteIn);
            _checkedButtonIn9 = NewButton(_pnlRemoteIn);
            _checkedButtonIn10 = NewButton(_pnlRemoteIn);
            _checkedButtonIn11 = NewButton(_pnlRemoteIn);
            _checkedButtonIn12 = NewButton(_pnlRemoteIn);
            _checkedButtonIn13 = NewButton(_pnlRemoteIn);
            _checkedButtonIn14 = NewButton(_pnlRemoteIn);
            _checkedButtonIn15 = NewButton(_pnlRemoteIn);
            _checkedButtonIn16 = NewButton(_pnlRemoteIn);
            _checkedButtonOut1 = NewButton(_pnlRemoteOut);
            _checkedButtonOut2 = NewButton(_pnlRemoteOut);
            _checkedButtonOut3 = NewButton(_pnlRemoteOut);
            _checkedButtonOut4 = NewButton(_pnlRemoteOut);
            _checkedButtonOut5 = NewButton(_pnlRemoteOut);
            _checkedButtonOut6 = NewButton(_pnlRemoteOut);
            _checkedButtonOut7 = NewButton(_pnlRemoteOut);
            _checkedButtonOut8 = NewButton(_pnlRemoteOut);
            _checkedButtonOut9 = NewButton(_pnlRemoteOut);
            _checkedButtonOut10 = NewButton(_pnlRemoteOut);
            _checkedButtonOut11 = NewButton(_pnlRemoteOut);
            _checkedButtonOut12 = NewButton(_pnlRemoteOut);
            _checkedButtonOut13 = NewButton(_pnlRemoteOut);
            _checkedButtonOut14 = NewButton(_pnlRemoteOut);
            _checkedButtonOut15 = NewButton(_pnlRemoteOut);
            _checkedButtonOut16 = NewButton(_pnlRemoteOut);
            foreach (var button in new[] { _myCheckButtonAutoMixer, _myCheckButtonSpl, _myCheckButtonDucker, _checkedButtonUsb, _checkedButtonTel })
                button.Size = new Size(88, 25);
            _comboBoxLevel = new ComboFormBox { Bounds = new Rectangle(12, 24, 88, 25) };
            _panelLevel.Controls.Add(_comboBoxLevel);
            _uPanel1 = new UPanel { Size = new Size(1, 300), BackColor = Color.FromArgb(45, 74, 104) };
            _uPanel2 = new UPanel { Location = new Point(232, 30), Size = new Size(1, 300), BackColor = Color.FromArgb(45, 74, 104) };
            Controls.AddRange(new Control[] { _pnlLocalIn, _pnlLocalOut, _pnlRemoteIn, _pnlRemoteOut, _panelLevel, _uPanel1, _uPanel2 });
            Name = "InAnsMixerView";
            Size = new Size(500, 365);
            ResumeLayout(false);
        }
    }
}
