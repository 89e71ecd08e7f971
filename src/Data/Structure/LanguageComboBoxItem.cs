/*
 * A combo box item that also keeps its language name as plain text.
 */
using System.Windows.Controls;

namespace MediaBase.Data.Structure
{
    public class LanguageComboBoxItem : ComboBoxItem
    {
        public LanguageComboBoxItem()
        {
        }

        public string Language { get; set; }
    }
}
