using ASAP_Configurator.Pages.Settings;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Edits the groups that access is restricted to.
    /// </summary>
    public class GroupListDialog : AccountListDialog
    {
        public GroupListDialog()
            : base("Groups", SettingsFile.AccessGroups,
                names => SettingsFile.AccessGroups = names)
        {
        }
    }
}
