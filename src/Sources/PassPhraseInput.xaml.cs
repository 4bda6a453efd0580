/*
 * Modal prompt prefilled with an initial passphrase; its button sets DialogResult to true, which
 * closes the window and makes ShowDialog return true to the caller.
 */
using System.Windows;
using System.Windows.Controls;

namespace indivpas
{
    /// <summary>
    /// PassPhraseInput.xaml の相互作用ロジック
    /// </summary>
    public partial class PassPhraseInput : Window
    {
        public PassPhraseInput( string initial = "" )
        {
            InitializeComponent();
            pass.Password = initial;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
