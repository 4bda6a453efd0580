/*
 * Main editor window: it maps the form's text boxes and two radio button groups to an IndivPas,
 * generates the password on request, and handles new, open, save and close. serialForm reads and
 * writes the whole form as an IndivPas, and original holds the form as last reset, loaded or
 * saved. checkClobber compares the two with the field-wise == to warn before edits are discarded.
 * Generation picks a hash from the method part of the parameter and a digit set from a lib file or
 * the checked custom boxes. It then writes the password, a decimal status and a digest-derived
 * background color.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Security.Cryptography;
using System.Numerics;
using System.IO;
using System.Diagnostics;

namespace indivpas
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        private const string title = "indivpas";
        private const string extension = ".indivpas";
        private const string dialogFilter = "個別パスワード生成情報 (*.indivpas)|*.indivpas|すべてのファイル (*.*)|*.*";

        /// <summary>
        /// Index i must match the i-th radio button in methodList; entry 0, "CAT", means no
        /// hashing.
        /// </summary>
        string[] method = new string[] { "CAT", "MD5", "SHA1", "SHA224", "SHA256", "SHA384", "SHA512" };
        /// <summary>
        /// Index i must match the i-th radio button in characterClassList; each name also picks the
        /// file lib/&lt;name&gt;.digit when generating.
        /// </summary>
        string[] digitFile = new String[] {
            "base2"
            , "base2-boolean"
            , "base2-level"
            , "base4-dna"
            , "base4-dna-capital"
            , "base10"
            , "base16"
            , "base16-capital"
            , "base26"
            , "base26-capital"
            , "base36"
            , "base36-capital"
            , "base46-katakana-hankaku"
            , "base47-iroha-kanji"
            , "base48-hiragana"
            , "base48-katakana"
            , "base62"
            , "base64"
            , "base64-edy"
            , "base64-enix-dq"
            , "base76-keyman"
            , "base85-rakuten-enavi2nd"
            , "base90-ooo"
            , "base92-yahoo"
            , "base94-qwerty"
            , "base95-ascii-printable"
            , "base95-nikkeibp"
            , "base118-element"
            , "base2048-skey"
            , "base7776-diceware"
            , ""

        };

        private string fileName_ = "";
        /// <summary>
        /// Holds the last passphrase typed into the prompt, which is offered as the prompt's
        /// initial text next time.
        /// </summary>
        private string passPhrase = "";

        /// <summary>
        /// Setting it also updates the window title to the file name followed by the app name, or
        /// to the app name alone when the name is empty.
        /// </summary>
        private string fileName
        {
            get { return fileName_; }
            set
            {
                fileName_ = value;
                if (fileName_ == "") Title = title;
                else Title = System.IO.Path.GetFileName(fileName_) + " - " + title;
            }
        }

        /// <summary>
        /// Builds a new IndivPas on each read.
        /// </summary>
        private IndivPas serialForm
        {
            get {
                // The parameter has the form "<method>-<digits>"; if no radio button in a group is
                // checked, that part stays empty.
                var parameter = "";
                for (var i = 0; i < methodList.Children.Count; i++) {
                    var rb = (RadioButton)methodList.Children[i];
                    if (rb.IsChecked ?? false) {
                        parameter = method[i];
                        break;
                    }
                }
                parameter += "-";
                for (var i = 0; i < characterClassList.Children.Count; i++) {
                    var rb = (RadioButton)characterClassList.Children[i];
                    if (rb.IsChecked ?? false) {
                        parameter += digitFile[i];
                        break;
                    }
                }
                return new IndivPas(site.Text, user.Text, pass.Password, salt.Text, parameter, length.Text);
            }
            // Radio buttons are checked by matching names; a name not found in the arrays leaves
            // that group's current selection unchanged.
            set {
                site.Text = value.site;
                user.Text = value.user;
                pass.Password = value.passphrase;
                salt.Text = value.salt;

                var method_ = value.method();
                for (var i = 0; i < method.Length; i++) {
                    if( method[i] == method_ ) {
                        ((RadioButton)methodList.Children[i]).IsChecked = true;
                        break;
                    }
                }

                var digit_ = value.digit();
                for (var i = 0; i < digitFile.Length; i++) {
                    if (digitFile[i] == digit_) {
                        ((RadioButton)characterClassList.Children[i]).IsChecked = true;
                        break;
                    }
                }

                length.Text = value.length_;
            }
        }
        /// <summary>
        /// Snapshot of the form at the last reset, load or save; checkClobber compares it with the
        /// current form.
        /// </summary>
        private IndivPas original;

        /// <summary>
        /// Returns true when the form matches the snapshot or the user accepts discarding; false
        /// means the caller must stop.
        /// </summary>
        private bool checkClobber()
        {
            if( original != serialForm ) {
                if(
                    MessageBox.Show(
                        "最後に変更されてから保存されていません。変更を破棄します。"
                        , "確認"
                        , MessageBoxButton.OKCancel
                        ) == MessageBoxResult.Cancel
                    ) 
                    return false;
            }
            return true;
        }

        private void initializeForm()
        {
            fileName = "";

            site.Text = "";
            user.Text = "";
            pass.Password = "";
            salt.Text = "";
            length.Text = "";
            password.Text = "";

            // Takes the snapshot after clearing, so a fresh form counts as unchanged; the radio
            // buttons keep their state and go into the snapshot.
            original = serialForm;
            Background = SystemColors.WindowBrush;
            status.Content = "準備完了";
        }

        public MainWindow()
        {
            InitializeComponent();
            initializeForm();
        }

        /// <summary>
        /// Generates the password from the current form without touching the snapshot.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            var ip = serialForm;

            // An empty passphrase box opens the prompt. The entered value is used for this run and
            // remembered in passPhrase, but it is not written back to the box.
            if (ip.passphrase == "") {
                var ppi = new PassPhraseInput(passPhrase);
                ppi.Owner = this;
                var ret = ppi.ShowDialog();
                // Returns only when the dialog result is false; a null result counts as accepted.
                if (!(ret ?? true)) return;
                ip.passphrase = passPhrase = ppi.pass.Password;
            }

            var method = ip.method();

            HashAlgorithm ha;
            // CAT skips hashing; a name that HashAlgorithm.Create does not know also yields null
            // and takes the same path.
            if (method == this.method[0]) ha = null;
            else ha = HashAlgorithm.Create(method);

            if (ha == null) {
                // Without a hash, the passphrase itself is shown as the password.
                password.Text = ip.passphrase;
                Background = SystemColors.WindowBrush;
                status.Content = "生成完了";
            } else {
                var digit = ip.digit();

                DigitCharacter digit_character;
                // Custom mode builds the digit set by concatenating the tooltip text of every
                // checked box, in characterSetList order.
                if (charsetTypeCustom.IsChecked ?? false) {
                    var cset = "";
                    foreach (CheckBox cb in characterSetList.Children) {
                        if ( cb.IsChecked ?? false )
                            cset += cb.ToolTip.ToString();
                    }
                    digit_character = new DigitCharacter(cset);
                } else {
                    // The path is relative to the current directory: digits "base62" read
                    // lib/base62.digit, joined with the platform separator.
                    var dc_reader = new StreamReader("lib" + System.IO.Path.DirectorySeparatorChar + digit + ".digit");
                    digit_character = new DigitCharacter(dc_reader);
                    dc_reader.Close();
                }

                // compute stores the digest that password and color below depend on; natualNumber
                // appends a zero byte so BigInteger reads it as non-negative.
                var iNum = new BigInteger(indivpas.Utility.natualNumber(ip.compute(ha)));
                try {
                    password.Text = ip.password(digit_character);
                    // The status shows the digest's value in decimal.
                    status.Content = "生成完了 (" + iNum.ToString("R") + ")";
                }
                catch (System.FormatException fex) {
                    status.Content = "エラー (" + fex.ToString() + ")";
                    Debug.WriteLine(fex);
                    MessageBox.Show(fex.ToString(), length_label.Content.ToString());
                }

                // Set even after a length error, since the digest already exists.
                Background = new SolidColorBrush(ip.color(ha));
            }

        }

        private void charsetTypeCustom_Checked(object sender, RoutedEventArgs e)
        {
            characterSetList.Visibility = Visibility.Visible;
        }

        private void charsetTypeCustom_Unchecked(object sender, RoutedEventArgs e)
        {
            characterSetList.Visibility = Visibility.Collapsed;
        }

        private void commandExecuteNew(object sender, ExecutedRoutedEventArgs e)
        {
            // Stops if the user chooses to keep unsaved edits.
            if (!checkClobber()) return;
            initializeForm();
        }

        private void commandExecuteOpen(object sender, ExecutedRoutedEventArgs e)
        {
            if (!checkClobber()) return;
            var dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.DefaultExt = extension;
            dialog.Filter = dialogFilter;
            var ret = dialog.ShowDialog();
            if (ret ?? false) {
                // Resets first so that load fills a fresh snapshot object, and serialForm =
                // original then pushes it into the controls. The passphrase box ends up empty
                // because files store none.
                initializeForm();

                fileName = dialog.FileName;
                original.load(fileName);
                serialForm = original;
            }
        }

        private void commandExecuteClose(object sender, ExecutedRoutedEventArgs e)
        {
            if (!checkClobber()) return;
            Close();
        }

        private void commandExecuteSave(object sender, ExecutedRoutedEventArgs e)
        {
            // Without a file name it routes to Save As, which sets the name and calls back here.
            if (fileName == "") commandExecuteSaveAs(sender, e);
            else {
                // The snapshot keeps the typed passphrase even though the file omits it, so the
                // form still compares equal after saving.
                original = serialForm;
                original.save(fileName);
                status.Content = "保存完了";
            }
        }

        private void commandExecuteSaveAs(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.RestoreDirectory = true;
            dialog.DefaultExt = extension;
            dialog.Filter = dialogFilter;
            var ret = dialog.ShowDialog();
            // A cancelled dialog leaves the name and file untouched; otherwise the now non-empty
            // name makes the callback save directly.
            if (ret ?? false) {
                fileName = dialog.FileName;
                commandExecuteSave(sender, e);
            }
        }

        private void commandExecuteCut(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void commandExecuteCopy(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void commandExecutePaste(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void commandExecuteDelete(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void commandExecuteHelp(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the menu on any key press here except those whose SystemKey is left Alt, right Alt
        /// or F10; menu1_PreviewKeyDown hides it under the same test.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if ( e.SystemKey != Key.LeftAlt && e.SystemKey != Key.RightAlt && e.SystemKey != Key.F10 )
                menu1.Visibility = System.Windows.Visibility.Visible;
        }

        private void menu1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.SystemKey != Key.LeftAlt && e.SystemKey != Key.RightAlt && e.SystemKey != Key.F10)
                menu1.Visibility = System.Windows.Visibility.Hidden;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels closing when the user declines to discard unsaved edits.
            e.Cancel = !checkClobber();
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            // A Y of exactly zero means the pointer left across the top edge, which reveals the
            // menu.
            if (e.GetPosition(this).Y == 0)
                menu1.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
