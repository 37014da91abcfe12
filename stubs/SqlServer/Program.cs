// Stand-in for Microsoft SQL Server (the server that the product reaches through System.Data.SqlClient):
// listens on 127.0.0.1, speaks TDS 7.4 and runs the T-SQL it receives on SQLite, one file per database,
// each database first opened by name made from the schema script(s) in database/ (CREATE DATABASE makes an empty one).
//
//   dotnet stubs/SqlServer/bin/SqlServer.dll [--port 1433] [--data <folder>] [--schema <file.sql or folder>] [--parent <pid>]
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string data = Path.Combine(Environment.CurrentDirectory, "sqlserver-data");
            string schema = null;
            int parent = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                string next = i + 1 < args.Length ? args[i + 1] : null;
                switch (a)
                {
                    case "--port": port = int.Parse(next); i++; break;
                    case "--data": data = next; i++; break;
                    case "--schema": schema = next; i++; break;
                    case "--parent": parent = int.Parse(next); i++; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServer [--port 1433] [--data <folder>] [--schema <file.sql or folder>] [--parent <pid>]");
                        return 2;
                }
            }
            if (schema == null)
            {
                // default: database/ of the checkout this program was built in
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "ZALVERO.slnx")))
                    {
                        schema = Path.Combine(dir.FullName, "database");
                        break;
                    }
                }
            }
            Directory.CreateDirectory(data);
            var server = new Server { DataFolder = Path.GetFullPath(data), SchemaPath = schema };
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.Out.Flush();
            if (parent > 0)
            {
                new Thread(() =>
                {
                    while (true)
                    {
                        Thread.Sleep(1000);
                        bool alive;
                        try { alive = !Process.GetProcessById(parent).HasExited; }
                        catch (ArgumentException) { alive = false; }
                        catch (InvalidOperationException) { alive = false; }
                        if (!alive) Environment.Exit(0);
                    }
                }) { IsBackground = true }.Start();
            }
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var c = new Connection(server, client);
                new Thread(c.Run) { IsBackground = true }.Start();
            }
        }
    }
}
