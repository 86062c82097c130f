using System.Windows;
using System.Windows.Controls;

namespace DanteUi
{
    /// <summary>
    /// Renames a device and shows its IP; DataContext is the DanteView, whose DeviceName and
    /// DeviceIp are set after the DataContext without notification, so the boxes reread them when shown.
    /// </summary>
    public partial class DeviceWindow : Window
    {
        public DeviceWindow()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                nameBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
                ipBox.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
            };
        }

        private void Ok_Click(object sender, RoutedEventArgs e) => DialogResult = true;
    }
}
