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
            txtProgramPath.Text = SettingsFile.ObjectWithMapAssemIdPermissionSetXmlSegment;
            chkProgramPathRelative.IsChecked = SettingsFile.GenericParameterAttributesISOEncoder;
            chkExecuteOnlyOncePerPC.IsChecked = SettingsFile.TimeZoneNotFoundExceptionIsReadOnlyAttribute;
            chkRestrictAccess.IsChecked = SettingsFile.IsFromThisAppDomainFriendAccessAllowedAttribute;
        }
    }
}
