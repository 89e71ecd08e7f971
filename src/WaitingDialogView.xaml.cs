using System.Windows;
using System.Windows.Controls;

namespace MediaBase
{
    /// <summary>
    /// Interaction logic for WaitingDialogView.xaml
    /// </summary>
    public partial class WaitingDialogView : UserControl
    {
        /// <summary>
        /// Holds only the busyAnimation control and has no logic beyond loading the XAML.
        /// </summary>
        public WaitingDialogView()
        {
            this.InitializeComponent();
        }
    }

}
