/*
 * Code-behind for the movie edit window, which links the XAML controls to a MaskViewModel held in
 * DataContext; the view model's Movie holds the data being edited. Handlers add and remove audio
 * formats and subtitles, clear the rating, run a web search import that replaces the view model's
 * Movie, pick a trailer from a video search dialog, and open external sites in the browser. Text
 * boxes get autocomplete from one controller that is created on first use and shared by the focus
 * and text-change handlers. DataContext must be a MaskViewModel before any handler runs, because
 * each handler casts it to that type.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using MediaBase.Data;
using MediaBase.Manager;
using MediaBase.Views.Websearch;
using MediaBase.ViewModels;
using MediaBase.Views.YouTube;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Manager.Websearch.Ozon;
using MediaBase.Manager.Websearch.OFDB;
using System.Linq;
using MediaBase.Controller;

namespace MediaBase.Views
{
  /// <summary>
  /// Interaktionslogik für MaskMovie.xaml
  /// </summary>
  public partial class MaskMovie : Views.Mask.AbstractMaskWindow, Views.Mask.IMaskView
  {
    /// <summary>
    /// Created on first focus or first typed character, and then reused, so the genre setup done on
    /// focus applies to later autocomplete calls.
    /// </summary>
    private MediaBaseController mediaBaseController;

    public override MediaBase.Data.EntryBase Entry
    {
      get;
      set;
    }

    /// <summary>
    /// These properties expose the XAML-named controls to AbstractMaskWindow under common names.
    /// borrowerComboBox is the borrower box.
    /// </summary>
    public override ProgressBar RatingBar
    {
      get
      {
        return ratingBar;
      }
      set
      {
        ratingBar = value;
      }
    }

    public override ComboBox BorrowerComboBox
    {
      get
      {
        return borrowerComboBox;
      }
      set
      {
        borrowerComboBox = value;
      }
    }

    public override Image CoverImage
    {
      get
      {
        return coverImage;
      }
      set
      {
        coverImage = value;
      }
    }

    /// <summary>
    /// Returns the view model's Movie rather than the Entry property, so the base window works on
    /// the object the bindings edit.
    /// </summary>
    protected override EntryBase GetElement()
    {
      return ((MaskViewModel)DataContext).Movie;
    }

    /// <summary>
    /// Defaults to "Movie" until a caller sets it.
    /// </summary>
    private string identifier = "Movie";
    public string Identifier
    {
      get
      {
        return identifier;
      }
      set
      {
        this.identifier = value;
      }
    }

    /// <summary>
    /// Callers must pass a MaskViewModel, because every handler below casts DataContext to that
    /// type.
    /// </summary>
    public void SetGlobalDataContext(object datacontext)
    {
      this.DataContext = datacontext;
    }

    public MaskMovie(Window owner)
    {
      // Owner is set before InitializeComponent, so it is already in place when the XAML loads;
      // both date pickers then start at the current date.
      this.Owner = owner;
      InitializeComponent();
      this.buydate.SelectedDate = DateTime.Now;
      this.releasedate.SelectedDate = DateTime.Now;
    }

    private void CoverImage_Click(object sender, RoutedEventArgs e)
    {
      this.CoverImage.ContextMenu.IsOpen = true;
    }

    private void LoadImage_Click(object sender, RoutedEventArgs e)
    {
      ((MaskViewModel)this.DataContext).OpenImage();
    }

    private void ClearImage_Click(object sender, RoutedEventArgs e)
    {
      ((MaskViewModel)this.DataContext).ClearImage();
    }

    /// <summary>
    /// The add button is enabled only while the text is non-empty. Clearing the text afterwards
    /// raises TextChanged, which disables the button again.
    /// </summary>
    private void audioadd_Click(object sender, RoutedEventArgs e)
    {
      ((MaskViewModel)this.DataContext).Movie.AudioFormat.Add(this.audiotext.Text);
      this.audiotext.Text = string.Empty;
    }

    private void audioremove_Click(object sender, RoutedEventArgs e)
    {
      // SelectedIndex is used directly as the index into AudioFormat, so the list box must show
      // that collection in the same order; -1 means nothing is selected, and the removal is
      // skipped.
      if (this.audio.SelectedIndex != -1)
      {
        ((MaskViewModel)this.DataContext).Movie.AudioFormat.RemoveAt(this.audio.SelectedIndex);
      }
    }

    /// <summary>
    /// The Delete key does the same removal as the remove button, with the same guard against no
    /// selection.
    /// </summary>
    private void audio_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Delete)
      {
        if (this.audio.SelectedIndex != -1)
        {
          ((MaskViewModel)this.DataContext).Movie.AudioFormat.RemoveAt(this.audio.SelectedIndex);
        }
      }
    }

    /// <summary>
    /// Same flow as the audio add: the add button is enabled only for non-empty text, and clearing
    /// the text disables it again.
    /// </summary>
    private void subtitleadd_Click(object sender, RoutedEventArgs e)
    {
      ((MaskViewModel)this.DataContext).Movie.SubTitles.Add(this.subtitletext.Text);
      this.subtitletext.Text = string.Empty;
    }

    private void subtitleremove_Click(object sender, RoutedEventArgs e)
    {
      // The selected index maps straight into SubTitles, so the list order must match the
      // collection.
      if (this.subtitles.SelectedIndex != -1)
      {
        ((MaskViewModel)this.DataContext).Movie.SubTitles.RemoveAt(this.subtitles.SelectedIndex);
      }
    }

    private void subtitles_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Delete)
      {
        if (this.subtitles.SelectedIndex != -1)
        {
          ((MaskViewModel)this.DataContext).Movie.SubTitles.RemoveAt(this.subtitles.SelectedIndex);
        }
      }
    }

    /// <summary>
    /// The remove button is usable only while an item is selected.
    /// </summary>
    private void audio_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.audio.SelectedItem != null)
      {
        this.audioremove.IsEnabled = true;
      }
      else
      {
        this.audioremove.IsEnabled = false;
      }
    }

    /// <summary>
    /// A plain comparison with the empty string, so text made only of spaces still enables the add
    /// button.
    /// </summary>
    private void audiotext_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (this.audiotext.Text != string.Empty)
      {
        this.audioadd.IsEnabled = true;
      }
      else
      {
        this.audioadd.IsEnabled = false;
      }
    }

    private void subtitles_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this.subtitles.SelectedItem != null)
      {
        this.subtitleremove.IsEnabled = true;
      }
      else
      {
        this.subtitleremove.IsEnabled = false;
      }
    }

    private void subtitletext_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (this.subtitletext.Text != string.Empty)
      {
        this.subtitleadd.IsEnabled = true;
      }
      else
      {
        this.subtitleadd.IsEnabled = false;
      }
    }

    private void OnRatingGroupChanged(object sender, SelectionChangedEventArgs e)
    {
      try
      {
        // The rating item box is enabled on every change of the rating group selection.
        ratingItemsComboBox.IsEnabled = true;
      }
      catch (NullReferenceException)
      {
        ratingItemsComboBox.IsEnabled = false;
      }
    }

    /// <summary>
    /// Both boxes are reset to -1 (no selection), and GovRating is set to null, so the display and
    /// the data are cleared together.
    /// </summary>
    private void clearRating_Click(object sender, RoutedEventArgs e)
    {
      ratingItemsComboBox.SelectedIndex = -1;
      ratingGroupComboBox.SelectedIndex = -1;
      ((MaskViewModel)this.DataContext).Movie.GovRating = null;
    }

    private void ImportButton_Click(object sender, RoutedEventArgs e)
    {
      WebsearchView websearch = new WebsearchView(this);
      // A new Movie is created only when Entry is null. The import itself works on the view
      // model's Movie.
      if (Entry == null)
      {
        Entry = new Movie();
      }
      // The combo index picks the request type. Index 0 uses one request type, indexes 1 to 5 use
      // the same request with site suffixes de, co.uk, com, ca and fr and the "DVD" category, and
      // index 6 uses another request with "movie". Any other index leaves Movie unchanged. Each
      // case passes in the current Movie and stores the dialog's result in its place.
      switch (importComboBox.SelectedIndex)
      {
        case 0: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new OFDBRequest(), ((MaskViewModel)this.DataContext).Movie); break;
        case 1: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new AmazonRequest("de", "DVD"), ((MaskViewModel)this.DataContext).Movie); break;
        case 2: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new AmazonRequest("co.uk", "DVD"), ((MaskViewModel)this.DataContext).Movie); break;
        case 3: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new AmazonRequest("com", "DVD"), ((MaskViewModel)this.DataContext).Movie); break;
        case 4: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new AmazonRequest("ca", "DVD"), ((MaskViewModel)this.DataContext).Movie); break;
        case 5: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new AmazonRequest("fr", "DVD"), ((MaskViewModel)this.DataContext).Movie); break;
        case 6: ((MaskViewModel)this.DataContext).Movie = websearch.ShowDialog(new OzonRequest("movie"), ((MaskViewModel)this.DataContext).Movie); break;
      }
      ((MaskViewModel)this.DataContext).SetGovRatingMovie();
    }

    void importTabLoaded(object sender, RoutedEventArgs e)
    {
      // SelectedValuePath is "Content", so the stored preference must equal an item's text
      // exactly, such as "Amazon (DE)".
      String favsource = ((MaskViewModel)DataContext).Preferences.FavSourceMovies;
      importComboBox.SelectedValue = favsource;
      // If the stored value matches no item, SelectedIndex stays at -1, and the first source is
      // selected instead.
      if (importComboBox.SelectedIndex < 0)
        importComboBox.SelectedIndex = 0;
    }

    private void trailerButton_Click(object sender, RoutedEventArgs e)
    {
      YouTubeView youtube = new YouTubeView(this);
      // The trailer link is taken only when the dialog returns true; cancelling or closing the
      // dialog leaves Trailer unchanged.
      if (youtube.ShowDialog() == true)
      {
        ((MaskViewModel)DataContext).Movie.Trailer = youtube.SelectedYouTube.Link;
      }
    }

    private void imageAmazon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        // The IETF tag of the current culture, such as "en-GB", selects a regional site; any tag
        // not listed falls through to the default site.
        String language = CultureInfo.CurrentCulture.IetfLanguageTag;
        switch (language)
        {
          case "de-DE": Process.Start("http://www.amazon.de?tag=YOUR_ASSOCIATE_TAG_DE"); break;
          case "fr-FR": Process.Start("http://www.amazon.fr?tag=YOUR_ASSOCIATE_TAG_FR"); break;
          case "ja-JP": Process.Start("http://www.amazon.jp/"); break;
          case "en-GB": Process.Start("http://www.amazon.co.uk?tag=YOUR_ASSOCIATE_TAG_UK"); break;
          case "en-CA": Process.Start("http://www.amazon.ca/"); break;
          default:
            Process.Start("http://www.amazon.com/"); break;
        }
      }
      catch { }
    }

    private void imageFreedb_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        Process.Start("http://www.freedb.org");
      }
      catch { }
    }

    private void imageOFDB_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        Process.Start("http://www.ofdb.de/");
      }
      catch { }
    }

    private void imageOGDB_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        Process.Start("http://www.ogdb.de/");
      }
      catch { }
    }

    private void imageOzon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      try
      {
        Process.Start("http://www.ozon.ru/");
      }
      catch { }
    }

    private void box_GotFocus(object sender, RoutedEventArgs e)
    {
      if (mediaBaseController == null)
        mediaBaseController = new MediaBaseController();

      // Only the genre box gets extra setup on focus; for the other boxes, focus just ensures the
      // controller exists.
      if (sender == genre)
        mediaBaseController.setMovieGenreList();
    }

    private void box_TextChanged(object sender, TextChangedEventArgs e)
    {
      if (sender is System.Windows.Controls.TextBox)
      {
        // Only the first change in the event is checked.
        TextChange change = e.Changes.First();

        // An added length of exactly 1 is a single typed character; pastes of several characters
        // and pure deletions (added length 0) do not trigger autocomplete.
        if (change.AddedLength == 1)
        {
          if (this.mediaBaseController == null)
          {
            this.mediaBaseController = new MediaBaseController();
          }
          this.mediaBaseController.getAutoComplete(sender as TextBox);
        }
      }
    }

  }
}
