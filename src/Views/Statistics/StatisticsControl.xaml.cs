using System.Windows;
using System.Windows.Controls;

namespace MediaBase.Views.Statistics {
	public partial class StatisticsControl {
		/// <summary>
		/// Loads the statistics control's XAML layout, with no other logic.
		/// </summary>
		public StatisticsControl() {
			InitializeComponent();
		}
	}
}
