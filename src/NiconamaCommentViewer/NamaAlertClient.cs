/*
 * Asks a local service to add a community to favourites over a WCF named pipe at a fixed address,
 * with no transport security. CreateChannel builds the factory and the proxy, and CloseChannel
 * closes them in reverse order. AddFavoriteCommunity runs the whole connect, call and close cycle.
 * Communication, timeout and not-supported failures are turned into a false result with the
 * message kept in StatusMsg.
 */
using System.Security;
using Microsoft.VisualBasic;

using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using NicoLibrary;
using NicoLibrary.NicoLiveAPI;

using System.ServiceModel;
using Alsario.NamaAlert.Contract;


namespace NiconamaCommentViewer
{
    /// <summary>
    /// 次期視聴予約サーバーと通信するためのクラス
    /// </summary>
    public class NamaAlertClient
    {
        private ChannelFactory<Alsario.NamaAlert.Contract.IApplicationService> Factory_;
        private Alsario.NamaAlert.Contract.IApplicationService Client_;

        /// <summary>
        /// サーバーと接続する
        /// </summary>
        public void CreateChannel()
        {
            NetNamedPipeBinding Binding = null;
            EndpointAddress EndPointAddress = null;

            Binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            EndPointAddress = new EndpointAddress("net.pipe://Alsario/NamaAlert/API");

            this.Factory_ = new ChannelFactory<Alsario.NamaAlert.Contract.IApplicationService>(Binding, EndPointAddress);
            // Each connection clears StatusMsg_, so after a successful call it is empty.
            this.Client_ = this.Factory_.CreateChannel();

            this.StatusMsg_ = string.Empty;
        }

        /// <summary>
        /// サーバーと切断する
        /// </summary>
        ///
        public void CloseChannel()
        {
            // 切断
            ((IClientChannel)this.Client_).Close();
            // The proxy is closed before its factory. Calling this without a prior CreateChannel
            // throws, because both fields are still null.
            this.Factory_.Close();
        }


        /// <summary>
        /// コミュニティをお気に入りに追加する。接続から切断までを行い、失敗したら StatusMsg に理由を入れて false
        /// </summary>
        /// <param name="communityNum">コミュニティ番号 (co12345)</param>
        public bool AddFavoriteCommunity(string communityNum)
        {
            try
            {
                // CreateChannel is inside: Mono's WCF refuses the pipe there already.
                CreateChannel();
                this.Client_.AddFavoriteCommunity(communityNum);
                CloseChannel();
            }
            catch (System.Exception ex) when (ex is CommunicationException || ex is System.TimeoutException || ex is System.NotSupportedException)
            {
                // After a failure the factory is aborted rather than closed, which tears it down
                // without a graceful close. The null check covers a failure raised before the
                // factory was assigned. Exception types other than the three filtered ones
                // propagate to the caller.
                if (this.Factory_ != null)
                    this.Factory_.Abort();
                this.StatusMsg_ = ex.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// エラーメッセージが格納される
        /// </summary>
        string StatusMsg_;

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public string StatusMsg
        {
            get
            {
                return StatusMsg_;
            }

        }
    }
}
