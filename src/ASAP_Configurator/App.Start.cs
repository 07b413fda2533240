using ASAP_Configurator.Classes;
using ASAP_Configurator.Pages;
using ASAP_Configurator.Pages.Settings;
using ASAP_Configurator.Pages.Licensing;
using System;
using System.IO;

namespace ASAP_Configurator
{
    public partial class App
    {
        /// <summary>
        /// Before the first window: the settings data file is loaded and the licence file beside
        /// the executable is read; only a valid licence sets IsLicensed and the licence key.
        /// </summary>
        public App()
        {
            SettingsFile.LoadSettings();
            FunctionClassCode.ProgramWideSettingClass.IsLicensed = LicenseFileReader.ReadLicenseFile(Path.Combine(AppContext.BaseDirectory, LicenseFileReader.LicenseFileName));
            if (FunctionClassCode.ProgramWideSettingClass.IsLicensed)
            {
                Asap.configuration.LicenseKey = LicenseFileReader.LicenseCode;
            }
        }
    }
}
