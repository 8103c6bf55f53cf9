/*
 * Shows every comment one user posted in the current stream in its own window, and lets that
 * user's nickname and background color be edited. On Load it copies the matching entries from the
 * shared comment source into commentDataList and adds one grid row per entry. Afterwards, new
 * comments arrive through AddPursuitUserForm or InsertPursuitUserForm, which keep list element i
 * and grid row i describing the same comment. The formatting and painting handlers read
 * commentDataList by row index to pick text colors, draw a boxed background for /press comments, a
 * gray overlay for read ones, and icons from a sprite image. Edits made through Form_UserSetting
 * are written to the shared UserSetting and reported to subscribers through the EditUserSetting
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer {
    public partial class Form_UserPursuit : Form {
        /// <summary>
        /// ユーザー情報やメッセージのレイアウト用画像
        /// </summary>
        private Image userInfoImage;
        /// <summary>
        /// ユーザー設定用のボタン画像
        /// </summary>
        private Image usRandomBgButtonImage, usDefaultBgButtonImage;
        /// <summary>
        /// アプリケーションの設定を扱うインスタンス
        /// </summary>
        private AppSetting appSetting;
        /// <summary>
        /// ユーザー設定を扱うインスタンス
        /// </summary>
        private UserSetting userSetting;

        /// <summary>
        /// コメントデータリスト
        /// </summary>
        private List<LiveCommentData> commentDataList;

        /// <summary>
        /// Shared source of comments and stream data. Load scans its LiveCommentDataList for this
        /// user, and its LiveInfo and PlayerStatus supply the title, start time, community type and
        /// product-stream flag used when formatting and painting.
        /// </summary>
        private NiconamaComment liveComment;

        /// <summary>
        /// 追跡しているユーザーID
        /// </summary>
        public string userId;
        /// <summary>
        /// 該当ユーザーのユーザー設定データの列番号
        /// </summary>
        public int usIndex;
        /// <summary>
        /// 自動スクロールの状態
        /// </summary>
        private bool dgv1ScrollStatus;
        /// <summary>
        /// 時間表現の指定
        /// </summary>
        private TimeDisplayMethods timeDisplayMethod;

        /// <summary>
        /// 開局時の時間
        /// </summary>
        private int startTime;

        /// <summary>
        /// Grid columns by index are 0 number, 1 time, 2 comment text, 3 info icons and 4 a fill
        /// column. The handlers below test these indexes directly, so reordering the columns in
        /// InitializeComponent changes which cell gets which treatment.
        /// </summary>
        private DataGridView dataGridView1;
        private Label label_UserIdLabel;
        private Label label_UserNameLabel;
        private Label label_BGColorLabel;
        /// <summary>
        /// Only one of label_UserId and linkLabel_UserId is created, in Load, depending on whether
        /// userId parses as an int; the other stays null.
        /// </summary>
        private Label label_UserId;
        private LinkLabel linkLabel_UserId;
        private Label label_UserName;
        private Label label_BGColor;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        /// <summary>
        /// Fill column that takes the leftover width; CellPainting paints it with the default
        /// background only.
        /// </summary>
        private DataGridViewTextBoxColumn Column9;
        private Button button_EditUserSetting;
        private ToolTip toolTip_UI;
        /// <summary>
        /// Container created in InitializeComponent that owns toolTip_UI and is disposed in
        /// Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// ユーザー設定を変更したときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">設定の種類</param>
        public delegate void EditUserSettingEventHandler(object sender, UserSettingChangedEventArgs e);

        /// <summary>
        /// ユーザー設定を変更したとき
        /// </summary>
        public event EditUserSettingEventHandler EditUserSetting;

        /// <summary>
        /// ユーザー設定を変更したとき
        /// </summary>
        /// <param name="e">設定の種類</param>
        protected void OnEditUserSetting(UserSettingChangedEventArgs e) {
            // イベントハンドラのコピーを作る
            EditUserSettingEventHandler handler = EditUserSetting;
            // イベントハンドラを呼び出す
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// ユーザー設定を登録したときに取得する Eventargs 拡張クラス
        /// </summary>
        public class UserSettingChangedEventArgs : EventArgs {
            /// <summary>
            /// ユーザー設定のデータ
            /// </summary>
            public UserSetting.UserData UserData { get; set; }

            /// <summary>
            /// ユーザー設定のパターンにおける列番号
            /// </summary>
            public int IndexOfUS { get; set; }

            /// <summary>
            /// ユーザー設定の状態
            /// </summary>
            public UserSettingStatus SettingStatus { get; set; }

            public UserSettingChangedEventArgs(UserSetting.UserData userData, int index,
                                               UserSettingStatus status) {
                UserData = userData;

                IndexOfUS = index;

                SettingStatus = status;
            }
        }

        /// <summary>
        /// Stores the shared settings, images and comment source passed by reference, then applies
        /// colors, wrap mode and font. InitializeComponent must run first because those three calls
        /// work on dataGridView1. commentDataList is still null here, so ApplyDisplayColor skips
        /// its owner-color branch; the grid itself is filled later in Load.
        /// </summary>
        public Form_UserPursuit(ref Icon windowIcon, ref AppSetting asBuff, ref Image userInfoImageBuff,
                                ref Image usRandomBgButtonImageBuff,
                                ref Image usDefaultBgButtonImageBuff, ref NiconamaComment lcBuff,
                                ref UserSetting usBuff,
                                string userIdBuff, TimeDisplayMethods tdmBuff) {
            InitializeComponent();

            Icon = windowIcon;

            // The window starts with the main form's top-most setting; SetTopMost changes it
            // afterwards.
            TopMost = asBuff.Form.MF_TopMost;

            appSetting = asBuff;

            userInfoImage = userInfoImageBuff;
            usRandomBgButtonImage = usRandomBgButtonImageBuff;
            usDefaultBgButtonImage = usDefaultBgButtonImageBuff;

            liveComment = lcBuff;

            userSetting = usBuff;

            userId = userIdBuff;

            timeDisplayMethod = tdmBuff;

            ApplyDisplayColor();

            ChangeCommentWrapMode();

            ChangeFont();
        }

        /// <summary>
        /// コメントのフォントを設定に合わせる (空なら変えない)
        /// </summary>
        public void ChangeFont() {
            // FontConverter parses the stored text, for example "MS UI Gothic, 9pt", into a Font.
            // An empty setting keeps the 9pt font set in InitializeComponent.
            if (appSetting.DGV.CommentFont != string.Empty)
                dataGridView1.DefaultCellStyle.Font = new FontConverter().ConvertFromString(appSetting.DGV.CommentFont) as Font;
        }

        /// <summary>
        /// Only builds the controls; the settings, images and comment-source fields stay unset, and
        /// the Load handler reads them.
        /// </summary>
        public Form_UserPursuit() {
            InitializeComponent();
        }

        /// <summary>
        /// components holds the tooltip; the grid, labels and button are children of the form's
        /// Controls and are released through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Column5 has 32 pixels of left padding so CellPainting can draw up
        /// to three 15-pixel icons at offsets 2, 17 and 32 before any text. Column4 (the comment
        /// column) is the only column not marked ReadOnly, which is why EditingControlShowing makes
        /// its editor read-only. Clipboard copy and user-added or user-deleted rows are disabled.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_UserPursuit));
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.label_UserIdLabel = new Label();
            this.label_UserNameLabel = new Label();
            this.label_BGColorLabel = new Label();
            this.label_UserName = new Label();
            this.label_BGColor = new Label();
            this.button_EditUserSetting = new Button();
            this.toolTip_UI = new ToolTip(this.components);
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                          | AnchorStyles.Left)
                                                         | AnchorStyles.Right)));
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column3,
                this.Column4,
                this.Column5,
                this.Column9});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.GhostWhite;
            dataGridViewCellStyle2.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.GhostWhite;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new Point(3, 68);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(458, 292);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.Scroll += new ScrollEventHandler(this.dataGridView1_Scroll);
            this.dataGridView1.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dataGridView1_RowPrePaint);
            this.dataGridView1.CellMouseMove += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.TopRight;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "コメ番";
            this.Column1.MaxInputLength = 6;
            this.Column1.MinimumWidth = 40;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 40;
            // 
            // Column3
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column3.HeaderText = "時間";
            this.Column3.MaxInputLength = 32;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.True;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 50;
            // 
            // Column4
            // 
            dataGridViewCellStyle5.Padding = new Padding(0, 0, 0, 1);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column4.HeaderText = "コメント";
            this.Column4.MinimumWidth = 50;
            this.Column4.Name = "Column4";
            this.Column4.Resizable = DataGridViewTriState.True;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 230;
            // 
            // Column5
            // 
            dataGridViewCellStyle6.Padding = new Padding(32, 0, 0, 0);
            this.Column5.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column5.HeaderText = "情報";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Resizable = DataGridViewTriState.True;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 52;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column9.HeaderText = "";
            this.Column9.MaxInputLength = 0;
            this.Column9.MinimumWidth = 2;
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = DataGridViewTriState.False;
            this.Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // label_UserIdLabel
            // 
            this.label_UserIdLabel.AutoSize = true;
            this.label_UserIdLabel.Location = new Point(6, 9);
            this.label_UserIdLabel.Name = "label_UserIdLabel";
            this.label_UserIdLabel.Size = new Size(62, 12);
            this.label_UserIdLabel.TabIndex = 7;
            this.label_UserIdLabel.Text = "ユーザーID :";
            // 
            // label_UserNameLabel
            // 
            this.label_UserNameLabel.AutoSize = true;
            this.label_UserNameLabel.Location = new Point(6, 28);
            this.label_UserNameLabel.Name = "label_UserNameLabel";
            this.label_UserNameLabel.Size = new Size(87, 12);
            this.label_UserNameLabel.TabIndex = 8;
            this.label_UserNameLabel.Text = "登録ユーザー名 :";
            // 
            // label_BGColorLabel
            // 
            this.label_BGColorLabel.AutoSize = true;
            this.label_BGColorLabel.Location = new Point(6, 48);
            this.label_BGColorLabel.Name = "label_BGColorLabel";
            this.label_BGColorLabel.Size = new Size(71, 12);
            this.label_BGColorLabel.TabIndex = 9;
            this.label_BGColorLabel.Text = "登録背景色 :";
            // 
            // label_UserName
            // 
            this.label_UserName.AutoSize = true;
            this.label_UserName.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label_UserName.Location = new Point(93, 28);
            this.label_UserName.Name = "label_UserName";
            this.label_UserName.Size = new Size(0, 12);
            this.label_UserName.TabIndex = 10;
            // 
            // label_BGColor
            // 
            this.label_BGColor.BorderStyle = BorderStyle.FixedSingle;
            this.label_BGColor.Location = new Point(77, 46);
            this.label_BGColor.Name = "label_BGColor";
            this.label_BGColor.Size = new Size(50, 16);
            this.label_BGColor.TabIndex = 11;
            this.label_BGColor.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button_EditUserSetting
            // 
            this.button_EditUserSetting.BackgroundImage = ((Image)(resources.GetObject("button_EditUserSetting.BackgroundImage")));
            this.button_EditUserSetting.BackgroundImageLayout = ImageLayout.Center;
            this.button_EditUserSetting.Location = new Point(150, 43);
            this.button_EditUserSetting.Name = "button_EditUserSetting";
            this.button_EditUserSetting.Size = new Size(22, 22);
            this.button_EditUserSetting.TabIndex = 12;
            this.button_EditUserSetting.UseVisualStyleBackColor = true;
            this.button_EditUserSetting.Click += new EventHandler(this.button_EditUserSetting_Click);
            // 
            // toolTip_UI
            // 
            this.toolTip_UI.AutoPopDelay = 5000;
            this.toolTip_UI.InitialDelay = 300;
            this.toolTip_UI.ReshowDelay = 100;
            // 
            // Form_UserPursuit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 363);
            this.Controls.Add(this.button_EditUserSetting);
            this.Controls.Add(this.label_BGColor);
            this.Controls.Add(this.label_UserName);
            this.Controls.Add(this.label_BGColorLabel);
            this.Controls.Add(this.label_UserNameLabel);
            this.Controls.Add(this.label_UserIdLabel);
            this.Controls.Add(this.dataGridView1);
            this.MinimumSize = new Size(150, 37);
            this.Name = "Form_UserPursuit";
            this.Load += new EventHandler(this.Form_UserPursuit_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// フォームロード時
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void Form_UserPursuit_Load(object sender, EventArgs e) {
            // The window title combines the stream title and the tracked user ID.
            Text = liveComment.LiveInfo.Title + " - " + userId + " の発言一覧";

            // Sets usIndex and the name and color labels before the rows are built.
            ApplyUserSetting();

            // An ID that parses as an int, such as "12345", gets a clickable link to the user's
            // page. Any other ID, such as "abc", gets a plain label at the same position and font.
            if (int.TryParse(userId, out int result))
            {
                linkLabel_UserId = new LinkLabel();
                linkLabel_UserId.AutoSize = true;
                linkLabel_UserId.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (128)));
                linkLabel_UserId.Location = new Point(68, 6);
                linkLabel_UserId.Name = "linkLabel_UserId";
                linkLabel_UserId.Size = new Size(0, 16);
                linkLabel_UserId.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_UserId_LinkClicked);
                linkLabel_UserId.Text = userId;
                Controls.Add(this.linkLabel_UserId);
            }
            else
            {
                label_UserId = new Label();
                label_UserId.AutoSize = true;
                label_UserId.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                label_UserId.Location = new Point(68, 6);
                label_UserId.Name = "label_UserId";
                label_UserId.Size = new Size(0, 16);
                label_UserId.Text = userId;
                Controls.Add(this.label_UserId);
            }

            // startTime stays -1 when the stream reports no start time. AddDGV, InsertDGV and
            // ChangeTimeDisplayMethod then show clock times even in elapsed-time mode.
            if (!string.IsNullOrEmpty(liveComment.PlayerStatus.Stream.StartTime)) {
                startTime = int.Parse(liveComment.PlayerStatus.Stream.StartTime);
            } else {
                startTime = -1;
            }
            // Auto-scroll tracking starts off; the first Scroll event turns it on.
            dgv1ScrollStatus = false;

            commentDataList = new List<LiveCommentData>(1);

            // Copies only this user's comments, in source order. Each one is added to
            // commentDataList before its grid row, so list index and row index already match when
            // CellFormatting and CellPainting fire for that row.
            for (int index = 0; index < liveComment.LiveCommentDataList.Count; index++) {
                if (userId.Equals(liveComment.LiveCommentDataList[index].UserId)) {
                    commentDataList.Add(liveComment.LiveCommentDataList[index]);
                    LiveCommentData commentData = liveComment.LiveCommentDataList[index];
                    AddDGV(ref commentData);
                }
            }

            toolTip_UI.SetToolTip(button_EditUserSetting, "ユーザー設定を編集する");
        }

        /// <summary>
        /// ユーザーが設定の編集を押したときの処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void button_EditUserSetting_Click(object sender, EventArgs e) {
            UserSetting.UserData userData = null;
            UserSettingStatus settingStatus;
            string communityNum = null;
            // communityNum becomes "co" or "ch" followed by the community number, so "co" plus 123
            // gives "co123". Any other community type yields an empty string.
            if (liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Community) {
                communityNum = "co" + liveComment.LiveInfo.CommunityInfo.Num;
            } else if (liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Channel) {
                communityNum = "ch" + liveComment.LiveInfo.CommunityInfo.Num;
            } else {
                communityNum = string.Empty;
            }

            // A negative usIndex means ApplyUserSetting found no entry, so a new UserData for this
            // user and community is prepared. Otherwise the stored entry itself is handed to the
            // dialog.
            if (usIndex < 0) {
                // ユーザー設定に登録がない時
                settingStatus = UserSettingStatus.Add;
                userData = new UserSetting.UserData();
                userData.UserId = userId;
                userData.CommunityNum = communityNum;
            } else {
                settingStatus = UserSettingStatus.Edit;
                userData = userSetting.UserDataList[usIndex];
            }

            // userData and communityNum are passed by ref, so the dialog may replace them; the
            // code after OK reads whatever userData then refers to.
            var form_UserSetting = new Form_UserSetting(settingStatus, ref userData, liveComment.LiveInfo.CommunityInfo.Type,
                                                        ref communityNum,
                                                        ref usRandomBgButtonImage, ref usDefaultBgButtonImage);

            DialogResult result = form_UserSetting.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // once the result has been read.
            form_UserSetting.Dispose();
            if (result == DialogResult.OK) {
                if (userData.BGColor != Color.Empty) {
                    label_BGColor.Text = string.Empty;
                }

                // Clearing both nickname and color deletes the entry. On Edit, it is removed at
                // usIndex, the file is saved and a Delete is reported with the old index; on Add,
                // nothing is stored.
                if (userData.BGColor == Color.Empty && userData.NickName == string.Empty) {
                    if (settingStatus == UserSettingStatus.Edit) {
                        userSetting.UserDataList.RemoveAt(usIndex);
                        userSetting.WriteUserSettingFile();

                        OnEditUserSetting(new UserSettingChangedEventArgs(userData, usIndex, UserSettingStatus.Delete));
                    }
                } else {
                    // The labels are refreshed before saving. Edit overwrites the entry at
                    // usIndex, while Add stores the new entry and points usIndex at the last
                    // position of UserDataList.
                    ApplyUserSetting(ref userData);

                    if (settingStatus == UserSettingStatus.Edit) {
                        userSetting.UserDataList[usIndex] = userData;
                    } else {
                        userSetting.AddUserSetting(ref userData);
                        usIndex = userSetting.UserDataList.Count - 1;
                    }

                    // The file is written and the event raised only after the list has changed, so
                    // subscribers see the updated UserDataList and the index that now holds the
                    // entry.
                    userSetting.WriteUserSettingFile();

                    OnEditUserSetting(new UserSettingChangedEventArgs(userData, usIndex, settingStatus));
                }
            }
        }

        #region ---パブリック変数及びメソッド---

        /// <summary>
        /// ユーザーのコメントを追加
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        public void AddPursuitUserForm(ref LiveCommentData commentData) {
            // The element just appended is read back and passed to AddDGV, which may set IsBSP on
            // it; the grid row is added only after the list grows, keeping element i and row i in
            // step.
            commentDataList.Add(commentData);

            LiveCommentData commentDataBuff = commentDataList[commentDataList.Count - 1];

            AddDGV(ref commentDataBuff);
        }

        /// <summary>
        /// ユーザーのコメントを挿入
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        public void InsertPursuitUserForm(ref LiveCommentData commentData) {
            // Puts the comment at index 0 in both the list and the grid, so older comments can be
            // prepended without breaking the row-to-list match.
            commentDataList.Insert(0, commentData);

            LiveCommentData commentDataBuff = commentDataList[0];

            InsertDGV(ref commentDataBuff);
        }

        /// <summary>
        /// 常に手前に表示するか
        /// </summary>
        /// <param name="topMost"></param>
        public void SetTopMost(bool topMost) {
            TopMost = topMost;
        }

        /// <summary>
        /// 指定されたModeに応じてコメントを折り返して表示するかしないかを切り替える関数
        /// </summary>
        public void ChangeCommentWrapMode() {
            // With CommentWrap true, column 2 stops wrapping and every existing row is reset to
            // the template height of 21. With it false, wrapping is turned on and each row is
            // re-measured to fit its text. Rows added later are sized by AutoResizeRow in AddDGV
            // and InsertDGV.
            if (appSetting.DGV.CommentWrap) {
                dataGridView1.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                //一行に表示する形式
                for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                    dataGridView1.Rows[i].Height = dataGridView1.RowTemplate.Height;
                }
            } else {
                dataGridView1.Columns[2].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                //折り返して表示する形式
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    dataGridView1.AutoResizeRow(i, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
            }
        }
        
        /// <summary>
        /// 表示に関する色設定を適用
        /// </summary>
        public void ApplyDisplayColor() {

            // Colors are stored as ARGB ints and converted with Color.FromArgb. The selection text
            // color is set equal to the normal text color, so a selected row's text does not
            // change color.
            Color bkcolor = Color.FromArgb(appSetting.DGVColor.BGColor);
            dataGridView1.DefaultCellStyle.BackColor = bkcolor;

            Color fcolor = Color.FromArgb(appSetting.DGVColor.NormalForeColor);
            dataGridView1.DefaultCellStyle.ForeColor = fcolor;
            dataGridView1.DefaultCellStyle.SelectionForeColor = dataGridView1.DefaultCellStyle.ForeColor;

            //運営コメントにのみ適用
            if ((commentDataList != null) && commentDataList.Count > 0 && commentDataList[0].Premium > 1 &&
                commentDataList[0].Premium < 8 && !commentDataList[0].IsBSP) {
                // This is decided from the first entry only. When that entry has a Premium from 2
                // to 7 and is not a /press comment, the whole grid's default text color becomes
                // the owner-comment color. The null check covers the constructor call, which
                // happens before Load creates the list.
                Color myRowCellColor = Color.FromArgb(appSetting.DGVColor.OwnerCommentColor);

                dataGridView1.DefaultCellStyle.ForeColor = myRowCellColor;
                dataGridView1.DefaultCellStyle.SelectionForeColor = dataGridView1.DefaultCellStyle.ForeColor;
            }

            //再描画
            dataGridView1.Invalidate();
        }

        /// <summary>
        /// 時間の表示方法を変更
        /// </summary>
        /// <param name="method">表示方法</param>
        public void ChangeTimeDisplayMethod(TimeDisplayMethods method) {
            // Rewrites column 1 for every row using commentDataList[index], which relies on row i
            // and element i being the same comment. Elapsed mode needs startTime >= 0 and a Date:
            // for example, startTime 1000 and Date "1090" give NicoTime.ToTimeString(90).
            // Otherwise the Date is formatted with "T".
            timeDisplayMethod = method;
            for (int index = 0; index < dataGridView1.Rows.Count; index++) {
                if (method == TimeDisplayMethods.ElapsedTime && startTime >= 0 && !string.IsNullOrEmpty(commentDataList[index].Date)) {
                    dataGridView1.Rows[index].Cells[1].Value =
                        NicoTime.ToTimeString(int.Parse(commentDataList[index].Date) -
                                              startTime);
                } else {
                    dataGridView1.Rows[index].Cells[1].Value =
                        NicoTime.ToDateTimeString(commentDataList[index].Date, "T");
                }
            }
        }

        /// <summary>
        /// ユーザー設定情報を反映する（ユーザー設定情報をユーザーIDから検索）
        /// </summary>
        public void ApplyUserSetting() {
            UserSetting.UserData userData = null;

            // ユーザー設定情報をユーザーIDから検索
            usIndex = userSetting.IndexOfUserID(ref userId, ref liveComment.PlayerStatus.Stream.DefaultCommunity);

            // IndexOfUserID searches by user ID and the stream's default community. A negative
            // result leaves usIndex negative, which button_EditUserSetting_Click reads as not
            // registered, and the labels then show an empty name and no color.
            if (usIndex < 0) {
                userData = new UserSetting.UserData();
                userData.UserId = userId;
            } else {
                userData = userSetting.UserDataList[usIndex];
            }

            ApplyUserSetting(ref userData);
        }

        /// <summary>
        /// ユーザー設定情報を反映する（指定のUPIを利用）
        /// </summary>
        /// <param name="userData">ユーザー設定情報</param>
        /// <param name="usIndexBuff">ユーザー設定情報のインデックス</param>
        public void ApplyUserSetting(ref UserSetting.UserData userData, int usIndexBuff) {
            // Takes the entry's position from the caller instead of searching, then refreshes the
            // labels.
            usIndex = usIndexBuff;

            ApplyUserSetting(ref userData);
        }

        /// <summary>
        /// ユーザー設定情報を反映する
        /// </summary>
        public void ApplyUserSetting(ref UserSetting.UserData userData) {
            label_UserName.Text = userData.NickName;

            // Color.Empty marks an entry with no background color; the swatch then shows the text
            // なし instead of a color.
            if (userData.BGColor != Color.Empty) {
                label_BGColor.BackColor = userData.BGColor;
                label_BGColor.Text = string.Empty;
            } else {
                label_BGColor.BackColor = Color.Empty;
                label_BGColor.Text = "なし";
            }
        }

        #endregion

        //------------------------------

        #region ---プライベートメソッド---

        /// <summary>
        /// データグリッドビューにデータを追加
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        private void AddDGV(ref LiveCommentData commentData) {
            string comment = null;
            string time;

            // Only comments with a Premium from 2 to 7 are converted; others are shown as
            // received. Within that range, a "/press show" comment from Premium 6 or 7, or from
            // Premium 3 on an official community, is marked IsBSP and reduced to its message. A
            // Premium 3 "/play" comment uses ToNormalChar, and the rest go through
            // ToNormalCharFromHtmlTag.
            if (commentData.Premium > 1 && commentData.Premium < 8) {
                if ((commentData.Premium == 6 || commentData.Premium == 7 || (commentData.Premium == 3 && liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Official)) &&
                    commentData.Comment.StartsWith("/press show")) {
                    commentData.IsBSP = true;
                    // Remove(0, 12) drops "/press show" and the following space, and the next
                    // Remove drops the first word and its space: "/press show X hello" becomes "X
                    // hello" and then "hello". With no further space, IndexOf returns -1 and
                    // Remove(0, 0) leaves the text as is. The IsBSP flag set here is what
                    // CellFormatting and CellPainting read later.
                    comment = commentData.Comment.Remove(0, 12);
                    int spIndex = comment.IndexOf(" ");
                    comment = comment.Remove(0, spIndex + 1);
                } else if (commentData.Premium == 3 && commentData.Comment.StartsWith("/play")) {
                    comment = HtmlConverter.ToNormalChar(commentData.Comment);
                } else {
                    comment = HtmlConverter.ToNormalCharFromHtmlTag(commentData.Comment);
                }
            } else {
                comment = commentData.Comment;
            }

            string no;
            // A number of "-1" is shown as an empty cell.
            if (commentData.No.Equals("-1")) {
                no = string.Empty;
            } else {
                no = commentData.No;
            }

            // Elapsed time is shown only in elapsed mode with a known start time and a Date;
            // otherwise the clock time from Date is shown.
            if (timeDisplayMethod == TimeDisplayMethods.ElapsedTime && startTime >= 0 && !string.IsNullOrEmpty(commentData.Date)) {
                time = NicoTime.ToTimeString(int.Parse(commentData.Date) - startTime);
            } else {
                time = NicoTime.ToDateTimeString(commentData.Date, "T");
            }
            dataGridView1.Rows.Add(no, time, comment);

            // Each new row is fitted to its text right away, since wrapping may make it taller
            // than the template.
            dataGridView1.AutoResizeRow(dataGridView1.Rows.Count - 1,
                                        DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
            // Clearing the selection after the first row is added keeps that row from appearing
            // selected.
            if (dataGridView1.Rows.Count == 1)
                dataGridView1.ClearSelection();
            // After any Scroll event, the view follows new rows when the new last row is already
            // on screen. Failing that, and before any scroll, it jumps to the bottom whenever row
            // 0 is still displayed.
            if (dgv1ScrollStatus == true &&
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Displayed) {
                // 自動スクロールは有効で、追加行が表示されている時はスクロールして追加行まで自動で移動
                dgv1Scroll();
            } else if (dataGridView1.Rows.Count > 0 && dataGridView1.Rows[0].Displayed) {
                // 先頭行が表示されている時はスクロールして追加行まで自動で移動
                dgv1Scroll();
            }
        }

        /// <summary>
        /// データグリッドビューにデータを挿入
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        private void InsertDGV(ref LiveCommentData commentData) {
            string comment;

            // Unlike AddDGV, every comment with a Premium from 2 to 7 gets only
            // ToNormalCharFromHtmlTag. No /press or /play check is made here, and IsBSP is not
            // set.
            if (commentData.Premium > 1 && commentData.Premium < 8) {
                comment = HtmlConverter.ToNormalCharFromHtmlTag(commentData.Comment);
            } else {
                comment = commentData.Comment;
            }

            string no, time;

            if (commentData.No.Equals("-1")) {
                no = string.Empty;
            } else {
                no = commentData.No;
            }

            if (timeDisplayMethod == TimeDisplayMethods.ElapsedTime && startTime >= 0 && !string.IsNullOrEmpty(commentData.Date)) {
                time = NicoTime.ToTimeString(int.Parse(commentData.Date) - startTime);
            } else {
                time = NicoTime.ToDateTimeString(commentData.Date, "T");
            }

            object[] strs = {
                                no,
                                time,
                                comment
                            };

            // The row goes to the top to match commentDataList.Insert(0, ...) in
            // InsertPursuitUserForm; no auto-scroll is done.
            dataGridView1.Rows.Insert(0, strs);

            dataGridView1.AutoResizeRow(0, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
        }

        /// <summary>
        /// DGVを一番下までスクロールさせる
        /// </summary>
        private void dgv1Scroll() {
            // Walks from the last row upward and makes the first visible one the top displayed
            // row, which scrolls the grid as far down as it goes. Rows Count-1 down to 1 are
            // checked, so with a single row nothing happens; with 5 visible rows, row 4 is chosen.
            for (int index = 1; index < dataGridView1.Rows.Count; index++) {
                if (dataGridView1.Rows[dataGridView1.Rows.Count - index].Visible) {
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - index;
                } else {
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// コメント一覧がスクロールされた時
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e) {
            // Set once and never cleared; from then on, AddDGV follows new rows only while the
            // last row is displayed.
            if (dgv1ScrollStatus == false) {
                dgv1ScrollStatus = true;
            }
        }

        /// <summary>
        /// 列幅が変更されたときに行の高さを調整
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            // Only the comment column wraps, so only a change to its width needs the rows
            // re-measured.
            if (e.Column == dataGridView1.Columns[2]) {
                dataGridView1.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
            }
        }

        /// <summary>
        /// コメント列の文字色を種類に応じて設定する
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">セル</param>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // Header cells have index -1 and keep the default formatting; only column 2 is
            // colored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (e.ColumnIndex != 2) return;

            // For Premium 2 to 7, /press comments get a fixed dark blue (0, 0, 102) and others get
            // the owner color. For Premium 1 or lower, a Locale that is present and lacks "jp"
            // gets the foreign color. Premium 8 and above keep the default.
            if (commentDataList[e.RowIndex].Premium > 1) {
                if (commentDataList[e.RowIndex].Premium < 8) {
                    if (commentDataList[e.RowIndex].IsBSP) {
                        var bspColor = Color.FromArgb(0, 0, 102);
                        e.CellStyle.ForeColor = bspColor;

                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    } else {
                        var myRowCellColor
                            = Color.FromArgb(appSetting.DGVColor.OwnerCommentColor);
                        e.CellStyle.ForeColor = myRowCellColor;

                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    }
                }
            } else {
                if (!String.IsNullOrEmpty(commentDataList[e.RowIndex].Locale)) {
                    if (!commentDataList[e.RowIndex].Locale.Contains("jp")) {

                        var ForeignRowCellColor
                             = Color.FromArgb(appSetting.DGVColor.ForeignCommentColor);
                        e.CellStyle.ForeColor = ForeignRowCellColor;

                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// ユーザーIDクリック時の処理
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void linkLabel_UserId_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Marks the link as visited and opens the page for userId in the browser through
            // BrowserSetting.
            linkLabel_UserId.LinkVisited = true;

            BrowserSetting.OpenBrowser("http://www.nicovideo.jp/user/" + userId);
        }

        /// <summary>
        /// データグリッドビューのセルの表示に関する機能を定義
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            // Custom painting runs only for data cells when the background is requested; e.Handled
            // then stops the grid's own painting of those cells.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 &&
                (e.PaintParts & DataGridViewPaintParts.Background) ==
                DataGridViewPaintParts.Background) {
                // Columns 0 to 3 are drawn in layers: background, the /press box on column 2,
                // content without any background so the box stays visible, the gray read overlay,
                // icons on column 3, and finally the row separator line.
                if (e.ColumnIndex < 4) {
                    //背景塗りのみを行う
                    e.Paint(e.ClipBounds,
                            e.PaintParts & DataGridViewPaintParts.Background);

                    // 1パターン分の配信者コメントを塗る
                    if (e.ColumnIndex == 2 && commentDataList[e.RowIndex].IsBSP) {
                        // Splits the stored, unconverted comment; words[2] is the token right
                        // after "/press" and "show" and is matched against
                        // CommentCommand.BSPColor. No match leaves index 0. The same index picks
                        // the border color from ColorObj and the fill from BSPBackColor.
                        var words = commentDataList[e.RowIndex].Comment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        int bspIdIndex = 0;

                        for (int i = 0; i < CommentCommand.BSPColor.Length; i++) {
                            if (words[2].Equals(CommentCommand.BSPColor[i])) {
                                bspIdIndex = i;
                            } else {
                                continue;
                            }

                            break;
                        }

                        var bgPen = new Pen(CommentCommand.ColorObj[bspIdIndex]);
                        var brush = new SolidBrush(CommentCommand.BSPBackColor[bspIdIndex]);

                        // The box is 2 pixels narrower and shorter than the cell, so its border
                        // stays inside the cell.
                        Rectangle paintRectangle
                            = new Rectangle(e.CellBounds.Left, e.CellBounds.Top,
                                            e.CellBounds.Width - 2,
                                            e.CellBounds.Height - 2);

                        e.Graphics.FillRectangle(brush, paintRectangle);
                        e.Graphics.DrawRectangle(bgPen, paintRectangle);

                        brush.Dispose();

                        bgPen.Dispose();
                    }

                    //背景と選択背景以外を描画する
                    e.Paint(e.ClipBounds,
                            e.PaintParts &
                            ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground));

                    //既読ならば、半透明のGrayで塗りつぶす
                    if (commentDataList[e.RowIndex].IsRead) {
                        // An alpha of 78 out of 255 lets the cell show through the gray.
                        Color paintColor = Color.Gray;
                        var brush
                             = new SolidBrush(
                                 Color.FromArgb(78, paintColor));

                        e.Graphics.FillRectangle(brush, e.CellBounds);

                        brush.Dispose();
                    }

                    // Icons are 15x15 tiles cut from userInfoImage by source rectangle. The first
                    // slot, at X+2, depends on Premium: tile (0,0) for 1, 9, 25 or a Premium 7
                    // /press comment; (15,0) for 3; (30,0) for 2, 4, 5, or 6 and 7 without /press.
                    // Other values draw nothing there.
                    if (e.ColumnIndex == 3) {
                        if (commentDataList[e.RowIndex].Premium == 1 ||
                            (commentDataList[e.RowIndex].Premium == 7 && commentDataList[e.RowIndex].IsBSP)
                            || commentDataList[e.RowIndex].Premium == 9
                            || commentDataList[e.RowIndex].Premium == 25) {
                            var normalUserRect = new Rectangle(0, 0, 15, 15);
                            e.Graphics.DrawImage(userInfoImage,
                                                 e.CellBounds.X + 2,
                                                 e.CellBounds.Y + 2,
                                                 normalUserRect, GraphicsUnit.Pixel);
                        } else if (commentDataList[e.RowIndex].Premium == 3) {
                            var communityMemberRect = new Rectangle(15, 0, 15, 15);
                            e.Graphics.DrawImage(userInfoImage,
                                                 e.CellBounds.X + 2,
                                                 e.CellBounds.Y + 2,
                                                 communityMemberRect, GraphicsUnit.Pixel);
                        } else if (commentDataList[e.RowIndex].Premium == 2 ||
                                   commentDataList[e.RowIndex].Premium == 4 ||
                                   commentDataList[e.RowIndex].Premium == 5 ||
                                   ((commentDataList[e.RowIndex].Premium == 6 ||
                                     commentDataList[e.RowIndex].Premium == 7) && !commentDataList[e.RowIndex].IsBSP)) {
                            var caOwnerRect = new Rectangle(30, 0, 15, 15);
                            e.Graphics.DrawImage(userInfoImage,
                                                 e.CellBounds.X + 2,
                                                 e.CellBounds.Y + 2,
                                                 caOwnerRect, GraphicsUnit.Pixel);
                        }

                        //携帯からのコメ
                        if (commentDataList[e.RowIndex].Mail != null &&
                            (commentDataList[e.RowIndex].Mail.Contains("docomo") ||
                             commentDataList[e.RowIndex].Mail.Contains("softbank"))) {
                            // The second slot, at X+17, gets the mobile tile when Mail contains
                            // either of the two listed names, and that takes precedence over the
                            // company tile. The flag check below runs independently and draws in
                            // the same slot.
                            var mobileRect = new Rectangle(60, 0, 15, 15);
                            e.Graphics.DrawImage(userInfoImage,
                                                 e.CellBounds.X + 17,
                                                 e.CellBounds.Y + 2,
                                                 mobileRect, GraphicsUnit.Pixel);
                        }
                        //企業アカウント(企生ID/ブロマガID)
                        else if (commentDataList[e.RowIndex].Premium == 8 ||
                            commentDataList[e.RowIndex].Premium == 9 ||
                            commentDataList[e.RowIndex].Premium == 24 ||
                            commentDataList[e.RowIndex].Premium == 25) {
                            // On a product stream (IsProductStream "1"), only Premium 8 and 9 get
                            // tile (75,15). On any other stream, Premium 8, 9, 24 and 25 all get
                            // tile (75,0).
                            if (!String.IsNullOrEmpty(liveComment.PlayerStatus.Stream.IsProductStream) &&
                                liveComment.PlayerStatus.Stream.IsProductStream.Equals("1")) {
                                if (commentDataList[e.RowIndex].Premium == 8 ||
                                    commentDataList[e.RowIndex].Premium == 9) {
                                    //企業生放送-企生ID
                                    var companyRect = new Rectangle(75, 15, 15, 15);
                                    e.Graphics.DrawImage(userInfoImage,
                                                         e.CellBounds.X + 17,
                                                         e.CellBounds.Y + 2,
                                                         companyRect, GraphicsUnit.Pixel);
                                }
                            } else {
                                //一般配信-企業ID
                                var companyRect = new Rectangle(75, 0, 15, 15);
                                e.Graphics.DrawImage(userInfoImage,
                                                     e.CellBounds.X + 17,
                                                     e.CellBounds.Y + 2,
                                                     companyRect, GraphicsUnit.Pixel);
                            }
                        }

                        //海外ユーザー
                        if (String.IsNullOrEmpty(commentDataList[e.RowIndex].Locale) ||
                            commentDataList[e.RowIndex].Locale.Contains("jp")) {
                            //日本
                        } else {
                            //海外
                            //国旗の座標がわからないときはEmptyを返してアイコンを付与しない
                            var flagPosition
                                = CountryInfo.GetCountryFlagPosition(ref commentDataList[e.RowIndex].Locale);
                            // GetCountryFlagPosition returns Point.Empty for an unknown locale,
                            // and then no flag is drawn.
                            if (flagPosition != Point.Empty) {
                                var flagRect
                                    = new Rectangle(flagPosition.X, flagPosition.Y, 15,
                                                    15);
                                e.Graphics.DrawImage(userInfoImage,
                                                     e.CellBounds.X + 17,
                                                     e.CellBounds.Y + 2,
                                                     flagRect, GraphicsUnit.Pixel);
                            }
                        }

                        // The third slot, at X+32, gets the /press tile and then the official
                        // NG-word tile; when both apply, the NG tile is drawn over the other.
                        if (commentDataList[e.RowIndex].IsBSP) {
                            var editBspIconRect = new Rectangle(45, 0, 15, 15);
                            e.Graphics.DrawImage(userInfoImage,
                                                 e.CellBounds.X + 32,
                                                 e.CellBounds.Y + 2,
                                                 editBspIconRect, GraphicsUnit.Pixel);
                        }

                        if (commentDataList[e.RowIndex].IsOfficialNGWord) {
                            var officialNGDicRule = new Rectangle(0, 15, 15, 15);
                            e.Graphics.DrawImage(userInfoImage,
                                                 e.CellBounds.X + 32,
                                                 e.CellBounds.Y + 2,
                                                 officialNGDicRule, GraphicsUnit.Pixel);
                        }
                    }

                    //インターリーブグリッド
                    var myLinePen
                         = new Pen(Color.FromArgb(appSetting.DGVColor.InterlinearGridColor));

                    // The separator runs along the cell's bottom pixel row and stops 2 pixels
                    // short of the right edge. A cell at X 10, Y 40, sized 50 by 21, gets a line
                    // from (10,60) to (58,60).
                    e.Graphics.DrawLine(myLinePen,
                                        e.CellBounds.X,
                                        (e.CellBounds.Y
                                        + e.CellBounds.Height
                                        - 1),
                                        (e.CellBounds.X
                                        + e.CellBounds.Width
                                        - 2),
                                        (e.CellBounds.Y
                                        + e.CellBounds.Height
                                        - 1));
                    myLinePen.Dispose();
                } else if (e.ColumnIndex == 4) {
                    //背景色で塗りつぶす
                    var tmpBrush
                         = new SolidBrush(dataGridView1.DefaultCellStyle.BackColor);

                    // Column 4 only gets the default background color, with no separator or
                    // content.
                    e.Graphics.FillRectangle(tmpBrush,
                                             e.CellBounds);
                    tmpBrush.Dispose();
                }

                e.Handled = true;
            }
        }

        /// <summary>
        ///  編集コントロール表示時にセルを読み取り専用にする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_EditingControlShowing(object sender,
                                                         DataGridViewEditingControlShowingEventArgs e) {
            // Column 2 is not ReadOnly, so editing can start. Its text box is made read-only and
            // 10 pixels high, so the text cannot be changed.
            if (e.Control.GetType() == typeof(DataGridViewTextBoxEditingControl)) {
                var tb = (DataGridViewTextBoxEditingControl)e.Control;

                //セルを編集出来ないようにする。
                tb.ReadOnly = true;

                tb.Height = 10;
            }
        }

        /// <summary>
        /// 行の描画前にフォーカス枠を描画しないようにする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            // Removing Focus from the paint parts stops the focus rectangle from being drawn on
            // the current cell.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        /// <summary>
        /// 指定したセル上にマウスが移動したとき
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">セル</param>
        private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e) {
            Pen p = null;

            // A SizeWE cursor with the left button down means a column border is being dragged. A
            // 2-pixel blue line is drawn at the pointer's X across the whole grid height as a
            // guide, and Invalidate queues a repaint so the earlier line is cleared on the next
            // paint.
            if (e.Button == MouseButtons.Left &&
                dataGridView1.Cursor == Cursors.SizeWE) {
                //再描画
                dataGridView1.Invalidate();

                Graphics gra = dataGridView1.CreateGraphics();

                //縦の反転線を描く
                p = new System.Drawing.Pen(System.Drawing.Color.Blue);
                p.Width = 2;

                var displayPoint = Cursor.Position;
                //スクリーン座標をクライアント座標に変換
                Point pnt = dataGridView1.PointToClient(displayPoint);
                gra.DrawLine(p, pnt.X, 0, pnt.X, dataGridView1.Height);

                p.Dispose();
                gra.Dispose();
            }
        }
        #endregion
    }
}
