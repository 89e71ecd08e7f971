/*
 * Runs a line-based text protocol over TCP to the connect server from settings on port 3688, to
 * publish or delete a user's media lists. Upload and Delete first turn away unregistered users
 * with an error box. After that they alternate between sending a line and waiting for the server's
 * READY reply, and any other reply or any exception ends the session. Upload sends a header, the
 * registration key with profile data, the selected categories and one block per category, then
 * expects SUCCESS. ParseFBXml pulls one value out of flat quoted key-value text.
 */
using System;
using System.Net.NetworkInformation;
using System.IO;
using System.Web;
using System.Reflection;
using System.Net.Sockets;
using System.Windows;
using MediaBase.Data;
using MediaBase.Util;
using MediaBase.Views.Facebook;

namespace MediaBase.Manager.Facebook
{
    class FacebookManager
    {
        /// <summary>
        /// Strips braces, splits on commas and colons, and returns the token after the first one
        /// equal to key, with quotes removed. {"id":"42","name":"x"} splits into id, 42, name and
        /// x, so the key name returns x. A value holding a comma or colon comes back cut at that
        /// character, and an absent key gives an empty string.
        /// </summary>
        public string ParseFBXml(string userData, string key)
        {
            userData = userData.Replace("{", string.Empty);
            userData = userData.Replace("}", string.Empty);
            char[] cArray = { ',', ':' };
            string[] data = userData.Split(cArray);
            // Stopping one short of the end keeps data[i + 1] in range, so a key in the last token
            // is not matched.
            for (int i = 0; i < data.Length - 1; i++)
            {
                data[i] = data[i].Replace("\"", string.Empty);

                if (data[i] == key)
                {
                    return data[i + 1].Replace("\"", string.Empty); ;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Forwards to Upload with this service's header, the stored profile id, and the view's
        /// progress bar update as the callback.
        /// </summary>
        public bool UploadData(bool showFriends, DataManager data, bool[] selections, FacebookView view)
        {
            return Upload("MDB_FBConnect", Preferences.facebookID, "FacebookConnect", showFriends, data, selections, view.UpdateProgressbar);
        }

        /// <summary>
        /// The upload under the given protocol header, profile id and caption key, shared with
        /// VKontakteManager; progress is told the items sent and their total.
        /// </summary>
        internal bool Upload(string header, string profileId, string captionKey, bool showFriends, DataManager data, bool[] selections, Action<int, int> progress)
        {
            // Registration needs both the flag and a non-blank key. Otherwise the user sees the
            // trial restriction message and nothing is sent.
            if (!(Preferences.isRegistered) || Preferences.registrationKey == null || Preferences.registrationKey.Trim() == string.Empty)
            {
                   
                string msg = LangUtil.LocalizeName("ErrorTrialRestriction");
                string caption = LangUtil.LocalizeName(captionKey);
                MessageBoxResult result = MessageBox.Show(msg, caption,
                      MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
            TcpClient client = null;
            try
            {
                // The server name comes from application settings, and the port is fixed.
                client = new TcpClient(MediaBase.Properties.Settings.Default.ConnectServer, 3688); //connect to server
                NetworkStream stream = client.GetStream();
                // Reader and writer share one network stream. Each WriteLine is followed by Flush
                // so the server gets the line before this side blocks on ReadLine.
                StreamReader reader = new StreamReader(stream);
                StreamWriter writer = new StreamWriter(stream);

                //Ready check
                string msg_In_Line = reader.ReadLine();
                // A line other than READY, or null when the server closes the stream, ends the
                // upload with false.
                if (msg_In_Line != "READY")
                {
                    return false;
                }

                //Send Transmission - Header
                writer.WriteLine(header);
                writer.Flush();

                //Ready Check
                msg_In_Line = reader.ReadLine();
                if (msg_In_Line != "READY")
                {
                    return false;
                }
               
                //Send Transmission - Data
                string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // Tab-separated fields: registration key, profile id, the showFriends flag as True
                // or False, and this assembly's version.
                string connectionData = Preferences.registrationKey + "\t" + profileId + "\t" + showFriends.ToString() + "\t" + version;

                writer.WriteLine(connectionData);
                writer.Flush();

                //Ready Check
                msg_In_Line = reader.ReadLine();
                if (msg_In_Line != "READY")
                {
                    
                    return false;
                }

                //Send Selected Mediatypes
                string selectionString=string.Empty;
                // Counts only categories that are selected and non-empty, the same test the
                // sending blocks use, so progress ends with sent equal to total_entry. selections
                // needs at least five entries, in the order movies, books, music, games and
                // software.
                int total_entry = 0;
                if (selections[0] == true &&  data.Movies.Count > 0)
                {
                    // Each part is a code, a colon, the localized label and a tab, so the line
                    // ends with a tab. The order of the parts matches the order of the data blocks
                    // below.
                    selectionString += "MOVIES:" +LangUtil.LocalizeName("Movies")+ "\t";
                    total_entry += data.Movies.Count;
                }
                if(selections[1] == true && data.Books.Count>0)
                {
                    selectionString += "BOOKS:"+LangUtil.LocalizeName("Books")+"\t";
                    total_entry += data.Books.Count;
                }
                if(selections[2] == true && data.Musics.Count>0)
                {
                    selectionString += "MUSICS:" + LangUtil.LocalizeName("Music") + "\t";
                    total_entry += data.Musics.Count;
                }
                if (selections[3] == true && data.Games.Count > 0)
                {
                    selectionString += "GAMES:" + LangUtil.LocalizeName("Games") + "\t";
                    total_entry += data.Games.Count;
                }
                if (selections[4] == true && data.Softwares.Count > 0)
                {
                    selectionString += "SOFTWARES:" + LangUtil.LocalizeName("Software") + "\t";
                    total_entry += data.Softwares.Count;
                }
                // If no category qualifies, an empty line is sent, and after its READY only EOT
                // follows.
                writer.WriteLine(selectionString);
                writer.Flush();

                //Ready Check
                msg_In_Line = reader.ReadLine();
                if (msg_In_Line != "READY")
                {
                    return false;
                }

                int sent = 0;
                //Send Data
                string data_In_Line;
                // Each block is a tab-separated column header, a READY, one entry per item, then
                // EOF and another READY.
                if (selections[0] == true && data.Movies.Count > 0)
                {
                    data_In_Line = "Title\tGenre\tFormat\tRating";
                    writer.WriteLine(data_In_Line);
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                   
                    foreach (Movie item in data.Movies)
                    {
                        // Rating goes out through double's ToString in the current culture, so the
                        // decimal mark depends on the machine's settings.
                        string movie = item.Title + "\t" + item.Genre + "\t" + item.Format + "\t" + item.Rating;
                        writer.WriteLine(movie);
                        writer.Flush();

                        // Movies and games send a second line per item, holding the trailer or an
                        // empty line. The server therefore reads two lines per item for these
                        // kinds, but one for books, music and software.
                        if (item.Trailer != null)
                        {
                            writer.WriteLine(item.Trailer);
                        }
                        else
                        {
                            writer.WriteLine(string.Empty);
                        }
                        writer.Flush();
                        sent++;
                        // The callback runs on this thread after every item, for example with 3
                        // and 10 when the third of ten entries is sent.
                        progress(sent,total_entry);
                    }
                    //End of data Signal
                    writer.WriteLine("EOF");
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                }                
                if (selections[1] == true && data.Books.Count > 0)
                {
                    data_In_Line = "Title\tGenre\tAutor\tRating";
                    writer.WriteLine(data_In_Line);
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                   
                    foreach (Book item in data.Books)
                    {
                        string book = item.Title + "\t" + item.Genre + "\t" + item.Author + "\t" + item.Rating;
                        writer.WriteLine(book);
                        writer.Flush();
                        sent++;
                        progress(sent,total_entry);
                    }
                    writer.WriteLine("EOF");
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                }                
                if (selections[2] == true && data.Musics.Count > 0)
                {
                    data_In_Line = "Title\tGenre\tArtist\tRating";
                    writer.WriteLine(data_In_Line);
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                  
                    foreach (Music item in data.Musics)
                    {
                        string music = item.Title + "\t" + item.Genre + "\t" + item.Artist + "\t" + item.Rating;
                        writer.WriteLine(music);
                        writer.Flush();
                        sent++;
                        progress(sent,total_entry);
                    }
                    writer.WriteLine("EOF");
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                }               
                if (selections[3] == true && data.Games.Count > 0)
                {
                    data_In_Line = "Title\tGenre\tFormat\tRating";
                    writer.WriteLine(data_In_Line);
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                  
                    foreach (Game item in data.Games)
                    {
                        string game = item.Title + "\t" + item.Genre + "\t" + item.Format + "\t" + item.Rating;
                        writer.WriteLine(game);
                        writer.Flush();

                        if (item.Trailer != null)
                        {
                            writer.WriteLine(item.Trailer);
                        }
                        else
                        {
                            writer.WriteLine(string.Empty);
                        }
                        writer.Flush();
                        sent++;
                        progress(sent,total_entry);
                    }
                    writer.WriteLine("EOF");
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                }
                
                if (selections[4] == true && data.Softwares.Count > 0)
                {
                    data_In_Line = "Title\tGenre\tDeveloper\tRating";
                    writer.WriteLine(data_In_Line);
                    writer.Flush();
                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                 
                    foreach (Software item in data.Softwares)
                    {
                        string software = item.Title + "\t" + item.Genre + "\t" + item.Developer + "\t" + item.Rating;
                        writer.WriteLine(software);
                        writer.Flush();
                        sent++;
                        progress(sent,total_entry);
                    }
                    writer.WriteLine("EOF");
                    writer.Flush();

                    //Ready Check
                    msg_In_Line = reader.ReadLine();
                    if (msg_In_Line != "READY")
                    {
                        return false;
                    }
                }
                //End transmission
                writer.WriteLine("EOT");
                writer.Flush();
                msg_In_Line = reader.ReadLine();
                if (msg_In_Line != "SUCCESS")
                {
                    return false;
                }

                //Close connections
                writer.Close();
                stream.Close();

                return true;
            }
            catch
            {
                // Any exception, such as a refused connection or a dropped stream, turns into
                // false with no message.
                return false;
            }
            finally
            {
                // Runs on every exit, including the early false returns and exceptions, so the
                // socket is released in each case.
                if (client != null)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// Sends the profile id followed by a fixed protocol version field of 1.0.
        /// </summary>
        public void DeleteData(Preferences p)
        {
            Delete(p, "MDB_FBConnect_Delete", "FacebookConnect", p.FacebookID + "\t1.0");
        }

        /// <summary>The deletion under the given header and caption key, sending key and data.</summary>
        internal void Delete(Preferences p, string header, string captionKey, string data)
        {
            // Uses the instance properties of p, where Upload reads static Preferences members.
            if (!(p.IsRegistered) || p.RegistrationKey == null || p.RegistrationKey.Trim() == string.Empty)
            {
                string msg = LangUtil.LocalizeName("ErrorTrialRestriction");
                string caption = LangUtil.LocalizeName(captionKey);
                MessageBoxResult result = MessageBox.Show(msg, caption,
                              MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }
            TcpClient client = null;
            try
            {
                client = new TcpClient(MediaBase.Properties.Settings.Default.ConnectServer, 3688); //connect to server
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream);
                StreamWriter writer = new StreamWriter(stream);

                //Ready check
                string msg_In_Line = reader.ReadLine();
                if (msg_In_Line != "READY")
                {
                    return;
                }

                //Send Transmission - Header
                writer.WriteLine(header);
                writer.Flush();

                //Ready Check
                msg_In_Line = reader.ReadLine();
                if (msg_In_Line != "READY")
                {
                    return;
                }

                //Send Transmission - Data
                string connectionData = p.RegistrationKey + "\t" + data;

                // The line is the registration key, a tab, then the caller's data, so DeleteData
                // sends key, tab, profile id, tab, 1.0.
                writer.WriteLine(connectionData);
                writer.Flush();

                //Ready Check
                msg_In_Line = reader.ReadLine();
                // The session ends after this reply, without EOT or SUCCESS. Whether READY arrives
                // or not, the method returns with no result and shows nothing.
                if (msg_In_Line != "READY")
                {
                    return;
                }
            }
            catch 
            {
            }
            finally
            {
                if (client != null)
                {
                    client.Close();
                }
            }
        }
    }
}
