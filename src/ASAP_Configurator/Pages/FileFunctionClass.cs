using ASAP_Configurator.Pages.Settings;
using System.Windows;

namespace ASAP_Configurator.Pages
{
    internal static class FileFunctionClass
    {
        internal static class FileOperations
        {
            /// <summary>
            /// Loads a configuration file the user picked through the settings loader. A file the
            /// loader refuses leaves the loaded values as they were.
            /// </summary>
            public static void OpenExistingFile(string path)
            {
                string dataFile = SettingsFile.DataFileName;
                SettingsFile.DataFileName = path;
                if (!SettingsFile.LoadSettings())
                {
                    SettingsFile.DataFileName = dataFile;
                    MessageBox.Show("Unable to load file.");
                }
            }
        }
    }
}
