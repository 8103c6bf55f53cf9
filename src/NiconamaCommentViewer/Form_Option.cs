/*
 * Settings dialog that copies an AppSetting object into tabbed controls when it loads and writes
 * them back only when OK is pressed. Form_Option_Load fills every control from the stored
 * settings. It also keeps two parsed fonts and its own copy of the per-community list for the
 * edits. CheckedChanged handlers keep dependent controls enabled or disabled to match their parent
 * options, and the Paint handlers draw etched separator lines. button_OK_Click checks the folder
 * and executable paths, copies the control values back into appSetting, and closes with
 * DialogResult.OK. Cancel closes without touching appSetting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NicoLibrary;

namespace NiconamaCommentViewer
{
    /// <summary>設定画面</summary>
    public partial class Form_Option : Form
    {
        /// <summary>アプリケーション設定情報</summary>
        AppSetting appSetting;
        /// <summary>放送のあるコミュニティ番号</summary>
        string communityNum;
        /// <summary>放送者のRemarks情報</summary>
        string remarks;
        /// <summary>コミュごとの184設定保持リスト（コミュ毎に184するかどうかの設定を保持するリスト）</summary>
        private List<AnonymousWritingForCommunity> anonymousWritingForCommunityList;

        /// <summary>
        /// Parsed from appSetting.DGV.CommentFont in Form_Option_Load and used only to preselect
        /// the font in fontDialog1. It stays null when the stored string is empty.
        /// </summary>
        private Font commentFont;
        /// <summary>
        /// Same role as commentFont, but for the first-comment font string. It stays null when
        /// appSetting.DGV.FirstCommentFont is empty.
        /// </summary>
        private Font firstCommentFont;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="appSettingBuff"></param>
        /// <param name="communityNumBuff"></param>
        /// <param name="remarksBuff"></param>
        /// <param name="usRandomBgButtonImageBuff"></param>
        /// <param name="usDefaultBgButtonImageBuff"></param>
        public Form_Option(ref AppSetting appSettingBuff, ref string communityNumBuff, ref string remarksBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff)
        {
            // If InitializeComponent or any assignment throws, the half-built form is disposed
            // before the exception is rethrown. This keeps already-created controls from being
            // left undisposed.
            try
            {
                // Controls must exist before the background images below are assigned to them, so
                // this call comes first.
                InitializeComponent();
                // Only this reference is kept; every read in Form_Option_Load and every write in
                // button_OK_Click goes through appSetting.
                appSetting = appSettingBuff;
                communityNum = communityNumBuff;
                remarks = remarksBuff;

                // [ユーザ定義]背景色ボタン用
                this.button_RandomSelectColor.BackgroundImage = usRandomBgButtonImageBuff;
                // The two images are only displayed on the buttons; their click handlers do not
                // use them.
                this.button_DefaultBGColor.BackgroundImage = usDefaultBgButtonImageBuff;

                // コミュごとの184設定保持リストを初期化する
                this.anonymousWritingForCommunityList =
                    new List<AnonymousWritingForCommunity>();
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact after
                // the cleanup.
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public Form_Option()
        {
            // Only builds the controls. None of the fields that Form_Option_Load reads
            // (appSetting, anonymousWritingForCommunityList) are assigned here.
            try
            {
                InitializeComponent();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        #region Windowsフォーム デザイナで生成されたコード

        /// <summary>
        /// Checked for null in Dispose before being disposed.
        /// </summary>
        private IContainer components = null;

        private TabControl tabControl1;
        private TabPage tp_General;
        private TabPage tp_ShowComment;
        private TabPage tp_WriteComment;
        private TabPage tp_Readout;
        private Button button_OK;
        private Button button_Cancel;
        private Label label_AppSettingDir;
        private TextBox tb_AppSettingDir;
        private Button button_AppSettingDir;
        private Button button_AppSettingDefaultDir;
        private Label label_CommentLogDir;
        private TextBox tb_CommentLogDir;
        private Button button_CommentLogDefaultDir;
        private Button button_CommentLogDir;
        private GroupBox gp_Browser;
        private CheckBox cb_IsDefaultBrowserUsed;
        private TextBox tb_BrowserPath;
        private Label label_BrowserPath;
        private Button button_BrowserPath;
        private CheckBox cb_IsOverwriteUserNameReg;
        private CheckBox cb_UserNameAutoRegFromComment;
        private CheckBox cb_UserNameAutoReg;
        private CheckBox cb_IsNotNumberName;
        private CheckBox cb_CommentLogAutoSave;
        private CheckBox cb_WatchCountAutoUpdate;
        private CheckBox cb_BackColorAutoRegistration;
        private CheckBox cb_ShowedAllRoomComments;
        private Label label_ActiveCountLabel;
        private NumericUpDown nud_ActiveCount;
        private Label label_ActiveCount;
        private RadioButton rb_ElapsedTime;
        private RadioButton rb_RealTime;
        private Label label_TimeDisplayMethod;
        private CheckBox cb_CommentWrap;
        private CheckBox cb_CommentColor;
        private Label label_InterlinearGridColor;
        private Label label_InterlinearGridColorLabel;
        private Button button_DefaultColor;
        private Button button_DefaultFont;
        private Label label_UserIDForeColor;
        private Label label_NormalForeColor;
        private Label label_BGColor;
        private Label label_UserIDForeColorLabel;
        private Label label_NormalForeColorLabel;
        private Label label_BGColorLabel;
        private Label label_NGCommentColor;
        private Label label_NGCommentColorLabel;
        private Label label_OwnerCommentColor;
        private Label label_OwnerCommentColorLabel;
        private Label label_AnonUserIDLinkColor;
        private Label label_AnonUserIDLinkColorLabel;
        private Label label_ForeignCommentColor;
        private Label label_ForeignCommentColorLabel;
        private Label label_StandingC_NumBGColor;
        private Label label_StandingC_NumBGColorLabel;
        private Label label_StandingB_NumBGColor;
        private Label label_StandingB_NumBGColorLabel;
        private Label label_StandingA_NumBGColor;
        private Label label_StandingA_NumBGColorLabel;
        private Label label_Arena_NumBGColor;
        private Label label_Arena_NumBGColorLabel;
        private Label label_AllRoomNumForeColor;
        private Label label_AllRoomNumForeColorLabel;
        private Button button_AllRoomDefaultColor;
        private Label label_ChangeFont;
        private Label label_ChangeFontLabel;
        private Button button_ChangeFont;
        private CheckBox cb_IsEmphasizedFirstComment;
        private Label label_FirstComment;
        private Label label_FirstCommentLabel;
        private Button button_ChangeFirstCommentFont;
        private Button button_DefaultFirstCommentFont;
        private CheckBox cb_IsShowedBanishmentCommand;
        private CheckBox cb_IsShowedOfficialNGComment;
        private Button button_AnonymousWritingForCommunity;
        private TextBox tb_BroadcasterName;
        private CheckBox cb_BroadcasterName;
        private Label label_MyCommentBGColor;
        private TextBox tb_Nickname;
        private Label label_MyCommentBGColorLabel;
        private Label label_Nickname;
        private CheckBox cb_MyComment;
        private CheckBox cb_AnonymousWriting;
        private Button button_RandomSelectColor;
        private Button button_DefaultBGColor;
        private CheckBox cb_IsReadingOut;
        private Panel panel_ReadOut;
        private CheckBox cb_ReadingOutNickname;
        private CheckBox cb_ReadingOutIncludeLinefeed;
        private TextBox tb_ReplaceEmptyRegex;
        private Label label_ReplaceEmptyRegex;
        private CheckBox cb_ReadingOutTelop;
        private Label label_PostString;
        private NumericUpDown nud_ReadingOutLimitationNum;
        private TextBox tb_PostString;
        private Label label_ReadingOutLimitationNum;
        private CheckBox cb_ReadingOutNGWord;
        private CheckBox cb_ReadingOutPresenter;
        private CheckBox cb_ReadingOutBSP;
        private CheckBox cb_ReadingOutUser;
        private CheckBox cb_ReadingOutLimitation;
        private Label label_NGShare;
        private ComboBox cmb_NGShare;
        private RadioButton rb_SofTalk;
        private Panel panel_SofTalk;
        private Label label_SofTalkNotes;
        private Button button_SofTalkAppPath;
        private TextBox tb_SofTalkAppPath;
        private Label label_SofTalkAppPath;
        private RadioButton rb_Bouyomityan;
        private Panel panel_Bouyomityan;
        private Button button_BouyomityanAppPath;
        private TextBox tb_BouyomityanAppPath;
        private Label label_BouyomityanAppPath;
        /// <summary>
        /// Shared by both folder browse buttons. Each handler sets Description and SelectedPath
        /// itself before showing it.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Shared by the browser browse button and both reading-app browse buttons. Each handler
        /// resets Filter, Title and FileName before showing it, so nothing from a previous use
        /// leaks in.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Shared by every clickable color swatch label through label_ColorDialogSwitch_MouseClick.
        /// That handler seeds it with the clicked label's current color.
        /// </summary>
        private ColorDialog colorDialog1;
        /// <summary>
        /// Shared by both font buttons. Each sets ShowEffects before showing it, and the dialog
        /// keeps the last chosen Font between uses.
        /// </summary>
        private FontDialog fontDialog1;
        private CheckBox cb_IsSavedOneFile;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true the managed components are released first. The finally block
            // makes base.Dispose run even if components.Dispose throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                // From a finalizer path only the base class cleanup runs; managed objects are not
                // touched.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout for the four tab pages, OK/Cancel and the shared dialogs. Two rules here
        /// bind other methods. nud_ActiveCount accepts 1 to 4320 and nud_ReadingOutLimitationNum
        /// accepts 1 to 1024, so Form_Option_Load throws ArgumentOutOfRangeException if a stored
        /// value falls outside those ranges. The order of the four cmb_NGShare items (all, weak,
        /// moderate, strong) is the index mapping used by Form_Option_Load and button_OK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_General = new System.Windows.Forms.TabPage();
            this.cb_IsSavedOneFile = new System.Windows.Forms.CheckBox();
            this.cb_ShowedAllRoomComments = new System.Windows.Forms.CheckBox();
            this.gp_Browser = new System.Windows.Forms.GroupBox();
            this.label_BrowserPath = new System.Windows.Forms.Label();
            this.button_BrowserPath = new System.Windows.Forms.Button();
            this.tb_BrowserPath = new System.Windows.Forms.TextBox();
            this.cb_IsDefaultBrowserUsed = new System.Windows.Forms.CheckBox();
            this.cb_BackColorAutoRegistration = new System.Windows.Forms.CheckBox();
            this.cb_IsNotNumberName = new System.Windows.Forms.CheckBox();
            this.label_ActiveCount = new System.Windows.Forms.Label();
            this.nud_ActiveCount = new System.Windows.Forms.NumericUpDown();
            this.label_ActiveCountLabel = new System.Windows.Forms.Label();
            this.cb_IsOverwriteUserNameReg = new System.Windows.Forms.CheckBox();
            this.cb_UserNameAutoRegFromComment = new System.Windows.Forms.CheckBox();
            this.cb_UserNameAutoReg = new System.Windows.Forms.CheckBox();
            this.cb_CommentLogAutoSave = new System.Windows.Forms.CheckBox();
            this.cb_WatchCountAutoUpdate = new System.Windows.Forms.CheckBox();
            this.button_CommentLogDefaultDir = new System.Windows.Forms.Button();
            this.button_CommentLogDir = new System.Windows.Forms.Button();
            this.tb_CommentLogDir = new System.Windows.Forms.TextBox();
            this.label_CommentLogDir = new System.Windows.Forms.Label();
            this.button_AppSettingDefaultDir = new System.Windows.Forms.Button();
            this.button_AppSettingDir = new System.Windows.Forms.Button();
            this.tb_AppSettingDir = new System.Windows.Forms.TextBox();
            this.label_AppSettingDir = new System.Windows.Forms.Label();
            this.tp_ShowComment = new System.Windows.Forms.TabPage();
            this.cb_IsShowedOfficialNGComment = new System.Windows.Forms.CheckBox();
            this.cb_IsShowedBanishmentCommand = new System.Windows.Forms.CheckBox();
            this.button_AllRoomDefaultColor = new System.Windows.Forms.Button();
            this.label_StandingC_NumBGColor = new System.Windows.Forms.Label();
            this.label_StandingC_NumBGColorLabel = new System.Windows.Forms.Label();
            this.label_StandingB_NumBGColor = new System.Windows.Forms.Label();
            this.label_StandingB_NumBGColorLabel = new System.Windows.Forms.Label();
            this.label_StandingA_NumBGColor = new System.Windows.Forms.Label();
            this.label_StandingA_NumBGColorLabel = new System.Windows.Forms.Label();
            this.label_Arena_NumBGColor = new System.Windows.Forms.Label();
            this.label_Arena_NumBGColorLabel = new System.Windows.Forms.Label();
            this.label_AllRoomNumForeColor = new System.Windows.Forms.Label();
            this.label_AllRoomNumForeColorLabel = new System.Windows.Forms.Label();
            this.button_DefaultFirstCommentFont = new System.Windows.Forms.Button();
            this.label_FirstComment = new System.Windows.Forms.Label();
            this.label_FirstCommentLabel = new System.Windows.Forms.Label();
            this.button_ChangeFirstCommentFont = new System.Windows.Forms.Button();
            this.cb_IsEmphasizedFirstComment = new System.Windows.Forms.CheckBox();
            this.label_ForeignCommentColor = new System.Windows.Forms.Label();
            this.label_ForeignCommentColorLabel = new System.Windows.Forms.Label();
            this.label_NGCommentColor = new System.Windows.Forms.Label();
            this.label_NGCommentColorLabel = new System.Windows.Forms.Label();
            this.label_OwnerCommentColor = new System.Windows.Forms.Label();
            this.label_OwnerCommentColorLabel = new System.Windows.Forms.Label();
            this.label_AnonUserIDLinkColor = new System.Windows.Forms.Label();
            this.label_AnonUserIDLinkColorLabel = new System.Windows.Forms.Label();
            this.cb_CommentWrap = new System.Windows.Forms.CheckBox();
            this.button_DefaultFont = new System.Windows.Forms.Button();
            this.rb_ElapsedTime = new System.Windows.Forms.RadioButton();
            this.rb_RealTime = new System.Windows.Forms.RadioButton();
            this.label_TimeDisplayMethod = new System.Windows.Forms.Label();
            this.cb_CommentColor = new System.Windows.Forms.CheckBox();
            this.label_InterlinearGridColor = new System.Windows.Forms.Label();
            this.label_InterlinearGridColorLabel = new System.Windows.Forms.Label();
            this.button_DefaultColor = new System.Windows.Forms.Button();
            this.label_UserIDForeColor = new System.Windows.Forms.Label();
            this.label_NormalForeColor = new System.Windows.Forms.Label();
            this.label_BGColor = new System.Windows.Forms.Label();
            this.label_UserIDForeColorLabel = new System.Windows.Forms.Label();
            this.label_NormalForeColorLabel = new System.Windows.Forms.Label();
            this.label_BGColorLabel = new System.Windows.Forms.Label();
            this.label_ChangeFont = new System.Windows.Forms.Label();
            this.label_ChangeFontLabel = new System.Windows.Forms.Label();
            this.button_ChangeFont = new System.Windows.Forms.Button();
            this.tp_WriteComment = new System.Windows.Forms.TabPage();
            this.button_RandomSelectColor = new System.Windows.Forms.Button();
            this.button_DefaultBGColor = new System.Windows.Forms.Button();
            this.button_AnonymousWritingForCommunity = new System.Windows.Forms.Button();
            this.tb_BroadcasterName = new System.Windows.Forms.TextBox();
            this.cb_BroadcasterName = new System.Windows.Forms.CheckBox();
            this.label_MyCommentBGColor = new System.Windows.Forms.Label();
            this.tb_Nickname = new System.Windows.Forms.TextBox();
            this.label_MyCommentBGColorLabel = new System.Windows.Forms.Label();
            this.label_Nickname = new System.Windows.Forms.Label();
            this.cb_MyComment = new System.Windows.Forms.CheckBox();
            this.cb_AnonymousWriting = new System.Windows.Forms.CheckBox();
            this.tp_Readout = new System.Windows.Forms.TabPage();
            this.panel_ReadOut = new System.Windows.Forms.Panel();
            this.cmb_NGShare = new System.Windows.Forms.ComboBox();
            this.label_NGShare = new System.Windows.Forms.Label();
            this.cb_ReadingOutUser = new System.Windows.Forms.CheckBox();
            this.cb_ReadingOutBSP = new System.Windows.Forms.CheckBox();
            this.cb_ReadingOutNickname = new System.Windows.Forms.CheckBox();
            this.cb_ReadingOutIncludeLinefeed = new System.Windows.Forms.CheckBox();
            this.tb_ReplaceEmptyRegex = new System.Windows.Forms.TextBox();
            this.label_ReplaceEmptyRegex = new System.Windows.Forms.Label();
            this.cb_ReadingOutTelop = new System.Windows.Forms.CheckBox();
            this.label_PostString = new System.Windows.Forms.Label();
            this.nud_ReadingOutLimitationNum = new System.Windows.Forms.NumericUpDown();
            this.tb_PostString = new System.Windows.Forms.TextBox();
            this.label_ReadingOutLimitationNum = new System.Windows.Forms.Label();
            this.cb_ReadingOutLimitation = new System.Windows.Forms.CheckBox();
            this.cb_ReadingOutPresenter = new System.Windows.Forms.CheckBox();
            this.cb_ReadingOutNGWord = new System.Windows.Forms.CheckBox();
            this.panel_Bouyomityan = new System.Windows.Forms.Panel();
            this.button_BouyomityanAppPath = new System.Windows.Forms.Button();
            this.tb_BouyomityanAppPath = new System.Windows.Forms.TextBox();
            this.label_BouyomityanAppPath = new System.Windows.Forms.Label();
            this.rb_Bouyomityan = new System.Windows.Forms.RadioButton();
            this.panel_SofTalk = new System.Windows.Forms.Panel();
            this.label_SofTalkNotes = new System.Windows.Forms.Label();
            this.button_SofTalkAppPath = new System.Windows.Forms.Button();
            this.tb_SofTalkAppPath = new System.Windows.Forms.TextBox();
            this.label_SofTalkAppPath = new System.Windows.Forms.Label();
            this.rb_SofTalk = new System.Windows.Forms.RadioButton();
            this.cb_IsReadingOut = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.tp_General.SuspendLayout();
            this.gp_Browser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ActiveCount)).BeginInit();
            this.tp_ShowComment.SuspendLayout();
            this.tp_WriteComment.SuspendLayout();
            this.tp_Readout.SuspendLayout();
            this.panel_ReadOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ReadingOutLimitationNum)).BeginInit();
            this.panel_Bouyomityan.SuspendLayout();
            this.panel_SofTalk.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tp_General);
            this.tabControl1.Controls.Add(this.tp_ShowComment);
            this.tabControl1.Controls.Add(this.tp_WriteComment);
            this.tabControl1.Controls.Add(this.tp_Readout);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(414, 540);
            this.tabControl1.TabIndex = 2;
            // 
            // tp_General
            // 
            this.tp_General.Controls.Add(this.cb_IsSavedOneFile);
            this.tp_General.Controls.Add(this.cb_ShowedAllRoomComments);
            this.tp_General.Controls.Add(this.gp_Browser);
            this.tp_General.Controls.Add(this.cb_BackColorAutoRegistration);
            this.tp_General.Controls.Add(this.cb_IsNotNumberName);
            this.tp_General.Controls.Add(this.label_ActiveCount);
            this.tp_General.Controls.Add(this.nud_ActiveCount);
            this.tp_General.Controls.Add(this.label_ActiveCountLabel);
            this.tp_General.Controls.Add(this.cb_IsOverwriteUserNameReg);
            this.tp_General.Controls.Add(this.cb_UserNameAutoRegFromComment);
            this.tp_General.Controls.Add(this.cb_UserNameAutoReg);
            this.tp_General.Controls.Add(this.cb_CommentLogAutoSave);
            this.tp_General.Controls.Add(this.cb_WatchCountAutoUpdate);
            this.tp_General.Controls.Add(this.button_CommentLogDefaultDir);
            this.tp_General.Controls.Add(this.button_CommentLogDir);
            this.tp_General.Controls.Add(this.tb_CommentLogDir);
            this.tp_General.Controls.Add(this.label_CommentLogDir);
            this.tp_General.Controls.Add(this.button_AppSettingDefaultDir);
            this.tp_General.Controls.Add(this.button_AppSettingDir);
            this.tp_General.Controls.Add(this.tb_AppSettingDir);
            this.tp_General.Controls.Add(this.label_AppSettingDir);
            this.tp_General.Location = new System.Drawing.Point(4, 22);
            this.tp_General.Name = "tp_General";
            this.tp_General.Padding = new System.Windows.Forms.Padding(3);
            this.tp_General.Size = new System.Drawing.Size(406, 514);
            this.tp_General.TabIndex = 2;
            this.tp_General.Text = "一般設定";
            this.tp_General.UseVisualStyleBackColor = true;
            this.tp_General.Paint += new System.Windows.Forms.PaintEventHandler(this.tp_General_Paint);
            // 
            // cb_IsSavedOneFile
            // 
            this.cb_IsSavedOneFile.AutoSize = true;
            this.cb_IsSavedOneFile.Location = new System.Drawing.Point(24, 371);
            this.cb_IsSavedOneFile.Name = "cb_IsSavedOneFile";
            this.cb_IsSavedOneFile.Size = new System.Drawing.Size(314, 16);
            this.cb_IsSavedOneFile.TabIndex = 21;
            this.cb_IsSavedOneFile.Text = "コメントログ保存のとき全部屋のコメントをファイル一つにまとめる";
            this.cb_IsSavedOneFile.UseVisualStyleBackColor = true;
            // 
            // cb_ShowedAllRoomComments
            // 
            this.cb_ShowedAllRoomComments.AutoSize = true;
            this.cb_ShowedAllRoomComments.Location = new System.Drawing.Point(6, 349);
            this.cb_ShowedAllRoomComments.Name = "cb_ShowedAllRoomComments";
            this.cb_ShowedAllRoomComments.Size = new System.Drawing.Size(179, 16);
            this.cb_ShowedAllRoomComments.TabIndex = 20;
            this.cb_ShowedAllRoomComments.Text = "全部屋のコメントを同時表示する";
            this.cb_ShowedAllRoomComments.UseVisualStyleBackColor = true;
            this.cb_ShowedAllRoomComments.CheckedChanged += new System.EventHandler(this.cb_ShowedAllRoomComments_CheckedChanged);
            // 
            // gp_Browser
            // 
            this.gp_Browser.Controls.Add(this.label_BrowserPath);
            this.gp_Browser.Controls.Add(this.button_BrowserPath);
            this.gp_Browser.Controls.Add(this.tb_BrowserPath);
            this.gp_Browser.Controls.Add(this.cb_IsDefaultBrowserUsed);
            this.gp_Browser.Location = new System.Drawing.Point(6, 122);
            this.gp_Browser.Name = "gp_Browser";
            this.gp_Browser.Size = new System.Drawing.Size(394, 68);
            this.gp_Browser.TabIndex = 19;
            this.gp_Browser.TabStop = false;
            this.gp_Browser.Text = "ブラウザ";
            // 
            // label_BrowserPath
            // 
            this.label_BrowserPath.AutoSize = true;
            this.label_BrowserPath.Location = new System.Drawing.Point(6, 44);
            this.label_BrowserPath.Name = "label_BrowserPath";
            this.label_BrowserPath.Size = new System.Drawing.Size(65, 12);
            this.label_BrowserPath.TabIndex = 21;
            this.label_BrowserPath.Text = "指定ブラウザ";
            // 
            // button_BrowserPath
            // 
            this.button_BrowserPath.Location = new System.Drawing.Point(328, 38);
            this.button_BrowserPath.Name = "button_BrowserPath";
            this.button_BrowserPath.Size = new System.Drawing.Size(60, 23);
            this.button_BrowserPath.TabIndex = 20;
            this.button_BrowserPath.Text = "参照...";
            this.button_BrowserPath.UseVisualStyleBackColor = true;
            this.button_BrowserPath.Click += new System.EventHandler(this.button_BrowserPath_Click);
            // 
            // tb_BrowserPath
            // 
            this.tb_BrowserPath.Location = new System.Drawing.Point(77, 40);
            this.tb_BrowserPath.Name = "tb_BrowserPath";
            this.tb_BrowserPath.Size = new System.Drawing.Size(245, 19);
            this.tb_BrowserPath.TabIndex = 19;
            // 
            // cb_IsDefaultBrowserUsed
            // 
            this.cb_IsDefaultBrowserUsed.AutoSize = true;
            this.cb_IsDefaultBrowserUsed.Location = new System.Drawing.Point(6, 18);
            this.cb_IsDefaultBrowserUsed.Name = "cb_IsDefaultBrowserUsed";
            this.cb_IsDefaultBrowserUsed.Size = new System.Drawing.Size(122, 16);
            this.cb_IsDefaultBrowserUsed.TabIndex = 18;
            this.cb_IsDefaultBrowserUsed.Text = "標準のブラウザを使う";
            this.cb_IsDefaultBrowserUsed.UseVisualStyleBackColor = true;
            this.cb_IsDefaultBrowserUsed.CheckedChanged += new System.EventHandler(this.cb_IsDefaultBrowserUsed_CheckedChanged);
            // 
            // cb_BackColorAutoRegistration
            // 
            this.cb_BackColorAutoRegistration.AutoSize = true;
            this.cb_BackColorAutoRegistration.Location = new System.Drawing.Point(6, 328);
            this.cb_BackColorAutoRegistration.Name = "cb_BackColorAutoRegistration";
            this.cb_BackColorAutoRegistration.Size = new System.Drawing.Size(279, 16);
            this.cb_BackColorAutoRegistration.TabIndex = 17;
            this.cb_BackColorAutoRegistration.Text = "ユーザー名自動登録時に背景色もランダムで登録する";
            this.cb_BackColorAutoRegistration.UseVisualStyleBackColor = true;
            // 
            // cb_IsNotNumberName
            // 
            this.cb_IsNotNumberName.AutoSize = true;
            this.cb_IsNotNumberName.Location = new System.Drawing.Point(24, 306);
            this.cb_IsNotNumberName.Name = "cb_IsNotNumberName";
            this.cb_IsNotNumberName.Size = new System.Drawing.Size(181, 16);
            this.cb_IsNotNumberName.TabIndex = 16;
            this.cb_IsNotNumberName.Text = "@数字はコテハンとして認識しない";
            this.cb_IsNotNumberName.UseVisualStyleBackColor = true;
            // 
            // label_ActiveCount
            // 
            this.label_ActiveCount.AutoSize = true;
            this.label_ActiveCount.Location = new System.Drawing.Point(70, 414);
            this.label_ActiveCount.Name = "label_ActiveCount";
            this.label_ActiveCount.Size = new System.Drawing.Size(187, 12);
            this.label_ActiveCount.TabIndex = 15;
            this.label_ActiveCount.Text = "分間の書き込みユーザー数を計測する";
            // 
            // nud_ActiveCount
            // 
            this.nud_ActiveCount.Location = new System.Drawing.Point(24, 411);
            this.nud_ActiveCount.Maximum = new decimal(new int[] {
            4320,
            0,
            0,
            0});
            this.nud_ActiveCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_ActiveCount.Name = "nud_ActiveCount";
            this.nud_ActiveCount.Size = new System.Drawing.Size(46, 19);
            this.nud_ActiveCount.TabIndex = 14;
            this.nud_ActiveCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_ActiveCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label_ActiveCountLabel
            // 
            this.label_ActiveCountLabel.AutoSize = true;
            this.label_ActiveCountLabel.Location = new System.Drawing.Point(6, 393);
            this.label_ActiveCountLabel.Name = "label_ActiveCountLabel";
            this.label_ActiveCountLabel.Size = new System.Drawing.Size(129, 12);
            this.label_ActiveCountLabel.TabIndex = 13;
            this.label_ActiveCountLabel.Text = "アクティブ人数の計測時間";
            // 
            // cb_IsOverwriteUserNameReg
            // 
            this.cb_IsOverwriteUserNameReg.AutoSize = true;
            this.cb_IsOverwriteUserNameReg.Location = new System.Drawing.Point(24, 284);
            this.cb_IsOverwriteUserNameReg.Name = "cb_IsOverwriteUserNameReg";
            this.cb_IsOverwriteUserNameReg.Size = new System.Drawing.Size(318, 16);
            this.cb_IsOverwriteUserNameReg.TabIndex = 12;
            this.cb_IsOverwriteUserNameReg.Text = "指定ユーザーIDがすでに登録されている場合に上書き登録する";
            this.cb_IsOverwriteUserNameReg.UseVisualStyleBackColor = true;
            // 
            // cb_UserNameAutoRegFromComment
            // 
            this.cb_UserNameAutoRegFromComment.AutoSize = true;
            this.cb_UserNameAutoRegFromComment.Location = new System.Drawing.Point(6, 262);
            this.cb_UserNameAutoRegFromComment.Name = "cb_UserNameAutoRegFromComment";
            this.cb_UserNameAutoRegFromComment.Size = new System.Drawing.Size(144, 16);
            this.cb_UserNameAutoRegFromComment.TabIndex = 11;
            this.cb_UserNameAutoRegFromComment.Text = "@コテハンを自動登録する";
            this.cb_UserNameAutoRegFromComment.UseVisualStyleBackColor = true;
            this.cb_UserNameAutoRegFromComment.CheckedChanged += new System.EventHandler(this.cb_UserNameAutoRegFromComment_CheckedChanged);
            // 
            // cb_UserNameAutoReg
            // 
            this.cb_UserNameAutoReg.AutoSize = true;
            this.cb_UserNameAutoReg.Location = new System.Drawing.Point(6, 240);
            this.cb_UserNameAutoReg.Name = "cb_UserNameAutoReg";
            this.cb_UserNameAutoReg.Size = new System.Drawing.Size(218, 16);
            this.cb_UserNameAutoReg.TabIndex = 10;
            this.cb_UserNameAutoReg.Text = "生IDコメントのユーザー名を自動取得する";
            this.cb_UserNameAutoReg.UseVisualStyleBackColor = true;
            // 
            // cb_CommentLogAutoSave
            // 
            this.cb_CommentLogAutoSave.AutoSize = true;
            this.cb_CommentLogAutoSave.Location = new System.Drawing.Point(6, 218);
            this.cb_CommentLogAutoSave.Name = "cb_CommentLogAutoSave";
            this.cb_CommentLogAutoSave.Size = new System.Drawing.Size(151, 16);
            this.cb_CommentLogAutoSave.TabIndex = 9;
            this.cb_CommentLogAutoSave.Text = "コメントログを自動保存する";
            this.cb_CommentLogAutoSave.UseVisualStyleBackColor = true;
            // 
            // cb_WatchCountAutoUpdate
            // 
            this.cb_WatchCountAutoUpdate.AutoSize = true;
            this.cb_WatchCountAutoUpdate.Location = new System.Drawing.Point(6, 196);
            this.cb_WatchCountAutoUpdate.Name = "cb_WatchCountAutoUpdate";
            this.cb_WatchCountAutoUpdate.Size = new System.Drawing.Size(148, 16);
            this.cb_WatchCountAutoUpdate.TabIndex = 8;
            this.cb_WatchCountAutoUpdate.Text = "来場者数を自動更新する";
            this.cb_WatchCountAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // button_CommentLogDefaultDir
            // 
            this.button_CommentLogDefaultDir.Location = new System.Drawing.Point(340, 77);
            this.button_CommentLogDefaultDir.Name = "button_CommentLogDefaultDir";
            this.button_CommentLogDefaultDir.Size = new System.Drawing.Size(60, 23);
            this.button_CommentLogDefaultDir.TabIndex = 7;
            this.button_CommentLogDefaultDir.Text = "デフォルト";
            this.button_CommentLogDefaultDir.UseVisualStyleBackColor = true;
            this.button_CommentLogDefaultDir.Click += new System.EventHandler(this.button_CommentLogDefaultDir_Click);
            // 
            // button_CommentLogDir
            // 
            this.button_CommentLogDir.Location = new System.Drawing.Point(274, 77);
            this.button_CommentLogDir.Name = "button_CommentLogDir";
            this.button_CommentLogDir.Size = new System.Drawing.Size(60, 23);
            this.button_CommentLogDir.TabIndex = 6;
            this.button_CommentLogDir.Text = "参照...";
            this.button_CommentLogDir.UseVisualStyleBackColor = true;
            this.button_CommentLogDir.Click += new System.EventHandler(this.button_CommentLogDir_Click);
            // 
            // tb_CommentLogDir
            // 
            this.tb_CommentLogDir.Location = new System.Drawing.Point(6, 79);
            this.tb_CommentLogDir.Name = "tb_CommentLogDir";
            this.tb_CommentLogDir.Size = new System.Drawing.Size(262, 19);
            this.tb_CommentLogDir.TabIndex = 5;
            // 
            // label_CommentLogDir
            // 
            this.label_CommentLogDir.AutoSize = true;
            this.label_CommentLogDir.Location = new System.Drawing.Point(6, 61);
            this.label_CommentLogDir.Name = "label_CommentLogDir";
            this.label_CommentLogDir.Size = new System.Drawing.Size(183, 12);
            this.label_CommentLogDir.TabIndex = 4;
            this.label_CommentLogDir.Text = "コメントログファイル保存フォルダの場所";
            // 
            // button_AppSettingDefaultDir
            // 
            this.button_AppSettingDefaultDir.Location = new System.Drawing.Point(340, 28);
            this.button_AppSettingDefaultDir.Name = "button_AppSettingDefaultDir";
            this.button_AppSettingDefaultDir.Size = new System.Drawing.Size(60, 23);
            this.button_AppSettingDefaultDir.TabIndex = 3;
            this.button_AppSettingDefaultDir.Text = "デフォルト";
            this.button_AppSettingDefaultDir.UseVisualStyleBackColor = true;
            this.button_AppSettingDefaultDir.Click += new System.EventHandler(this.button_AppSettingDefaultDir_Click);
            // 
            // button_AppSettingDir
            // 
            this.button_AppSettingDir.Location = new System.Drawing.Point(274, 28);
            this.button_AppSettingDir.Name = "button_AppSettingDir";
            this.button_AppSettingDir.Size = new System.Drawing.Size(60, 23);
            this.button_AppSettingDir.TabIndex = 2;
            this.button_AppSettingDir.Text = "参照...";
            this.button_AppSettingDir.UseVisualStyleBackColor = true;
            this.button_AppSettingDir.Click += new System.EventHandler(this.button_AppSettingDir_Click);
            // 
            // tb_AppSettingDir
            // 
            this.tb_AppSettingDir.Location = new System.Drawing.Point(6, 30);
            this.tb_AppSettingDir.Name = "tb_AppSettingDir";
            this.tb_AppSettingDir.Size = new System.Drawing.Size(262, 19);
            this.tb_AppSettingDir.TabIndex = 1;
            // 
            // label_AppSettingDir
            // 
            this.label_AppSettingDir.AutoSize = true;
            this.label_AppSettingDir.Location = new System.Drawing.Point(6, 12);
            this.label_AppSettingDir.Name = "label_AppSettingDir";
            this.label_AppSettingDir.Size = new System.Drawing.Size(156, 12);
            this.label_AppSettingDir.TabIndex = 0;
            this.label_AppSettingDir.Text = "設定ファイル保存フォルダの場所";
            // 
            // tp_ShowComment
            // 
            this.tp_ShowComment.Controls.Add(this.cb_IsShowedOfficialNGComment);
            this.tp_ShowComment.Controls.Add(this.cb_IsShowedBanishmentCommand);
            this.tp_ShowComment.Controls.Add(this.button_AllRoomDefaultColor);
            this.tp_ShowComment.Controls.Add(this.label_StandingC_NumBGColor);
            this.tp_ShowComment.Controls.Add(this.label_StandingC_NumBGColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_StandingB_NumBGColor);
            this.tp_ShowComment.Controls.Add(this.label_StandingB_NumBGColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_StandingA_NumBGColor);
            this.tp_ShowComment.Controls.Add(this.label_StandingA_NumBGColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_Arena_NumBGColor);
            this.tp_ShowComment.Controls.Add(this.label_Arena_NumBGColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_AllRoomNumForeColor);
            this.tp_ShowComment.Controls.Add(this.label_AllRoomNumForeColorLabel);
            this.tp_ShowComment.Controls.Add(this.button_DefaultFirstCommentFont);
            this.tp_ShowComment.Controls.Add(this.label_FirstComment);
            this.tp_ShowComment.Controls.Add(this.label_FirstCommentLabel);
            this.tp_ShowComment.Controls.Add(this.button_ChangeFirstCommentFont);
            this.tp_ShowComment.Controls.Add(this.cb_IsEmphasizedFirstComment);
            this.tp_ShowComment.Controls.Add(this.label_ForeignCommentColor);
            this.tp_ShowComment.Controls.Add(this.label_ForeignCommentColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_NGCommentColor);
            this.tp_ShowComment.Controls.Add(this.label_NGCommentColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_OwnerCommentColor);
            this.tp_ShowComment.Controls.Add(this.label_OwnerCommentColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_AnonUserIDLinkColor);
            this.tp_ShowComment.Controls.Add(this.label_AnonUserIDLinkColorLabel);
            this.tp_ShowComment.Controls.Add(this.cb_CommentWrap);
            this.tp_ShowComment.Controls.Add(this.button_DefaultFont);
            this.tp_ShowComment.Controls.Add(this.rb_ElapsedTime);
            this.tp_ShowComment.Controls.Add(this.rb_RealTime);
            this.tp_ShowComment.Controls.Add(this.label_TimeDisplayMethod);
            this.tp_ShowComment.Controls.Add(this.cb_CommentColor);
            this.tp_ShowComment.Controls.Add(this.label_InterlinearGridColor);
            this.tp_ShowComment.Controls.Add(this.label_InterlinearGridColorLabel);
            this.tp_ShowComment.Controls.Add(this.button_DefaultColor);
            this.tp_ShowComment.Controls.Add(this.label_UserIDForeColor);
            this.tp_ShowComment.Controls.Add(this.label_NormalForeColor);
            this.tp_ShowComment.Controls.Add(this.label_BGColor);
            this.tp_ShowComment.Controls.Add(this.label_UserIDForeColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_NormalForeColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_BGColorLabel);
            this.tp_ShowComment.Controls.Add(this.label_ChangeFont);
            this.tp_ShowComment.Controls.Add(this.label_ChangeFontLabel);
            this.tp_ShowComment.Controls.Add(this.button_ChangeFont);
            this.tp_ShowComment.Location = new System.Drawing.Point(4, 22);
            this.tp_ShowComment.Name = "tp_ShowComment";
            this.tp_ShowComment.Padding = new System.Windows.Forms.Padding(3);
            this.tp_ShowComment.Size = new System.Drawing.Size(406, 514);
            this.tp_ShowComment.TabIndex = 0;
            this.tp_ShowComment.Text = "コメント表示設定";
            this.tp_ShowComment.UseVisualStyleBackColor = true;
            this.tp_ShowComment.Paint += new System.Windows.Forms.PaintEventHandler(this.tp_ShowComment_Paint);
            // 
            // cb_IsShowedOfficialNGComment
            // 
            this.cb_IsShowedOfficialNGComment.AutoSize = true;
            this.cb_IsShowedOfficialNGComment.Location = new System.Drawing.Point(6, 389);
            this.cb_IsShowedOfficialNGComment.Name = "cb_IsShowedOfficialNGComment";
            this.cb_IsShowedOfficialNGComment.Size = new System.Drawing.Size(173, 16);
            this.cb_IsShowedOfficialNGComment.TabIndex = 68;
            this.cb_IsShowedOfficialNGComment.Text = "運営NG該当コメントを表示する";
            this.cb_IsShowedOfficialNGComment.UseVisualStyleBackColor = true;
            // 
            // cb_IsShowedBanishmentCommand
            // 
            this.cb_IsShowedBanishmentCommand.AutoSize = true;
            this.cb_IsShowedBanishmentCommand.Location = new System.Drawing.Point(6, 367);
            this.cb_IsShowedBanishmentCommand.Name = "cb_IsShowedBanishmentCommand";
            this.cb_IsShowedBanishmentCommand.Size = new System.Drawing.Size(154, 16);
            this.cb_IsShowedBanishmentCommand.TabIndex = 67;
            this.cb_IsShowedBanishmentCommand.Text = "追い出しコマンドを表示する";
            this.cb_IsShowedBanishmentCommand.UseVisualStyleBackColor = true;
            // 
            // button_AllRoomDefaultColor
            // 
            this.button_AllRoomDefaultColor.Location = new System.Drawing.Point(230, 211);
            this.button_AllRoomDefaultColor.Name = "button_AllRoomDefaultColor";
            this.button_AllRoomDefaultColor.Size = new System.Drawing.Size(170, 23);
            this.button_AllRoomDefaultColor.TabIndex = 66;
            this.button_AllRoomDefaultColor.Text = "全部屋表示時コメ番デフォルト色";
            this.button_AllRoomDefaultColor.UseVisualStyleBackColor = true;
            this.button_AllRoomDefaultColor.Click += new System.EventHandler(this.button_AllRoomDefaultColor_Click);
            // 
            // label_StandingC_NumBGColor
            // 
            this.label_StandingC_NumBGColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_StandingC_NumBGColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_StandingC_NumBGColor.Location = new System.Drawing.Point(350, 189);
            this.label_StandingC_NumBGColor.Name = "label_StandingC_NumBGColor";
            this.label_StandingC_NumBGColor.Size = new System.Drawing.Size(50, 16);
            this.label_StandingC_NumBGColor.TabIndex = 65;
            this.label_StandingC_NumBGColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_StandingC_NumBGColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_StandingC_NumBGColorLabel
            // 
            this.label_StandingC_NumBGColorLabel.AutoSize = true;
            this.label_StandingC_NumBGColorLabel.Location = new System.Drawing.Point(222, 191);
            this.label_StandingC_NumBGColorLabel.Name = "label_StandingC_NumBGColorLabel";
            this.label_StandingC_NumBGColorLabel.Size = new System.Drawing.Size(122, 12);
            this.label_StandingC_NumBGColorLabel.TabIndex = 64;
            this.label_StandingC_NumBGColorLabel.Text = "立ち見C列コメ番背景色";
            // 
            // label_StandingB_NumBGColor
            // 
            this.label_StandingB_NumBGColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_StandingB_NumBGColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_StandingB_NumBGColor.Location = new System.Drawing.Point(350, 167);
            this.label_StandingB_NumBGColor.Name = "label_StandingB_NumBGColor";
            this.label_StandingB_NumBGColor.Size = new System.Drawing.Size(50, 16);
            this.label_StandingB_NumBGColor.TabIndex = 63;
            this.label_StandingB_NumBGColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_StandingB_NumBGColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_StandingB_NumBGColorLabel
            // 
            this.label_StandingB_NumBGColorLabel.AutoSize = true;
            this.label_StandingB_NumBGColorLabel.Location = new System.Drawing.Point(222, 169);
            this.label_StandingB_NumBGColorLabel.Name = "label_StandingB_NumBGColorLabel";
            this.label_StandingB_NumBGColorLabel.Size = new System.Drawing.Size(122, 12);
            this.label_StandingB_NumBGColorLabel.TabIndex = 62;
            this.label_StandingB_NumBGColorLabel.Text = "立ち見B列コメ番背景色";
            // 
            // label_StandingA_NumBGColor
            // 
            this.label_StandingA_NumBGColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_StandingA_NumBGColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_StandingA_NumBGColor.Location = new System.Drawing.Point(350, 145);
            this.label_StandingA_NumBGColor.Name = "label_StandingA_NumBGColor";
            this.label_StandingA_NumBGColor.Size = new System.Drawing.Size(50, 16);
            this.label_StandingA_NumBGColor.TabIndex = 61;
            this.label_StandingA_NumBGColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_StandingA_NumBGColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_StandingA_NumBGColorLabel
            // 
            this.label_StandingA_NumBGColorLabel.AutoSize = true;
            this.label_StandingA_NumBGColorLabel.Location = new System.Drawing.Point(222, 147);
            this.label_StandingA_NumBGColorLabel.Name = "label_StandingA_NumBGColorLabel";
            this.label_StandingA_NumBGColorLabel.Size = new System.Drawing.Size(122, 12);
            this.label_StandingA_NumBGColorLabel.TabIndex = 60;
            this.label_StandingA_NumBGColorLabel.Text = "立ち見A列コメ番背景色";
            // 
            // label_Arena_NumBGColor
            // 
            this.label_Arena_NumBGColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Arena_NumBGColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Arena_NumBGColor.Location = new System.Drawing.Point(350, 123);
            this.label_Arena_NumBGColor.Name = "label_Arena_NumBGColor";
            this.label_Arena_NumBGColor.Size = new System.Drawing.Size(50, 16);
            this.label_Arena_NumBGColor.TabIndex = 59;
            this.label_Arena_NumBGColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Arena_NumBGColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_Arena_NumBGColorLabel
            // 
            this.label_Arena_NumBGColorLabel.AutoSize = true;
            this.label_Arena_NumBGColorLabel.Location = new System.Drawing.Point(239, 125);
            this.label_Arena_NumBGColorLabel.Name = "label_Arena_NumBGColorLabel";
            this.label_Arena_NumBGColorLabel.Size = new System.Drawing.Size(105, 12);
            this.label_Arena_NumBGColorLabel.TabIndex = 58;
            this.label_Arena_NumBGColorLabel.Text = "アリーナコメ番背景色";
            // 
            // label_AllRoomNumForeColor
            // 
            this.label_AllRoomNumForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_AllRoomNumForeColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_AllRoomNumForeColor.Location = new System.Drawing.Point(350, 101);
            this.label_AllRoomNumForeColor.Name = "label_AllRoomNumForeColor";
            this.label_AllRoomNumForeColor.Size = new System.Drawing.Size(50, 16);
            this.label_AllRoomNumForeColor.TabIndex = 57;
            this.label_AllRoomNumForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_AllRoomNumForeColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_AllRoomNumForeColorLabel
            // 
            this.label_AllRoomNumForeColorLabel.AutoSize = true;
            this.label_AllRoomNumForeColorLabel.Location = new System.Drawing.Point(179, 103);
            this.label_AllRoomNumForeColorLabel.Name = "label_AllRoomNumForeColorLabel";
            this.label_AllRoomNumForeColorLabel.Size = new System.Drawing.Size(165, 12);
            this.label_AllRoomNumForeColorLabel.TabIndex = 56;
            this.label_AllRoomNumForeColorLabel.Text = "全部屋同時表示時コメ番文字色";
            // 
            // button_DefaultFirstCommentFont
            // 
            this.button_DefaultFirstCommentFont.Location = new System.Drawing.Point(342, 314);
            this.button_DefaultFirstCommentFont.Name = "button_DefaultFirstCommentFont";
            this.button_DefaultFirstCommentFont.Size = new System.Drawing.Size(58, 23);
            this.button_DefaultFirstCommentFont.TabIndex = 55;
            this.button_DefaultFirstCommentFont.Text = "デフォルト";
            this.button_DefaultFirstCommentFont.UseVisualStyleBackColor = true;
            this.button_DefaultFirstCommentFont.Click += new System.EventHandler(this.button_DefaultFirstCommentFont_Click);
            // 
            // label_FirstComment
            // 
            this.label_FirstComment.AutoEllipsis = true;
            this.label_FirstComment.Location = new System.Drawing.Point(97, 343);
            this.label_FirstComment.Name = "label_FirstComment";
            this.label_FirstComment.Size = new System.Drawing.Size(197, 12);
            this.label_FirstComment.TabIndex = 54;
            // 
            // label_FirstCommentLabel
            // 
            this.label_FirstCommentLabel.AutoSize = true;
            this.label_FirstCommentLabel.Location = new System.Drawing.Point(22, 344);
            this.label_FirstCommentLabel.Name = "label_FirstCommentLabel";
            this.label_FirstCommentLabel.Size = new System.Drawing.Size(68, 12);
            this.label_FirstCommentLabel.TabIndex = 53;
            this.label_FirstCommentLabel.Text = "表示フォント :";
            // 
            // button_ChangeFirstCommentFont
            // 
            this.button_ChangeFirstCommentFont.Location = new System.Drawing.Point(300, 338);
            this.button_ChangeFirstCommentFont.Name = "button_ChangeFirstCommentFont";
            this.button_ChangeFirstCommentFont.Size = new System.Drawing.Size(100, 23);
            this.button_ChangeFirstCommentFont.TabIndex = 52;
            this.button_ChangeFirstCommentFont.Text = "フォントの変更...";
            this.button_ChangeFirstCommentFont.UseVisualStyleBackColor = true;
            this.button_ChangeFirstCommentFont.Click += new System.EventHandler(this.button_ChangeFirstCommentFont_Click);
            // 
            // cb_IsEmphasizedFirstComment
            // 
            this.cb_IsEmphasizedFirstComment.AutoSize = true;
            this.cb_IsEmphasizedFirstComment.Location = new System.Drawing.Point(6, 318);
            this.cb_IsEmphasizedFirstComment.Name = "cb_IsEmphasizedFirstComment";
            this.cb_IsEmphasizedFirstComment.Size = new System.Drawing.Size(334, 16);
            this.cb_IsEmphasizedFirstComment.TabIndex = 51;
            this.cb_IsEmphasizedFirstComment.Text = "受信済みコメントの範囲で各ユーザー最初の発言を強調表示する";
            this.cb_IsEmphasizedFirstComment.UseVisualStyleBackColor = true;
            // 
            // label_ForeignCommentColor
            // 
            this.label_ForeignCommentColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_ForeignCommentColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_ForeignCommentColor.Location = new System.Drawing.Point(108, 189);
            this.label_ForeignCommentColor.Name = "label_ForeignCommentColor";
            this.label_ForeignCommentColor.Size = new System.Drawing.Size(50, 16);
            this.label_ForeignCommentColor.TabIndex = 50;
            this.label_ForeignCommentColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_ForeignCommentColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_ForeignCommentColorLabel
            // 
            this.label_ForeignCommentColorLabel.AutoSize = true;
            this.label_ForeignCommentColorLabel.Location = new System.Drawing.Point(6, 191);
            this.label_ForeignCommentColorLabel.Name = "label_ForeignCommentColorLabel";
            this.label_ForeignCommentColorLabel.Size = new System.Drawing.Size(98, 12);
            this.label_ForeignCommentColorLabel.TabIndex = 49;
            this.label_ForeignCommentColorLabel.Text = "外国コメント文字色";
            // 
            // label_NGCommentColor
            // 
            this.label_NGCommentColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_NGCommentColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_NGCommentColor.Location = new System.Drawing.Point(108, 167);
            this.label_NGCommentColor.Name = "label_NGCommentColor";
            this.label_NGCommentColor.Size = new System.Drawing.Size(50, 16);
            this.label_NGCommentColor.TabIndex = 48;
            this.label_NGCommentColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_NGCommentColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_NGCommentColorLabel
            // 
            this.label_NGCommentColorLabel.AutoSize = true;
            this.label_NGCommentColorLabel.Location = new System.Drawing.Point(6, 169);
            this.label_NGCommentColorLabel.Name = "label_NGCommentColorLabel";
            this.label_NGCommentColorLabel.Size = new System.Drawing.Size(90, 12);
            this.label_NGCommentColorLabel.TabIndex = 47;
            this.label_NGCommentColorLabel.Text = "NGコメント文字色";
            // 
            // label_OwnerCommentColor
            // 
            this.label_OwnerCommentColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_OwnerCommentColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_OwnerCommentColor.Location = new System.Drawing.Point(108, 145);
            this.label_OwnerCommentColor.Name = "label_OwnerCommentColor";
            this.label_OwnerCommentColor.Size = new System.Drawing.Size(50, 16);
            this.label_OwnerCommentColor.TabIndex = 46;
            this.label_OwnerCommentColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_OwnerCommentColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_OwnerCommentColorLabel
            // 
            this.label_OwnerCommentColorLabel.AutoSize = true;
            this.label_OwnerCommentColorLabel.Location = new System.Drawing.Point(6, 147);
            this.label_OwnerCommentColorLabel.Name = "label_OwnerCommentColorLabel";
            this.label_OwnerCommentColorLabel.Size = new System.Drawing.Size(98, 12);
            this.label_OwnerCommentColorLabel.TabIndex = 45;
            this.label_OwnerCommentColorLabel.Text = "運営コメント文字色";
            // 
            // label_AnonUserIDLinkColor
            // 
            this.label_AnonUserIDLinkColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_AnonUserIDLinkColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_AnonUserIDLinkColor.Location = new System.Drawing.Point(108, 123);
            this.label_AnonUserIDLinkColor.Name = "label_AnonUserIDLinkColor";
            this.label_AnonUserIDLinkColor.Size = new System.Drawing.Size(50, 16);
            this.label_AnonUserIDLinkColor.TabIndex = 44;
            this.label_AnonUserIDLinkColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_AnonUserIDLinkColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_AnonUserIDLinkColorLabel
            // 
            this.label_AnonUserIDLinkColorLabel.AutoSize = true;
            this.label_AnonUserIDLinkColorLabel.Location = new System.Drawing.Point(6, 125);
            this.label_AnonUserIDLinkColorLabel.Name = "label_AnonUserIDLinkColorLabel";
            this.label_AnonUserIDLinkColorLabel.Size = new System.Drawing.Size(70, 12);
            this.label_AnonUserIDLinkColorLabel.TabIndex = 43;
            this.label_AnonUserIDLinkColorLabel.Text = "184IDリンク色";
            // 
            // cb_CommentWrap
            // 
            this.cb_CommentWrap.AutoSize = true;
            this.cb_CommentWrap.Location = new System.Drawing.Point(6, 296);
            this.cb_CommentWrap.Name = "cb_CommentWrap";
            this.cb_CommentWrap.Size = new System.Drawing.Size(367, 16);
            this.cb_CommentWrap.TabIndex = 42;
            this.cb_CommentWrap.Text = "コメントが表示枠に収まりきらない場合でも折り返さない （1行表示にする）";
            this.cb_CommentWrap.UseVisualStyleBackColor = true;
            // 
            // button_DefaultFont
            // 
            this.button_DefaultFont.Location = new System.Drawing.Point(6, 211);
            this.button_DefaultFont.Name = "button_DefaultFont";
            this.button_DefaultFont.Size = new System.Drawing.Size(90, 23);
            this.button_DefaultFont.TabIndex = 41;
            this.button_DefaultFont.Text = "デフォルトフォント";
            this.button_DefaultFont.UseVisualStyleBackColor = true;
            this.button_DefaultFont.Click += new System.EventHandler(this.button_DefaultFont_Click);
            // 
            // rb_ElapsedTime
            // 
            this.rb_ElapsedTime.AutoSize = true;
            this.rb_ElapsedTime.Location = new System.Drawing.Point(24, 274);
            this.rb_ElapsedTime.Name = "rb_ElapsedTime";
            this.rb_ElapsedTime.Size = new System.Drawing.Size(71, 16);
            this.rb_ElapsedTime.TabIndex = 40;
            this.rb_ElapsedTime.TabStop = true;
            this.rb_ElapsedTime.Text = "経過時間";
            this.rb_ElapsedTime.UseVisualStyleBackColor = true;
            // 
            // rb_RealTime
            // 
            this.rb_RealTime.AutoSize = true;
            this.rb_RealTime.Location = new System.Drawing.Point(107, 274);
            this.rb_RealTime.Name = "rb_RealTime";
            this.rb_RealTime.Size = new System.Drawing.Size(91, 16);
            this.rb_RealTime.TabIndex = 39;
            this.rb_RealTime.TabStop = true;
            this.rb_RealTime.Text = "書き込み時刻";
            this.rb_RealTime.UseVisualStyleBackColor = true;
            // 
            // label_TimeDisplayMethod
            // 
            this.label_TimeDisplayMethod.AutoSize = true;
            this.label_TimeDisplayMethod.Location = new System.Drawing.Point(6, 256);
            this.label_TimeDisplayMethod.Name = "label_TimeDisplayMethod";
            this.label_TimeDisplayMethod.Size = new System.Drawing.Size(154, 12);
            this.label_TimeDisplayMethod.TabIndex = 38;
            this.label_TimeDisplayMethod.Text = "コメント書き込み時刻表示方法";
            // 
            // cb_CommentColor
            // 
            this.cb_CommentColor.AutoSize = true;
            this.cb_CommentColor.Location = new System.Drawing.Point(170, 79);
            this.cb_CommentColor.Name = "cb_CommentColor";
            this.cb_CommentColor.Size = new System.Drawing.Size(147, 16);
            this.cb_CommentColor.TabIndex = 37;
            this.cb_CommentColor.Text = "コマンド文字色を反映する";
            this.cb_CommentColor.UseVisualStyleBackColor = true;
            // 
            // label_InterlinearGridColor
            // 
            this.label_InterlinearGridColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_InterlinearGridColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_InterlinearGridColor.Location = new System.Drawing.Point(108, 57);
            this.label_InterlinearGridColor.Name = "label_InterlinearGridColor";
            this.label_InterlinearGridColor.Size = new System.Drawing.Size(50, 16);
            this.label_InterlinearGridColor.TabIndex = 36;
            this.label_InterlinearGridColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_InterlinearGridColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_InterlinearGridColorLabel
            // 
            this.label_InterlinearGridColorLabel.AutoSize = true;
            this.label_InterlinearGridColorLabel.Location = new System.Drawing.Point(6, 59);
            this.label_InterlinearGridColorLabel.Name = "label_InterlinearGridColorLabel";
            this.label_InterlinearGridColorLabel.Size = new System.Drawing.Size(73, 12);
            this.label_InterlinearGridColorLabel.TabIndex = 35;
            this.label_InterlinearGridColorLabel.Text = "行間グリッド色";
            // 
            // button_DefaultColor
            // 
            this.button_DefaultColor.Location = new System.Drawing.Point(102, 211);
            this.button_DefaultColor.Name = "button_DefaultColor";
            this.button_DefaultColor.Size = new System.Drawing.Size(75, 23);
            this.button_DefaultColor.TabIndex = 34;
            this.button_DefaultColor.Text = "デフォルト色";
            this.button_DefaultColor.UseVisualStyleBackColor = true;
            this.button_DefaultColor.Click += new System.EventHandler(this.button_DefaultColor_Click);
            // 
            // label_UserIDForeColor
            // 
            this.label_UserIDForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_UserIDForeColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_UserIDForeColor.Location = new System.Drawing.Point(108, 101);
            this.label_UserIDForeColor.Name = "label_UserIDForeColor";
            this.label_UserIDForeColor.Size = new System.Drawing.Size(50, 16);
            this.label_UserIDForeColor.TabIndex = 33;
            this.label_UserIDForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_UserIDForeColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_NormalForeColor
            // 
            this.label_NormalForeColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_NormalForeColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_NormalForeColor.Location = new System.Drawing.Point(108, 79);
            this.label_NormalForeColor.Name = "label_NormalForeColor";
            this.label_NormalForeColor.Size = new System.Drawing.Size(50, 16);
            this.label_NormalForeColor.TabIndex = 32;
            this.label_NormalForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_NormalForeColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_BGColor
            // 
            this.label_BGColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_BGColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_BGColor.Location = new System.Drawing.Point(108, 35);
            this.label_BGColor.Name = "label_BGColor";
            this.label_BGColor.Size = new System.Drawing.Size(50, 16);
            this.label_BGColor.TabIndex = 31;
            this.label_BGColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_BGColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // label_UserIDForeColorLabel
            // 
            this.label_UserIDForeColorLabel.AutoSize = true;
            this.label_UserIDForeColorLabel.Location = new System.Drawing.Point(6, 103);
            this.label_UserIDForeColorLabel.Name = "label_UserIDForeColorLabel";
            this.label_UserIDForeColorLabel.Size = new System.Drawing.Size(64, 12);
            this.label_UserIDForeColorLabel.TabIndex = 30;
            this.label_UserIDForeColorLabel.Text = "生IDリンク色";
            // 
            // label_NormalForeColorLabel
            // 
            this.label_NormalForeColorLabel.AutoSize = true;
            this.label_NormalForeColorLabel.Location = new System.Drawing.Point(6, 81);
            this.label_NormalForeColorLabel.Name = "label_NormalForeColorLabel";
            this.label_NormalForeColorLabel.Size = new System.Drawing.Size(65, 12);
            this.label_NormalForeColorLabel.TabIndex = 29;
            this.label_NormalForeColorLabel.Text = "基本文字色";
            // 
            // label_BGColorLabel
            // 
            this.label_BGColorLabel.AutoSize = true;
            this.label_BGColorLabel.Location = new System.Drawing.Point(6, 37);
            this.label_BGColorLabel.Name = "label_BGColorLabel";
            this.label_BGColorLabel.Size = new System.Drawing.Size(41, 12);
            this.label_BGColorLabel.TabIndex = 28;
            this.label_BGColorLabel.Text = "背景色";
            // 
            // label_ChangeFont
            // 
            this.label_ChangeFont.AutoEllipsis = true;
            this.label_ChangeFont.Location = new System.Drawing.Point(81, 11);
            this.label_ChangeFont.Name = "label_ChangeFont";
            this.label_ChangeFont.Size = new System.Drawing.Size(213, 12);
            this.label_ChangeFont.TabIndex = 27;
            // 
            // label_ChangeFontLabel
            // 
            this.label_ChangeFontLabel.AutoSize = true;
            this.label_ChangeFontLabel.Location = new System.Drawing.Point(6, 12);
            this.label_ChangeFontLabel.Name = "label_ChangeFontLabel";
            this.label_ChangeFontLabel.Size = new System.Drawing.Size(68, 12);
            this.label_ChangeFontLabel.TabIndex = 26;
            this.label_ChangeFontLabel.Text = "表示フォント :";
            // 
            // button_ChangeFont
            // 
            this.button_ChangeFont.Location = new System.Drawing.Point(300, 6);
            this.button_ChangeFont.Name = "button_ChangeFont";
            this.button_ChangeFont.Size = new System.Drawing.Size(100, 23);
            this.button_ChangeFont.TabIndex = 25;
            this.button_ChangeFont.Text = "フォントの変更...";
            this.button_ChangeFont.UseVisualStyleBackColor = true;
            this.button_ChangeFont.Click += new System.EventHandler(this.button_ChangeFont_Click);
            // 
            // tp_WriteComment
            // 
            this.tp_WriteComment.Controls.Add(this.button_RandomSelectColor);
            this.tp_WriteComment.Controls.Add(this.button_DefaultBGColor);
            this.tp_WriteComment.Controls.Add(this.button_AnonymousWritingForCommunity);
            this.tp_WriteComment.Controls.Add(this.tb_BroadcasterName);
            this.tp_WriteComment.Controls.Add(this.cb_BroadcasterName);
            this.tp_WriteComment.Controls.Add(this.label_MyCommentBGColor);
            this.tp_WriteComment.Controls.Add(this.tb_Nickname);
            this.tp_WriteComment.Controls.Add(this.label_MyCommentBGColorLabel);
            this.tp_WriteComment.Controls.Add(this.label_Nickname);
            this.tp_WriteComment.Controls.Add(this.cb_MyComment);
            this.tp_WriteComment.Controls.Add(this.cb_AnonymousWriting);
            this.tp_WriteComment.Location = new System.Drawing.Point(4, 22);
            this.tp_WriteComment.Name = "tp_WriteComment";
            this.tp_WriteComment.Padding = new System.Windows.Forms.Padding(3);
            this.tp_WriteComment.Size = new System.Drawing.Size(406, 514);
            this.tp_WriteComment.TabIndex = 3;
            this.tp_WriteComment.Text = "コメント書き込み設定";
            this.tp_WriteComment.UseVisualStyleBackColor = true;
            // 
            // button_RandomSelectColor
            // 
            this.button_RandomSelectColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_RandomSelectColor.Location = new System.Drawing.Point(156, 95);
            this.button_RandomSelectColor.Name = "button_RandomSelectColor";
            this.button_RandomSelectColor.Size = new System.Drawing.Size(20, 20);
            this.button_RandomSelectColor.TabIndex = 30;
            this.button_RandomSelectColor.UseVisualStyleBackColor = true;
            this.button_RandomSelectColor.Click += new System.EventHandler(this.button_RandomSelectColor_Click);
            // 
            // button_DefaultBGColor
            // 
            this.button_DefaultBGColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_DefaultBGColor.Location = new System.Drawing.Point(179, 95);
            this.button_DefaultBGColor.Name = "button_DefaultBGColor";
            this.button_DefaultBGColor.Size = new System.Drawing.Size(20, 20);
            this.button_DefaultBGColor.TabIndex = 29;
            this.button_DefaultBGColor.UseVisualStyleBackColor = true;
            this.button_DefaultBGColor.Click += new System.EventHandler(this.button_DefaultBGColor_Click);
            // 
            // button_AnonymousWritingForCommunity
            // 
            this.button_AnonymousWritingForCommunity.Location = new System.Drawing.Point(36, 25);
            this.button_AnonymousWritingForCommunity.Name = "button_AnonymousWritingForCommunity";
            this.button_AnonymousWritingForCommunity.Size = new System.Drawing.Size(155, 23);
            this.button_AnonymousWritingForCommunity.TabIndex = 27;
            this.button_AnonymousWritingForCommunity.Text = "184設定をコミュごとに行う...";
            this.button_AnonymousWritingForCommunity.UseVisualStyleBackColor = true;
            this.button_AnonymousWritingForCommunity.Click += new System.EventHandler(this.button_AnonymousWritingForCommunity_Click);
            // 
            // tb_BroadcasterName
            // 
            this.tb_BroadcasterName.Location = new System.Drawing.Point(36, 137);
            this.tb_BroadcasterName.Name = "tb_BroadcasterName";
            this.tb_BroadcasterName.Size = new System.Drawing.Size(224, 19);
            this.tb_BroadcasterName.TabIndex = 26;
            // 
            // cb_BroadcasterName
            // 
            this.cb_BroadcasterName.AutoSize = true;
            this.cb_BroadcasterName.Location = new System.Drawing.Point(6, 119);
            this.cb_BroadcasterName.Name = "cb_BroadcasterName";
            this.cb_BroadcasterName.Size = new System.Drawing.Size(366, 16);
            this.cb_BroadcasterName.TabIndex = 25;
            this.cb_BroadcasterName.Text = "運営コメントを名前付きで投稿する （配信者のみ） / BSPコメント投稿名";
            this.cb_BroadcasterName.UseVisualStyleBackColor = true;
            this.cb_BroadcasterName.CheckedChanged += new System.EventHandler(this.cb_BroadcasterName_CheckedChanged);
            // 
            // label_MyCommentBGColor
            // 
            this.label_MyCommentBGColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_MyCommentBGColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_MyCommentBGColor.Location = new System.Drawing.Point(100, 97);
            this.label_MyCommentBGColor.Name = "label_MyCommentBGColor";
            this.label_MyCommentBGColor.Size = new System.Drawing.Size(50, 16);
            this.label_MyCommentBGColor.TabIndex = 24;
            this.label_MyCommentBGColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_MyCommentBGColor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
            // 
            // tb_Nickname
            // 
            this.tb_Nickname.Location = new System.Drawing.Point(100, 72);
            this.tb_Nickname.Name = "tb_Nickname";
            this.tb_Nickname.Size = new System.Drawing.Size(160, 19);
            this.tb_Nickname.TabIndex = 23;
            // 
            // label_MyCommentBGColorLabel
            // 
            this.label_MyCommentBGColorLabel.AutoSize = true;
            this.label_MyCommentBGColorLabel.Location = new System.Drawing.Point(36, 100);
            this.label_MyCommentBGColorLabel.Name = "label_MyCommentBGColorLabel";
            this.label_MyCommentBGColorLabel.Size = new System.Drawing.Size(41, 12);
            this.label_MyCommentBGColorLabel.TabIndex = 22;
            this.label_MyCommentBGColorLabel.Text = "背景色";
            // 
            // label_Nickname
            // 
            this.label_Nickname.AutoSize = true;
            this.label_Nickname.Location = new System.Drawing.Point(36, 76);
            this.label_Nickname.Name = "label_Nickname";
            this.label_Nickname.Size = new System.Drawing.Size(59, 12);
            this.label_Nickname.TabIndex = 21;
            this.label_Nickname.Text = "ニックネーム";
            // 
            // cb_MyComment
            // 
            this.cb_MyComment.AutoSize = true;
            this.cb_MyComment.Location = new System.Drawing.Point(6, 54);
            this.cb_MyComment.Name = "cb_MyComment";
            this.cb_MyComment.Size = new System.Drawing.Size(172, 16);
            this.cb_MyComment.TabIndex = 20;
            this.cb_MyComment.Text = "自分の書き込みに名前をつける";
            this.cb_MyComment.UseVisualStyleBackColor = true;
            this.cb_MyComment.CheckedChanged += new System.EventHandler(this.cb_MyComment_CheckedChanged);
            // 
            // cb_AnonymousWriting
            // 
            this.cb_AnonymousWriting.AutoSize = true;
            this.cb_AnonymousWriting.Location = new System.Drawing.Point(6, 6);
            this.cb_AnonymousWriting.Name = "cb_AnonymousWriting";
            this.cb_AnonymousWriting.Size = new System.Drawing.Size(164, 16);
            this.cb_AnonymousWriting.TabIndex = 19;
            this.cb_AnonymousWriting.Text = "184コメント（匿名）で書き込む";
            this.cb_AnonymousWriting.UseVisualStyleBackColor = true;
            // 
            // tp_Readout
            // 
            this.tp_Readout.Controls.Add(this.panel_ReadOut);
            this.tp_Readout.Controls.Add(this.panel_Bouyomityan);
            this.tp_Readout.Controls.Add(this.rb_Bouyomityan);
            this.tp_Readout.Controls.Add(this.panel_SofTalk);
            this.tp_Readout.Controls.Add(this.rb_SofTalk);
            this.tp_Readout.Controls.Add(this.cb_IsReadingOut);
            this.tp_Readout.Location = new System.Drawing.Point(4, 22);
            this.tp_Readout.Name = "tp_Readout";
            this.tp_Readout.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Readout.Size = new System.Drawing.Size(406, 514);
            this.tp_Readout.TabIndex = 1;
            this.tp_Readout.Text = "読み上げ設定";
            this.tp_Readout.UseVisualStyleBackColor = true;
            this.tp_Readout.Paint += new System.Windows.Forms.PaintEventHandler(this.tp_Readout_Paint);
            // 
            // panel_ReadOut
            // 
            this.panel_ReadOut.Controls.Add(this.cmb_NGShare);
            this.panel_ReadOut.Controls.Add(this.label_NGShare);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutUser);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutBSP);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutNickname);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutIncludeLinefeed);
            this.panel_ReadOut.Controls.Add(this.tb_ReplaceEmptyRegex);
            this.panel_ReadOut.Controls.Add(this.label_ReplaceEmptyRegex);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutTelop);
            this.panel_ReadOut.Controls.Add(this.label_PostString);
            this.panel_ReadOut.Controls.Add(this.nud_ReadingOutLimitationNum);
            this.panel_ReadOut.Controls.Add(this.tb_PostString);
            this.panel_ReadOut.Controls.Add(this.label_ReadingOutLimitationNum);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutLimitation);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutPresenter);
            this.panel_ReadOut.Controls.Add(this.cb_ReadingOutNGWord);
            this.panel_ReadOut.Location = new System.Drawing.Point(24, 22);
            this.panel_ReadOut.Name = "panel_ReadOut";
            this.panel_ReadOut.Size = new System.Drawing.Size(370, 311);
            this.panel_ReadOut.TabIndex = 14;
            // 
            // cmb_NGShare
            // 
            this.cmb_NGShare.BackColor = System.Drawing.Color.White;
            this.cmb_NGShare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_NGShare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_NGShare.FormattingEnabled = true;
            this.cmb_NGShare.Items.AddRange(new object[] {
            "すべてのコメントを読み上げる",
            "共有レベル\"弱\"（-10000以下）に該当するコメントは読み上げない",
            "共有レベル\"中\"（-4800以下）に該当するコメントは読み上げない",
            "共有レベル\"強\"（-1000以下）に該当するコメントは読み上げない"});
            this.cmb_NGShare.Location = new System.Drawing.Point(6, 176);
            this.cmb_NGShare.Name = "cmb_NGShare";
            this.cmb_NGShare.Size = new System.Drawing.Size(358, 20);
            this.cmb_NGShare.TabIndex = 38;
            // 
            // label_NGShare
            // 
            this.label_NGShare.AutoSize = true;
            this.label_NGShare.Location = new System.Drawing.Point(6, 160);
            this.label_NGShare.Name = "label_NGShare";
            this.label_NGShare.Size = new System.Drawing.Size(69, 12);
            this.label_NGShare.TabIndex = 37;
            this.label_NGShare.Text = "共有NG制限";
            // 
            // cb_ReadingOutUser
            // 
            this.cb_ReadingOutUser.AutoSize = true;
            this.cb_ReadingOutUser.Location = new System.Drawing.Point(6, 72);
            this.cb_ReadingOutUser.Name = "cb_ReadingOutUser";
            this.cb_ReadingOutUser.Size = new System.Drawing.Size(160, 16);
            this.cb_ReadingOutUser.TabIndex = 36;
            this.cb_ReadingOutUser.Text = "ユーザーコメントを読み上げる";
            this.cb_ReadingOutUser.UseVisualStyleBackColor = true;
            // 
            // cb_ReadingOutBSP
            // 
            this.cb_ReadingOutBSP.AutoSize = true;
            this.cb_ReadingOutBSP.Location = new System.Drawing.Point(6, 50);
            this.cb_ReadingOutBSP.Name = "cb_ReadingOutBSP";
            this.cb_ReadingOutBSP.Size = new System.Drawing.Size(142, 16);
            this.cb_ReadingOutBSP.TabIndex = 35;
            this.cb_ReadingOutBSP.Text = "BSPコメントを読み上げる";
            this.cb_ReadingOutBSP.UseVisualStyleBackColor = true;
            // 
            // cb_ReadingOutNickname
            // 
            this.cb_ReadingOutNickname.AutoSize = true;
            this.cb_ReadingOutNickname.Location = new System.Drawing.Point(6, 138);
            this.cb_ReadingOutNickname.Name = "cb_ReadingOutNickname";
            this.cb_ReadingOutNickname.Size = new System.Drawing.Size(275, 16);
            this.cb_ReadingOutNickname.TabIndex = 34;
            this.cb_ReadingOutNickname.Text = "コメントを投稿したユーザーのニックネームを読み上げる";
            this.cb_ReadingOutNickname.UseVisualStyleBackColor = true;
            // 
            // cb_ReadingOutIncludeLinefeed
            // 
            this.cb_ReadingOutIncludeLinefeed.AutoSize = true;
            this.cb_ReadingOutIncludeLinefeed.Location = new System.Drawing.Point(6, 116);
            this.cb_ReadingOutIncludeLinefeed.Name = "cb_ReadingOutIncludeLinefeed";
            this.cb_ReadingOutIncludeLinefeed.Size = new System.Drawing.Size(187, 16);
            this.cb_ReadingOutIncludeLinefeed.TabIndex = 33;
            this.cb_ReadingOutIncludeLinefeed.Text = "改行を含むコメントは読み上げない";
            this.cb_ReadingOutIncludeLinefeed.UseVisualStyleBackColor = true;
            // 
            // tb_ReplaceEmptyRegex
            // 
            this.tb_ReplaceEmptyRegex.Location = new System.Drawing.Point(6, 286);
            this.tb_ReplaceEmptyRegex.Name = "tb_ReplaceEmptyRegex";
            this.tb_ReplaceEmptyRegex.Size = new System.Drawing.Size(358, 19);
            this.tb_ReplaceEmptyRegex.TabIndex = 22;
            // 
            // label_ReplaceEmptyRegex
            // 
            this.label_ReplaceEmptyRegex.AutoSize = true;
            this.label_ReplaceEmptyRegex.Location = new System.Drawing.Point(6, 270);
            this.label_ReplaceEmptyRegex.Name = "label_ReplaceEmptyRegex";
            this.label_ReplaceEmptyRegex.Size = new System.Drawing.Size(159, 12);
            this.label_ReplaceEmptyRegex.TabIndex = 21;
            this.label_ReplaceEmptyRegex.Text = "除外文字列の指定（正規表現）";
            // 
            // cb_ReadingOutTelop
            // 
            this.cb_ReadingOutTelop.AutoSize = true;
            this.cb_ReadingOutTelop.Location = new System.Drawing.Point(6, 94);
            this.cb_ReadingOutTelop.Name = "cb_ReadingOutTelop";
            this.cb_ReadingOutTelop.Size = new System.Drawing.Size(301, 16);
            this.cb_ReadingOutTelop.TabIndex = 32;
            this.cb_ReadingOutTelop.Text = "テロップコメントを読み上げる （ニコ生クルーズ・ニコニコ実況）";
            this.cb_ReadingOutTelop.UseVisualStyleBackColor = true;
            // 
            // label_PostString
            // 
            this.label_PostString.AutoSize = true;
            this.label_PostString.Location = new System.Drawing.Point(35, 246);
            this.label_PostString.Name = "label_PostString";
            this.label_PostString.Size = new System.Drawing.Size(122, 12);
            this.label_PostString.TabIndex = 31;
            this.label_PostString.Text = "コメント省略時後置文字";
            // 
            // nud_ReadingOutLimitationNum
            // 
            this.nud_ReadingOutLimitationNum.Location = new System.Drawing.Point(163, 220);
            this.nud_ReadingOutLimitationNum.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.nud_ReadingOutLimitationNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_ReadingOutLimitationNum.Name = "nud_ReadingOutLimitationNum";
            this.nud_ReadingOutLimitationNum.Size = new System.Drawing.Size(50, 19);
            this.nud_ReadingOutLimitationNum.TabIndex = 28;
            this.nud_ReadingOutLimitationNum.Value = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            // 
            // tb_PostString
            // 
            this.tb_PostString.Location = new System.Drawing.Point(163, 242);
            this.tb_PostString.Name = "tb_PostString";
            this.tb_PostString.Size = new System.Drawing.Size(100, 19);
            this.tb_PostString.TabIndex = 30;
            // 
            // label_ReadingOutLimitationNum
            // 
            this.label_ReadingOutLimitationNum.AutoSize = true;
            this.label_ReadingOutLimitationNum.Location = new System.Drawing.Point(35, 224);
            this.label_ReadingOutLimitationNum.Name = "label_ReadingOutLimitationNum";
            this.label_ReadingOutLimitationNum.Size = new System.Drawing.Size(110, 12);
            this.label_ReadingOutLimitationNum.TabIndex = 29;
            this.label_ReadingOutLimitationNum.Text = "読み上げ最大文字数";
            // 
            // cb_ReadingOutLimitation
            // 
            this.cb_ReadingOutLimitation.AutoSize = true;
            this.cb_ReadingOutLimitation.Location = new System.Drawing.Point(6, 202);
            this.cb_ReadingOutLimitation.Name = "cb_ReadingOutLimitation";
            this.cb_ReadingOutLimitation.Size = new System.Drawing.Size(209, 16);
            this.cb_ReadingOutLimitation.TabIndex = 27;
            this.cb_ReadingOutLimitation.Text = "読み上げるコメントを文字数で制限する";
            this.cb_ReadingOutLimitation.UseVisualStyleBackColor = true;
            // 
            // cb_ReadingOutPresenter
            // 
            this.cb_ReadingOutPresenter.AutoSize = true;
            this.cb_ReadingOutPresenter.Location = new System.Drawing.Point(6, 28);
            this.cb_ReadingOutPresenter.Name = "cb_ReadingOutPresenter";
            this.cb_ReadingOutPresenter.Size = new System.Drawing.Size(144, 16);
            this.cb_ReadingOutPresenter.TabIndex = 26;
            this.cb_ReadingOutPresenter.Text = "運営コメントを読み上げる";
            this.cb_ReadingOutPresenter.UseVisualStyleBackColor = true;
            // 
            // cb_ReadingOutNGWord
            // 
            this.cb_ReadingOutNGWord.AutoSize = true;
            this.cb_ReadingOutNGWord.Location = new System.Drawing.Point(6, 6);
            this.cb_ReadingOutNGWord.Name = "cb_ReadingOutNGWord";
            this.cb_ReadingOutNGWord.Size = new System.Drawing.Size(240, 16);
            this.cb_ReadingOutNGWord.TabIndex = 23;
            this.cb_ReadingOutNGWord.Text = "運営NGワードに該当するコメントを読み上げる";
            this.cb_ReadingOutNGWord.UseVisualStyleBackColor = true;
            // 
            // panel_Bouyomityan
            // 
            this.panel_Bouyomityan.Controls.Add(this.button_BouyomityanAppPath);
            this.panel_Bouyomityan.Controls.Add(this.tb_BouyomityanAppPath);
            this.panel_Bouyomityan.Controls.Add(this.label_BouyomityanAppPath);
            this.panel_Bouyomityan.Location = new System.Drawing.Point(24, 460);
            this.panel_Bouyomityan.Name = "panel_Bouyomityan";
            this.panel_Bouyomityan.Size = new System.Drawing.Size(370, 50);
            this.panel_Bouyomityan.TabIndex = 13;
            // 
            // button_BouyomityanAppPath
            // 
            this.button_BouyomityanAppPath.Location = new System.Drawing.Point(289, 21);
            this.button_BouyomityanAppPath.Name = "button_BouyomityanAppPath";
            this.button_BouyomityanAppPath.Size = new System.Drawing.Size(75, 23);
            this.button_BouyomityanAppPath.TabIndex = 5;
            this.button_BouyomityanAppPath.Text = "参照...";
            this.button_BouyomityanAppPath.UseVisualStyleBackColor = true;
            this.button_BouyomityanAppPath.Click += new System.EventHandler(this.button_AppPath_Click);
            // 
            // tb_BouyomityanAppPath
            // 
            this.tb_BouyomityanAppPath.Location = new System.Drawing.Point(7, 23);
            this.tb_BouyomityanAppPath.Name = "tb_BouyomityanAppPath";
            this.tb_BouyomityanAppPath.Size = new System.Drawing.Size(277, 19);
            this.tb_BouyomityanAppPath.TabIndex = 4;
            // 
            // label_BouyomityanAppPath
            // 
            this.label_BouyomityanAppPath.AutoSize = true;
            this.label_BouyomityanAppPath.Location = new System.Drawing.Point(7, 7);
            this.label_BouyomityanAppPath.Name = "label_BouyomityanAppPath";
            this.label_BouyomityanAppPath.Size = new System.Drawing.Size(101, 12);
            this.label_BouyomityanAppPath.TabIndex = 3;
            this.label_BouyomityanAppPath.Text = "棒読みちゃんの場所";
            // 
            // rb_Bouyomityan
            // 
            this.rb_Bouyomityan.AutoSize = true;
            this.rb_Bouyomityan.Location = new System.Drawing.Point(6, 444);
            this.rb_Bouyomityan.Name = "rb_Bouyomityan";
            this.rb_Bouyomityan.Size = new System.Drawing.Size(85, 16);
            this.rb_Bouyomityan.TabIndex = 11;
            this.rb_Bouyomityan.TabStop = true;
            this.rb_Bouyomityan.Text = "棒読みちゃん";
            this.rb_Bouyomityan.UseVisualStyleBackColor = true;
            this.rb_Bouyomityan.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // panel_SofTalk
            // 
            this.panel_SofTalk.Controls.Add(this.label_SofTalkNotes);
            this.panel_SofTalk.Controls.Add(this.button_SofTalkAppPath);
            this.panel_SofTalk.Controls.Add(this.tb_SofTalkAppPath);
            this.panel_SofTalk.Controls.Add(this.label_SofTalkAppPath);
            this.panel_SofTalk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel_SofTalk.Location = new System.Drawing.Point(24, 361);
            this.panel_SofTalk.Name = "panel_SofTalk";
            this.panel_SofTalk.Size = new System.Drawing.Size(370, 77);
            this.panel_SofTalk.TabIndex = 10;
            // 
            // label_SofTalkNotes
            // 
            this.label_SofTalkNotes.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_SofTalkNotes.ForeColor = System.Drawing.Color.Crimson;
            this.label_SofTalkNotes.Location = new System.Drawing.Point(6, 6);
            this.label_SofTalkNotes.Name = "label_SofTalkNotes";
            this.label_SofTalkNotes.Size = new System.Drawing.Size(357, 24);
            this.label_SofTalkNotes.TabIndex = 3;
            this.label_SofTalkNotes.Text = "※ オプションで「引数をファイル名／オプションとして処理する」が有効\n　　になっている必要があります";
            // 
            // button_SofTalkAppPath
            // 
            this.button_SofTalkAppPath.Location = new System.Drawing.Point(289, 50);
            this.button_SofTalkAppPath.Name = "button_SofTalkAppPath";
            this.button_SofTalkAppPath.Size = new System.Drawing.Size(75, 23);
            this.button_SofTalkAppPath.TabIndex = 2;
            this.button_SofTalkAppPath.Text = "参照...";
            this.button_SofTalkAppPath.UseVisualStyleBackColor = true;
            this.button_SofTalkAppPath.Click += new System.EventHandler(this.button_AppPath_Click);
            // 
            // tb_SofTalkAppPath
            // 
            this.tb_SofTalkAppPath.Location = new System.Drawing.Point(6, 52);
            this.tb_SofTalkAppPath.Name = "tb_SofTalkAppPath";
            this.tb_SofTalkAppPath.Size = new System.Drawing.Size(277, 19);
            this.tb_SofTalkAppPath.TabIndex = 1;
            // 
            // label_SofTalkAppPath
            // 
            this.label_SofTalkAppPath.AutoSize = true;
            this.label_SofTalkAppPath.Location = new System.Drawing.Point(6, 36);
            this.label_SofTalkAppPath.Name = "label_SofTalkAppPath";
            this.label_SofTalkAppPath.Size = new System.Drawing.Size(78, 12);
            this.label_SofTalkAppPath.TabIndex = 0;
            this.label_SofTalkAppPath.Text = "SofTalkの場所";
            // 
            // rb_SofTalk
            // 
            this.rb_SofTalk.AutoSize = true;
            this.rb_SofTalk.Location = new System.Drawing.Point(6, 345);
            this.rb_SofTalk.Name = "rb_SofTalk";
            this.rb_SofTalk.Size = new System.Drawing.Size(62, 16);
            this.rb_SofTalk.TabIndex = 9;
            this.rb_SofTalk.TabStop = true;
            this.rb_SofTalk.Text = "SofTalk";
            this.rb_SofTalk.UseVisualStyleBackColor = true;
            this.rb_SofTalk.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // cb_IsReadingOut
            // 
            this.cb_IsReadingOut.AutoSize = true;
            this.cb_IsReadingOut.Location = new System.Drawing.Point(6, 6);
            this.cb_IsReadingOut.Name = "cb_IsReadingOut";
            this.cb_IsReadingOut.Size = new System.Drawing.Size(154, 16);
            this.cb_IsReadingOut.TabIndex = 8;
            this.cb_IsReadingOut.Text = "コメント読み上げを使用する";
            this.cb_IsReadingOut.UseVisualStyleBackColor = true;
            this.cb_IsReadingOut.CheckedChanged += new System.EventHandler(this.cb_IsReadingOut_CheckedChanged);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.Location = new System.Drawing.Point(257, 547);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(338, 547);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.Color = System.Drawing.Color.PaleTurquoise;
            this.colorDialog1.FullOpen = true;
            // 
            // fontDialog1
            // 
            this.fontDialog1.MaxSize = 30;
            this.fontDialog1.MinSize = 6;
            this.fontDialog1.ShowEffects = false;
            // 
            // Form_Option
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(420, 575);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Option";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.Load += new System.EventHandler(this.Form_Option_Load);
            this.tabControl1.ResumeLayout(false);
            this.tp_General.ResumeLayout(false);
            this.tp_General.PerformLayout();
            this.gp_Browser.ResumeLayout(false);
            this.gp_Browser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ActiveCount)).EndInit();
            this.tp_ShowComment.ResumeLayout(false);
            this.tp_ShowComment.PerformLayout();
            this.tp_WriteComment.ResumeLayout(false);
            this.tp_WriteComment.PerformLayout();
            this.tp_Readout.ResumeLayout(false);
            this.tp_Readout.PerformLayout();
            this.panel_ReadOut.ResumeLayout(false);
            this.panel_ReadOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_ReadingOutLimitationNum)).EndInit();
            this.panel_Bouyomityan.ResumeLayout(false);
            this.panel_Bouyomityan.PerformLayout();
            this.panel_SofTalk.ResumeLayout(false);
            this.panel_SofTalk.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Runs once when the form is first shown and needs appSetting and
        /// anonymousWritingForCommunityList already set by the parameterised constructor. Each
        /// control gets its stored value. Where a CheckedChanged handler would not fire, the
        /// dependent controls' Enabled state is set here directly.
        /// </summary>
        private void Form_Option_Load(object sender, EventArgs e)
        {
            // 記録してある値をコントロールに表示する

            this.tb_AppSettingDir.Text = appSetting.SettingDir;
            // Paths are shown exactly as stored. Conversion to an absolute path happens only in
            // the OK check.
            this.tb_CommentLogDir.Text = appSetting.CommentLogDir;
            // Setting this to true raises cb_IsDefaultBrowserUsed_CheckedChanged and disables the
            // path box. Leaving it false keeps the designer default, where the path box is
            // enabled.
            this.cb_IsDefaultBrowserUsed.Checked = appSetting.IsDefaultBrowserUsed;
            this.tb_BrowserPath.Text = appSetting.BrowserPath;
            this.cb_WatchCountAutoUpdate.Checked = appSetting.HeartBeatAutoUpdateState;
            this.cb_CommentLogAutoSave.Checked = appSetting.CommentLogAutoSave;
            this.cb_UserNameAutoReg.Checked = appSetting.UserNameAutoReg;
            this.cb_UserNameAutoRegFromComment.Checked = appSetting.UserNameAutoRegFromComment;
            this.cb_IsOverwriteUserNameReg.Checked = appSetting.IsOverwriteUserNameReg;
            this.cb_IsNotNumberName.Checked = appSetting.IsNotNumberNameToUserNameAutoReg;
            this.cb_BackColorAutoRegistration.Checked = appSetting.BackColorAutoRegistration;
            // Assigning false to an unchecked box raises no CheckedChanged event. So when the
            // option is off, its two dependent boxes have to be disabled here by hand.
            if (this.cb_UserNameAutoRegFromComment.Checked == false)
            {
                this.cb_IsOverwriteUserNameReg.Enabled = false;
                this.cb_IsNotNumberName.Enabled = false;
            }
            this.cb_ShowedAllRoomComments.Checked = appSetting.IsShowedAllRoomComments;
            this.cb_IsSavedOneFile.Checked = appSetting.IsSavedOneFile;
            // Same reason as above: an unchanged Checked value fires no event, so
            // cb_IsSavedOneFile is disabled directly.
            if (this.cb_ShowedAllRoomComments.Checked == false)
            {
                this.cb_IsSavedOneFile.Enabled = false;
            }
            // This throws if the stored interval is outside the 1 to 4320 range set in
            // InitializeComponent.
            this.nud_ActiveCount.Value = (decimal)appSetting.ActiveCountInterval;
            // An empty stored string leaves commentFont null and the label blank. button_OK_Click
            // then skips saving the font because the label is empty, so the stored empty value is
            // kept.
            if (appSetting.DGV.CommentFont != string.Empty)
            {
                System.Drawing.FontConverter fontCnv = new System.Drawing.FontConverter();
                // The stored text is in FontConverter string form, such as a family name followed
                // by a size in points. Parsing it here gives the dialog a real Font to start from.
                this.commentFont = fontCnv.ConvertFromString(appSetting.DGV.CommentFont) as System.Drawing.Font;
                this.label_ChangeFont.Text = appSetting.DGV.CommentFont;
            }
            this.cb_IsEmphasizedFirstComment.Checked = appSetting.DGV.IsEmphasizedFirstComment;
            // Same empty-string rule as the comment font. A blank label here means button_OK_Click
            // leaves FirstCommentFont unchanged.
            if (appSetting.DGV.FirstCommentFont != string.Empty)
            {
                System.Drawing.FontConverter firstCommentFontCnv = new System.Drawing.FontConverter();
                this.firstCommentFont = firstCommentFontCnv.ConvertFromString(appSetting.DGV.FirstCommentFont) as System.Drawing.Font;
                this.label_FirstComment.Text = appSetting.DGV.FirstCommentFont;
            }
            // Each color is stored as a packed ARGB int. FromArgb unpacks it for the swatch, and
            // ToArgb in button_OK_Click packs it back to the same int. For example,
            // unchecked((int)0xFFFF0000) shows as opaque red and round-trips unchanged.
            this.label_BGColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.BGColor);
            this.label_InterlinearGridColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.InterlinearGridColor);
            this.label_NormalForeColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.NormalForeColor);
            this.label_UserIDForeColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.UserIDLinkColor);
            this.label_AnonUserIDLinkColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.AnonUserIDLinkColor);
            this.label_OwnerCommentColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.OwnerCommentColor);
            this.label_NGCommentColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.NGCommentColor);
            this.label_ForeignCommentColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.ForeignCommentColor);
            this.label_AllRoomNumForeColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.AllRoomNumForeColor);
            this.label_Arena_NumBGColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.Arena_NumBGColor);
            this.label_StandingA_NumBGColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.StandingA_NumBGColor);
            this.label_StandingB_NumBGColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.StandingB_NumBGColor);
            this.label_StandingC_NumBGColor.BackColor = System.Drawing.Color.FromArgb(appSetting.DGVColor.StandingC_NumBGColor);
            this.cb_CommentColor.Checked = appSetting.DGVColor.CommentColor;
            // Any value other than RealTime, including values added later, selects the
            // elapsed-time button.
            if (appSetting.DGV.TimeDisplayMethod == TimeDisplayMethods.RealTime)
            {
                this.rb_RealTime.Checked = true;
            }
            else
            {
                this.rb_ElapsedTime.Checked = true;
            }
            this.cb_CommentWrap.Checked = appSetting.DGV.CommentWrap;
            this.cb_IsShowedBanishmentCommand.Checked = appSetting.DGV.IsShowedBanishmentCommand;
            this.cb_IsShowedOfficialNGComment.Checked = appSetting.DGV.IsShowedOfficialNGComment;
            this.cb_AnonymousWriting.Checked = appSetting.MyComment.AnonymousWriting;
            // Entries are copied into the form's own list, so adding or removing entries in the
            // per-community dialog does not change the settings' list. That list is replaced only
            // when button_OK_Click assigns this one back.
            for (int i = 0; i < appSetting.MyComment.AnonymousWritingForCommunityList.Count; i++)
            {
                this.anonymousWritingForCommunityList.Add(appSetting.MyComment.AnonymousWritingForCommunityList[i]);
            }
            this.cb_MyComment.Checked = appSetting.MyComment.UseMySetting;
            this.tb_Nickname.Text = appSetting.MyComment.NickName;
            this.label_MyCommentBGColor.BackColor = System.Drawing.Color.FromArgb(appSetting.MyComment.BGColor);
            // Called directly because setting cb_MyComment.Checked to false on an unchecked box
            // raises no event, which would leave the nickname controls enabled.
            ChangeMyCommentControlState(appSetting.MyComment.UseMySetting);
            this.cb_BroadcasterName.Checked = appSetting.MyComment.UseBroadcasterName;
            // Set directly for the same reason. cb_BroadcasterName_CheckedChanged only runs when
            // the checked state actually changes.
            this.tb_BroadcasterName.Enabled = appSetting.MyComment.UseBroadcasterName;
            this.tb_BroadcasterName.Text = appSetting.MyComment.BroadcasterName;
            this.cb_IsReadingOut.Checked = appSetting.ReadingOut.IsReadingOut;
            this.cb_ReadingOutNGWord.Checked = appSetting.ReadingOut.IsNGWordReadOut;
            this.cb_ReadingOutPresenter.Checked = appSetting.ReadingOut.IsPresenterReadOut;
            this.cb_ReadingOutBSP.Checked = appSetting.ReadingOut.IsBSPReadOut;
            this.cb_ReadingOutUser.Checked = appSetting.ReadingOut.IsUserReadOut;
            this.cb_ReadingOutTelop.Checked = appSetting.ReadingOut.IsTelopReadOut;
            this.cb_ReadingOutIncludeLinefeed.Checked = appSetting.ReadingOut.IsNotIncludeLinefeedReadOut;
            this.cb_ReadingOutNickname.Checked = appSetting.ReadingOut.IsNicknameReadOut;
            this.cb_ReadingOutLimitation.Checked = appSetting.ReadingOut.IsReadingOutRestricted;
            // This throws if the stored limit is outside the 1 to 1024 range set in
            // InitializeComponent.
            this.nud_ReadingOutLimitationNum.Value = (decimal)appSetting.ReadingOut.LimitationNum;
            this.tb_PostString.Text = appSetting.ReadingOut.PostString;
            // A null or empty pattern leaves the text box at its designer default of empty text.
            if (!string.IsNullOrEmpty(appSetting.ReadingOut.ReplaceEmptyRegex))
            {
                this.tb_ReplaceEmptyRegex.Text = appSetting.ReadingOut.ReplaceEmptyRegex;
            }
            // The index mapping must match the order of the cmb_NGShare items: Weak is 1, Moderate
            // is 2, Strong is 3, and any other level is 0, the read-everything item.
            if (appSetting.ReadingOut.ShareLevel == NGShareLevels.Weak)
            {
                this.cmb_NGShare.SelectedIndex = 1;
            }
            else if (appSetting.ReadingOut.ShareLevel == NGShareLevels.Moderate)
            {
                this.cmb_NGShare.SelectedIndex = 2;
            }
            else if (appSetting.ReadingOut.ShareLevel == NGShareLevels.Strong)
            {
                this.cmb_NGShare.SelectedIndex = 3;
            }
            else
            {
                this.cmb_NGShare.SelectedIndex = 0;
            }
            // If AppType is neither value, no radio button is checked. radioButton_CheckedChanged
            // never runs, so both path boxes stay in their designer state of enabled.
            if (appSetting.ReadingOut.AppType == ReadingOutApp.SofTalk)
            {
                this.rb_SofTalk.Checked = true;
            }
            else if (appSetting.ReadingOut.AppType == ReadingOutApp.Bouyomityan)
            {
                this.rb_Bouyomityan.Checked = true;
            }
            // Empty stored paths leave the text boxes blank.
            if (!string.IsNullOrEmpty(appSetting.ReadingOut.SofTalkAppPath))
            {
                this.tb_SofTalkAppPath.Text = appSetting.ReadingOut.SofTalkAppPath;
            }
            if (!string.IsNullOrEmpty(appSetting.ReadingOut.BouyomityanAppPath))
            {
                this.tb_BouyomityanAppPath.Text = appSetting.ReadingOut.BouyomityanAppPath;
            }
            // Runs last so the reading-out enablement applies over the panel and radio states set
            // above.
            ChangeReadoutControlState(appSetting.ReadingOut.IsReadingOut);
        }

        /// <summary>
        /// Draws an etched horizontal separator on the general tab. A dark gray line is drawn one
        /// pixel above a white one, from x=6 to 30 pixels short of the form's width.
        /// </summary>
        private void tp_General_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Pen UpLinePen = null, DownLinePen = null;

            UpLinePen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 1);
            DownLinePen = new System.Drawing.Pen(System.Drawing.Color.White, 1);

            const int lineStart = 6;
            // this.Width is the whole form's width, not the tab page's. For example, a width of
            // 436 gives lineEnd 406.
            int lineEnd = this.Width - 30;
            // At y=110/111 the line falls between the comment-log folder row, which ends near
            // y=100, and gp_Browser, which starts at y=122.
            const int line1Position = 111;

            System.Drawing.Point from = new System.Drawing.Point(lineEnd, line1Position - 1);
            System.Drawing.Point to = new System.Drawing.Point(lineStart, line1Position - 1);
            e.Graphics.DrawLine(UpLinePen, to, from);
            from = new System.Drawing.Point(lineEnd, line1Position);
            to = new System.Drawing.Point(lineStart, line1Position);
            e.Graphics.DrawLine(DownLinePen, to, from);

            if (UpLinePen != null)
            {
                UpLinePen.Dispose();
            }
            if (DownLinePen != null)
            {
                DownLinePen.Dispose();
            }
        }

        /// <summary>
        /// Opens the folder browser at the current text if that folder exists, and otherwise at the
        /// application's startup folder. A confirmed choice is written only into the text box;
        /// nothing is saved until OK.
        /// </summary>
        private void button_AppSettingDir_Click(object sender, EventArgs e)
        {
            string selectPath = null;

            this.folderBrowserDialog1.Description = "設定ファイル保存フォルダの場所を指定してください";
            if (!string.IsNullOrEmpty(this.tb_AppSettingDir.Text) && Directory.Exists(this.tb_AppSettingDir.Text))
            {
                selectPath = this.tb_AppSettingDir.Text;
            }
            else
            {
                selectPath = Application.StartupPath;
            }

            this.folderBrowserDialog1.SelectedPath = selectPath;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is passed through CheckPath.EndWithPartition. The result is
                // stored back into the dialog as well, so the next opening starts from the
                // adjusted path.
                this.folderBrowserDialog1.SelectedPath = CheckPath.EndWithPartition(this.folderBrowserDialog1.SelectedPath);
                this.tb_AppSettingDir.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Only fills the text box. button_OK_Click still checks that the folder exists before
        /// storing it.
        /// </summary>
        private void button_AppSettingDefaultDir_Click(object sender, EventArgs e)
        {
            this.tb_AppSettingDir.Text = AppSettingDir.DefaultPath;
        }

        /// <summary>
        /// Same flow as button_AppSettingDir_Click, applied to the comment-log folder box.
        /// </summary>
        private void button_CommentLogDir_Click(object sender, EventArgs e)
        {
            string selectPath = null;

            this.folderBrowserDialog1.Description = "コメントログファイル保存フォルダの場所を指定してください";
            if (!string.IsNullOrEmpty(this.tb_CommentLogDir.Text) && Directory.Exists(this.tb_CommentLogDir.Text))
            {
                selectPath = this.tb_CommentLogDir.Text;
            }
            else
            {
                selectPath = Application.StartupPath;
            }

            this.folderBrowserDialog1.SelectedPath = selectPath;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.folderBrowserDialog1.SelectedPath = CheckPath.EndWithPartition(this.folderBrowserDialog1.SelectedPath);
                this.tb_CommentLogDir.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Only fills the text box; the existence check and saving happen in button_OK_Click.
        /// </summary>
        private void button_CommentLogDefaultDir_Click(object sender, EventArgs e)
        {
            this.tb_CommentLogDir.Text = AppSettingDir.CommentLogDefaultDirPath;
        }

        /// <summary>
        /// The path box and its browse button are usable only when the default browser is not used.
        /// button_OK_Click checks the path under the same condition.
        /// </summary>
        private void cb_IsDefaultBrowserUsed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cb_IsDefaultBrowserUsed.Checked)
            {
                this.tb_BrowserPath.Enabled = false;
                this.button_BrowserPath.Enabled = false;
            }
            else
            {
                this.tb_BrowserPath.Enabled = true;
                this.button_BrowserPath.Enabled = true;
            }
        }

        /// <summary>
        /// Picks a browser executable. If the current path names an existing file, the dialog opens
        /// in that file's folder.
        /// </summary>
        private void button_BrowserPath_Click(object sender, EventArgs e)
        {
            // Cleared because openFileDialog1 is shared. Without this, the file name from a
            // reading-app browse would be suggested here.
            this.openFileDialog1.FileName = string.Empty;
            this.openFileDialog1.Filter = "実行可能ファイル(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
            this.openFileDialog1.Title = "Webブラウザ";
            if (!string.IsNullOrEmpty(this.tb_BrowserPath.Text) && System.IO.File.Exists(this.tb_BrowserPath.Text))
            {
                // The folder is the text up to the last backslash. For example, "C:\Apps\web.exe"
                // gives "C:\Apps".
                this.openFileDialog1.InitialDirectory = this.tb_BrowserPath.Text.Remove(this.tb_BrowserPath.Text.LastIndexOf('\\'));
            }
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.tb_BrowserPath.Text = this.openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// The overwrite and number-name options only apply to automatic registration from
        /// comments, so they follow that box's state.
        /// </summary>
        private void cb_UserNameAutoRegFromComment_CheckedChanged(object sender, EventArgs e)
        {
            this.cb_IsOverwriteUserNameReg.Enabled = this.cb_UserNameAutoRegFromComment.Checked;
            this.cb_IsNotNumberName.Enabled = this.cb_UserNameAutoRegFromComment.Checked;
        }

        /// <summary>
        /// Saving all rooms into one file only applies when all rooms are shown together.
        /// </summary>
        private void cb_ShowedAllRoomComments_CheckedChanged(object sender, EventArgs e)
        {
            this.cb_IsSavedOneFile.Enabled = this.cb_ShowedAllRoomComments.Checked;
        }

        /// <summary>
        /// Same etched separator as tp_General_Paint. At y=244/245 it sits between the default font
        /// and color buttons (y=211 to 234) and the time-display label at y=256.
        /// </summary>
        private void tp_ShowComment_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Pen UpLinePen = null, DownLinePen = null;

            UpLinePen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 1);
            DownLinePen = new System.Drawing.Pen(System.Drawing.Color.White, 1);

            const int lineStart = 6;
            int lineEnd = this.Width - 30;
            const int line1Position = 245;

            System.Drawing.Point from = new System.Drawing.Point(lineEnd, line1Position - 1);
            System.Drawing.Point to = new System.Drawing.Point(lineStart, line1Position - 1);
            e.Graphics.DrawLine(UpLinePen, to, from);
            from = new System.Drawing.Point(lineEnd, line1Position);
            to = new System.Drawing.Point(lineStart, line1Position);
            e.Graphics.DrawLine(DownLinePen, to, from);

            if (UpLinePen != null)
            {
                UpLinePen.Dispose();
            }
            if (DownLinePen != null)
            {
                DownLinePen.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick the comment font. The choice is kept only as its FontConverter string
        /// in label_ChangeFont, which button_OK_Click later saves.
        /// </summary>
        private void button_ChangeFont_Click(object sender, EventArgs e)
        {
            System.Drawing.FontConverter fontCnv = null;

            // When commentFont is null, the shared dialog opens with whatever Font it last held.
            if (this.commentFont != null)
            {
                this.fontDialog1.Font = this.commentFont;
            }
            // Set on every call because the first-comment button turns effects on in the same
            // shared dialog.
            this.fontDialog1.ShowEffects = false;
            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                fontCnv = new System.Drawing.FontConverter();
                this.label_ChangeFont.Text = fontCnv.ConvertToString(this.fontDialog1.Font);
            }
        }

        /// <summary>
        /// Same flow as button_ChangeFont_Click, but for the first-comment font label.
        /// </summary>
        private void button_ChangeFirstCommentFont_Click(object sender, EventArgs e)
        {
            System.Drawing.FontConverter fontCnv = null;

            if (this.firstCommentFont != null)
            {
                this.fontDialog1.Font = this.firstCommentFont;
            }
            // With effects on, underline and strikeout can be chosen, and they end up in the style
            // part of the converted string.
            this.fontDialog1.ShowEffects = true;
            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                fontCnv = new System.Drawing.FontConverter();
                this.label_FirstComment.Text = fontCnv.ConvertToString(this.fontDialog1.Font);
            }
        }

        /// <summary>
        /// The text follows FontConverter string form, so Form_Option_Load can parse it back into a
        /// Font the next time the dialog opens.
        /// </summary>
        private void button_DefaultFont_Click(object sender, EventArgs e)
        {
            this.label_ChangeFont.Text = "MS UI Gothic, 9pt";
        }

        /// <summary>
        /// Same string form as the default comment font, with a Bold style part.
        /// </summary>
        private void button_DefaultFirstCommentFont_Click(object sender, EventArgs e)
        {
            this.label_FirstComment.Text = "MS UI Gothic, 9pt, style=Bold";
        }

        /// <summary>
        /// Takes the values from a freshly constructed DGVColorSetting. Only the eight base
        /// swatches are reset; the all-room number colors have their own button.
        /// </summary>
        private void button_DefaultColor_Click(object sender, EventArgs e)
        {
            AppSetting.DGVColorSetting dgvc = new AppSetting.DGVColorSetting();

            this.label_BGColor.BackColor = System.Drawing.Color.FromArgb(dgvc.BGColor);
            this.label_InterlinearGridColor.BackColor = System.Drawing.Color.FromArgb(dgvc.InterlinearGridColor);
            this.label_NormalForeColor.BackColor = System.Drawing.Color.FromArgb(dgvc.NormalForeColor);
            this.label_UserIDForeColor.BackColor = System.Drawing.Color.FromArgb(dgvc.UserIDLinkColor);
            this.label_AnonUserIDLinkColor.BackColor = System.Drawing.Color.FromArgb(dgvc.AnonUserIDLinkColor);
            this.label_OwnerCommentColor.BackColor = System.Drawing.Color.FromArgb(dgvc.OwnerCommentColor);
            this.label_NGCommentColor.BackColor = System.Drawing.Color.FromArgb(dgvc.NGCommentColor);
            this.label_ForeignCommentColor.BackColor = System.Drawing.Color.FromArgb(dgvc.ForeignCommentColor);
        }

        /// <summary>
        /// Resets just the five all-room comment-number swatches from a new DGVColorSetting and
        /// leaves the base colors alone.
        /// </summary>
        private void button_AllRoomDefaultColor_Click(object sender, EventArgs e)
        {
            AppSetting.DGVColorSetting dgvc = new AppSetting.DGVColorSetting();

            this.label_AllRoomNumForeColor.BackColor = System.Drawing.Color.FromArgb(dgvc.AllRoomNumForeColor);
            this.label_Arena_NumBGColor.BackColor = System.Drawing.Color.FromArgb(dgvc.Arena_NumBGColor);
            this.label_StandingA_NumBGColor.BackColor = System.Drawing.Color.FromArgb(dgvc.StandingA_NumBGColor);
            this.label_StandingB_NumBGColor.BackColor = System.Drawing.Color.FromArgb(dgvc.StandingB_NumBGColor);
            this.label_StandingC_NumBGColor.BackColor = System.Drawing.Color.FromArgb(dgvc.StandingC_NumBGColor);
        }

        /// <summary>
        /// Opens the per-community dialog on this form's list, community number and remarks. The
        /// dialog's result is not checked here: whatever the list field holds after it closes is
        /// what button_OK_Click saves, and a later Cancel here discards it.
        /// </summary>
        private void button_AnonymousWritingForCommunity_Click(object sender, EventArgs e)
        {
            Form_AnonymousWritingForCommunity dialog = null;

            dialog = new Form_AnonymousWritingForCommunity(ref anonymousWritingForCommunityList, ref this.communityNum , ref this.remarks);
            dialog.ShowDialog(this);
            // Disposed right after the modal call returns, because ShowDialog does not dispose the
            // form on close.
            dialog.Dispose();
        }

        private void cb_MyComment_CheckedChanged(object sender, EventArgs e)
        {
            ChangeMyCommentControlState(this.cb_MyComment.Checked);
        }

        /// <summary>
        /// Enables or disables the nickname label and box and the background swatch and its label.
        /// cb_MyComment itself and the two small color buttons are not changed here.
        /// </summary>
        private void ChangeMyCommentControlState(bool isChecked)
        {
            this.label_Nickname.Enabled = isChecked;
            this.label_MyCommentBGColorLabel.Enabled = isChecked;
            this.tb_Nickname.Enabled = isChecked;
            this.label_MyCommentBGColor.Enabled = isChecked;
        }

        /// <summary>
        /// The random color is based on the NormalForeColor already stored in appSetting, not on
        /// the swatch currently being edited on the display tab.
        /// </summary>
        private void button_RandomSelectColor_Click(object sender, EventArgs e)
        {
            this.label_MyCommentBGColor.BackColor = UserSetting.GetRandomBackColor(this.appSetting.DGVColor.NormalForeColor);
        }

        private void button_DefaultBGColor_Click(object sender, EventArgs e)
        {
            // Writes a fixed color into the swatch only; it is saved as ARGB by button_OK_Click.
            this.label_MyCommentBGColor.BackColor = Color.GhostWhite;
        }

        private void cb_BroadcasterName_CheckedChanged(object sender, EventArgs e)
        {
            this.tb_BroadcasterName.Enabled = this.cb_BroadcasterName.Checked;
        }

        /// <summary>
        /// A single handler for every color swatch label. The sender tells which label to edit, and
        /// the dialog opens on that label's current color.
        /// </summary>
        private void label_ColorDialogSwitch_MouseClick(object sender, MouseEventArgs e)
        {
            Label control = (Label)sender;

            this.colorDialog1.Color = control.BackColor;

            // Only a left click opens the dialog; other mouse buttons do nothing.
            if (e.Button == MouseButtons.Left)
            {
                if (this.colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Any text is cleared so the label shows only the chosen color.
                    // button_OK_Click reads back only BackColor.
                    control.Text = string.Empty;
                    control.BackColor = this.colorDialog1.Color;
                }
            }
        }

        /// <summary>
        /// Draws an etched line to the right of each reading-app radio button, starting 6 pixels
        /// past its right edge at its vertical middle. For example, rb_SofTalk at (6,345) with size
        /// 62x16 gives a start x of 74 and lines at y=352 and 353.
        /// </summary>
        private void tp_Readout_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Pen UpLinePen = null, DownLinePen = null;

            UpLinePen = new System.Drawing.Pen(System.Drawing.Color.DarkGray, 1);
            DownLinePen = new System.Drawing.Pen(System.Drawing.Color.White, 1);

            int lineStart = this.rb_SofTalk.Location.X + this.rb_SofTalk.Width + 6;
            int lineEnd = this.Width - 30;
            int linePosition = this.rb_SofTalk.Location.Y + (this.rb_SofTalk.Height / 2);

            System.Drawing.Point from = new System.Drawing.Point(lineEnd, linePosition - 1);
            System.Drawing.Point to = new System.Drawing.Point(lineStart, linePosition - 1);
            e.Graphics.DrawLine(UpLinePen, to, from);
            from = new System.Drawing.Point(lineEnd, linePosition);
            to = new System.Drawing.Point(lineStart, linePosition);
            e.Graphics.DrawLine(DownLinePen, to, from);

            // The same positions are recomputed for rb_Bouyomityan so its line follows that
            // button's own layout.
            lineStart = this.rb_Bouyomityan.Location.X + this.rb_Bouyomityan.Width + 6;
            lineEnd = this.Width - 30;
            linePosition = this.rb_Bouyomityan.Location.Y + (this.rb_Bouyomityan.Height / 2);

            from = new System.Drawing.Point(lineEnd, linePosition - 1);
            to = new System.Drawing.Point(lineStart, linePosition - 1);
            e.Graphics.DrawLine(UpLinePen, to, from);
            from = new System.Drawing.Point(lineEnd, linePosition);
            to = new System.Drawing.Point(lineStart, linePosition);
            e.Graphics.DrawLine(DownLinePen, to, from);

            if (UpLinePen != null)
            {
                UpLinePen.Dispose();
            }
            if (DownLinePen != null)
            {
                DownLinePen.Dispose();
            }
        }

        /// <summary>
        /// Turning off a parent panel also disables all of its child controls. This switches the
        /// whole reading-out area without changing the per-app Enabled values that
        /// radioButton_CheckedChanged set on the path boxes.
        /// </summary>
        private void ChangeReadoutControlState(bool isChecked)
        {
            this.panel_ReadOut.Enabled = isChecked;
            this.rb_SofTalk.Enabled = isChecked;
            this.panel_SofTalk.Enabled = isChecked;
            this.rb_Bouyomityan.Enabled = isChecked;
            this.panel_Bouyomityan.Enabled = isChecked;
        }

        private void cb_IsReadingOut_CheckedChanged(object sender, EventArgs e)
        {
            ChangeReadoutControlState(this.cb_IsReadingOut.Checked);
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for the one being unchecked as well as
        /// the one being checked. It reads the final state and enables only the checked app's path
        /// box and browse button. If neither is checked, nothing changes.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rb_SofTalk.Checked)
            {
                this.tb_SofTalkAppPath.Enabled = true;
                this.button_SofTalkAppPath.Enabled = true;
                this.tb_BouyomityanAppPath.Enabled = false;
                this.button_BouyomityanAppPath.Enabled = false;
            }
            else if (this.rb_Bouyomityan.Checked)
            {
                this.tb_SofTalkAppPath.Enabled = false;
                this.button_SofTalkAppPath.Enabled = false;
                this.tb_BouyomityanAppPath.Enabled = true;
                this.button_BouyomityanAppPath.Enabled = true;
            }
        }

        /// <summary>
        /// Shared by both browse buttons. It branches on the checked radio button, not on the
        /// sender. Because radioButton_CheckedChanged disables the other app's browse button, the
        /// enabled button always matches the checked radio.
        /// </summary>
        private void button_AppPath_Click(object sender, EventArgs e)
        {
            string appPath = null, initPath = null;

            this.openFileDialog1.Filter = "実行可能ファイル(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
            if (this.rb_SofTalk.Checked)
            {
                this.openFileDialog1.Title = "SofTalkの場所";
                // The expected executable name is offered as the default file name in the dialog.
                this.openFileDialog1.FileName = "SofTalk.exe";
                if (!string.IsNullOrEmpty(this.tb_SofTalkAppPath.Text) && System.IO.File.Exists(this.tb_SofTalkAppPath.Text))
                {
                    appPath = this.tb_SofTalkAppPath.Text;
                }
            }
            else if (this.rb_Bouyomityan.Checked)
            {
                this.openFileDialog1.Title = "棒読みちゃんの場所";
                this.openFileDialog1.FileName = "BouyomiChan.exe";
                if (!string.IsNullOrEmpty(this.tb_BouyomityanAppPath.Text) && System.IO.File.Exists(this.tb_BouyomityanAppPath.Text))
                {
                    appPath = this.tb_BouyomityanAppPath.Text;
                }
            }

            // With no existing path, the dialog starts in the application's startup folder.
            // Otherwise it starts in the folder of the current file, for example "D:\Tools" for
            // "D:\Tools\app.exe".
            if (string.IsNullOrEmpty(appPath))
            {
                initPath = Application.StartupPath;
            }
            else
            {
                initPath = appPath.Remove(appPath.LastIndexOf('\\'));
            }

            this.openFileDialog1.InitialDirectory = initPath;
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (this.rb_SofTalk.Checked)
                {
                    this.tb_SofTalkAppPath.Text = this.openFileDialog1.FileName;
                }
                else if (this.rb_Bouyomityan.Checked)
                {
                    this.tb_BouyomityanAppPath.Text = this.openFileDialog1.FileName;
                }
            }
        }

        /// <summary>
        /// Checks the paths in order: settings folder, comment-log folder, browser, then the
        /// reading app. Each failure shows a message and returns, leaving the dialog open with its
        /// controls as they are. Only after all checks pass does it set DialogResult.OK and close.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            //パス確認

            string appSettingDirPath = null;
            // Existence is checked on the absolute form of the path, but the text is stored
            // exactly as typed.
            appSettingDirPath = NicoLibrary.CheckPath.ToAbsolutePath(this.tb_AppSettingDir.Text);
            if (!Directory.Exists(appSettingDirPath))
            {
                MessageBox.Show("指定されたフォルダは存在しません。", "設定ファイル保存フォルダ指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.appSetting.SettingDir = this.tb_AppSettingDir.Text;

            string commentLogDirPath = null;
            commentLogDirPath = NicoLibrary.CheckPath.ToAbsolutePath(this.tb_CommentLogDir.Text);
            if (!Directory.Exists(commentLogDirPath))
            {
                MessageBox.Show("指定されたフォルダは存在しません。", "コメントログファイル保存フォルダ指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.appSetting.CommentLogDir = this.tb_CommentLogDir.Text;

            // The browser path is checked only when a specific browser is chosen. When the default
            // browser is used, the text is still saved below without any check.
            if (!this.cb_IsDefaultBrowserUsed.Checked)
            {
                // The extension is compared without case, so "C:\Tools\Browser.EXE" passes.
                if (!this.tb_BrowserPath.Text.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("指定されたアプリケーションファイルは実行ファイルではありません。", "ブラウザ指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!System.IO.File.Exists(this.tb_BrowserPath.Text))
                {
                    MessageBox.Show("指定されたアプリケーションファイルは存在しません。", "ブラウザ指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A path naming this application's own executable is refused as a browser.
                if (this.tb_BrowserPath.Text.EndsWith("NiconamaCommentViewer.exe"))
                {
                    MessageBox.Show("指定されたアプリケーションはwebブラウザではありません。", "ブラウザ指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            //検証OKであれば情報を記憶して画面を閉じる

            this.appSetting.IsDefaultBrowserUsed = this.cb_IsDefaultBrowserUsed.Checked;
            this.appSetting.BrowserPath = this.tb_BrowserPath.Text;
            this.appSetting.HeartBeatAutoUpdateState = this.cb_WatchCountAutoUpdate.Checked;
            this.appSetting.CommentLogAutoSave = this.cb_CommentLogAutoSave.Checked;
            this.appSetting.UserNameAutoReg = this.cb_UserNameAutoReg.Checked;
            this.appSetting.UserNameAutoRegFromComment = this.cb_UserNameAutoRegFromComment.Checked;
            this.appSetting.IsOverwriteUserNameReg = this.cb_IsOverwriteUserNameReg.Checked;
            this.appSetting.IsNotNumberNameToUserNameAutoReg = this.cb_IsNotNumberName.Checked;
            this.appSetting.BackColorAutoRegistration = this.cb_BackColorAutoRegistration.Checked;
            this.appSetting.IsShowedAllRoomComments = this.cb_ShowedAllRoomComments.Checked;
            this.appSetting.IsSavedOneFile = this.cb_IsSavedOneFile.Checked;
            this.appSetting.ActiveCountInterval = (int)this.nud_ActiveCount.Value;
            // A blank label means no font was loaded or chosen, so the stored font string is left
            // as it was.
            if (this.label_ChangeFont.Text != string.Empty)
            {
                this.appSetting.DGV.CommentFont = this.label_ChangeFont.Text;
            }
            this.appSetting.DGV.IsEmphasizedFirstComment = this.cb_IsEmphasizedFirstComment.Checked;
            if (this.label_FirstComment.Text != string.Empty)
            {
                this.appSetting.DGV.FirstCommentFont = this.label_FirstComment.Text;
            }
            Color color = this.label_BGColor.BackColor;
            this.appSetting.DGVColor.BGColor = color.ToArgb();
            color = this.label_InterlinearGridColor.BackColor;
            this.appSetting.DGVColor.InterlinearGridColor = color.ToArgb();
            color = this.label_NormalForeColor.BackColor;
            this.appSetting.DGVColor.NormalForeColor = color.ToArgb();
            color = this.label_UserIDForeColor.BackColor;
            this.appSetting.DGVColor.UserIDLinkColor = color.ToArgb();
            color = this.label_AnonUserIDLinkColor.BackColor;
            this.appSetting.DGVColor.AnonUserIDLinkColor = color.ToArgb();
            color = this.label_OwnerCommentColor.BackColor;
            this.appSetting.DGVColor.OwnerCommentColor = color.ToArgb();
            color = this.label_NGCommentColor.BackColor;
            this.appSetting.DGVColor.NGCommentColor = color.ToArgb();
            color = this.label_ForeignCommentColor.BackColor;
            this.appSetting.DGVColor.ForeignCommentColor = color.ToArgb();
            color = this.label_AllRoomNumForeColor.BackColor;
            this.appSetting.DGVColor.AllRoomNumForeColor = color.ToArgb();
            color = this.label_Arena_NumBGColor.BackColor;
            this.appSetting.DGVColor.Arena_NumBGColor = color.ToArgb();
            color = this.label_StandingA_NumBGColor.BackColor;
            this.appSetting.DGVColor.StandingA_NumBGColor = color.ToArgb();
            color = this.label_StandingB_NumBGColor.BackColor;
            this.appSetting.DGVColor.StandingB_NumBGColor = color.ToArgb();
            color = this.label_StandingC_NumBGColor.BackColor;
            this.appSetting.DGVColor.StandingC_NumBGColor = color.ToArgb();
            this.appSetting.DGVColor.CommentColor = this.cb_CommentColor.Checked;
            if (this.rb_RealTime.Checked)
            {
                this.appSetting.DGV.TimeDisplayMethod = TimeDisplayMethods.RealTime;
            }
            else
            {
                this.appSetting.DGV.TimeDisplayMethod = TimeDisplayMethods.ElapsedTime;
            }
            this.appSetting.DGV.CommentWrap = this.cb_CommentWrap.Checked;
            this.appSetting.DGV.IsShowedBanishmentCommand = this.cb_IsShowedBanishmentCommand.Checked;
            this.appSetting.DGV.IsShowedOfficialNGComment = this.cb_IsShowedOfficialNGComment.Checked;
            this.appSetting.MyComment.AnonymousWriting = this.cb_AnonymousWriting.Checked;
            // The form's own list, edited by the per-community dialog, replaces the stored list
            // here.
            this.appSetting.MyComment.AnonymousWritingForCommunityList = this.anonymousWritingForCommunityList;
            this.appSetting.MyComment.UseMySetting = this.cb_MyComment.Checked;
            this.appSetting.MyComment.NickName = this.tb_Nickname.Text;
            color = this.label_MyCommentBGColor.BackColor;
            this.appSetting.MyComment.BGColor = color.ToArgb();
            this.appSetting.MyComment.UseBroadcasterName = this.cb_BroadcasterName.Checked;
            this.appSetting.MyComment.BroadcasterName = this.tb_BroadcasterName.Text;

            //読み上げ使用時は読み上げアプリケーションのパスを検証する
            if (this.cb_IsReadingOut.Checked)
            {
                // Everything above has already been written to appSetting by now. A failure in the
                // checks below returns with those values kept, the reading-out settings untouched,
                // and the dialog still open.
                string appPath = null;
                if (this.rb_SofTalk.Checked)
                {
                    appPath = this.tb_SofTalkAppPath.Text;
                }
                else if (this.rb_Bouyomityan.Checked)
                {
                    appPath = this.tb_BouyomityanAppPath.Text;
                }

                // The extension check ignores case, the same as for the browser path.
                if (!appPath.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show("指定されたアプリケーションファイルは実行ファイルではありません。", "コメント読み上げアプリケーション指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!System.IO.File.Exists(appPath))
                {
                    MessageBox.Show("指定されたアプリケーションファイルは存在しません。", "コメント読み上げアプリケーション指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Refuses this application's own executable as the reading-out tool.
                if (appPath.EndsWith("NiconamaCommentViewer.exe"))
                {
                    MessageBox.Show("指定されたアプリケーションはコメント読み上げツールではありません。", "コメント読み上げアプリケーション指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            this.appSetting.ReadingOut.IsReadingOut = this.cb_IsReadingOut.Checked;
            this.appSetting.ReadingOut.IsNGWordReadOut = this.cb_ReadingOutNGWord.Checked;
            this.appSetting.ReadingOut.IsPresenterReadOut = this.cb_ReadingOutPresenter.Checked;
            this.appSetting.ReadingOut.IsBSPReadOut = this.cb_ReadingOutBSP.Checked;
            this.appSetting.ReadingOut.IsUserReadOut = this.cb_ReadingOutUser.Checked;
            this.appSetting.ReadingOut.IsTelopReadOut = this.cb_ReadingOutTelop.Checked;
            this.appSetting.ReadingOut.IsNotIncludeLinefeedReadOut = this.cb_ReadingOutIncludeLinefeed.Checked;
            this.appSetting.ReadingOut.IsNicknameReadOut = this.cb_ReadingOutNickname.Checked;
            this.appSetting.ReadingOut.IsReadingOutRestricted = this.cb_ReadingOutLimitation.Checked;
            this.appSetting.ReadingOut.LimitationNum = (int)this.nud_ReadingOutLimitationNum.Value;
            this.appSetting.ReadingOut.PostString = this.tb_PostString.Text;
            this.appSetting.ReadingOut.ReplaceEmptyRegex = this.tb_ReplaceEmptyRegex.Text;
            // This reverses the mapping in Form_Option_Load. Index 0, or -1 when nothing is
            // selected, maps to None.
            if (this.cmb_NGShare.SelectedIndex == 1)
            {
                this.appSetting.ReadingOut.ShareLevel = NGShareLevels.Weak;
            }
            else if (this.cmb_NGShare.SelectedIndex == 2)
            {
                this.appSetting.ReadingOut.ShareLevel = NGShareLevels.Moderate;
            }
            else if (this.cmb_NGShare.SelectedIndex == 3)
            {
                this.appSetting.ReadingOut.ShareLevel = NGShareLevels.Strong;
            }
            else
            {
                this.appSetting.ReadingOut.ShareLevel = NGShareLevels.None;
            }
            // If neither radio button is checked, AppType keeps its previous value.
            if (this.rb_SofTalk.Checked)
            {
                this.appSetting.ReadingOut.AppType = ReadingOutApp.SofTalk;
            }
            else if (this.rb_Bouyomityan.Checked)
            {
                this.appSetting.ReadingOut.AppType = ReadingOutApp.Bouyomityan;
            }
            // An empty path box does not clear a stored path. The old value is kept.
            if (this.tb_SofTalkAppPath.Text != string.Empty)
            {
                this.appSetting.ReadingOut.SofTalkAppPath = this.tb_SofTalkAppPath.Text;
            }
            if (this.tb_BouyomityanAppPath.Text != string.Empty)
            {
                this.appSetting.ReadingOut.BouyomityanAppPath = this.tb_BouyomityanAppPath.Text;
            }

            // Setting DialogResult makes the caller's ShowDialog return OK. This is the only place
            // the form closes with OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without writing anything to appSetting, so every edit made in the dialog is
        /// dropped. The same button is the form's CancelButton, so Esc also lands here.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

    }
}
