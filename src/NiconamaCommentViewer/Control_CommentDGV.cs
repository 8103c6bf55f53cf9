/*
 * Shows one connection's comments in a grid and keeps the rows, the user settings, the open
 * per-user pursuit forms and the saved column layout in step with each other. A comment passes
 * through fixed steps: ShowCommentEvent_CommentDataAdditionalProcessing marks official NG words,
 * AddDGV_CommentDataEditingProcessing builds the display text and user column, AddDGV_CommentData
 * or InsertDGV_CommentData creates the row, and AddDGV_DisplayEditingProcessing sets visibility,
 * emphasis and height. The editing step leaves its results in editedComment, editedUsIndex and
 * isEditedMyComment, and the row-adding step reads them, so these calls must run in that order for
 * one comment before the next comment starts. Context menus, the user-setting dialog and
 * background name fetches change userSetting, then refresh rows and pursuit forms and raise events
 * to the host. Painting is done by hand: background, BSP frame, text, info icons and a line under
 * each row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// コメント表示用のデータグリッドビュー
    /// </summary>
    public partial class Control_CommentDGV : UserControl
    {
        #region イベント
        /// <summary>
        /// Handler types for the events below. Both NG events carry NgRegistrationEventArgs, and
        /// both user-name events carry UserNameEventArgs.
        /// </summary>
        public delegate void MessageShowingEventHandler(object sender, MessageShowingEventArgs e);
        public delegate void CommentDgvColumnDisplayIndexChangedEventHandler(object sender, DataGridViewColumnEventArgs e);
        public delegate void CommentDgvColumnDisplayChangedEventHandler(object sender, DataGridViewColumnEventArgs e);
        public delegate void NgCommentRegistrationEventHandler(object sender, NgRegistrationEventArgs e);
        public delegate void NgUserRegistrationEventHandler(object sender, NgRegistrationEventArgs e);
        public delegate void UserSettingChangedEventHandler(object sender, Form_UserPursuit.UserSettingChangedEventArgs e);
        public delegate void UserSettingListUpdatingEventHandler(object sender, EventArgs e);
        public delegate void UserNameGotEventHandler(object sender, UserNameEventArgs e);
        public delegate void UserNameConvListAddingEventHandler(object sender, UserNameEventArgs e);

        /// <summary>
        /// Each event is raised by copying the delegate into a local and checking it for null.
        /// Nothing happens if no handler is attached.
        /// </summary>
        public event MessageShowingEventHandler MessageShowing;
        public event CommentDgvColumnDisplayIndexChangedEventHandler CommentDgvColumnDisplayIndexChanged;
        public event CommentDgvColumnDisplayChangedEventHandler CommentDgvColumnDisplayChanged;
        public event NgCommentRegistrationEventHandler NgCommentRegistration;
        public event NgUserRegistrationEventHandler NgUserRegistration;
        public event UserSettingChangedEventHandler UserSettingChanged;
        public event UserSettingListUpdatingEventHandler UserSettingListUpdating;
        public event UserNameGotEventHandler UserNameGot;
        public event UserNameConvListAddingEventHandler UserNameConvListAdding;

        /// <summary>ステータスバーに出すメッセージ</summary>
        public class MessageShowingEventArgs : EventArgs
        {
            /// <summary>
            /// Message is the status-bar text, such as the progress and result of a user-name
            /// fetch.
            /// </summary>
            public MessageShowingEventArgs(string message)
            {
                Message = message;
            }

            public string Message { get; private set; }
        }

        /// <summary>NG登録するユーザーIDまたはコメント</summary>
        public class NgRegistrationEventArgs : EventArgs
        {
            /// <summary>
            /// For NgUserRegistration, Source is the user ID. For NgCommentRegistration, Source is
            /// the raw comment text, not the text after display substitutions.
            /// </summary>
            public NgRegistrationEventArgs(string source)
            {
                Source = source;
            }

            public string Source { get; private set; }
        }

        /// <summary>ユーザーIDと名前</summary>
        public class UserNameEventArgs : EventArgs
        {
            /// <summary>
            /// UserName is empty when the event is raised by UserNameConvListAdding, and holds the
            /// fetched name when it is raised by UserNameGot.
            /// </summary>
            public UserNameEventArgs(string userId, string userName)
            {
                UserId = userId;
                UserName = userName;
            }

            public string UserId { get; private set; }
            public string UserName { get; private set; }
        }

        /// <summary>
        /// メッセージ表示を要求する
        /// </summary>
        /// <param name="message">メッセージ</param>
        private void OnMessageShowing(string message)
        {
            // The delegate is copied first, so a handler that is removed between the null check
            // and the call cannot cause a null reference.
            MessageShowingEventHandler handler = MessageShowing;
            if (handler != null)
                handler(this, new MessageShowingEventArgs(message));
        }

        /// <summary>
        /// ユーザー設定の変更を通知する(設定一覧の更新も求める)
        /// </summary>
        private void OnUserSettingChanged(Form_UserPursuit.UserSettingChangedEventArgs e)
        {
            // UserSettingChanged is raised first, then UserSettingListUpdating is always raised,
            // so listeners see the single change before they are asked to refresh the whole list.
            UserSettingChangedEventHandler handler = UserSettingChanged;
            if (handler != null)
                handler(this, e);
            UserSettingListUpdatingEventHandler listHandler = UserSettingListUpdating;
            if (listHandler != null)
                listHandler(this, EventArgs.Empty);
        }
        #endregion


        #region フィールド
        /// <summary>
        /// コメント一覧。行 i は接続のコメントリスト i 番目のコメントで、行の Tag にそのコメントデータを持つ
        /// </summary>
        public DataGridView DGV;

        /// <summary>
        /// 列の見出し。0 コメ番、1 ユーザーID、2 時間、3 コメント、4 情報、5 余白
        /// </summary>
        private static readonly string[] ColumnNames = { "コメ番", "ユーザーID", "時間", "コメント", "情報", "" };

        /// <summary>
        /// NG共有レベルごとの非表示にするスコアの上限 (なし、弱、中、強)
        /// </summary>
        private static readonly int[] NGShareScores = { int.MinValue, -10000, -4800, -1000 };

        /// <summary>
        /// These are shared objects from the host, passed in by ref. The control changes
        /// appSetting.DGV and userSetting directly.
        /// </summary>
        private DgvControlType dgvType;
        private AppSetting appSetting;
        private UserSetting userSetting;
        private List<NiconamaComment> lc_AllRoomsList;
        private Image userInfoImage;
        private Image usRandomBgButtonImage, usDefaultBgButtonImage;
        /// <summary>
        /// liveComment stays null until SetNiconamaComment is called. Most methods below read it
        /// without a null check, so a connection must be set before comments are added or menus are
        /// used.
        /// </summary>
        private NiconamaComment liveComment;

        /// <summary>
        /// このグリッドから開いた発言一覧フォーム
        /// </summary>
        private List<Form_UserPursuit> form_UserPursuitList = new List<Form_UserPursuit>();
        /// <summary>
        /// コメント書き込みユーザー一覧フォーム
        /// </summary>
        private Form form_CommentUserList;

        /// <summary>
        /// cms_CommentRow is shown for a right-click on a cell. cms_ColumnHeader is shown for a
        /// right-click on a column header.
        /// </summary>
        private ContextMenuStrip cms_CommentRow;
        private ContextMenuStrip cms_ColumnHeader;
        /// <summary>
        /// A reference to this item is kept so DGV_MouseDown can enable it only for numeric user
        /// IDs.
        /// </summary>
        private ToolStripItem tsmi_GetUserName;
        /// <summary>
        /// 右クリックメニューを開いた行
        /// </summary>
        private int menuRowIndex;

        /// <summary>
        /// 最新のコメントまで自動でスクロールするか (上にスクロールされたら false)
        /// </summary>
        private bool isAutoScroll = true;

        /// <summary>
        /// AddDGV_CommentDataEditingProcessing で作った表示用コメントとユーザー設定の番号。次の行追加で使う
        /// </summary>
        private string editedComment;
        /// <summary>
        /// editedUsIndex is -1 when the commenter has no user setting. SetRowData then falls back
        /// to the colour for your own comments, or to no colour at all.
        /// </summary>
        private int editedUsIndex;
        // 加工中のコメントが自分の書き込みか
        private bool isEditedMyComment;

        /// <summary>
        /// 初コメ強調用のフォント
        /// </summary>
        private Font firstCommentFont;
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 列の幅、表示、並び順は appSetting.DGV から決める
        /// </summary>
        public Control_CommentDGV(DgvControlType type, ref AppSetting asBuff, ref UserSetting usBuff, ref List<NiconamaComment> lcListBuff,
            ref NamaAlertClient namaAlertClientBuff, ref Image userInfoImageBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff)
        {
            // Only the references are stored. The images are shared with every pursuit form this
            // control opens.
            dgvType = type;
            appSetting = asBuff;
            userSetting = usBuff;
            lc_AllRoomsList = lcListBuff;
            userInfoImage = userInfoImageBuff;
            usRandomBgButtonImage = usRandomBgButtonImageBuff;
            usDefaultBgButtonImage = usDefaultBgButtonImageBuff;

            // The subclass gives access to the vertical scroll bar, which the auto-scroll check
            // needs.
            DGV = new CommentDataGridView();
            DGV.Dock = DockStyle.Fill;
            DGV.AllowUserToAddRows = false;
            DGV.AllowUserToDeleteRows = false;
            DGV.AllowUserToResizeRows = false;
            DGV.AllowUserToOrderColumns = true;
            // The grid is read-only and has no clipboard copy. Copying goes through the row menu,
            // which copies the raw comment or the user ID.
            DGV.ReadOnly = true;
            DGV.RowHeadersVisible = false;
            DGV.MultiSelect = false;
            DGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DGV.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            DGV.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            DGV.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // 21 px is also the smallest height that ResizeRow gives a row.
            DGV.RowTemplate.Height = 21;
            // The last argument, 128, is the GDI Shift-JIS character set.
            DGV.DefaultCellStyle.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
            DGV.DefaultCellStyle.SelectionBackColor = Color.FromArgb(204, 232, 255);
            DGV.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            DGV.DefaultCellStyle.WrapMode = DataGridViewTriState.False;

            // There are five widths, one for each data column. The sixth column, the spacer at
            // index 5, has no stored width and no visibility bit.
            int[] widths = { appSetting.DGV.NumberColumnWidth, appSetting.DGV.UserIdColumnWidth, appSetting.DGV.TimeColumnWidth,
                             appSetting.DGV.CommentColumnWidth, appSetting.DGV.InfoColumnWidth };
            for (int i = 0; i < ColumnNames.Length; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = ColumnNames[i];
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Columns 0 to 4 take their width and visibility from the settings. Only index 5
                // reaches the else branch.
                if (i < widths.Length)
                {
                    column.Width = widths[i];
                    // DGV1ColumnState のビット i が列 i の表示
                    column.Visible = (appSetting.DGV.DGV1ColumnState & (1 << i)) != 0;
                }
                else
                {
                    // 余白の列は残りの幅を埋めるだけ
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // A minimum width of 2 keeps the fill column from collapsing when the data
                    // columns take up all the space.
                    column.MinimumWidth = 2;
                    column.Resizable = DataGridViewTriState.False;
                }
                DGV.Columns.Add(column);
            }
            // The number column is right-aligned and the time column is centred. The other columns
            // keep the top-left default.
            DGV.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
            DGV.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
            // DGV1OrderColumns[列] が表示位置。小さい表示位置から順に置くと他の列にずらされない
            for (int displayIndex = 0; displayIndex < ColumnNames.Length; displayIndex++)
            {
                // For each display position, the loop finds the column saved for it. For example,
                // with DGV1OrderColumns {1,0,2,3,4,5}, column 1 goes to position 0, then column 0
                // goes to position 1. A column with no matching entry keeps its default position.
                // The array needs at least six entries.
                for (int i = 0; i < ColumnNames.Length; i++)
                {
                    if (appSetting.DGV.DGV1OrderColumns[i] == displayIndex)
                        DGV.Columns[i].DisplayIndex = displayIndex;
                }
            }

            // ApplyAppSetting touches Columns[3], so it must run after the columns exist. There
            // are no rows and no connection yet, so it only sets fonts and colours here.
            ApplyAppSetting();
            CreateMenus();

            // 設定から列を作り終えてから変更を拾う
            DGV.MouseDown += new MouseEventHandler(DGV_MouseDown);
            // Formatting and painting handle every colour and icon, so the cells only hold text.
            DGV.CellFormatting += new DataGridViewCellFormattingEventHandler(DGV_CellFormatting);
            DGV.CellPainting += new DataGridViewCellPaintingEventHandler(DGV_CellPainting);
            DGV.Scroll += new ScrollEventHandler(DGV_Scroll);
            DGV.ColumnWidthChanged += new DataGridViewColumnEventHandler(DGV_ColumnWidthChanged);
            // These two handlers write widths and order back into appSetting.DGV, so they cannot
            // fire while the saved values are still being applied.
            DGV.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(DGV_ColumnDisplayIndexChanged);

            Controls.Add(DGV);
        }

        /// <summary>
        /// 行の右クリックメニューと列見出しの右クリックメニューを作る
        /// </summary>
        private void CreateMenus()
        {
            // No images are used, so the image margin is hidden. The handlers all act on the row
            // saved in menuRowIndex.
            cms_CommentRow = new ContextMenuStrip();
            cms_CommentRow.ShowImageMargin = false;
            cms_CommentRow.Items.Add("コメントをコピー", null, new EventHandler(tsmi_CopyComment_Click));
            cms_CommentRow.Items.Add("ユーザーIDをコピー", null, new EventHandler(tsmi_CopyUserId_Click));
            cms_CommentRow.Items.Add(new ToolStripSeparator());
            cms_CommentRow.Items.Add("NGユーザーに追加", null, new EventHandler(tsmi_AddNGUser_Click));
            cms_CommentRow.Items.Add("NGコメントに追加", null, new EventHandler(tsmi_AddNGComment_Click));
            cms_CommentRow.Items.Add(new ToolStripSeparator());
            cms_CommentRow.Items.Add("ユーザー設定...", null, new EventHandler(tsmi_EditUserSetting_Click));
            cms_CommentRow.Items.Add("ユーザー追跡（発言一覧）", null, new EventHandler(tsmi_UserPursuit_Click));
            // Items.Add returns the created item, which is kept so it can be enabled or disabled
            // each time the menu opens.
            tsmi_GetUserName = cms_CommentRow.Items.Add("ユーザー名を取得", null, new EventHandler(tsmi_GetUserName_Click));

            cms_ColumnHeader = new ContextMenuStrip();
            // Length - 1 leaves out the spacer column. Each item's Tag is the column index that
            // tsmi_ColumnDisplay_Click and DGV_MouseDown use.
            for (int i = 0; i < ColumnNames.Length - 1; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(ColumnNames[i]);
                item.Tag = i;
                item.Click += new EventHandler(tsmi_ColumnDisplay_Click);
                cms_ColumnHeader.Items.Add(item);
            }
        }
        #endregion


        #region 接続と表示設定
        /// <summary>
        /// 表示する接続を設定する。前の接続の行は消す
        /// </summary>
        /// <param name="liveCommentBuff">コメント受信用クラス</param>
        public void SetNiconamaComment(ref NiconamaComment liveCommentBuff)
        {
            // Clearing the rows makes row indexes match again with the first-comment indexes kept
            // by the new connection's user list. Auto-scroll is turned back on so the new
            // connection follows its latest comment.
            liveComment = liveCommentBuff;
            DGV.Rows.Clear();
            isAutoScroll = true;
        }

        /// <summary>
        /// オプション変更後: フォント、折り返し、色、時間表示、初コメ強調を反映
        /// </summary>
        public void ApplyAppSetting()
        {
            // フォントは Form_Option が FontConverter で書いた文字列。空ならそのまま
            FontConverter fontCnv = new FontConverter();
            // ConvertFromString with "as Font" yields null if the converter returns something
            // other than a Font.
            if (appSetting.DGV.CommentFont != string.Empty)
                DGV.DefaultCellStyle.Font = fontCnv.ConvertFromString(appSetting.DGV.CommentFont) as Font;
            // With no stored emphasis font, the bold version of the current comment font is used,
            // so it follows any font change made just above.
            if (appSetting.DGV.FirstCommentFont != string.Empty)
                firstCommentFont = fontCnv.ConvertFromString(appSetting.DGV.FirstCommentFont) as Font;
            else
                firstCommentFont = new Font(DGV.DefaultCellStyle.Font, FontStyle.Bold);

            // Colours are stored as ARGB integers. The selection text colour is set equal to the
            // normal colour, so selecting a row only changes its background.
            DGV.BackgroundColor = Color.FromArgb(appSetting.DGVColor.BGColor);
            DGV.DefaultCellStyle.BackColor = Color.FromArgb(appSetting.DGVColor.BGColor);
            DGV.DefaultCellStyle.ForeColor = Color.FromArgb(appSetting.DGVColor.NormalForeColor);
            DGV.DefaultCellStyle.SelectionForeColor = DGV.DefaultCellStyle.ForeColor;
            // CommentWrap は「折り返さない」
            DGV.Columns[3].DefaultCellStyle.WrapMode = appSetting.DGV.CommentWrap ? DataGridViewTriState.False : DataGridViewTriState.True;

            // The time text is rebuilt because the display method may have changed. Cell 3's own
            // font is cleared so every comment falls back to the default font before emphasis is
            // applied again below.
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                LiveCommentData commentData = (LiveCommentData)DGV.Rows[i].Tag;
                DGV.Rows[i].Cells[2].Value = GetTimeText(commentData);
                DGV.Rows[i].Cells[3].Style.Font = null;
            }
            if (appSetting.DGV.IsEmphasizedFirstComment && liveComment != null)
            {
                // Each user's first row is bold again. The stored row index must still be valid
                // for this grid.
                foreach (CommnetUser.CommnetUserData user in liveComment.CommnetUseres.CommnetUserDataList)
                    DGV.Rows[user.IndexOfFirstComment].Cells[3].Style.Font = firstCommentFont;
            }
            // Heights are measured again because the font and the wrap setting may have changed.
            for (int i = 0; i < DGV.Rows.Count; i++)
                ResizeRow(i);

            // Open pursuit forms get the same font, wrap, colour and time-display changes.
            foreach (Form_UserPursuit form in form_UserPursuitList)
            {
                form.ChangeFont();
                form.ChangeCommentWrapMode();
                form.ApplyDisplayColor();
                form.ChangeTimeDisplayMethod(appSetting.DGV.TimeDisplayMethod);
            }
            // Text colours come from CellFormatting at paint time, so invalidating the grid is
            // enough to show the new colour settings.
            DGV.Invalidate();
        }

        /// <summary>
        /// 184コメントまたは生IDコメントの表示を切り替える
        /// </summary>
        /// <param name="visibility">隠すコメントの種類</param>
        public void ChangeCommentVisibility(CommentVisibility visibility)
        {
            // Both flags come from one value, so at most one kind of comment is hidden. Any other
            // CommentVisibility value shows both kinds.
            appSetting.DGV.HideAnonymityComment = visibility == CommentVisibility.Anonymity;
            appSetting.DGV.HideIdComment = visibility == CommentVisibility.ID;
            RefreshRowsVisibility();
        }

        /// <summary>
        /// NG共有レベルを変えて、全行の表示を決め直す
        /// </summary>
        /// <param name="level">NG共有レベル</param>
        public void ApplyNGShare(NGShareLevels level)
        {
            // The level is stored first because IsShownComment reads it from appSetting.DGV.
            appSetting.DGV.NGShareLevel = level;
            RefreshRowsVisibility();
        }

        /// <summary>
        /// 全行の表示を決め直す
        /// </summary>
        private void RefreshRowsVisibility()
        {
            // Every row's Tag must hold its LiveCommentData. SetRowData makes sure of that for
            // each added row.
            for (int i = 0; i < DGV.Rows.Count; i++)
                DGV.Rows[i].Visible = IsShownComment((LiveCommentData)DGV.Rows[i].Tag);
        }

        /// <summary>
        /// コメントを表示するか。NG、運営NG、追い出しコマンド、NG共有、184/生ID非表示のどれにも当たらなければ表示
        /// </summary>
        private bool IsShownComment(LiveCommentData commentData)
        {
            // The first matching rule hides the comment. NG user and NG comment matches always
            // hide, whatever the display options are.
            if (commentData.IsNGUser || commentData.IsNGComment)
                return false;
            if (commentData.IsOfficialNGWord && !appSetting.DGV.IsShowedOfficialNGComment)
                return false;
            // Only comments with Premium 3 that start with "/hb" count as the banishment command.
            if (!appSetting.DGV.IsShowedBanishmentCommand && commentData.Premium == 3 && commentData.Comment.StartsWith("/hb"))
                return false;
            // The level, cast to int, indexes NGShareScores, so it must be 0 to 3. For example, at
            // index 2 the limit is -4800: a score of -4800 is hidden and -4799 is shown. At index
            // 0 the limit is int.MinValue, so almost nothing is hidden.
            if (commentData.Score <= NGShareScores[(int)appSetting.DGV.NGShareLevel])
                return false;
            if (appSetting.DGV.HideAnonymityComment && commentData.IsAnonymity)
                return false;
            // HideIdComment hides every comment that is not anonymous, so only anonymous comments
            // stay visible.
            if (appSetting.DGV.HideIdComment && !commentData.IsAnonymity)
                return false;
            return true;
        }

        /// <summary>
        /// 時間列の文字列。経過時間は開始時刻がわかるときだけ
        /// </summary>
        private string GetTimeText(LiveCommentData commentData)
        {
            // Elapsed time is the comment's Date minus the stream StartTime, both parsed as
            // integers. For example, a start of "1000" and a date of "1065" gives
            // ToTimeString(65). With no start time, or in the other mode, the absolute time is
            // formatted with "T". int.Parse throws if either value is not numeric.
            if (appSetting.DGV.TimeDisplayMethod == TimeDisplayMethods.ElapsedTime && !string.IsNullOrEmpty(liveComment.PlayerStatus.Stream.StartTime))
                return NicoTime.ToTimeString(int.Parse(commentData.Date) - int.Parse(liveComment.PlayerStatus.Stream.StartTime));
            return NicoTime.ToDateTimeString(commentData.Date, "T");
        }
        #endregion


        #region コメントの追加
        /// <summary>
        /// 受信スレッドで行う処理: 運営NGワードに当たるかを記録する
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        public void ShowCommentEvent_CommentDataAdditionalProcessing(ref LiveCommentData commentData)
        {
            // 接続を渡される前に届いたコメントは調べない
            if (liveComment != null && liveComment.OfficialNGWord != null)
                commentData.IsOfficialNGWord = liveComment.OfficialNGWord.IsNGWord(commentData.Comment);
        }

        /// <summary>
        /// 行に出す前の加工: 表示用コメント(運営コメントのHTML、BSP、表示用置換)とユーザー名、@コテハン登録、名前自動取得の依頼
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        /// <param name="userId">ユーザー列に出す文字列 (名前があれば名前)</param>
        /// <param name="bufDisplaySub">表示用コメント</param>
        /// <param name="displaySubst">表示用置換リスト</param>
        public void AddDGV_CommentDataEditingProcessing(ref LiveCommentData commentData, ref string userId, ref string bufDisplaySub, ref CommentSubstitution displaySubst)
        {
            // comment becomes the display text. commentData.Comment itself is left unchanged; only
            // IsBSP is set on the data.
            string comment;
            // Premium values 2 to 7 count as system or operator comments. For example, 3 counts,
            // but 1 and 8 do not. GetCommentColor uses the same range.
            bool isSystem = commentData.Premium > 1 && commentData.Premium < 8;

            // 運営コメントはHTMLを戻す。BSPは "/press show 色 " を除く
            if (isSystem)
            {
                // A comment is BSP when it comes from Premium 6 or 7, or from Premium 3 in an
                // official community, and it starts with "/press show".
                if ((commentData.Premium == 6 || commentData.Premium == 7 || (commentData.Premium == 3 && liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Official)) &&
                    commentData.Comment.StartsWith("/press show"))
                {
                    commentData.IsBSP = true;
                    // Removing 12 characters drops "/press show " including its trailing space.
                    // The next Remove drops the following word and its space. For example, "/press
                    // show red hello" becomes "red hello", then "hello". If no space follows,
                    // IndexOf returns -1 and Remove(0, 0) keeps the text.
                    comment = commentData.Comment.Remove(0, 12);
                    comment = comment.Remove(0, comment.IndexOf(" ") + 1);
                }
                else if (commentData.Premium == 3 && commentData.Comment.StartsWith("/play"))
                {
                    // "/play" commands from Premium 3 go through HtmlConverter.ToNormalChar. Other
                    // operator comments use ToNormalCharFromHtmlTag.
                    comment = HtmlConverter.ToNormalChar(commentData.Comment);
                }
                else
                {
                    comment = HtmlConverter.ToNormalCharFromHtmlTag(commentData.Comment);
                }
            }
            else
            {
                comment = commentData.Comment;
            }

            // 有効な表示用置換を順に当てる
            foreach (CommentSubstitution.SubstitutionClient substitution in displaySubst.SubstitutionClientList)
            {
                // Disabled entries are skipped. Substitutions run in list order, so each one works
                // on the output of the ones before it.
                if (!substitution.Status)
                    continue;
                // Regex entries go through Regex.Replace, so NewValue can use group references
                // such as $1. An invalid pattern makes Regex.Replace throw out of this method.
                if (substitution.IsRegex)
                    comment = Regex.Replace(comment, substitution.OldValue, substitution.NewValue);
                else
                    comment = comment.Replace(substitution.OldValue, substitution.NewValue);
            }
            // The text goes back to the caller and is also kept in editedComment, which the next
            // GetRowValues call puts into the comment cell.
            bufDisplaySub = comment;
            editedComment = comment;

            // id is copied into a local because IndexOfUserID takes it by ref.
            string id = commentData.UserId;
            // The "@name" registration runs before the lookup below, so a name given in this
            // comment already shows on this comment's own row.
            if (appSetting.UserNameAutoRegFromComment && !isSystem)
                RegisterNameFromComment(commentData);

            editedUsIndex = userSetting.IndexOfUserID(ref id, ref liveComment.PlayerStatus.Stream.DefaultCommunity);
            // A setting that has only a background colour gives editedUsIndex >= 0, so the row
            // gets the colour, but hasName is false and the ID is shown.
            bool hasName = editedUsIndex >= 0 && userSetting.UserDataList[editedUsIndex].NickName != string.Empty;
            userId = hasName ? userSetting.UserDataList[editedUsIndex].NickName : id;

            // 自分の書き込み(自分のID、または書き込み結果の番号)には自分用の名前をつける
            isEditedMyComment = appSetting.MyComment.UseMySetting && !isSystem &&
                (id == liveComment.PlayerStatus.User.UserId || commentData.No == liveComment.WrittenComment.No.ToString());
            // A registered nickname wins over your own display name. In SetRowData, the user
            // setting's colour also wins over the colour for your own comments.
            if (isEditedMyComment && !hasName)
                userId = appSetting.MyComment.NickName;

            // 名前のない生IDは、このグリッドで初めての発言のときに名前の自動取得に回す
            int numericId;
            // Only IDs that parse as int are queued. IDs that are not numeric, or too large for
            // int, are skipped. UpdateUserList runs later in SetRowData, so the user-list lookup
            // fails only before that user's first row exists.
            if (appSetting.UserNameAutoReg && !isSystem && !hasName && int.TryParse(id, out numericId) && liveComment.CommnetUseres.IndexOfUserID(ref id) < 0)
            {
                UserNameConvListAddingEventHandler handler = UserNameConvListAdding;
                if (handler != null)
                    handler(this, new UserNameEventArgs(id, string.Empty));
            }
        }

        /// <summary>
        /// コメントの最後の @ より後ろを、その発言者の名前として登録する
        /// </summary>
        private void RegisterNameFromComment(LiveCommentData commentData)
        {
            // LastIndexOf returns -1 when a sign is missing, so Max picks whichever of the
            // half-width or full-width @ comes later. For example, "hi@foo＠bar" gives "bar".
            int atIndex = Math.Max(commentData.Comment.LastIndexOf('@'), commentData.Comment.LastIndexOf('＠'));
            if (atIndex < 0)
                return;
            // An @ at the very end leaves an empty name, which the next check rejects.
            string name = commentData.Comment.Substring(atIndex + 1).Trim();
            // 「@数字はコテハンとして認識しない」
            if (name == string.Empty || (appSetting.IsNotNumberNameToUserNameAutoReg && Regex.IsMatch(name, "^[0-9０-９]+$")))
                return;
            // The true flag marks this as an automatic registration, so the overwrite option and
            // automatic background colours apply.
            RegisterUserName(commentData.UserId, name, true);
        }

        /// <summary>
        /// ユーザー名をユーザー設定に登録してファイルに書き、行と発言一覧に反映して通知する
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="name">名前</param>
        /// <param name="isAuto">@コテハンの自動登録か (上書きの可否と背景色の自動登録に従う)</param>
        private void RegisterUserName(string userId, string name, bool isAuto)
        {
            int usIndex = userSetting.IndexOfUserID(ref userId, ref liveComment.PlayerStatus.Stream.DefaultCommunity);
            UserSettingStatus status;
            // An existing colour is kept. Color.Empty means the user has no setting or no colour.
            Color color = usIndex >= 0 ? userSetting.UserDataList[usIndex].BGColor : Color.Empty;
            // A random background is chosen only for automatic registrations, and only when the
            // user has no colour yet.
            if (isAuto && appSetting.BackColorAutoRegistration && color == Color.Empty)
                color = UserSetting.GetRandomBackColor();

            if (usIndex >= 0)
            {
                string oldName = userSetting.UserDataList[usIndex].NickName;
                // The method does nothing when the name would not change, or when an automatic
                // registration would replace a name that is not empty while overwriting is off.
                // Returning here also throws away any random colour picked above.
                if (oldName == name || (isAuto && oldName != string.Empty && !appSetting.IsOverwriteUserNameReg))
                    return;
                // Editing updates the entry at usIndex in place with the colour and the new name.
                userSetting.EditUserSetting(color, ref name, ref userId, usIndex);
                status = UserSettingStatus.Edit;
            }
            else
            {
                string communityNum = liveComment.LiveInfo.CommunityInfo.Num;
                // The new entry is taken to be appended, so its index is Count - 1. The community
                // type and number come from the current connection.
                userSetting.AddUserSetting(color, ref name, ref userId, liveComment.LiveInfo.CommunityInfo.Type, ref communityNum);
                usIndex = userSetting.UserDataList.Count - 1;
                userSetting.WriteUserSettingFile();
                status = UserSettingStatus.Add;
            }

            // The entry is read back from the list, so the rows, the pursuit forms and the event
            // all see the stored state.
            UserSetting.UserData userData = userSetting.UserDataList[usIndex];
            ApplyUserSetting(ref userData, usIndex);
            ApplyUserSettingToPursuitUserForm(ref userData, usIndex);
            // The event carries Edit or Add so listeners can tell a change from a new entry.
            OnUserSettingChanged(new Form_UserPursuit.UserSettingChangedEventArgs(userData, usIndex, status));
        }

        /// <summary>
        /// 加工済みのコメントを最後の行に加える
        /// </summary>
        /// <param name="commentData">コメントデータ</param>
        /// <param name="userId">ユーザー列に出す文字列</param>
        public void AddDGV_CommentData(ref LiveCommentData commentData, ref string userId)
        {
            // Rows.Add returns the new row's index. The values come from the editing step that ran
            // just before, through editedComment.
            int rowIndex = DGV.Rows.Add(GetRowValues(commentData, userId));
            SetRowData(rowIndex, ref commentData);

            // Each pursuit form that follows this commenter also gets the comment.
            foreach (Form_UserPursuit form in form_UserPursuitList)
            {
                if (form.userId.Equals(commentData.UserId))
                    form.AddPursuitUserForm(ref commentData);
            }
        }

        /// <summary>過去コメントを rowIndex の位置に挿入する</summary>
        public void InsertDGV_CommentData(int rowIndex, ref LiveCommentData commentData, ref string userId)
        {
            // Inserting pushes every later row down by one. First-comment indexes at or after
            // rowIndex are moved too, so they still point at the same rows. For example, a user
            // whose first comment was at row 5 moves to 6 when a row is inserted at 5.
            DGV.Rows.Insert(rowIndex, GetRowValues(commentData, userId));
            // 挿入した行より後ろの初コメの位置をずらす
            foreach (CommnetUser.CommnetUserData user in liveComment.CommnetUseres.CommnetUserDataList)
            {
                if (user.IndexOfFirstComment >= rowIndex)
                    user.IndexOfFirstComment++;
                if (user.IndexOfOldFirstComment >= rowIndex)
                    user.IndexOfOldFirstComment++;
            }
            // SetRowData runs after the shift, so UpdateUserList records the new row against
            // indexes that are already correct.
            SetRowData(rowIndex, ref commentData);

            foreach (Form_UserPursuit form in form_UserPursuitList)
            {
                if (form.userId.Equals(commentData.UserId))
                    form.InsertPursuitUserForm(ref commentData);
            }
        }

        /// <summary>
        /// 行の値: コメ番("-1" は空)、ユーザー、時間、表示用コメント、情報
        /// </summary>
        private object[] GetRowValues(LiveCommentData commentData, string userId)
        {
            // A comment number of "-1" is shown as an empty cell.
            string no = commentData.No.Equals("-1") ? string.Empty : commentData.No;
            // The info cell holds no text. DrawInfoIcons paints its content.
            return new object[] { no, userId, GetTimeText(commentData), editedComment, string.Empty };
        }

        /// <summary>
        /// 行にコメントデータとユーザーの背景色を持たせ、コメントユーザー一覧を更新する
        /// </summary>
        private void SetRowData(int rowIndex, ref LiveCommentData commentData)
        {
            DataGridViewRow row = DGV.Rows[rowIndex];
            // Every handler casts Tag back to LiveCommentData, so each row must pass through here
            // before it is formatted or painted.
            row.Tag = commentData;
            // The user setting's colour is used even when it is Color.Empty. Only when the
            // commenter has no user setting does the colour for your own comments apply.
            if (editedUsIndex >= 0)
                row.DefaultCellStyle.BackColor = userSetting.UserDataList[editedUsIndex].BGColor;
            else if (isEditedMyComment)
                row.DefaultCellStyle.BackColor = Color.FromArgb(appSetting.MyComment.BGColor);
            // The user list gets the row index and the user-setting index. Later code reads
            // IndexOfFirstComment and IndexOfOldFirstComment from it.
            liveComment.CommnetUseres.UpdateUserList(ref commentData, rowIndex, editedUsIndex);
        }

        /// <summary>
        /// 追加した行の表示を決める: NGユーザー、NGワード、各種の非表示、初コメ強調、行の高さ
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="commonNG">共通NG</param>
        public void AddDGV_DisplayEditingProcessing(int rowIndex, ref ConfigureOriginalNGWord commonNG)
        {
            DataGridViewRow row = DGV.Rows[rowIndex];
            LiveCommentData commentData = (LiveCommentData)row.Tag;
            // A community NG list may be missing, in which case only the common list is checked.
            ConfigureOriginalNGWord communityNG = liveComment.CommunityNGData;

            // The NG flags are stored on the comment data, so RefreshRowsVisibility can later
            // apply them again without checking the lists again.
            commentData.IsNGUser = IsNG(commonNG, NGType.User, commentData) || (communityNG != null && IsNG(communityNG, NGType.User, commentData));
            commentData.IsNGComment = IsNG(commonNG, NGType.Comment, commentData) || (communityNG != null && IsNG(communityNG, NGType.Comment, commentData));
            // Visibility is decided only after the NG flags are set, because IsShownComment reads
            // them.
            row.Visible = IsShownComment(commentData);

            // 各ユーザーの最初の発言を強調し、前に最初だった行は戻す
            if (appSetting.DGV.IsEmphasizedFirstComment)
            {
                string id = commentData.UserId;
                // The user is taken to be in the list, because SetRowData has already called
                // UpdateUserList for this row.
                CommnetUser.CommnetUserData user = liveComment.CommnetUseres.CommnetUserDataList[liveComment.CommnetUseres.IndexOfUserID(ref id)];
                // Only the row that is the user's first comment is emphasised. When an inserted
                // past comment becomes the new first row, the emphasis is removed from the row
                // that was first before.
                if (user.IndexOfFirstComment == rowIndex)
                {
                    row.Cells[3].Style.Font = firstCommentFont;
                    if (user.IndexOfOldFirstComment != rowIndex)
                        DGV.Rows[user.IndexOfOldFirstComment].Cells[3].Style.Font = null;
                }
            }

            // The height is measured after the font is set, because ResizeRow measures with cell
            // 3's own font when it has one.
            ResizeRow(rowIndex);
        }

        /// <summary>
        /// 行の高さをコメントに合わせる。折り返さない設定なら1行の高さ
        /// (AutoResizeRow は Mono では折り返しを測らないので、コメントを測る)
        /// </summary>
        private void ResizeRow(int rowIndex)
        {
            // The CommentWrap setting means no wrapping, so in that case the row keeps the
            // template height.
            DataGridViewRow row = DGV.Rows[rowIndex];
            int height = DGV.RowTemplate.Height;
            if (!appSetting.DGV.CommentWrap)
            {
                Font font = row.Cells[3].Style.Font != null ? row.Cells[3].Style.Font : DGV.DefaultCellStyle.Font;
                // The text is measured with word breaks at the column width minus 4 px, then 6 px
                // is added. A measure of 30 gives 36. A measure of 12 gives 18, which the Max
                // raises to 21.
                Size size = TextRenderer.MeasureText((string)row.Cells[3].Value, font, new Size(DGV.Columns[3].Width - 4, 0), TextFormatFlags.WordBreak);
                height = Math.Max(height, size.Height + 6);
            }
            row.Height = height;
        }

        /// <summary>
        /// NGリストに当たるか。ユーザーはIDの一致、コメントは含む(正規表現なら一致)
        /// </summary>
        private static bool IsNG(ConfigureOriginalNGWord ngData, NGType type, LiveCommentData commentData)
        {
            // Entries of the other NG type are skipped. The first match returns true.
            foreach (ConfigureOriginalNGWord.NGClient client in ngData.NGClientList)
            {
                if (client.Type != type)
                    continue;
                // Users match by exact, case-sensitive ID. Comments are matched against the raw
                // text, not the display text, using Contains or Regex.IsMatch.
                if (type == NGType.User ? client.Source.Equals(commentData.UserId) :
                    client.IsRegex ? Regex.IsMatch(commentData.Comment, client.Source) : commentData.Comment.Contains(client.Source))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 最下行を見ているときは、最新の表示行までスクロールする
        /// </summary>
        public void AutoDgvScroll()
        {
            // GetLastRow returns -1 when no row is visible, for example when NG rules hide every
            // row.
            int lastIndex = DGV.Rows.GetLastRow(DataGridViewElementStates.Visible);
            if (!isAutoScroll || lastIndex < 0)
                return;
            // 左端に表示されている列 (余白の列はいつも表示)
            DataGridViewColumn column = null;
            // The spacer column is always visible, so column is never null once the loop ends.
            foreach (DataGridViewColumn visibleColumn in DGV.Columns)
            {
                if (visibleColumn.Visible && (column == null || visibleColumn.DisplayIndex < column.DisplayIndex))
                    column = visibleColumn;
            }
            // 現在のセルにすると見える位置までスクロールする (Mono では FirstDisplayedScrollingRowIndex ではスクロールしない)
            DGV.CurrentCell = DGV.Rows[lastIndex].Cells[column.Index];
            // Selection is cleared so auto-scrolling does not leave the newest row highlighted.
            DGV.ClearSelection();
            ((CommentDataGridView)DGV).MeasureBottom();
        }

        /// <summary>
        /// スクロールされたとき、スクロールが済んでから最下部にいるかを覚える
        /// (Mono は縦横を区別せず、表示前の配置でも横スクロールを起こす)
        /// </summary>
        private void DGV_Scroll(object sender, ScrollEventArgs e)
        {
            // BeginInvoke needs a window handle. It also delays the bottom check until the scroll
            // has finished.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(CheckAutoScroll));
        }

        private void CheckAutoScroll()
        {
            // Auto-scroll turns off when the user scrolls up and turns back on when they reach the
            // bottom again.
            isAutoScroll = ((CommentDataGridView)DGV).IsScrolledToBottom;
        }

        /// <summary>
        /// 縦スクロールバーの位置を見られるデータグリッドビュー
        /// </summary>
        private class CommentDataGridView : DataGridView
        {
            /// <summary>
            /// 一番下までスクロールしたときの Maximum と Value の差。.NET と Mono で違うので、最下行へのスクロールの後に測る
            /// </summary>
            private int bottomGap;

            /// <summary>
            /// The gap is taken only when the scroll bar is visible. Otherwise it keeps its last
            /// value, which starts at 0.
            /// </summary>
            public void MeasureBottom()
            {
                // This runs right after AutoDgvScroll has made the last row current, so Value is
                // at its lowest point.
                if (VerticalScrollBar.Visible)
                    bottomGap = VerticalScrollBar.Maximum - VerticalScrollBar.Value;
            }

            /// <summary>
            /// 一番下までスクロールしているか (スクロールバーがなければ true)
            /// </summary>
            public bool IsScrolledToBottom
            {
                // For example, if Maximum is 500 and MeasureBottom stored a gap of 80, a Value of
                // 300 gives 200, which is more than 80, so the grid is not at the bottom.
                get { return !VerticalScrollBar.Visible || VerticalScrollBar.Maximum - VerticalScrollBar.Value <= bottomGap; }
            }
        }
        #endregion


        #region ユーザー設定
        /// <summary>
        /// ユーザー設定をそのユーザーの行に反映する (名前がなければID、背景色)
        /// </summary>
        /// <param name="userData">ユーザー設定</param>
        /// <param name="usIndex">ユーザー設定の番号</param>
        public void ApplyUserSetting(ref UserSetting.UserData userData, int usIndex)
        {
            // Rows are matched by the raw user ID, so every row of that user is updated, hidden
            // rows included.
            for (int i = 0; i < DGV.Rows.Count; i++)
            {
                LiveCommentData commentData = (LiveCommentData)DGV.Rows[i].Tag;
                if (!commentData.UserId.Equals(userData.UserId))
                    continue;
                // An empty nickname puts the ID back, which is what happens after a registration
                // is deleted.
                DGV.Rows[i].Cells[1].Value = userData.NickName != string.Empty ? userData.NickName : commentData.UserId;
                DGV.Rows[i].DefaultCellStyle.BackColor = userData.BGColor;
                DGV.InvalidateRow(i);  //Mono は行の既定スタイルの変更で行全体を描き直さない
            }
        }

        /// <summary>
        /// ユーザー設定をそのユーザーの発言一覧フォームに反映する
        /// </summary>
        public void ApplyUserSettingToPursuitUserForm(ref UserSetting.UserData userData, int usIndex)
        {
            // Only the pursuit form for this user ID is updated.
            foreach (Form_UserPursuit form in form_UserPursuitList)
            {
                if (form.userId.Equals(userData.UserId))
                    form.ApplyUserSetting(ref userData, usIndex);
            }
        }

        /// <summary>
        /// 発言一覧フォームでユーザー設定が変わったとき
        /// </summary>
        private void form_UserPursuit_EditUserSetting(object sender, Form_UserPursuit.UserSettingChangedEventArgs e)
        {
            // The change was made in a pursuit form, so it is passed on to the rows, to the other
            // pursuit forms and to the host, in that order.
            UserSetting.UserData userData = e.UserData;
            ApplyUserSetting(ref userData, e.IndexOfUS);
            // 消された登録の番号は他の登録のものになるので、発言一覧には登録なしとして渡す
            ApplyUserSettingToPursuitUserForm(ref userData, e.SettingStatus == UserSettingStatus.Delete ? -1 : e.IndexOfUS);
            // The host gets the same arguments, including the Delete status.
            OnUserSettingChanged(e);
        }
        #endregion


        #region 発言一覧とユーザー一覧
        /// <summary>
        /// ユーザーの発言一覧フォームを開く (開いていれば前に出す)
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        private void OpenUserPursuitForm(string userId)
        {
            // At most one pursuit form is open for each user ID.
            foreach (Form_UserPursuit openedForm in form_UserPursuitList)
            {
                if (openedForm.userId.Equals(userId))
                {
                    openedForm.Activate();
                    return;
                }
            }
            // FindForm must return the containing form, so the control has to be on a form when
            // this runs.
            Icon icon = FindForm().Icon;
            Form_UserPursuit form = new Form_UserPursuit(ref icon, ref appSetting, ref userInfoImage, ref usRandomBgButtonImage, ref usDefaultBgButtonImage,
                ref liveComment, ref userSetting, userId, appSetting.DGV.TimeDisplayMethod);
            // Edits made in the form come back through form_UserPursuit_EditUserSetting.
            // FormClosed removes the form from the list.
            form.EditUserSetting += new Form_UserPursuit.EditUserSettingEventHandler(form_UserPursuit_EditUserSetting);
            form.FormClosed += new FormClosedEventHandler(form_UserPursuit_FormClosed);
            form_UserPursuitList.Add(form);
            form.Show();
        }

        private void form_UserPursuit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing a form removes it from the list, so ApplyAppSetting and SetTopMost skip
            // forms that are already closed.
            form_UserPursuitList.Remove((Form_UserPursuit)sender);
        }

        /// <summary>
        /// 開いている発言一覧フォームをすべて閉じる
        /// </summary>
        public void InitialiseUserPursuitFormList()
        {
            // 閉じると FormClosed でリストから外れるので後ろから
            for (int i = form_UserPursuitList.Count - 1; i >= 0; i--)
                form_UserPursuitList[i].Close();
            // Clear empties the list even if a form is still in it after Close.
            form_UserPursuitList.Clear();
        }

        /// <summary>
        /// このグリッドが開いたフォームをすべて閉じる
        /// </summary>
        public void Close()
        {
            InitialiseUserPursuitFormList();
            // A form shown with Show is disposed when it closes, so IsDisposed tells whether the
            // window is still open.
            if (form_CommentUserList != null && !form_CommentUserList.IsDisposed)
                form_CommentUserList.Close();
        }

        /// <summary>
        /// このグリッドが開いたフォームの最前面表示を変える
        /// </summary>
        public void SetTopMost(bool topMost)
        {
            // The same top-most setting is applied to every pursuit form and to the user list
            // window.
            foreach (Form_UserPursuit form in form_UserPursuitList)
                form.SetTopMost(topMost);
            if (form_CommentUserList != null && !form_CommentUserList.IsDisposed)
                form_CommentUserList.TopMost = topMost;
        }

        /// <summary>
        /// コメント書き込みユーザー一覧を開く。ダブルクリックでそのユーザーの発言一覧
        /// </summary>
        public void ShowCommentUserList()
        {
            // Only one user list window is kept. Opening it again closes the previous one.
            if (form_CommentUserList != null && !form_CommentUserList.IsDisposed)
                form_CommentUserList.Close();

            ListView listView = new ListView();
            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.Columns.Add("ユーザーID", 110);
            listView.Columns.Add("ユーザー名", 100);
            listView.Columns.Add("最新のコメント", 220);
            // There is one row for each user in the connection's list, showing their ID, their
            // nickname from the user settings (or empty) and the text of the comment data stored
            // for them.
            foreach (CommnetUser.CommnetUserData user in liveComment.CommnetUseres.CommnetUserDataList)
            {
                string id = user.CommentData.UserId;
                int usIndex = userSetting.IndexOfUserID(ref id, ref liveComment.PlayerStatus.Stream.DefaultCommunity);
                string name = usIndex >= 0 ? userSetting.UserDataList[usIndex].NickName : string.Empty;
                listView.Items.Add(new ListViewItem(new string[] { id, name, user.CommentData.Comment }));
            }
            listView.ItemActivate += new EventHandler(listView_CommentUser_ItemActivate);

            form_CommentUserList = new Form();
            // The title shows how many users are listed.
            form_CommentUserList.Text = "コメント書き込みユーザー一覧 (" + listView.Items.Count + "人)";
            form_CommentUserList.Icon = FindForm().Icon;
            form_CommentUserList.ShowInTaskbar = false;
            form_CommentUserList.Size = new Size(460, 360);
            // The window starts with the main form's top-most setting.
            form_CommentUserList.TopMost = appSetting.Form.MF_TopMost;
            form_CommentUserList.Controls.Add(listView);
            form_CommentUserList.Show();
        }

        private void listView_CommentUser_ItemActivate(object sender, EventArgs e)
        {
            // The first column is the user ID, and MultiSelect is off, so SelectedItems[0] is the
            // activated user.
            OpenUserPursuitForm(((ListView)sender).SelectedItems[0].Text);
        }
        #endregion


        #region 右クリックメニュー
        /// <summary>
        /// 行を右クリックしたら行のメニュー、列見出しなら列の表示メニューを出す
        /// </summary>
        private void DGV_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu. Other clicks reach the grid's normal handling.
            if (e.Button != MouseButtons.Right)
                return;
            DataGridView.HitTestInfo hitTest = DGV.HitTest(e.X, e.Y);
            if (hitTest.Type == DataGridViewHitTestType.Cell)
            {
                // The row is saved because the menu handlers run later and read it through
                // GetMenuComment.
                menuRowIndex = hitTest.RowIndex;
                DGV.ClearSelection();
                DGV.Rows[hitTest.RowIndex].Selected = true;
                int numericId;
                // Name fetching is offered only for IDs that parse as int.
                tsmi_GetUserName.Enabled = int.TryParse(GetMenuComment().UserId, out numericId);
                // Cursor.Position is in screen coordinates, which is what the Show overload takes.
                cms_CommentRow.Show(Cursor.Position);
            }
            else if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
            {
                // Each item's check mark shows whether its column is visible right now.
                foreach (ToolStripMenuItem item in cms_ColumnHeader.Items)
                    item.Checked = DGV.Columns[(int)item.Tag].Visible;
                cms_ColumnHeader.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// メニューを開いた行のコメントデータ
        /// </summary>
        private LiveCommentData GetMenuComment()
        {
            // The menu row index is used as it was saved when the menu opened.
            return (LiveCommentData)DGV.Rows[menuRowIndex].Tag;
        }

        private void tsmi_CopyComment_Click(object sender, EventArgs e)
        {
            // The raw comment is copied, not the display text. Clipboard.SetText throws if the
            // text is null or empty.
            Clipboard.SetText(GetMenuComment().Comment);
        }

        private void tsmi_CopyUserId_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(GetMenuComment().UserId);
        }

        private void tsmi_AddNGUser_Click(object sender, EventArgs e)
        {
            // The host does the actual NG registration. This control only passes the user ID.
            NgUserRegistrationEventHandler handler = NgUserRegistration;
            if (handler != null)
                handler(this, new NgRegistrationEventArgs(GetMenuComment().UserId));
        }

        private void tsmi_AddNGComment_Click(object sender, EventArgs e)
        {
            NgCommentRegistrationEventHandler handler = NgCommentRegistration;
            if (handler != null)
                handler(this, new NgRegistrationEventArgs(GetMenuComment().Comment));
        }

        private void tsmi_UserPursuit_Click(object sender, EventArgs e)
        {
            // An existing pursuit form for the user is brought to the front instead of opening a
            // second one.
            OpenUserPursuitForm(GetMenuComment().UserId);
        }

        /// <summary>
        /// ユーザー設定画面で名前と背景色を編集する。名前も色も空なら登録を消す
        /// </summary>
        private void tsmi_EditUserSetting_Click(object sender, EventArgs e)
        {
            // If the user has no setting, a new UserData is prepared for this ID and the current
            // community. Its number gets a "co" or "ch" prefix, or is empty for other community
            // types.
            string userId = GetMenuComment().UserId;
            int usIndex = userSetting.IndexOfUserID(ref userId, ref liveComment.PlayerStatus.Stream.DefaultCommunity);
            CommunityType communityType = liveComment.LiveInfo.CommunityInfo.Type;
            string communityNum = communityType == CommunityType.Community ? "co" + liveComment.LiveInfo.CommunityInfo.Num :
                                  communityType == CommunityType.Channel ? "ch" + liveComment.LiveInfo.CommunityInfo.Num : string.Empty;
            UserSettingStatus status;
            UserSetting.UserData userData;
            if (usIndex < 0)
            {
                status = UserSettingStatus.Add;
                userData = new UserSetting.UserData();
                userData.UserId = userId;
                userData.CommunityNum = communityNum;
            }
            else
            {
                status = UserSettingStatus.Edit;
                userData = userSetting.UserDataList[usIndex];
            }

            Form_UserSetting form = new Form_UserSetting(status, ref userData, communityType, ref communityNum, ref usRandomBgButtonImage, ref usDefaultBgButtonImage);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the result has been read.
            DialogResult result = form.ShowDialog(this);
            form.Dispose();
            if (result != DialogResult.OK)
                return;
            // A name and colour that are both empty mean delete. For a setting that does not exist
            // yet, there is nothing to store, so the method just returns.
            if (userData.BGColor == Color.Empty && userData.NickName == string.Empty)
            {
                if (status == UserSettingStatus.Add)
                    return;
                // RemoveAt moves later entries down, so usIndex now belongs to another entry. That
                // is why the pursuit forms get -1.
                userSetting.UserDataList.RemoveAt(usIndex);
                status = UserSettingStatus.Delete;
            }
            else if (status == UserSettingStatus.Add)
            {
                // The new entry is appended, so it sits at Count - 1.
                userSetting.AddUserSetting(ref userData);
                usIndex = userSetting.UserDataList.Count - 1;
            }
            // The file is written for adds, edits and deletes alike.
            userSetting.WriteUserSettingFile();

            // After a delete, userData still has an empty name and Color.Empty, so the user's rows
            // go back to showing the ID with no background colour.
            ApplyUserSetting(ref userData, usIndex);
            ApplyUserSettingToPursuitUserForm(ref userData, status == UserSettingStatus.Delete ? -1 : usIndex);
            OnUserSettingChanged(new Form_UserPursuit.UserSettingChangedEventArgs(userData, usIndex, status));
        }

        /// <summary>
        /// 生IDのユーザー名をユーザーページから取得する (別スレッド)
        /// </summary>
        private void tsmi_GetUserName_Click(object sender, EventArgs e)
        {
            // The ID and the cookies are read on the UI thread before the worker thread starts.
            string userId = GetMenuComment().UserId;
            System.Net.CookieContainer cookie = liveComment.NicoCC;
            OnMessageShowing("ユーザー名を取得しています... (" + userId + ")");
            Thread thread = new Thread(delegate()
            {
                NicoExtractUserPage userPage = new NicoExtractUserPage(ref cookie, userId);
                bool result = userPage.GetUserInfo();
                // The result goes back to the UI thread. A failed fetch passes a null name.
                BeginInvoke(new Action<string, string>(GotUserName), userId, result ? userPage.Nickname : null);
            });
            // As a background thread, it does not keep the process alive if a fetch is still
            // running at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// ユーザー名を取得できたら登録して通知する
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="name">名前 (取得できなければ null)</param>
        private void GotUserName(string userId, string name)
        {
            // A null or empty name counts as a failed fetch. Only a status message is shown.
            if (string.IsNullOrEmpty(name))
            {
                OnMessageShowing("ユーザー名を取得できませんでした。 (" + userId + ")");
                return;
            }
            // The false flag means the fetched name replaces any existing name and no random
            // colour is added.
            RegisterUserName(userId, name, false);
            OnMessageShowing("ユーザー名を取得しました。 (" + userId + " : " + name + ")");
            UserNameGotEventHandler handler = UserNameGot;
            if (handler != null)
                handler(this, new UserNameEventArgs(userId, name));
        }
        #endregion


        #region 列の表示と並び
        /// <summary>
        /// 列見出しメニュー: 列の表示を切り替えて DGV1ColumnState に残す
        /// </summary>
        private void tsmi_ColumnDisplay_Click(object sender, EventArgs e)
        {
            // Tag holds the column index set in CreateMenus.
            int columnIndex = (int)((ToolStripMenuItem)sender).Tag;
            DataGridViewColumn column = DGV.Columns[columnIndex];
            column.Visible = !column.Visible;
            // Bit i is set or cleared. For example, hiding column 2 when the state is 11111 in
            // binary gives 11011.
            if (column.Visible)
                appSetting.DGV.DGV1ColumnState |= 1 << columnIndex;
            else
                appSetting.DGV.DGV1ColumnState &= ~(1 << columnIndex);
            CommentDgvColumnDisplayChangedEventHandler handler = CommentDgvColumnDisplayChanged;
            if (handler != null)
                handler(this, new DataGridViewColumnEventArgs(column));
        }

        /// <summary>
        /// 列が動かされたとき、表示位置を DGV1OrderColumns に残す
        /// </summary>
        private void DGV_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The new display position is stored as a byte under the column's own index, which is
            // the same layout the constructor reads.
            appSetting.DGV.DGV1OrderColumns[e.Column.Index] = (byte)e.Column.DisplayIndex;
            CommentDgvColumnDisplayIndexChangedEventHandler handler = CommentDgvColumnDisplayIndexChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// 列幅を設定に残す。コメント列なら行の高さを合わせ直す
        /// </summary>
        private void DGV_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The spacer column, index 5, is not stored.
            switch (e.Column.Index)
            {
                case 0: appSetting.DGV.NumberColumnWidth = e.Column.Width; break;
                case 1: appSetting.DGV.UserIdColumnWidth = e.Column.Width; break;
                case 2: appSetting.DGV.TimeColumnWidth = e.Column.Width; break;
                case 3:
                    appSetting.DGV.CommentColumnWidth = e.Column.Width;
                    // Wrapping depends on the comment column's width, so every row's height is
                    // measured again.
                    for (int i = 0; i < DGV.Rows.Count; i++)
                        ResizeRow(i);
                    break;
                case 4: appSetting.DGV.InfoColumnWidth = e.Column.Width; break;
            }
        }
        #endregion


        #region 描画
        /// <summary>
        /// 文字色: ユーザー列はID/184のリンク色、コメント列は運営、BSP、運営NG、外国、コマンドの色
        /// </summary>
        private void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A row index of -1 means the header, which uses normal formatting.
            if (e.RowIndex < 0)
                return;
            LiveCommentData commentData = (LiveCommentData)DGV.Rows[e.RowIndex].Tag;
            Color foreColor = Color.Empty;
            // The user column uses one link colour for anonymous users and another for users with
            // an ID.
            if (e.ColumnIndex == 1)
                foreColor = Color.FromArgb(commentData.IsAnonymity ? appSetting.DGVColor.AnonUserIDLinkColor : appSetting.DGVColor.UserIDLinkColor);
            else if (e.ColumnIndex == 3)
                foreColor = GetCommentColor(commentData);
            // Color.Empty leaves the cell style alone. The selection colour is set as well, so
            // selected rows keep the custom text colour.
            if (foreColor != Color.Empty)
            {
                e.CellStyle.ForeColor = foreColor;
                e.CellStyle.SelectionForeColor = foreColor;
            }
        }

        /// <summary>
        /// コメントの文字色。既定の色なら Color.Empty
        /// </summary>
        private Color GetCommentColor(LiveCommentData commentData)
        {
            // System comments (Premium 2 to 7) get a fixed colour when they are BSP, and the owner
            // comment colour otherwise.
            if (commentData.Premium > 1 && commentData.Premium < 8)
                return commentData.IsBSP ? Color.FromArgb(0, 0, 102) : Color.FromArgb(appSetting.DGVColor.OwnerCommentColor);
            if (commentData.IsOfficialNGWord)
                return Color.FromArgb(appSetting.DGVColor.NGCommentColor);
            // Comments from Premium 0 or 1 count as foreign when their locale is set and does not
            // contain "jp".
            if (commentData.Premium <= 1 && !string.IsNullOrEmpty(commentData.Locale) && !commentData.Locale.Contains("jp"))
                return Color.FromArgb(appSetting.DGVColor.ForeignCommentColor);
            // 「コマンド文字色を反映する」: mail の色コマンドの色
            if (appSetting.DGVColor.CommentColor && commentData.Mail != null)
            {
                // The mail field is split on spaces. The search starts at index 1, so
                // CommentCommand.Color[0] never matches, and the first match in array order wins.
                string[] commands = commentData.Mail.Split(' ');
                for (int i = 1; i < CommentCommand.Color.Length; i++)
                {
                    if (Array.IndexOf(commands, CommentCommand.Color[i]) >= 0)
                        return CommentCommand.ColorObj[i];
                }
            }
            // Color.Empty tells DGV_CellFormatting to keep the default colour.
            return Color.Empty;
        }

        /// <summary>
        /// 背景、BSPの枠、内容、情報列のアイコン、行間グリッドの順に描く
        /// </summary>
        private void DGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Headers, row headers and the spacer column are left to the grid's own painting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex > 4)
                return;
            LiveCommentData commentData = (LiveCommentData)DGV.Rows[e.RowIndex].Tag;
            // Handled is set to true at the end, so the grid draws nothing itself. The background,
            // including the selection colour, has to be filled here.
            using (SolidBrush backBrush = new SolidBrush(DGV.Rows[e.RowIndex].Selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                e.Graphics.FillRectangle(backBrush, e.CellBounds);

            // BSPコメントは3語目の色の枠と背景
            if (e.ColumnIndex == 3 && commentData.IsBSP)
            {
                // The third word of "/press show colour text" is the colour. An unknown or missing
                // colour falls back to index 0. For example, "/press show xyz hi" gives IndexOf
                // -1, which becomes 0.
                string[] words = commentData.Comment.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int bspIndex = words.Length > 2 ? Math.Max(0, Array.IndexOf(CommentCommand.BSPColor, words[2])) : 0;
                // The frame is 2 px smaller than the cell, so it stays inside the cell.
                Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
                using (SolidBrush brush = new SolidBrush(CommentCommand.BSPBackColor[bspIndex]))
                    e.Graphics.FillRectangle(brush, rect);
                using (Pen pen = new Pen(CommentCommand.ColorObj[bspIndex]))
                    e.Graphics.DrawRectangle(pen, rect);
            }

            // PaintContent draws only the text with the formatted style, on top of the background
            // painted above.
            e.PaintContent(e.ClipBounds);
            // Icons are drawn after the content, over the empty info cell.
            if (e.ColumnIndex == 4)
                DrawInfoIcons(e.Graphics, e.CellBounds, commentData);

            // The line along the bottom of each cell stops 2 px short of the right edge.
            using (Pen linePen = new Pen(Color.FromArgb(appSetting.DGVColor.InterlinearGridColor)))
                e.Graphics.DrawLine(linePen, e.CellBounds.X, e.CellBounds.Bottom - 1, e.CellBounds.Right - 2, e.CellBounds.Bottom - 1);
            // Without this, the grid would paint the cell again with its default look.
            e.Handled = true;
        }

        /// <summary>
        /// 情報列のアイコン (userInfoImage の15x15のタイル)。1つ目は会員種別、2つ目は携帯・企業・国旗、3つ目はBSP・運営NG
        /// </summary>
        private void DrawInfoIcons(Graphics graphics, Rectangle bounds, LiveCommentData commentData)
        {
            // Icons go in three 15 px slots at x offsets 2, 17 and 32. The first slot uses tile
            // (0,0) for Premium 1, 9, 25 or BSP with Premium 7, tile (15,0) for Premium 3, and
            // tile (30,0) for Premium 2, 4, 5 or non-BSP 6 and 7. Other values get no first icon.
            int premium = commentData.Premium;
            if (premium == 1 || (premium == 7 && commentData.IsBSP) || premium == 9 || premium == 25)
                DrawTile(graphics, bounds, 2, 0, 0);
            else if (premium == 3)
                DrawTile(graphics, bounds, 2, 15, 0);
            else if (premium == 2 || premium == 4 || premium == 5 || ((premium == 6 || premium == 7) && !commentData.IsBSP))
                DrawTile(graphics, bounds, 2, 30, 0);

            // A mail field containing "docomo" or "softbank" gives tile (60,0) in the second slot.
            // Otherwise Premium 8, 9, 24 or 25 may give one of the two tiles in column 75.
            if (commentData.Mail != null && (commentData.Mail.Contains("docomo") || commentData.Mail.Contains("softbank")))
            {
                DrawTile(graphics, bounds, 17, 60, 0);
            }
            else if (premium == 8 || premium == 9 || premium == 24 || premium == 25)
            {
                // 企業生放送では企生IDだけ、一般の放送では企業IDのアイコン
                if (liveComment.PlayerStatus.Stream.IsProductStream != "1")
                    DrawTile(graphics, bounds, 17, 75, 0);
                else if (premium == 8 || premium == 9)
                    DrawTile(graphics, bounds, 17, 75, 15);
            }
            // A foreign locale draws its flag in the second slot as well, over any icon already
            // there. Point.Empty means no flag is known.
            if (!string.IsNullOrEmpty(commentData.Locale) && !commentData.Locale.Contains("jp"))
            {
                Point flagPosition = CountryInfo.GetCountryFlagPosition(ref commentData.Locale);
                if (flagPosition != Point.Empty)
                    DrawTile(graphics, bounds, 17, flagPosition.X, flagPosition.Y);
            }

            // BSP and official NG word icons both use the third slot. When both apply, the NG icon
            // is drawn last and covers the BSP one.
            if (commentData.IsBSP)
                DrawTile(graphics, bounds, 32, 45, 0);
            if (commentData.IsOfficialNGWord)
                DrawTile(graphics, bounds, 32, 0, 15);
        }

        private void DrawTile(Graphics graphics, Rectangle bounds, int offset, int x, int y)
        {
            // A 15x15 tile at (x, y) in userInfoImage is copied to the cell, offset pixels from
            // its left edge and 2 px from its top.
            graphics.DrawImage(userInfoImage, bounds.X + offset, bounds.Y + 2, new Rectangle(x, y, 15, 15), GraphicsUnit.Pixel);
        }
        #endregion
    }
}
