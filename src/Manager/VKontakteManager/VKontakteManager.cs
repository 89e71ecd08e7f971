using MediaBase.Data;
using MediaBase.Manager.Facebook;
using MediaBase.Views.VKontakte;

namespace MediaBase.Manager.VKontakteManager
{
    /// <summary>
    /// Uploads the chosen kinds of the collection to the social server for the VKontakte profile,
    /// and deletes them there, over the protocol FacebookManager speaks, behind the same
    /// registration check.
    /// </summary>
    class VKontakteManager
    {
        public bool UploadData(bool showFriends, DataManager data, bool[] selections, VKontakteView view)
        {
            return new FacebookManager().Upload("MDB_VKConnect", Preferences.vkontakteID, "VKontakte", showFriends, data, selections, view.UpdateProgressbar);
        }

        /// <summary>deleteFriends asks the server to remove the friends' view of the list too.</summary>
        public void DeleteData(Preferences p, bool deleteFriends)
        {
            new FacebookManager().Delete(p, "MDB_VKConnect_Delete", "VKontakte", p.VKontakteID + "\t" + deleteFriends + "\t1.0");
        }
    }
}
