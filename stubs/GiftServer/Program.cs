// Stand-in for the game's server: runs GiftServer.Server on http://127.0.0.1:PORT and prints each
// request. Usage: GiftServer [--port N] [--config remote_config.json]. Runs until killed (Ctrl-C) or
// until a "quit" line on standard input.
using System;
using System.Threading;

namespace GiftServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8010;
            string config = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--config")
                {
                    config = args[i + 1];
                }
            }

            Server server = new Server(port, config);
            server.RequestHandled += record => Console.WriteLine(record);
            server.Start();
            Console.WriteLine("GiftServer on " + server.Url + " (config " + server.ConfigPath + ")");
            Console.WriteLine("FireHose routes: " + Server.BehaviorRoute + " " + Server.AdEventRoute);

            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                quit.Set();
            };
            // A background job's stdin is often /dev/null, so the end of stdin does not stop the server.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "quit")
                    {
                        quit.Set();
                    }
                }
            }) { IsBackground = true }.Start();

            quit.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
