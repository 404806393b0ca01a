// Stand-in for the fair's sync server and profile server: starts Server on 127.0.0.1.
using System;
using System.Threading;

namespace Stubs.SyncServer
{
    public static class Program
    {
        /// <summary>
        /// Usage: SyncServer PORT DATAFOLDER. Runs until the process is ended.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: SyncServer PORT DATAFOLDER");
                return 2;
            }

            using (var server = new Server(port, args[1]))
            {
                server.Start();
                Console.WriteLine("Sync and profile server on http://127.0.0.1:{0}/ serving {1}", port, args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
