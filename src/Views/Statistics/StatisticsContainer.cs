/*
 * A combo-box entry that carries a chart name and its StatisticsControl; the name is shown as the
 * item's Content and is returned by ToString.
 */
using System.Windows.Controls;

namespace MediaBase.Views.Statistics {
    public class StatisticsContainer : ComboBoxItem {
        public StatisticsContainer(string name, StatisticsControl Control, bool isEnabled) {
            ChartName = name;
            this.Control = Control;

            Content = name;

            this.IsEnabled = isEnabled;
        }
        /// <summary>
        /// Same as the other constructor, except that the item is always enabled.
        /// </summary>
        public StatisticsContainer(string name, StatisticsControl Control) {
            ChartName = name;
            this.Control = Control;

            Content = name;

            this.IsEnabled = true;
        }
        public StatisticsControl Control { get; set; }
        public string ChartName { get; set; }

        public override string ToString() {
            return ChartName;
        }
    }
}
