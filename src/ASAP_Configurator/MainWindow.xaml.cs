using ASAP_Configurator.Pages;
using System.Windows;
using System.Windows.Controls;

namespace ASAP_Configurator
{
    /// <summary>
    /// Hosts one page: the welcome page at start, or the page it is given (the wizard's
    /// description step).
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow() : this(new pageWizardWelcome())
        {
        }

        public MainWindow(Page page)
        {
            InitializeComponent();
            Title = FunctionClassCode.applicationName;
            Content = page;
        }
    }
}
