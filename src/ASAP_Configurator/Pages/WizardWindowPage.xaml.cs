using ASAP_Configurator.Classes;
using System.Windows;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// The wizard's window: shows the credentials page, in which the later steps are shown.
    /// </summary>
    public partial class WizardWindowPage : Window
    {
        public WizardWindowPage()
        {
            InitializeComponent();
            Title = FunctionClassCode.applicationName;
            Asap.pgWizardCredentials = new PageWizardCredentials();
            Content = Asap.pgWizardCredentials;
        }
    }
}
