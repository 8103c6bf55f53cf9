// Replacement for NicoLibrary.dll's comment classes (NicoLibrary.NicoLiveComment): the
// message-server connection and, on top of it, the broadcast's player status, live info,
// posting and comment log. Written from the viewer's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoScraper;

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

        private TcpClient Tcp_;
        private readonly ManualResetEvent ThreadReceived_ = new ManualResetEvent(false);
        // 今の接続先 (過去コメント取得で同じスレッドにもう一本つなぐ)
        internal string Host_;
        internal int Port_;
        internal string Thread_;

        /// <summary>メッセージサーバに接続して thread 要求を送り、その答えを待つ</summary>
        internal bool Connect(string addr, string port, string thread, int resFrom)
        {
            Disconnect();
            Host_ = NicoHttp.MessageServerHost(addr);
            Port_ = int.Parse(port);
            Thread_ = thread;
            try
            {
                Tcp_ = new TcpClient(Host_, Port_);
            }
            catch (SocketException)
            {
                return false;
            }
            ThreadReceived_.Reset();
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Start(Tcp_);
            Send(new XElement("thread", new XAttribute("thread", thread), new XAttribute("version", "20061206"),
                new XAttribute("res_from", resFrom)).ToString(SaveOptions.DisableFormatting));
            if (!ThreadReceived_.WaitOne(10000) || !IsConnected_)
            {
                Disconnect();
                return false;
            }
            return true;
        }

        /// <summary>メッセージを1つ送る (末尾にNUL)。接続していなければ false</summary>
        internal bool Send(string xml)
        {
            TcpClient tcp = Tcp_;
            if (tcp == null)
                return false;
            byte[] bytes = Encoding.UTF8.GetBytes(xml + "\0");
            try
            {
                lock (tcp)
                    tcp.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (IOException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            return true;
        }

        /// <summary>受信スレッド。コメントはまとめて読み終えたところで一度 ShowComment を起こす</summary>
        private void ReadLoop(object obj)
        {
            TcpClient tcp = (TcpClient)obj;
            MemoryStream pending = new MemoryStream();
            bool added = false;
            try
            {
                NetworkStream stream = tcp.GetStream();
                List<XElement> messages;
                while ((messages = ReadMessages(stream, pending)) != null && tcp == Tcp_)
                {
                    foreach (XElement e in messages)
                        added |= OnMessage(e);
                    if (added && !stream.DataAvailable)
                    {
                        added = false;
                        OnShowComment(new ShowCommentEventArgs(LiveCommentDataList_));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                // サーバ側から切られたときも未接続にする
                if (tcp == Tcp_)
                {
                    IsConnected_ = false;
                    ThreadReceived_.Set();
                }
                tcp.Close();
            }
        }

        /// <summary>受信した要素1つの処理。コメントを加えたら true</summary>
        internal virtual bool OnMessage(XElement e)
        {
            if (e.Name == "thread")
            {
                IsConnected_ = (string)e.Attribute("resultcode") == "0";
                ThreadReceived_.Set();
            }
            else if (e.Name == "chat")
            {
                lock (LiveCommentDataList_)
                    LiveCommentDataList_.Add(ToCommentData(e));
                return true;
            }
            return false;
        }

        /// <summary>NUL区切りのメッセージを1回分読む。接続が閉じたら null</summary>
        internal static List<XElement> ReadMessages(Stream stream, MemoryStream pending)
        {
            byte[] buffer = new byte[8192];
            int n = stream.Read(buffer, 0, buffer.Length);
            if (n <= 0)
                return null;
            List<XElement> messages = new List<XElement>();
            for (int i = 0; i < n; i++)
            {
                if (buffer[i] != 0)
                {
                    pending.WriteByte(buffer[i]);
                    continue;
                }
                string text = Encoding.UTF8.GetString(pending.ToArray());
                pending.SetLength(0);
                try
                {
                    messages.Add(XElement.Parse(text));
                }
                catch (XmlException)
                {
                    // 読めないメッセージは飛ばす
                }
            }
            return messages;
        }

        /// <summary>chat 要素をコメントデータにする</summary>
        internal static LiveCommentData ToCommentData(XElement e)
        {
            LiveCommentData d = new LiveCommentData();
            d.Thread = (string)e.Attribute("thread");
            d.No = (string)e.Attribute("no");
            d.Vpos = (string)e.Attribute("vpos");
            d.Date = (string)e.Attribute("date");
            d.Mail = (string)e.Attribute("mail") ?? string.Empty;
            d.UserId = (string)e.Attribute("user_id");
            d.Premium = (int?)e.Attribute("premium") ?? 0;
            d.IsAnonymity = ((string)e.Attribute("anonymity") ?? "0") != "0";
            d.Locale = (string)e.Attribute("locale");
            d.Score = (int?)e.Attribute("score") ?? 0;
            d.Comment = e.Value;
            // 運営(6,7)の /press show はバックステージパスのコメント
            d.IsBSP = (d.Premium == 6 || d.Premium == 7) && d.Comment.StartsWith("/press show");
            return d;
        }

        /// <summary>コメントデータを受信したときと同じ属性の chat 要素にする</summary>
        internal static XElement ToChatXml(LiveCommentData d)
        {
            XElement e = new XElement("chat", d.Comment ?? string.Empty);
            e.SetAttributeValue("thread", d.Thread);
            e.SetAttributeValue("no", d.No);
            e.SetAttributeValue("vpos", d.Vpos);
            e.SetAttributeValue("date", d.Date);
            e.SetAttributeValue("mail", string.IsNullOrEmpty(d.Mail) ? null : d.Mail);
            e.SetAttributeValue("user_id", d.UserId);
            e.SetAttributeValue("premium", d.Premium == 0 ? null : (object)d.Premium);
            e.SetAttributeValue("anonymity", d.IsAnonymity ? (object)1 : null);
            e.SetAttributeValue("locale", d.Locale);
            e.SetAttributeValue("score", d.Score == 0 ? null : (object)d.Score);
            return e;
        }

        /// <summary>ソケットを閉じる。受信スレッドはそれで終わる</summary>
        public virtual void Disconnect()
        {
            TcpClient tcp = Tcp_;
            Tcp_ = null;
            IsConnected_ = false;
            if (tcp != null)
                tcp.Close();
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

        private string Postkey_;
        private string PostkeyBlock_;
        // サーバ時刻 - 手元の時刻 (秒)
        private long ServerTimeOffset_;

        /// <summary>プレイヤーステータスを取得して、主コメントサーバに接続する</summary>
        public bool GetCommentData()
        {
            XElement status;
            LiveNum_ = NicoHttp.NormalizeLiveNum(LiveNum_);
            string path = "api/getplayerstatus?v=" + LiveNum_;
            try
            {
                status = NicoHttp.GetXml(NicoCC_, NicoHttp.Url(path, "http://live.nicovideo.jp/" + path));
            }
            catch (WebException)
            {
                StatusMsg_ = "放送情報を取得できませんでした。サーバーに接続できません。";
                return false;
            }
            if ((string)status.Attribute("status") != "ok")
            {
                string code = (string)status.Element("error")?.Element("code");
                if (code == "notlogin")
                    StatusMsg_ = "ログインしていません。クッキーの取得先を確認してください。";
                else if (code == "notfound")
                    StatusMsg_ = "放送が見つかりませんでした。";
                else if (code == "closed")
                    StatusMsg_ = "放送は終了しています。";
                else
                    StatusMsg_ = "放送情報を取得できませんでした。(" + code + ")";
                return false;
            }
            ReadPlayerStatus(status);
            return GetCommentData(ref PlayerStatus_.MS.Addr, ref PlayerStatus_.MS.Port, ref PlayerStatus_.MS.Thread, -100);
        }

        /// <summary>指定したコメントサーバに接続する(過去コメントを取得)</summary>
        public bool GetCommentData(ref string addr, ref string port, ref string thread)
        {
            return GetCommentData(ref addr, ref port, ref thread, -100);
        }

        /// <summary>指定したコメントサーバに接続する。resFrom 0 で過去コメントなし</summary>
        public bool GetCommentData(ref string addr, ref string port, ref string thread, int resFrom)
        {
            if (!Connect(addr, port, thread, resFrom))
            {
                StatusMsg_ = "コメントサーバーに接続できませんでした。";
                return false;
            }
            StatusMsg_ = string.Empty;
            return true;
        }

        /// <summary>getplayerstatus (またはログに保存したもの) から PlayerStatus と LiveInfo を埋める</summary>
        private void ReadPlayerStatus(XElement status)
        {
            XElement stream = status.Element("stream");
            XElement user = status.Element("user");
            XElement ms = status.Element("ms");
            PlayerStatus_.Time = (string)status.Attribute("time");

            PlayerStatus.StreamInfo st = new PlayerStatus.StreamInfo();
            st.Id = (string)stream.Element("id");
            st.Title = (string)stream.Element("title");
            st.DefaultCommunity = (string)stream.Element("default_community");
            st.ProviderType = (string)stream.Element("provider_type");
            st.OwnerId = (string)stream.Element("owner_id");
            st.OwnerName = (string)stream.Element("owner_name");
            st.IsOwner = (string)stream.Element("is_owner") ?? st.IsOwner;
            st.StartTime = (string)stream.Element("start_time");
            st.Archive = (string)stream.Element("archive") ?? st.Archive;
            st.IsProductStream = (string)stream.Element("is_product_stream") ?? st.IsProductStream;
            st.IsMemberOnly = (string)stream.Element("is_member_only") ?? st.IsMemberOnly;
            PlayerStatus_.Stream = st;

            // room_label はアリーナならコミュニティ番号、立ち見なら「立ち見A列」など
            string label = (string)user.Element("room_label") ?? string.Empty;
            int room = label.StartsWith("立ち見") && label.Length > 3 ? "ABCDE".IndexOf(label[3]) + 1 : 0;
            PlayerStatus.UserInfo u = new PlayerStatus.UserInfo();
            u.UserId = (string)user.Element("user_id");
            u.Nickname = (string)user.Element("nickname");
            u.IsPremium = (string)user.Element("is_premium") ?? u.IsPremium;
            u.RoomLabel = room == 0 ? "アリーナ" : label;
            PlayerStatus_.User = u;
            RoomLabel = (RoomLabels)room;

            PlayerStatus.MSInfo m = new PlayerStatus.MSInfo();
            m.Addr = (string)ms.Element("addr");
            m.Port = (string)ms.Element("port");
            m.Thread = (string)ms.Element("thread");
            PlayerStatus_.MS = m;

            LiveNum_ = st.Id;
            IsPresenter = st.IsOwner == "1";
            LiveInfo_.Title = st.Title;
            LiveInfo_.IsMemberOnly = st.IsMemberOnly == "1";
            LiveInfo_.BroadcasterName = st.OwnerName;
            LiveInfo_.BroadcasterProfileURL = "http://www.nicovideo.jp/user/" + st.OwnerId;
            CommunityInfo ci = new CommunityInfo();
            ci.Num = Regex.Replace(st.DefaultCommunity ?? string.Empty, "^(co|ch)", string.Empty);
            if (st.ProviderType == "official")
                ci.Type = CommunityType.Official;
            else if (st.ProviderType == "channel" || (st.DefaultCommunity ?? string.Empty).StartsWith("ch"))
                ci.Type = CommunityType.Channel;
            else if (st.ProviderType == "community" || (st.DefaultCommunity ?? string.Empty).StartsWith("co"))
                ci.Type = CommunityType.Community;
            LiveInfo_.CommunityInfo = ci;
        }

        /// <summary>thread の答え (チケット、最終コメント番号、サーバ時刻) と書き込み結果を受ける</summary>
        internal override bool OnMessage(XElement e)
        {
            if (e.Name == "thread")
            {
                CommentInfo c = new CommentInfo();
                c.Ticket = (string)e.Attribute("ticket");
                c.LastRes = (string)e.Attribute("last_res");
                c.ServerTime = (string)e.Attribute("server_time");
                CommentInfo_ = c;
                if (c.ServerTime != null)
                    ServerTimeOffset_ = long.Parse(c.ServerTime) - long.Parse(NicoTime.ToUnixTime());
            }
            else if (e.Name == "chat_result")
            {
                ResultCommentParam r = new ResultCommentParam();
                r.Status = (string)e.Attribute("status");
                r.No = (string)e.Attribute("no");
                WrittenComment_.ResultCommentParam = r;
                OnCommentSendingResult(new CommentSendingResultEventArgs(r.Status));
            }
            return base.OnMessage(e);
        }

        public bool SendComment(WrittenCommentData wcd)
        {
            return SendComment(wcd, false);
        }

        /// <summary>コメントを送る。isResend で postkey を取り直してから送る</summary>
        public bool SendComment(WrittenCommentData wcd, bool isResend)
        {
            WrittenComment_ = wcd;
            // 最初の送信だけ、postkey 違い(4)のときに一度送り直せる
            wcd.IsRepeat = !isResend;
            if (!IsConnected_)
            {
                wcd.StatusMsg = "サーバーに接続されていません";
                return false;
            }
            string block = (LatestNumber() / 100).ToString();
            if (isResend || Postkey_ == null || PostkeyBlock_ != block)
            {
                string path = "api/getpostkey?thread=" + Thread_ + "&block_no=" + block;
                try
                {
                    Postkey_ = NicoHttp.GetValue(NicoCC_, NicoHttp.Url(path, "http://live.nicovideo.jp/" + path));
                }
                catch (WebException)
                {
                    Postkey_ = string.Empty;
                }
                PostkeyBlock_ = block;
            }
            if (Postkey_ == string.Empty)
            {
                Postkey_ = null;
                wcd.StatusMsg = "コメントの送信に必要なキーを取得できませんでした。";
                return false;
            }
            long vpos = (long.Parse(NicoTime.ToUnixTime()) + ServerTimeOffset_ - long.Parse(PlayerStatus_.Stream.StartTime)) * 100;
            XElement chat = new XElement("chat", new XAttribute("thread", Thread_), new XAttribute("ticket", CommentInfo_.Ticket),
                new XAttribute("vpos", vpos), new XAttribute("postkey", Postkey_), new XAttribute("mail", Mail(wcd, true)),
                new XAttribute("user_id", PlayerStatus_.User.UserId), new XAttribute("premium", PlayerStatus_.User.IsPremium), wcd.Comment);
            if (!Send(chat.ToString(SaveOptions.DisableFormatting)))
            {
                wcd.StatusMsg = "サーバーに接続されていません";
                return false;
            }
            return true;
        }

        /// <summary>最新のコメント番号 (無ければ thread の last_res)</summary>
        private int LatestNumber()
        {
            lock (LiveCommentDataList_)
            {
                if (LiveCommentDataList_.Count > 0)
                    return int.Parse(LiveCommentDataList_[LiveCommentDataList_.Count - 1].No);
            }
            return int.Parse(CommentInfo_.LastRes ?? "0");
        }

        /// <summary>184、位置、大きさ、色、効果音のコマンドを空白でつなぐ</summary>
        private static string Mail(WrittenCommentData wcd, bool withAnonymity)
        {
            List<string> commands = new List<string>();
            if (withAnonymity && wcd.Anonymity)
                commands.Add("184");
            foreach (string command in new string[] { wcd.Location, wcd.Size, wcd.Color, wcd.Sound })
                if (!string.IsNullOrEmpty(command))
                    commands.Add(command);
            return string.Join(" ", commands.ToArray());
        }

        /// <summary>放送者コメントを API で送る</summary>
        public bool SendCommentFromAPI(WrittenCommentData wcd)
        {
            WrittenComment_ = wcd;
            string path = "api/broadcast/" + LiveNum_ + "?body=" + Uri.EscapeDataString(wcd.Comment)
                + "&mail=" + Uri.EscapeDataString(Mail(wcd, false)) + "&name=" + Uri.EscapeDataString(wcd.Name ?? string.Empty);
            string result;
            try
            {
                result = NicoHttp.GetString(NicoCC_, NicoHttp.Url(path, "http://live.nicovideo.jp/" + path));
            }
            catch (WebException)
            {
                result = string.Empty;
            }
            if (result.Contains("status=ok"))
                return true;
            wcd.StatusMsg = "放送者コメントを送信できませんでした。";
            return false;
        }

        /// <summary>一番古いコメントより前の1000件を取得してリストの先頭に加え、handler に渡す</summary>
        public bool GetWaybackComment(ShowCommentEventHandler handler)
        {
            LiveCommentData oldest;
            lock (LiveCommentDataList_)
            {
                if (LiveCommentDataList_.Count == 0)
                {
                    StatusMsg_ = "まだコメントを受信していません。";
                    return false;
                }
                oldest = LiveCommentDataList_[0];
            }
            int oldestNo = int.Parse(oldest.No);
            List<LiveCommentData> older = new List<LiveCommentData>();
            string path = "api/getwaybackkey?thread=" + Thread_;
            try
            {
                string key = NicoHttp.GetValue(NicoCC_, NicoHttp.Url(path, "http://live.nicovideo.jp/" + path));
                using (TcpClient tcp = new TcpClient(Host_, Port_))
                {
                    NetworkStream stream = tcp.GetStream();
                    // 1秒何も来なければ (IOException) 終わり
                    stream.ReadTimeout = 1000;
                    // 同じ秒のコメントも取れるよう when は一番古いコメントの次の秒にし、持っている番号以降は捨てる
                    byte[] request = Encoding.UTF8.GetBytes(new XElement("thread", new XAttribute("thread", Thread_),
                        new XAttribute("version", "20061206"), new XAttribute("res_from", -1000),
                        new XAttribute("when", long.Parse(oldest.Date) + 1), new XAttribute("waybackkey", key),
                        new XAttribute("user_id", PlayerStatus_.User.UserId ?? string.Empty)).ToString(SaveOptions.DisableFormatting) + "\0");
                    stream.Write(request, 0, request.Length);
                    MemoryStream pending = new MemoryStream();
                    int received = 0;
                    bool done = false;
                    List<XElement> messages;
                    while (!done && (messages = ReadMessages(stream, pending)) != null)
                    {
                        foreach (XElement e in messages)
                        {
                            if (e.Name == "thread" && (string)e.Attribute("resultcode") != "0")
                            {
                                StatusMsg_ = "コメントサーバーが過去のコメントを返しませんでした。(" + (string)e.Attribute("resultcode") + ")";
                                return false;
                            }
                            if (e.Name != "chat")
                                continue;
                            LiveCommentData d = ToCommentData(e);
                            int no = int.Parse(d.No);
                            if (no < oldestNo)
                                older.Add(d);
                            // 持っている一番古いコメントの直前まで来たか、1000件で終わり
                            done |= no >= oldestNo - 1 || ++received >= 1000;
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
                StatusMsg_ = "コメントサーバーに接続できませんでした。";
                return false;
            }
            catch (WebException)
            {
                StatusMsg_ = "過去のコメントを取得するキーをもらえませんでした。";
                return false;
            }
            if (older.Count == 0)
            {
                StatusMsg_ = "これより前のコメントはありません。";
                return false;
            }
            lock (LiveCommentDataList_)
                LiveCommentDataList_.InsertRange(0, older);
            handler(this, new ShowCommentEventArgs(older));
            return true;
        }

        public void ResetPostkey()
        {
            Postkey_ = null;
        }

        /// <summary>コメントログを書き込む。isAppend で既存ファイルに追記</summary>
        public void WriteLogFile(ref string path, bool isAppend)
        {
            List<LiveCommentData> list;
            lock (LiveCommentDataList_)
                list = new List<LiveCommentData>(LiveCommentDataList_);
            XDocument doc;
            if (isAppend && File.Exists(path))
                doc = XDocument.Load(path);
            else
                doc = new XDocument(new XElement("commentlog", PlayerStatusXml(), LiveInfoXml()));
            foreach (LiveCommentData d in list)
                doc.Root.Add(ToChatXml(d));
            doc.Save(path);
        }

        /// <summary>WriteLogFile で書いたコメントログを読み、プレイヤーステータス、放送情報、コメントリストを埋める。ログでなければ false</summary>
        public bool ReadLogFile(ref string path)
        {
            XElement root;
            try
            {
                root = XDocument.Load(path).Root;
            }
            catch (XmlException)
            {
                return false;
            }
            XElement status = root.Element("getplayerstatus");
            XElement info = root.Element("liveinfo");
            if (root.Name != "commentlog" || status == null || info == null)
                return false;
            ReadPlayerStatus(status);
            XElement com = info.Element("community");
            LiveInfo_.BroadcasterName = (string)info.Attribute("broadcaster_name");
            LiveInfo_.CommunityInfo.Title = (string)com.Attribute("title");
            LiveInfo_.CommunityInfo.Level = (string)com.Attribute("level");
            LiveInfo_.CommunityInfo.ParticipationMembersNum = (string)com.Attribute("members");
            LiveInfo_.CommunityInfo.ParticipationMembersMaxNum = (string)com.Attribute("max_members") ?? "0";
            LiveInfo_.CommunityInfo.EstablishmentDay = (string)com.Attribute("founded");
            LiveInfo_.CommunityInfo.IconURL = (string)com.Attribute("icon_url");
            LiveInfo_.CommunityInfo.Type = (CommunityType)Enum.Parse(typeof(CommunityType), (string)com.Attribute("type"));
            LiveInfo_.CommunityInfo.Status = (CommunityStatus)Enum.Parse(typeof(CommunityStatus), (string)com.Attribute("status"));
            lock (LiveCommentDataList_)
            {
                LiveCommentDataList_.Clear();
                foreach (XElement chat in root.Elements("chat"))
                    LiveCommentDataList_.Add(ToCommentData(chat));
            }
            return true;
        }

        /// <summary>ログに書く getplayerstatus (受け取ったときと同じ形)</summary>
        private XElement PlayerStatusXml()
        {
            PlayerStatus.StreamInfo st = PlayerStatus_.Stream;
            PlayerStatus.UserInfo u = PlayerStatus_.User;
            return new XElement("getplayerstatus", new XAttribute("status", "ok"), new XAttribute("time", PlayerStatus_.Time ?? string.Empty),
                new XElement("stream", new XElement("id", st.Id), new XElement("title", st.Title),
                    new XElement("default_community", st.DefaultCommunity), new XElement("provider_type", st.ProviderType),
                    new XElement("owner_id", st.OwnerId), new XElement("owner_name", st.OwnerName),
                    new XElement("is_owner", st.IsOwner), new XElement("start_time", st.StartTime),
                    new XElement("archive", st.Archive), new XElement("is_product_stream", st.IsProductStream),
                    new XElement("is_member_only", st.IsMemberOnly)),
                new XElement("user", new XElement("user_id", u.UserId), new XElement("nickname", u.Nickname),
                    new XElement("is_premium", u.IsPremium), new XElement("room_label", u.RoomLabel)),
                new XElement("ms", new XElement("addr", PlayerStatus_.MS.Addr), new XElement("port", PlayerStatus_.MS.Port),
                    new XElement("thread", PlayerStatus_.MS.Thread)));
        }

        /// <summary>ログに書く放送者とコミュニティの情報</summary>
        private XElement LiveInfoXml()
        {
            CommunityInfo c = LiveInfo_.CommunityInfo;
            XElement com = new XElement("community", new XAttribute("type", c.Type), new XAttribute("status", c.Status));
            com.SetAttributeValue("title", c.Title);
            com.SetAttributeValue("level", c.Level);
            com.SetAttributeValue("members", c.ParticipationMembersNum);
            com.SetAttributeValue("max_members", c.ParticipationMembersMaxNum);
            com.SetAttributeValue("founded", c.EstablishmentDay);
            com.SetAttributeValue("icon_url", c.IconURL);
            XElement info = new XElement("liveinfo", com);
            info.SetAttributeValue("broadcaster_name", LiveInfo_.BroadcasterName);
            return info;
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
