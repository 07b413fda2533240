/*
 * Moves this step's view out of its page so another page can show it. Back returns to the
 * credentials step, and Next builds the advanced options page, whose constructor restores its
 * boxes from the settings, then swaps that page's view into the page holding this one.
 */
using ASAP_Configurator.Classes;
using System.Windows;
using System.Windows.Controls;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// The wizard step between the credentials and the advanced options.
    /// </summary>
    public partial class pageWizardCentralize : Page
    {
        public pageWizardCentralize()
        {
            InitializeComponent();
            // The view is shown in the page on screen, so it leaves this page.
            DataContext = Content;
            // A WPF element has one logical parent, so the view must leave Content before another
            // page can take it.
            Content = null;
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // In the alternative-user scenario, Back shows the alternative credentials view
            // instead of the plain one.
            if (PageWizardCredentials.credentialsComputed == PageWizardCredentials.CredentialsScenario.AlternativeUser)
            {
                Asap.pgWizardCredentials.ShowAlternativeCredentials(Animation.Direction.Backward);
                return;
            }
            Asap.pgWizardCredentials.Opacity = 0.0f;
            Asap.currentPageControl = Asap.pgWizardCredentials.Content as Control;
            Asap.pgWizardCredentials.Content = Asap.pgWizardCredentials.DataContext;
            Animation.State.Transition(Asap.currentPageControl, Asap.pgWizardCredentials.DataContext as Control, Animation.Direction.Backward, true);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            pageWizardAdvancedOptions advancedOptions = new pageWizardAdvancedOptions();
            // The view's parent is the page on screen, which then receives the new view.
            Page host = (Page)((FrameworkElement)DataContext).Parent;
            Asap.currentPageControl = host.Content as Control;
            host.Content = advancedOptions.DataContext;
            Animation.State.Transition(Asap.currentPageControl, advancedOptions.DataContext as Control);
        }
    }
}
