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
                SettingsFile.ChosenProgramPath = "";
                SettingsFile.ChosenProgramSize = "";
                SettingsFile.ChosenProgramVersion = "";
                SettingsFile.ChosenProgramPublisher = "";
                SettingsFile.ChosenProgramHash = "";
                if (!File.Exists(path))
                {
                    return;
                }
                FileVersionInfo version = FileVersionInfo.GetVersionInfo(path);
                SettingsFile.ChosenProgramPath = path;
                SettingsFile.ChosenProgramSize = new FileInfo(path).Length.ToString(CultureInfo.InvariantCulture);
                SettingsFile.ChosenProgramVersion = version.FileVersion ?? "";
                SettingsFile.ChosenProgramPublisher = version.CompanyName ?? "";
                SettingsFile.ChosenProgramHash = Convert.ToHexString(SHA256.HashData(File.ReadAllBytes(path)));
            }
        }
    }
}
