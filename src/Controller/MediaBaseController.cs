/*
 * Builds autocomplete word lists from the media entries held by a shared data manager and uses
 * them to complete text typed into a TextBox. A controller created with a MainView stores that
 * view and its DataManager in static fields. Every instance therefore reads whatever view was
 * stored last, including instances made with the parameterless constructor. Each set...List method
 * scans one collection of books, games, movies, musics or softwares and collects the distinct
 * values of one field. It then replaces this instance's AutoCompleteManager with one built from
 * those values, and getAutoComplete consults whichever list was set most recently on this
 * instance.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using MediaBase.Manager.AutoCompleteManager;

namespace MediaBase.Controller {
    /// <summary>
    /// helper class
    /// handles the auto complete manager
    /// </summary>
    class MediaBaseController {
        /// <summary>
        /// local autocomplete manager class
        /// </summary>
        private AutoCompleteManager autoCompleteManager;
        /// <summary>
        /// the data manager
        /// </summary>
        private static DataManager _dataManager;
        /// <summary>
        /// the main view
        /// </summary>
        private static MainView _mainView;
        /// <summary>
        /// the standard constructor
        /// </summary>
        public MediaBaseController() {
            
        }
        /// <summary>
        /// the working constructor
        /// </summary>
        /// <param name="mainView">the main view</param>
        public MediaBaseController(MainView mainView) {
            // Writing into static fields replaces the view and data manager seen by every existing
            // controller, not just the one being built.
            _mainView = mainView;
            // The data manager is read from the view once, here. Controllers keep using this
            // object until the constructor runs again with a view.
            _dataManager = mainView.DataManager;
        }
        /// <summary>
        /// updates the book author working list
        /// </summary>
        public void setBookAuthorList() {
            // Keeps distinct authors in the order they first appear: books by A, B, A give [A, B].
            // Each Contains scans the list built so far, and a null author is kept once like any
            // other value.
            List<string> authorlist = new List<string>();
            // Reads _dataManager.Books by index on every pass, so the collection must not change
            // while the list is being built.
            for (int i = 0; i < _dataManager.Books.Count; i++) {
                if (!(authorlist.Contains(_dataManager.Books[i].Author))) {
                    authorlist.Add(_dataManager.Books[i].Author);
                }
            }
            // Replaces any list set before. Only the most recent set...List call on this instance
            // decides what getAutoComplete offers.
            this.autoCompleteManager = new AutoCompleteManager(authorlist);
        }
        /// <summary>
        /// updates the book genre working list
        /// </summary>
        public void setBookGenreList() {
            // Same distinct-value scan as the author list, taken over the Genre field of each
            // book.
            List<string> genrelist = new List<string>();
            for (int i = 0; i < _dataManager.Books.Count; i++) {
                if (!(genrelist.Contains(_dataManager.Books[i].Genre))) {
                    genrelist.Add(_dataManager.Books[i].Genre);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(genrelist);
        }
        /// <summary>
        /// updates the book publisher working list
        /// </summary>
        public void setBookPublisherList() {
            // Same distinct-value scan over Publisher.
            List<string> publisherlist = new List<string>();
            for (int i = 0; i < _dataManager.Books.Count; i++) {
                if (!(publisherlist.Contains(_dataManager.Books[i].Publisher))) {
                    publisherlist.Add(_dataManager.Books[i].Publisher);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(publisherlist);
        }
        /// <summary>
        /// updates the book language working list
        /// </summary>
        public void setBookLanguageList() {
            // Same distinct-value scan over Language.
            List<string> languagelist = new List<string>();
            for (int i = 0; i < _dataManager.Books.Count; i++) {
                if (!(languagelist.Contains(_dataManager.Books[i].Language))) {
                    languagelist.Add(_dataManager.Books[i].Language);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(languagelist);
        }

        /// <summary>
        /// updates the game developer working list
        /// </summary>
        public void setGameDeveloperList() {
            // The game lists follow the book pattern but read _dataManager.Games: books and games
            // with the same genre get separate lists.
            List<string> developerlist = new List<string>();
            for (int i = 0; i < _dataManager.Games.Count; i++) {
                if (!(developerlist.Contains(_dataManager.Games[i].Developer))) {
                    developerlist.Add(_dataManager.Games[i].Developer);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(developerlist);
        }
        /// <summary>
        /// updates the game genre working list
        /// </summary>
        public void setGameGenreList() {
            List<string> genrelist = new List<string>();
            for (int i = 0; i < _dataManager.Games.Count; i++) {
                if (!(genrelist.Contains(_dataManager.Games[i].Genre))) {
                    genrelist.Add(_dataManager.Games[i].Genre);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(genrelist);
        }
        /// <summary>
        /// updates the game publisher working list
        /// </summary>
        public void setGamePublisherList() {
            List<string> publisherlist = new List<string>();
            for (int i = 0; i < _dataManager.Games.Count; i++) {
                if (!(publisherlist.Contains(_dataManager.Games[i].Publisher))) {
                    publisherlist.Add(_dataManager.Games[i].Publisher);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(publisherlist);
        }
        /// <summary>
        /// updates the game language working list
        /// </summary>
        public void setGameLanguageList() {
            List<string> languagelist = new List<string>();
            for (int i = 0; i < _dataManager.Games.Count; i++) {
                if (!(languagelist.Contains(_dataManager.Games[i].Language))) {
                    languagelist.Add(_dataManager.Games[i].Language);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(languagelist);
        }

        /// <summary>
        /// updates the movie genre working list
        /// </summary>
        public void setMovieGenreList() {
            // Movies have only a genre list. Its values come from _dataManager.Movies alone.
            List<string> genrelist = new List<string>();
            for(int i = 0; i < _dataManager.Movies.Count; i++) {
                if(!(genrelist.Contains(_dataManager.Movies[i].Genre))) {
                    genrelist.Add(_dataManager.Movies[i].Genre);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(genrelist);
        }

        /// <summary>
        /// updates the music genre working list
        /// </summary>
        public void setMusicGenreList() {
            // The music lists read _dataManager.Musics. Each one collects a different field with
            // the same first-seen ordering.
            List<string> genrelist = new List<string>();
            for (int i = 0; i < _dataManager.Musics.Count; i++) {
                if (!(genrelist.Contains(_dataManager.Musics[i].Genre))) {
                    genrelist.Add(_dataManager.Musics[i].Genre);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(genrelist);
        }
        /// <summary>
        /// updates the music artist working list
        /// </summary>
        public void setMusicArtistList() {
            List<string> artistlist = new List<string>();
            for (int i = 0; i < _dataManager.Musics.Count; i++) {
                if (!(artistlist.Contains(_dataManager.Musics[i].Artist))) {
                    artistlist.Add(_dataManager.Musics[i].Artist);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(artistlist);
        }
        /// <summary>
        /// updates the music label working list
        /// </summary>
        public void setMusicLabelList() {
            List<string> labellist = new List<string>();
            for (int i = 0; i < _dataManager.Musics.Count; i++) {
                if (!(labellist.Contains(_dataManager.Musics[i].Label))) {
                    labellist.Add(_dataManager.Musics[i].Label);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(labellist);
        }
        /// <summary>
        /// updates the music language working list
        /// </summary>
        public void setMusicLanguageList() {
            List<string> languagelist = new List<string>();
            for (int i = 0; i < _dataManager.Musics.Count; i++) {
                if (!(languagelist.Contains(_dataManager.Musics[i].Language))) {
                    languagelist.Add(_dataManager.Musics[i].Language);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(languagelist);
        }

        /// <summary>
        /// updates the software category working list
        /// </summary>
        public void setSoftwareCategoryList() {
            // The software list is filled from the Genre property of each entry. Values are
            // compared and stored as they are, with no trimming or case folding.
            List<string> categorylist = new List<string>();
            for(int i = 0; i < _dataManager.Softwares.Count; i++) {
                if(!(categorylist.Contains(_dataManager.Softwares[i].Genre))) {
                    categorylist.Add(_dataManager.Softwares[i].Genre);
                }
            }
            this.autoCompleteManager = new AutoCompleteManager(categorylist);
        }

        /// <summary>
        /// auto complete helper method
        /// </summary>
        /// <param name="box">the textbox</param>
        public void getAutoComplete(TextBox box) {
            // Requires that a set...List method has already run on this instance, because
            // autoCompleteManager is only assigned there.
            string currentText = box.Text;
            // Completion starts only once three or more characters are typed. Shorter or null text
            // leaves the box untouched.
            if(currentText != null && currentText.Length > 2) {
                // Remember the typed length before the text is replaced, because it marks where
                // the suggested part begins.
                int count = currentText.Length;
                currentText = this.autoCompleteManager.getAutoComplete(currentText);
                // Only a longer result is applied. An equal or shorter result leaves the typed
                // text exactly as it is.
                if(currentText.Length > count) {
                    box.Text = currentText;
                    // Selecting the added suffix lets the next keystroke overwrite the suggestion.
                    // For example, typing "Tol" with a result of "Tolkien" gives SelectionStart 3
                    // and SelectionLength 4, so the typed prefix stays unselected.
                    box.SelectionStart = count;
                    box.SelectionLength = currentText.Length - count;
                }
            }
        }
    }
}
