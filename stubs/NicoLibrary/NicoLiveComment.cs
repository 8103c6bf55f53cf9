// Replacement for NicoLibrary.dll's comment classes (NicoLibrary.NicoLiveComment): the
// message-server connection and, on top of it, the broadcast's player status, live info,
// posting and comment log. Written from the viewer's callers.
using System;
using System.Collections.Generic;
using System.Net;
using NicoLibrary.NicoLiveData;

namespace NicoLibrary.NicoLiveComment
{
    /// <summary>コメントサーバ(メッセージサーバ)との接続</summary>
    public class NicoMessageServerConnecter : IDisposable
    {
        public delegate void ShowCommentEventHandler(object sender, ShowCommentEventArgs e);
        public delegate void CommentSendingResultEventHandler(object sender, CommentSendingResultEventArgs e);

        /// <summary>コメント受信。受信済みの全コメントのリストを渡す</summary>
        public class ShowCommentEventArgs : EventArgs
        {
            public List<LiveCommentData> CommentDataList;

            public ShowCommentEventArgs(List<LiveCommentData> commentDataList)
            {
                CommentDataList = commentDataList;
            }
        }

        /// <summary>コメント送信結果 (chat_result の status)</summary>
        public class CommentSendingResultEventArgs : EventArgs
        {
            public string Status;

            public CommentSendingResultEventArgs(string status)
            {
                Status = status;
            }
        }

        public event ShowCommentEventHandler ShowComment;
        public event CommentSendingResultEventHandler CommentSendingResult;

        protected List<LiveCommentData> LiveCommentDataList_ = new List<LiveCommentData>();
        protected bool IsConnected_;
        protected string StatusMsg_ = string.Empty;

        protected virtual void OnShowComment(ShowCommentEventArgs e)
        {
            if (ShowComment != null)
                ShowComment(this, e);
        }

        protected virtual void OnCommentSendingResult(CommentSendingResultEventArgs e)
        {
            if (CommentSendingResult != null)
                CommentSendingResult(this, e);
        }

        public virtual void Disconnect()
        {
            throw new NotImplementedException("issue 4");
        }

        public virtual void Close()
        {
            Disconnect();
        }

        public virtual void Dispose()
        {
            Close();
        }

        public List<LiveCommentData> LiveCommentDataList { get { return LiveCommentDataList_; } }
        public bool IsConnected { get { return IsConnected_; } }
        public string StatusMsg { get { return StatusMsg_; } }
    }

    /// <summary>放送の情報を取得してコメントサーバに接続し、書き込みとログ保存を行う</summary>
    public class NicoLiveComment : NicoMessageServerConnecter
    {
        protected CookieContainer NicoCC_;
        protected string LiveNum_;
        protected PlayerStatus PlayerStatus_ = new PlayerStatus();
        protected LiveInfo LiveInfo_ = new LiveInfo();
        protected CommentInfo CommentInfo_ = new CommentInfo();
        protected PublishStatus PublishStatus_ = new PublishStatus();
        protected WrittenCommentData WrittenComment_ = new WrittenCommentData();
        protected TimeSpan ElapsedTime_;
        protected TimeSpan BasicElapsedTime_;

        /// <param name="livenum">lv123, 123 または放送URL</param>
        public NicoLiveComment(ref CookieContainer cc, string livenum)
        {
            NicoCC_ = cc;
            LiveNum_ = livenum;
        }

        /// <summary>プレイヤーステータスを取得して、主コメントサーバに接続する</summary>
        public bool GetCommentData()
        {
            throw new NotImplementedException("issue 4");
        }

        /// <summary>指定したコメントサーバに接続する(過去コメントを取得)</summary>
        public bool GetCommentData(ref string addr, ref string port, ref string thread)
        {
            throw new NotImplementedException("issue 4");
        }

        /// <summary>指定したコメントサーバに接続する。resFrom 0 で過去コメントなし</summary>
        public bool GetCommentData(ref string addr, ref string port, ref string thread, int resFrom)
        {
            throw new NotImplementedException("issue 4");
        }

        public bool SendComment(WrittenCommentData wcd)
        {
            return SendComment(wcd, false);
        }

        /// <summary>コメントを送る。isResend で postkey を取り直してから送る</summary>
        public bool SendComment(WrittenCommentData wcd, bool isResend)
        {
            throw new NotImplementedException("issue 4");
        }

        /// <summary>放送者コメントを API で送る</summary>
        public bool SendCommentFromAPI(WrittenCommentData wcd)
        {
            throw new NotImplementedException("issue 4");
        }

        /// <summary>一番古いコメントより前の1000件を取得してリストの先頭に加え、handler に渡す</summary>
        public bool GetWaybackComment(ShowCommentEventHandler handler)
        {
            throw new NotImplementedException("issue 7");
        }

        public void ResetPostkey()
        {
            throw new NotImplementedException("issue 4");
        }

        /// <summary>コメントログを書き込む。isAppend で既存ファイルに追記</summary>
        public void WriteLogFile(ref string path, bool isAppend)
        {
            throw new NotImplementedException("issue 8");
        }

        /// <summary>WriteLogFile で書いたコメントログを読み、プレイヤーステータス、放送情報、コメントリストを埋める。ログでなければ false</summary>
        public bool ReadLogFile(ref string path)
        {
            throw new NotImplementedException("issue 8");
        }

        public string LiveNum { get { return LiveNum_; } }
        public RoomLabels RoomLabel { get; set; }
        public bool IsPresenter { get; set; }
        public PlayerStatus PlayerStatus { get { return PlayerStatus_; } }
        public LiveInfo LiveInfo { get { return LiveInfo_; } }
        public CommentInfo CommentInfo { get { return CommentInfo_; } }
        public PublishStatus PublishStatus { get { return PublishStatus_; } }
        public WrittenCommentData WrittenComment { get { return WrittenComment_; } }
        public TimeSpan ElapsedTime { get { return ElapsedTime_; } }
        public TimeSpan BasicElapsedTime { get { return BasicElapsedTime_; } }
    }
}
