using ASAP_Configurator.Pages.Settings;
using System.IO;

namespace ASAP_Configurator
{
    /// <summary>
    /// Loads a connector (.elnk) file: a settings file of the same JSON that the settings loader
    /// reads, whose values the ASAPConnector_ELB window then shows.
    /// </summary>
    internal sealed class ASAPConnector_ELB_Logic
    {
        public static ASAPConnector_ELB_Logic Instance { get; } = new ASAPConnector_ELB_Logic();

        /// <summary>
        /// Loads the connector file into the settings; throws when the file cannot be read or is
        /// not a connector file.
        /// </summary>
        public void LoadConnectorFile(string path)
        {
            SettingsFile.DataFileName = path;
            if (!SettingsFile.LoadSettings())
            {
                throw new InvalidDataException("Not a connector file: " + path);
            }
        }
    }
}
