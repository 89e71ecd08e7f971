using System;
using System.Windows;
using System.Diagnostics;


namespace MediaBase.Views.Properties
{
    /// <summary>
    /// Interaction logic for PropertiesView.xaml
    /// </summary>
    public partial class PropertiesView : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertiesView"/> class.
        /// </summary>
        /// <param name="mv">The mv.</param>
        public PropertiesView(MainView mv)
        {
            // Both properties must be set before InitializeComponent, because they are plain
            // auto-properties with no change notification. Bindings created there read them once.
            MemoryPerc = CalculateRemainingSpace();
            this.Owner = mv;
            DataContext = this;

            this.Properties = new MediaBase.Data.DatabaseProperties();
            
            InitializeComponent();
        }

        /// <summary>
        /// Calculates the remaining space.
        /// </summary>
        /// <returns></returns>

        public double CalculateRemainingSpace()
        {
            double result;

            // Unreachable objects are collected and finalized before the reading, so they are not
            // counted.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            long ram = Process.GetCurrentProcess().PrivateMemorySize64;
            long max = 1600000000;
            // Ratio of private bytes to max, scaled by 10000. Example: 400,000,000 / 1,600,000,000
            // = 0.25, giving 2500.
            result = ((double)ram) / ((double)max);
            result *= 10000;
            return result;
        }

        /// <summary>
        /// Handles the Click event of the Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
