/*
 * Gives entry-editing dialogs shared event handlers, while derived windows supply the controls and
 * the edited element through the virtual properties and GetElement. OK closes with a true dialog
 * result, and cancel clears Entry and closes. Image loading and clearing go to the MaskViewModel
 * set as DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MediaBase.Data;
using MediaBase.ViewModels;
using Microsoft.Win32;

namespace MediaBase.Views.Mask
{
    public class AbstractMaskWindow : Window
    {
		protected void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			// Callers can spot a cancel by the null Entry, and ShowDialog returns false because
			// DialogResult is never set.
			Entry = null;
			Close();
		}

		protected void okButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		protected void CoverImage_Click(object sender, RoutedEventArgs e)
		{
			CoverImage.ContextMenu.IsOpen = true;
		}

		protected void LoadImage_Click(object sender, RoutedEventArgs e)
		{
			((MaskViewModel)DataContext).OpenImage();
		}

		protected void ClearImage_Click(object sender, RoutedEventArgs e)
		{
			((MaskViewModel)DataContext).ClearImage();
		}

		protected void Rating_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Maps the click position to 0–100: a click at x 45 on a 150-wide bar gives 30.
			RatingBar.Value = Math.Round((e.GetPosition(RatingBar).X/RatingBar.Width)*100, 0);
		}
		
        protected void OpenFile(object sender, RoutedEventArgs e)
		{
			var dlg = new OpenFileDialog();
			var filetypes = string.Empty;
			// If the stripped list reads "avi;mkv", the filter becomes "All allowed
			// files|*.avi;*.mkv".
			filetypes = Preferences.fileTypes.Replace(".*", "");
			var types = filetypes.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			dlg.Filter = "All allowed files|";
			foreach (var type in types)
			{
				dlg.Filter += string.Format("*.{0};", type);
			}
			dlg.Filter = dlg.Filter.TrimEnd(';');

			if (dlg.ShowDialog() == true)
			{
				GetElement().Filename = dlg.FileName;
			}
		}

		/// <summary>
		/// Derived windows must override this, because OpenFile writes Filename on the returned
		/// element.
		/// </summary>
		protected virtual EntryBase GetElement()
		{
			return null;
		}

		public virtual ComboBox BorrowerComboBox { get; set; }

		public virtual ProgressBar RatingBar { get; set; }

		public virtual Image CoverImage { get; set; }

		public virtual EntryBase Entry { get; set; }

		protected void borrowerClear_Click(object sender, RoutedEventArgs e)
		{
			BorrowerComboBox.SelectedIndex = -1;
		}
	}
}
