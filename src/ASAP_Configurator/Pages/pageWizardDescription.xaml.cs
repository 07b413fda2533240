/*
 * Collects a free-text description for the setup wizard and keeps it in the shared
 * ExistingDescription setting, so reopening the page shows it again. The text box turns light blue
 * with black text once it holds text, and red with white text after a blank submission. Both
 * buttons swap the hosting MainWindow for a new MainWindowPage, but only Next saves the text, and
 * only when it isn't blank.
 */
using System.Windows;
using System.Windows.Controls;

namespace ASAP_Configurator.Pages
{
    public partial class pageWizardDescription : Page
    {
        public pageWizardDescription()
        {
            InitializeComponent();

            // Restore a previously entered description
            if (FunctionClassCode.ProgramWideSettingClass.ExistingDescription.Trim() != "")
            {
                // The saved text is restored untrimmed; trimming only decides whether anything was
                // entered.
                txtDescription.Text = FunctionClassCode.ProgramWideSettingClass.ExistingDescription;
                txtDescription.Background = System.Windows.Media.Brushes.LightBlue;
                txtDescription.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        private void txtDescription_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Indicate when text is entered
            if (txtDescription.Text != "")
            {
                // Clearing the box leaves the current colours in place; only a blank Next turns it
                // red.
                txtDescription.Background = System.Windows.Media.Brushes.LightBlue;
                txtDescription.Foreground = System.Windows.Media.Brushes.Black;
            }
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Check if textbox is empty, display alert
            if (txtDescription.Text.Trim() == string.Empty)
            {
                // Indicate invalid input
                MessageBox.Show("Please add a description in the given text field", FunctionClassCode.applicationName, MessageBoxButton.OK, MessageBoxImage.Warning);
                // Whitespace-only input such as "   " is cleared first; the resulting TextChanged
                // sees empty text and sets no colour, so the red set next stays.
                txtDescription.Text = "";
                txtDescription.Background = System.Windows.Media.Brushes.Red;
                txtDescription.Foreground = System.Windows.Media.Brushes.White;
            }
            else
            {
                // Save inputs for wizard
                FunctionClassCode.ProgramWideSettingClass.ExistingDescription = txtDescription.Text;

                // Return to the home page
                MainWindow mainWin = (MainWindow)Window.GetWindow(this);
                MainWindowPage homeWindow = new MainWindowPage();
                homeWindow.Show();
                mainWin.Close();
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Return to the home page
            MainWindow mainWin = (MainWindow)Window.GetWindow(this);
            // Back discards any edits, so ExistingDescription keeps its earlier value.
            MainWindowPage homeWindow = new MainWindowPage();
            homeWindow.Show();
            mainWin.Close();
        }

    }
}
