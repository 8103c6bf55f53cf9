/*
 * Adds heartbeat polling, community and official NG word objects, commenter tracking and
 * multi-room support to the base live-comment client. The first room calls GetComment() to load
 * its message server details and set the elapsed time. Each further room copies shared state from
 * it through InitializeForAllRooms, then calls GetComment(source, label). That call derives its
 * own server address, port and thread by offsetting the source room's values by the difference in
 * room labels. Close, which Dispose also reaches, calls base.Close and then closes the NG data,
 * official NG and commenter objects that exist.
 */
using System;
using System.Collections.Generic;
using NicoLibrary;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoLiveAPI;
using System.IO;
using NicoLibrary.NicoScraper;
using System.Web;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// PublishStatus情報、PlayerStatus情報、主コメントサーバへの接続を扱うクラス
    /// </summary>
    public partial class NiconamaComment : NicoLiveComment, IDisposable
    {
        /// <summary>
        /// Passed as the second argument to CommunityNGData_.Close, and also decides whether the
        /// source-based GetComment builds community NG data.
        /// </summary>
        private bool IsWriteCommunityNG_;
        private NicoLiveHeartBeat HeartBeat_;
        /// <summary>
        /// Filled elsewhere and read by GetActiveCount; each instance starts with its own empty
        /// CommnetUser.
        /// </summary>
        private CommnetUser CommnetUseres_;
        private ConfigureOriginalNGWord CommunityNGData_;
        private NicoLiveOfficialNG OfficialNGWord_;
        /// <summary>
        /// Stays 0 until GetCommunityInfo succeeds; after that it is at most 500.
        /// </summary>
        private int WatchingMembersMaxNum_;
        /// <summary>
        /// ReadingOutStartIndex_ and SentCommentRepeatCount_ are only read and written through
        /// properties here and are copied between rooms by CopyForAllRooms; LatestCommentCount_ is
        /// not copied.
        /// </summary>
        private int ReadingOutStartIndex_;
        private int SentCommentRepeatCount_;
        private int LatestCommentCount_;

        /// <summary>
        /// NicoLiveCommentのコンストラクタの機能に加え、HeartBeartもコンストラクトする機能を持つコンストラクタ
        /// </summary>
        /// <param name="cc">接続に使用するクッキークラスのポインタ</param>
        /// <param name="livenum">コメントを取得したい放送のID</param>
        public NiconamaComment(ref System.Net.CookieContainer cc, string livenum)
            :base(ref cc, livenum)
        {
            //メンバ変数を初期化
            Initialize(ref cc, livenum);
            // This constructor always enables writing community NG data on Close.
            IsWriteCommunityNG_ = true;
        }

        /// <summary>
        /// NicoLiveCommentのコンストラクタの機能に加え、HeartBeartもコンストラクトする機能を持つコンストラクタ
        /// </summary>
        /// <param name="cc">接続に使用するクッキークラスのポインタ</param>
        /// <param name="livenum">コメントを取得したい放送のID</param>
        public NiconamaComment(ref System.Net.CookieContainer cc, string livenum,bool isWriteCommNG)
            :base(ref cc, livenum)
        {
            //メンバ変数を初期化
            Initialize(ref cc, livenum);
            IsWriteCommunityNG_ = isWriteCommNG;
        }

        /// <summary>
        /// メンバ変数を初期化
        /// </summary>
        /// <param name="cc">接続に使用するクッキークラスのポインタ</param>
        /// <param name="livenum">コメントを取得したい放送のID</param>
        void Initialize(ref System.Net.CookieContainer cc, string livenum)
        {
            //最大聴講数は、コミュニティ情報を取得して初めてわかるので、
            //0で初期化
            WatchingMembersMaxNum_ = 0;

            //コメントの読み上げの位置
            ReadingOutStartIndex_ = 0;

            //コメントリピートカウンタ
            SentCommentRepeatCount_ = 0;

            //最後に取得したコメントの数を初期化
            LatestCommentCount_ = 0;

            //HeartBeat情報クラスの初期化
            HeartBeat_ = new NicoLiveHeartBeat(ref cc, ref livenum);
            // The heartbeat made here is replaced by the source room's heartbeat when
            // GetComment(source, ...) or CopyForAllRooms runs.
            CommnetUseres_ = new CommnetUser();
        }

        /// <summary>
        /// 全部屋同時接続の場合に、新しく部屋に接続する時に呼ばれる。
        /// 別の部屋にすでに接続していた場合は、その部屋から情報を引用し
        /// 無駄な通信を行わないことでコメント取得にかかる時間を短くする。
        /// </summary>
        /// <returns></returns>
        public bool GetComment(ref NiconamaComment source, RoomLabels roomLabel, bool fetchPastComments)
        {
            // The server number is the text before the first dot with "msg" removed, so
            // "msg102.live.nicovideo.jp" gives 102. An address without a dot makes Remove throw,
            // and non-numeric text makes Int32.Parse throw. HeartBeat_ and LiveInfo_ are assigned
            // from source, so the rooms share those objects.
            int AFirstNum, APort;
            string tempString = null;

            //HeatBeat情報はすでに引用した値と同じ
            HeartBeat_ = source.HeartBeat;
            //LiveInfoも使いまわし
            LiveInfo_ = source.LiveInfo;

            //RoomLabelを代入
            this.RoomLabel = roomLabel;
            //RoomLabelを更新
            if (roomLabel == RoomLabels.Arena)
            {
                // Only these six labels set the display text; any other RoomLabels value leaves
                // the previous text in place.
                PlayerStatus_.User.RoomLabel = "アリーナ";
            }
            if (roomLabel == RoomLabels.StandingA)
            {
                PlayerStatus_.User.RoomLabel = "立ち見A列";
            }
            if (roomLabel == RoomLabels.StandingB)
            {
                PlayerStatus_.User.RoomLabel = "立ち見B列";
            }
            if (roomLabel == RoomLabels.StandingC)
            {
                PlayerStatus_.User.RoomLabel = "立ち見C列";
            }
            if (roomLabel == RoomLabels.StandingD)
            {
                PlayerStatus_.User.RoomLabel = "立ち見D列";
            }
            if (roomLabel == RoomLabels.StandingE)
            {
                PlayerStatus_.User.RoomLabel = "立ち見E列";
            }

            //プレミアム情報を更新
            PlayerStatus_.User.IsPremium = source.PlayerStatus.User.IsPremium;
            //ユーザーIDを更新
            PlayerStatus_.User.UserId = source.PlayerStatus.User.UserId;

            //放送情報をコピー
            PlayerStatus_.Stream = source.PlayerStatus.Stream;

            /*MSの情報更新*********************/
            //MSのアドレス情報を切り分け
            tempString = source.PlayerStatus.MS.Addr.Remove(source.PlayerStatus.MS.Addr.IndexOf('.'));

            //123.msgxxx.live.nicovideo.jpという部分を切り出し。
            tempString = tempString.Replace("msg", "");

            //取得したMSのアドレスを数字に変換
            AFirstNum = System.Int32.Parse(tempString);
            //取得したMSのポート番号を数字に変換
            APort = System.Int32.Parse(source.PlayerStatus.MS.Port);

            //Roomの差分情報を比較して代入
            int RoomComparator = (int)source.RoomLabel * -1 + (int)roomLabel;
            //引用した部屋情報をもとに、このクラスの部屋情報を設定
            APort = APort + RoomComparator;

            /*MSのポート番号は2805～2814の範囲にあるので、範囲を超えたら、
             * MSのアドレス、ポートの番号を調節する。*/
            if (APort > 2814)
            {
                // Each server number holds ten ports, 2805–2814, and server numbers wrap within
                // 101–104. Example: msg104 at port 2813 with a difference of +2 gives 2815, which
                // becomes port 2805 on server 105, which wraps to 101. One step only corrects
                // differences between -10 and +10.
                APort -= 10;
                AFirstNum += 1;
                if (AFirstNum > 104)
                {
                    AFirstNum -= 4;
                }
            }
            else if (APort < 2805)
            {
                // Example: msg101 at port 2806 with a difference of -3 gives 2803, which becomes
                // port 2813 on server 100, which wraps to 104.
                APort += 10;
                AFirstNum -= 1;
                if (AFirstNum < 101)
                {
                    AFirstNum += 4;
                }
            }
            /*MSのアドレス情報を変更したので、PlayerStatusのMSの情報を更新*/
            PlayerStatus_.MS.Addr = "msg" + AFirstNum + ".live.nicovideo.jp";
            //MSのポート情報を更新
            PlayerStatus_.MS.Port = APort.ToString();
            //MSのスレッド情報を更新
            tempString = (Int32.Parse(source.PlayerStatus.MS.Thread) + RoomComparator).ToString();
            // The thread number moves by the same room difference with no wrapping; source thread
            // "1000" with a difference of +2 gives "1002".
            PlayerStatus_.MS.Thread = tempString;

            /***********************/

            if (IsWriteCommunityNG_)
            {
                // If the stream has no default community, InitCommunityNGData returns early and
                // CommunityNGData_ keeps its current value.
                InitCommunityNGData();
            }

            //コメントの引用ではなく、取得を行うかどうか
            if (fetchPastComments == true)
            {
                //コメントを取得
                return GetCommentData(ref this.PlayerStatus.MS.Addr, ref this.PlayerStatus.MS.Port, ref this.PlayerStatus.MS.Thread);
            }
            // When fetchPastComments is false, the overload with a trailing 0 is used; the
            // three-argument form is used otherwise.
            return GetCommentData(ref this.PlayerStatus.MS.Addr, ref this.PlayerStatus.MS.Port, ref this.PlayerStatus.MS.Thread, 0);
        }

        /// <summary>
        /// 全部屋同時接続の場合に、新しく部屋に接続する時に呼ばれる。
        /// 別の部屋にすでに接続していた場合は、その部屋から情報を引用し
        /// 無駄な通信を行わないことでコメント取得にかかる時間を短くする。
        /// </summary>
        /// <returns></returns>
        public bool GetComment(ref NiconamaComment source, RoomLabels roomLabel)
        {
            // This two-argument form always fetches comments (fetchPastComments is true).
            return (GetComment(ref source, roomLabel, true));
        }

        /// <summary>
        /// Comment情報を取得するためのメッセージサーバの情報を取得する。
        /// </summary>
        /// <returns></returns>
        public bool GetComment()
        {
            //Laodは引用を考慮しないので、そのままLoadを実行
            bool ret = GetCommentData();
            // The no-argument GetCommentData loads everything from the server itself; heartbeat,
            // NG data and time are set up only when it succeeds.
            if (ret)
            {
                //HeartBeat情報にLiveIDを設定
                HeartBeat.LiveNum = LiveNum_;

                //共通コメントデータ記録オブジェクトを初期化
                InitCommunityNGData();

                // Both values are parsed as whole seconds, and their difference is the elapsed
                // time since the stream started. Example: Time 1000 and StartTime 400 give 600
                // seconds, which is 00:10:00. Non-numeric text throws.
                TimeSpan SubTime = new TimeSpan(0, 0, Int32.Parse(PlayerStatus_.Time) - Int32.Parse(PlayerStatus_.Stream.StartTime));
                this.ElapsedTime_ = SubTime;
                // BasicElapsedTime_ keeps the elapsed time at connect; CopyForAllRooms passes it
                // to the other rooms.
                this.BasicElapsedTime_ = ElapsedTime_;
            }

            return ret;
        }

        /// <summary>
        /// 放送が続いている間繰り返し行われるHeartBeatを取得する。
        /// また、取得した情報は、面倒くさいのでClassメンバに直接情報を持つのではなく
        /// メモリがパンクしないように本体は別クラスが持っていて、参照が保持している。
        /// </summary>
        /// <returns></returns>
        public new bool GetHeartBeat()
        {
            //Load
            bool ret = HeartBeat_.GetHeartBeat();
            //情報取得失敗時の処理
            if(ret != true)
            {
                // A failed poll returns false only when the connection is already down, after
                // disconnecting. While still connected, a failure is reported as true with a
                // status message instead.
                if (IsConnected_ == false)
                {
                    //接続を切って、放送も終わったことにする
                    Disconnect();
                    HeartBeat_.StatusMsg = "この放送は終了しました。ネットワークを切断しました。";
                    return false;
                }
                //StatusLabelは多分どっか別のEventで変わるかもしれないので↓
                if (HeartBeat_.StatusMsg == string.Empty)
                {
                    // The default message is used only when nothing has set StatusMsg yet; an
                    // existing message is kept and extended.
                    HeartBeat_.StatusMsg = "HeartBeat情報が取得できませんでした";
                }
                /*一応失敗しても共通は時間は記録*/
                int sm = ElapsedTime_.Seconds;
                int mn = ElapsedTime_.Minutes;
                int hh = ElapsedTime_.Hours;

                // Example: 1 h 2 m 5 s appends " ： 01:02:05". Only the Hours component is used, so
                // whole days are not shown.
                HeartBeat_.StatusMsg += " ： " + hh.ToString("00") + ":" + mn.ToString("00") + ":" + sm.ToString("00");

                // The elapsed time is appended on every failed poll, so repeated failures without
                // a reset make the message longer each time.
                return (true);
            }
            return (ret);
        }

        /// <summary>
        /// 放送が属するのコミュニティの情報を取得する。
        /// </summary>
        /// <returns></returns>
        public bool GetCommunityInfo()
        {
             // The community number comes from LiveInfo_, so LiveInfo_ must be set (by GetComment
             // or CopyForAllRooms) before this runs.
             NicoExtractCommunityPage NECom = null;

            /*コミュニティ情報を取得してデータに設定*/
            NECom = new NicoExtractCommunityPage(ref NicoCC_, LiveInfo_.CommunityInfo.Num);
            NECom.GetCommunityInfo();

            if (NECom.CommunityInfo.Status == CommunityStatus.Success)
            {
                //コミュニティ情報の設定
                LiveInfo_.CommunityInfo = NECom.CommunityInfo;

                /*最大聴講数を決定*/
                //(今の参加人数＋１０)と(５００)の小さい方を最大聴講数とする
                int maxwatchnum = Int32.Parse(LiveInfo_.CommunityInfo.ParticipationMembersMaxNum) + 10;
                // The cap is the member count plus 10, limited to 500. Example: 120 members gives
                // 130; 495 members gives 505, which becomes 500.
                if (maxwatchnum > 500)
                {
                    maxwatchnum = 500;
                }
                WatchingMembersMaxNum_ = maxwatchnum;
                // On success the whole CommunityInfo object is replaced by the fetched one and its
                // message cleared.
                LiveInfo_.CommunityInfo.StatusMsg = string.Empty;
                return true;
            }
            /*コミュニティをクローズしていると、LiveInfoの情報は不正確っぽい*/
            else if (NECom.CommunityInfo.Status == CommunityStatus.Close)
            {
                // On every failure path the old CommunityInfo stays, only its StatusMsg changes,
                // and WatchingMembersMaxNum_ is not updated.
                LiveInfo_.CommunityInfo.StatusMsg = "クローズコミュニティです。";
            }
            else if (NECom.CommunityInfo.Status == CommunityStatus.NotFound)
            {
                LiveInfo_.CommunityInfo.StatusMsg = "コミュニティが見つかりませんでした。";
            }
            else
            {
                LiveInfo_.CommunityInfo.StatusMsg = "コミュニティに接続できませんでした。";
            }
            return false;
        }
        /// <summary>
        /// 全部屋でコメントを取得する時にしか使われない。
        /// 一部屋からx分間の放送情報を引用してDataGridViewに追加する。
        /// </summary>
        /// <param name="commentDataList">Commentの情報のリスト</param>
        public void AddAllRoomComment(ref List<LiveCommentData> commentDataList)
        {
            // A comment is skipped only when its thread differs from this room's thread and its
            // Premium is 2 to 7. Comments from other threads with any other Premium value are
            // added.
            int addedCount = 0;
            /*一部屋からx分間のコメントを順々に追加する*/
            for (int i = 0; i < commentDataList.Count; i++)
            {
                //NiconamaComment_中のスレッドの番号 が取得したコメントのスレッドの番号と異なっていて
                //かつイベント情報が入っているか
                if (!this.PlayerStatus_.MS.Thread.Equals(commentDataList[i].Thread) && commentDataList[i].Premium > 1 && commentDataList[i].Premium < 8)
                {
                    continue;
                }
                LiveCommentDataList_.Add(commentDataList[i]);
                addedCount++;
            }

            // When nothing was added, no ShowComment event is raised.
            if (addedCount == 0)
            {
                return;
            }
            //追加を終えたら、(主)イベントハンドラに通知する
            NicoMessageServerConnecter.ShowCommentEventArgs tempArgs = new NicoMessageServerConnecter.ShowCommentEventArgs(LiveCommentDataList_);
            // The event carries the whole accumulated list, not just the comments added in this
            // call.
            this.OnShowComment(tempArgs);
        }

        /// <summary>
        /// 現在取得しているプレーヤーステータス情報、放送情報、MSのログのファイル名、コメントの数で設定情報を取るメソッド。
        /// </summary>
        /// <param name="path">ログファイル名の指定 形式は　live**********.log</param>
        public void WriteLogFile(ref string path)
        {
            // Delegates to the overload with false as the second argument.
            WriteLogFile(ref path, false);
        }

        /// <summary>
        /// 共通NGデータを初期化
        /// </summary>
        void InitCommunityNGData()
        {
            // Close and CopyForAllRooms both check CommunityNGData_ for null, because this early
            // return can leave it null.
            if (string.IsNullOrEmpty(PlayerStatus_.Stream.DefaultCommunity))
            {
                return;
            }
            this.CommunityNGData_ = new ConfigureOriginalNGWord(ref PlayerStatus_.Stream.DefaultCommunity);
        }

        /// <summary>
        /// 公式NGのワードを取得
        /// </summary>
        public bool GetOfficialNG()
        {
            //引用できないかも
            if (NicoCC_ == null || String.IsNullOrEmpty(LiveNum_))
            {
                // Returns false without any network call when there is no cookie container or live
                // number.
                return false;
            }
            else
            {
                // Each call builds a new NicoLiveOfficialNG and replaces the previous one.
                this.OfficialNGWord_ = new NicoLiveOfficialNG(ref NicoCC_, LiveNum_);
                if(OfficialNGWord_.GetOfficialNGWord() == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 引数で指定された時間内に書きこんだIPの数を数える。
        /// </summary>
        /// <param name="minute">何分前まで</param>
        /// <returns></returns>
        public int GetActiveCount(int minute)
        {
            int i, ret = 0, writetime;
            // Counts entries in CommnetUserDataList whose comment Date (Unix seconds) is less than
            // minute*60 seconds old, skipping entries with Premium 2 to 7. Example: minute 5 gives
            // 300; an entry 120 s old counts, one exactly 300 s old does not.
            int sub = minute * 60;
            int now = Int32.Parse(NicoTime.ToUnixTime());
            for (i = 0; i < CommnetUseres_.CommnetUserDataList.Count; i++)
            {
                writetime = Int32.Parse(CommnetUseres_.CommnetUserDataList[i].CommentData.Date);
                if (now - writetime < sub)
                {
                    if (CommnetUseres_.CommnetUserDataList[i].CommentData.Premium >= 2 && CommnetUseres_.CommnetUserDataList[i].CommentData.Premium <= 7)
                    {
                        continue;
                    }
                    ret++;
                }
            }
            return (ret);
        }

        public int GetCommentIndexByNumber(int find)
        {
            // Searches from the end and compares each No string with find as decimal text. It
            // returns the index of the last match, or -1 when there is none; entries with no
            // number are skipped.
            int i, ret = -1;
            /*末尾からの方が検出が速いかも*/
            for (i = base.LiveCommentDataList.Count - 1; i >= 0; i--)
            {
                if (String.IsNullOrEmpty(base.LiveCommentDataList[i].No))
                {
                    continue;
                }
                else if (base.LiveCommentDataList[i].No.Equals(find.ToString()))
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 全部屋コメントの時に、部屋共通の情報を更新する
        /// </summary>
        /// <param name="source"></param>
        public void InitializeForAllRooms(ref NiconamaComment source)
        {
            /*読み取り専用じゃないと循環参照になるプロパティは忘れずに更新しよう*/
            //LiveNum
            CopyForAllRooms(ref source);
            // The connection flag is set after the copy so this room reports the same connected
            // state as the source.
            UpdateConnectingStatus(source.IsConnected);
        }

        /// <summary>
        /// 全部屋同時接続時に共通の情報を更新する。
        /// </summary>
        /// <param name="source"></param>
        public void CopyForAllRooms(ref NiconamaComment source)
        {
            //放送ナンバー
            LiveNum_ = source.LiveNum;
            //一部屋からの切り出し「ではなくコピー」してから配列に突っ込みましょ
            BasicElapsedTime_ = source.BasicElapsedTime;
            // These fields are assigned from source, so object-typed values end up shared with the
            // source room.
            ElapsedTime_ = source.ElapsedTime;
            RoomLabel = source.RoomLabel;
            IsPresenter = source.IsPresenter;
            CommentInfo_ = source.CommentInfo;
            //コメメント用の共通の情報もコピー
            WrittenComment_ = source.WrittenComment;
            //プレイヤステータス
            PlayerStatus_ = source.PlayerStatus;
            //公開ステータス
            PublishStatus_ = source.PublishStatus;
            //放送情報
            LiveInfo_ = source.LiveInfo;
            //Heartbeat
            HeartBeat_ = source.HeartBeat;

            /*共通NG*/
            //これは参照渡しだから弄ると読み込み順序が変わっちゃうから忘れないように…
            if (source.CommunityNGData != null)
            {
                // Community NG data is rebuilt with the source's file name and counts and then
                // filled by Copy, so this room gets its own NG object.
                CommunityNGData_ = new ConfigureOriginalNGWord(source.CommunityNGData.NGListFileName, source.CommunityNGData.NGUserNum, source.CommunityNGData.NGWordNum);
                CommunityNGData_.Copy(source.CommunityNGData);
            }
            else
            {
                //とりあえず応急処置ー
                CommunityNGData_ = source.CommunityNGData;
            }

            //最大聴講可能数
            WatchingMembersMaxNum_ = source.WatchingMembersMaxNum;
            //コメントの読み上げの位置
            ReadingOutStartIndex_ = source.ReadingOutStartIndex;
            //コメントリピートカウンタ
            SentCommentRepeatCount_ = source.SentCommentRepeatCount;
        }

        /// <summary>
        /// 現在の接続ステータスを設定する。
        /// </summary>
        /// <param name="isConnected"></param>
        public void UpdateConnectingStatus(bool isConnected)
        {
            // The GetHeartBeat failure path reads this flag to decide whether to disconnect.
            this.IsConnected_ = isConnected;
        }

        /// <summary>
        /// 共通コメントデータを書き込むか、オフィシャルNGNWord記録オブジェクトをクローズ
        /// メインループ終了後に呼ばれる。
        /// </summary>
        public override void Close()
        {
            // base.Close runs first, then each local object that exists is closed; the community
            // NG data is told whether to write through IsWriteCommunityNG_.
            base.Close();

            if(CommunityNGData_ != null)
            {
                //共通コメントを書き込む
                CommunityNGData_.Close(true, IsWriteCommunityNG_);
            }

            if (this.OfficialNGWord_ != null)
            {
                this.OfficialNGWord_.Close();
            }

            if (this.CommnetUseres_ != null)
            {
                this.CommnetUseres_.Close();
            }
        }

        void ReleaseManagedResources()
        {
            // Dispose reaches Close through here, so calling Close and then Dispose runs Close
            // twice.
            this.Close();
        }

        /*プロパティ*/
        public System.Net.CookieContainer NicoCC
        {
            get
            {
                return this.NicoCC_;
            }
        }

        public int WatchingMembersMaxNum
        {
            get
            {
                return this.WatchingMembersMaxNum_;
            }
        }

        public int ReadingOutStartIndex
        {
            set
            {
                // No range check is made; callers are responsible for keeping the index valid for
                // the comment list.
                this.ReadingOutStartIndex_ = value;
            }
            get
            {
                return this.ReadingOutStartIndex_;
            }
        }

        public int SentCommentRepeatCount
        {
            set
            {
                this.SentCommentRepeatCount_ = value;
            }
            get
            {
                return this.SentCommentRepeatCount_;
            }
        }

        public int LatestCommentCount
        {
            set
            {
                this.LatestCommentCount_ = value;
            }
            get
            {
                return this.LatestCommentCount_;
            }
        }

        /// <summary>
        /// HeartBeat情報を管理するクラスにアクセスするアクセサ
        /// </summary>
        public NicoLiveHeartBeat HeartBeat
        {
            get
            {
                return this.HeartBeat_;
            }
            set
            {
                // The setter lets rooms share one heartbeat object, as GetComment(source, ...)
                // does.
                this.HeartBeat_ = value;
            }
        }

        /// <summary>
        /// Communityの共通NGオブジェクトにアクセスするアクセサ
        /// </summary>
        public ConfigureOriginalNGWord CommunityNGData
        {
            get
            {
                return this.CommunityNGData_;
            }
            set
            {
                // Close uses whatever object is stored here, so an object set from outside is
                // closed with this room.
                this.CommunityNGData_ = value;
            }
        }
        public NicoLiveOfficialNG OfficialNGWord
        {
            get
            {
                return this.OfficialNGWord_;
            }
        }
        public CommnetUser CommnetUseres
        {
            set
            {
                this.CommnetUseres_ = value;
            }
            get
            {
                return this.CommnetUseres_;
            }
        }
        /// <summary>
        /// Does work only when disposing is true; there is nothing to release on the finalizer
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                //マネージド リソースを解放する
                ReleaseManagedResources();
            }
        }

        #region IDisposable メンバ
        public sealed override void Dispose()
        {
            // Dispose(true) runs Close through ReleaseManagedResources.
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released everything.
            GC.SuppressFinalize(this);
        }
        #endregion

    }

}
