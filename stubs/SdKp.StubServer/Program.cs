// Stand-in for the store client's server: the store service, its live channel (ASP.NET SignalR 2
// over server-sent events and long polling), payment QR codes, OCR and the cloud title search.
// It is written from the client's calls alone and keeps stores, clerks, column settings and
// recharge orders in stubdata.json beside itself, so a restart reaches the same stores.
// Usage: SdKp.StubServer.exe [port] [update version]
using System;
using System.IO;
using System.Threading;

namespace SdKp.StubServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            string version = args.Length > 1 ? args[1] : "1.0.0";
            var server = new StubServer(port, version, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "stubdata.json"));
            server.Start();
            Console.WriteLine($"stand-in server on {server.BaseUrl}, update version {version}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
