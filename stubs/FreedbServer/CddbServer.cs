// Stand-in for a freedb server: answers CDDB's "cddb query" and "cddb read" over HTTP
// (/~cddb/cddb.cgi?cmd=...) from the discs in discs.xml, matched by disc id and track offsets.
// Start: FreedbServer.exe [port] [catalogue]; the program's setting FreedbUrl then is
// http://127.0.0.1:PORT/~cddb/cddb.cgi
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace FreedbServer
{
    public class CddbServer
    {
        private readonly XElement discs;
        private readonly HttpListener listener = new HttpListener();

        public CddbServer(string cataloguePath, int port)
        {
            discs = XElement.Load(cataloguePath);
            Url = "http://127.0.0.1:" + port + "/~cddb/cddb.cgi";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public string Url { get; private set; }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8880;
            CddbServer server = new CddbServer(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "discs.xml"), port);
            server.Start();
            Console.WriteLine("freedb stand-in at " + server.Url + ". Stop it with Ctrl+C.");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                // This stub ignores the hello and proto parameters and always answers in UTF-8. A
                // freedb server reads proto and sends UTF-8 only from protocol level 6.
                string command = HttpUtility.ParseQueryString(context.Request.Url.Query)["cmd"] ?? string.Empty;
                byte[] body = Encoding.UTF8.GetBytes(Answer(command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Answer(string[] command)
        {
            // Only "cddb query" and "cddb read" are answered here. Other CDDB commands, such as
            // motd, sites, stat or lscat, get 500, whereas a freedb server answers them.
            if (command.Length >= 4 && command[0] == "cddb" && command[1] == "query")
                return Query(command);
            if (command.Length == 4 && command[0] == "cddb" && command[1] == "read")
                return Read(command[2], command[3]);
            return "500 Command syntax error\n";
        }

        /// <summary>
        /// cddb query discid ntrks off1 ... offn nsecs: the discs of that id whose offsets are the
        /// same are exact matches; those of that id alone are inexact ones.
        /// </summary>
        private string Query(string[] command)
        {
            string id = command[2].ToLowerInvariant();
            string offsets = string.Join(" ", command.Skip(4).Take(command.Length - 5));
            var byId = discs.Elements("disc").Where(d => (string)d.Attribute("discid") == id).ToList();
            var exact = byId.Where(d => (string)d.Attribute("offsets") == offsets).ToList();
            var found = exact.Count > 0 ? exact : byId;
            if (found.Count == 0)
                return "202 No match found\n";
            if (exact.Count == 1)
                return "200 " + Line(exact[0]) + "\n";
            return (exact.Count > 0 ? "210 Found exact matches" : "211 Found inexact matches") + ", list follows (until terminating `.')\n"
                + string.Concat(found.Select(d => Line(d) + "\n")) + ".\n";
        }

        private static string Line(XElement disc)
        {
            return (string)disc.Attribute("category") + " " + (string)disc.Attribute("discid") + " "
                + (string)disc.Attribute("artist") + " / " + (string)disc.Attribute("title");
        }

        /// <summary>cddb read category discid: the disc's entry in xmcd form.</summary>
        private string Read(string category, string id)
        {
            XElement disc = discs.Elements("disc").FirstOrDefault(d => (string)d.Attribute("category") == category && (string)d.Attribute("discid") == id);
            if (disc == null)
                return "401 " + category + " " + id + " No such CD entry in database.\n";
            StringBuilder entry = new StringBuilder("210 " + category + " " + id + " CD database entry follows (until terminating `.')\n");
            entry.Append("# xmcd\n#\n# Track frame offsets:\n");
            foreach (string offset in ((string)disc.Attribute("offsets")).Split(' '))
                entry.Append("#\t" + offset + "\n");
            entry.Append("#\n# Disc length: " + (int)disc.Attribute("leadout") / 75 + " seconds\n#\n");
            entry.Append("DISCID=" + id + "\n");
            entry.Append("DTITLE=" + (string)disc.Attribute("artist") + " / " + (string)disc.Attribute("title") + "\n");
            entry.Append("DYEAR=" + (string)disc.Attribute("year") + "\n");
            entry.Append("DGENRE=" + (string)disc.Attribute("genre") + "\n");
            int i = 0;
            foreach (XElement track in disc.Elements("track"))
                entry.Append("TTITLE" + i++ + "=" + track.Value + "\n");
            entry.Append("EXTD=\n");
            for (int t = 0; t < i; t++)
                entry.Append("EXTT" + t + "=\n");
            entry.Append("PLAYORDER=\n.\n");
            return entry.ToString();
        }
    }
}
