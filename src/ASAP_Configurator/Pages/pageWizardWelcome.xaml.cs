using Microsoft.Win32;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace ASAP_Configurator.Pages
{
    public partial class pageWizardWelcome : Page
    {
        /// <summary>
        /// Welcome page of the wizard. Each button opens a new top-level window and then closes the
        /// MainWindow that hosts this page.
        /// </summary>
        public pageWizardWelcome()
        {
            InitializeComponent();

            // Show the notice only when no valid license is present
            if (FunctionClassCode.ProgramWideSettingClass.IsLicensed)
            {
                // The XAML already collapses the notice. This branch sets it again so the result
                // does not depend on the markup default.
                tbNotLicensed.Visibility = Visibility.Collapsed;
            }
            else
            {
                tbNotLicensed.Visibility = Visibility.Visible;
            }
        }

        private void btnOpenExistingFile_Click(object sender, RoutedEventArgs e)
        {
            // Create an OpenFileDialog
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // An empty filter lists every file type, so no extension check happens here.
            openFileDialog.Filter = ""; // Set to empty for no filter or specify specific file types

            // Show the dialog
            bool? result = openFileDialog.ShowDialog();

            // Process the result
            if (result == true)
            {
                // File selected, you can get the filename here
                string filename = openFileDialog.FileName;
                // The file can be deleted between selecting it and this check. If it is gone,
                // nothing loads and the page stays open.
                if (File.Exists(filename))
                {
                    // Load the selected file
                    FileFunctionClass.FileOperations.OpenExistingFile(filename);

                    // Navigate back to the home page
                    MainWindow mainWin = (MainWindow)Window.GetWindow(this);
                    // The editor is shown before the host closes. Closing first could end the
                    // application if it is the last open window.
                    MainWindowPage homeWindow = new MainWindowPage();
                    homeWindow.Show();
                    // The cast assumes this page is hosted in a MainWindow. Any other host throws
                    // InvalidCastException here.
                    mainWin.Close();
                }
            }
        }

        private void btnStartWizard_Click(object sender, RoutedEventArgs e)
        {
            // Show the wizard dialog
            MainWindow mainWin = (MainWindow)Window.GetWindow(this);
            // Same show-then-close order as the other buttons.
            WizardWindowPage wizardWindow = new WizardWindowPage();
            wizardWindow.Show();
            mainWin.Close();
        }

        private void btnSkipWizard_Click(object sender, RoutedEventArgs e)
        {
            // Navigate back to the home page
            MainWindow mainWin = (MainWindow)Window.GetWindow(this);
            MainWindowPage homeWindow = new MainWindowPage();
            homeWindow.Show();
            mainWin.Close();
        }
    }
}
