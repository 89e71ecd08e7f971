/*
 * Drives a web lookup for one media entry: a search fills the view's result list, and picking a
 * row either opens that item's version list or fetches its details. Each constructor stores the
 * request and view and keeps two clones of the given entry, one changed by lookups and one kept as
 * the starting point. ItemSearch and VersionOrLookUp do the remote work, then hand results to the
 * view through its Dispatcher, and they share the isVersionList flag that decides what the next
 * pick means. On any exception the request's search buffer is cleared and the message is shown in
 * the view's error label.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MediaBase.Data;
using MediaBase.Manager.Websearch;
using MediaBase.Views.Websearch;

namespace MediaBase.Controller.Websearch
{
    class WebsearchController
    {
        public delegate void UpdateGUIList(List<NameIdContainer> ContainerList);

        /// <summary>
        /// Source of search, version and lookup results; set once in SetBaseData and used by every
        /// later call.
        /// </summary>
        IRequest WebRequest;
        WebsearchView Caller;

        #region PreviewEntry and oldEntries
        /// <summary>
        /// Built from a blank entry on each lookup, so it shows only what the web source returned,
        /// unlike the typed entry, which merges the result onto the original.
        /// </summary>
        public EntryBase PreviewEntry { get; set; }
        public Book BookEntry { get; set; }
        public Movie MovieEntry { get; set; }
        public Music MusicEntry { get; set; }
        public Software SoftwareEntry { get; set; }
        public Game GameEntry { get; set; }

        /// <summary>
        /// Clones of the constructor's entry; every lookup starts from a new clone of these, so the
        /// stored copy is never passed to ItemLookUp and a second pick does not build on the first
        /// pick's result.
        /// </summary>
        public Book oldBookEntry { get; set; }
        public Movie oldMovieEntry { get; set; }
        public Music oldMusicEntry { get; set; }
        public Software oldSoftwareEntry { get; set; }
        public Game oldGameEntry { get; set; }
        #endregion

        /// <summary>
        /// False while the view lists search results and true while it lists versions of one item;
        /// a pick on a version row then does a lookup instead of another version search.
        /// </summary>
        Boolean isVersionList = false;

        /// <summary>
        /// Blank templates that are cloned for each preview lookup.
        /// </summary>
        Movie emptyMovie;
        Book emptyBook;
        Music emptyMusic;
        Software emptySoftware;
        Game emptyGame;



        /// <summary>
        /// Shared setup that every constructor runs before storing its entry. All typed entries
        /// stay null except the one the calling constructor sets, and SetEntry relies on that to
        /// find the type.
        /// </summary>
        void SetBaseData(IRequest request, WebsearchView caller)
        {
            WebRequest = request;
            Caller = caller;

            emptyMovie = new Movie();
            emptyBook = new Book();
            emptyMusic = new Music();
            emptySoftware = new Software();
            emptyGame = new Game();

            PreviewEntry = new EntryBase();
        }

        public WebsearchController(IRequest request, WebsearchView caller, Book entry)
        {
            SetBaseData(request, caller);
            // Two separate clones, so changes to BookEntry never reach oldBookEntry or the
            // caller's object; the other constructors follow the same pattern.
            BookEntry = entry.Clone();
            oldBookEntry = entry.Clone();
        }
        public WebsearchController(IRequest request, WebsearchView caller, Movie entry)
        {
            SetBaseData(request, caller);
            MovieEntry = entry.Clone();
            oldMovieEntry = entry.Clone();
        }
        public WebsearchController(IRequest request, WebsearchView caller, Music entry)
        {
            SetBaseData(request, caller);
            MusicEntry = entry.Clone();
            oldMusicEntry = entry.Clone();
        }
        public WebsearchController(IRequest request, WebsearchView caller, Software entry)
        {
            SetBaseData(request, caller);
            SoftwareEntry = entry.Clone();
            oldSoftwareEntry = entry.Clone();
        }
        public WebsearchController(IRequest request, WebsearchView caller, Game entry)
        {
            SetBaseData(request, caller);
            GameEntry = entry.Clone();
            oldGameEntry = entry.Clone();
        }

        /// <summary>
        /// keywords arrives as Object and becomes text through ToString; a null value throws there
        /// and is reported like a failed search.
        /// </summary>
        public void ItemSearch(Object keywords)
        {
            try
            {
                List<NameIdContainer> ContainerList = WebRequest.ItemSearch(keywords.ToString());
                // Results go to the view through its Dispatcher, so the list is updated on the
                // thread that owns the controls.
                Caller.Dispatcher.BeginInvoke(
                    new Action(delegate()
                            {
                                Caller.UpdateGUIList(ContainerList);
                               
                            }),
                            System.Windows.Threading.DispatcherPriority.Normal, null);
                // A new search always puts the view back into result mode, so the next pick can
                // open versions again.
                isVersionList = false;
            }
            catch (Exception ex)
            {
                WebRequest.ClearSearchBuffer();
                Caller.Dispatcher.BeginInvoke(
                        new Action(delegate()
                        {
                            Caller.errorLabel.Content = "Error: " + ex.Message;
                        }),
                        System.Windows.Threading.DispatcherPriority.Normal, null);
            }
        }
        public void VersionOrLookUp(Object senderIndex)
        {
            Int32 index;
            String id;
            try
            {
                // A boxed value that is not an Int32 throws here and ends up in the catch below.
                index = (Int32)senderIndex;
                // An index of -1, or one equal to Count, returns without doing any work or showing
                // an error.
                if (index < 0 || index >= Caller.Displaylist.Count) return;
                id = Caller.Displaylist[index].Id;

                // Sources with versions need two picks: the first, on a search row, lists its
                // versions, and the next does the lookup. Sources without versions look up on the
                // first pick.
                if (WebRequest.HAS_VERSIONS && !isVersionList)
                {
                    List<NameIdContainer> ContainerList = WebRequest.VersionSearch(id);
                    Caller.Dispatcher.BeginInvoke(
                        new Action(delegate()
                        {
                            Caller.UpdateGUIList(ContainerList);
                        }),
                        System.Windows.Threading.DispatcherPriority.Normal, null);
                    isVersionList = true;
                }
                else
                {
                    // SetEntry runs before the post, so the preview delegate reads the new
                    // PreviewEntry.
                    SetEntry(id);
                    Caller.Dispatcher.BeginInvoke(
                        new Action(delegate()
                        {
                            Caller.UpdatePreview(PreviewEntry);
                        }),
                        System.Windows.Threading.DispatcherPriority.Normal, null);
                }
            }
            catch (Exception ex)
            {
                WebRequest.ClearSearchBuffer();
                Caller.Dispatcher.BeginInvoke(
                        new Action(delegate()
                        {
                            Caller.errorLabel.Content = "Error: " + ex.Message;
                        }),
                        System.Windows.Threading.DispatcherPriority.Normal, null);
            }
        }

        /// <summary>
        /// Checks each typed entry in turn. When only the constructor's type is set, exactly one
        /// branch runs: it merges the looked-up data onto a clone of the original and builds the
        /// preview from a clone of a blank entry. If several entries were set, the last matching
        /// branch would decide PreviewEntry.
        /// </summary>
        void SetEntry(String id)
        {
            if (BookEntry != null)
            {
                BookEntry = WebRequest.ItemLookUp(oldBookEntry.Clone(), id);
                PreviewEntry = WebRequest.ItemLookUp(emptyBook.Clone(), id);
            }
            if (MovieEntry != null)
            {
                MovieEntry = WebRequest.ItemLookUp(oldMovieEntry.Clone(), id);
                PreviewEntry = WebRequest.ItemLookUp(emptyMovie.Clone(), id);
            }
            if (MusicEntry != null)
            {
                MusicEntry = WebRequest.ItemLookUp(oldMusicEntry.Clone(), id);
                PreviewEntry = WebRequest.ItemLookUp(emptyMusic.Clone(), id);
            }
            if (GameEntry != null)
            {
                GameEntry = WebRequest.ItemLookUp(oldGameEntry.Clone(), id);
                PreviewEntry = WebRequest.ItemLookUp(emptyGame.Clone(), id);
            }
            if (SoftwareEntry != null)
            {
                SoftwareEntry = WebRequest.ItemLookUp(oldSoftwareEntry.Clone(), id);
                PreviewEntry = WebRequest.ItemLookUp(emptySoftware.Clone(), id);
            }
        }

    }
}
