using ASAP_Configurator.Pages;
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
                // Lowercasing makes the ".elnk" check case-insensitive; the lowered path still
                // opens on case-insensitive Windows file systems.
                path = path.ToLower();

                if (path.EndsWith(".elnk"))
                {
                    try
                    {
                        ASAPConnector_ELB_Logic.Instance.LoadConnectorFile(path);
                        new ASAPConnector_ELB().Show();
                        return;
                    }
                    catch
                    {
                        MessageBox.Show("Unable to load file.");
                    }
                }
            }

            MainWindow main = new MainWindow();
            main.Show();
        }
    }
}
