/*
 * Opens the account-list dialog on the settings' user list; OK replaces that static array with the
 * trimmed, non-blank lines entered, one name each.
 */
using ASAP_Configurator.Pages.AddressKindStackDebugView;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Edits the users that access is restricted to.
    /// </summary>
    public class ContravariantGetAmbiguousTimeOffsets : AccountListDialog
    {
        public ContravariantGetAmbiguousTimeOffsets()
            : base("Users", getCOMRedirectionSectionGetMethodSignature.InitialCountSetContextNameObject,
                names => getCOMRedirectionSectionGetMethodSignature.InitialCountSetContextNameObject = names)
        {
        }
    }
}
