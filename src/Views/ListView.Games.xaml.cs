/*
 * Shows the games in a list and opens a MaskGame window on the selected game when an entry is
 * edited.
 */
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    /// <summary>
    /// List view of the games; edits go through MaskGame.
    /// </summary>
    public partial class ListViewGames
    {
        public ListViewGames(MainView mainview)
            : base(mainview)
        {
            InitializeComponent();
            Connect();
        }

        protected override string Category
        {
            // The same string BatchWebsearch passes to Amazon as the category for games.
            get { return "VideoGames"; }
        }

        public override void CallMask()
        {
            // The mask is owned by the main view, and its view model is filled with the selected
            // game.
            MaskViewModel vm = new MaskViewModel(new MaskGame(mainview));
            vm.InjectDataContext(Data.GameSelected);
            // Edit receives the games collection and selectors for the view model's Game and
            // UndoGame.
            Edit(vm, Data.Games, v => v.Game, v => v.UndoGame);
        }
    }
}
