/*
 * Collects alternative credentials for either a local domain (first tab) or a domain containing
 * '@' (second tab), using the domain names in Asap.configuration. The constructor sorts the
 * configured names into two combo boxes, restores any saved domain, username and password onto the
 * matching tab, and then clears HasChanged. The Next handler validates the entries, accepts the
 * domain only if it matches a configured name, one of its dot-separated parts, the machine name or
 * ".", stores the trimmed values and moves on to the centralize page. Back returns to the basic
 * credentials page, and tab changes recolour two indicator ellipses.
 */
using ASAP_Configurator.Classes;
using System.Windows;
using System.Windows.Controls;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Interaction logic for pageWizardAlternativeCredentials.xaml
    /// </summary>
    public partial class pageWizardAlternativeCredentials : Page
    {
        public pageWizardAlternativeCredentials()
        {
            // Must run first, because every later step reads or writes the named controls.
            InitializeComponent();

            //Fill the domain lists
            for (int i = 0; i < Asap.configuration.DomainNamesCount; i++)
            {
                string domainName = Asap.configuration.DomainNames[i];
                // Empty slots in the DomainNames array are skipped, so they never appear as blank
                // choices.
                if (domainName != "")
                {
                    // An '@' in the name is the only test that sends a domain to the tenant list
                    // instead of the local list.
                    if (domainName.Contains('@'))
                    {
                        cbTenantDomain.Items.Add(domainName);
                    }
                    else
                    {
                        cbLocalDomain.Items.Add(domainName);
                    }
                }
            }
            // Preselecting the first entry gives each combo box a default even when no saved
            // domain matches later.
            if (cbLocalDomain.Items.Count > 0) { cbLocalDomain.SelectedIndex = 0; }
            if (cbTenantDomain.Items.Count > 0) { cbTenantDomain.SelectedIndex = 0; }

            //Show the current configuration
            if (Asap.configuration.Domain != "")
            {
                if (Asap.configuration.Domain.Contains('@'))
                {
                    foreach (string item in cbTenantDomain.Items)
                    {
                        // The match ignores case, and because the loop never breaks, the last
                        // matching item stays selected.
                        if (item.ToLower().Equals(Asap.configuration.Domain.ToLower()))
                        {
                            cbTenantDomain.SelectedItem = item;
                        }
                    }
                    // Index 1 is the tenant tab, and the saved username and password are only
                    // copied into that tab's controls.
                    tabSelection.SelectedIndex = 1;
                    if (Asap.configuration.Username != "")
                    {
                        txtUsername2.Text = Asap.configuration.Username;
                    }
                    if (Asap.configuration.Password != "")
                    {
                        txtPassword2_1.Password = Asap.configuration.Password;
                        txtPassword2_2.Password = Asap.configuration.Password;
                    }
                }
                else
                {
                    foreach (string item in cbLocalDomain.Items)
                    {
                        if (item.ToLower().Equals(Asap.configuration.Domain.ToLower()))
                        {
                            cbLocalDomain.SelectedItem = item;
                        }
                    }
                    tabSelection.SelectedIndex = 0;
                    if (Asap.configuration.Username != "")
                    {
                        txtUsername1.Text = Asap.configuration.Username;
                    }
                    if (Asap.configuration.Password != "")
                    {
                        txtPassword1_1.Password = Asap.configuration.Password;
                        txtPassword1_2.Password = Asap.configuration.Password;
                    }
                }
            }

            //License
            if (Asap.configuration.LicenseKey != "")
            {
                tbNotLicensed.Visibility = Visibility.Collapsed;
            }
            else
            {
                tbNotLicensed.Visibility = Visibility.Visible;
            }
            // Cleared after all controls are filled, so merely opening the page leaves the
            // configuration unmarked.
            Asap.configuration.HasChanged = false;
        }
        /// <summary>
        /// Redirect back to the basic credentials page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object? sender, RoutedEventArgs e)
        {
            //Redirect Back
            PageWizardCredentials.credentialsComputed = PageWizardCredentials.CredentialsScenario.BasicUser;
            // The basic credentials page is hidden first, and its Content is swapped back to the
            // control kept in its DataContext, which the backward transition then animates in.
            Asap.pgWizardCredentials.Opacity = 0.0f;
            Asap.currentPageControl = Asap.pgWizardCredentials.Content as Control;
            Asap.pgWizardCredentials.Content = Asap.pgWizardCredentials.DataContext;
            Animation.State.Transition(Asap.currentPageControl, Asap.pgWizardCredentials.DataContext as Control, Animation.Direction.Backward, true);
        }
        /// <summary>
        /// When the next button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object? sender, RoutedEventArgs e)
        {
            //Read the entered credentials
            string domain = "";
            string password = "";
            string username = "";
            string repeatPassword = "";
            // The selected tab decides which set of controls is read, and the other tab's entries
            // are ignored.
            if (tabSelection.SelectedIndex == 0)
            {
                domain = cbLocalDomain.Text;
                password = txtPassword1_1.Password;
                repeatPassword = txtPassword1_2.Password;
                username = txtUsername1.Text;
            }
            else
            {
                domain = cbTenantDomain.Text;
                password = txtPassword2_1.Password;
                repeatPassword = txtPassword2_2.Password;
                username = txtUsername2.Text;
            }

            //Check the entered credentials
            if (password != repeatPassword)
            {
                // A password mismatch returns silently, with no message, and the user stays on the
                // page.
                return;
            }
            // Whitespace-only values are rejected, but the passwords are compared before trimming,
            // so "abc " and "abc" count as different.
            if (domain.Trim() == "" || username.Trim() == "" || password.Trim() == "" || repeatPassword == "")
            {
                return;
            }

            //Check the domain
            bool domainFound = false;
            for (int i = 0; i < Asap.configuration.DomainNamesCount; i++)
            {
                if (!Asap.configuration.DomainNames[i].Contains('@'))
                {
                    // Local names are also split on dots, so for "corp.example.com" typing "CORP",
                    // "example" or "com" counts as a match, compared upper-cased and trimmed.
                    string[] domainParts = Asap.configuration.DomainNames[i].Split(new char[] { '.' });
                    for (int j = 0; j < domainParts.Length; j++)
                    {
                        if (domain.ToUpper().Trim() == domainParts[j].ToUpper().Trim())
                        {
                            domainFound = true;
                        }
                    }
                }
                // Every name, including tenant names with '@', can still match as a whole string.
                if (domain.ToUpper().Trim() == Asap.configuration.DomainNames[i].ToUpper().Trim())
                {
                    domainFound = true;
                }
            }
            // The computer's own name or "." is accepted, even if no configured domain matches.
            if (System.Environment.MachineName.ToUpper().Trim() == domain.ToUpper().Trim() || domain.ToUpper().Trim() == ".")
            {
                domainFound = true;
            }
            if (!domainFound)
            {
                return;
            }

            //Save the credentials
            Asap.configuration.Domain = domain.Trim();
            Asap.configuration.Username = username.Trim();
            // The password is trimmed before it is stored, so leading or trailing spaces typed by
            // the user are dropped.
            Asap.configuration.Password = password.Trim();

            if (Asap.configuration.Domain != "" && Asap.configuration.Username != "" && Asap.configuration.Password != "")
            {
                //Next page
                Asap.pgWizardCentralize = new pageWizardCentralize();
                Asap.pgWizardCentralize.Opacity = 0.0f;
                // The outgoing content is kept in currentPageControl so the transition can animate
                // from it to the new page.
                Asap.currentPageControl = Content as Control;
                Content = Asap.pgWizardCentralize.DataContext;
                Animation.State.Transition(Asap.currentPageControl, Asap.pgWizardCentralize.DataContext as Control);
            }
        }
        /// <summary>
        /// When the tab control changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectionChanged(object? sender, SelectionChangedEventArgs e)
        {
            // Both ellipses are null-checked because the handler can run before the named fields
            // are assigned, which can happen during InitializeComponent.
            if (tabSelection.SelectedIndex == 0)
            {
                //Local sid
                if (tab1Elipse != null) { tab1Elipse.Fill = System.Windows.Media.Brushes.Red; }
                // The selected tab's ellipse turns red and the other one turns green.
                if (tab2Elipse != null) { tab2Elipse.Fill = System.Windows.Media.Brushes.Green; }
            }
            else
            {
                //Azure Sid
                if (tab1Elipse != null) { tab1Elipse.Fill = System.Windows.Media.Brushes.Green; }
                if (tab2Elipse != null) { tab2Elipse.Fill = System.Windows.Media.Brushes.Red; }
            }
        }
    }
}
