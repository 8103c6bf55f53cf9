/*
 * Declares the main viewer window's state: designer-created menus, toolbars, status bar, room
 * buttons, NG-user and NG-comment grids and broadcast info labels, plus the settings, cookies,
 * clients, plugin event delegates and timing counters that the rest of this partial class shares.
 * Both constructors build the controls through InitializeComponent. One of them also pre-fills the
 * live number text box and records whether startup should be minimized. DisposeComponents disposes
 * the designer container and then calls DisposeBouyomiChan.
 */
using MISAZO.Utility;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Plugin;

namespace NiconamaCommentViewer
{
    public partial class Form1 : Form, IPluginHost
    {
        /// <summary>
        /// Designer container: disposing it disposes every component added to it. The field is null
        /// until InitializeComponent assigns it, which is why DisposeComponents checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmi_File;
        private ToolStripMenuItem tsmi_OpenCommentLog;
        private ToolStripMenuItem tsmi_SaveAs;
        private ToolStripMenuItem tsmi_SaveText;
        private ToolStripSeparator tsSeparator2;
        private ToolStripMenuItem tsmi_OpenCommentSubstList;
        private ToolStripMenuItem tsmi_OpenUserSettingList;
        private ToolStripSeparator tsSeparator6;
        private ToolStripMenuItem tsmi_OpenSettingDir;
        private ToolStripSeparator tsSeparator7;
        private ToolStripMenuItem tsmi_Close;
        private ToolStripMenuItem tsmi_View;
        private ToolStripMenuItem tsmi_TopMost;
        private ToolStripMenuItem tsmi_HideAnonymityComment;
        private ToolStripMenuItem tsmi_HideIdComment;
        private ToolStripSeparator tsSeparator1;
        private ToolStripMenuItem tsmi_NGShare_None;
        private ToolStripMenuItem tsmi_NGShare_Weak;
        private ToolStripMenuItem tsmi_NGShare_Moderate;
        private ToolStripMenuItem tsmi_NGShare_Strong;
        private ToolStripMenuItem tsmi_Plugin;
        private ToolStripMenuItem tsmi_Setting;
        private ToolStripMenuItem tsmi_SelectCookie;
        private ToolStripMenuItem tsmi_Option;
        private ToolStripMenuItem tsmi_Help;
        private ToolStripMenuItem tsmi_NCVManual;
        private ToolStripMenuItem tsmi_Forum;
        private ToolStripSeparator tsSeparator3;
        private ToolStripMenuItem tsmi_VersionInfo;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsStatusLabel;
        private ContextMenuStrip cms_ToolStrip;
        private ToolStripMenuItem tsmi_MenuBar;
        private ToolStripMenuItem tsmi_AddressBar;
        private ToolStripMenuItem tsmi_ToolBar;
        private ToolStripSeparator tsSeparator10;
        private ToolStripMenuItem tsmi_ToolbarFixed;
        private Label label_StartTime;
        private Label label_MemberOnly;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private DataGridView dgv_NGUser;
        private DataGridView dgv_NGComment;
        private ContextMenuStrip cms_DGVNGUserCell;
        private ToolStripMenuItem tsmi_DeleteNGUser;
        private ContextMenuStrip cms_DGVNGCommentCell;
        private ToolStripMenuItem tsmi_DeleteNGComment;
        private TextBox textBox_NGUser;
        private Button button_NGUser;
        private TextBox textBox_NGComment;
        private Button button_NGComment;
        private Label label_AudienceTotal;
        /// <summary>
        /// Fully qualified because System.Threading is also imported, and it has its own Timer
        /// type; a bare Timer here would not compile. The Forms timer raises Tick on the UI thread,
        /// so its handler may touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer_OneSec;
        private Label label_AudienceNumTotal;
        private Label label_Title;
        private Label label_BroadcasterLabel;
        private LinkLabel linkLabel_Broadcaster;
        private Label label_IllustUserPage;
        private Panel panel_ElapsedTime;
        private Label label_ElapsedTime;
        private Label label_TotalCommentNumLabel;
        private Label label_TotalCommentNum;
        private Label label_SeatingList;
        private PictureBox pictureBox_CommunityIcon;
        private LinkLabel linkLabel_CommunityTitle;
        private Label label_CommunityParticipationMembersNum;
        private Label label_TotalComer;
        private Label label_CommunityLevel;
        private Label label_CommunityEstablishmentDay;
        private ToolStripMenuItem tsmi_CopyNGUserID;
        private ToolStripSeparator tsSeparator4;
        private SaveFileDialog saveFileDialog_CommentLog;
        private OpenFileDialog openFileDialog_CommentLog;
        private Label label_AllRoomTotalCommentNumLabel;
        private Label label_AllRoomTotalCommentNum;
        private Label label_ActiveCountLabel;
        private Label label_ActiveCount;
        private Button button_UpdateHeartBeat;
        /// <summary>
        /// DoWork of a BackgroundWorker runs on a thread-pool thread, so work started through it
        /// must not touch controls directly. UI updates belong in its ProgressChanged or
        /// RunWorkerCompleted handlers, or must go through Invoke.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bw_GetHeartBeat;
        /// <summary>
        /// Designer-named grid columns: two text columns, then two text columns and two check-box
        /// columns. Which grid each set belongs to is decided where the columns are added, not by
        /// these names.
        /// </summary>
        private DataGridViewTextBoxColumn Column51;
        private DataGridViewTextBoxColumn Column52;
        private DataGridViewTextBoxColumn Column71;
        private DataGridViewTextBoxColumn Column72;
        private DataGridViewCheckBoxColumn Column73;
        private DataGridViewCheckBoxColumn Column74;

        // プラグインにイベントを伝播させる用
        private Plugin.CommentLogOpenedEventHandler commentLogOpened;
        /// <summary>
        /// Each delegate field stays null until a handler is attached, and invoking a null delegate
        /// throws, so every raise of these events needs a null check or the ?. operator.
        /// </summary>
        private Plugin.BroadcastConnectedEventHandler broadcastConnected;
        private Plugin.BroadcastDisConnectedEventHandler broadcastDisConnected;
        private Plugin.ReceivedCommentEventHandler receivedComment;
        private Plugin.WaybackCommentReceivedEventHandler waybackCommentReceived;
        private Plugin.HeartBeatUpdatedEventHandler heartBeatUpdated;
        private Plugin.SettingDirectoryChangedEventHandler settingDirectoryChanged;
        #region パーツ宣言

        private ToolStripContainer tsContainer;

        // ツールバー(1行目)
        private ToolStrip toolStrip1;
        /// <summary>
        /// Filled by the two-argument constructor when it gets a non-empty liveNum, which replaces
        /// whatever text the designer gave it.
        /// </summary>
        private ToolStripTextBox tsTextBox_LiveNum;
        private ToolStripButton tsButton_ConnectLive;
        private ToolStripButton tsButton_DisconnectLive;

        // ツールバー(2行目)
        private ToolStrip toolStrip2;
        private ToolStripButton tsButton_OpenLivePage;
        private ToolStripButton tsButton_Wayback;
        private ToolStripButton tsButton_CommentUserList;
        private ToolStripButton tsButton_SearchUser;
        private ToolStripButton tsButton_ReadOut;
        private ToolStripButton tsButton_Option;
        private ToolStripSeparator tsSeparator8;
        private ToolStripButton tsButton_AddNamaAlertFavorite;

        private ToolStripProgressBar tsProgressBar;
        private ToolTip toolTip_UI;

        private Button button_RoomArena;
        private Button button_RoomStandingA;
        private Button button_RoomStandingB;
        private Button button_RoomStandingC;

        private Panel panel_UpperFolder;

        #endregion
        // その他変数

        private bool isMinimizedStart;		// 泥時にちっちゃくするか

        private AppSetting appSetting;		// アプリ全体設定
        private UserSetting userSetting;	// 放送ごと設定

        private CookieContainer nicoCC;		// クッキー類
        /// <summary>
        /// Kept beside nicoCC as a separate list; nothing here ties the two together, so code that
        /// changes one must update the other itself.
        /// </summary>
        private List<Cookie> nicoCookieList;
        private List<string> userNameConvList;		// botにゃんがユーザー名自動取得機能用のユーザー名リスト
        private ConfigureOriginalNGWord commonNGData;		// 全体NGデータ

        // 置換設定ラッパー
        private CommentSubstitution displayCommentSubstitution;		// 表示用(1対多置換機能のみ)
        private CommentSubstitution writingCommentSubstitution;		// 書き込み用(置き換え・追記)

        // 画像
        private Image userInfoImage;				// ユーザーページに表示する画像
        private Image usRandomBgButtonImage;				// ユーザー変更ボタンに表示する画像(ランダム)
        private Image usDefaultBgButtonImage;				// ユーザー変更ボタンに表示する画像(デフォルト)

        private BouyomiChanClient bouyomiChan;		// 棒読みちゃんクライアント
        private NamaAlertClient namaAlertClient;		// ナマアラートクライアント

        private Control_CommentContainer commentContainer;	// コメントUI

        private NiconamaComment liveComment;		// 視聴中(または開いたログ)の放送
        private List<NiconamaComment> lc_AllRoomsList;	// 全部屋同時表示の時の各部屋の接続

        // プラグイン
        public IPlugin[] plugins;

        private bool isBouyomiProcess;			// 棒読みちゃん処理をするかどうか
        private bool tsbLiveNum_FirstClick;		// 生放送番号テキストボックスに初めてフォーカスが当たったか

        private int oneSecCount;				// 1秒ごとのフラグ
        private int heartBeatManualUpdateCount;	// ハートビート手動更新カウント

        private int checkElapsedTimeCount;		// 実行経過時間確認カウント
        private Stopwatch stopWatch;			// 実行経過時間カウント(秒)

        private Stopwatch stopWatch_UserNameAutoReg;	// botにゃんがユーザー名自動取得機能切り替え用(ミリ秒)
        private int userNameAutoRegCount;				// botにゃんがユーザー名自動取得機能カウント

        // ほかの部屋フォーム
        private List<Form_OtherRoom> form_OtherRoomsList;

        // なんかリスト系
        Form_CommentSubstitutionList form_CommentSubstitutionList;
        /// <summary>
        /// Both list forms are held in fields rather than created on each use, and both start null
        /// until something assigns them.
        /// </summary>
        Form_UserSettingList form_UserSettingList;

        /// <summary>
        /// フォーム作成時に強制的に生放送番号を指定するコンストラクタ
        /// </summary>
        /// <param name="liveNum"></param>
        /// <param name="isMinimized"></param>
        public Form1(string liveNum, bool isMinimized)
        {
            // Must run before the assignments below: the control fields have no initializers, so
            // tsTextBox_LiveNum is null until InitializeComponent creates it.
            InitializeComponent();

            // Both null and "" leave the designer text in place. A whitespace-only string such as
            // " " is not empty and is still copied into the box.
            if (!string.IsNullOrEmpty(liveNum))
                this.tsTextBox_LiveNum.Text = liveNum;

            // Only recorded here. The constructor does not minimize the window, so honouring the
            // flag is left to later code that reads isMinimizedStart.
            this.isMinimizedStart = isMinimized;
        }

        /// <summary>
        /// フォーム新規作成時のコンストラクタ
        /// </summary>
        public Form1()
        {
            // Nothing else is set, so isMinimizedStart keeps the bool default false and the live
            // number box keeps its designer text.
            InitializeComponent();
        }

        /// <summary>
        /// コンポーネントの後片付け
        /// </summary>
        private void DisposeComponents()
        {
            // Guards the case where components was never assigned; without it, Dispose would throw
            // a NullReferenceException.
            if (components != null)
                components.Dispose();

            // Runs whether or not components was null, so DisposeBouyomiChan's teardown is not
            // skipped when the designer container is absent.
            DisposeBouyomiChan();
        }
    }
}
