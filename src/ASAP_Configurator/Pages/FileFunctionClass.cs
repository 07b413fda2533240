using ASAP_Configurator.Pages.AddressKindStackDebugView;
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
                string dataFile = getCOMRedirectionSectionGetMethodSignature.GetHashFromBlobControlAppDomain;
                getCOMRedirectionSectionGetMethodSignature.GetHashFromBlobControlAppDomain = path;
                if (!getCOMRedirectionSectionGetMethodSignature.LoadSettings())
                {
                    getCOMRedirectionSectionGetMethodSignature.GetHashFromBlobControlAppDomain = dataFile;
                    MessageBox.Show("Unable to load file.");
                }
            }
        }
    }
}
