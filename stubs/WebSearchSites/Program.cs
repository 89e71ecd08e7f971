// Stand-in for the web sources the program's look-ups ask (Amazon's product API, Google Books,
// OFDB, OGDB, Ozon, Softonic and the YouTube feed). Start: WebSearchSites.exe [port] [catalogue]
using System;
using System.IO;

namespace WebSearchSites
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string catalogue = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml");
            SiteServer server = new SiteServer(catalogue, port);
            server.Start();
            Console.WriteLine("Web sources stand-in listening on " + server.Url);
            Console.WriteLine("Stop it with Ctrl+C.");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
