/*
 * Copies the loaded program path and three option flags from the static settings fields into the
 * window's controls once, when it is built; a later load does not update it.
 */
using ASAP_Configurator.Pages.AddressKindStackDebugView;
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
            // InitializeComponent must run first, because the controls set below exist only after
            // it.
            InitializeComponent();
            txtProgramPath.Text = getCOMRedirectionSectionGetMethodSignature.ObjectWithMapAssemIdPermissionSetXmlSegment;
            chkProgramPathRelative.IsChecked = getCOMRedirectionSectionGetMethodSignature.GenericParameterAttributesISOEncoder;
            chkExecuteOnlyOncePerPC.IsChecked = getCOMRedirectionSectionGetMethodSignature.TimeZoneNotFoundExceptionIsReadOnlyAttribute;
            chkRestrictAccess.IsChecked = getCOMRedirectionSectionGetMethodSignature.IsFromThisAppDomainFriendAccessAllowedAttribute;
        }
    }
}
