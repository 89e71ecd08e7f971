// Stand-in for the program's own licence and update servers (TCP port 3688), speaking the line
// protocol of AuthManager.authenticate and UpdateView.checkUpdate, with Crypting on the wire.
// The licence side knows no key and refuses every registration. The update side answers with
// the newest version and download address it is started with.
// Start: MediaBaseServers.exe [newestVersion] [downloadAddress] [address]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MediaBase.Manager.Authentication;

namespace MediaBaseServers
{
    public class LicenceUpdateServer
    {
        public const int Port = 3688;

        private readonly TcpListener listener;
        private readonly string newestVersion;
        private readonly string downloadAddress;

        public LicenceUpdateServer(IPAddress address, string newestVersion, string downloadAddress)
        {
            listener = new TcpListener(address, Port);
            this.newestVersion = newestVersion;
            this.downloadAddress = downloadAddress;
        }

        public static void Main(string[] args)
        {
            LicenceUpdateServer server = new LicenceUpdateServer(
                IPAddress.Parse(args.Length > 2 ? args[2] : "127.0.0.1"),
                args.Length > 0 ? args[0] : "1.0.0.0",
                args.Length > 1 ? args[1] : "http://127.0.0.1/MediaBase-setup.exe");
            server.Start();
            Console.WriteLine("Licence and update stand-in listening on port " + Port + ". Stop it with Ctrl+C.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Answer(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private void Answer(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            StreamWriter writer = new StreamWriter(stream) { AutoFlush = true };
            writer.WriteLine("READY");
            string request = reader.ReadLine();
            if (request != "MDB_Register" && request != "MDB_Version")
                return;
            writer.WriteLine("READY");
            string[] data = (reader.ReadLine() ?? string.Empty).Split('\t');
            if (request == "MDB_Register")
            {
                // name \t encrypted key: no key is known here, so every key is refused.
                writer.WriteLine(Crypting.encryptKey("UNKNOWN"));
                return;
            }
            // encrypted key (empty when unregistered) \t client version: -1 where a key is sent,
            // since no key is known here, 0 for an unregistered client; then the newest version
            // and the download address.
            writer.WriteLine((data[0].Length > 0 ? "-1" : "0") + "\t" + newestVersion);
            writer.WriteLine(downloadAddress);
        }
    }
}
