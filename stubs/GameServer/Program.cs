// Stand-in for the game server and the server-status file server: the console start of GameServer.
using System;
using System.Threading;

namespace Dalnolio.Daldedor.Server
{
    public static class Program
    {
        /// <summary>
        /// dotnet run --project stubs/GameServer [-- PORT]: game packets on 127.0.0.1:PORT (default
        /// 20001), the status list on 127.0.0.1:PORT+1. Runs until Ctrl+C or a termination signal.
        /// </summary>
        public static int Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : GameServer.DefaultPort;
            var server = new GameServer(port);
            server.Start();
            Console.WriteLine("Game server on 127.0.0.1:{0}, status list on {1}", port, server.StatusUri);

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
