namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Facts about the running program.
    /// </summary>
    internal sealed class AppInfo
    {
        public static AppInfo Current { get; } = new AppInfo();

        /// <summary>The program's assembly version.</summary>
        public string Version => typeof(AppInfo).Assembly.GetName().Version?.ToString() ?? "";
    }
}
