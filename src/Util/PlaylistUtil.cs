/*
 * PlaylistUtil writes the file names of a song collection into a SMIL-style playlist named
 * temp.wpl in the MediaBase application-data folder. It returns the full path, or null after
 * showing a message box when any error occurs. Each call overwrites the same file.
 */
using System;
using MediaBase.Data;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;

namespace MediaBase.Util
{
    class PlaylistUtil
    {
        public static String CreatePlayList(ObservableCollection<Song> songs)
        {
            String folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MediaBase";
            FileStream fs = null;
            StreamWriter wr = null;
            try
            {
                // File.Create replaces any existing temp.wpl. If the MediaBase folder does not
                // exist, it throws, and the catch block reports the error and returns null.
                fs = File.Create(folder + "\\temp.wpl");
                wr = new StreamWriter(fs);
                wr.WriteLine("<?wpl version=\"1.0\"?>");
                wr.WriteLine("<smil>");
                wr.WriteLine("\t<head>");
                wr.WriteLine("\t\t<meta name=\"Generator\" content=\"Microsoft Windows Media Player -- 10.0.0.4036\"/>");
                wr.WriteLine("\t</head>");
                wr.WriteLine("\t<body>");
                wr.WriteLine("\t\t<seq>");

                foreach (Song song in songs)
                {
                    ProcessFile(song.Filename,wr);
                }

                wr.WriteLine("\t\t</seq>");
                wr.WriteLine("\t</body>");
                wr.WriteLine("</smil>");

                // The path is read before the finally block runs, so the file is already closed
                // when the caller gets it.
                return fs.Name;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Create Playlist: Error");
                return null;
            }
            finally
            {
                // Closing the writer flushes the buffered lines to the stream. Closing fs
                // afterwards has no further effect.
                if (wr != null)
                    wr.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        public static void ProcessFile(string fileName, StreamWriter stream) 
        {
            // Songs with a null or empty file name are skipped, so the playlist may have fewer
            // entries than there are songs.
            if (string.IsNullOrEmpty(fileName))
                return;

            string entry = "\t\t\t<media src=\"";
            // Escape turns characters such as & and " into XML entities, so a name like "A&B.mp3"
            // cannot break the attribute.
            entry += System.Security.SecurityElement.Escape(fileName) + "\"/>";

            stream.WriteLine(entry);
        }
    }
}
