using System.Windows.Controls;
using MediaBase.ViewModels;

namespace MediaBase.Views.TableView
{
    /// <summary>
    /// Table view of the musics; edits go through MaskMusic.
    /// </summary>
    public partial class TableViewMusics
    {
        public TableViewMusics(MainView mainview)
            : base(mainview)
        {
            InitializeComponent();
            Connect();
        }

        protected override string Category
        {
            get { return "Music"; }
        }

        public override void CallMask()
        {
            MaskViewModel vm = new MaskViewModel(new MaskMusic(mainview));
            vm.InjectDataContext(Data.MusicSelected);
            Edit(vm, Data.Musics, v => v.Music, v => v.UndoMusic);
        }

        /// <summary>
        /// A column whose header the preferences hide gets no width; shown again it takes its
        /// own.
        /// </summary>
        private void GridViewColumnHeader_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            GridViewColumnHeader header = sender as GridViewColumnHeader;
            if (header == null)
                return;
            if (header.Visibility == System.Windows.Visibility.Collapsed)
                header.Column.Width = 0;
            else
                header.Column.ClearValue(GridViewColumn.WidthProperty);
        }

        /// <summary>
        /// A header that the preferences collapse from the start never changes IsVisible, so its
        /// column gets no width here.
        /// </summary>
        private void ListViewControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (GridViewColumn column in ((GridView)ListViewControl.View).Columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                if (header != null && header.Visibility == System.Windows.Visibility.Collapsed)
                {
                    column.Width = 0;
                }
            }
        }
    }
}
