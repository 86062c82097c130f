using System.Windows.Forms;

namespace Ixdenex.app.Forms
{
    public enum InformationBoxIcon
    {
        Error,
        Information,
        Question,
        Warning
    }

    /// <summary>A message that closes itself after its countdown (an InformationBox over the active window).</summary>
    public static class MessageBoxEx2
    {
        public static void Show(string text)
        {
            new InformationBox().Show(Form.ActiveForm, text, Application.ProductName);
        }
    }
}
