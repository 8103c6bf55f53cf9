/*
 * Extends the base live-comment connection with broadcast heartbeat polling, community lookup, NG
 * word data and a list of commenting users. The constructor builds the heartbeat and user list
 * from the same cookie container and live number. GetComment must succeed first, since it loads
 * the player status that the elapsed time and community NG data depend on. GetHeartBeat is then
 * polled and turns failures into status messages. Close, reached directly or through Dispose,
 * shuts the base connection and then each helper that was created.
 */
using System;
using System.Net;
using NicoLibrary;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveAPI;
using NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer
{
	/// <summary>
	/// ニコ生コメント表示、HeartBeat取得クラス
	/// </summary>
	public class NiconamaComment : NicoLiveComment, IDisposable
	{
	#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="cc">ログイン済みのCookieContainerの参照</param>
		public NiconamaComment( ref CookieContainer cc, string livenum ) : base(ref cc, livenum )
		{
			WatchingMembersMaxNum_ = 0;
			ReadingOutStartIndex_ = 0;
			SentCommentRepeatCount_ = 0;

			// The heartbeat shares the caller's cookie container, so it polls with the same login
			// as the comment connection.
			HeartBeat_ = new NicoLiveHeartBeat( ref cc, ref livenum );
			CommnetUseres_ = new CommnetUser();
		}
	#endregion

		/// <summary>
		/// 通信終了
		/// </summary>
		private void ReleaseResources()
		{
			Close();
		}

	#region 番組情報
		/// <summary>
		/// 番組情報取得
		/// </summary>
		/// <returns>取得判定</returns>
		public bool GetComment()
		{
			bool sRet = GetCommentData();
			if( sRet )//正常取得
			{
				// Keeps the heartbeat on the same live number as the comment connection once the
				// base fetch has succeeded.
				HeartBeat_.LiveNum = LiveNum_;

				InitCommunityNGData();

				// Both times are whole seconds held as strings: a Time of 1000 and a StartTime of
				// 400 give 600 seconds, shown as 00:10:00. Non-numeric text makes int.Parse throw.
				TimeSpan Ts = new TimeSpan( 0, 0, int.Parse( PlayerStatus_.Time ) - int.Parse( PlayerStatus_.Stream.StartTime ) );
				ElapsedTime_ = Ts;
				
				// TimeSpan is a value type, so this keeps a separate copy of the elapsed time as
				// it was at fetch time.
				BasicElapsedTime_ = ElapsedTime_;
			}
			return sRet;
		}

		/// <summary>
		/// 放送状態更新
		/// </summary>
		/// <returns>取得判定</returns>
		public bool GetHeartBeat()
		{
			bool sRet = HeartBeat_.GetHeartBeat();
			// A failed poll ends in a real disconnect only when the connection flag is already
			// cleared. Otherwise the elapsed time is appended, as in "... ： 00:10:00", and true is
			// returned so polling continues.
			if( !sRet )//取得失敗（公式の放送終了表示の前に更新が切られるので、エラー落ちしないように判定）
			{
				if( !IsConnected_ )//通信切断フラグ
				{
					Disconnect();
					HeartBeat_.StatusMsg = "この放送は終了しました。ネットワークを切断しました。";
					sRet = false;
				}
				else
				{
					if( HeartBeat_.StatusMsg == string.Empty )HeartBeat_.StatusMsg = "HeartBeat情報が取得できませんでした";

					HeartBeat_.StatusMsg += " ： " + ElapsedTime_.Hours.ToString("00") + ":" + ElapsedTime_.Minutes.ToString("00") + ":" + ElapsedTime_.Seconds.ToString("00");

					sRet = true;//通信断はDisconnect()で切断できる
				}
			}

			return sRet;
		}


		/// <summary>
		/// コミュニティ情報取得
		/// </summary>
		/// <returns>取得判定</returns>
		public bool GetCommunityInfo()
		{
			int sMax;

			NicoExtractCommunityPage sCommPage = null;

			//コミュニティ情報取得
			sCommPage = new NicoExtractCommunityPage( ref NicoCC_, LiveInfo_.CommunityInfo.Num );
			sCommPage.GetCommunityInfo();
			LiveInfo_.CommunityInfo = sCommPage.CommunityInfo;//一時保存

			if( LiveInfo_.CommunityInfo.Status == CommunityStatus.VALID )
			{
				// For example, 120 members gives 130, while 495 gives 505, which is capped to 500.
				// A non-numeric member count makes int.Parse throw.
				sMax = int.Parse(LiveInfo_.CommunityInfo.ParticipationMembersMaxNum) + 10;//加入メンバー最大数 + 10
				if (sMax > 500) sMax = 500;//ウォッチメンバー最大数上限、コレ以上にすると切断される
				WatchingMembersMaxNum_ = sMax;

				LiveInfo_.CommunityInfo.StatusMsg = string.Empty;
			}
			else
			{
				// On any status other than VALID, WatchingMembersMaxNum_ keeps its earlier value
				// and only the message changes.
				if( LiveInfo_.CommunityInfo.Status == CommunityStatus.NONE )
				{
					LiveInfo_.CommunityInfo.StatusMsg = "クローズコミュニティです。";
				}
				else if( LiveInfo_.CommunityInfo.Status == CommunityStatus.NOTFOUND )
				{
					LiveInfo_.CommunityInfo.StatusMsg = "コミュニティが見つかりませんでした。";
				}
				else
				{
					LiveInfo_.CommunityInfo.StatusMsg = "コミュニティに接続できませんでした。";
				}

				return false;
			}
			return true;
		}


		//NGワードデータ初期化
		public void InitCommunityNGData()
		{
			// Without a default community, CommunityNGData_ keeps its previous value, which may
			// still be null.
			if( string.IsNullOrEmpty( PlayerStatus_.Stream.DefaultCommunity ) )return;
			CommunityNGData_ = new ConfigureOriginalNGWord( ref PlayerStatus_.Stream.DefaultCommunity );//初期化
		}

		/// <summary>
		/// ニコニコの運営NG取得
		/// </summary>
		/// <returns>成否</returns>
		public bool GetOfficialNG()
		{
			// Both the cookie container and the live number are needed. If either is missing, no
			// NG object is created and false is returned.
			if( NicoCC_ != null && (!string.IsNullOrEmpty( LiveNum_ )) )
			{
				OfficialNGWord_ = new NicoLiveOfficialNG( ref NicoCC_, LiveNum_ );
				if( !OfficialNGWord_.GetOfficialNGWord() )return false;
				return true;
			}

			return false;
		}
	#endregion

	#region コメントユーザー関係


		/// <summary>
		/// 指定分間の生主以外のアクティブ数を返す
		/// </summary>
		/// <param name="min">指定分数</param>
		/// <returns>アクティブ数</returns>
		public int GetActiveCount( int min )
		{
			int i;
			int sRet = 0;
			// With min = 5 the window is 300 seconds: a comment written 299 seconds ago counts,
			// while one written 300 seconds ago does not.
			int sSec = min * 60;
			int sCurSec = int.Parse( NicoTime.ToUnixTime() );
			int sWritten;
			for( i = 0; i < CommnetUseres_.CommnetUserDataList.Count; i++ )
			{
				sWritten = int.Parse( CommnetUseres_.CommnetUserDataList[ i ].CommentData.Date );
				if( sCurSec - sWritten < sSec )
				{
					// Entries whose Premium value lies from 2 to 7 inclusive are left out of the
					// count.
					if( CommnetUseres_.CommnetUserDataList[ i ].CommentData.Premium < 2 || CommnetUseres_.CommnetUserDataList[ i ].CommentData.Premium > 7 )
					{
						sRet++;
					}
				}
			}

			return sRet;
		}
	#endregion

		/// <summary>
		/// 切断
		/// </summary>
		public override void Close()
		{
			// The null checks are needed because the NG objects exist only after
			// InitCommunityNGData or GetOfficialNG has created them.
			base.Close();

			if( CommunityNGData_ != null )CommunityNGData_.Close( true );

			if( OfficialNGWord_ != null )OfficialNGWord_.Close();
			if( CommnetUseres_ != null )CommnetUseres_.Close();
		}


		#region アクセサ
		public CookieContainer NicoCC
		{
			get{ return NicoCC_; }
		}
		//加入メンバ最大数
		public int WatchingMembersMaxNum
		{
			get{ return WatchingMembersMaxNum_; }
		}
		//読み上げ開始インデックス（過去ログを読み飛ばすため）
		public int ReadingOutStartIndex
		{
			set{ ReadingOutStartIndex_ = value; }
			get{ return ReadingOutStartIndex_; }
		}

		//重複コメントスパム判定コメント数
		public int SentCommentRepeatCount
		{
			set{ SentCommentRepeatCount_ = value; }
			get{ return SentCommentRepeatCount_; }
		}
		//ニコ生heartbeat取得
		public NicoLiveHeartBeat HeartBeat
		{
			// Replacing the heartbeat means later GetComment calls update the live number on the
			// new object.
			set{ HeartBeat_ = value; }
			get{ return HeartBeat_; }
		}
		//NGデータ
		public ConfigureOriginalNGWord CommunityNGData
		{
			get { return CommunityNGData_; }
		}

		//ニコニコ運営の番組内NG
		public NicoLiveOfficialNG OfficialNGWord
		{
			get { return OfficialNGWord_; }
		}
		//コメント投稿者
		public CommnetUser CommnetUseres
		{
			set{ CommnetUseres_ = value; }
			get{ return CommnetUseres_; }
		}
	#endregion

	#region IDisposableメンバ

		protected virtual void Dispose( bool disposing )
		{
			// Cleanup runs only when disposing is true; a false call releases nothing.
			if ( disposing )
				ReleaseResources();
		}
		
		public sealed override void Dispose()
		{
			Dispose ( true );
			// The object is already closed at this point, so the finalizer call is skipped.
			GC.SuppressFinalize ( this );
		}
	#endregion
	}
}
