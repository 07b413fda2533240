using ASAP_Configurator.Pages.Settings;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Edits the users that access is restricted to.
    /// </summary>
    public class UserListDialog : AccountListDialog
    {
        public UserListDialog()
            : base("Users", SettingsFile.AccessUsers,
                names => SettingsFile.AccessUsers = names)
        {
        }
    }
}
