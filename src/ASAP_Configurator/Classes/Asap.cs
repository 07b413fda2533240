using ASAP_Configurator.Pages;
using System.Windows.Controls;

namespace ASAP_Configurator.Classes
{
    /// <summary>
    /// What the wizard pages share: the configuration being edited, the pages that are returned
    /// to, and the view that the last page change took off the screen.
    /// </summary>
    internal static class Asap
    {
        public static Configuration configuration = new Configuration();
        public static PageWizardCredentials pgWizardCredentials;
        public static pageWizardCentralize pgWizardCentralize;
        public static Control currentPageControl;
    }

    /// <summary>
    /// The account the configured program runs as, the known domains and the licence key.
    /// </summary>
    internal class Configuration
    {
        /// <summary>
        /// Known local and tenant domains (tenant domains contain '@'), read from the settings
        /// data file.
        /// </summary>
        public string[] DomainNames = new string[0];
        public int DomainNamesCount => DomainNames.Length;
        public string Domain = "";
        public string Username = "";
        public string Password = "";
        public string LicenseKey = "";
        public bool HasChanged;
    }
}
