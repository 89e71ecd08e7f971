/*
 * Asks an update server over TCP port 3688 whether a newer version exists and whether this
 * installation may update, then shows the answer in the window. checkUpdate runs a fixed line
 * exchange: read "READY", send "MDB_Version", read "READY", send key and version, then read a
 * status line and a download link. It writes to the window's controls, so it must run on the
 * window's thread, and before the OK button is used so downloadlink is set.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using MediaBase.Manager.Authentication;

namespace MediaBase.Views.Update
{
    /// <summary>
    /// Window for updating the MEdiaBase TCP Protocol
    /// </summary>
    public partial class UpdateView : Window
    {
        /// <summary>
        /// Filled from the server's reply by checkUpdate.
        /// </summary>
        private bool needUpdate;
        private bool updateAllowed;
        /// <summary>
        /// Second line of the server's reply; stays null if checkUpdate never got that far, in
        /// which case OK just closes the window.
        /// </summary>
        private string downloadlink;
        public UpdateView()
        {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            Uri link;
            // Only an absolute http or https link is started; anything else simply closes the
            // window.
            if (IsWebLink(downloadlink, out link))
            {
                System.Diagnostics.Process.Start(link.AbsoluteUri);
            }
            this.Close();
        }

        private static bool IsWebLink(string value, out Uri link)
        {
            // The value is trimmed first; a null value passes null to TryCreate, which returns
            // false.
            return Uri.TryCreate(value == null ? null : value.Trim(), UriKind.Absolute, out link)
                && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Checks for new version
        /// </summary>
        /// <returns></returns>
        public bool checkUpdate()
        {
            TcpClient tcpclient = null;
            try
            {
                //connect to server
                tcpclient = new TcpClient(MediaBase.Properties.Settings.Default.UpdateServer, 3688);

                // Five-second timeouts make a stalled server end in an exception instead of
                // hanging the window.
                tcpclient.ReceiveTimeout = 5000;
                tcpclient.SendTimeout = 5000;

                NetworkStream stream = tcpclient.GetStream();
                stream.ReadTimeout = 5000;
                stream.WriteTimeout = 5000;

                StreamReader sr = new StreamReader(stream);
                StreamWriter sw = new StreamWriter(stream);

                //required for synchronization
                string data_received = sr.ReadLine();
                // Any other first line, including null when the server closes the connection,
                // returns false without showing a failure message.
                if (data_received != "READY")
                {
                    return false;
                }

                //request version
                string data_to_send = "MDB_Version";
                sw.WriteLine(data_to_send);
                sw.Flush();

                //get acknowledge
                data_received = sr.ReadLine();
                if (data_received != "READY")
                {
                    return false;
                }

                //encrypt registration key
                string key = string.Empty;
                // With no registration key an empty key is sent, so the line starts with the tab.
                if (Preferences.registrationKey != null && Preferences.registrationKey != string.Empty)
                {
                    key = Crypting.encryptKey(Preferences.registrationKey);
                }
                //get application version
                string currentversion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The local version is shown before the server answers, so it appears even if the
                // check then fails.
                this.ClientTextBox.Text = currentversion;

                //send key and version
                data_to_send = key + "\t" + currentversion;
                sw.WriteLine(data_to_send);
                sw.Flush();


                // The status line is expected as "code<TAB>serverVersion"; if the server closed
                // early it is null, Split throws, and the outer catch shows the failure.
                data_received = sr.ReadLine();
                downloadlink = sr.ReadLine();
                string[] splitted = data_received.Split('\t');

                // A reply without a tab makes splitted[1] throw, and a non-numeric version part
                // makes int.Parse throw; both show the failure message.
                try
                {
                    this.ServerTextBox.Text = splitted[1];


                    needUpdate = IsVersionNumberLower(currentversion, splitted[1]);
                    // False is returned both for "already current" and for every failure, so
                    // callers cannot tell these apart from the result alone.
                    if (!needUpdate)
                    {
                        this.UpdateAllowedTextBox.Text = LocalizeName("UpdateNotNeed");
                        this.UpdateSearch.Text = "";
                        return false;
                    }


                    // "-1" disables OK, while "0" and "1" both enable it. Any other code matches
                    // no branch, leaving the status fields and OK button unchanged, yet the method
                    // still returns true.
                    if (splitted[0] == "-1")
                    {
                        updateAllowed = false;
                        this.UpdateAllowedTextBox.Text = LocalizeName("UpdateNewVersionUpdateNotAllowed");
                        this.UpdateIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                        this.Reason.Text = LocalizeName("UpdateNewVersionReason");
                        this.UpdateReason.Text = LocalizeName("UpdateNewVersionPiracy");
                        this.buttonOk.IsEnabled = false;
                    }
                    if (splitted[0] == "0")
                    {
                        updateAllowed = true;
                        this.UpdateIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerok.png");
                        this.UpdateSearch.Text = "";
                        this.UpdateAllowedTextBox.Text = LocalizeName("UpdateNewVersionUpdateAllowed");
                        this.buttonOk.IsEnabled = true;
                    }
                    if (splitted[0] == "1")
                    {
                        updateAllowed = true;
                        this.UpdateAllowedTextBox.Text = LocalizeName("UpdateNewVersionUpdateAllowed");
                        this.UpdateIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerok.png");
                        this.UpdateSearch.Text = "";
                        this.buttonOk.IsEnabled = true;
                    }

                }
                catch
                {
                    this.UpdateSearch.Text = LocalizeName("UpdateNewVersionFailed");
                    this.UpdateIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                    return false;
                }
            }
            catch
            {
                this.UpdateSearch.Text = LocalizeName("UpdateNewVersionFailed");
                this.UpdateIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                return false;
            }
            finally
            {
                if (tcpclient != null)
                {
                    tcpclient.Close();
                }
            }

            // Reached only when the server reports a newer version and its reply parsed.
            return true;
        }


        /// <summary>
        /// Checks if there is a new version online
        /// </summary>
        /// <param name="versionToCompare"></param>
        /// <param name="versionToCompareWith"></param>
        /// <returns></returns>
        public static bool IsVersionNumberLower(string versionToCompare, string versionToCompareWith)
        {
            //get all versionnumbers
            string[] seperator = { "." };
            // Empty parts are removed, so "1..2" reads as [1, 2]; each part is then reparsed, so
            // "01" becomes "1", and a non-numeric part throws FormatException.
            var digitArray1 = versionToCompare.Split(seperator, StringSplitOptions.RemoveEmptyEntries).ToList();
            var digitArray2 = versionToCompareWith.Split(seperator, StringSplitOptions.RemoveEmptyEntries).ToList();

            for (int i = 0; i < digitArray1.Count; i++)
            {
                digitArray1[i] = int.Parse(digitArray1[i]).ToString();
            }
            for (int i = 0; i < digitArray2.Count; i++)
            {
                digitArray2[i] = int.Parse(digitArray2[i]).ToString();
            }

            //fill up missing version parts
            for (int i = digitArray1.Count; i < digitArray2.Count; i++)
            {
                digitArray1.Add("0");
            }
            for (int i = digitArray2.Count; i < digitArray1.Count; i++)
            {
                digitArray2.Add("0");
            }

            // Parts are compared left to right and the first difference decides; equal versions
            // return false.
            for (int i = 0; i < digitArray1.Count; i++)
            {
                int number2 = int.Parse(digitArray2[i]);
                int number1 = int.Parse(digitArray1[i]);

                if (number2 > number1)
                {
                    return true;
                }
                else if (number2 < number1)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves "MediaBase:Language:" plus the name; if the lookup throws, the key name itself
        /// is shown as the text.
        /// </summary>
        private string LocalizeName(string name)
        {
            try
            {
                var temp = new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:" + name);
                temp.ResolveLocalizedValue(out name);
            }
            catch
            {
                //do nothing
            }
            return name;
        }

        /// <summary>
        /// Loads an embedded resource by its manifest name; a wrong name gives a null stream, which
        /// the BitmapImage cannot load.
        /// </summary>
        public ImageSource GetLogo(string file)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream stream = asm.GetManifestResourceStream(file);

            var img = new BitmapImage();

            img.BeginInit();
            img.StreamSource = stream;
            img.EndInit();

            return img;
        }
    }
}
