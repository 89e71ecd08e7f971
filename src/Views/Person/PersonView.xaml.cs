/*
 * Manages persons and their borrowed media through a DataManager set as DataContext. Selecting a
 * person fills the loaned list from that person's Entrys and enables the delete and details
 * buttons. Returning an entry clears its Borrower, removes it from the person and refreshes the
 * list. Deleting a person first releases every listed entry.
 */
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Views.Person
{
	public partial class PersonView : Window
	{
		public PersonView(Window owner)
		{
			Owner = owner;
			InitializeComponent();
		}

		private void newPersonButton_Click(object sender, RoutedEventArgs e)
		{
			PersonDetailView personView = new PersonDetailView(this);
			personView.ShowDialog();
			// Only a Person the dialog leaves non-null is added to the shared Persons collection.
			if (personView.Person != null)
			{
				((DataManager)DataContext).Persons.Add(personView.Person);
			}
		}

		private void closeButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Rebuilds the loaned list for the current selection. It reads neither argument, so other
		/// handlers call it with nulls to refresh.
		/// </summary>
		private void test(object sender, SelectionChangedEventArgs e)
		{
			// Clearing first keeps repeated calls from duplicating items.
			loanedMediaListBox.Items.Clear();

			if (((DataManager)DataContext).PersonSelected != null)
			{
				foreach (EntryBase entry in ((DataManager)DataContext).PersonSelected.Entrys)
				{
					loanedMediaListBox.Items.Add(entry);
				}
				deletePersonButton.IsEnabled = true;
				detailsPersonButton.IsEnabled = true;
			}
			else
			{
				deletePersonButton.IsEnabled = false;
				detailsPersonButton.IsEnabled = false;
			}
		}

		private void loanedMediaListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Because the button is enabled only while something is selected,
			// deleteEntryButton_Click can cast SelectedItem without a null check.
			deleteEntryButton.IsEnabled = loanedMediaListBox.SelectedIndex != -1;
		}

		private void deleteEntryButton_Click(object sender, RoutedEventArgs e)
		{
			// The message and caption are looked up by localization key before the Yes/No prompt.
			LocTextExtension messageExtension = new LocTextExtension("MediaBase:Language:MessageBoxPersonBackItem");
			string llMessageBoxPersonBackItem = string.Empty;
			messageExtension.ResolveLocalizedValue(out llMessageBoxPersonBackItem);
			LocTextExtension captionExtension = new LocTextExtension("MediaBase:Language:MessageBoxPersonBackItemCaption");
			string llMessageBoxPersonBackItemCaption = string.Empty;
			captionExtension.ResolveLocalizedValue(out llMessageBoxPersonBackItemCaption);
			MessageBoxResult borrower = MessageBox.Show(llMessageBoxPersonBackItem, llMessageBoxPersonBackItemCaption, MessageBoxButton.YesNo, MessageBoxImage.Question);
			if (borrower == MessageBoxResult.Yes)
			{
				EntryBase entry = (EntryBase)loanedMediaListBox.SelectedItem;
				// Both the Borrower link and the person's Entrys list change, then test redraws
				// the list.
				entry.Borrower = null;
				((DataManager)DataContext).PersonSelected.Entrys.Remove(entry);
				test(null, null);
			}
		}

		private void deletePersonButton_Click(object sender, RoutedEventArgs e)
		{
			LocTextExtension messageExtension = new LocTextExtension("MediaBase:Language:MessageBoxPersonDelete");
			string llMessageBoxPersonDelete = string.Empty;
			messageExtension.ResolveLocalizedValue(out llMessageBoxPersonDelete);
			LocTextExtension captionExtension = new LocTextExtension("MediaBase:Language:MessageBoxPersonDeleteCaption");
			string llMessageBoxPersonDeleteCaption = string.Empty;
			captionExtension.ResolveLocalizedValue(out llMessageBoxPersonDeleteCaption);
			MessageBoxResult answer = MessageBox.Show(llMessageBoxPersonDelete, llMessageBoxPersonDeleteCaption, MessageBoxButton.YesNo, MessageBoxImage.Warning);
			if (answer == MessageBoxResult.Yes)
			{
				// These items mirror PersonSelected.Entrys, as filled by test, so each entry is
				// released before its person is removed.
				foreach (EntryBase entry in loanedMediaListBox.Items)
				{
					entry.Borrower = null;
				}
				((DataManager)DataContext).Persons.Remove(((DataManager)DataContext).PersonSelected);
			}
		}

		private void detailsPersonButton_Click(object sender, RoutedEventArgs e)
		{
			// Nothing is read back from this dialog here.
			PersonDetailView personView = new PersonDetailView(((DataManager)DataContext).PersonSelected);
			personView.ShowDialog();
		}
	}
}
