// Command line of the middleware web API stand-in: `mono MiddlewareApiStandIn.exe [--port N]`.
namespace MiddlewareApiStandIn
{
    using System;
    using System.Threading;

    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = 8091;
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
            }

            using (var server = new MiddlewareStandIn(port))
            {
                server.Start();
                Console.WriteLine("Listening on " + server.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
