/*
 * Shows a message over its owner window with an OK button labelled from StringDB. OK sets
 * DialogResult to true, which closes a window opened with ShowDialog.
 */
using System.Windows;

namespace CorsairEffectsEngine.Controls
{
    public partial class CustomMessageBox : Window
    {
        public CustomMessageBox(Window owner, string message)
        {
            InitializeComponent();

            this.Owner = owner;
            customMessageDialogTextBlock.Text = message;
            customMessageDialogOkButton.Content = StringDB.GetMessage("customMessageDialogOkButton");
        }
        private void customMessageDialogOkButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
