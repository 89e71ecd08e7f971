/*
 * Bindable item for one YouTube feed result. Only Title raises PropertyChanged; Thumbnail and Link
 * are plain properties whose changes are not announced. The constructor wires YoutubePopupCmd to
 * OnYoutubePopup, so a bound control can open Link in the default browser.
 */
using System;

namespace MediaBase.Data.Structure
{
	/// <summary>
	/// Class needed for databinding of YouTube feed entries
	/// </summary>
	public class YouTubeEntry : System.ComponentModel.INotifyPropertyChanged
	{
		private string title;
		/// <summary>
		/// The field target puts NonSerialized on the event's backing field, which keeps subscribed
		/// handlers out of serialized data.
		/// </summary>
		[field: NonSerialized]
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public string Title
		{ 
			get{return this.title;} 
			set 
			{
				this.title = value;
				// Raised on every assignment, even when the new title equals the old one.
				this.NotifyPropertyChanged("Title"); 
			}
		}
		public System.Windows.Media.ImageSource Thumbnail {get;set;}
		public string Link {get;set;}

		public YouTubeEntry()
		{
			// Each instance gets its own command bound to its own Link.
			this.YoutubePopupCmd = new DelegateCommand(new Action<object>(this.OnYoutubePopup));
		}

		/// <summary>
		/// Notifys for changes of Title
		/// </summary>
		/// <param name="info">Title</param>
		private void NotifyPropertyChanged(string info)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		#region Events

		public System.Windows.Input.ICommand YoutubePopupCmd {get;set;}

		public void OnYoutubePopup(object commandParameter)
		{			
			Uri link;
			// Link is trimmed first, and only absolute http or https URLs are started; null,
			// relative or other-scheme links do nothing, and the command parameter is ignored.
			if (Uri.TryCreate(this.Link == null ? null : this.Link.Trim(), UriKind.Absolute, out link)
				&& (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
			{
				System.Diagnostics.Process.Start(link.AbsoluteUri);
			}
		}

		#endregion
	}
}
