/*
 * Starts the application. If the first command-line argument names an existing file ending in
 * .elnk, it loads that file into the shared connector logic and shows the connector window.
 * Otherwise, or if loading throws, it opens the main window.
 */
using ASAP_Configurator.Pages;
using System;
using System.IO;
using System.Windows;

namespace ASAP_Configurator
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            string path = null;
            if (e.Args.Length > 0 && File.Exists(e.Args[0]))
            {
                path = e.Args[0];

                // The ".elnk" check ignores case; the path itself is loaded as given.
                if (path.EndsWith(".elnk", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        ASAPConnector_ELB_Logic.Instance.LoadConnectorFile(path);
                        new ASAPConnector_ELB().Show();
                        return;
                    }
                    catch
                    {
                        // After the message the method falls through, so the main window still
                        // opens.
                        MessageBox.Show("Unable to load file.");
                    }
                }
            }

            MainWindow main = new MainWindow();
            main.Show();
        }
    }
}
