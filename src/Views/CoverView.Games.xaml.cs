/*
 * Ties the games' cover view to the shared EntryView behaviour, recommending from the "VideoGames"
 * category.
 */
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    /// <summary>
    /// Cover view of the games; edits go through MaskGame.
    /// </summary>
    public partial class CoverViewGames
    {
        public CoverViewGames(MainView mainview)
            : base(mainview)
        {
            InitializeComponent();
            Connect();
        }

        protected override string Category
        {
            get { return "VideoGames"; }
        }

        public override void CallMask()
        {
            MaskViewModel vm = new MaskViewModel(new MaskGame(mainview));
            vm.InjectDataContext(Data.GameSelected);
            // The selectors tell Edit where the edited copy and the original game sit in the view
            // model.
            Edit(vm, Data.Games, v => v.Game, v => v.UndoGame);
        }
    }
}
