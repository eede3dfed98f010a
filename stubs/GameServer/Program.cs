// Stand-in for the game's server (not rebuilt), as a console program:
//   dotnet run --project stubs/GameServer -- PORT [--release] [--override-server URL] [--bundle FILE.zip]
// listens on 127.0.0.1:PORT until the process is stopped.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port;
            if (args.Length == 0 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: GameServer PORT [--release] [--override-server URL] [--bundle FILE.zip]");
                Environment.Exit(2);
                return;
            }
            StandInServer server = new StandInServer();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--release")
                    server.IsRelease = true;
                else if (args[i] == "--override-server" && i + 1 < args.Length)
                    server.OverrideServer = args[++i];
                else if (args[i] == "--bundle" && i + 1 < args.Length)
                    server.BundleBytes = File.ReadAllBytes(args[++i]);
            }
            server.Start(port);
            Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
