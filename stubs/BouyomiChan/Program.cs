// Stand-in for 棒読みちゃん (BouyomiChan). Serves MISAZO.Utility.BouyomiChanRemoting over an IPC
// channel named "BouyomiChan" at objectUri "Remoting", so the viewer's proxy address is
// ipc://BouyomiChan/Remoting. Each text given to AddTalkTask is printed to stdout, one line each.
// Runs until it is killed.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using MISAZO.Utility;

namespace BouyomiChanStub
{
    internal static class Program
    {
        private const string PortName = "BouyomiChan";
        private const string ObjectUri = "Remoting";

        private static void Main()
        {
            IpcServerChannel channel = new IpcServerChannel(PortName);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(
                typeof(BouyomiChanRemoting), ObjectUri, WellKnownObjectMode.Singleton);

            // stdout carries only the read-out texts; the start notice goes to stderr.
            Console.Error.WriteLine("BouyomiChan stand-in: ipc://" + PortName + "/" + ObjectUri);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
