/*
 * Shows the movies in a list and opens a MaskMovie window on the selected movie when an entry is
 * edited.
 */
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    /// <summary>
    /// List view of the movies; edits go through MaskMovie.
    /// </summary>
    public partial class ListViewMovies
    {
        public ListViewMovies(MainView mainview)
            : base(mainview)
        {
            InitializeComponent();
            Connect();
        }

        protected override string Category
        {
            // The same string BatchWebsearch passes to Amazon as the category for movies.
            get { return "DVD"; }
        }

        public override void CallMask()
        {
            // The mask is owned by the main view, and its view model is filled with the selected
            // movie.
            MaskViewModel vm = new MaskViewModel(new MaskMovie(mainview));
            vm.InjectDataContext(Data.MovieSelected);
            // Edit receives the movies collection and selectors for the view model's Movie and
            // UndoMovie.
            Edit(vm, Data.Movies, v => v.Movie, v => v.UndoMovie);
        }
    }
}
