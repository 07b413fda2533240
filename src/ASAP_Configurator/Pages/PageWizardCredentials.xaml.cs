using ASAP_Configurator.Classes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// First wizard step: whether the program runs as the signed-in user or as another account.
    /// The wizard window shows this page itself; the steps after it are shown in it.
    /// </summary>
    public partial class PageWizardCredentials : Page
    {
        public enum CredentialsScenario
        {
            BasicUser,
            AlternativeUser
        }

        public static CredentialsScenario credentialsComputed = CredentialsScenario.BasicUser;

        public PageWizardCredentials()
        {
            InitializeComponent();
            // The page keeps its view in DataContext, so that a Back can give it back.
            DataContext = Content;
        }

        /// <summary>
        /// Shows the alternative-credentials page itself, in a frame that takes this page's
        /// content: its own Next replaces the content of the page on screen, so that page must be
        /// the one shown, and its Back gives this page its view again.
        /// </summary>
        internal void ShowAlternativeCredentials(Animation.Direction direction)
        {
            Frame frame = new Frame { NavigationUIVisibility = NavigationUIVisibility.Hidden };
            frame.Navigate(new pageWizardAlternativeCredentials());
            Asap.currentPageControl = Content as Control;
            Content = frame;
            Animation.State.Transition(Asap.currentPageControl, frame, direction);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            credentialsComputed = rbAlternativeUser.IsChecked == true ? CredentialsScenario.AlternativeUser : CredentialsScenario.BasicUser;
            if (credentialsComputed == CredentialsScenario.AlternativeUser)
            {
                ShowAlternativeCredentials(Animation.Direction.Forward);
                return;
            }
            Asap.pgWizardCentralize = new pageWizardCentralize();
            Asap.pgWizardCentralize.Opacity = 0.0f;
            Asap.currentPageControl = Content as Control;
            Content = Asap.pgWizardCentralize.DataContext;
            Animation.State.Transition(Asap.currentPageControl, Asap.pgWizardCentralize.DataContext as Control);
        }

        /// <summary>
        /// Back to the welcome window.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            Window wizard = Window.GetWindow(this);
            new MainWindow().Show();
            wizard.Close();
        }
    }
}
