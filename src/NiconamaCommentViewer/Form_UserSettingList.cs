/*
 * Lists the entries of the caller's UserSetting in a read-only grid and lets the user re-sort
 * them, edit one entry in a Form_UserSetting dialog, or delete the selected entries.
 * ShowUserSettingList always rebuilds the grid from UserDataList, so row i is list item i. Sorting
 * reorders the list itself, and editing and deleting use row indexes directly as list indexes. The
 * sort column and direction are kept in the shared UserSetting object, so the next opening of the
 * form shows the same order and header glyph.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NicoLibrary;
using NicoScraper = NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// ユーザー設定一覧フォーム
    /// 登録されたユーザー設定を一覧し、編集・削除するとすぐにファイルへ書き込む
    /// </summary>
    public partial class Form_UserSettingList : Form
    {
        #region フィールド
        /// <summary>
        /// ユーザー設定(呼び出し元と同じオブジェクト)
        /// </summary>
        private UserSetting userSetting = null;
        /// <summary>
        /// ユーザー設定画面のボタンに表示する画像(ランダム)
        /// </summary>
        private Image usRandomBgButtonImage = null;
        /// <summary>
        /// ユーザー設定画面のボタンに表示する画像(デフォルト)
        /// </summary>
        private Image usDefaultBgButtonImage = null;

        /// <summary>
        /// Container created in InitializeComponent. The context menu is registered in it, so
        /// Dispose releases the menu even though it is not in Controls.
        /// </summary>
        private IContainer components = null;
        private DataGridView dgv_UserSetting;
        private DataGridViewTextBoxColumn Column_NickName;
        private DataGridViewTextBoxColumn Column_BGColor;
        private DataGridViewTextBoxColumn Column_UserId;
        private DataGridViewTextBoxColumn Column_CommunityNum;
        private DataGridViewTextBoxColumn Column_RegisterTime;
        private Button button_Close;
        private ContextMenuStrip cms_UserSettingDgvCell;
        private ToolStripMenuItem tsmi_EditUserData;
        private ToolStripMenuItem tsmi_DeleteUserData;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowIcon">フォームアイコン</param>
        /// <param name="topMost">最前面に表示するかどうか</param>
        /// <param name="cookieList">ニコ生クッキー</param>
        /// <param name="usBuff">ユーザー設定</param>
        /// <param name="usRandomBgButtonImageBuff">ユーザー設定画面のボタンに表示する画像(ランダム)</param>
        /// <param name="usDefaultBgButtonImageBuff">ユーザー設定画面のボタンに表示する画像(デフォルト)</param>
        public Form_UserSettingList(ref Icon windowIcon, bool topMost, ref List<Cookie> cookieList, ref UserSetting usBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff)
        {
            InitializeComponent();

            Icon = windowIcon;
            TopMost = topMost;
            userSetting = usBuff;
            usRandomBgButtonImage = usRandomBgButtonImageBuff;
            usDefaultBgButtonImage = usDefaultBgButtonImageBuff;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windowsフォーム デザイナで生成されたコード
        /// <summary>
        /// All five columns use programmatic sort mode, so clicking a header does not reorder the
        /// grid itself; ColumnHeaderMouseClick sorts the underlying list instead. The close button
        /// is also the CancelButton, so Esc runs its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dgv_UserSetting = new DataGridView();
            this.Column_NickName = new DataGridViewTextBoxColumn();
            this.Column_BGColor = new DataGridViewTextBoxColumn();
            this.Column_UserId = new DataGridViewTextBoxColumn();
            this.Column_CommunityNum = new DataGridViewTextBoxColumn();
            this.Column_RegisterTime = new DataGridViewTextBoxColumn();
            this.button_Close = new Button();
            this.cms_UserSettingDgvCell = new ContextMenuStrip(this.components);
            this.tsmi_EditUserData = new ToolStripMenuItem();
            this.tsmi_DeleteUserData = new ToolStripMenuItem();
            ((ISupportInitialize)(this.dgv_UserSetting)).BeginInit();
            this.cms_UserSettingDgvCell.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_UserSetting
            // 
            this.dgv_UserSetting.AllowUserToAddRows = false;
            this.dgv_UserSetting.AllowUserToDeleteRows = false;
            this.dgv_UserSetting.AllowUserToResizeRows = false;
            this.dgv_UserSetting.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dgv_UserSetting.BackgroundColor = Color.GhostWhite;
            this.dgv_UserSetting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_UserSetting.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_NickName,
            this.Column_BGColor,
            this.Column_UserId,
            this.Column_CommunityNum,
            this.Column_RegisterTime});
            this.dgv_UserSetting.Location = new Point(3, 3);
            this.dgv_UserSetting.Name = "dgv_UserSetting";
            this.dgv_UserSetting.ReadOnly = true;
            this.dgv_UserSetting.RowHeadersVisible = false;
            this.dgv_UserSetting.RowTemplate.Height = 21;
            this.dgv_UserSetting.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_UserSetting.Size = new Size(498, 318);
            this.dgv_UserSetting.TabIndex = 0;
            this.dgv_UserSetting.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_UserSetting_CellMouseClick);
            this.dgv_UserSetting.CellDoubleClick += new DataGridViewCellEventHandler(this.dgv_UserSetting_CellDoubleClick);
            this.dgv_UserSetting.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_UserSetting_ColumnHeaderMouseClick);
            // 
            // Column_NickName
            // 
            this.Column_NickName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_NickName.HeaderText = "ニックネーム";
            this.Column_NickName.MinimumWidth = 60;
            this.Column_NickName.Name = "Column_NickName";
            this.Column_NickName.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // Column_BGColor
            // 
            this.Column_BGColor.HeaderText = "背景色";
            this.Column_BGColor.Name = "Column_BGColor";
            this.Column_BGColor.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.Column_BGColor.Width = 56;
            // 
            // Column_UserId
            // 
            this.Column_UserId.HeaderText = "ユーザーID";
            this.Column_UserId.Name = "Column_UserId";
            this.Column_UserId.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.Column_UserId.Width = 90;
            // 
            // Column_CommunityNum
            // 
            this.Column_CommunityNum.HeaderText = "コミュニティ";
            this.Column_CommunityNum.Name = "Column_CommunityNum";
            this.Column_CommunityNum.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.Column_CommunityNum.Width = 80;
            // 
            // Column_RegisterTime
            // 
            this.Column_RegisterTime.HeaderText = "登録日時";
            this.Column_RegisterTime.Name = "Column_RegisterTime";
            this.Column_RegisterTime.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.Column_RegisterTime.Width = 140;
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Close.Location = new Point(426, 327);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new Size(75, 23);
            this.button_Close.TabIndex = 1;
            this.button_Close.Text = "閉じる";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new EventHandler(this.button_Close_Click);
            // 
            // cms_UserSettingDgvCell
            // 
            this.cms_UserSettingDgvCell.Items.AddRange(new ToolStripItem[] {
            this.tsmi_EditUserData,
            this.tsmi_DeleteUserData});
            this.cms_UserSettingDgvCell.Name = "cms_UserSettingDgvCell";
            this.cms_UserSettingDgvCell.ShowImageMargin = false;
            this.cms_UserSettingDgvCell.Size = new Size(76, 48);
            // 
            // tsmi_EditUserData
            // 
            this.tsmi_EditUserData.Name = "tsmi_EditUserData";
            this.tsmi_EditUserData.Size = new Size(75, 22);
            this.tsmi_EditUserData.Text = "編集...";
            this.tsmi_EditUserData.Click += new EventHandler(this.tsmi_EditUserData_Click);
            // 
            // tsmi_DeleteUserData
            // 
            this.tsmi_DeleteUserData.Name = "tsmi_DeleteUserData";
            this.tsmi_DeleteUserData.Size = new Size(75, 22);
            this.tsmi_DeleteUserData.Text = "削除";
            this.tsmi_DeleteUserData.Click += new EventHandler(this.tsmi_DeleteUserData_Click);
            // 
            // Form_UserSettingList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.ClientSize = new Size(504, 356);
            this.Controls.Add(this.dgv_UserSetting);
            this.Controls.Add(this.button_Close);
            this.MinimumSize = new Size(300, 200);
            this.Name = "Form_UserSettingList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ユーザー設定一覧";
            this.Load += new EventHandler(this.Form_UserSettingList_Load);
            ((ISupportInitialize)(this.dgv_UserSetting)).EndInit();
            this.cms_UserSettingDgvCell.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region 最前面表示
        /// <summary>
        /// 最前面に表示するかどうかを変える
        /// </summary>
        /// <param name="topMost">最前面に表示するかどうか</param>
        public void SetTopMost(bool topMost)
        {
            TopMost = topMost;
        }
        #endregion

        #region 一覧の表示
        /// <summary>
        /// フォームロード時に一覧を表示
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form_UserSettingList_Load(object sender, EventArgs e)
        {
            ShowUserSettingList();
        }

        /// <summary>
        /// ユーザー設定を一覧に表示する。行の順番はUserDataListの順番と同じ
        /// </summary>
        private void ShowUserSettingList()
        {
            // Rebuilding from scratch keeps row order equal to list order after every sort, edit
            // or delete. The edit and delete handlers depend on that match.
            dgv_UserSetting.Rows.Clear();
            foreach (UserSetting.UserData ud in userSetting.UserDataList)
            {
                // The colour cell is added empty and filled below. An empty or null RegisterTime
                // gives an empty cell instead of being converted.
                int row = dgv_UserSetting.Rows.Add(ud.NickName, string.Empty, ud.UserId, ud.CommunityNum,
                    string.IsNullOrEmpty(ud.RegisterTime) ? string.Empty : NicoTime.ToDateTimeString(ud.RegisterTime, "yyyy/MM/dd HH:mm:ss"));

                // 背景色の列は色見本。色がなければ「なし」
                if (ud.BGColor == Color.Empty)
                {
                    dgv_UserSetting.Rows[row].Cells[1].Value = "なし";
                }
                else
                {
                    // SelectionBackColor is set as well so the colour sample stays visible while
                    // the row is selected; with only BackColor, the selection highlight would hide
                    // it.
                    dgv_UserSetting.Rows[row].Cells[1].Style.BackColor = ud.BGColor;
                    dgv_UserSetting.Rows[row].Cells[1].Style.SelectionBackColor = ud.BGColor;
                }
            }

            // UserSetting_StringComparerの並び替え対象は列番号と同じ
            foreach (DataGridViewColumn column in dgv_UserSetting.Columns)
                column.HeaderCell.SortGlyphDirection = (column.Index == userSetting.CurrentOrderColumn) ? userSetting.CurrentOrder : SortOrder.None;
            // After the header glyph loop, no row stays selected; EditUserData selects the edited
            // row again afterwards.
            dgv_UserSetting.ClearSelection();
        }

        /// <summary>
        /// 列ヘッダクリックで並び替え。同じ列をもう一度クリックすると逆順
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_UserSetting_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Example: the list is sorted ascending by column 2. Clicking column 2 gives
            // Descending, clicking it again gives Ascending, and clicking any other column starts
            // at Ascending.
            SortOrder order = (userSetting.CurrentOrderColumn == e.ColumnIndex && userSetting.CurrentOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;

            // Sorts the list in place, then stores the order and column before the rebuild,
            // because ShowUserSettingList draws the glyph from CurrentOrderColumn and
            // CurrentOrder.
            userSetting.UserDataList.Sort(new UserSetting_StringComparer(order, e.ColumnIndex));
            userSetting.CurrentOrder = order;
            userSetting.CurrentOrderColumn = e.ColumnIndex;
            ShowUserSettingList();
        }
        #endregion

        #region 編集・削除
        /// <summary>
        /// 右クリックで行を選択してメニューを出す
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_UserSetting_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 選択行が複数のときは選択を変えずに右クリックメニューを出す
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // With zero or one row selected, the clicked row becomes the only selection. With
                // several selected, the menu acts on that selection even if the clicked row is
                // outside it.
                if (dgv_UserSetting.SelectedRows.Count <= 1)
                {
                    dgv_UserSetting.ClearSelection();
                    dgv_UserSetting.Rows[e.RowIndex].Selected = true;
                }

                // Show(x, y) takes screen coordinates, so the cursor's screen position puts the
                // menu at the pointer.
                var pos = Cursor.Position;
                this.cms_UserSettingDgvCell.Show(pos.X, pos.Y);
            }
        }

        /// <summary>
        /// 行のダブルクリックでその行を編集
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_UserSetting_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row, whose clicks sort instead of edit.
            if (e.RowIndex >= 0)
                EditUserData(e.RowIndex);
        }

        /// <summary>
        /// 右クリックメニューの編集で選択行を編集
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_EditUserData_Click(object sender, EventArgs e)
        {
            // With several rows selected, only SelectedRows[0] is edited.
            if (dgv_UserSetting.SelectedRows.Count > 0)
                EditUserData(dgv_UserSetting.SelectedRows[0].Index);
        }

        /// <summary>
        /// ユーザー設定画面で編集し、OKならファイルに書き込む
        /// </summary>
        /// <param name="index">編集するユーザー設定の番号</param>
        private void EditUserData(int index)
        {
            UserSetting.UserData userData = userSetting.UserDataList[index];
            // CommunityNum must not be null here, because StartsWith is called on it. Example:
            // "co123" gives Community, "ch45" gives Channel, and an empty string keeps
            // NotCommunity.
            string communityNum = userData.CommunityNum;
            NicoScraper.CommunityType type = NicoScraper.CommunityType.NotCommunity;  //コミュニティに関連付けていない設定はそのまま

            // 関連付けられたコミュニティ番号から種別を決める
            if (communityNum.StartsWith("co"))
                type = NicoScraper.CommunityType.Community;
            else if (communityNum.StartsWith("ch"))
                type = NicoScraper.CommunityType.Channel;

            Form_UserSetting form_UserSetting = new Form_UserSetting(UserSettingStatus.Edit, ref userData, type, ref communityNum, ref usRandomBgButtonImage, ref usDefaultBgButtonImage);
            DialogResult result = form_UserSetting.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read.
            form_UserSetting.Dispose();
            if (result == DialogResult.OK)
            {
                userSetting.EditUserSetting(userData.BGColor, ref userData.NickName, ref userData.UserId, index);  //ファイルに書き込む
                ShowUserSettingList();
                // The index still points at the edited entry because the rebuild keeps list order.
                // This restores the selection that ShowUserSettingList cleared.
                dgv_UserSetting.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// 右クリックメニューの削除で選択行のユーザー設定を削除し、ファイルに書き込む
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_DeleteUserData_Click(object sender, EventArgs e)
        {
            List<int> indexList = new List<int>();
            foreach (DataGridViewRow row in dgv_UserSetting.SelectedRows)
                indexList.Add(row.Index);

            // 番号がずれないように後ろから削除
            indexList.Sort();
            // Example: rows 3 and 1 of [A, B, C, D] are selected. Sorting gives [1, 3], and
            // removing 3 then 1 leaves [A, C]. Removing 1 first would shift D to index 2, and
            // RemoveAt(3) would then throw.
            for (int i = indexList.Count - 1; i >= 0; i--)
                userSetting.UserDataList.RemoveAt(indexList[i]);

            // The file is written once after all removals. With no row selected, nothing is
            // removed, but the file is still written and the grid rebuilt.
            userSetting.WriteUserSettingFile();
            ShowUserSettingList();
        }
        #endregion

        /// <summary>
        /// 閉じるボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
