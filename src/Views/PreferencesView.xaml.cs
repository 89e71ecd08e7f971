using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager;

namespace MediaBase.Views
{
    /// <summary>
    /// Edits the Preferences instance that is its DataContext: language, skin, update check,
    /// overwriting on web search, favourite sources, CD drive, social IDs, columns and covers of
    /// the views, and what the file scan takes. OK keeps the changes and applies the skin;
    /// any other close puts every setting back as it was when the window opened.
    /// </summary>
    public partial class PreferencesView : Window
    {
        private Dictionary<FieldInfo, object> saved;

        public PreferencesView(MainView owner)
        {
            Owner = owner;
            InitializeComponent();
            generalTab.Header = Extensions.LocalizeName("PreferencesViewTabGeneral");
            sourcesTab.Header = Extensions.LocalizeName("PreferencesViewWebsources");
            viewTab.Header = Extensions.LocalizeName("PreferencesViewView");
            scanTab.Header = Extensions.LocalizeName("PreferencesViewTabFileScan");
            languageLabel.Content = Extensions.LocalizeName("PreferencesViewLanguage");
            overwriteCheckBox.Content = Extensions.LocalizeName("PreferencesViewOverwrite");
            tagGroup.Header = Extensions.LocalizeName("PreferencesViewTagData");
            tagFilename.Content = Extensions.LocalizeName("PreferencesViewTagDataFilename");
            tagFullPath.Content = Extensions.LocalizeName("PreferencesViewTagDataFile");
            tagSkip.Content = Extensions.LocalizeName("PreferencesViewTagDataSkip");
            // The language items are shared with the preferences; this box lets them go again.
            Closed += (sender, e) => languageComboBox.ItemsSource = null;
        }

        /// <summary>Remembers the settings, the static fields the program reads and saves, for Cancel.</summary>
        public void Initialize()
        {
            saved = typeof(Preferences).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => !f.IsInitOnly && !f.IsLiteral)
                .ToDictionary(f => f, f => f.GetValue(null));
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Preferences.uiSkinSelected) && Preferences.uiSkinSelected != SkinManager.selectedSkin)
                SkinManager.ChangeSkin(Preferences.uiSkinSelected);
            DialogResult = true;
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>Every close but OK, Cancel and the title bar's X alike, puts the settings back.</summary>
        protected override void OnClosed(System.EventArgs e)
        {
            if (DialogResult != true && saved != null)
                foreach (KeyValuePair<FieldInfo, object> setting in saved)
                    setting.Key.SetValue(null, setting.Value);
            base.OnClosed(e);
        }
    }
}
