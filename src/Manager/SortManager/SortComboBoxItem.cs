using System.ComponentModel;
using System.Windows.Controls;
using MediaBase.Data.Structure;

namespace MediaBase.Manager.SortManager
{
    /// <summary>One choice of a sort selector: a field and a direction, shown by their names.</summary>
    public class SortComboBoxItem : ComboBoxItem
    {
        public SortComboBoxItem(string property, string fieldKey, ListSortDirection direction)
        {
            SortDescription = new SortDescription(property, direction);
            Content = Extensions.LocalizeName(fieldKey) + " - " + Extensions.LocalizeName(direction == ListSortDirection.Ascending ? "SortAscending" : "SortDescending");
        }

        public SortDescription SortDescription { get; private set; }
    }
}
