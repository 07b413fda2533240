/*
 * Fills the home window from the shared static settings and program-wide settings, and opens help
 * as a modal dialog owned by this window.
 */
using ASAP_Configurator.Pages.Settings;
using ASAP_Configurator.Windows;
using System.Windows;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// The home window: shows the loaded program path and the description.
    /// </summary>
    public partial class MainWindowPage : Window
    {
        public MainWindowPage()
        {
            InitializeComponent();
            Title = FunctionClassCode.applicationName;
            // Read once at construction, so the box shows what the static settings held then.
            txtProgramPath.Text = SettingsFile.ProgramPath;
            txtDescription.Text = FunctionClassCode.ProgramWideSettingClass.ExistingDescription;
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            new HelpWindow { Owner = this }.ShowDialog();
        }
    }
}
