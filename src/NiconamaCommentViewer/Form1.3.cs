using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MISAZO.Utility;
using Microsoft.VisualBasic;
using NicoLibrary;
using NicoLibrary.NicoLive;
using NicoLibrary.NicoLiveAPI;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoScraper;
using NicoLibrary.Scraping;
using NicoLibrary.WhoseDll;


namespace NiconamaCommentViewer
{
	/// <summary>
    /// メインフォーム
    /// </summary>
    public partial class Form1 : Form, Plugin.IPluginHost //メインフォーム
    {
        #region デリゲート
        /// <summary>
        /// Handlers that are called back from worker threads and marshalled onto the UI thread
        /// through Invoke use these delegate types.
        /// </summary>
        private delegate void AddCommentDGVDelegate(List<LiveCommentData> commentDataList);
        private delegate void DragDropConnectingDelegate(string url);
        private delegate void DragDropFileOpenDelegate(string[] fileNameArray);
        private delegate void GetCommunityIconDelegate(Bitmap bitmap);
        private delegate void GetCommunityInfoDelegate(bool result, bool hasLevel);
        private delegate void GetHeartBeatDelegate(bool result, int oneSecCountBuff);
        private delegate void GetLiveInfoDelegate(bool result);
        private delegate void GetUserNameDelegate(string userId, NicoExtractUserPage user, int countLimit);
        private delegate void InsertCommentDGVDelegate(List<LiveCommentData> commentDataList);
        #endregion


        #region 部屋チェックボタン押下時処理
        /// <summary>
        /// 部屋チェックボタン押下時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_Room_Click(object sender, EventArgs e)
        {
            // The room button stays disabled while its room form is open, so each room can have at
            // most one form in form_OtherRoomsList at a time.
            Button button = null;  //部屋ボタン
            Form_OtherRoom frmOtherRoom = null;  //他部屋フォーム

            // Rooms can only be opened during a connection, because the room form is built from
            // the current liveComment.
            if (liveComment == null)  //視聴中でない場合
                return;

            button = (Button)sender;  //押下された部屋ボタンオブジェクト取得
            RoomLabels roomLabel;  //部屋ラベル
            // The room comes from the control name and not from the button text, so renaming a
            // button in the designer silently turns this click into a no-op.
            if (button.Name == "button_RoomArena")
                roomLabel = RoomLabels.Arena;
            else if (button.Name == "button_RoomStandingA")
                roomLabel = RoomLabels.StandingA;
            else if (button.Name == "button_RoomStandingB")
                roomLabel = RoomLabels.StandingB;
            else if (button.Name == "button_RoomStandingC")
                roomLabel = RoomLabels.StandingC;
            else
                return;
            // The button is disabled before the form is shown, and only Form_OtherRoom_Closed
            // turns it back on. This prevents a second window for the same room.
            button.Enabled = false;  //部屋ボタンを無効
            Icon icon = Icon;  //フォームアイコン
            // The room form shares this form's settings, NG data, substitution lists and images,
            // so edits made there are visible here without any copying back.
            frmOtherRoom = new Form_OtherRoom(ref icon, ref appSetting, ref userSetting, ref liveComment, ref commonNGData, ref displayCommentSubstitution, ref userInfoImage, ref usRandomBgButtonImage, ref usDefaultBgButtonImage, roomLabel, ref namaAlertClient);  //部屋フォームオブジェクト生成
            frmOtherRoom.MessageShowing += new Form_OtherRoom.MessageShowingEventHandler(commentDGV_MessageShowingEvent);  //メッセージ表示要求時処理を関連付け
            // The room grid's events go to the same handlers as the main grid, so column layout,
            // NG registrations and user settings stay shared across every room.
            frmOtherRoom.CommentDGV.CommentDgvColumnDisplayIndexChanged += new Control_CommentDGV.CommentDgvColumnDisplayIndexChangedEventHandler(commentDGV_CommentDgvColumnDisplayIndexChangedEvent);  //コメントDGVの列の表示位置変更時処理を関連付け
            frmOtherRoom.CommentDGV.CommentDgvColumnDisplayChanged += new Control_CommentDGV.CommentDgvColumnDisplayChangedEventHandler(commentDGV_CommentDgvColumnDisplayChangedEvent);  //コメントDGVの列の表示変更時処理を関連付け
            frmOtherRoom.CommentDGV.NgCommentRegistration += new Control_CommentDGV.NgCommentRegistrationEventHandler(commentDGV_NgCommentRegistrationEvent);  //NGコメント登録時処理を関連付け
            frmOtherRoom.CommentDGV.NgUserRegistration += new Control_CommentDGV.NgUserRegistrationEventHandler(commentDGV_NgUserRegistrationEvent);  //NGユーザー登録時処理を関連付け
            frmOtherRoom.CommentDGV.UserSettingChanged += new Control_CommentDGV.UserSettingChangedEventHandler(commentDGV_UserSettingChangedEvent);  //ユーザー設定項目変更時処理を関連付け
            frmOtherRoom.CommentDGV.UserSettingListUpdating += new Control_CommentDGV.UserSettingListUpdatingEventHandler(commentDGV_UserSettingListUpdatingEvent);  //ユーザー設定一覧更新処理を関連付け
            frmOtherRoom.CommentDGV.UserNameGot += new Control_CommentDGV.UserNameGotEventHandler(commentDGV_UserNameGotEvent);  //ユーザー名取得完了処理を関連付け
			frmOtherRoom.CommentDGV.UserNameConvListAdding += new Control_CommentDGV.UserNameConvListAddingEventHandler(commentDGV_UserNameConvListAddingEvent);  //ユーザー名変換辞書登録
            // Without this handler the closed form would stay in the list, and its room button
            // would never be enabled again.
            frmOtherRoom.Closed += new EventHandler(Form_OtherRoom_Closed);  //フォームが閉じられた時
            form_OtherRoomsList.Add(frmOtherRoom);  //リストに追加
            frmOtherRoom.Show();  //フォーム表示
        }
        #endregion


        #region 他部屋フォームが閉じられた時
        /// <summary>
        /// 他部屋フォームが閉じられた時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form_OtherRoom_Closed(object sender, EventArgs e)
        {
            Form_OtherRoom form_OtherRoom = null;  //部屋フォーム
            form_OtherRoom = (Form_OtherRoom)sender;  //部屋フォームオブジェクト取得

            // Removing inside a forward loop skips the element that slides into index i. This is
            // harmless only because each room label appears in the list at most once.
            for (int i = 0; i < form_OtherRoomsList.Count; i++)  //配列数分ループ
            {
                if (form_OtherRoom.roomLabel.Equals(form_OtherRoomsList[i].roomLabel))  //部屋ラベルが一致した場合
                    form_OtherRoomsList.RemoveAt(i);  //リストから削除
            }

            // The label is mapped back to its button by hand, so a new RoomLabels value needs a
            // branch here and another in button_Room_Click.
            if (form_OtherRoom.roomLabel == RoomLabels.Arena)  //アリーナの場合
                button_RoomArena.Enabled = true;  //部屋ボタンを有効
            else if (form_OtherRoom.roomLabel == RoomLabels.StandingA)  //立見A列の場合
                button_RoomStandingA.Enabled = true;  //部屋ボタンを有効
            else if (form_OtherRoom.roomLabel == RoomLabels.StandingB)  //立見B列の場合
                button_RoomStandingB.Enabled = true;  //部屋ボタンを有効
            else if (form_OtherRoom.roomLabel == RoomLabels.StandingC)  //立見C列の場合
                button_RoomStandingC.Enabled = true;  //部屋ボタンを有効
        }
        #endregion


        #region コメントログ開くクリック処理
        /// <summary>
        /// コメントログ開くクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_OpenCommentLog_Click(object sender, EventArgs e)  //コメントログ開くクリック時
        {
            //ファイル選択フォームの初期設定
            if (CheckPath.IsDirPath(AppSettingDir.CommentLogDirPath, false))
                openFileDialog_CommentLog.InitialDirectory = AppSettingDir.CommentLogDirPath;
            else
                openFileDialog_CommentLog.InitialDirectory = string.Empty;
            // The name is cleared so that the dialog does not preselect the previous file.
            openFileDialog_CommentLog.FileName = string.Empty;

            if (openFileDialog_CommentLog.ShowDialog() == DialogResult.OK)  //コメントログファイル選択フォームで開くが押された場合
            {
                string path = openFileDialog_CommentLog.FileName;
                OpenCommentLogFile(ref path);
            }
        }
        #endregion


        #region コメント置換リスト開く処理
        /// <summary>
        /// コメント置換リスト開く処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_OpenCommentSubstList_Click(object sender, EventArgs e)  //コメント置換リスト開くクリック時
        {
            // Once a form has been closed, it is no longer visible but the field still points to
            // it. It is discarded here so that a fresh form gets built.
            if (form_CommentSubstitutionList != null && !form_CommentSubstitutionList.Visible)  //コメント置換リストフォームが表示されていない場合
            {
                form_CommentSubstitutionList.Close();  //コメント置換リストフォームを閉じる
                form_CommentSubstitutionList = null;  //コメント置換フォームを空に
            }
            if (form_CommentSubstitutionList == null)  //コメント置換リストフォームがない場合
            {
                Icon icon = Icon;  //フォームアイコン
                form_CommentSubstitutionList = new Form_CommentSubstitutionList(ref icon, TopMost, ref displayCommentSubstitution, ref writingCommentSubstitution);  //コメント置換リストフォームオブジェクト生成
                form_CommentSubstitutionList.Closed += new EventHandler(Form_CommentSubstitutionList_Closed);  //コメント置換リストフォームが閉じられた時
                form_CommentSubstitutionList.Show();  //フォーム表示
            }
        }


        /// <summary>
        /// コメント置換リストフォームが閉じられた時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form_CommentSubstitutionList_Closed(object sender, EventArgs e)
        {
            // The field is reassigned to the closing form and is not nulled, so the next menu
            // click sees a non-visible form and recreates it.
            form_CommentSubstitutionList = (Form_CommentSubstitutionList)sender;  //コメント置換フォームオブジェクト取得
            // The substitution lists are written to disk only on OK. On any other close, the
            // in-memory edits stay and are not persisted here.
            if (form_CommentSubstitutionList.DialogResult == DialogResult.OK)  //OKで閉じた場合
            {
                displayCommentSubstitution.WriteFile();  //コメント置換リスト ファイル書き込み
                writingCommentSubstitution.WriteFile();  //コメント置換リスト(書き込み) ファイル書き込み
            }
        }
        #endregion


        #region ユーザー設定リスト開く処理
        /// <summary>
        /// ユーザー設定リスト開く処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_OpenUserSettingList_Click(object sender, EventArgs e)  //ユーザー設定リスト表示クリック時
        {
            // A closed settings form lingers as a non-visible reference, so it is dropped before a
            // new one is built.
            if (form_UserSettingList != null && !form_UserSettingList.Visible)  //ユーザー設定フォームが表示されていない場合
            {
                form_UserSettingList.Close();  //ユーザー設定フォーム閉じる処理
                form_UserSettingList = null;  //ユーザー設定フォームを空に
            }
            if (form_UserSettingList == null)  //ユーザー設定フォームがない場合
            {
                // The cookie list is fetched lazily, the first time the settings list needs it,
                // and is reused after that.
                if (nicoCookieList == null || nicoCookieList.Count == 0)  //ニコ生クッキー取得
                    GetNicoCookie();
                Icon icon = Icon;  //フォームアイコン
                form_UserSettingList = new Form_UserSettingList(ref icon, TopMost, ref nicoCookieList, ref userSetting, ref usRandomBgButtonImage, ref usDefaultBgButtonImage);  //ユーザー設定フォームオブジェクト生成
                form_UserSettingList.Closed += new EventHandler(Form_UserSettingList_Closed);  //ユーザー設定フォームが閉じられた時
                form_UserSettingList.Show();  //フォーム表示
            }
        }
        #endregion


        #region 設定ファイル保存フォルダを開くクリック処理
        /// <summary>
        /// 設定とログ保存フォルダクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_OpenSettingDir_Click(object sender, EventArgs e)  //設定ファイル保存フォルダを開くクリック時
        {
            string settingDirPath = null;  //設定ファイル保存フォルダパス

            settingDirPath = AppSettingDir.SettingDirPath;  //設定ファイル保存フォルダパス取得

            if (CheckPath.IsDirPath(settingDirPath, false))  //保存フォルダパスが存在する場合
            {
                // Passing a folder path to Process.Start opens it in the shell's default file
                // manager.
                Process.Start(settingDirPath);  //ファイル操作アプリを使用して、保存フォルダを開く
            }
            else  //保存フォルダパスが存在しない場合
            {
                MessageBox.Show("データ保存フォルダがまだ作成されていないので開くことができません。", "フォルダオープンエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);  //エラーメッセージ表示
            }
        }
        #endregion


        #region 終了クリック処理
        /// <summary>
        /// 終了クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_Close_Click(object sender, EventArgs e)  //閉じるクリック時
        {
            Close();  //フォームの終了要求処理
        }
        #endregion


        #region 常に手前クリック処理
        /// <summary>
        /// 常に手前クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_TopMost_Click(object sender, EventArgs e)  //常に手前クリック時
        {
            // Every open window follows the same topmost state. Otherwise a topmost main window
            // would hide its own room and list forms.
            TopMost = tsmi_TopMost.Checked;  //フォームを最前面に表示する値変更
            appSetting.Form.MF_TopMost = tsmi_TopMost.Checked;  //メインフォーム最前面表示チェックボックス状態設定
            commentContainer.CommentDGV.SetTopMost(tsmi_TopMost.Checked);  //コメントDGVのトップレベル最前面表示値変更

            // Each room form is told separately, because rooms are independent top-level windows.
            for (int i = form_OtherRoomsList.Count - 1; i >= 0; i--)  //配列数分ループ
                form_OtherRoomsList[i].SetTopMost(tsmi_TopMost.Checked);
            if (form_UserSettingList != null && form_UserSettingList.Visible)  //ユーザー設定フォームが表示されている場合
                form_UserSettingList.SetTopMost(tsmi_TopMost.Checked);  //ユーザー設定フォームの最前面表示値変更
            if (form_CommentSubstitutionList != null && form_CommentSubstitutionList.Visible)  //コメント置換リストフォームが表示されている場合
                form_CommentSubstitutionList.SetTopMost(tsmi_TopMost.Checked);  //コメント置換リストフォームの最前面表示値変更
        }
        #endregion


        #region コメント表示制限クリック処理
        /// <summary>
        /// コメント表示制限クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_ChangeCommentVisibility_Click(object sender, EventArgs e)  //コメント表示制限クリック時
        {
            ToolStripMenuItem toolStripMenuItem = null;  //コメント表示制限メニュー項目
            toolStripMenuItem = (ToolStripMenuItem)sender;  //コメント表示制限メニュー項目オブジェクト取得
            CommentVisibility status;  //コメント表示制限状態
            // The two hide options are mutually exclusive. Checking one unchecks the other.
            // Unchecking either one, or any other sender, falls through to None.
            if (toolStripMenuItem.Name.Equals("tsmi_HideAnonymityComment") && toolStripMenuItem.Checked)  //匿名コメントを非表示メニュー項目の場合
            {
                status = CommentVisibility.Anonymity;  //コメント表示制限状態を匿名コメント非表示にする
                tsmi_HideIdComment.Checked = false;  //ID付きコメントを非表示メニュー項目を無効                
            }
            else if (toolStripMenuItem.Name.Equals("tsmi_HideIdComment") && toolStripMenuItem.Checked)  //ID付きコメントを非表示メニュー項目の場合
            {
                status = CommentVisibility.ID;  //コメント表示制限状態をID付きコメント非表示にする
                tsmi_HideAnonymityComment.Checked = false;  //匿名コメントを非表示メニュー項目を無効
            }
            else
            {
                status = CommentVisibility.None;  //コメント表示制限状態を制限なしにする
            }
            // The saved flags are read back from the menu items after the exclusion above, so at
            // most one of them is true.
            appSetting.DGV.HideAnonymityComment = tsmi_HideAnonymityComment.Checked;  //DGV匿名コメント隠すチェックボックス状態設定
            appSetting.DGV.HideIdComment = tsmi_HideIdComment.Checked;  //DGVコメント隠すチェックボックス状態設定
            // Re-filtering touches every row in every room and can take a while, so a wait cursor
            // is shown. The finally block restores the cursor even if a grid throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                commentContainer.CommentDGV.ChangeCommentVisibility(status);  //コメント表示切り替え要求処理
                for (int i = 0; i < form_OtherRoomsList.Count; i++)
                    form_OtherRoomsList[i].CommentDGV.ChangeCommentVisibility(status);  //コメント表示切り替え要求処理
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion


        #region NG共有クリック処理
        /// <summary>
        /// NG共有クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_NGShare_Click(object sender, EventArgs e)  //NG共有クリック時
        {
            // An unknown menu name leaves the level at None. The same-level check below then
            // either exits or switches to None.
            NGShareLevels nGShareLevel=default(NGShareLevels);  //NG共有レベル
            ToolStripMenuItem toolStripMenuItem = null;  //NG共有メニュー項目

            toolStripMenuItem = (ToolStripMenuItem)sender;  //NG共有メニュー項目オブジェクト取得

            if (toolStripMenuItem.Name.Equals("tsmi_NGShare_None"))
                nGShareLevel = NGShareLevels.None;
            else if (toolStripMenuItem.Name.Equals("tsmi_NGShare_Weak"))
                nGShareLevel = NGShareLevels.Weak;
            else if (toolStripMenuItem.Name.Equals("tsmi_NGShare_Moderate"))
                nGShareLevel = NGShareLevels.Moderate;
            else if (toolStripMenuItem.Name.Equals("tsmi_NGShare_Strong"))
                nGShareLevel = NGShareLevels.Strong;

            // The check returns early on a click of the already selected level. That skips an
            // expensive re-filter of all grids and keeps the item checked.
            if (appSetting.DGV.NGShareLevel == nGShareLevel)  //設定中のNG共有レベルと同じ場合
                return;

            appSetting.DGV.NGShareLevel = nGShareLevel;  //DGV NG共有レベル設定
            toolStripMenuItem.Checked = true;  //対象メニュー項目を有効
            // The items act as a radio group. Every item except the chosen one is unchecked.
            if (nGShareLevel != NGShareLevels.None)
                tsmi_NGShare_None.Checked = false;  //共有NGを使用しないメニュー項目を無効
            if (nGShareLevel != NGShareLevels.Weak)
                tsmi_NGShare_Weak.Checked = false;  //共有NGを弱くメニュー項目を無効
            if (nGShareLevel != NGShareLevels.Moderate)
                tsmi_NGShare_Moderate.Checked = false;  //共有NGを標準メニュー項目を無効
            if (nGShareLevel != NGShareLevels.Strong)
                tsmi_NGShare_Strong.Checked = false;  //共有NGを強くメニュー項目を無効
            Cursor = Cursors.WaitCursor;
            try
            {
                commentContainer.CommentDGV.ApplyNGShare(nGShareLevel);  //NG共有適用要求
                for (int i = 0; i < form_OtherRoomsList.Count; i++)
                    form_OtherRoomsList[i].CommentDGV.ApplyNGShare(nGShareLevel);  //NG共有適用要求
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion


        #region クッキー取得方法設定クリック処理
        /// <summary>
        /// クッキー取得方法設定クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_SelectCookie_Click(object sender, EventArgs e)  //クッキー取得方法設定クリック時
        {
            Form_SelectUser form_SelectUser = null;  //クッキー取得ユーザー選択フォーム
            string nickname = null;  //視聴ユーザー名
            form_SelectUser = null;
            nickname = string.Empty;

            // The current viewer is shown as "id : nickname" only when both are known. Otherwise
            // the selection form gets an empty string.
            if (liveComment != null && !string.IsNullOrEmpty(liveComment.PlayerStatus.User.UserId) && !string.IsNullOrEmpty(liveComment.PlayerStatus.User.Nickname))  //ユーザーID とニックネームが有効の場合
                nickname = liveComment.PlayerStatus.User.UserId + " : " + liveComment.PlayerStatus.User.Nickname;  //視聴ユーザー名文字列生成

            AppSetting.LoginUserSetting loginUser = appSetting.LoginUser;  //ログインユーザー設定
            form_SelectUser = new Form_SelectUser(ref loginUser, ref nicoCookieList, ref nickname);  //クッキー取得ユーザー選択フォームオブジェクト生成
            form_SelectUser.ShowDialog(this);  //クッキー取得ユーザー選択フォーム表示
        }
        #endregion


        #region NCVマニュアルクリック処理
        /// <summary>
        /// NCVマニュアルクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_NCVManual_Click(object sender, EventArgs e)  //NCVマニュアルクリック時
        {
            //ブラウザを使用してサイトを開く
            BrowserSetting.OpenBrowser("http://www.viewer-site.example/application/ncv/");
        }
        #endregion


        #region フォーラムクリック処理
        /// <summary>
        /// フォーラムクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_Forum_Click(object sender, EventArgs e)  //フォーラムクリック時
        {
            //ブラウザを使用してサイトを開く
            BrowserSetting.OpenBrowser("http://forum.viewer-site.example/community/");
        }
        #endregion
        

        #region バージョン情報クリック処理
        /// <summary>
        /// バージョン情報クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_VersionInfo_Click(object sender, EventArgs e)  //バージョン情報クリック時
        {
            Form_VersionInfo form_VersionInfo = null;  //バージョン情報フォーム
            form_VersionInfo = new Form_VersionInfo();  //バージョン情報フォームオブジェクト生成
            form_VersionInfo.ShowDialog(this);  //バージョン情報フォーム表示
        }
        #endregion
        

        #region 選択NGユーザーID ID欄コピー処理
        /// <summary>
        /// 選択NGユーザーID ID欄コピー処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        void tsmi_CopyNGUserID_Click(object sender, EventArgs e)  //選択NGユーザーID ID欄コピークリック時
        {
            string ids = null;  //ユーザーID

            ids = String.Empty;
            //複数行選択されていた場合は、まとめてID欄コピー            
            for (int i = 0; i < dgv_NGUser.SelectedRows.Count; i++)  //選択行数分ループ
            {
                // A null cell still gets a separator, so three selected rows where the middle ID
                // is null copy as "a,,c".
                if (dgv_NGUser.SelectedRows[i].Cells[0].Value != null)  //ユーザーIDの値が空じゃない場合
                    ids += dgv_NGUser.SelectedRows[i].Cells[0].Value.ToString();  //ユーザーID
                if (i < dgv_NGUser.SelectedRows.Count - 1)  //最後のユーザーじゃない場合
                    ids +=",";  //","追加
            }
            Clipboard.SetText(ids);  //クリップボードにコピー
        }
        #endregion


        #region 選択NGユーザーID 削除クリック処理
        /// <summary>
        /// 選択NGユーザーID 削除クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        void tsmi_DeleteNGUser_Click(object sender, EventArgs e)  //選択NGユーザーID 削除クリック時
        {
            int rowsIndex, selectedIndex, roomIndex;  //配列参照用
            string ids = null;  //ユーザーID

            int selectedCount = dgv_NGUser.SelectedRows.Count;
            //複数行選択されていた場合は、まとめてNG解除
            for (selectedIndex = selectedCount - 1; selectedIndex >= 0; selectedIndex--)  //選択行数分ループ
            {
                ids = dgv_NGUser.SelectedRows[selectedIndex].Cells[0].Value.ToString();  //ユーザーIDセル値変換
                //NG状態表示クリア
                for (rowsIndex = 0; rowsIndex < commentContainer.CommentDGV.DGV.Rows.Count; rowsIndex++)  //DGV行数分ループ
                {
                    // The grid row index is used directly as an index into LiveCommentDataList.
                    // This assumes both hold the same comments in the same order.
                    if (liveComment.LiveCommentDataList[rowsIndex].IsNGUser && !liveComment.LiveCommentDataList[rowsIndex].IsNGComment)  //表示中行がNGユーザー登録 かつ NGコメント登録されていない場合
                    {
                        //匿名コメント表示制限に該当しない場合
                        if (!appSetting.DGV.HideAnonymityComment || (appSetting.DGV.HideAnonymityComment && !liveComment.LiveCommentDataList[rowsIndex].IsAnonymity))
                        {
                            //ID付きコメント表示制限に該当しない場合
                            if (!appSetting.DGV.HideIdComment || (appSetting.DGV.HideIdComment && !liveComment.LiveCommentDataList[rowsIndex].IsAnonymity))
                            {
                                // A row is unhidden only when it was hidden solely by user NG,
                                // still passes the current visibility filters, and belongs to this
                                // user.
                                if (liveComment.LiveCommentDataList[rowsIndex].UserId.Equals(ids))  //対象行のユーザーIDが選択ユーザーIDと一致した場合
                                {
                                    commentContainer.CommentDGV.DGV.Rows[rowsIndex].Visible = true;  //行表示
                                    // The flag is cleared so that the NG pass does not hide the
                                    // row again.
                                    liveComment.LiveCommentDataList[rowsIndex].IsNGUser = false;  //DgvRowsNGが作動しないように、bool値をfalseで上書き
                                }
                            }
                        }
                    }
                }
                for (roomIndex = 0; roomIndex < form_OtherRoomsList.Count; roomIndex++)  //開かれている部屋数分ループ
                {
                    // Open room forms keep their own rows, so each room clears the NG state for
                    // this user itself.
                    form_OtherRoomsList[roomIndex].DeleteNgUser(ref ids);  //NGユーザー削除
                }
                int userIdNum;  //数値ユーザーID
                // An ID that parses as an int is removed from the common NG data. Any other ID is
                // treated as community NG data. For example, "12345" is common and "a1b2" is
                // community.
                if (int.TryParse(ids, out userIdNum))  //数値のユーザーIDの場合
                    commonNGData.DeleteNGClient(ref ids, NGType.User);
                else
                    liveComment.CommunityNGData.DeleteNGClient(ref ids, NGType.User);
                // The row removed is the one at selectedIndex, which is the last one still
                // selected. This keeps lower indexes valid for later passes.
                dgv_NGUser.Rows.RemoveAt(dgv_NGUser.SelectedRows[selectedIndex].Index);  //選択行削除
            }
            dgv_NGUser.ClearSelection();  //行選択完了処理
        }
        #endregion


        #region 選択NGコメント 削除クリック処理
        /// <summary>
        /// 選択NGコメント 削除クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        void tsmi_DeleteNGComment_Click(object sender, EventArgs e)  //選択NGコメント 削除クリック時
        {
            int rowsIndex, selectedIndex, roomIndex;  //配列参照用
            string comment = null;
            bool isRegexNGComment;
            int selectedCount = dgv_NGComment.SelectedRows.Count;
            // The loop runs in reverse for the same reason as the NG user deletion: each pass
            // removes the selected row.
            for (selectedIndex = selectedCount - 1; selectedIndex >= 0; selectedIndex--)  //選択行数分ループ
            {
                comment = dgv_NGComment.SelectedRows[selectedIndex].Cells[0].Value.ToString();  //コメントセル値変換
                // Cell 3 marks a regex entry. Cell 2, read below, picks community NG data over
                // common NG data.
                isRegexNGComment = (bool)dgv_NGComment.SelectedRows[selectedIndex].Cells[3].Value;  //正規表現NGコメントか
                //NG状態表示クリア
                for (rowsIndex = 0; rowsIndex < commentContainer.CommentDGV.DGV.Rows.Count; rowsIndex++)  //行数分ループ
                {
                    if ((liveComment.LiveCommentDataList[rowsIndex].IsNGComment) && (!liveComment.LiveCommentDataList[rowsIndex].IsNGUser))  //表示中行がNGコメント登録 かつ NGユーザー登録されていない場合
                    {
                        //匿名コメント表示制限に該当しない場合
                        if ((!appSetting.DGV.HideAnonymityComment) || (appSetting.DGV.HideAnonymityComment && (!liveComment.LiveCommentDataList[rowsIndex].IsAnonymity)))
                        {
                            //ID付きコメント表示制限に該当しない場合
                            if (!appSetting.DGV.HideIdComment || (appSetting.DGV.HideIdComment && !liveComment.LiveCommentDataList[rowsIndex].IsAnonymity))
                            {
                                // Plain entries match as a substring of the displayed comment
                                // cell. Regex entries are matched against the raw comment text
                                // with the entry as the pattern.
                                if (!isRegexNGComment && commentContainer.CommentDGV.DGV.Rows[rowsIndex].Cells[3].Value.ToString().Contains(comment) || isRegexNGComment && Regex.IsMatch(liveComment.LiveCommentDataList[rowsIndex].Comment, comment))
                                {
                                    commentContainer.CommentDGV.DGV.Rows[rowsIndex].Visible = true;  //行表示
                                    // The flag is cleared so that the NG pass does not hide the
                                    // row again.
                                    liveComment.LiveCommentDataList[rowsIndex].IsNGComment = false;  //DgvRowsNGが作動しないように、bool値をfalseで上書き
                                }
                            }
                        }
                    }
                }
                for (roomIndex = 0; roomIndex < form_OtherRoomsList.Count; roomIndex++)  //開かれている部屋数分ループ
                {
                    form_OtherRoomsList[roomIndex].DeleteNgComment(ref comment, isRegexNGComment);  //NGコメント削除
                }
                // When cell 2 is false the entry is removed from common NG data. When it is true
                // it is removed from the current broadcast's community NG data.
                if (!(bool)dgv_NGComment.SelectedRows[selectedIndex].Cells[2].Value)
                    commonNGData.DeleteNGClient(ref comment, NGType.Comment);
                else
                    liveComment.CommunityNGData.DeleteNGClient(ref comment, NGType.Comment);
                dgv_NGComment.Rows.RemoveAt(dgv_NGComment.SelectedRows[selectedIndex].Index);  //選択行削除
            }
            dgv_NGComment.ClearSelection();  //行選択完了処理
        }
        #endregion


        #region 上部情報表示
        /// <summary>
        /// This method switches only label visibility and the layout offsets. The icon and
        /// broadcaster label visibility are handled by the caller.
        /// </summary>
        private void DisplayUpperInfo()  //上部情報表示する場合
        {
            if (appSetting.Form.UpperInfoStatus)
            {
                // This branch moves the controls back down 62 pixels but does not shrink the tab
                // control. The caller subtracts the 62 before calling here.
                this.panel_UpperFolder.Top = 67;
                this.tabControl1.Top = 65;
                this.label_Title.Visible = true;
                this.label_StartTime.Visible = true;
                if (liveComment != null && liveComment.LiveInfo.IsMemberOnly)
                    label_MemberOnly.Visible = true;
                this.linkLabel_CommunityTitle.Visible = true;
                this.label_CommunityEstablishmentDay.Visible = true;
                this.label_CommunityParticipationMembersNum.Visible = true;
                this.label_CommunityLevel.Visible = true;
                this.label_TotalComer.Visible = true;
            }
            else  //上部情報表示しない場合
            {
                this.label_Title.Visible = false;
                this.label_StartTime.Visible = false;
                this.label_MemberOnly.Visible = false;
                this.linkLabel_Broadcaster.Visible = false;
                this.linkLabel_CommunityTitle.Visible = false;
                this.label_CommunityEstablishmentDay.Visible = false;
                this.label_CommunityParticipationMembersNum.Visible = false;
                this.label_CommunityLevel.Visible = false;
                this.label_TotalComer.Visible = false;
                this.tabControl1.Top = 3;
                this.panel_UpperFolder.Top = 5;
                // This adds back the 62 pixels that the upper info took up. Expanding and
                // collapsing must keep the same amount, or the tab control drifts in size.
                this.tabControl1.Height += 62;
            }            
        }
        #endregion


        #region 上部情報パネル クリック処理
        /// <summary>
        /// 上部情報パネル クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void panel_UpperFolder_Click(object sender, EventArgs e)  //上部情報パネルクリック時
        {
            // The arrow image is flipped on every toggle, so it points the right way for the next
            // click.
            panel_UpperFolder.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);  //背景画像反転
            if (appSetting.Form.UpperInfoStatus)  //上部情報表示状態が有効の場合
            {                
                // The panel is hidden during the relayout to avoid showing it at intermediate
                // positions.
                this.panel_UpperFolder.Visible = false;
                appSetting.Form.UpperInfoStatus = false;

                this.label_BroadcasterLabel.Visible = false;
                this.label_IllustUserPage.Visible = false;
                this.pictureBox_CommunityIcon.Visible = false;

                ChangeUpperFolderSize();                
                DisplayUpperInfo();

                // The splitter moves by the same 62 pixels the info area gave up, so the grid's
                // split tracks the freed space.
                appSetting.DGV.SplitterDistance += 62;  //コメントDGVの分割位置に上部情報分の大きさを加算
                commentContainer.InitialiseSplitterDistance();

                this.panel_UpperFolder.Visible = true;
            }
            else                             //上部情報表示状態が無効の場合
            {
                appSetting.Form.UpperInfoStatus = true;
                // The height is reduced before the relayout, which pairs with the += 62 in
                // DisplayUpperInfo.
                this.tabControl1.Height -= 62;
                DisplayUpperInfo();
                if (liveComment != null)  //視聴中の場合
                {
                    // The broadcaster link and the illustration page are shown only for community
                    // broadcasts. The illustration page also needs an owner ID.
                    if (liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Community)
                    {
                        this.label_BroadcasterLabel.Visible = true;
                        this.linkLabel_Broadcaster.Visible = true;
                        if (!String.IsNullOrEmpty(liveComment.PlayerStatus.Stream.OwnerId))
                            this.label_IllustUserPage.Visible = true;
                    }
                    this.pictureBox_CommunityIcon.Visible = true;
                }

                ChangeUpperFolderSize();                
            }
            this.tabControl1.Invalidate();
        }
        #endregion


        #region 上部情報パネル 境界点描画
        /// <summary>
        /// 上部情報パネル 境界点描画
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void panel_UpperFolder_MouseMove(object sender, MouseEventArgs e)  //上部情報パネルにマウス移動時
        {            
            Graphics g = null;  //グラフィックオブジェクト
            Rectangle rect;  //図形オブジェクト
            LinearGradientBrush br1 = null, br2 = null, br3 = null;  //線形グラデーションブラシ

            // The highlight is painted once per hover. MouseLeave clears the flag and invalidates,
            // which repaints the panel normally.
            if (!commentContainer.IsDrawSpliter)  //描画していない場合
            {
                g = panel_UpperFolder.CreateGraphics();
                //背景部分
                rect = new Rectangle(0, 0, panel_UpperFolder.Width / 2, panel_UpperFolder.Height);  //描画領域
                // The brush covers half the width and WrapMode TileFlipX mirrors it, so the fill
                // is symmetric and brightest at the centre.
                br1 = new LinearGradientBrush(rect, Color.Transparent, Color.FromArgb(96, Color.DeepSkyBlue), LinearGradientMode.Horizontal);  //ブラシ作成(左から右)
                br2 = new LinearGradientBrush(rect, Color.Transparent, SystemColors.Control, LinearGradientMode.Vertical);  //ブラシ作成(上から下)
                br1.WrapMode = WrapMode.TileFlipX;
                br2.WrapMode = WrapMode.Tile;
                
                rect.Width = panel_UpperFolder.Width;
                g.FillRectangle(br1, rect);  //図形描画
                g.FillRectangle(br2, rect);  //図形描画
                
                if (br1 != null)br1.Dispose();  //解放
                if (br2 != null)br2.Dispose();  //解放


                //上端線部分
                rect.Width = panel_UpperFolder.Width / 2;
                // This is a one-pixel top edge line using the same mirrored gradient.
                rect.Height = 1;
                br3 = new LinearGradientBrush(rect, Color.Transparent, Color.DeepSkyBlue, LinearGradientMode.Horizontal);  //ブラシ作成(左から右)
                br3.WrapMode = WrapMode.TileFlipX;

                rect.Width = panel_UpperFolder.Width;
                g.FillRectangle(br3, rect);  //図形描画

                if (br3 != null) br3.Dispose();  //解放


                // The background arrow is drawn unscaled and centred, as a 9x6 area whose left
                // edge is 5 pixels left of the middle.
                rect.X = panel_UpperFolder.Width / 2 - 5;
                rect.Width = 9;
                rect.Height = 6;
                g.DrawImageUnscaledAndClipped(panel_UpperFolder.BackgroundImage, rect);  //図形描画

                commentContainer.IsDrawSpliter = true;  //境界位置線の描画をした
            }
        }
        #endregion


        #region 上部情報パネル マウス移動後処理
        /// <summary>
        /// 上部情報パネル マウス移動後処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void panel_UpperFolder_MouseLeave(object sender, EventArgs e)  //上部情報パネルからマウス移動後
        {
            if (commentContainer.IsDrawSpliter)  //境界位置線を描画済の場合
            {
                panel_UpperFolder.Invalidate();  //再描画要求
                commentContainer.IsDrawSpliter = false;  //境界位置線を描画未状態に
            }
        }
        #endregion


        #region コミュニティタイトルリンクラベル クリック処理
        /// <summary>
        /// コミュニティタイトルリンクラベル クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void linkLabel_CommunityTitle_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)  //リンクラベルクリック時
        {
            communityPanel_Clicked();  //コミュニティ番号に応じて、ブラウザで開く
        }
        #endregion


        #region コミュニティアイコン
        /// <summary>
        /// コミュニティアイコン クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void pictureBox_CommunityIcon_MouseClick(object sender, MouseEventArgs e)  //コミュニティアイコンマウスクリック時
        {
            communityPanel_Clicked();
        }
        #endregion


        #region コミュニティパネルクリック処理
        /// <summary>
        /// コミュニティパネルクリック処理
        /// </summary>
        private void communityPanel_Clicked()
        {
            string url = null;  //放送URL

            // The community number is appended after the "co" or "ch" prefix below. For example,
            // Num "1234" of type Community opens .../community/co1234.
            if (liveComment == null || string.IsNullOrEmpty(liveComment.LiveInfo.CommunityInfo.Num))  //視聴中ではない場合 コミュニティ番号が無い場合は処理終了
                return;

            linkLabel_CommunityTitle.LinkVisited = true;  //リンクラベルを訪問済にする
            url = String.Empty;
            if (liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Community)
                url = "http://com.nicovideo.jp/community/co";
            else
                url = "http://ch.nicovideo.jp/channel/ch";

            BrowserSetting.OpenBrowser(url + liveComment.LiveInfo.CommunityInfo.Num);  //ブラウザを使用してURLを開く
            
        }
        #endregion


        #region 放送者プロフィールクリック処理
        /// <summary>
        /// 放送者プロフィールクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void linkLabel_Broadcaster_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)  //リンクラベルクリック時
        {
            if (liveComment == null || String.IsNullOrEmpty(liveComment.LiveInfo.BroadcasterProfileURL))  //視聴中ではない場合 放送者プロフィールURLが無い場合は処理終了
                return;

            linkLabel_Broadcaster.LinkVisited = true;  //リンクラベルを訪問済にする
            BrowserSetting.OpenBrowser(liveComment.LiveInfo.BroadcasterProfileURL);  //ブラウザを使用してURLを開く
        }
        #endregion


        #region 配信者seigaユーザーページ リンクラベル クリック処理
        /// <summary>
        /// seigaラベル クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void label_IllustUserPage_MouseClick(object sender, MouseEventArgs e)  //seigaユーザーページマウスクリック時
        {
            if (liveComment == null || string.IsNullOrEmpty(liveComment.PlayerStatus.Stream.OwnerId))  //視聴中ではない場合 放送者ユーザーIDが無い場合は処理終了            
                return;
            
            BrowserSetting.OpenBrowser("http://seiga.nicovideo.jp/user/illust/" + liveComment.PlayerStatus.Stream.OwnerId);  //ブラウザを使用してURLを開く
        }
        #endregion


        //二重起動して放送番号を引き渡して接続する場合のMethod
        #region 単独起動して番号だけ引き渡して接続
        /// <summary>
        /// 番号のみ引き渡して接続要求処理 単独起動をする場合に呼ばれる。このインスタンスをアクティブにしてから接続する
        /// </summary>
        /// <param name="liveNum">放送ID</param>
        public void ConnectNew_SingleInstance(string liveNum)  //番号のみ引き渡して接続
        {
            // The form is activated first so the window that received the broadcast number comes
            // to the front.
            Activate();  //このインスタンスをアクティブ状態に
            tsTextBox_LiveNum.Text = liveNum;  //放送URL テキストボックス に 放送URLを埋め込む
            // Nothing happens on an empty number. A non-empty one gets normal text colour and
            // connects through the same path as the connect button.
            if (tsTextBox_LiveNum.Text != string.Empty)
            {
                tsTextBox_LiveNum.ForeColor = Color.Black;
                tsButton_ConnectLive.PerformClick();  //放送接続
            }
        }
        #endregion


        /// <summary>
        /// When disposing is true, managed resources are released. A finalizer call only frees
        /// images and must not touch other managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)  //リソース破棄処理
        {
            try
            {
                if (disposing)  //通常のDispose
                {
                    DisposeResources();
                }
                else  //ファイナライザによるDispose
                {
                    DisposeImagesForFinalizer();
                }
            }
            finally
            {                
                // The base form is always disposed, even if releasing resources throws.
                base.Dispose(disposing);
            }
        }
    }


    /// <summary>
    /// 単独起動時に引数で渡された番号を起動中のインスタンスへ引き渡す
    /// </summary>
    public class ProcessController  //プロセス制御
    {
        #region プライベート変数
        /// <summary>
        /// リモートオブジェクトURI
        /// </summary>
        private string objectUri_;
        #endregion


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProcessController()  //コンストラクタ
        {
            // The same URI is used by both processes. Together with the product name it forms the
            // IPC endpoint, so changing it breaks hand-off between instances.
            objectUri_ = "ncv_multi_ft7ifgyr3fajhdu";  //リモートオブジェクトURI初期化
        }
        #endregion


        #region クライアント登録
        /// <summary>
        /// クライアント登録
        /// </summary>
        /// <param name="liveNum">放送URLを替えるための Target放送ID 取り出し文字列</param>
        public void RegistClient(string liveNum)  //クライアント登録
        {
            RemoteObject remoteObject;  //リモートオブジェクト

            // This runs in the second launch. It registers a client channel and then calls into
            // the already running process.
            ChannelServices.RegisterChannel(new IpcClientChannel(), true);  //クライアントチャンネル登録

            //サーバチャンネルの情報
            RemotingConfiguration.RegisterWellKnownClientType(typeof(RemoteObject), "ipc://" + Application.ProductName + "/" + objectUri_);

            // Because of the well-known registration above, new gives a proxy to the running
            // process's object rather than a local instance.
            remoteObject = new RemoteObject();  //リモートオブジェクトオブジェクト生成
            remoteObject.PassParam(liveNum);  //リモートオブジェクト処理                        
        }
        #endregion


        /// <summary>
        /// On the receiving side this method runs on a remoting thread, so it must marshal onto the
        /// form's UI thread.
        /// </summary>
        private class RemoteObject : MarshalByRefObject  //リモートオブジェクト
        {
            /// <summary>
            /// 同期してパラメータを渡す処理のデリゲート
            /// </summary>
            private delegate void SynchronizedPassParamDelegate(Form1 form, string liveNum);


            #region リモートオブジェクト処理
            /// <summary>
            /// リモートオブジェクト処理
            /// </summary>
            /// <param name="liveNum">放送URLを替えるための Target放送ID 取り出し文字列</param>
            public void PassParam(string liveNum)  //パラメータ引き渡し
            {
                Form1 form = null;  //メインフォーム

                // Only the first open Form1 receives the number. If none is open the call does
                // nothing.
                foreach (Form frm in Application.OpenForms)  //該当するフォームを検索
                {
                    form = frm as Form1;
                    if (form != null)  //フォーム発見した時(Nullじゃない時)
                    {
                        // Invoke runs the connect call synchronously on the UI thread, so the
                        // caller waits until it returns.
                        form.Invoke(new SynchronizedPassParamDelegate(SynchronizedPassParam), new object[] { form, liveNum });  //同期してパラメータを渡す処理                        
                        break;  
                    }
                }
            }
            #endregion


            #region 同期してパラメータを渡す処理
            /// <summary>
            /// 同期してパラメータを渡す処理
            /// </summary>
            /// <param name="form">メインフォーム</param>
            /// <param name="liveNum">放送ID</param>
            private void SynchronizedPassParam(Form1 form, string liveNum)  //同期してパラメータを渡す処理
            {
                form.ConnectNew_SingleInstance(liveNum);  //番号のみ渡して接続処理
            }
            #endregion
        }
    }
}
