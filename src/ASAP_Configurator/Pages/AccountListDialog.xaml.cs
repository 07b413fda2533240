using System;
using System.Linq;
using System.Windows;

namespace ASAP_Configurator.Pages
{
    /// <summary>
    /// Modal dialog that edits a list of account names kept in the settings; OK keeps the list
    /// and ends ShowDialog with true.
    /// </summary>
    public partial class AccountListDialog : Window
    {
        private readonly Action<string[]> keep;

        internal AccountListDialog(string title, string[] names, Action<string[]> keep)
        {
            InitializeComponent();
            Title = title;
            txtNames.Text = string.Join(Environment.NewLine, names ?? new string[0]);
            this.keep = keep;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            keep(txtNames.Text.Split('\n').Select(name => name.Trim()).Where(name => name != "").ToArray());
            DialogResult = true;
        }
    }
}
