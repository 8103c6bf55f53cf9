using System;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    public partial class Form1 : System.Windows.Forms.Form, Plugin.IPluginHost
    {
        /// <summary>
        /// Layout is suspended until every control is added, then resumed together.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmi_File = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_OpenCommentLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SaveText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_OpenCommentSubstList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_OpenUserSettingList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_OpenSettingDir = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_View = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_TopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_HideAnonymityComment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_HideIdComment = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_NGShare_None = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_NGShare_Weak = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_NGShare_Moderate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_NGShare_Strong = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Plugin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_SelectCookie = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_NCVManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Forum = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_VersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.label_StartTime = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_NGUser = new System.Windows.Forms.Button();
            this.textBox_NGUser = new System.Windows.Forms.TextBox();
            this.dgv_NGUser = new System.Windows.Forms.DataGridView();
            this.Column51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button_NGComment = new System.Windows.Forms.Button();
            this.textBox_NGComment = new System.Windows.Forms.TextBox();
            this.dgv_NGComment = new System.Windows.Forms.DataGridView();
            this.Column71 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column72 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column73 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column74 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cms_DGVNGUserCell = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_CopyNGUserID = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_DeleteNGUser = new System.Windows.Forms.ToolStripMenuItem();
            this.cms_DGVNGCommentCell = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_DeleteNGComment = new System.Windows.Forms.ToolStripMenuItem();
            this.label_AudienceNumTotal = new System.Windows.Forms.Label();
            this.label_AudienceTotal = new System.Windows.Forms.Label();
            this.timer_OneSec = new System.Windows.Forms.Timer(this.components);
            this.label_Title = new System.Windows.Forms.Label();
            this.label_BroadcasterLabel = new System.Windows.Forms.Label();
            this.panel_ElapsedTime = new System.Windows.Forms.Panel();
            this.label_ElapsedTime = new System.Windows.Forms.Label();
            this.label_TotalCommentNumLabel = new System.Windows.Forms.Label();
            this.label_TotalCommentNum = new System.Windows.Forms.Label();
            this.label_SeatingList = new System.Windows.Forms.Label();
            this.label_CommunityLevel = new System.Windows.Forms.Label();
            this.label_TotalComer = new System.Windows.Forms.Label();
            this.label_CommunityEstablishmentDay = new System.Windows.Forms.Label();
            this.label_CommunityParticipationMembersNum = new System.Windows.Forms.Label();
            this.linkLabel_CommunityTitle = new System.Windows.Forms.LinkLabel();
            this.pictureBox_CommunityIcon = new System.Windows.Forms.PictureBox();
            this.saveFileDialog_CommentLog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog_CommentLog = new System.Windows.Forms.OpenFileDialog();
            this.label_AllRoomTotalCommentNumLabel = new System.Windows.Forms.Label();
            this.label_AllRoomTotalCommentNum = new System.Windows.Forms.Label();
            this.button_UpdateHeartBeat = new System.Windows.Forms.Button();
            this.tsContainer = new System.Windows.Forms.ToolStripContainer();
            this.label_IllustUserPage = new System.Windows.Forms.Label();
            this.label_MemberOnly = new System.Windows.Forms.Label();
            this.label_ActiveCount = new System.Windows.Forms.Label();
            this.label_ActiveCountLabel = new System.Windows.Forms.Label();
            this.panel_UpperFolder = new System.Windows.Forms.Panel();
            this.button_RoomStandingC = new System.Windows.Forms.Button();
            this.button_RoomStandingB = new System.Windows.Forms.Button();
            this.button_RoomStandingA = new System.Windows.Forms.Button();
            this.button_RoomArena = new System.Windows.Forms.Button();
            this.linkLabel_Broadcaster = new System.Windows.Forms.LinkLabel();
            this.cms_ToolStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmi_MenuBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_AddressBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_ToolBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_ToolbarFixed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsTextBox_LiveNum = new System.Windows.Forms.ToolStripTextBox();
            this.tsButton_ConnectLive = new System.Windows.Forms.ToolStripButton();
            this.tsButton_DisconnectLive = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsButton_OpenLivePage = new System.Windows.Forms.ToolStripButton();
            this.tsButton_Wayback = new System.Windows.Forms.ToolStripButton();
            this.tsButton_CommentUserList = new System.Windows.Forms.ToolStripButton();
            this.tsButton_SearchUser = new System.Windows.Forms.ToolStripButton();
            this.tsButton_ReadOut = new System.Windows.Forms.ToolStripButton();
            this.tsButton_Option = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsButton_AddNamaAlertFavorite = new System.Windows.Forms.ToolStripButton();
            this.bw_GetHeartBeat = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NGUser)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NGComment)).BeginInit();
            this.cms_DGVNGUserCell.SuspendLayout();
            this.cms_DGVNGCommentCell.SuspendLayout();
            this.panel_ElapsedTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CommunityIcon)).BeginInit();
            this.tsContainer.ContentPanel.SuspendLayout();
            this.tsContainer.TopToolStripPanel.SuspendLayout();
            this.tsContainer.SuspendLayout();
            this.cms_ToolStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_File,
            this.tsmi_View,
            this.tsmi_Plugin,
            this.tsmi_Setting,
            this.tsmi_Help});
            this.menuStrip1.Location = new System.Drawing.Point(3, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(393, 26);
            this.menuStrip1.Stretch = false;
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmi_File
            // 
            this.tsmi_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_OpenCommentLog,
            this.tsmi_SaveAs,
            this.tsmi_SaveText,
            this.tsSeparator4,
            this.tsmi_OpenCommentSubstList,
            this.tsmi_OpenUserSettingList,
            this.tsSeparator6,
            this.tsmi_OpenSettingDir,
            this.tsSeparator7,
            this.tsmi_Close});
            this.tsmi_File.Name = "tsmi_File";
            this.tsmi_File.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.tsmi_File.Size = new System.Drawing.Size(85, 22);
            this.tsmi_File.Text = "ファイル(&F)";
            // 
            // tsmi_OpenCommentLog
            // 
            this.tsmi_OpenCommentLog.Name = "tsmi_OpenCommentLog";
            this.tsmi_OpenCommentLog.ShortcutKeyDisplayString = "";
            this.tsmi_OpenCommentLog.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.tsmi_OpenCommentLog.Size = new System.Drawing.Size(286, 22);
            this.tsmi_OpenCommentLog.Text = "開く(&O)";
            this.tsmi_OpenCommentLog.Click += new System.EventHandler(this.tsmi_OpenCommentLog_Click);
            // 
            // tsmi_SaveAs
            // 
            this.tsmi_SaveAs.Name = "tsmi_SaveAs";
            this.tsmi_SaveAs.ShortcutKeyDisplayString = "";
            this.tsmi_SaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsmi_SaveAs.Size = new System.Drawing.Size(286, 22);
            this.tsmi_SaveAs.Text = "名前をつけて保存(&S)";
            this.tsmi_SaveAs.Click += new System.EventHandler(this.tsmi_SaveCommentLog_Click);
            // 
            // tsmi_SaveText
            // 
            this.tsmi_SaveText.Name = "tsmi_SaveText";
            this.tsmi_SaveText.ShortcutKeyDisplayString = "";
            this.tsmi_SaveText.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.tsmi_SaveText.Size = new System.Drawing.Size(286, 22);
            this.tsmi_SaveText.Text = "テキスト形式で保存(&T)";
            this.tsmi_SaveText.Click += new System.EventHandler(this.tsmi_SaveCommentLog_Click);
            // 
            // tsSeparator4
            // 
            this.tsSeparator4.Name = "tsSeparator4";
            this.tsSeparator4.Size = new System.Drawing.Size(283, 6);
            // 
            // tsmi_OpenCommentSubstList
            // 
            this.tsmi_OpenCommentSubstList.Name = "tsmi_OpenCommentSubstList";
            this.tsmi_OpenCommentSubstList.Size = new System.Drawing.Size(286, 22);
            this.tsmi_OpenCommentSubstList.Text = "コメント置換文字列一覧(&C)";
            this.tsmi_OpenCommentSubstList.Click += new System.EventHandler(this.tsmi_OpenCommentSubstList_Click);
            // 
            // tsmi_OpenUserSettingList
            // 
            this.tsmi_OpenUserSettingList.Name = "tsmi_OpenUserSettingList";
            this.tsmi_OpenUserSettingList.Size = new System.Drawing.Size(286, 22);
            this.tsmi_OpenUserSettingList.Text = "ユーザー設定一覧(&U)";
            this.tsmi_OpenUserSettingList.Click += new System.EventHandler(this.tsmi_OpenUserSettingList_Click);
            // 
            // tsSeparator6
            // 
            this.tsSeparator6.Name = "tsSeparator6";
            this.tsSeparator6.Size = new System.Drawing.Size(283, 6);
            // 
            // tsmi_OpenSettingDir
            // 
            this.tsmi_OpenSettingDir.Name = "tsmi_OpenSettingDir";
            this.tsmi_OpenSettingDir.Size = new System.Drawing.Size(286, 22);
            this.tsmi_OpenSettingDir.Text = "設定ファイル保存フォルダを開く(&F)";
            this.tsmi_OpenSettingDir.Click += new System.EventHandler(this.tsmi_OpenSettingDir_Click);
            // 
            // tsSeparator7
            // 
            this.tsSeparator7.Name = "tsSeparator7";
            this.tsSeparator7.Size = new System.Drawing.Size(283, 6);
            // 
            // tsmi_Close
            // 
            this.tsmi_Close.Name = "tsmi_Close";
            this.tsmi_Close.ShortcutKeyDisplayString = "";
            this.tsmi_Close.Size = new System.Drawing.Size(286, 22);
            this.tsmi_Close.Text = "終了(&X)";
            this.tsmi_Close.Click += new System.EventHandler(this.tsmi_Close_Click);
            // 
            // tsmi_View
            // 
            this.tsmi_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_TopMost,
            this.tsSeparator2,
            this.tsmi_HideAnonymityComment,
            this.tsmi_HideIdComment,
            this.tsSeparator1,
            this.tsmi_NGShare_None,
            this.tsmi_NGShare_Weak,
            this.tsmi_NGShare_Moderate,
            this.tsmi_NGShare_Strong});
            this.tsmi_View.Name = "tsmi_View";
            this.tsmi_View.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.tsmi_View.Size = new System.Drawing.Size(62, 22);
            this.tsmi_View.Text = "表示(&V)";
            // 
            // tsmi_TopMost
            // 
            this.tsmi_TopMost.Checked = true;
            this.tsmi_TopMost.CheckOnClick = true;
            this.tsmi_TopMost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmi_TopMost.Name = "tsmi_TopMost";
            this.tsmi_TopMost.Size = new System.Drawing.Size(217, 22);
            this.tsmi_TopMost.Text = "常に手前に表示(&O)";
            this.tsmi_TopMost.Click += new System.EventHandler(this.tsmi_TopMost_Click);
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            this.tsSeparator2.Size = new System.Drawing.Size(214, 6);
            // 
            // tsmi_HideAnonymityComment
            // 
            this.tsmi_HideAnonymityComment.CheckOnClick = true;
            this.tsmi_HideAnonymityComment.Name = "tsmi_HideAnonymityComment";
            this.tsmi_HideAnonymityComment.Size = new System.Drawing.Size(217, 22);
            this.tsmi_HideAnonymityComment.Text = "184コメントを非表示(&A)";
            this.tsmi_HideAnonymityComment.Click += new System.EventHandler(this.tsmi_ChangeCommentVisibility_Click);
            // 
            // tsmi_HideIdComment
            // 
            this.tsmi_HideIdComment.CheckOnClick = true;
            this.tsmi_HideIdComment.Name = "tsmi_HideIdComment";
            this.tsmi_HideIdComment.Size = new System.Drawing.Size(217, 22);
            this.tsmi_HideIdComment.Text = "生IDコメントを非表示(&D)";
            this.tsmi_HideIdComment.Click += new System.EventHandler(this.tsmi_ChangeCommentVisibility_Click);
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            this.tsSeparator1.Size = new System.Drawing.Size(214, 6);
            // 
            // tsmi_NGShare_None
            // 
            this.tsmi_NGShare_None.Name = "tsmi_NGShare_None";
            this.tsmi_NGShare_None.Size = new System.Drawing.Size(217, 22);
            this.tsmi_NGShare_None.Text = "NG共有機能を使用しない";
            this.tsmi_NGShare_None.ToolTipText = "NG共有機能を使用せず、すべてのコメントを表示";
            this.tsmi_NGShare_None.Click += new System.EventHandler(this.tsmi_NGShare_Click);
            // 
            // tsmi_NGShare_Weak
            // 
            this.tsmi_NGShare_Weak.Name = "tsmi_NGShare_Weak";
            this.tsmi_NGShare_Weak.Size = new System.Drawing.Size(217, 22);
            this.tsmi_NGShare_Weak.Text = "NG共有 弱";
            this.tsmi_NGShare_Weak.ToolTipText = "最低限のフィルタリング\n投稿されているコメントはほとんど表示";
            this.tsmi_NGShare_Weak.Click += new System.EventHandler(this.tsmi_NGShare_Click);
            // 
            // tsmi_NGShare_Moderate
            // 
            this.tsmi_NGShare_Moderate.Name = "tsmi_NGShare_Moderate";
            this.tsmi_NGShare_Moderate.Size = new System.Drawing.Size(217, 22);
            this.tsmi_NGShare_Moderate.Text = "NG共有 中";
            this.tsmi_NGShare_Moderate.ToolTipText = "不快と思われるコメントをフィルタリング\n大多数の放送で視聴するのに適した設定";
            this.tsmi_NGShare_Moderate.Click += new System.EventHandler(this.tsmi_NGShare_Click);
            // 
            // tsmi_NGShare_Strong
            // 
            this.tsmi_NGShare_Strong.Name = "tsmi_NGShare_Strong";
            this.tsmi_NGShare_Strong.Size = new System.Drawing.Size(217, 22);
            this.tsmi_NGShare_Strong.Text = "NG共有 強";
            this.tsmi_NGShare_Strong.ToolTipText = "強力なフィルタリング\n不快と思われるコメントをすべて消去";
            this.tsmi_NGShare_Strong.Click += new System.EventHandler(this.tsmi_NGShare_Click);
            // 
            // tsmi_Plugin
            // 
            this.tsmi_Plugin.Name = "tsmi_Plugin";
            this.tsmi_Plugin.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.tsmi_Plugin.Size = new System.Drawing.Size(97, 22);
            this.tsmi_Plugin.Text = "プラグイン(&P)";
            // 
            // tsmi_Setting
            // 
            this.tsmi_Setting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_SelectCookie,
            this.tsmi_Option});
            this.tsmi_Setting.Name = "tsmi_Setting";
            this.tsmi_Setting.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.tsmi_Setting.Size = new System.Drawing.Size(62, 22);
            this.tsmi_Setting.Text = "設定(&T)";
            // 
            // tsmi_SelectCookie
            // 
            this.tsmi_SelectCookie.Name = "tsmi_SelectCookie";
            this.tsmi_SelectCookie.Size = new System.Drawing.Size(226, 22);
            this.tsmi_SelectCookie.Text = "クッキー取得先の選択...(&C)";
            this.tsmi_SelectCookie.Click += new System.EventHandler(this.tsmi_SelectCookie_Click);
            // 
            // tsmi_Option
            // 
            this.tsmi_Option.Name = "tsmi_Option";
            this.tsmi_Option.Size = new System.Drawing.Size(226, 22);
            this.tsmi_Option.Text = "オプション...(&O)";
            this.tsmi_Option.Click += new System.EventHandler(this.tsmi_Option_Click);
            // 
            // tsmi_Help
            // 
            this.tsmi_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_NCVManual,
            this.tsmi_Forum,
            this.tsSeparator3,
            this.tsmi_VersionInfo});
            this.tsmi_Help.Name = "tsmi_Help";
            this.tsmi_Help.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
            this.tsmi_Help.Size = new System.Drawing.Size(75, 22);
            this.tsmi_Help.Text = "ヘルプ(&H)";
            // 
            // tsmi_NCVManual
            // 
            this.tsmi_NCVManual.Name = "tsmi_NCVManual";
            this.tsmi_NCVManual.Size = new System.Drawing.Size(316, 22);
            this.tsmi_NCVManual.Text = "NiconamaCommentViewer 使用手引き(&M)";
            this.tsmi_NCVManual.Click += new System.EventHandler(this.tsmi_NCVManual_Click);
            // 
            // tsmi_Forum
            // 
            this.tsmi_Forum.Name = "tsmi_Forum";
            this.tsmi_Forum.Size = new System.Drawing.Size(316, 22);
            this.tsmi_Forum.Text = "要望・バグの報告を行う(&F)";
            this.tsmi_Forum.Click += new System.EventHandler(this.tsmi_Forum_Click);
            // 
            // tsSeparator3
            // 
            this.tsSeparator3.Name = "tsSeparator3";
            this.tsSeparator3.Size = new System.Drawing.Size(313, 6);
            // 
            // tsmi_VersionInfo
            // 
            this.tsmi_VersionInfo.Name = "tsmi_VersionInfo";
            this.tsmi_VersionInfo.Size = new System.Drawing.Size(316, 22);
            this.tsmi_VersionInfo.Text = "バージョン情報(&A)";
            this.tsmi_VersionInfo.Click += new System.EventHandler(this.tsmi_VersionInfo_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatusLabel,
            this.tsProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 541);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(630, 22);
            this.statusStrip1.TabIndex = 27;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsStatusLabel
            // 
            this.tsStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsStatusLabel.Name = "tsStatusLabel";
            this.tsStatusLabel.Size = new System.Drawing.Size(615, 17);
            this.tsStatusLabel.Spring = true;
            this.tsStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(100, 16);
            this.tsProgressBar.Visible = false;
            // 
            // label_StartTime
            // 
            this.label_StartTime.AutoSize = true;
            this.label_StartTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_StartTime.Location = new System.Drawing.Point(85, 30);
            this.label_StartTime.Name = "label_StartTime";
            this.label_StartTime.Size = new System.Drawing.Size(0, 12);
            this.label_StartTime.TabIndex = 4;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(3, 65);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(624, 347);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(616, 321);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "コメント一覧";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button_NGUser);
            this.tabPage2.Controls.Add(this.textBox_NGUser);
            this.tabPage2.Controls.Add(this.dgv_NGUser);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(616, 346);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "NGユーザー";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_NGUser
            // 
            this.button_NGUser.Location = new System.Drawing.Point(262, 3);
            this.button_NGUser.Name = "button_NGUser";
            this.button_NGUser.Size = new System.Drawing.Size(75, 24);
            this.button_NGUser.TabIndex = 2;
            this.button_NGUser.Text = "追加";
            this.button_NGUser.UseVisualStyleBackColor = true;
            this.button_NGUser.Click += new System.EventHandler(this.button_NGUser_Click);
            // 
            // textBox_NGUser
            // 
            this.textBox_NGUser.BackColor = System.Drawing.Color.White;
            this.textBox_NGUser.Location = new System.Drawing.Point(6, 6);
            this.textBox_NGUser.MaxLength = 128;
            this.textBox_NGUser.Name = "textBox_NGUser";
            this.textBox_NGUser.Size = new System.Drawing.Size(250, 19);
            this.textBox_NGUser.TabIndex = 1;
            // 
            // dgv_NGUser
            // 
            this.dgv_NGUser.AllowUserToAddRows = false;
            this.dgv_NGUser.AllowUserToDeleteRows = false;
            this.dgv_NGUser.AllowUserToResizeRows = false;
            this.dgv_NGUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_NGUser.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_NGUser.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_NGUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_NGUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column51,
            this.Column52});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Honeydew;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_NGUser.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_NGUser.GridColor = System.Drawing.Color.Gainsboro;
            this.dgv_NGUser.Location = new System.Drawing.Point(3, 31);
            this.dgv_NGUser.Name = "dgv_NGUser";
            this.dgv_NGUser.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_NGUser.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_NGUser.RowHeadersVisible = false;
            this.dgv_NGUser.RowTemplate.Height = 21;
            this.dgv_NGUser.RowTemplate.ReadOnly = true;
            this.dgv_NGUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_NGUser.Size = new System.Drawing.Size(610, 312);
            this.dgv_NGUser.TabIndex = 0;
            this.dgv_NGUser.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgv_NGUser_MouseDown);
            this.dgv_NGUser.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_NGUser_CellMouseClick);
            this.dgv_NGUser.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            // 
            // Column51
            // 
            this.Column51.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column51.HeaderText = "ユーザーID";
            this.Column51.MaxInputLength = 128;
            this.Column51.MinimumWidth = 64;
            this.Column51.Name = "Column51";
            this.Column51.ReadOnly = true;
            this.Column51.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column51.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column52
            // 
            this.Column52.HeaderText = "登録日時";
            this.Column52.MaxInputLength = 64;
            this.Column52.Name = "Column52";
            this.Column52.ReadOnly = true;
            this.Column52.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column52.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column52.Width = 138;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button_NGComment);
            this.tabPage3.Controls.Add(this.textBox_NGComment);
            this.tabPage3.Controls.Add(this.dgv_NGComment);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(616, 346);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "NGコメント";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button_NGComment
            // 
            this.button_NGComment.Location = new System.Drawing.Point(262, 3);
            this.button_NGComment.Name = "button_NGComment";
            this.button_NGComment.Size = new System.Drawing.Size(75, 24);
            this.button_NGComment.TabIndex = 2;
            this.button_NGComment.Text = "追加";
            this.button_NGComment.UseVisualStyleBackColor = true;
            this.button_NGComment.Click += new System.EventHandler(this.button_NGComment_Click);
            // 
            // textBox_NGComment
            // 
            this.textBox_NGComment.BackColor = System.Drawing.Color.White;
            this.textBox_NGComment.Location = new System.Drawing.Point(6, 6);
            this.textBox_NGComment.MaxLength = 120;
            this.textBox_NGComment.Name = "textBox_NGComment";
            this.textBox_NGComment.Size = new System.Drawing.Size(250, 19);
            this.textBox_NGComment.TabIndex = 1;
            // 
            // dgv_NGComment
            // 
            this.dgv_NGComment.AllowUserToAddRows = false;
            this.dgv_NGComment.AllowUserToDeleteRows = false;
            this.dgv_NGComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_NGComment.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_NGComment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_NGComment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column71,
            this.Column72,
            this.Column73,
            this.Column74});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.GhostWhite;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Honeydew;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_NGComment.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_NGComment.Location = new System.Drawing.Point(3, 31);
            this.dgv_NGComment.Name = "dgv_NGComment";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_NGComment.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgv_NGComment.RowHeadersVisible = false;
            this.dgv_NGComment.RowTemplate.Height = 21;
            this.dgv_NGComment.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_NGComment.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_NGComment.Size = new System.Drawing.Size(610, 312);
            this.dgv_NGComment.TabIndex = 0;
            this.dgv_NGComment.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_NGComment_CellValueChanged);
            this.dgv_NGComment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgv_NGComment_MouseDown);
            this.dgv_NGComment.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_NGComment_CellMouseClick);
            this.dgv_NGComment.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridView_RowPrePaint);
            this.dgv_NGComment.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_NGComment_CurrentCellDirtyStateChanged);
            // 
            // Column71
            // 
            this.Column71.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column71.HeaderText = "ワード";
            this.Column71.MaxInputLength = 120;
            this.Column71.MinimumWidth = 40;
            this.Column71.Name = "Column71";
            this.Column71.ReadOnly = true;
            this.Column71.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column71.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column72
            // 
            this.Column72.HeaderText = "登録日時";
            this.Column72.MaxInputLength = 64;
            this.Column72.Name = "Column72";
            this.Column72.ReadOnly = true;
            this.Column72.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column72.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column72.Width = 138;
            // 
            // Column73
            // 
            this.Column73.HeaderText = "コミュ依存";
            this.Column73.Name = "Column73";
            this.Column73.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column73.Width = 60;
            // 
            // Column74
            // 
            this.Column74.HeaderText = "正規表現";
            this.Column74.Name = "Column74";
            this.Column74.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column74.Width = 60;
            // 
            // cms_DGVNGUserCell
            // 
            this.cms_DGVNGUserCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_CopyNGUserID,
            this.tsmi_DeleteNGUser});
            this.cms_DGVNGUserCell.Name = "cms_DGVNGUserCell";
            this.cms_DGVNGUserCell.ShowImageMargin = false;
            this.cms_DGVNGUserCell.Size = new System.Drawing.Size(162, 48);
            // 
            // tsmi_CopyNGUserID
            // 
            this.tsmi_CopyNGUserID.Name = "tsmi_CopyNGUserID";
            this.tsmi_CopyNGUserID.Size = new System.Drawing.Size(161, 22);
            this.tsmi_CopyNGUserID.Text = "ユーザーIDをコピー";
            this.tsmi_CopyNGUserID.Click += new System.EventHandler(this.tsmi_CopyNGUserID_Click);
            // 
            // tsmi_DeleteNGUser
            // 
            this.tsmi_DeleteNGUser.Name = "tsmi_DeleteNGUser";
            this.tsmi_DeleteNGUser.Size = new System.Drawing.Size(161, 22);
            this.tsmi_DeleteNGUser.Text = "削除";
            this.tsmi_DeleteNGUser.Click += new System.EventHandler(this.tsmi_DeleteNGUser_Click);
            // 
            // cms_DGVNGCommentCell
            // 
            this.cms_DGVNGCommentCell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_DeleteNGComment});
            this.cms_DGVNGCommentCell.Name = "cms_DGVNGCommentCell";
            this.cms_DGVNGCommentCell.ShowImageMargin = false;
            this.cms_DGVNGCommentCell.Size = new System.Drawing.Size(76, 26);
            // 
            // tsmi_DeleteNGComment
            // 
            this.tsmi_DeleteNGComment.Name = "tsmi_DeleteNGComment";
            this.tsmi_DeleteNGComment.Size = new System.Drawing.Size(75, 22);
            this.tsmi_DeleteNGComment.Text = "削除";
            this.tsmi_DeleteNGComment.Click += new System.EventHandler(this.tsmi_DeleteNGComment_Click);
            // 
            // label_AudienceNumTotal
            // 
            this.label_AudienceNumTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_AudienceNumTotal.AutoSize = true;
            this.label_AudienceNumTotal.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_AudienceNumTotal.Location = new System.Drawing.Point(426, 430);
            this.label_AudienceNumTotal.Name = "label_AudienceNumTotal";
            this.label_AudienceNumTotal.Size = new System.Drawing.Size(0, 12);
            this.label_AudienceNumTotal.TabIndex = 18;
            // 
            // label_AudienceTotal
            // 
            this.label_AudienceTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_AudienceTotal.AutoSize = true;
            this.label_AudienceTotal.Location = new System.Drawing.Point(345, 430);
            this.label_AudienceTotal.Name = "label_AudienceTotal";
            this.label_AudienceTotal.Size = new System.Drawing.Size(77, 12);
            this.label_AudienceTotal.TabIndex = 17;
            this.label_AudienceTotal.Text = "累計来場者数";
            // 
            // timer_OneSec
            // 
            this.timer_OneSec.Interval = 1000;
            this.timer_OneSec.Tick += new System.EventHandler(this.timer_OneSec_Tick);
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Title.Location = new System.Drawing.Point(67, 6);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(0, 15);
            this.label_Title.TabIndex = 3;
            // 
            // label_BroadcasterLabel
            // 
            this.label_BroadcasterLabel.AutoSize = true;
            this.label_BroadcasterLabel.Location = new System.Drawing.Point(277, 30);
            this.label_BroadcasterLabel.Name = "label_BroadcasterLabel";
            this.label_BroadcasterLabel.Size = new System.Drawing.Size(47, 12);
            this.label_BroadcasterLabel.TabIndex = 5;
            this.label_BroadcasterLabel.Text = "放送者：";
            this.label_BroadcasterLabel.Visible = false;
            // 
            // panel_ElapsedTime
            // 
            this.panel_ElapsedTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel_ElapsedTime.BackColor = System.Drawing.SystemColors.Control;
            this.panel_ElapsedTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_ElapsedTime.BackgroundImage")));
            this.panel_ElapsedTime.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_ElapsedTime.Controls.Add(this.label_ElapsedTime);
            this.panel_ElapsedTime.Location = new System.Drawing.Point(3, 415);
            this.panel_ElapsedTime.Name = "panel_ElapsedTime";
            this.panel_ElapsedTime.Size = new System.Drawing.Size(176, 25);
            this.panel_ElapsedTime.TabIndex = 13;
            // 
            // label_ElapsedTime
            // 
            this.label_ElapsedTime.BackColor = System.Drawing.Color.Transparent;
            this.label_ElapsedTime.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ElapsedTime.ForeColor = System.Drawing.Color.White;
            this.label_ElapsedTime.Location = new System.Drawing.Point(91, 4);
            this.label_ElapsedTime.Name = "label_ElapsedTime";
            this.label_ElapsedTime.Size = new System.Drawing.Size(70, 15);
            this.label_ElapsedTime.TabIndex = 14;
            this.label_ElapsedTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label_TotalCommentNumLabel
            // 
            this.label_TotalCommentNumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_TotalCommentNumLabel.AutoSize = true;
            this.label_TotalCommentNumLabel.Location = new System.Drawing.Point(185, 415);
            this.label_TotalCommentNumLabel.Name = "label_TotalCommentNumLabel";
            this.label_TotalCommentNumLabel.Size = new System.Drawing.Size(62, 12);
            this.label_TotalCommentNumLabel.TabIndex = 19;
            this.label_TotalCommentNumLabel.Text = "総コメント数";
            // 
            // label_TotalCommentNum
            // 
            this.label_TotalCommentNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_TotalCommentNum.AutoSize = true;
            this.label_TotalCommentNum.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_TotalCommentNum.Location = new System.Drawing.Point(253, 415);
            this.label_TotalCommentNum.Name = "label_TotalCommentNum";
            this.label_TotalCommentNum.Size = new System.Drawing.Size(0, 12);
            this.label_TotalCommentNum.TabIndex = 20;
            this.label_TotalCommentNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label_SeatingList
            // 
            this.label_SeatingList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_SeatingList.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_SeatingList.Location = new System.Drawing.Point(3, 445);
            this.label_SeatingList.Name = "label_SeatingList";
            this.label_SeatingList.Size = new System.Drawing.Size(188, 16);
            this.label_SeatingList.TabIndex = 15;
            // 
            // label_CommunityLevel
            // 
            this.label_CommunityLevel.AutoSize = true;
            this.label_CommunityLevel.BackColor = System.Drawing.Color.Transparent;
            this.label_CommunityLevel.Location = new System.Drawing.Point(187, 48);
            this.label_CommunityLevel.Name = "label_CommunityLevel";
            this.label_CommunityLevel.Size = new System.Drawing.Size(0, 12);
            this.label_CommunityLevel.TabIndex = 12;
            // 
            // label_TotalComer
            // 
            this.label_TotalComer.AutoSize = true;
            this.label_TotalComer.BackColor = System.Drawing.Color.Transparent;
            this.label_TotalComer.Location = new System.Drawing.Point(307, 48);
            this.label_TotalComer.Name = "label_TotalComer";
            this.label_TotalComer.Size = new System.Drawing.Size(0, 12);
            this.label_TotalComer.TabIndex = 10;
            // 
            // label_CommunityEstablishmentDay
            // 
            this.label_CommunityEstablishmentDay.AutoSize = true;
            this.label_CommunityEstablishmentDay.BackColor = System.Drawing.Color.Transparent;
            this.label_CommunityEstablishmentDay.Location = new System.Drawing.Point(127, 48);
            this.label_CommunityEstablishmentDay.Name = "label_CommunityEstablishmentDay";
            this.label_CommunityEstablishmentDay.Size = new System.Drawing.Size(0, 12);
            this.label_CommunityEstablishmentDay.TabIndex = 9;
            // 
            // label_CommunityParticipationMembersNum
            // 
            this.label_CommunityParticipationMembersNum.AutoSize = true;
            this.label_CommunityParticipationMembersNum.BackColor = System.Drawing.Color.Transparent;
            this.label_CommunityParticipationMembersNum.Location = new System.Drawing.Point(247, 48);
            this.label_CommunityParticipationMembersNum.Name = "label_CommunityParticipationMembersNum";
            this.label_CommunityParticipationMembersNum.Size = new System.Drawing.Size(0, 12);
            this.label_CommunityParticipationMembersNum.TabIndex = 11;
            // 
            // linkLabel_CommunityTitle
            // 
            this.linkLabel_CommunityTitle.AutoEllipsis = true;
            this.linkLabel_CommunityTitle.AutoSize = true;
            this.linkLabel_CommunityTitle.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_CommunityTitle.Location = new System.Drawing.Point(67, 48);
            this.linkLabel_CommunityTitle.Name = "linkLabel_CommunityTitle";
            this.linkLabel_CommunityTitle.Size = new System.Drawing.Size(0, 12);
            this.linkLabel_CommunityTitle.TabIndex = 8;
            this.linkLabel_CommunityTitle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_CommunityTitle_LinkClicked);
            // 
            // pictureBox_CommunityIcon
            // 
            this.pictureBox_CommunityIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox_CommunityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_CommunityIcon.Location = new System.Drawing.Point(5, 5);
            this.pictureBox_CommunityIcon.Name = "pictureBox_CommunityIcon";
            this.pictureBox_CommunityIcon.Size = new System.Drawing.Size(56, 56);
            this.pictureBox_CommunityIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_CommunityIcon.TabIndex = 0;
            this.pictureBox_CommunityIcon.TabStop = false;
            this.pictureBox_CommunityIcon.Visible = false;
            this.pictureBox_CommunityIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_CommunityIcon_MouseClick);
            // 
            // openFileDialog_CommentLog
            // 
            this.openFileDialog_CommentLog.FileName = "openFileDialog1";
            this.openFileDialog_CommentLog.Filter = "XML ファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            // 
            // label_AllRoomTotalCommentNumLabel
            // 
            this.label_AllRoomTotalCommentNumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_AllRoomTotalCommentNumLabel.AutoSize = true;
            this.label_AllRoomTotalCommentNumLabel.Location = new System.Drawing.Point(326, 415);
            this.label_AllRoomTotalCommentNumLabel.Name = "label_AllRoomTotalCommentNumLabel";
            this.label_AllRoomTotalCommentNumLabel.Size = new System.Drawing.Size(110, 12);
            this.label_AllRoomTotalCommentNumLabel.TabIndex = 21;
            this.label_AllRoomTotalCommentNumLabel.Text = "全部屋合計コメント数";
            this.label_AllRoomTotalCommentNumLabel.Visible = false;
            // 
            // label_AllRoomTotalCommentNum
            // 
            this.label_AllRoomTotalCommentNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_AllRoomTotalCommentNum.AutoSize = true;
            this.label_AllRoomTotalCommentNum.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_AllRoomTotalCommentNum.Location = new System.Drawing.Point(440, 415);
            this.label_AllRoomTotalCommentNum.Name = "label_AllRoomTotalCommentNum";
            this.label_AllRoomTotalCommentNum.Size = new System.Drawing.Size(0, 12);
            this.label_AllRoomTotalCommentNum.TabIndex = 22;
            this.label_AllRoomTotalCommentNum.Visible = false;
            // 
            // button_UpdateHeartBeat
            // 
            this.button_UpdateHeartBeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_UpdateHeartBeat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_UpdateHeartBeat.BackgroundImage")));
            this.button_UpdateHeartBeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_UpdateHeartBeat.Location = new System.Drawing.Point(427, 444);
            this.button_UpdateHeartBeat.Name = "button_UpdateHeartBeat";
            this.button_UpdateHeartBeat.Size = new System.Drawing.Size(20, 20);
            this.button_UpdateHeartBeat.TabIndex = 16;
            this.button_UpdateHeartBeat.UseVisualStyleBackColor = true;
            this.button_UpdateHeartBeat.Visible = false;
            this.button_UpdateHeartBeat.Click += new System.EventHandler(this.button_UpdateHeartBeat_Click);
            // 
            // tsContainer
            // 
            this.tsContainer.BottomToolStripPanelVisible = false;
            // 
            // tsContainer.ContentPanel
            // 
            this.tsContainer.ContentPanel.Controls.Add(this.label_TotalComer);
            this.tsContainer.ContentPanel.Controls.Add(this.label_CommunityLevel);
            this.tsContainer.ContentPanel.Controls.Add(this.label_IllustUserPage);
            this.tsContainer.ContentPanel.Controls.Add(this.label_MemberOnly);
            this.tsContainer.ContentPanel.Controls.Add(this.label_CommunityParticipationMembersNum);
            this.tsContainer.ContentPanel.Controls.Add(this.label_CommunityEstablishmentDay);
            this.tsContainer.ContentPanel.Controls.Add(this.label_ActiveCount);
            this.tsContainer.ContentPanel.Controls.Add(this.label_ActiveCountLabel);
            this.tsContainer.ContentPanel.Controls.Add(this.linkLabel_CommunityTitle);
            this.tsContainer.ContentPanel.Controls.Add(this.panel_UpperFolder);
            this.tsContainer.ContentPanel.Controls.Add(this.pictureBox_CommunityIcon);
            this.tsContainer.ContentPanel.Controls.Add(this.button_RoomStandingC);
            this.tsContainer.ContentPanel.Controls.Add(this.button_RoomStandingB);
            this.tsContainer.ContentPanel.Controls.Add(this.button_RoomStandingA);
            this.tsContainer.ContentPanel.Controls.Add(this.button_RoomArena);
            this.tsContainer.ContentPanel.Controls.Add(this.label_Title);
            this.tsContainer.ContentPanel.Controls.Add(this.label_StartTime);
            this.tsContainer.ContentPanel.Controls.Add(this.label_BroadcasterLabel);
            this.tsContainer.ContentPanel.Controls.Add(this.button_UpdateHeartBeat);
            this.tsContainer.ContentPanel.Controls.Add(this.tabControl1);
            this.tsContainer.ContentPanel.Controls.Add(this.panel_ElapsedTime);
            this.tsContainer.ContentPanel.Controls.Add(this.label_AudienceNumTotal);
            this.tsContainer.ContentPanel.Controls.Add(this.label_SeatingList);
            this.tsContainer.ContentPanel.Controls.Add(this.label_AudienceTotal);
            this.tsContainer.ContentPanel.Controls.Add(this.label_AllRoomTotalCommentNum);
            this.tsContainer.ContentPanel.Controls.Add(this.label_TotalCommentNumLabel);
            this.tsContainer.ContentPanel.Controls.Add(this.label_TotalCommentNum);
            this.tsContainer.ContentPanel.Controls.Add(this.label_AllRoomTotalCommentNumLabel);
            this.tsContainer.ContentPanel.Controls.Add(this.linkLabel_Broadcaster);
            this.tsContainer.ContentPanel.Size = new System.Drawing.Size(630, 465);
            this.tsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsContainer.LeftToolStripPanelVisible = false;
            this.tsContainer.Location = new System.Drawing.Point(0, 0);
            this.tsContainer.Name = "tsContainer";
            this.tsContainer.RightToolStripPanelVisible = false;
            this.tsContainer.Size = new System.Drawing.Size(630, 541);
            this.tsContainer.TabIndex = 22;
            this.tsContainer.Text = "tsContainer";
            // 
            // tsContainer.TopToolStripPanel
            // 
            this.tsContainer.TopToolStripPanel.ContextMenuStrip = this.cms_ToolStrip;
            this.tsContainer.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.tsContainer.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.tsContainer.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // label_IllustUserPage
            // 
            this.label_IllustUserPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_IllustUserPage.Image = ((System.Drawing.Image)(resources.GetObject("label_IllustUserPage.Image")));
            this.label_IllustUserPage.Location = new System.Drawing.Point(330, 28);
            this.label_IllustUserPage.Name = "label_IllustUserPage";
            this.label_IllustUserPage.Size = new System.Drawing.Size(15, 15);
            this.label_IllustUserPage.TabIndex = 30;
            this.label_IllustUserPage.Visible = false;
            this.label_IllustUserPage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_IllustUserPage_MouseClick);
            // 
            // label_MemberOnly
            // 
            this.label_MemberOnly.Image = ((System.Drawing.Image)(resources.GetObject("label_MemberOnly.Image")));
            this.label_MemberOnly.Location = new System.Drawing.Point(67, 28);
            this.label_MemberOnly.Name = "label_MemberOnly";
            this.label_MemberOnly.Size = new System.Drawing.Size(15, 15);
            this.label_MemberOnly.TabIndex = 29;
            this.label_MemberOnly.Visible = false;
            // 
            // label_ActiveCount
            // 
            this.label_ActiveCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ActiveCount.AutoSize = true;
            this.label_ActiveCount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ActiveCount.Location = new System.Drawing.Point(292, 430);
            this.label_ActiveCount.Name = "label_ActiveCount";
            this.label_ActiveCount.Size = new System.Drawing.Size(0, 12);
            this.label_ActiveCount.TabIndex = 28;
            // 
            // label_ActiveCountLabel
            // 
            this.label_ActiveCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_ActiveCountLabel.AutoSize = true;
            this.label_ActiveCountLabel.Location = new System.Drawing.Point(185, 430);
            this.label_ActiveCountLabel.Name = "label_ActiveCountLabel";
            this.label_ActiveCountLabel.Size = new System.Drawing.Size(0, 12);
            this.label_ActiveCountLabel.TabIndex = 27;
            // 
            // panel_UpperFolder
            // 
            this.panel_UpperFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_UpperFolder.BackgroundImage")));
            this.panel_UpperFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel_UpperFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel_UpperFolder.Location = new System.Drawing.Point(207, 67);
            this.panel_UpperFolder.Name = "panel_UpperFolder";
            this.panel_UpperFolder.Size = new System.Drawing.Size(422, 6);
            this.panel_UpperFolder.TabIndex = 23;
            this.panel_UpperFolder.MouseLeave += new System.EventHandler(this.panel_UpperFolder_MouseLeave);
            this.panel_UpperFolder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_UpperFolder_MouseMove);
            this.panel_UpperFolder.Click += new System.EventHandler(this.panel_UpperFolder_Click);
            // 
            // button_RoomStandingC
            // 
            this.button_RoomStandingC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RoomStandingC.Location = new System.Drawing.Point(366, 444);
            this.button_RoomStandingC.Name = "button_RoomStandingC";
            this.button_RoomStandingC.Size = new System.Drawing.Size(55, 20);
            this.button_RoomStandingC.TabIndex = 26;
            this.button_RoomStandingC.Text = "立ち見C";
            this.button_RoomStandingC.UseVisualStyleBackColor = true;
            this.button_RoomStandingC.Visible = false;
            this.button_RoomStandingC.Click += new System.EventHandler(this.button_Room_Click);
            // 
            // button_RoomStandingB
            // 
            this.button_RoomStandingB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RoomStandingB.Location = new System.Drawing.Point(308, 444);
            this.button_RoomStandingB.Name = "button_RoomStandingB";
            this.button_RoomStandingB.Size = new System.Drawing.Size(55, 20);
            this.button_RoomStandingB.TabIndex = 25;
            this.button_RoomStandingB.Text = "立ち見B";
            this.button_RoomStandingB.UseVisualStyleBackColor = true;
            this.button_RoomStandingB.Visible = false;
            this.button_RoomStandingB.Click += new System.EventHandler(this.button_Room_Click);
            // 
            // button_RoomStandingA
            // 
            this.button_RoomStandingA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RoomStandingA.Location = new System.Drawing.Point(250, 444);
            this.button_RoomStandingA.Name = "button_RoomStandingA";
            this.button_RoomStandingA.Size = new System.Drawing.Size(55, 20);
            this.button_RoomStandingA.TabIndex = 24;
            this.button_RoomStandingA.Text = "立ち見A";
            this.button_RoomStandingA.UseVisualStyleBackColor = true;
            this.button_RoomStandingA.Visible = false;
            this.button_RoomStandingA.Click += new System.EventHandler(this.button_Room_Click);
            // 
            // button_RoomArena
            // 
            this.button_RoomArena.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_RoomArena.Location = new System.Drawing.Point(197, 444);
            this.button_RoomArena.Name = "button_RoomArena";
            this.button_RoomArena.Size = new System.Drawing.Size(50, 20);
            this.button_RoomArena.TabIndex = 23;
            this.button_RoomArena.Text = "アリーナ";
            this.button_RoomArena.UseVisualStyleBackColor = true;
            this.button_RoomArena.Visible = false;
            this.button_RoomArena.Click += new System.EventHandler(this.button_Room_Click);
            // 
            // linkLabel_Broadcaster
            // 
            this.linkLabel_Broadcaster.AutoSize = true;
            this.linkLabel_Broadcaster.Location = new System.Drawing.Point(324, 30);
            this.linkLabel_Broadcaster.Name = "linkLabel_Broadcaster";
            this.linkLabel_Broadcaster.Size = new System.Drawing.Size(0, 12);
            this.linkLabel_Broadcaster.TabIndex = 6;
            this.linkLabel_Broadcaster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Broadcaster_LinkClicked);
            // 
            // cms_ToolStrip
            // 
            this.cms_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_MenuBar,
            this.tsmi_AddressBar,
            this.tsmi_ToolBar,
            this.tsSeparator10,
            this.tsmi_ToolbarFixed});
            this.cms_ToolStrip.Name = "cms_ToolStrip";
            this.cms_ToolStrip.Size = new System.Drawing.Size(197, 98);
            // 
            // tsmi_MenuBar
            // 
            this.tsmi_MenuBar.Name = "tsmi_MenuBar";
            this.tsmi_MenuBar.Size = new System.Drawing.Size(196, 22);
            this.tsmi_MenuBar.Text = "メニューバー";
            this.tsmi_MenuBar.Click += new System.EventHandler(this.tsmi_MenuBar_Click);
            // 
            // tsmi_AddressBar
            // 
            this.tsmi_AddressBar.Name = "tsmi_AddressBar";
            this.tsmi_AddressBar.Size = new System.Drawing.Size(196, 22);
            this.tsmi_AddressBar.Text = "アドレスバー";
            this.tsmi_AddressBar.Click += new System.EventHandler(this.tsmi_MenuBar_Click);
            // 
            // tsmi_ToolBar
            // 
            this.tsmi_ToolBar.Name = "tsmi_ToolBar";
            this.tsmi_ToolBar.Size = new System.Drawing.Size(196, 22);
            this.tsmi_ToolBar.Text = "ツールバー";
            this.tsmi_ToolBar.Click += new System.EventHandler(this.tsmi_MenuBar_Click);
            // 
            // tsSeparator10
            // 
            this.tsSeparator10.Name = "tsSeparator10";
            this.tsSeparator10.Size = new System.Drawing.Size(193, 6);
            // 
            // tsmi_ToolbarFixed
            // 
            this.tsmi_ToolbarFixed.Name = "tsmi_ToolbarFixed";
            this.tsmi_ToolbarFixed.Size = new System.Drawing.Size(196, 22);
            this.tsmi_ToolbarFixed.Text = "ツールバーを固定する";
            this.tsmi_ToolbarFixed.Click += new System.EventHandler(this.tsmi_ToolbarFixed_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsTextBox_LiveNum,
            this.tsButton_ConnectLive,
            this.tsButton_DisconnectLive});
            this.toolStrip1.Location = new System.Drawing.Point(3, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(290, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // tsTextBox_LiveNum
            // 
            this.tsTextBox_LiveNum.BackColor = System.Drawing.Color.White;
            this.tsTextBox_LiveNum.ForeColor = System.Drawing.Color.Black;
            this.tsTextBox_LiveNum.Name = "tsTextBox_LiveNum";
            this.tsTextBox_LiveNum.Size = new System.Drawing.Size(230, 25);
            this.tsTextBox_LiveNum.ToolTipText = "放送番号またはURLを入力してください";
            this.tsTextBox_LiveNum.Leave += new System.EventHandler(this.tsTextBox_LiveNum_Leave);
            this.tsTextBox_LiveNum.DoubleClick += new System.EventHandler(this.tsTextBox_LiveNum_DoubleClick);
            this.tsTextBox_LiveNum.Enter += new System.EventHandler(this.tsTextBox_LiveNum_Enter);
            this.tsTextBox_LiveNum.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsTextBox_LiveNum_MouseDown);
            this.tsTextBox_LiveNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tsTextBox_LiveNum_KeyPress);
            this.tsTextBox_LiveNum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tsTextBox_LiveNum_KeyUp);
            // 
            // tsButton_ConnectLive
            // 
            this.tsButton_ConnectLive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_ConnectLive.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_ConnectLive.Image")));
            this.tsButton_ConnectLive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_ConnectLive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_ConnectLive.Name = "tsButton_ConnectLive";
            this.tsButton_ConnectLive.Size = new System.Drawing.Size(23, 22);
            this.tsButton_ConnectLive.ToolTipText = "接続";
            this.tsButton_ConnectLive.Click += new System.EventHandler(this.tsButton_ConnectLive_Click);
            // 
            // tsButton_DisconnectLive
            // 
            this.tsButton_DisconnectLive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_DisconnectLive.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_DisconnectLive.Image")));
            this.tsButton_DisconnectLive.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_DisconnectLive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_DisconnectLive.Name = "tsButton_DisconnectLive";
            this.tsButton_DisconnectLive.Size = new System.Drawing.Size(23, 22);
            this.tsButton_DisconnectLive.ToolTipText = "切断";
            this.tsButton_DisconnectLive.Click += new System.EventHandler(this.tsButton_DisconnectLive_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButton_OpenLivePage,
            this.tsButton_Wayback,
            this.tsButton_CommentUserList,
            this.tsButton_SearchUser,
            this.tsButton_ReadOut,
            this.tsButton_Option,
            this.tsSeparator8,
            this.tsButton_AddNamaAlertFavorite});
            this.toolStrip2.Location = new System.Drawing.Point(3, 51);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(179, 25);
            this.toolStrip2.TabIndex = 2;
            // 
            // tsButton_OpenLivePage
            // 
            this.tsButton_OpenLivePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_OpenLivePage.Enabled = false;
            this.tsButton_OpenLivePage.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_OpenLivePage.Image")));
            this.tsButton_OpenLivePage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_OpenLivePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_OpenLivePage.Name = "tsButton_OpenLivePage";
            this.tsButton_OpenLivePage.Size = new System.Drawing.Size(23, 22);
            this.tsButton_OpenLivePage.ToolTipText = "放送ページを開く";
            this.tsButton_OpenLivePage.Click += new System.EventHandler(this.tsButton_OpenLivePage_Click);
            // 
            // tsButton_Wayback
            // 
            this.tsButton_Wayback.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_Wayback.Enabled = false;
            this.tsButton_Wayback.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_Wayback.Image")));
            this.tsButton_Wayback.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_Wayback.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_Wayback.Name = "tsButton_Wayback";
            this.tsButton_Wayback.Size = new System.Drawing.Size(23, 22);
            this.tsButton_Wayback.ToolTipText = "未取得コメントを1000件分取得";
            this.tsButton_Wayback.Click += new System.EventHandler(this.tsButton_Wayback_Click);
            // 
            // tsButton_CommentUserList
            // 
            this.tsButton_CommentUserList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_CommentUserList.Enabled = false;
            this.tsButton_CommentUserList.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_CommentUserList.Image")));
            this.tsButton_CommentUserList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_CommentUserList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_CommentUserList.Name = "tsButton_CommentUserList";
            this.tsButton_CommentUserList.Size = new System.Drawing.Size(23, 22);
            this.tsButton_CommentUserList.ToolTipText = "コメント書き込みユーザー一覧";
            this.tsButton_CommentUserList.Click += new System.EventHandler(this.tsButton_CommentUserList_Click);
            // 
            // tsButton_SearchUser
            // 
            this.tsButton_SearchUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_SearchUser.Enabled = false;
            this.tsButton_SearchUser.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_SearchUser.Image")));
            this.tsButton_SearchUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_SearchUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_SearchUser.Name = "tsButton_SearchUser";
            this.tsButton_SearchUser.Size = new System.Drawing.Size(23, 22);
            this.tsButton_SearchUser.ToolTipText = "生IDコメントのユーザー名を取得する";
            this.tsButton_SearchUser.Click += new System.EventHandler(this.tsButton_SearchUser_Click);
            // 
            // tsButton_ReadOut
            // 
            this.tsButton_ReadOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_ReadOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_ReadOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_ReadOut.Name = "tsButton_ReadOut";
            this.tsButton_ReadOut.Size = new System.Drawing.Size(23, 22);
            this.tsButton_ReadOut.ToolTipText = "読み上げ ON/OFF";
            this.tsButton_ReadOut.Click += new System.EventHandler(this.tsButton_ReadOut_Click);
            // 
            // tsButton_Option
            // 
            this.tsButton_Option.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_Option.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_Option.Image")));
            this.tsButton_Option.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_Option.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_Option.Name = "tsButton_Option";
            this.tsButton_Option.Size = new System.Drawing.Size(23, 22);
            this.tsButton_Option.ToolTipText = "オプション";
            this.tsButton_Option.Click += new System.EventHandler(this.tsButton_Option_Click);
            // 
            // tsSeparator8
            // 
            this.tsSeparator8.Name = "tsSeparator8";
            this.tsSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsButton_AddNamaAlertFavorite
            // 
            this.tsButton_AddNamaAlertFavorite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_AddNamaAlertFavorite.Enabled = false;
            this.tsButton_AddNamaAlertFavorite.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_AddNamaAlertFavorite.Image")));
            this.tsButton_AddNamaAlertFavorite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsButton_AddNamaAlertFavorite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_AddNamaAlertFavorite.Name = "tsButton_AddNamaAlertFavorite";
            this.tsButton_AddNamaAlertFavorite.Size = new System.Drawing.Size(23, 22);
            this.tsButton_AddNamaAlertFavorite.ToolTipText = "接続中の放送コミュニティをニコ生アラート（http://namaalert.codeplex.com）のお気に入りに追加";
            this.tsButton_AddNamaAlertFavorite.Click += new System.EventHandler(this.tsButton_AddNamaAlertFavorite_Click);
            // 
            // bw_GetHeartBeat
            // 
            this.bw_GetHeartBeat.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bw_GetHeartBeat_DoWork);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(630, 563);
            this.Controls.Add(this.tsContainer);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(306, 329);
            this.Name = "Form1";
            this.Text = "Niconama Comment Viewer";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NGUser)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NGComment)).EndInit();
            this.cms_DGVNGUserCell.ResumeLayout(false);
            this.cms_DGVNGCommentCell.ResumeLayout(false);
            this.panel_ElapsedTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_CommunityIcon)).EndInit();
            this.tsContainer.ContentPanel.ResumeLayout(false);
            this.tsContainer.ContentPanel.PerformLayout();
            this.tsContainer.TopToolStripPanel.ResumeLayout(false);
            this.tsContainer.TopToolStripPanel.PerformLayout();
            this.tsContainer.ResumeLayout(false);
            this.tsContainer.PerformLayout();
            this.cms_ToolStrip.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
