using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace MISAZO.Utility
{
    /// <summary>
    /// 棒読みちゃんのクライアント
    /// </summary>
    public class BouyomiChanClient : IDisposable
    {
        private IpcClientChannel channel;
        private BouyomiChanRemoting remotingObject;

        /// <summary>
        /// 棒読みちゃん (ipc://BouyomiChan/Remoting) への通信路を開く。棒読みちゃんにはまだ繋がない
        /// </summary>
        public BouyomiChanClient()
        {
            // Named: under Mono every unnamed IPC channel is called "unix", which would clash with
            // the viewer's own server channel.
            channel = new IpcClientChannel("BouyomiChanClient", new BinaryClientFormatterSinkProvider());
            ChannelServices.RegisterChannel(channel, false);
            remotingObject = (BouyomiChanRemoting)Activator.GetObject(typeof(BouyomiChanRemoting), "ipc://BouyomiChan/Remoting");
        }

        /// <summary>
        /// 文を読み上げさせる。棒読みちゃんが起動していなければ RemotingException
        /// </summary>
        public void AddTalkTask(string sTalkText)
        {
            remotingObject.AddTalkTask(sTalkText);
        }

        public void Dispose()
        {
            ChannelServices.UnregisterChannel(channel);
        }
    }
}
