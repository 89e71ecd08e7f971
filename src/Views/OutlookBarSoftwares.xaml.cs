/*
 * Filters a software collection, supplied as DataContext, by title text, genre and format combo
 * boxes and a seen slider, and shows how many entries stay visible. Initialize must run after
 * DataContext is set, because every handler uses view. The genre and format lists are built from
 * the collection when opened. The add and delete buttons forward to the MainView menu handler that
 * matches the collection's element type.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using MediaBase.Data;
using MediaBase.Data.Structure;
using Odyssey.Controls;

namespace MediaBase.Views
	{
	public partial class OutlookBarSoftwares : UserControl
		{
		public ICollectionView view;
		public MainView MainView { get; set; }

		public OutlookBarSoftwares()
			{
			InitializeComponent();
			}

		public void Initialize()
			{
			// GetDefaultView returns the view shared by every binding to this collection, so
			// filters and sorts set here also apply to those bindings.
			view = CollectionViewSource.GetDefaultView(DataContext);
			view.CollectionChanged += view_CollectionChanged;
			// Enumerating the view yields only the items that pass the current filter, so this is
			// the visible count.
			currentCount.Content = view.Cast<EntryBase>().Count();
			}

		void view_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
			{
			currentCount.Content = view.Cast<EntryBase>().Count();
			}

		void OnSearch(object sender, TextChangedEventArgs e)
			{
			// Clearing and then reassigning the filter makes the view run FilterEntryItem again,
			// using the current control values.
			view.Filter = null;
			view.Filter = FilterEntryItem;
			}

		void OnSearch(object sender, RoutedPropertyChangedEventArgs<double> e)
			{
			// The overlay is shown first; filtering is queued at SystemIdle priority so the
			// overlay can render before the work starts, and the overlay is hidden when the work
			// ends.
			MainView.visualWrap.Visibility = Visibility.Visible;

			Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, (Action) (() =>
				{
				view.Filter = null;
				view.Filter = FilterEntryItem;
				currentCount.Content = view.Cast<EntryBase>().Count();
				MainView.visualWrap.Visibility = Visibility.Hidden;
				}));
			}

		void OnSearch(object sender, EventArgs e)
			{
			view.Filter = null;
			view.Filter = FilterEntryItem;
			}

		void comboBoxSorting(ComboBox box)
			{
			box.Items.SortDescriptions.Clear();
			// An empty property name sorts the strings themselves, so the blank entry sorts first.
			box.Items.SortDescriptions.Add(new SortDescription(string.Empty, ListSortDirection.Ascending));
			}

		void genreComboBox_DropDownOpened(object sender, EventArgs e)
			{
			// The list is rebuilt only if MainView reports changes or the list holds no more than
			// the blank entry.
			if (!MainView.isChanged && genreComboBox.Items.Count > 1)
				return;

			genreComboBox.Items.Clear();
			genreComboBox.Items.Add(string.Empty);
			var collection = (ObservableCollection<Software>) DataContext;

			for (int i = 0; i < collection.Count; i++)
				{
				if (collection[i].Genre != null)
					{
					// Example: "action; RPG" splits into "action" and " RPG", which become
					// "Action" and "Rpg"; a one-letter genre stays lowercase.
					var genres = collection[i].Genre.Split(new[] {",", ";", "/", "\\", ":"}, StringSplitOptions.RemoveEmptyEntries);
					for (int j = 0; j < genres.Length; j++)
						{
						genres[j] = genres[j].Trim().ToLower();
						if (genres[j].Length > 1)
							genres[j] = genres[j].Substring(0, 1).ToUpper() + genres[j].Substring(1);

						// The duplicate check runs after normalising, so "rpg" and "RPG" give one
						// entry.
						if (!genreComboBox.Items.Contains(genres[j]))
							genreComboBox.Items.Add(genres[j]);
						}
					}
				}
			comboBoxSorting(genreComboBox);

			}

		void formatComboBox_DropDownOpened(object sender, EventArgs e)
			{
			if (!MainView.isChanged && formatComboBox.Items.Count > 1)
				return;

			formatComboBox.Items.Clear();
			formatComboBox.Items.Add(string.Empty);
			var collection = (ObservableCollection<Software>) DataContext;

			for (int i = 0; i < collection.Count; i++)
				{
				// Formats are not normalised, so entries that differ in case are listed
				// separately.
				if (collection[i].Format != null && !formatComboBox.Items.Contains(collection[i].Format))
					formatComboBox.Items.Add(collection[i].Format);
				}
			comboBoxSorting(formatComboBox);
			}

		bool FilterEntryItem(object obj)
			{
			var item = obj as Software;
			if (item == null)
				return false;

			string title = titleTextBox.Text;
			string genre = string.Empty;
			string format = string.Empty;
			bool? seen = null;

			// Choosing the blank item leaves the genre condition empty.
			if (genreComboBox.SelectedIndex != -1)
				genre = genreComboBox.SelectedValue.ToString();

			if (formatComboBox.SelectedIndex != -1)
				format = formatComboBox.SelectedValue.ToString();
			
			// A slider value of 1 keeps seen items and 2 keeps unseen items; any other value sets
			// no seen condition.
			if (seenSlider.Value == 1) 
				seen = true;
			if (seenSlider.Value == 2) 
				seen = false;

			// With no condition set, every software item passes.
			if (title.Trim().Length == 0 && genre.Trim().Length == 0 && format.Trim().Length == 0 && !seen.HasValue)
				return true;

			// The title match is a case-insensitive substring test, so an empty title matches
			// every item.
			if (item.Title.ToLower().Contains(title.ToLower()))
				{
				// An item with a null genre or format passes any genre or format choice; genre
				// uses a substring match, while format needs an exact match.
				if (item.Genre == null || genre == string.Empty || item.Genre.ToLower().Contains(genre.ToLower()))
					{
					if (item.Format == null || format == string.Empty || item.Format == format)
						{
						if (!(seen.HasValue && item.Seen != seen.GetValueOrDefault()))
							{
							return true;
							}
						}
					}
				}
			return false;
			}

		void AddButton_Click(object sender, RoutedEventArgs e)
			{
			// The runtime type must match exactly, so at most one branch runs and a derived
			// collection type matches none.
			if (DataContext.GetType() == typeof(SortableObservableCollection<Book>))
				MainView.MenuNewBook_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Music>))
				MainView.MenuNewMusic_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Movie>))
				MainView.MenuNewMovie_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Game>))
				MainView.MenuNewGame_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Software>))
				MainView.MenuNewSoftware_Click(sender, e);
			}

		void DeleteButton_Click(object sender, RoutedEventArgs e)
			{
			if (DataContext.GetType() == typeof(SortableObservableCollection<Book>))
				MainView.MenuDeleteBook_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Music>))
				MainView.MenuDeleteMusic_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Movie>))
				MainView.MenuDeleteMovie_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Game>))
				MainView.MenuDeleteGame_Click(sender, e);
			if (DataContext.GetType() == typeof(SortableObservableCollection<Software>))
				MainView.MenuDeleteSoftware_Click(sender, e);
			}

		public void SetSort(SortDescription sort)
			{
			// Any previous sort is replaced by this single sort description.
			view.SortDescriptions.Clear();
			view.SortDescriptions.Add(sort);
			}

		private void DeleteTextBoxTitle_Click(object sender, RoutedEventArgs e)
			{
			titleTextBox.Text = "";
			}
		}
	}
