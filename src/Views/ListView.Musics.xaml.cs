/*
 * Shows the musics in a list and opens a MaskMusic window on the selected album when an entry is
 * edited.
 */
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    /// <summary>
    /// List view of the musics; edits go through MaskMusic.
    /// </summary>
    public partial class ListViewMusics
    {
        public ListViewMusics(MainView mainview)
            : base(mainview)
        {
            InitializeComponent();
            Connect();
        }

        protected override string Category
        {
            // The same string BatchWebsearch passes to Amazon as the category for music.
            get { return "Music"; }
        }

        public override void CallMask()
        {
            // The mask is owned by the main view, and its view model is filled with the selected
            // album.
            MaskViewModel vm = new MaskViewModel(new MaskMusic(mainview));
            vm.InjectDataContext(Data.MusicSelected);
            // Edit receives the musics collection and selectors for the view model's Music and
            // UndoMusic.
            Edit(vm, Data.Musics, v => v.Music, v => v.UndoMusic);
        }
    }
}
