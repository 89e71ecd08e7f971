/*
 * Shows a modal list of freedb query results. ShowQueryDialog blocks until the window closes and
 * then returns the selected result, or the first result when none was selected. OK and abort both
 * just close the window.
 */
using System.Windows;
using System.Windows.Controls;


namespace MediaBase.Views
{
    /// <summary>
    /// Interaktionslogik für FreeDBSelectorView.xaml
    /// </summary>
    public partial class FreeDBSelectorView : Window
    {
        public FreeDBSelectorView(Freedb.QueryResultCollection results)
        {
            InitializeComponent();
            this.resultListBox.ItemsSource = results;
        }

        public Freedb.QueryResult ShowQueryDialog()
        {
            ShowDialog();
            // Abort does not clear the selection, so it returns the same thing OK would.
            return (Freedb.QueryResult)(this.resultListBox.SelectedItem ?? this.resultListBox.Items[0]);
        }

        private void entrySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler only ever enables OK and never disables it.
            if (this.resultListBox.SelectedItem != null)
            {
                this.ok.IsEnabled = true;
            }
        }

        private void ok_Click(object sender, RoutedEventArgs e)
        {
            Close();            
        }

        private void abort_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
