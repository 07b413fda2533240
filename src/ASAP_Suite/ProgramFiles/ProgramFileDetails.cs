using ASAP_Configurator.Pages.Settings;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;

namespace ASAP_Suite.ProgramFiles
{
    internal static class ProgramFileDetails
    {
        internal static class Reader
        {
            /// <summary>
            /// Reads the chosen program file into the settings fields the advanced options check:
            /// its path, size in bytes, file version, publisher and SHA-256 hash. A missing file
            /// leaves them all empty.
            /// </summary>
            public static void ReadIntoSettings(string path)
            {
                SettingsFile.DefaultAliasEndOfLine = "";
                SettingsFile.InternalLowGetRuntimeResourceString = "";
                SettingsFile.ResourceManagerNeutralResourceAttributeMissingWaitOne = "";
                SettingsFile.EmailEffectiveKeySize = "";
                SettingsFile.TrySetCanceledStringReader = "";
                if (!File.Exists(path))
                {
                    return;
                }
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(path);
                SettingsFile.DefaultAliasEndOfLine = path;
                SettingsFile.InternalLowGetRuntimeResourceString = new FileInfo(path).Length.ToString(CultureInfo.InvariantCulture);
                SettingsFile.ResourceManagerNeutralResourceAttributeMissingWaitOne = version.FileVersion ?? "";
                SettingsFile.EmailEffectiveKeySize = version.CompanyName ?? "";
                SettingsFile.TrySetCanceledStringReader = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)));
            }
        }
    }
}
