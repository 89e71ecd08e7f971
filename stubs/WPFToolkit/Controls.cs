// Stand-in for the WPF Toolkit: only the members the program calls, handed on to WPF's own
// controls. RichTextBox adds a bindable Text that is read from and written to the document
// through its TextFormatter (RTF unless another formatter is set).
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;

namespace Microsoft.Windows.Controls
{
    public interface ITextFormatter
    {
        string GetText(FlowDocument document);

        void SetText(FlowDocument document, string text);
    }

    public class RtfFormatter : ITextFormatter
    {
        public string GetText(FlowDocument document)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new TextRange(document.ContentStart, document.ContentEnd).Save(stream, DataFormats.Rtf);
                return Encoding.Default.GetString(stream.ToArray());
            }
        }

        /// <summary>Loads RTF; text that is not RTF is shown as it is.</summary>
        public void SetText(FlowDocument document, string text)
        {
            TextRange range = new TextRange(document.ContentStart, document.ContentEnd);
            text = text ?? string.Empty;
            if (!text.TrimStart().StartsWith(@"{\rtf"))
            {
                range.Text = text;
                return;
            }
            using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(text)))
                range.Load(stream, DataFormats.Rtf);
        }
    }

    public class DatePicker : System.Windows.Controls.DatePicker
    {
    }

    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(RichTextBox),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));

        private ITextFormatter textFormatter = new RtfFormatter();
        private bool updating;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public ITextFormatter TextFormatter
        {
            get { return textFormatter; }
            set { textFormatter = value ?? new RtfFormatter(); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RichTextBox box = (RichTextBox)d;
            if (box.updating)
                return;
            box.updating = true;
            box.TextFormatter.SetText(box.Document, (string)e.NewValue);
            box.updating = false;
        }

        protected override void OnTextChanged(System.Windows.Controls.TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (updating)
                return;
            updating = true;
            Text = TextFormatter.GetText(Document);
            updating = false;
        }
    }
}
