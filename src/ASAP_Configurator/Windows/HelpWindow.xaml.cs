/*
 * Shows the application version and opens the help documentation, either as a web page or as an
 * HTML file next to the executable. Both are handed to the operating system shell, and any failure
 * is reported in a message box.
 */
using ASAP_Configurator.Pages;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace ASAP_Configurator.Windows
{
    public partial class HelpWindow : Window
    {
        public HelpWindow()
        {
            InitializeComponent();
            // The label exists only after InitializeComponent has built the XAML tree, so it is
            // filled in here.
            lblVersion.Text = "Version: " + AppInfo.Current.Version;
        }

        private void OnlineHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // UseShellExecute must be true, so the default browser opens the address instead
                // of treating it as a program to run.
                Process.Start(new ProcessStartInfo { FileName = "https://downloads.help-portal.example/asap/DOCUMENTATION.html", UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Could not open the online help.\n\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void OfflineHelp_Click(object sender, RoutedEventArgs e)
        {
            string offlinePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DOCUMENTATION.html");
            // Checking first shows a clear "not found" notice rather than a generic shell error.
            if (File.Exists(offlinePath))
            {
                try
                {
                    Process.Start(new ProcessStartInfo { FileName = offlinePath, UseShellExecute = true });
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Could not open the offline help file.\n\n{ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                // The full path is shown so the user knows where to place the downloaded file.
                MessageBox.Show($"No offline help file found at:\n{offlinePath}\n\nPlease download the help documentation from the online help link.", "Offline Help Not Found", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e) => Close();
    }
}
