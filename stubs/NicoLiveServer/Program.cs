// Stand-in for the Niconico Live servers (API and message servers), used only for local runs and tests.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace NicoLiveServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono NicoLiveServer.exe <data.xml> [httpPort]");
                return 2;
            }
            int httpPort = args.Length > 1 ? int.Parse(args[1]) : 8960;
            var server = new Server(args[0], httpPort);
            server.Start();
            Console.WriteLine("NicoLiveServer: http://127.0.0.1:{0}/, message servers 127.0.0.1:{1}-{2}",
                httpPort, Server.FirstMessagePort, Server.FirstMessagePort + Server.MessagePortCount - 1);

            // Each line on standard input is a command; end of input does not stop the server.
            var input = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));
            string line;
            while ((line = input.ReadLine()) != null)
                server.Input(line);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
