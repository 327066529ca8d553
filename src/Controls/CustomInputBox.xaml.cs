/*
 * Prompt window that shows a question with a prefilled answer and takes its button labels from
 * StringDB. Accept sets DialogResult to true, and the caller then reads Answer, which returns the
 * text box's current text. On first render the text is selected and focused, so typing replaces
 * it.
 */
using System.Windows;

namespace CorsairEffectsEngine.Controls
{
    public partial class CustomInputBox : Window
    {
        public CustomInputBox(Window owner, string question, string defaultAnswer = "")
        {
            InitializeComponent();
            Owner = owner;
            lblQuestion.Content = question;
            txtAnswer.Text = defaultAnswer;

            customInputDialogAcceptButton.Content = StringDB.GetMessage("customInputDialogAcceptButton");
            customInputDialogCancelButton.Content = StringDB.GetMessage("customInputDialogCancelButton");
        }

        private void customInputDialogAcceptButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            txtAnswer.SelectAll();
            txtAnswer.Focus();
        }

        public string Answer
        {
            get { return txtAnswer.Text; }
        }

    }
}
