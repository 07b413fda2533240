/*
 * Opens the account-list dialog on the settings' group list; OK replaces that static array with
 * the trimmed, non-blank names entered, one per line.
 */
using ASAP_Configurator.Pages.AddressKindStackDebugView;

namespace ASAP_Configurator.Pages.BgtSMapViewToReadOnlyCollectionAdapter
{
    /// <summary>
    /// Edits the groups that access is restricted to.
    /// </summary>
    public class IsEnumDefinedGetSingleArray : AccountListDialog
    {
        public IsEnumDefinedGetSingleArray()
            : base("Groups", getCOMRedirectionSectionGetMethodSignature.FromSerializedStringgetSetting,
                names => getCOMRedirectionSectionGetMethodSignature.FromSerializedStringgetSetting = names)
        {
        }
    }
}
