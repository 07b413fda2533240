namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Program-wide names and values that the pages and windows share.
    /// </summary>
    internal static class FunctionClassCode
    {
        public const string applicationName = "ASAP Configurator";

        internal static class ProgramWideSettingClass
        {
            /// <summary>The description kept by the wizard's description step.</summary>
            public static string ExistingDescription = "";

            /// <summary>Set at start from the licence file; false without a valid one.</summary>
            public static bool IsLicensed;
        }
    }
}
