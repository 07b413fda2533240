using ASAP_Configurator.Pages.Settings;
using System.Windows;

namespace ASAP_Configurator
{
    /// <summary>
    /// Shows what the loaded connector file holds: the program and its options.
    /// </summary>
    public partial class ASAPConnector_ELB : Window
    {
        public ASAPConnector_ELB()
        {
            InitializeComponent();
            txtProgramPath.Text = SettingsFile.ProgramPath;
            chkProgramPathRelative.IsChecked = SettingsFile.ProgramPathRelative;
            chkExecuteOnlyOncePerPC.IsChecked = SettingsFile.ExecuteOnlyOncePerComputer;
            chkRestrictAccess.IsChecked = SettingsFile.RestrictAccess;
        }
    }
}
