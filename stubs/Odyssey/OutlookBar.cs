// Stand-in for the Odyssey controls library: only the members the program calls, built on
// WPF's own controls. The OutlookBar shows one OutlookSection at a time (a TabControl with its
// section buttons at the bottom); clicking a section's button selects it and raises Click.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Odyssey.Controls
{
    public class OutlookBar : TabControl
    {
        public OutlookBar()
        {
            TabStripPlacement = Dock.Bottom;
        }

        public int SelectedSectionIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }
    }

    public class OutlookSection : TabItem
    {
        public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent(
            "Click", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(OutlookSection));

        public event RoutedEventHandler Click
        {
            add { AddHandler(ClickEvent, value); }
            remove { RemoveHandler(ClickEvent, value); }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }
    }

    /// <summary>A TextBox that shows its Buttons to the right of the text.</summary>
    public class OdcTextBox : TextBox
    {
        static OdcTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OdcTextBox), new FrameworkPropertyMetadata(typeof(OdcTextBox)));
        }

        private readonly ObservableCollection<UIElement> buttons = new ObservableCollection<UIElement>();

        public ObservableCollection<UIElement> Buttons
        {
            get { return buttons; }
        }
    }

    public class ImageButton : Button
    {
    }
}
