using System.Windows.Documents;

namespace Microsoft.Windows.Controls
{
    public class PlainTextFormatter : ITextFormatter
    {
        //Get the formatted string from a FlowDocument
        public string GetText(FlowDocument document)
        {
            // Returns the whole document as plain text; formatting is dropped.
            TextRange tr = new TextRange(document.ContentStart, document.ContentEnd);
            return tr.Text;
        }

        //Store the formatted string as a FlowDocument
        public void SetText(FlowDocument document, string text)
        {
            // Replaces the whole document's content with the given text, unformatted.
            var tr = new TextRange(document.ContentStart, document.ContentEnd);
            tr.Text = text;
        }
    }
}
