using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveAPI;
using NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// 帰ってきたニコ生コメントを処理するクラスです。
    /// </summary>
    public class NiconamaComment : NicoLibrary.NicoLiveComment.NicoLiveComment, IDisposable
    {
        /// <summary>
        /// 通常の放送に接続するコンストラクタ
        /// </summary>
        /// <param name="cc">クッキーコンテナ</param>
        /// <param name="livenum">放送番号</param>
        public NiconamaComment(ref System.Net.CookieContainer cc, string livenum)
            : base(ref cc, livenum)
        {
            Initialize(ref cc,livenum);
            IsWriteCommunityNG_ = true;
        }

        public NiconamaComment(ref System.Net.CookieContainer cc, string livenum,bool isWriteCommNG)
            : base(ref cc, livenum)
        {
            Initialize(ref cc, livenum);
            IsWriteCommunityNG_ = isWriteCommNG;
        }
        #region Finalize, Dispose()

        private void ReleaseManagedResources()
        {
            // Closing releases the comment connection, the blocked-word data and the user list.
            Close();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();

            }
        }
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// メインのコンストラクタから呼ばれるメソッドです。
        /// 各メンバを初期化します
        /// </summary>
        /// <param name="cc">クッキーコンテナ</param>
        /// <param name="livenum">放送番号</param>
        private void Initialize(ref System.Net.CookieContainer cc, string livenum)
        {
            WatchingMembersMaxNum_ = 0;
            ReadingOutStartIndex_ = 0;
            SentCommentRepeatCount_ = 0;
            LatestCommentCount_ = 0;

            //配信情報
            HeartBeat_ = new NicoLibrary.NicoLiveAPI.NicoLiveHeartBeat(ref cc, ref livenum);

            CommnetUseres_ = new CommnetUser();
        }

        public bool GetComment(ref NiconamaComment e, NicoLibrary.NicoLiveData.RoomLabels m,bool s)
        {
            HeartBeat_ = e.HeartBeat;
            LiveInfo_ = e.LiveInfo;
            RoomLabel = m;
            if (m == RoomLabels.Arena)
            {
                PlayerStatus_.User.RoomLabel = "アリーナ";
            }
            if (m == RoomLabels.RoomA)
            {
                PlayerStatus_.User.RoomLabel = "立ち見A列";
            }
            if (m == RoomLabels.RoomB)
            {
                PlayerStatus_.User.RoomLabel = "立ち見B列";
            }
            if (m == RoomLabels.RoomC)
            {
                PlayerStatus_.User.RoomLabel = "立ち見C列";
            }
            PlayerStatus_.User.IsPremium = e.PlayerStatus.User.IsPremium;
            PlayerStatus_.User.UserId = e.PlayerStatus.User.UserId;
            PlayerStatus_.Stream = e.PlayerStatus.Stream;
            // Takes the host part before the first dot and strips "msg" to get the server number;
            // this throws if the address has no dot or the rest is not an integer.
            string tempMsAddr = e.PlayerStatus.MS.Addr.Remove(e.PlayerStatus.MS.Addr.IndexOf('.'));
            tempMsAddr = tempMsAddr.Replace("msg", "");
            int tempNum = int.Parse(tempMsAddr);
            int tempMsPort = int.Parse(e.PlayerStatus.MS.Port);
            
                //部屋を判断して相対的にMS情報変更
                int dif = (int)e.RoomLabel * -1 + (int)m;
                tempMsPort += dif;
                // Ports wrap within 2805..2814 and servers within 101..104. Example: port 2816
                // becomes 2806 and msg104 moves to msg105, which wraps to msg101.
                if (tempMsPort > 2814)
                {
                    tempMsPort -= 10;
                    tempNum += 1;
                    if (tempNum > 104)
                    {
                        tempNum -= 4;
                    }
                }
                else if (tempMsPort < 2805)
                {
                    tempMsPort += 10;
                    tempNum -= 1;
                    if (tempNum < 101)
                    {
                        tempNum += 4;
                    }
                }
                PlayerStatus_.MS.Addr = "msg" + tempNum.ToString() + ".live.nicovideo.jp";
                PlayerStatus_.MS.Port = tempMsPort.ToString();

                // The thread number moves by the same block distance as the port, so each block
                // reads its own thread.
                int tempThread = int.Parse(e.PlayerStatus.MS.Thread);
                PlayerStatus_.MS.Thread = (tempThread + dif).ToString();

            //NG指定を最初に新たに定義します。
            if (IsWriteCommunityNG_)
            {
                InitCommunityNGData();
            }

            //コメントの取得
            bool result;
            // The flag only chooses between the two overloads of the base fetch; the false
            // overload passes an extra false argument.
            if (s)
            {
                result = base.GetCommentData(ref base.PlayerStatus.MS.Addr, ref base.PlayerStatus.MS.Port, ref base.PlayerStatus.MS.Thread);
            }
            else
            {
                result = base.GetCommentData(ref base.PlayerStatus.MS.Addr, ref base.PlayerStatus.MS.Port, ref base.PlayerStatus.MS.Thread, false);
            }
            return result;
        }
        public bool GetComment(ref NiconamaComment e, NicoLibrary.NicoLiveData.RoomLabels m)
        {
            bool result = GetComment(ref e, m, true);
            return result;
        }

        /// <summary>
        /// コメントサーバーと接続し、初期化を行うメゾットです
        /// </summary>
        /// <returns>失敗したら偽、成功したら真</returns>
        public bool GetComment()
        {
            bool result = base.GetCommentData();
            if (result == true)
            {
                //LiveNum再取得
                HeartBeat_.LiveNum = LiveNum_;
                InitCommunityNGData();

                //経過時間初期化
                ElapsedTime_ = new TimeSpan(0, 0, int.Parse(PlayerStatus_.Time) - int.Parse(PlayerStatus_.Stream.StartTime));
                // The base value is kept apart from ElapsedTime_, which changes as time passes.
                BasicElapsedTime_=ElapsedTime_;
            }
            return result;
        }

        /// <summary>
        /// HeartBeat情報の取得に失敗した場合は偽を返します
        /// </summary>
        /// <returns></returns>
        public bool GetHeartBeat()
        {
            bool result = HeartBeat_.GetHeartBeat();
            if (result == false)
            {
                // A failed heartbeat while disconnected means the broadcast has ended, so the
                // network is dropped and false is returned. While still connected, the failure is
                // treated as temporary and true is returned.
                if (IsConnected_ == false)
                {
                    base.Disconnect();
                    HeartBeat_.StatusMsg = "この放送は終了しました。ネットワークを切断しました。";
                    result = false;
                }
                else
                {
                    if (HeartBeat_.StatusMsg == string.Empty)
                    {
                        HeartBeat_.StatusMsg = "HeartBeat情報が取得できませんでした";
                    }
                    int h = ElapsedTime_.Hours;
                    int m = ElapsedTime_.Minutes;
                    int s = ElapsedTime_.Seconds;
                    // Appends the current elapsed time as hh:mm:ss. Hours only covers the hour
                    // part of the TimeSpan, so whole days are dropped.
                    HeartBeat_.StatusMsg += " ： " + h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");

                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// コミュニティ情報を取得します
        /// </summary>
        /// <returns></returns>
        public bool GetCommunityInfo()
        {
            NicoExtractCommunityPage c = null;
            c = new NicoExtractCommunityPage(ref NicoCC_, LiveInfo_.CommunityInfo.Num);
            c.GetCommunityInfo();

            if (c.CommunityInfo.Status == CommunityStatus.None)
            {
                LiveInfo_.CommunityInfo = c.CommunityInfo;
                //最大視聴者人数＝参加者数（＠いでの登録数） + 10;
                int tempMeberMaxNum = int.Parse(LiveInfo_.CommunityInfo.ParticipationMembersMaxNum) + 10;
                if (tempMeberMaxNum > 500)
                {
                    tempMeberMaxNum = 500;
                }
                WatchingMembersMaxNum_ = tempMeberMaxNum;
                LiveInfo_.CommunityInfo.StatusMsg = string.Empty;
                
            }
            else
            {
                // The status of the previously stored community info is checked here, because the
                // newly fetched info is not copied over on failure.
                if (LiveInfo_.CommunityInfo.Status == CommunityStatus.CloseCommunity)
                {
                    LiveInfo_.CommunityInfo.StatusMsg = "クローズコミュニティです。";
                }
                else if (LiveInfo_.CommunityInfo.Status == CommunityStatus.NotFoundCommunity)
                {
                    LiveInfo_.CommunityInfo.StatusMsg="コミュニティが見つかりませんでした。";

                }
                else
                {
                    LiveInfo_.CommunityInfo.StatusMsg="コミュニティに接続できませんでした。";
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// 全部屋のコメントを表示します
        /// </summary>
        /// <param name="lst"></param>
        public void AddAllRoomComment(ref List<LiveCommentData> lst)
        {
            int k = 0;
            for (int i = 0; i < lst.Count; i++)
            {
                // Comments from other threads are skipped only when Premium is between 2 and 7;
                // all other comments from any thread are kept.
                if (PlayerStatus_.MS.Thread.Equals(lst[i].Thread)==false && lst[i].Premium >1 && lst[i].Premium < 8)
                {
                    continue;
                }
                LiveCommentDataList_.Add(lst[i]);
                k++;
            }

            // The event is raised only if at least one comment was added, so listeners never
            // receive an unchanged list.
            if (k == 0)
            {
                return;
            }

            NicoMessageServerConnecter.ShowCommentEventArgs e = new NicoMessageServerConnecter.ShowCommentEventArgs(LiveCommentDataList_);
            base.OnShowComment(e);

        }

        /// <summary>
        /// ログをファイルに保存します
        /// </summary>
        /// <param name="path"></param>
        public void WriteLogFile(ref string path)
        {
            WriteLogFile(ref path, false);
        }

        /// <summary>
        /// コミュニティのNGデータを初期化します
        /// </summary>
        private void InitCommunityNGData()
        {
            // Without a default community there is no list file, so the existing data is left as
            // it is.
            if (string.IsNullOrEmpty(PlayerStatus_.Stream.DefaultCommunity) == true)
            {
                return;
            }
            CommunityNGData_ = new ConfigureOriginalNGWord(ref PlayerStatus_.Stream.DefaultCommunity);
        }

        /// <summary>
        /// 指定した分の間に投稿したユーザーの数を返します
        /// </summary>
        /// <returns>指定した分の間に投稿したユーザーの数</returns>
        public int GetActiveCount(int min)
        {
            int num=0;
            int temp2, now;
            // The window is in seconds, so it can be compared with Unix-time comment dates.
            int hmsec = min * 60;
            now = int.Parse(NicoLibrary.NicoTime.ToUnixTime());

            for (int i = 0; i < CommnetUseres_.CommnetUserDataList.Count; i++)
            {
                temp2 = int.Parse(CommnetUseres_.CommnetUserDataList[i].CommentData.Date);
                if (now - temp2 < hmsec)
                {
                    //プレ垢を除く
                    if (CommnetUseres_.CommnetUserDataList[i].CommentData.Premium < 2 || CommnetUseres_.CommnetUserDataList[i].CommentData.Premium > 7)
                    {
                        num++;
                    }
                }
            }

            return num;
        }

        public int GetCommentIndexByNumber(int num,int idx)
        {
            int result = -1;
            // The style of the newest comment number decides the match. Numbers of three digits or
            // fewer must equal num exactly; longer ones match when they end with num. The search
            // runs backwards from idx, and the list must not be empty.
            if (LiveCommentDataList[LiveCommentDataList.Count - 1].No.Length <= 3)
            {
                for (int i = idx; i >= 0; i--)
                {
                    if (string.IsNullOrEmpty(LiveCommentDataList[i].No) == true)
                    {
                        continue;
                    }
                    if (LiveCommentDataList[i].No.Equals(num.ToString()) == true)
                    {
                        result = i;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                for (int i = idx; i >= 0; i--)
                {
                    if (string.IsNullOrEmpty(LiveCommentDataList[i].No) == true)
                    {
                        continue;
                    }
                    // An ending match returns the most recent comment at or before idx whose
                    // number ends with num's digits.
                    if (LiveCommentDataList[i].No.EndsWith(num.ToString()) == true)
                    {
                        result = i;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 全部屋用の初期化
        /// </summary>
        /// <param name="e"></param>
        public void InitializeForAllRooms(ref NiconamaComment e)
        {
            // Members are copied before the connection flag so the other block starts with the
            // full shared state.
            CopyForAllRooms(ref e);
            UpdateConnectingStatus(e.IsConnected);
        }

        /// <summary>
        /// 全部屋用のメンバ変数コピー
        /// </summary>
        /// <param name="e"></param>
        public void CopyForAllRooms(ref NiconamaComment e)
        {
            LiveNum_ = e.LiveNum;
            BasicElapsedTime_ = e.BasicElapsedTime;
            ElapsedTime_ = e.ElapsedTime;
            RoomLabel = e.RoomLabel;
            IsPresenter = e.IsPresenter;
            CommentInfo_ = e.CommentInfo;
            WrittenComment_ = e.WrittenComment;
            PlayerStatus_ = e.PlayerStatus;
            PublishStatus_ = e.PublishStatus;
            LiveInfo_ = e.LiveInfo;
            HeartBeat_ = e.HeartBeat;

            // The blocked-word data is rebuilt and copied so each block holds its own instance and
            // closing one does not close the other's. A null source stays null.
            if (e.CommunityNGData != null)
            {
                CommunityNGData_ = new ConfigureOriginalNGWord(e.CommunityNGData.NGListFileName, e.CommunityNGData.NGUserNum, e.CommunityNGData.NGWordNum);
                CommunityNGData_.Copy(e.CommunityNGData);
            }
            else
            {
                CommunityNGData_ = e.CommunityNGData;
            }

            WatchingMembersMaxNum_ = e.WatchingMembersMaxNum;
            ReadingOutStartIndex_ = e.ReadingOutStartIndex;
            SentCommentRepeatCount_ = e.SentCommentRepeatCount;
        }

        /// <summary>
        /// 自身の接続ステータス更新
        /// </summary>
        /// <param name="b"></param>
        public void UpdateConnectingStatus(bool b)
        {
            IsConnected_ = b;
        }
        #region プロパティ

        /// <summary>
        /// ニコ生ユーザーのクッキー情報を格納します
        /// </summary>
        public System.Net.CookieContainer NicoCC
        {
            get { return NicoCC_; }
        }

        /// <summary>
        /// 同時視聴者数の最大値。参加者数に１０加算したものが格納されています
        /// 正式には取得できないので非公式
        /// </summary>
        public int WatchingMembersMaxNum
        {
            get { return WatchingMembersMaxNum_; }
        }

        /// <summary>
        /// 最初に読み上げ処理をスタートする添字
        /// 接続した最初はコメントがものすごい数こちらに飛んでくるので自分の出力をスタートする添字をセットしている
        /// 添字依存の処理ってどうよって思う人もいると思うけど、この時のコメント文数の添字はほぼコメント文数＝添字になってるので問題は無い
        /// </summary>
        public int ReadingOutStartIndex
        {
            get { return ReadingOutStartIndex_; }
            set { ReadingOutStartIndex_ = value; }
        }

        public int SentCommentRepeatCount
        {
            get { return SentCommentRepeatCount_; }
            set { SentCommentRepeatCount_ = value; }
        }

        public int LatestCommentCount
        {
            get { return LatestCommentCount_; }
            set { LatestCommentCount_ = value; }
        }

        /// <summary>
        /// HeartBeat情報
        /// </summary>
        public NicoLibrary.NicoLiveAPI.NicoLiveHeartBeat HeartBeat
        {
            get { return HeartBeat_; }
            set { HeartBeat_ = value; }
        }
        /// <summary>
        /// NGデータ
        /// </summary>
        public ConfigureOriginalNGWord CommunityNGData
        {
            get { return CommunityNGData_; }
            set { CommunityNGData_ = value; }
        }
        
        /// <summary>
        /// コメントしたユーザーの情報
        /// </summary>
        public CommnetUser CommnetUseres
        {
            get { return CommnetUseres_; }
            set { CommnetUseres_ = value; }
        }

        #endregion

        public override void Close()
        {
            // The base connection closes first, then the blocked-word data is closed, written out
            // only when IsWriteCommunityNG_ is set, and the user list is closed.
            base.Close();

            if (CommunityNGData_ != null)
            {
                CommunityNGData_.Close(true, IsWriteCommunityNG_);
            }
            if (CommnetUseres_ != null)
            {
                CommnetUseres_.Close();
            }
        }
    }
}
