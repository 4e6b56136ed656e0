// Starts the stand-in for the search service, its image service and the link shortener (Server)
// on the port given, 8080 by default, until the process is ended.
using System;
using System.Threading;

namespace MetaServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            var server = new Server(port, AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            Console.WriteLine("MetaServer stand-in on port " + port + "; point the program's HTTP proxy at it.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
