using System.Windows;
using MediaBase.Data;
using MediaBase.Data.Structure;

namespace MediaBase.Views.Import
{
    /// <summary>An import tab: reads its file into entries of the chosen kind when OK is pressed.</summary>
    public interface IImport
    {
        SortableObservableCollection<EntryBase> ButtonOk_Click(object sender, RoutedEventArgs e);
    }

    /// <summary>
    /// One choice of the Excel mapping combos: a sheet's name as a heading that cannot be chosen,
    /// or one of its columns.
    /// </summary>
    public class ExcelMappingItem
    {
        public string SheetName { get; set; }

        public string Column { get; set; }

        public bool IsEnabled { get; set; }

        public override string ToString()
        {
            return Column == null ? SheetName : "    " + Column;
        }
    }
}
