/*
 * Modal yes/no prompt: the caller supplies the owner window and question, button captions come
 * from StringDB, and the clicked button's answer is returned through DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CorsairEffectsEngine.Controls
{
    /// <summary>
    /// Interaction logic for CustomYesNoBox.xaml
    /// </summary>
    public partial class CustomYesNoBox : Window
    {
        public CustomYesNoBox(Window owner, String question)
        {
            InitializeComponent();

            Owner = owner;
            // The owner must be non-null, since its Left and Top are read here.
            Console.WriteLine($"{owner} - {owner.Left} - {owner.Top}");
            this.customYesNoDialogLabel.Text = question;

            this.customYesNoDialogYesButton.Content = StringDB.GetMessage("customYesNoDialogYesButton");
            this.customYesNoDialogNoButton.Content = StringDB.GetMessage("customYesNoDialogNoButton");
        }

        private void customYesNoDialogYesButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, which then returns this
            // value.
            DialogResult = true;
        }

        private void customYesNoDialogNoButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
