/*
 * Runs the main viewer window: menu, toolbar and grid handlers, connecting to a live broadcast,
 * showing received comments in the main grid, the NG tabs, user settings, read-out and the plugin
 * host interface. Network work (connecting, community info, heartbeat, user pages) runs on worker
 * or pool threads and comes back to the UI thread through BeginInvoke, to GetLiveInfo,
 * GetCommunityInfo, AddCommentDGV, GetHeartBeat and GetUserName. The fields liveComment,
 * appSetting, userSetting, commonNGData and form_OtherRoomsList are shared by the handlers, and
 * many are given by ref to the comment container and the room windows, which the handlers here
 * keep in step with the main grid. Row i of the main grid is read as entry i of
 * liveComment.LiveCommentDataList by the NG, read-out and delete handlers, and
 * tsButton_DisconnectLive.Enabled serves as the connected flag. ProcessController passes a
 * broadcast number from a second launch to the running window over an IPC channel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MISAZO.Utility;
using Microsoft.VisualBasic;
using NicoLibrary;
using NicoLibrary.NicoLiveAPI;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoScraper;


namespace NiconamaCommentViewer
{
	/// <summary>
    /// メインフォーム
    /// </summary>
    public partial class Form1 : Form, Plugin.IPluginHost //メインフォーム
    {
        #region デリゲート
        /// <summary>
        /// Delegates used with BeginInvoke to carry results from worker threads, or work put off
        /// from a drop, to the UI thread; each has the parameter list of the method it is bound to,
        /// so the object array passed with it must match that list in count, order and type.
        /// </summary>
        private delegate void AddCommentDGVDelegate(List<LiveCommentData> commentDataList);
        private delegate void DragDropConnectingDelegate(string url);
        private delegate void DragDropFileOpenDelegate(string[] fileNameArray);
        private delegate void GetCommunityIconDelegate(Bitmap bitmap);
        /// <summary>
        /// hasLevel is worked out on the worker thread from whether the level string is empty, and
        /// travels with the result.
        /// </summary>
        private delegate void GetCommunityInfoDelegate(bool result, bool hasLevel);
        /// <summary>
        /// oneSecCountBuff carries the timer count at the moment the heartbeat was requested, as
        /// handed to the background worker.
        /// </summary>
        private delegate void GetHeartBeatDelegate(bool result, int oneSecCountBuff);
        private delegate void GetLiveInfoDelegate(bool result);
        /// <summary>
        /// remainingCount is the length of the user name queue just after this user was taken off
        /// it; it is used only for the status text.
        /// </summary>
        private delegate void GetUserNameDelegate(string userId, NicoExtractUserPage user, int remainingCount);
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
            // Opens a separate window for the room named by the clicked button. Nothing happens
            // while no broadcast or log is loaded (liveComment is null) or when the button name
            // matches none of the four rooms. The button is disabled while its window is open, so
            // this handler makes at most one window per room, and Form_OtherRoom_Closed turns the
            // button back on.
            Button button = null;  //部屋ボタン
            Form_OtherRoom frmOtherRoom = null;  //他部屋フォーム

            if (liveComment == null)  //視聴中でない場合
                return;

            button = (Button)sender;  //押下された部屋ボタンオブジェクト取得
            RoomLabels roomLabel;  //部屋ラベル
            // The room is picked by the control's Name string, so a room button renamed in the
            // designer falls through to the early return and opens nothing.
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
            button.Enabled = false;  //部屋ボタンを無効
            // Icon is a property, and C# cannot pass a property by ref, so it is copied to a local
            // first; the other form constructors below are called the same way.
            Icon icon = Icon;  //フォームアイコン
            // The room window receives the main window's settings, NG data, substitution list,
            // images and alert client by ref, plus the chosen room label.
            frmOtherRoom = new Form_OtherRoom(ref icon, ref appSetting, ref userSetting, ref liveComment, ref commonNGData, ref displayCommentSubstitution, ref userInfoImage, ref usRandomBgButtonImage, ref usDefaultBgButtonImage, roomLabel, ref namaAlertClient);  //部屋フォームオブジェクト生成
            // The handlers wired here are the same ones Form1_Load wires to the main grid, so NG
            // registrations, column changes and user setting edits made in a room window go
            // through the main form and reach the main grid, the other rooms and the saved files.
            frmOtherRoom.MessageShowing += new Form_OtherRoom.MessageShowingEventHandler(commentDGV_MessageShowingEvent);  //メッセージ表示要求時処理を関連付け
            frmOtherRoom.CommentDGV.CommentDgvColumnDisplayIndexChanged += new Control_CommentDGV.CommentDgvColumnDisplayIndexChangedEventHandler(commentDGV_CommentDgvColumnDisplayIndexChangedEvent);  //コメントDGVの列の表示位置変更時処理を関連付け
            frmOtherRoom.CommentDGV.CommentDgvColumnDisplayChanged += new Control_CommentDGV.CommentDgvColumnDisplayChangedEventHandler(commentDGV_CommentDgvColumnDisplayChangedEvent);  //コメントDGVの列の表示変更時処理を関連付け
            frmOtherRoom.CommentDGV.NgCommentRegistration += new Control_CommentDGV.NgCommentRegistrationEventHandler(commentDGV_NgCommentRegistrationEvent);  //NGコメント登録時処理を関連付け
            frmOtherRoom.CommentDGV.NgUserRegistration += new Control_CommentDGV.NgUserRegistrationEventHandler(commentDGV_NgUserRegistrationEvent);  //NGユーザー登録時処理を関連付け
            frmOtherRoom.CommentDGV.UserSettingChanged += new Control_CommentDGV.UserSettingChangedEventHandler(commentDGV_UserSettingChangedEvent);  //ユーザー設定項目変更時処理を関連付け
            frmOtherRoom.CommentDGV.UserSettingListUpdating += new Control_CommentDGV.UserSettingListUpdatingEventHandler(commentDGV_UserSettingListUpdatingEvent);  //ユーザー設定一覧更新処理を関連付け
            frmOtherRoom.CommentDGV.UserNameGot += new Control_CommentDGV.UserNameGotEventHandler(commentDGV_UserNameGotEvent);  //ユーザー名取得完了処理を関連付け
			frmOtherRoom.CommentDGV.UserNameConvListAdding += new Control_CommentDGV.UserNameConvListAddingEventHandler(commentDGV_UserNameConvListAddingEvent);  //ユーザー名変換辞書登録
            // Closed lets the main form drop the window from form_OtherRoomsList and re-enable
            // this room's button.
            frmOtherRoom.Closed += new EventHandler(Form_OtherRoom_Closed);  //フォームが閉じられた時
            // form_OtherRoomsList is what the menu handlers, NG handlers, timer, option dialog and
            // DisconnectLive walk to pass each change on to every open room window.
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
            // Takes the closed room window out of form_OtherRoomsList and re-enables the button of
            // its room.
            Form_OtherRoom form_OtherRoom = null;  //部屋フォーム
            form_OtherRoom = (Form_OtherRoom)sender;  //部屋フォームオブジェクト取得

            // Entries are matched by roomLabel rather than by object, which is enough because
            // button_Room_Click keeps one window per room.
            for (int i = 0; i < form_OtherRoomsList.Count; i++)  //配列数分ループ
            {
                if (form_OtherRoom.roomLabel.Equals(form_OtherRoomsList[i].roomLabel))  //部屋ラベルが一致した場合
                    form_OtherRoomsList.RemoveAt(i);  //リストから削除
            }

            // A label other than the four rooms changes no button.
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
            // The comment log folder is used as the starting folder only when CheckPath.IsDirPath
            // accepts it; the file name is cleared so the dialog does not offer the file picked
            // last time.
            openFileDialog_CommentLog.FileName = string.Empty;

            // Only an OK result hands the file to OpenCommentLogFile, which reads it before it
            // touches the current connection; cancelling leaves everything as it was.
            if (openFileDialog_CommentLog.ShowDialog() == DialogResult.OK)  //コメントログファイル選択フォームで開くが押された場合
            {
                // Copied to a local because OpenCommentLogFile takes the path by ref.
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
            // Form_CommentSubstitutionList_Closed stores the closed window in the field, so a
            // field that is set but not visible means a closed window: it is closed again and
            // dropped, and a new window is made below. A window that is still visible is left as
            // it is and no second one opens.
            if (form_CommentSubstitutionList != null && !form_CommentSubstitutionList.Visible)  //コメント置換リストフォームが表示されていない場合
            {
                form_CommentSubstitutionList.Close();  //コメント置換リストフォームを閉じる
                form_CommentSubstitutionList = null;  //コメント置換フォームを空に
            }
            if (form_CommentSubstitutionList == null)  //コメント置換リストフォームがない場合
            {
                Icon icon = Icon;  //フォームアイコン
                // TopMost is passed so the list opens in the same always-on-top state as the main
                // window; the display and writing substitution lists go by ref.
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
            // The closing window is the same object as the field. Both substitution lists are
            // written to file only when it closed with OK; with any other result nothing is saved
            // here.
            form_CommentSubstitutionList = (Form_CommentSubstitutionList)sender;  //コメント置換フォームオブジェクト取得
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
            // Same reuse rule as the substitution list: a set but hidden window is closed and
            // replaced, a visible one is kept.
            if (form_UserSettingList != null && !form_UserSettingList.Visible)  //ユーザー設定フォームが表示されていない場合
            {
                form_UserSettingList.Close();  //ユーザー設定フォーム閉じる処理
                form_UserSettingList = null;  //ユーザー設定フォームを空に
            }
            if (form_UserSettingList == null)  //ユーザー設定フォームがない場合
            {
                // The list window is given nicoCookieList, so cookies are fetched here, on the UI
                // thread, when the list is still empty; GetNicoCookie refills the same list
                // object.
                if (nicoCookieList == null || nicoCookieList.Count == 0)  //ニコ生クッキー取得
                    GetNicoCookie();
                Icon icon = Icon;  //フォームアイコン
                form_UserSettingList = new Form_UserSettingList(ref icon, TopMost, ref nicoCookieList, ref userSetting, ref usRandomBgButtonImage, ref usDefaultBgButtonImage);  //ユーザー設定フォームオブジェクト生成
                form_UserSettingList.Closed += new EventHandler(Form_UserSettingList_Closed);  //ユーザー設定フォームが閉じられた時
                // Snapshot of the user IDs registered when the window opens;
                // Form_UserSettingList_Closed compares it with the list after closing to find the
                // entries deleted in the window and reset their rows.
                userIdsInUserSettingList = userSetting.UserDataList.ConvertAll(u => u.UserId);  //閉じた時に削除されたものを探す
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
            // Opens the setting folder by passing the directory path to Process.Start, which the
            // shell opens in its file browser; when the folder does not exist yet an error box is
            // shown instead.
            string settingDirPath = null;  //設定ファイル保存フォルダパス

            settingDirPath = AppSettingDir.SettingDirPath;  //設定ファイル保存フォルダパス取得

            if (CheckPath.IsDirPath(settingDirPath, false))  //保存フォルダパスが存在する場合
            {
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
            // Close goes through the usual form closing; disposing the form calls Dispose(true),
            // which runs DisposeResources to save settings and disconnect.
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
            // The menu item's Checked state drives everything: it sets the window's TopMost, is
            // stored in the setting, and is passed to the main grid, every room window and
            // whichever of the two list windows is visible.
            TopMost = tsmi_TopMost.Checked;  //フォームを最前面に表示する値変更
            appSetting.Form.MF_TopMost = tsmi_TopMost.Checked;  //メインフォーム最前面表示チェックボックス状態設定
            commentContainer.CommentDGV.SetTopMost(tsmi_TopMost.Checked);  //コメントDGVのトップレベル最前面表示値変更

            // Each open room window gets the same always-on-top value.
            for (int i = form_OtherRoomsList.Count - 1; i >= 0; i--)  //配列数分ループ
                form_OtherRoomsList[i].SetTopMost(tsmi_TopMost.Checked);
            // Hidden list windows are skipped; a list window made later takes TopMost from the
            // main window when it is constructed.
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
            // Turns the clicked item into a CommentVisibility and keeps the two hide items from
            // both being switched on by a click. Hide anonymity checked gives Anonymity and
            // unchecks hide ID; hide ID checked gives ID and unchecks hide anonymity; an item
            // found unchecked after the click gives None.
            ToolStripMenuItem toolStripMenuItem = null;  //コメント表示制限メニュー項目
            toolStripMenuItem = (ToolStripMenuItem)sender;  //コメント表示制限メニュー項目オブジェクト取得
            CommentVisibility status;  //コメント表示制限状態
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
            // Both flags are stored from the items' states after the exclusion above; the NG
            // delete handlers read these flags to decide which hidden rows may be shown again.
            appSetting.DGV.HideAnonymityComment = tsmi_HideAnonymityComment.Checked;  //DGV匿名コメント隠すチェックボックス状態設定
            appSetting.DGV.HideIdComment = tsmi_HideIdComment.Checked;  //DGVコメント隠すチェックボックス状態設定
            // The wait cursor is reset in finally, so an exception from a grid does not leave it
            // on.
            Cursor = Cursors.WaitCursor;
            try
            {
                // The main grid is refiltered first, then each room window's grid with the same
                // status.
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
            // Maps the clicked item's Name to a share level and makes the four items behave as a
            // radio group. nGShareLevel starts at default(NGShareLevels), which is None, so an
            // item whose name matches none of the four counts as None.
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

            // Clicking the level already in use returns before any item or grid is touched.
            if (appSetting.DGV.NGShareLevel == nGShareLevel)  //設定中のNG共有レベルと同じ場合
                return;

            appSetting.DGV.NGShareLevel = nGShareLevel;  //DGV NG共有レベル設定
            // The clicked item is forced on and each of the other three is switched off; for
            // example choosing Moderate leaves only tsmi_NGShare_Moderate checked.
            toolStripMenuItem.Checked = true;  //対象メニュー項目を有効
            if (nGShareLevel != NGShareLevels.None)
                tsmi_NGShare_None.Checked = false;  //共有NGを使用しないメニュー項目を無効
            if (nGShareLevel != NGShareLevels.Weak)
                tsmi_NGShare_Weak.Checked = false;  //共有NGを弱くメニュー項目を無効
            if (nGShareLevel != NGShareLevels.Moderate)
                tsmi_NGShare_Moderate.Checked = false;  //共有NGを標準メニュー項目を無効
            if (nGShareLevel != NGShareLevels.Strong)
                tsmi_NGShare_Strong.Checked = false;  //共有NGを強くメニュー項目を無効
            // ApplyNGShare runs on the main grid and every room window's grid; the cursor is
            // restored in finally even if one throws.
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
            // Shows the cookie source dialog modally and disposes it after. The nickname passed is
            // "ID : nickname" only when a broadcast is loaded and both values are non-empty, else
            // an empty string; for example ID 123 and nickname abc give "123 : abc".
            Form_SelectUser form_SelectUser = null;  //クッキー取得ユーザー選択フォーム
            string nickname = null;  //視聴ユーザー名
            nickname = string.Empty;

            if (liveComment != null && !string.IsNullOrEmpty(liveComment.PlayerStatus.User.UserId) && !string.IsNullOrEmpty(liveComment.PlayerStatus.User.Nickname))  //ユーザーID とニックネームが有効の場合
                nickname = liveComment.PlayerStatus.User.UserId + " : " + liveComment.PlayerStatus.User.Nickname;  //視聴ユーザー名文字列生成

            // The login setting is held in a local so it can be passed by ref; the dialog gets
            // nicoCookieList itself, the list object that GetNicoCookie refills in place.
            AppSetting.LoginUserSetting loginUser = appSetting.LoginUser;  //ログインユーザー設定
            form_SelectUser = new Form_SelectUser(ref loginUser, ref nicoCookieList, ref nickname);  //クッキー取得ユーザー選択フォームオブジェクト生成
            form_SelectUser.ShowDialog(this);  //クッキー取得ユーザー選択フォーム表示
            form_SelectUser.Dispose();  //解放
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
            // Shown modally with this window as owner, then disposed, since a form shown with
            // ShowDialog is not disposed when it closes.
            Form_VersionInfo form_VersionInfo = null;  //バージョン情報フォーム
            form_VersionInfo = new Form_VersionInfo();  //バージョン情報フォームオブジェクト生成
            form_VersionInfo.ShowDialog(this);  //バージョン情報フォーム表示
            form_VersionInfo.Dispose();  //解放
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
            // Joins cell 0 (the user ID) of each selected NG user row with commas, in SelectedRows
            // order, and puts the result on the clipboard; for example three rows with 11, 22 and
            // 33 give "11,22,33".
            string ids = null;  //ユーザーID

            ids = String.Empty;
            //複数行選択されていた場合は、まとめてID欄コピー            
            for (int i = 0; i < dgv_NGUser.SelectedRows.Count; i++)  //選択行数分ループ
            {
                // A null cell adds no text but its comma is still written, so the commas always
                // number one less than the selected rows.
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
            // Removes each selected NG user from its NG list, shows again the main grid rows it
            // had hidden, and tells every room window. Row i of the main grid is read as
            // liveComment.LiveCommentDataList[i], so this needs a loaded broadcast or log whose
            // list lines up with the grid.
            int rowsIndex, selectedIndex, roomIndex;  //配列参照用
            string userId = null;  //ユーザーID

            int selectedCount = dgv_NGUser.SelectedRows.Count;
            //複数行選択されていた場合は、まとめてNG解除
            for (selectedIndex = selectedCount - 1; selectedIndex >= 0; selectedIndex--)  //選択行数分ループ
            {
                // Cell 0 of the NG user tab holds the ID, as AddNGListRows and AddNgUser write it.
                userId = dgv_NGUser.SelectedRows[selectedIndex].Cells[0].Value.ToString();  //ユーザーIDセル値変換
                //NG状態表示クリア
                for (rowsIndex = 0; rowsIndex < commentContainer.CommentDGV.DGV.Rows.Count; rowsIndex++)  //DGV行数分ループ
                {
                    // A row is shown again only when it was hidden by the NG user flag alone and
                    // the current anonymity and ID filters would not hide it. Example: with
                    // HideIdComment on, a matching comment that is not anonymous fails the inner
                    // check, so it stays hidden and keeps its flag.
                    if (liveComment.LiveCommentDataList[rowsIndex].IsNGUser && !liveComment.LiveCommentDataList[rowsIndex].IsNGComment)  //表示中行がNGユーザー登録 かつ NGコメント登録されていない場合
                    {
                        //匿名コメント表示制限に該当しない場合
                        if (!appSetting.DGV.HideAnonymityComment || (appSetting.DGV.HideAnonymityComment && !liveComment.LiveCommentDataList[rowsIndex].IsAnonymity))
                        {
                            //ID付きコメント表示制限に該当しない場合
                            if (!appSetting.DGV.HideIdComment || (appSetting.DGV.HideIdComment && liveComment.LiveCommentDataList[rowsIndex].IsAnonymity))
                            {
                                if (liveComment.LiveCommentDataList[rowsIndex].UserId.Equals(userId))  //対象行のユーザーIDが選択ユーザーIDと一致した場合
                                {
                                    commentContainer.CommentDGV.DGV.Rows[rowsIndex].Visible = true;  //行表示
                                    liveComment.LiveCommentDataList[rowsIndex].IsNGUser = false;  //DgvRowsNGが作動しないように、bool値をfalseで上書き
                                }
                            }
                        }
                    }
                    else if (liveComment.LiveCommentDataList[rowsIndex].IsNGUser && liveComment.LiveCommentDataList[rowsIndex].UserId.Equals(userId))  //NGコメントでも隠れている場合は、NGユーザーの印だけ外す
                        liveComment.LiveCommentDataList[rowsIndex].IsNGUser = false;
                }
                // Each room window removes the same user from its own grid.
                for (roomIndex = 0; roomIndex < form_OtherRoomsList.Count; roomIndex++)  //開かれている部屋数分ループ
                {
                    form_OtherRoomsList[roomIndex].DeleteNgUser(ref userId);  //NGユーザー削除
                }
                int userIdNum;  //数値ユーザーID
                // The list is chosen by the ID's form, as in AddNgUser: an ID that int.TryParse
                // accepts is removed from commonNGData, any other from the loaded broadcast's
                // CommunityNGData; for example "12345" goes to the common list and "abcXYZ" to the
                // community one.
                if (int.TryParse(userId, out userIdNum))  //数値のユーザーIDの場合
                    commonNGData.DeleteNGClient(ref userId, NGType.User);
                else
                    liveComment.CommunityNGData.DeleteNGClient(ref userId, NGType.User);
                // The row is removed by its grid index, read from the selection entry before the
                // removal.
                dgv_NGUser.Rows.RemoveAt(dgv_NGUser.SelectedRows[selectedIndex].Index);  //選択行削除
            }
            // Clears whatever selection the grid is left with after the removals.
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
            // Same shape as the NG user delete, for NG words: each selected word is removed from
            // its list, the main grid rows it alone hid are shown again, and every room window is
            // told. Cell 0 holds the word, cell 2 whether it is a community entry and cell 3
            // whether it is a regular expression, the column order AddNGListRows writes.
            int rowsIndex, selectedIndex, roomIndex;  //配列参照用
            string comment = null;
            bool isRegexNGComment;
            int selectedCount = dgv_NGComment.SelectedRows.Count;
            for (selectedIndex = selectedCount - 1; selectedIndex >= 0; selectedIndex--)  //選択行数分ループ
            {
                comment = dgv_NGComment.SelectedRows[selectedIndex].Cells[0].Value.ToString();  //コメントセル値変換
                isRegexNGComment = (bool)dgv_NGComment.SelectedRows[selectedIndex].Cells[3].Value;  //正規表現NGコメントか
                //NG状態表示クリア
                for (rowsIndex = 0; rowsIndex < commentContainer.CommentDGV.DGV.Rows.Count; rowsIndex++)  //行数分ループ
                {
                    // Only rows hidden by the NG comment flag alone, and not hidden by an NG user
                    // or by the anonymity and ID filters, are considered for showing.
                    if ((liveComment.LiveCommentDataList[rowsIndex].IsNGComment) && (!liveComment.LiveCommentDataList[rowsIndex].IsNGUser))  //表示中行がNGコメント登録 かつ NGユーザー登録されていない場合
                    {
                        //匿名コメント表示制限に該当しない場合
                        if ((!appSetting.DGV.HideAnonymityComment) || (appSetting.DGV.HideAnonymityComment && (!liveComment.LiveCommentDataList[rowsIndex].IsAnonymity)))
                        {
                            //ID付きコメント表示制限に該当しない場合
                            if (!appSetting.DGV.HideIdComment || (appSetting.DGV.HideIdComment && liveComment.LiveCommentDataList[rowsIndex].IsAnonymity))
                            {
                                // Plain entries match as a substring of the raw comment text, as
                                // the NG check that hid it did (the displayed cell may be
                                // substituted). Regex entries use the entry as the pattern.
                                if (!isRegexNGComment && liveComment.LiveCommentDataList[rowsIndex].Comment.Contains(comment) || isRegexNGComment && Regex.IsMatch(liveComment.LiveCommentDataList[rowsIndex].Comment, comment))
                                {
                                    commentContainer.CommentDGV.DGV.Rows[rowsIndex].Visible = true;  //行表示
                                    liveComment.LiveCommentDataList[rowsIndex].IsNGComment = false;  //DgvRowsNGが作動しないように、bool値をfalseで上書き
                                }
                            }
                        }
                    }
                }
                // Each room gets the word with its regex flag so it matches its rows the same way.
                for (roomIndex = 0; roomIndex < form_OtherRoomsList.Count; roomIndex++)  //開かれている部屋数分ループ
                {
                    form_OtherRoomsList[roomIndex].DeleteNgComment(ref comment, isRegexNGComment);  //NGコメント削除
                }
                // Cell 2 false means the word lives in the common NG data, true that it lives in
                // the loaded broadcast's community NG data.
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
        /// Shows or hides the labels of the upper info area by appSetting.Form.UpperInfoStatus and
        /// moves the tab control and fold panel. Folding moves both up by 62 pixels (tab 65 to 3,
        /// panel 67 to 5) and makes the tab control 62 pixels taller; unfolding in
        /// panel_UpperFolder_Click takes the 62 off the height before calling here. The member-only
        /// label appears only for a loaded member-only broadcast, and the broadcaster link is not
        /// shown in this method; panel_UpperFolder_Click and ShowLiveInfo decide it.
        /// </summary>
        private void DisplayUpperInfo()  //上部情報表示する場合
        {
            if (appSetting.Form.UpperInfoStatus)
            {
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
                // The height grows on each call made while folded; it is called once per fold,
                // from panel_UpperFolder_Click and from Form1_Load when the window starts folded.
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
            // Toggles the upper info area. The background image is turned upside down on every
            // click so it follows the fold state. Folding hides the panel while the layout
            // changes, gives the freed 62 pixels to the comment container's split, and shows the
            // panel again; unfolding takes 62 pixels off the tab control first and then shows the
            // community items that apply to the loaded broadcast.
            panel_UpperFolder.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);  //背景画像反転
            if (appSetting.Form.UpperInfoStatus)  //上部情報表示状態が有効の場合
            {                
                this.panel_UpperFolder.Visible = false;
                appSetting.Form.UpperInfoStatus = false;

                this.label_BroadcasterLabel.Visible = false;
                this.label_IllustUserPage.Visible = false;
                this.pictureBox_CommunityIcon.Visible = false;

                ChangeUpperFolderSize();                
                DisplayUpperInfo();

                // SplitterDistance grows by the same 62 pixels the tab control gained in
                // DisplayUpperInfo, and InitialiseSplitterDistance applies the new value.
                appSetting.DGV.SplitterDistance += 62;  //コメントDGVの分割位置に上部情報分の大きさを加算
                commentContainer.InitialiseSplitterDistance();

                this.panel_UpperFolder.Visible = true;
            }
            else                             //上部情報表示状態が無効の場合
            {
                appSetting.Form.UpperInfoStatus = true;
                this.tabControl1.Height -= 62;
                DisplayUpperInfo();
                if (liveComment != null)  //視聴中の場合
                {
                    // The broadcaster label and link are shown only for community broadcasts, and
                    // the illustration page only when the stream also has an owner ID; the icon is
                    // shown for any loaded broadcast.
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
            // The tab control is invalidated so it redraws at its new size.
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
            // Draws a highlight over the fold panel the first time the mouse moves over it: a
            // horizontal blue gradient, a vertical fade over it, a one-pixel line along the top,
            // and the background image redrawn at the centre. commentContainer.IsDrawSpliter
            // records that it is drawn, so further moves draw nothing until MouseLeave clears the
            // flag.
            Graphics g = null;  //グラフィックオブジェクト
            Rectangle rect;  //図形オブジェクト
            LinearGradientBrush br1 = null, br2 = null, br3 = null;  //線形グラデーションブラシ

            if (!commentContainer.IsDrawSpliter)  //描画していない場合
            {
                g = panel_UpperFolder.CreateGraphics();
                //背景部分
                rect = new Rectangle(0, 0, panel_UpperFolder.Width / 2, panel_UpperFolder.Height);  //描画領域
                // Each brush spans half the width; with TileFlipX the fill over the full width
                // repeats it mirrored, so the blue is strongest in the middle and fades to both
                // edges.
                br1 = new LinearGradientBrush(rect, Color.Transparent, Color.FromArgb(96, Color.DeepSkyBlue), LinearGradientMode.Horizontal);  //ブラシ作成(左から右)
                // The vertical brush goes from transparent at the top to the control colour at the
                // bottom, so the blue fades out toward the lower edge.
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
                rect.Height = 1;
                br3 = new LinearGradientBrush(rect, Color.Transparent, Color.DeepSkyBlue, LinearGradientMode.Horizontal);  //ブラシ作成(左から右)
                br3.WrapMode = WrapMode.TileFlipX;

                rect.Width = panel_UpperFolder.Width;
                g.FillRectangle(br3, rect);  //図形描画

                if (br3 != null) br3.Dispose();  //解放


                // The image is drawn 9 by 6 pixels starting 5 pixels left of the centre; a
                // 200-pixel panel, for example, puts it at x 95 to 103.
                rect.X = panel_UpperFolder.Width / 2 - 5;
                rect.Width = 9;
                rect.Height = 6;
                g.DrawImageUnscaledAndClipped(panel_UpperFolder.BackgroundImage, rect);  //図形描画
                // The graphics object draws straight onto the panel and is disposed at once; the
                // repaint that MouseLeave asks for with Invalidate removes the highlight.
                g.Dispose();  //解放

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
            // Invalidate makes the panel repaint without the highlight, and clearing the flag lets
            // the next mouse move draw it again.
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
            // The title link and the community icon both go through communityPanel_Clicked.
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
            // Opens the community or channel page of the loaded broadcast: the page prefix is
            // chosen by CommunityInfo.Type and the community number is appended. Nothing happens
            // when no broadcast is loaded or the number is empty.
            string url = null;  //放送URL

            if (liveComment == null || string.IsNullOrEmpty(liveComment.LiveInfo.CommunityInfo.Num))  //視聴中ではない場合 コミュニティ番号が無い場合は処理終了
                return;

            // The title link is marked visited even when the click came from the icon.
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
            // Opens the broadcaster's profile page; nothing happens when no broadcast is loaded or
            // the profile URL is empty.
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
            // Opens the broadcaster's illustration user page, built from the stream owner ID;
            // nothing happens without a loaded broadcast or an owner ID.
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
            // Reached on the UI thread through ProcessController's RemoteObject when a second
            // launch passes a number. The window is activated, the number is put into the address
            // box and, unless it is empty, the connect button is clicked, which disconnects any
            // current broadcast before connecting.
            Activate();  //このインスタンスをアクティブ状態に
            tsTextBox_LiveNum.Text = liveNum;  //放送URL テキストボックス に 放送URLを埋め込む
            if (tsTextBox_LiveNum.Text != string.Empty)
            {
                tsTextBox_LiveNum.ForeColor = Color.Black;
                tsButton_ConnectLive.PerformClick();  //放送接続
            }
        }
        #endregion

        #region フォーム読み込み処理
        /// <summary>
        /// フォーム読み込み処理 設定、NG、置換、ユーザー設定を読み、コメント欄とプラグインを用意する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form1_Load(object sender, EventArgs e)  //フォーム読み込み時
        {
            // AppSetting.xml always lives in the default folder; the other files follow its SettingDir.
            appSetting = AppSetting.ReadFile(AppSettingDir.DefaultPath);  //アプリ全体設定読み込み
            // Form1_Load sets up every object the other handlers use, in an order that matters:
            // the setting fixes the folders, window place, toolbars and menus; the NG,
            // substitution and user setting data exist before the comment container is built,
            // since it receives them by ref; plugins are created after the container, and the
            // one-second timer is started last. The folder paths are set before any of the data
            // files below are read.
            AppSettingDir.SetSettingDirPath(appSetting.SettingDir);
            AppSettingDir.SetCommentLogDirPath(appSetting.CommentLogDir);
            // オプションの OK は両フォルダがあることを求めるので、初回起動でも作っておく
            CheckPath.IsDirPath(AppSettingDir.SettingDirPath, true);
            // Both folders are created here if missing, with true, before anything reads or writes
            // in them.
            CheckPath.IsDirPath(AppSettingDir.CommentLogDirPath, true);
            // The browser choice is set here and again in tsmi_Option_Click whenever the options
            // are saved.
            BrowserSetting.SetBrowserSetting(appSetting.IsDefaultBrowserUsed, appSetting.BrowserPath);

            //ウィンドウの位置と大きさ
            StartPosition = FormStartPosition.Manual;
            // The Manual start position set just before is what makes the form use this saved
            // Location.
            Location = appSetting.Form.MF_Location;
            // Mono's tool strip panel fixes its rows at its first layout by what fits in its width: lay them out at the designer's width.
            tsContainer.TopToolStripPanel.PerformLayout();
            Size = appSetting.Form.MF_Size;
            // The menu item and TopMost take the same saved value; tsmi_TopMost_Click keeps them
            // equal afterwards.
            TopMost = tsmi_TopMost.Checked = appSetting.Form.MF_TopMost;

            //ツールバー
            ApplyToolStripState();
            // Mono lays a tool strip text box out at the width of its text (0 when empty): hold the designer's width.
            tsTextBox_LiveNum.TextBox.MinimumSize = new Size(230, 0);
            // Mono raises no MouseDown for a tool strip text box: take the one of the text box it holds, so the first click selects all.
            tsTextBox_LiveNum.TextBox.MouseDown += new MouseEventHandler(tsTextBox_LiveNum_MouseDown);
            // Mono draws no line of a label that does not fit its height whole: fit the elapsed time to its font.
            label_ElapsedTime.Height = label_ElapsedTime.PreferredHeight;
            // toolStrip1 is sized to the width it prefers when given no limit.
            toolStrip1.Width = toolStrip1.GetPreferredSize(Size.Empty).Width;
            // Mono sizes a menu strip with a grip 6 pixels narrower than its items need, which hides ヘルプ.
            menuStrip1.MinimumSize = new Size(menuStrip1.GetPreferredSize(Size.Empty).Width + 6, 0);

            //表示メニュー
            tsmi_HideAnonymityComment.Checked = appSetting.DGV.HideAnonymityComment;
            tsmi_HideIdComment.Checked = appSetting.DGV.HideIdComment;
            // Each share item is checked only when it equals the saved level.
            tsmi_NGShare_None.Checked = appSetting.DGV.NGShareLevel == NGShareLevels.None;
            tsmi_NGShare_Weak.Checked = appSetting.DGV.NGShareLevel == NGShareLevels.Weak;
            tsmi_NGShare_Moderate.Checked = appSetting.DGV.NGShareLevel == NGShareLevels.Moderate;
            tsmi_NGShare_Strong.Checked = appSetting.DGV.NGShareLevel == NGShareLevels.Strong;

            //上部情報を畳んで終了していた場合
            if (!appSetting.Form.UpperInfoStatus)
            {
                // When the window starts folded, the image is turned and the labels hidden as one
                // fold click would do, but SplitterDistance is left at its saved value.
                panel_UpperFolder.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);  //背景画像反転
                DisplayUpperInfo();
            }
            ChangeUpperFolderSize();

            //NG、置換、ユーザー設定
            commonNGData = new ConfigureOriginalNGWord();
            // commonNGData is made just above; each connection brings its own community NG data.
            displayCommentSubstitution = CommentSubstitution.ReadFile(CommentSubstitution.SubstitutionMode.DisplaySubstitution);
            writingCommentSubstitution = CommentSubstitution.ReadFile(CommentSubstitution.SubstitutionMode.WritingSubstitution);
            userSetting = UserSetting.ReadUserSettingFile();
            // ShowNGList fills the NG tabs; before any connection only the common entries are
            // listed, since liveComment is still null.
            ShowNGList();

            //画像
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            // The three images come from this form's resources and are passed by ref to the
            // comment container and room windows; DisposeImagesForFinalizer disposes them.
            userInfoImage = (Image)resources.GetObject("userInfoImage");
            usRandomBgButtonImage = (Image)resources.GetObject("usRandomBgButtonImage");
            usDefaultBgButtonImage = (Image)resources.GetObject("usDefaultBgButtonImage");
            tsButton_ReadOut.Image = (Image)resources.GetObject("tsButton_ReadOut.Image");

            // These objects are created before the comment container because it takes
            // lc_AllRoomsList and the alert client by ref, and the handlers later fill the lists
            // in place.
            namaAlertClient = new NamaAlertClient();
            form_OtherRoomsList = new List<Form_OtherRoom>();
            lc_AllRoomsList = new List<NiconamaComment>();
            userNameConvList = new List<string>();
            nicoCookieList = new List<Cookie>();
            // stopWatch measures time since connecting; timer_OneSec_Tick adds it to the
            // broadcast's base elapsed time.
            stopWatch = new Stopwatch();

            //コメント欄
            commentContainer = new Control_CommentContainer(DgvControlType.Main, ref appSetting, ref userSetting, ref lc_AllRoomsList, ref writingCommentSubstitution, ref namaAlertClient, ref userInfoImage, ref usRandomBgButtonImage, ref usDefaultBgButtonImage);
            commentContainer.Dock = DockStyle.Fill;
            tabPage1.Controls.Add(commentContainer);
            // The main grid takes the always-on-top value already set on the window.
            commentContainer.CommentDGV.SetTopMost(TopMost);
            commentContainer.MessageShowing += new Control_CommentContainer.MessageShowingEventHandler(commentDGV_MessageShowingEvent);  //メッセージ表示要求時処理を関連付け
            // The same handlers as the room grids get in button_Room_Click.
            commentContainer.CommentDGV.CommentDgvColumnDisplayIndexChanged += new Control_CommentDGV.CommentDgvColumnDisplayIndexChangedEventHandler(commentDGV_CommentDgvColumnDisplayIndexChangedEvent);
            commentContainer.CommentDGV.CommentDgvColumnDisplayChanged += new Control_CommentDGV.CommentDgvColumnDisplayChangedEventHandler(commentDGV_CommentDgvColumnDisplayChangedEvent);
            commentContainer.CommentDGV.NgCommentRegistration += new Control_CommentDGV.NgCommentRegistrationEventHandler(commentDGV_NgCommentRegistrationEvent);
            commentContainer.CommentDGV.NgUserRegistration += new Control_CommentDGV.NgUserRegistrationEventHandler(commentDGV_NgUserRegistrationEvent);
            commentContainer.CommentDGV.UserSettingChanged += new Control_CommentDGV.UserSettingChangedEventHandler(commentDGV_UserSettingChangedEvent);
            commentContainer.CommentDGV.UserSettingListUpdating += new Control_CommentDGV.UserSettingListUpdatingEventHandler(commentDGV_UserSettingListUpdatingEvent);
            commentContainer.CommentDGV.UserNameGot += new Control_CommentDGV.UserNameGotEventHandler(commentDGV_UserNameGotEvent);
            commentContainer.CommentDGV.UserNameConvListAdding += new Control_CommentDGV.UserNameConvListAddingEventHandler(commentDGV_UserNameConvListAddingEvent);

            SetActiveCountLabel();
            // The manual update button is shown only when heartbeat auto-update is off.
            button_UpdateHeartBeat.Visible = !appSetting.HeartBeatAutoUpdateState;
            tsButton_ReadOut.Checked = appSetting.ReadingOut.IsReadingOut;
            // tsButton_DisconnectLive.Enabled is the form's connected flag, which the timer,
            // heartbeat, connect, close and search handlers read.
            tsButton_DisconnectLive.Enabled = false;  //接続中だけ切断できる

            //プラグイン
            PluginInfo[] pluginInfos = PluginInfo.FindPlugins();
            // One menu item per plugin found; its Tag holds the plugin instance that
            // tsmi_PluginItem_Click runs. Each plugin is created with this form as host, so it can
            // subscribe to the events in the plugin host region.
            plugins = new Plugin.IPlugin[pluginInfos.Length];
            for (int i = 0; i < pluginInfos.Length; i++)
            {
                plugins[i] = pluginInfos[i].CreateInstance(this);
                ToolStripMenuItem item = new ToolStripMenuItem(plugins[i].Name);
                item.Tag = plugins[i];
                item.Click += new EventHandler(tsmi_PluginItem_Click);
                tsmi_Plugin.DropDownItems.Add(item);
            }

            // The timer starts last, once every object its Tick handler reads exists.
            timer_OneSec.Start();
        }


        /// <summary>
        /// プラグインメニュー項目クリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_PluginItem_Click(object sender, EventArgs e)
        {
            ((Plugin.IPlugin)((ToolStripMenuItem)sender).Tag).Run();
        }
        #endregion


        #region フォーム表示後処理
        /// <summary>
        /// フォーム表示後処理 最小化起動と、番号を指定された場合の接続
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // Only now is the tool strip panel laid out, so the comment area has its final height;
            // the split set earlier would be scaled with it and drift on every start.
            commentContainer.InitialiseSplitterDistance();
            // Mono's tool strip panel places the strips in rows when it is first shown, even beside a
            // hidden menu bar, so their kept places are given after that.
            toolStrip1.Location = appSetting.Form.ToolStrip1_Location;
            toolStrip2.Location = appSetting.Form.ToolStrip2_Location;
            // Minimizing is queued with BeginInvoke, so it runs after Shown has returned.
            if (isMinimizedStart)  //表示が済んでから最小化する (Mono は表示中の変更を無視する)
                BeginInvoke(new MethodInvoker(delegate { WindowState = FormWindowState.Minimized; }));
            // A number already in the address box at this point, such as one given at start, is
            // connected to straight away.
            if (tsTextBox_LiveNum.Text != string.Empty)  //起動時に番号が渡された場合
                tsButton_ConnectLive.PerformClick();
        }
        #endregion


        #region フォームサイズ変更処理
        /// <summary>
        /// フォームサイズ変更処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form1_Resize(object sender, EventArgs e)
        {
            // A minimized window has no client area to fit the panel to.
            if (WindowState != FormWindowState.Minimized)
                ChangeUpperFolderSize();
        }


        /// <summary>
        /// 上部情報パネルの幅をタブの右端まで合わせる
        /// </summary>
        private void ChangeUpperFolderSize()
        {
            // Stretches the fold panel from its left edge to the tab control's right edge; for
            // example left 5 and tab right 400 give a width of 395. Called on load, on resize and
            // on each fold change.
            panel_UpperFolder.Width = tabControl1.Right - panel_UpperFolder.Left;
        }
        #endregion


        #region 後片付け
        /// <summary>
        /// 終了時の後片付け 設定の保存、接続と部屋の終了
        /// </summary>
        private void DisposeResources()
        {
            // Runs from Dispose(true). The timer is stopped first so no Tick reads objects while
            // they are torn down.
            timer_OneSec.Stop();

            //ウィンドウの状態を設定に記録
            if (WindowState == FormWindowState.Normal)
            {
                // Location and Size are stored only in the normal state, so a minimized or
                // maximized window keeps its last normal place; the tool strip places below are
                // stored in any state.
                appSetting.Form.MF_Location = Location;
                appSetting.Form.MF_Size = Size;
            }
            appSetting.Form.ToolStrip1_Location = toolStrip1.Location;
            appSetting.Form.ToolStrip2_Location = toolStrip2.Location;

            // DisconnectLive runs only while connected, so a live broadcast gets its log auto-save
            // and connection close before the files are written.
            if (tsButton_DisconnectLive.Enabled)  //接続中の場合
                DisconnectLive();
            // Closing a room removes it from the list through Form_OtherRoom_Closed.
            for (int i = form_OtherRoomsList.Count - 1; i >= 0; i--)
                form_OtherRoomsList[i].Close();
            // The container is closed before appSetting is written, so the split position it
            // records ends up in the saved file.
            commentContainer.Close();  //分割位置を設定に記録

            // Written to the default path, the one Form1_Load reads the setting from.
            appSetting.WriteFile(AppSettingDir.DefaultPath);
            // The common NG data and user settings are written after the rooms are closed, so
            // changes made from room windows are included.
            commonNGData.Close(true);
            userSetting.WriteUserSettingFile();

            DisposeComponents();
            DisposeImagesForFinalizer();
        }


        /// <summary>
        /// 画像の解放 ファイナライザからも呼ばれる
        /// </summary>
        private void DisposeImagesForFinalizer()
        {
            // Disposes the three shared images that are set; a null image, as when Form1_Load
            // never ran, is skipped. Called from DisposeResources and, on the finalizer path, from
            // Dispose(false).
            if (userInfoImage != null)
                userInfoImage.Dispose();
            if (usRandomBgButtonImage != null)
                usRandomBgButtonImage.Dispose();
            if (usDefaultBgButtonImage != null)
                usDefaultBgButtonImage.Dispose();
        }


        /// <summary>
        /// コンポーネント以外の後片付け 棒読みちゃんの通信路を閉じる
        /// </summary>
        private void DisposeBouyomiChan()
        {
            // Disposes the BouyomiChanClient that ReadOutComments makes on first use, if there is
            // one.
            if (bouyomiChan != null)
                bouyomiChan.Dispose();
        }
        #endregion


        #region 放送番号テキストボックス処理
        /// <summary>
        /// 放送番号テキストボックスにフォーカスが来た時 最初のクリックで全選択する
        /// </summary>
        private void tsTextBox_LiveNum_Enter(object sender, EventArgs e)
        {
            // Focus entering the box selects all and arms tsbLiveNum_FirstClick, so the mouse
            // press that brought the focus keeps the selection; Leave disarms it.
            tsbLiveNum_FirstClick = true;
            tsTextBox_LiveNum.SelectAll();
        }

        /// <summary>
        /// 放送番号テキストボックスからフォーカスが離れた時
        /// </summary>
        private void tsTextBox_LiveNum_Leave(object sender, EventArgs e)
        {
            tsbLiveNum_FirstClick = false;
        }

        /// <summary>
        /// 放送番号テキストボックス マウス押下時 フォーカス直後のクリックはカーソルを置かずに全選択のまま
        /// </summary>
        private void tsTextBox_LiveNum_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the first press after focus is turned into a select-all; the flag is cleared so
            // later presses place the caret normally.
            if (tsbLiveNum_FirstClick)
            {
                tsTextBox_LiveNum.SelectAll();
                tsbLiveNum_FirstClick = false;
            }
        }

        /// <summary>
        /// 放送番号テキストボックス ダブルクリック時 全選択
        /// </summary>
        private void tsTextBox_LiveNum_DoubleClick(object sender, EventArgs e)
        {
            tsTextBox_LiveNum.SelectAll();
        }

        /// <summary>
        /// 放送番号テキストボックス Enterキーで接続
        /// </summary>
        private void tsTextBox_LiveNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter connects to whatever is in the box.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;  //ビープ音を鳴らさない
                tsButton_ConnectLive.PerformClick();
            }
        }

        /// <summary>
        /// 放送番号テキストボックス Ctrl+Aで全選択
        /// </summary>
        private void tsTextBox_LiveNum_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all, checked on key up.
            if (e.KeyData == (Keys.Control | Keys.A))
                tsTextBox_LiveNum.SelectAll();
        }
        #endregion


        #region 放送接続処理
        /// <summary>
        /// 放送接続ボタンクリック処理 クッキー取得と接続は別スレッドで行い、結果は GetLiveInfo で表示する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsButton_ConnectLive_Click(object sender, EventArgs e)
        {
            // lv123, 123 and watch page URLs all give lv123.
            string liveNum = null;
            // The first run of lv and digits anywhere in the text is taken, so text holding lv7
            // and later lv8 gives lv7; text of digits only gets lv put in front. Any other text
            // shows an error and changes nothing.
            Match match = Regex.Match(tsTextBox_LiveNum.Text, @"lv\d+");
            if (match.Success)
                liveNum = match.Value;
            else if (Regex.IsMatch(tsTextBox_LiveNum.Text, @"^\d+$"))
                liveNum = "lv" + tsTextBox_LiveNum.Text;
            else
            {
                MessageBox.Show("放送番号またはURLが正しくありません。", "放送番号エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The old broadcast is torn down before the new one starts: disconnect if connected,
            // drop liveComment, empty the all-rooms list, the user pursuit windows and the main
            // grid rows, so row indexes begin again at zero for the new list.
            if (tsButton_DisconnectLive.Enabled)  //接続中の場合は先に切断
                DisconnectLive();
            liveComment = null;
            lc_AllRoomsList.Clear();
            commentContainer.CommentDGV.InitialiseUserPursuitFormList();
            commentContainer.CommentDGV.DGV.Rows.Clear();  //前の放送のコメントを消す

            // The worker ends with GetLiveInfo, so the click returns at once; a second launch's
            // hand-off through ConnectNew_SingleInstance does not wait for the network.
            tsButton_ConnectLive.Enabled = false;
            // The connect button, disabled just above, stays off until GetLiveInfo turns it back
            // on, and the status bar shows the number being connected.
            Cursor = Cursors.AppStarting;
            tsStatusLabel.Text = liveNum + " に接続しています...";
            Thread thread = new Thread(new ParameterizedThreadStart(Thread_ConnectLive));
            // A background thread does not keep the process alive if the window closes during the
            // connect.
            thread.IsBackground = true;
            thread.Start(liveNum);
        }


        /// <summary>
        /// 接続スレッド クッキーを取得し、放送(全部屋表示なら各部屋)に接続する
        /// </summary>
        /// <param name="liveNumObj">放送番号</param>
        private void Thread_ConnectLive(object liveNumObj)
        {
            // Runs on the worker thread started by tsButton_ConnectLive_Click and ends by queueing
            // GetLiveInfo with the result to the UI thread. Cookies are fetched here; with none,
            // liveComment stays null and result stays false, which GetLiveInfo reports as a cookie
            // error.
            string liveNum = (string)liveNumObj;
            bool result = false;

            GetNicoCookie();
            if (nicoCookieList.Count > 0)
            {
                // In all-rooms mode the own seat's connection does not write the community NG file:
                // the merged liveComment made below owns it.
                NiconamaComment lc = new NiconamaComment(ref nicoCC, liveNum, !appSetting.IsShowedAllRoomComments);
                // On failure lc is still stored in liveComment below, so GetLiveInfo can show its
                // StatusMsg.
                result = lc.GetComment();
                if (result && appSetting.IsShowedAllRoomComments)
                {
                    // The other rooms are joined from the own seat's connection, then one
                    // NiconamaComment gathers every room's comments (AddAllRoomComment).
                    lc_AllRoomsList.Add(lc);
                    // Walks the room labels from Arena to StandingC in enum order and skips the
                    // room the own seat is in; a room whose GetComment fails is left out of
                    // lc_AllRoomsList.
                    for (RoomLabels room = RoomLabels.Arena; room <= RoomLabels.StandingC; room++)
                    {
                        if (room == lc.RoomLabel)
                            continue;
                        NiconamaComment roomComment = new NiconamaComment(ref nicoCC, liveNum, false);
                        if (roomComment.GetComment(ref lc, room))
                            lc_AllRoomsList.Add(roomComment);
                    }
                    // allRooms becomes liveComment, while the separate connections, the own seat's
                    // included, stay in lc_AllRoomsList for lc_AllRooms_ShowCommentEvent and
                    // DisconnectLive.
                    NiconamaComment allRooms = new NiconamaComment(ref nicoCC, liveNum);
                    allRooms.InitializeForAllRooms(ref lc);
                    lc = allRooms;
                }
                if (result)
                    lc.GetOfficialNG();  //公式NGワード取得
                // liveComment is assigned on this thread before the BeginInvoke below, so
                // GetLiveInfo reads the new value on the UI thread.
                liveComment = lc;
            }
            BeginInvoke(new GetLiveInfoDelegate(GetLiveInfo), new object[] { result });
        }


        /// <summary>
        /// 接続結果の表示 失敗ならメッセージ、成功なら放送情報とコメント欄を用意する
        /// </summary>
        /// <param name="result">接続できたか</param>
        private void GetLiveInfo(bool result)
        {
            // Runs on the UI thread after Thread_ConnectLive. The button, cursor and status text
            // are reset whatever the result.
            tsButton_ConnectLive.Enabled = true;
            Cursor = Cursors.Default;
            tsStatusLabel.Text = string.Empty;
            if (!result)
            {
                // On failure a null liveComment means no cookies were found, a non-null one means
                // the connect failed and its StatusMsg is shown; either way liveComment is
                // cleared.
                if (liveComment == null)  //クッキーが無い場合
                    MessageBox.Show("ニコニコ動画のクッキーを取得できませんでした。\n\n設定メニューの「クッキー取得先の選択」で取得先を選んでください。", "クッキー取得エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("接続できませんでした。\n\n" + liveComment.StatusMsg, "コメント受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                liveComment = null;
                return;
            }

            // IsPresenter is true only when IsOwner is the string "1".
            liveComment.IsPresenter = liveComment.PlayerStatus.Stream.IsOwner.Equals("1");
            ShowLiveInfo();
            ShowNGList();  //コミュニティNGも表示

            // The container's controls are reset, given the new connection and brought in line
            // with the comment and sending options before any comment reaches the grid.
            commentContainer.InitialiseControlStatus();
            commentContainer.SetNiconamaComment(ref liveComment);
            commentContainer.SetCommentOptionStatus();
            commentContainer.SetCommentSendingControlStatus();

            //部屋ボタン (全部屋表示の時は不要)
            button_RoomArena.Visible = button_RoomStandingA.Visible = button_RoomStandingB.Visible = button_RoomStandingC.Visible = !appSetting.IsShowedAllRoomComments;
            // The all-rooms total is shown only in all-rooms mode, the mode in which the room
            // buttons are hidden.
            label_AllRoomTotalCommentNumLabel.Visible = label_AllRoomTotalCommentNum.Visible = appSetting.IsShowedAllRoomComments;
            // Mono leaves hidden controls where they were when the window is resized: put them back on the rows of their neighbours.
            button_RoomArena.Top = button_RoomStandingA.Top = button_RoomStandingB.Top = button_RoomStandingC.Top = label_SeatingList.Top - 1;
            label_AllRoomTotalCommentNumLabel.Top = label_AllRoomTotalCommentNum.Top = label_TotalCommentNumLabel.Top;
            // From here tsButton_DisconnectLive.Enabled is true, which the rest of the form reads
            // as connected.
            tsButton_DisconnectLive.Enabled = true;
            tsButton_SearchUser.Enabled = true;
            tsButton_AddNamaAlertFavorite.Enabled = true;
            // The stopwatch restarts from zero for the new broadcast.
            stopWatch.Reset();
            stopWatch.Start();

            // Comments that arrived while connecting are taken up here: every event carries the
            // whole list, so one call with the list so far catches up.
            liveComment.ShowComment += new NicoMessageServerConnecter.ShowCommentEventHandler(liveComment_ShowCommentEvent);
            // In all-rooms mode each room connection is subscribed and caught up with one direct
            // call, and the merged liveComment gets their comments through AddAllRoomComment;
            // otherwise liveComment itself is caught up directly.
            if (appSetting.IsShowedAllRoomComments)
            {
                for (int i = 0; i < lc_AllRoomsList.Count; i++)
                {
                    lc_AllRoomsList[i].ShowComment += new NicoMessageServerConnecter.ShowCommentEventHandler(lc_AllRooms_ShowCommentEvent);
                    lc_AllRooms_ShowCommentEvent(lc_AllRoomsList[i], new NicoMessageServerConnecter.ShowCommentEventArgs(lc_AllRoomsList[i].LiveCommentDataList));
                }
            }
            else
                liveComment_ShowCommentEvent(liveComment, new NicoMessageServerConnecter.ShowCommentEventArgs(liveComment.LiveCommentDataList));

            // Community info and icon are fetched on another background thread with the new
            // connection.
            Thread thread = new Thread(new ParameterizedThreadStart(Thread_GetCommunityInfo));
            thread.IsBackground = true;
            thread.Start(liveComment);
            // The heartbeat worker is started only if it is idle, with the current timer count.
            if (!bw_GetHeartBeat.IsBusy)
                bw_GetHeartBeat.RunWorkerAsync(oneSecCount);

            // Plugins are told of the connection last, once the grid and labels are ready.
            if (broadcastConnected != null)
                broadcastConnected(this, EventArgs.Empty);
        }


        /// <summary>
        /// 放送情報(タイトル、開始時刻、座席、放送者)を上部に表示する 接続時とログを開いた時
        /// </summary>
        private void ShowLiveInfo()
        {
            // Fills the upper info labels from the loaded broadcast; used after a connect and
            // after opening a log.
            label_Title.Text = liveComment.LiveInfo.Title;
            label_StartTime.Text = NicoTime.ToDateTimeString(liveComment.PlayerStatus.Stream.StartTime, "yyyy/MM/dd HH:mm:ss") + " 開始";
            label_SeatingList.Text = liveComment.PlayerStatus.User.RoomLabel;
            linkLabel_Broadcaster.Text = liveComment.LiveInfo.BroadcasterName;
            linkLabel_CommunityTitle.Text = liveComment.LiveInfo.CommunityInfo.Title;
            // The all-rooms count is placed 4 pixels right of its label.
            label_AllRoomTotalCommentNum.Left = label_AllRoomTotalCommentNumLabel.Right + 4;
            // The same rules as unfolding the upper info in panel_UpperFolder_Click.
            if (appSetting.Form.UpperInfoStatus)
            {
                // The member-only label, broadcaster items and illustration page are set only
                // while the upper info is unfolded.
                label_MemberOnly.Visible = liveComment.LiveInfo.IsMemberOnly;
                bool isCommunity = liveComment.LiveInfo.CommunityInfo.Type == CommunityType.Community;
                label_BroadcasterLabel.Visible = linkLabel_Broadcaster.Visible = isCommunity;
                label_IllustUserPage.Visible = isCommunity && !string.IsNullOrEmpty(liveComment.PlayerStatus.Stream.OwnerId);
            }
            // These two buttons stay enabled after a disconnect, since DisconnectLive keeps
            // liveComment.
            tsButton_OpenLivePage.Enabled = true;
            tsButton_CommentUserList.Enabled = true;
        }


        /// <summary>
        /// コミュニティ情報取得スレッド 情報とアイコンを取得する
        /// </summary>
        /// <param name="lcObj">接続した放送</param>
        private void Thread_GetCommunityInfo(object lcObj)
        {
            // Runs on a background thread with the connection it was started for.
            NiconamaComment lc = (NiconamaComment)lcObj;
            bool result = lc.GetCommunityInfo();
            // The info result is queued to GetCommunityInfo; the community page is fetched for its
            // icon only when the info was got.
            BeginInvoke(new GetCommunityInfoDelegate(GetCommunityInfo), new object[] { result, !string.IsNullOrEmpty(lc.LiveInfo.CommunityInfo.Level) });
            if (!result)
                return;
            NicoExtractCommunityPage communityPage = new NicoExtractCommunityPage(ref nicoCC, lc.LiveInfo.CommunityInfo.Num);
            BeginInvoke(new GetCommunityIconDelegate(GetCommunityIcon), new object[] { communityPage.GetCommunityIcon() });
        }


        /// <summary>
        /// コミュニティ情報の表示
        /// </summary>
        /// <param name="result">取得できたか</param>
        /// <param name="hasLevel">レベルがあるか(チャンネルには無い)</param>
        private void GetCommunityInfo(bool result, bool hasLevel)
        {
            // Reads the community info from liveComment on the UI thread. On failure only the
            // status text changes and the previous labels stay.
            CommunityInfo communityInfo = liveComment.LiveInfo.CommunityInfo;
            if (!result)
            {
                tsStatusLabel.Text = communityInfo.StatusMsg;
                return;
            }
            linkLabel_CommunityTitle.Text = communityInfo.Title;
            label_CommunityEstablishmentDay.Text = communityInfo.EstablishmentDay;
            // The level label is "Lv." plus the level when hasLevel is true, else empty.
            label_CommunityLevel.Text = hasLevel ? "Lv." + communityInfo.Level : string.Empty;
            label_CommunityParticipationMembersNum.Text = "メンバー " + communityInfo.ParticipationMembersNum + "人";
            // The community line is laid out left to right after the title.
            label_CommunityEstablishmentDay.Left = linkLabel_CommunityTitle.Right + 6;
            // Example: a title ending at x 120 puts the establishment day at 126, and each later
            // label starts 6 pixels right of the one before it.
            label_CommunityLevel.Left = label_CommunityEstablishmentDay.Right + 6;
            label_CommunityParticipationMembersNum.Left = label_CommunityLevel.Right + 6;
        }


        /// <summary>
        /// コミュニティアイコンの表示
        /// </summary>
        /// <param name="bitmap">アイコン (取れなければ null)</param>
        private void GetCommunityIcon(Bitmap bitmap)
        {
            // A null bitmap clears the picture and hides it; a non-null one is shown only while
            // the upper info is unfolded.
            pictureBox_CommunityIcon.Image = bitmap;
            pictureBox_CommunityIcon.Visible = appSetting.Form.UpperInfoStatus && bitmap != null;
        }
        #endregion


        #region コメント受信処理
        /// <summary>
        /// コメント受信時 (受信スレッド) 追加分の下処理をして、表示は UI スレッドに任せる
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">受信済みの全コメント</param>
        private void liveComment_ShowCommentEvent(object sender, NicoMessageServerConnecter.ShowCommentEventArgs e)
        {
            // As in Form_OtherRoom: only entries that are not rows yet get the additional processing.
            for (int i = commentContainer.CommentDGV.DGV.Rows.Count; i < e.CommentDataList.Count; i++)
            {
                // Normally runs on the receiving thread; GetLiveInfo and OpenCommentLogFile also
                // call it on the UI thread to catch up. The event carries the whole list so far,
                // and entries from the current row count on get their extra processing here before
                // the full list is queued to AddCommentDGV.
                LiveCommentData commentData = e.CommentDataList[i];
                commentContainer.CommentDGV.ShowCommentEvent_CommentDataAdditionalProcessing(ref commentData);
            }
            // BeginInvoke does not wait, so the receiving thread goes on while the UI thread adds
            // the rows.
            BeginInvoke(new AddCommentDGVDelegate(AddCommentDGV), new object[] { e.CommentDataList });
        }


        /// <summary>
        /// 全部屋表示の時の各部屋のコメント受信 まだ渡していない分をまとめ役の liveComment に加える
        /// </summary>
        /// <param name="sender">受信した部屋の接続</param>
        /// <param name="e">その部屋で受信済みの全コメント</param>
        private void lc_AllRooms_ShowCommentEvent(object sender, NicoMessageServerConnecter.ShowCommentEventArgs e)
        {
            // Passes each room's newly received comments on to the merged liveComment.
            // LatestCommentCount is how many of the room's entries were passed before; at 10 with
            // 14 received, entries 10 to 13 are passed and the count becomes 14.
            NiconamaComment roomComment = (NiconamaComment)sender;
            // Rooms receive on their own threads; one at a time adds to the merged list.
            lock (lc_AllRoomsList)
            {
                List<LiveCommentData> newComments = e.CommentDataList.GetRange(roomComment.LatestCommentCount, e.CommentDataList.Count - roomComment.LatestCommentCount);
                roomComment.LatestCommentCount = e.CommentDataList.Count;
                liveComment.AddAllRoomComment(ref newComments);
            }
        }


        /// <summary>
        /// コメントをデータグリッドビューに追加する (Form_OtherRoom.AddCommentDGV と同じ手順に、読み上げとプラグイン通知)
        /// </summary>
        /// <param name="commentDataList">受信済みの全コメント</param>
        private void AddCommentDGV(List<LiveCommentData> commentDataList)
        {
            // Runs on the UI thread. Rows are added from the current row count to the end of the
            // list, so row i matches entry i and a list already shown in part only adds its tail.
            // userId is declared once and passed by ref to the editing and adding calls of each
            // entry.
            string userId = null;
            Control_CommentDGV commentDGV = commentContainer.CommentDGV;

            for (int i = commentDGV.DGV.Rows.Count; i < commentDataList.Count; i++)
            {
                string bufDisplaySub = string.Empty;
                LiveCommentData commentData = commentDataList[i];
                commentDGV.AddDGV_CommentDataEditingProcessing(ref commentData, ref userId, ref bufDisplaySub, ref displayCommentSubstitution);
                // The entry is read again from the list before it is added.
                commentData = commentDataList[i];
                commentDGV.AddDGV_CommentData(ref commentData, ref userId);
                commentDGV.AddDGV_DisplayEditingProcessing(i, ref commonNGData);

                // On the first row the default selection is removed, and the wayback button is
                // enabled only while connected and when the first comment's number is above 1, so
                // earlier numbers exist.
                if (commentDGV.DGV.Rows.Count == 1)  //最初のコメントの場合
                {
                    commentDGV.DGV.ClearSelection();
                    tsButton_Wayback.Enabled = tsButton_DisconnectLive.Enabled && int.Parse(commentDataList[0].No) > 1;
                }
            }
            commentDGV.AutoDgvScroll();

            // 総コメント数は接続した部屋の最後のコメント番号 (全部屋表示でも他の部屋の番号にしない)
            int last = commentDataList.Count - 1;
            // Walks back from the end to the last comment on the own room's thread; if the last
            // two entries came from other rooms, the third from the end gives the number. With no
            // such comment the label shows 0.
            while (last >= 0 && commentDataList[last].Thread != liveComment.PlayerStatus.MS.Thread)
                last--;
            label_TotalCommentNum.Text = last < 0 ? "0" : commentDataList[last].No;
            // The all-rooms total is the length of the whole list.
            label_AllRoomTotalCommentNum.Text = commentDataList.Count.ToString();

            // Read-out and the plugin event follow each batch; plugins get the whole list, not
            // only the new tail.
            ReadOutComments();
            if (receivedComment != null)
                receivedComment(this, new Plugin.ReceivedCommentEventArgs(commentDataList));
        }
        #endregion


        #region 過去コメント取得処理
        /// <summary>
        /// 過去コメント取得ボタンクリック処理 今あるコメントより前の1000件を取得する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsButton_Wayback_Click(object sender, EventArgs e)
        {
            // Asks for older comments with the wait cursor on; they arrive through
            // liveComment_WaybackCommentEvent. A false result shows the connection's StatusMsg.
            Cursor = Cursors.WaitCursor;
            bool result = liveComment.GetWaybackComment(new NicoMessageServerConnecter.ShowCommentEventHandler(liveComment_WaybackCommentEvent));
            Cursor = Cursors.Default;
            if (!result)
                MessageBox.Show("過去のコメントを取得できませんでした。\n\n" + liveComment.StatusMsg, "コメント受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// 過去コメント受信時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">取得した過去のコメント</param>
        private void liveComment_WaybackCommentEvent(object sender, NicoMessageServerConnecter.ShowCommentEventArgs e)
        {
            // Hands the older comments to the UI thread, where InsertCommentDGV puts them at the
            // top.
            BeginInvoke(new InsertCommentDGVDelegate(InsertCommentDGV), new object[] { e.CommentDataList });
        }


        /// <summary>
        /// 過去のコメントをデータグリッドビューの先頭に挿入する
        /// </summary>
        /// <param name="commentDataList">取得した過去のコメント (古い順)</param>
        private void InsertCommentDGV(List<LiveCommentData> commentDataList)
        {
            // Inserts the older comments as rows 0 to n-1 in list order; each goes through the
            // same official NG check and editing as a received comment.
            string userId = null;
            Control_CommentDGV commentDGV = commentContainer.CommentDGV;

            // The older comments went to the head of LiveCommentDataList, so row i is list entry i.
            for (int i = 0; i < commentDataList.Count; i++)
            {
                string bufDisplaySub = string.Empty;
                LiveCommentData commentData = commentDataList[i];
                commentDGV.ShowCommentEvent_CommentDataAdditionalProcessing(ref commentData);  //受信時と同じく公式NGワードを調べる
                commentDGV.AddDGV_CommentDataEditingProcessing(ref commentData, ref userId, ref bufDisplaySub, ref displayCommentSubstitution);
                commentData = commentDataList[i];
                commentDGV.InsertDGV_CommentData(i, ref commentData, ref userId);
                commentDGV.AddDGV_DisplayEditingProcessing(i, ref commonNGData);
            }
            // Example: a read-out start of 50 with 1000 older comments inserted becomes 1050, the
            // same comment as before.
            liveComment.ReadingOutStartIndex += commentDataList.Count;  //読み上げ位置も後ろにずれる
            // The button stays enabled while the first comment's number is above 1.
            tsButton_Wayback.Enabled = int.Parse(liveComment.LiveCommentDataList[0].No) > 1;

            // Plugins get only the inserted comments.
            if (waybackCommentReceived != null)
                waybackCommentReceived(this, new Plugin.ReceivedCommentEventArgs(commentDataList));
        }
        #endregion


        #region 放送切断処理
        /// <summary>
        /// 放送切断ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsButton_DisconnectLive_Click(object sender, EventArgs e)
        {
            DisconnectLive();
        }


        /// <summary>
        /// 放送を切断する ログの自動保存、コミュニティNGの書き込み、部屋の切断
        /// </summary>
        private void DisconnectLive()
        {
            // The connection object stays, so the log can still be saved and the NG lists edited.
            if (appSetting.CommentLogAutoSave)
            {
                // Callers check tsButton_DisconnectLive.Enabled first, since liveComment must be
                // loaded. The auto-saved log is named from the stream ID and room label: ID S in
                // room R gives ncvLog_S-R.xml, joined to the log folder path as stored.
                string logFileName = AppSettingDir.CommentLogDirPath + "ncvLog_" + liveComment.PlayerStatus.Stream.Id + "-" + liveComment.PlayerStatus.User.RoomLabel + ".xml";
                CheckPath.IsDirPath(AppSettingDir.CommentLogDirPath, true);  //保存フォルダが無ければ作る
                liveComment.WriteLogFile(ref logFileName);
            }
            // The rooms first: the merged liveComment writes the community NG file last.
            for (int i = 0; i < lc_AllRoomsList.Count; i++)
                lc_AllRoomsList[i].Close();
            // The merged connection is closed after the room connections.
            liveComment.Close();
            // Each room window disconnects as well.
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
                form_OtherRoomsList[i].DisconnectLive();

            // Buttons that need a live connection are switched off; liveComment, the live page
            // button and the user list button are kept, so the log can still be saved.
            commentContainer.InitialiseControlStatus();
            tsButton_DisconnectLive.Enabled = false;
            tsButton_Wayback.Enabled = false;
            tsButton_SearchUser.Enabled = false;
            tsButton_AddNamaAlertFavorite.Enabled = false;
            // With the stopwatch stopped and the timer returning early, the elapsed time label
            // keeps its last value.
            stopWatch.Stop();

            // Plugins are told of the disconnect last.
            if (broadcastDisConnected != null)
                broadcastDisConnected(this, EventArgs.Empty);
        }
        #endregion


        #region 1秒ごとの処理
        /// <summary>
        /// 1秒ごとの処理 経過時間、アクティブ人数、ハートビート、ユーザー名の取得
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void timer_OneSec_Tick(object sender, EventArgs e)
        {
            // Runs every second on the UI thread. oneSecCount rises even while disconnected, so
            // the 60 and 3 second steps below count from the start of the program, not from the
            // connect.
            oneSecCount++;
            if (!tsButton_DisconnectLive.Enabled)  //接続中でない場合
                return;

            // Elapsed time is the broadcast's base elapsed time plus time since connecting; 10
            // minutes of base plus 65 seconds gives 725 seconds for ToTimeString.
            TimeSpan elapsedTime = liveComment.BasicElapsedTime + stopWatch.Elapsed;
            label_ElapsedTime.Text = NicoTime.ToTimeString((int)elapsedTime.TotalSeconds);
            label_ActiveCount.Text = liveComment.GetActiveCount(appSetting.ActiveCountInterval).ToString();
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
                form_OtherRoomsList[i].ShowActiveCount();

            // With auto-update on, a heartbeat is requested every 60 ticks when the worker is
            // idle; a busy worker skips that turn.
            if (appSetting.HeartBeatAutoUpdateState && oneSecCount % 60 == 0 && !bw_GetHeartBeat.IsBusy)
                bw_GetHeartBeat.RunWorkerAsync(oneSecCount);

            // One user page every three seconds, so the lookups do not flood the site.
            if (userNameConvList.Count > 0 && oneSecCount % 3 == 0)
            {
                // One queued user ID is taken per turn on the UI thread; its page is read on a
                // pool thread and the result goes back to GetUserName.
                string userId = userNameConvList[0];
                userNameConvList.RemoveAt(0);
                int remainingCount = userNameConvList.Count;
                ThreadPool.QueueUserWorkItem(delegate
                {
                    // nicoCC is read when the pool thread runs, so a cookie refresh in between
                    // gives that call the new container.
                    NicoExtractUserPage user = new NicoExtractUserPage(ref nicoCC, userId);
                    user.GetUserInfo();
                    BeginInvoke(new GetUserNameDelegate(GetUserName), new object[] { userId, user, remainingCount });
                });
            }
        }


        /// <summary>
        /// アクティブ人数ラベルを設定する (Form_OtherRoom.SetActiveCountLabel と同じ)
        /// </summary>
        private void SetActiveCountLabel()
        {
            // The label holds the interval in minutes, e.g. 5 gives "アクティブ人数/5分", and the count is
            // placed 6 pixels right of it.
            label_ActiveCountLabel.Text = "アクティブ人数/" + appSetting.ActiveCountInterval.ToString() + "分";
            label_ActiveCount.Left = label_ActiveCountLabel.Right + 6;
        }
        #endregion


        #region ハートビート処理
        /// <summary>
        /// 来場者数更新ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_UpdateHeartBeat_Click(object sender, EventArgs e)
        {
            // Manual refresh, only while connected and when the worker is idle.
            if (tsButton_DisconnectLive.Enabled && !bw_GetHeartBeat.IsBusy)
                bw_GetHeartBeat.RunWorkerAsync(oneSecCount);
        }


        /// <summary>
        /// ハートビート取得 (ワーカースレッド)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">Argument: 要求した時の oneSecCount</param>
        private void bw_GetHeartBeat_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker's thread; the tick count of the request goes with the
            // result to GetHeartBeat.
            bool result = liveComment.GetHeartBeat();
            BeginInvoke(new GetHeartBeatDelegate(GetHeartBeat), new object[] { result, (int)e.Argument });
        }


        /// <summary>
        /// ハートビートの結果表示 放送が終わっていれば切断する
        /// </summary>
        /// <param name="result">false: 放送終了</param>
        /// <param name="oneSecCountBuff">要求した時の oneSecCount</param>
        private void GetHeartBeat(bool result, int oneSecCountBuff)
        {
            // On false the broadcast is disconnected if still connected; on true the viewer count
            // label is updated and plugins are told.
            tsStatusLabel.Text = liveComment.HeartBeat.StatusMsg;
            if (!result)
            {
                if (tsButton_DisconnectLive.Enabled)
                    DisconnectLive();
                return;
            }
            label_AudienceNumTotal.Text = liveComment.HeartBeat.WatchCount;
            if (heartBeatUpdated != null)
                heartBeatUpdated(this, EventArgs.Empty);
        }
        #endregion


        #region NGタブ処理
        /// <summary>
        /// NGユーザー・NGコメントのタブに全体NGと接続中のコミュニティNGを表示する
        /// </summary>
        private void ShowNGList()
        {
            // Rebuilds both NG tabs: the common entries first, then the loaded broadcast's
            // community entries, marked as community in the comment tab.
            dgv_NGUser.Rows.Clear();
            dgv_NGComment.Rows.Clear();
            AddNGListRows(commonNGData, false);
            if (liveComment != null && liveComment.CommunityNGData != null)
                AddNGListRows(liveComment.CommunityNGData, true);
        }


        /// <summary>
        /// NGリストの内容をNGタブに追加する
        /// </summary>
        /// <param name="ngData">NGリスト</param>
        /// <param name="isCommunity">コミュニティNGか</param>
        private void AddNGListRows(ConfigureOriginalNGWord ngData, bool isCommunity)
        {
            // User entries get two cells (source, time) and comment entries four (source, time,
            // community flag, regex flag), the order the delete and CellValueChanged handlers read
            // by index.
            foreach (ConfigureOriginalNGWord.NGClient client in ngData.NGClientList)
            {
                string registerTime = NicoTime.ToDateTimeString(client.RegisterTime, "yyyy/MM/dd HH:mm:ss");
                if (client.Type == NGType.User)
                    dgv_NGUser.Rows.Add(client.Source, registerTime);
                else
                    dgv_NGComment.Rows.Add(client.Source, registerTime, isCommunity, client.IsRegex);
            }
        }


        /// <summary>
        /// NGユーザー追加ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_NGUser_Click(object sender, EventArgs e)
        {
            // Empty text is ignored; otherwise the box is cleared after the add whether or not the
            // ID was registered.
            if (textBox_NGUser.Text == string.Empty)
                return;
            AddNgUser(textBox_NGUser.Text);
            textBox_NGUser.Clear();
        }


        /// <summary>
        /// NGコメント追加ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_NGComment_Click(object sender, EventArgs e)
        {
            // Same as the user button, for NG words.
            if (textBox_NGComment.Text == string.Empty)
                return;
            AddNgComment(textBox_NGComment.Text);
            textBox_NGComment.Clear();
        }


        /// <summary>
        /// NGユーザーを登録し、本体と各部屋のそのユーザーのコメントを隠す
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        private void AddNgUser(string userId)
        {
            // Numeric IDs go to the common list, others (184 IDs) to the community's list, the
            // same split as tsmi_DeleteNGUser_Click.
            int userIdNum;
            // A non-numeric ID with nothing loaded has no list to go to, so nothing is registered.
            ConfigureOriginalNGWord ngData = int.TryParse(userId, out userIdNum) ? commonNGData : (liveComment == null ? null : liveComment.CommunityNGData);
            // AddNGClient returning false, such as for an ID already listed, stops here before the
            // tab or grid changes.
            if (ngData == null || !ngData.AddNGClient(ref userId, NGType.User))  //登録先が無い、または登録済みの場合
                return;
            dgv_NGUser.Rows.Add(userId, NicoTime.ToDateTimeString(NicoTime.ToUnixTime(), "yyyy/MM/dd HH:mm:ss"));

            // Every main grid row of that user is hidden and flagged, rows being matched to
            // LiveCommentDataList by index.
            for (int i = 0; i < commentContainer.CommentDGV.DGV.Rows.Count; i++)
            {
                if (liveComment.LiveCommentDataList[i].UserId.Equals(userId))
                {
                    commentContainer.CommentDGV.DGV.Rows[i].Visible = false;
                    liveComment.LiveCommentDataList[i].IsNGUser = true;
                }
            }
            // Each room window gets the user too.
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
                form_OtherRoomsList[i].AddNgUser(ref userId);
        }


        /// <summary>
        /// NGコメントを全体NGに登録し、本体と各部屋の該当コメントを隠す
        /// </summary>
        /// <param name="word">NGワード</param>
        private void AddNgComment(string word)
        {
            // Words typed here or registered from a grid go to the common list as plain text, so
            // cells 2 and 3 are written false.
            if (!commonNGData.AddNGClient(ref word, NGType.Comment))  //登録済みの場合
                return;
            dgv_NGComment.Rows.Add(word, NicoTime.ToDateTimeString(NicoTime.ToUnixTime(), "yyyy/MM/dd HH:mm:ss"), false, false);
            // Hides the matching main grid rows, then tells each room window.
            HideNgCommentRows(word, false);
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
                form_OtherRoomsList[i].AddNgComment(ref word);
        }


        /// <summary>
        /// 本体のコメント欄でNGワードに該当する行を隠す 普通のワードは表示中の文、正規表現は元のコメントと照合する
        /// </summary>
        /// <param name="word">NGワード</param>
        /// <param name="isRegex">正規表現か</param>
        private void HideNgCommentRows(string word, bool isRegex)
        {
            // Matching rows are hidden and flagged; rows that do not match are left as they are,
            // so this never shows a row.
            DataGridView dgv = commentContainer.CommentDGV.DGV;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (!isRegex && dgv.Rows[i].Cells[3].Value.ToString().Contains(word) || isRegex && Regex.IsMatch(liveComment.LiveCommentDataList[i].Comment, word))
                {
                    dgv.Rows[i].Visible = false;
                    liveComment.LiveCommentDataList[i].IsNGComment = true;
                }
            }
        }


        /// <summary>
        /// NGコメントのチェックボックスを押した時、値をすぐ確定させて CellValueChanged を起こす
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_NGComment_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgv_NGComment.IsCurrentCellDirty)
                dgv_NGComment.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }


        /// <summary>
        /// NGコメントの「コミュ依存」「正規表現」変更時 登録先の移動、正規表現の切り替えとNGの再適用
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_NGComment_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the user's edit of the current check box: Mono also raises this event for each
            // cell that Rows.Add fills, before the later cells have their values.
            if (e.ColumnIndex < 2 || dgv_NGComment.CurrentCellAddress != new Point(e.ColumnIndex, e.RowIndex))
                return;
            // Column 2 moves the word between the common and community lists, keeping its regex
            // flag; column 3 switches the regex flag in the list the word is in, then hides the
            // matching main grid rows and tells the rooms.
            DataGridViewRow row = dgv_NGComment.Rows[e.RowIndex];
            string word = row.Cells[0].Value.ToString();
            bool isCommunity = (bool)row.Cells[2].Value;
            bool isRegex = (bool)row.Cells[3].Value;
            ConfigureOriginalNGWord communityNGData = liveComment == null ? null : liveComment.CommunityNGData;

            // With no community list loaded the move is not made.
            if (e.ColumnIndex == 2)  //コミュ依存
            {
                if (communityNGData == null)  //コミュニティに接続していない場合
                    return;
                (isCommunity ? commonNGData : communityNGData).DeleteNGClient(ref word, NGType.Comment);
                (isCommunity ? communityNGData : commonNGData).AddNGClient(ref word, NGType.Comment, isRegex);
                return;
            }
            (isCommunity ? communityNGData : commonNGData).EditNGClient(ref word, isRegex);  //正規表現
            // Rows are hidden only when a broadcast is loaded, since the match reads
            // LiveCommentDataList.
            if (liveComment != null)
                HideNgCommentRows(word, isRegex);
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
                form_OtherRoomsList[i].ChangeRegexNgComment(ref word, isRegex);
        }


        /// <summary>
        /// NGユーザー一覧 マウス押下時 行の無い所なら選択を外す
        /// </summary>
        private void dgv_NGUser_MouseDown(object sender, MouseEventArgs e)
        {
            // A press where HitTest finds no row (RowIndex below zero), such as below the last
            // row, clears the selection.
            if (dgv_NGUser.HitTest(e.X, e.Y).RowIndex < 0)
                dgv_NGUser.ClearSelection();
        }

        /// <summary>
        /// NGコメント一覧 マウス押下時 行の無い所なら選択を外す
        /// </summary>
        private void dgv_NGComment_MouseDown(object sender, MouseEventArgs e)
        {
            if (dgv_NGComment.HitTest(e.X, e.Y).RowIndex < 0)
                dgv_NGComment.ClearSelection();
        }

        /// <summary>
        /// NGユーザー一覧 セル右クリックでメニュー表示
        /// </summary>
        private void dgv_NGUser_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Both NG tabs share ShowNGCellMenu, each with its own menu.
            ShowNGCellMenu(dgv_NGUser, cms_DGVNGUserCell, e);
        }

        /// <summary>
        /// NGコメント一覧 セル右クリックでメニュー表示
        /// </summary>
        private void dgv_NGComment_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ShowNGCellMenu(dgv_NGComment, cms_DGVNGCommentCell, e);
        }


        /// <summary>
        /// 右クリックした行を選択に加えてメニューを出す (選択済みの行なら複数選択のまま)
        /// </summary>
        /// <param name="dgv">NG一覧</param>
        /// <param name="cms">出すメニュー</param>
        /// <param name="e">クリックされたセル</param>
        private static void ShowNGCellMenu(DataGridView dgv, ContextMenuStrip cms, DataGridViewCellMouseEventArgs e)
        {
            // Only right clicks on a row open the menu. A row already selected keeps the whole
            // multi-selection, so the copy and delete items act on all of it; an unselected row
            // becomes the only selection. The menu opens at the mouse's screen position.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0)
                return;
            if (!dgv.Rows[e.RowIndex].Selected)
            {
                dgv.ClearSelection();
                dgv.Rows[e.RowIndex].Selected = true;
            }
            cms.Show(Cursor.Position);
        }


        /// <summary>
        /// NG一覧の行描画前処理 フォーカス枠を描かない
        /// </summary>
        private void dataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }


        /// <summary>
        /// タブ切り替え時 NG一覧の既定の選択を外す
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs clears both NG selections.
            dgv_NGUser.ClearSelection();
            dgv_NGComment.ClearSelection();
        }
        #endregion


        #region コメント欄からの要求処理
        /// <summary>
        /// メッセージ表示要求 ステータスバーに出す
        /// </summary>
        private void commentDGV_MessageShowingEvent(object sender, Control_CommentDGV.MessageShowingEventArgs e)
        {
            tsStatusLabel.Text = e.Message;
        }

        /// <summary>
        /// 列の表示位置変更 設定に記録する
        /// </summary>
        private void commentDGV_CommentDgvColumnDisplayIndexChangedEvent(object sender, DataGridViewColumnEventArgs e)
        {
            // Stores each column's display position at the column's own index, as a byte; column 2
            // dragged to the front stores 0 at index 2.
            appSetting.DGV.DGV1OrderColumns[e.Column.Index] = (byte)e.Column.DisplayIndex;
        }

        /// <summary>
        /// 列の表示・非表示変更 列番号のビットで設定に記録する
        /// </summary>
        private void commentDGV_CommentDgvColumnDisplayChangedEvent(object sender, DataGridViewColumnEventArgs e)
        {
            // Bit n of DGV1ColumnState holds column n's visibility; showing column 3 sets bit
            // value 8, hiding it clears that bit and leaves the others.
            if (e.Column.Visible)
                appSetting.DGV.DGV1ColumnState |= 1 << e.Column.Index;
            else
                appSetting.DGV.DGV1ColumnState &= ~(1 << e.Column.Index);
        }

        /// <summary>
        /// コメント欄からのNGコメント登録
        /// </summary>
        private void commentDGV_NgCommentRegistrationEvent(object sender, Control_CommentDGV.NgRegistrationEventArgs e)
        {
            AddNgComment(e.Source);
        }

        /// <summary>
        /// コメント欄からのNGユーザー登録
        /// </summary>
        private void commentDGV_NgUserRegistrationEvent(object sender, Control_CommentDGV.NgRegistrationEventArgs e)
        {
            AddNgUser(e.Source);
        }

        /// <summary>
        /// ユーザー設定の変更 全てのコメント欄に反映して保存する
        /// </summary>
        private void commentDGV_UserSettingChangedEvent(object sender, Form_UserPursuit.UserSettingChangedEventArgs e)
        {
            // The change reaches every grid through ApplyUserSetting and the user settings are
            // saved at once.
            UserSetting.UserData userData = e.UserData;
            // A deleted entry no longer has an index.
            ApplyUserSetting(ref userData, e.SettingStatus == UserSettingStatus.Delete ? -1 : e.IndexOfUS);
            userSetting.WriteUserSettingFile();
        }

        /// <summary>
        /// ユーザー設定一覧の更新 全てのユーザー設定を反映して保存する
        /// </summary>
        private void commentDGV_UserSettingListUpdatingEvent(object sender, EventArgs e)
        {
            ApplyUserSettingList();
        }

        /// <summary>
        /// コメント欄でユーザー名(@コテハン)を得た時 ユーザー設定に登録する
        /// </summary>
        private void commentDGV_UserNameGotEvent(object sender, Control_CommentDGV.UserNameEventArgs e)
        {
            // A name found in a comment is registered the same way as one fetched from a user
            // page.
            RegisterUserName(e.UserId, e.UserName);
        }

        /// <summary>
        /// ユーザー名を取得するユーザーの追加 timer_OneSec_Tick が順に取得する
        /// </summary>
        private void commentDGV_UserNameConvListAddingEvent(object sender, Control_CommentDGV.UserNameEventArgs e)
        {
            // An ID already queued is not added again; timer_OneSec_Tick takes one ID every 3
            // seconds.
            if (!userNameConvList.Contains(e.UserId))
                userNameConvList.Add(e.UserId);
        }


        /// <summary>
        /// User IDs registered when the user setting list window opened; set in
        /// tsmi_OpenUserSettingList_Click and read in Form_UserSettingList_Closed.
        /// </summary>
        private List<string> userIdsInUserSettingList;  //一覧を開いた時に登録のあったユーザー

        /// <summary>
        /// ユーザー設定一覧フォームが閉じられた時 一覧での編集・削除を全てのコメント欄に反映して保存する
        /// (一覧には閉じるボタンしかない) 一覧で登録を削除されたユーザーの行はIDと既定の色に戻す
        /// </summary>
        private void Form_UserSettingList_Closed(object sender, EventArgs e)
        {
            // For each commenting user of the loaded broadcast, one that was registered when the
            // window opened but is no longer found is reset with an empty UserData and index -1.
            // With nothing loaded the loop does not run, but every remaining entry is still
            // applied and saved below.
            for (int i = 0; liveComment != null && i < liveComment.CommnetUseres.CommnetUserDataList.Count; i++)
            {
                UserSetting.UserData userData = new UserSetting.UserData();
                userData.UserId = liveComment.CommnetUseres.CommnetUserDataList[i].CommentData.UserId;
                // The lookup uses the stream's default community, the field RegisterUserName also
                // uses.
                if (userIdsInUserSettingList.Contains(userData.UserId) && userSetting.IndexOfUserID(ref userData.UserId, ref liveComment.PlayerStatus.Stream.DefaultCommunity) < 0)
                    ApplyUserSetting(ref userData, -1);
            }
            ApplyUserSettingList();
        }


        /// <summary>
        /// ユーザー設定を本体と各部屋のコメント欄に反映する
        /// </summary>
        /// <param name="userData">ユーザー設定</param>
        /// <param name="usIndex">ユーザー設定一覧での位置 (削除なら -1)</param>
        private void ApplyUserSetting(ref UserSetting.UserData userData, int usIndex)
        {
            // The main grid, its user pursuit windows and each room window get the same data and
            // index; -1 means the entry is gone.
            commentContainer.CommentDGV.ApplyUserSetting(ref userData, usIndex);
            commentContainer.CommentDGV.ApplyUserSettingToPursuitUserForm(ref userData, usIndex);
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
                form_OtherRoomsList[i].ApplyEditingUserSetting(ref userData, usIndex);
        }


        /// <summary>
        /// 全てのユーザー設定を反映して保存する
        /// </summary>
        private void ApplyUserSettingList()
        {
            // Each entry is applied at its own index, then the file is written once.
            for (int i = 0; i < userSetting.UserDataList.Count; i++)
            {
                UserSetting.UserData userData = userSetting.UserDataList[i];
                ApplyUserSetting(ref userData, i);
            }
            userSetting.WriteUserSettingFile();
        }


        /// <summary>
        /// ユーザー名をユーザー設定に登録して反映する 登録済みなら上書き設定の時だけ書き換える
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="userName">ユーザー名</param>
        private void RegisterUserName(string userId, string userName)
        {
            // A null default community becomes an empty string before the lookup.
            string communityNum = liveComment.PlayerStatus.Stream.DefaultCommunity ?? string.Empty;
            int usIndex = userSetting.IndexOfUserID(ref userId, ref communityNum);
            if (usIndex >= 0)
            {
                // An existing entry keeps its background colour and is renamed only when overwrite
                // is on.
                if (!appSetting.IsOverwriteUserNameReg)
                    return;
                userSetting.EditUserSetting(userSetting.UserDataList[usIndex].BGColor, ref userName, ref userId, usIndex);
            }
            else
            {
                // A new entry gets a random colour when auto colour is on, else Color.Empty; it is
                // appended, so its index is the last one.
                Color bgColor = appSetting.BackColorAutoRegistration ? UserSetting.GetRandomBackColor() : Color.Empty;
                userSetting.AddUserSetting(bgColor, ref userName, ref userId, liveComment.LiveInfo.CommunityInfo.Type, ref communityNum);
                usIndex = userSetting.UserDataList.Count - 1;
            }
            UserSetting.UserData userData = userSetting.UserDataList[usIndex];
            ApplyUserSetting(ref userData, usIndex);
            // Saved after every registration.
            userSetting.WriteUserSettingFile();
        }


        /// <summary>
        /// ユーザーページから取得したユーザー名の登録
        /// </summary>
        /// <param name="userId">ユーザーID</param>
        /// <param name="user">ユーザーページ</param>
        /// <param name="remainingCount">取得待ちの残り件数</param>
        private void GetUserName(string userId, NicoExtractUserPage user, int remainingCount)
        {
            // An empty nickname, as from a page that gave none, registers nothing, but the
            // progress text still updates.
            if (!string.IsNullOrEmpty(user.Nickname))
                RegisterUserName(userId, user.Nickname);
            tsStatusLabel.Text = remainingCount > 0 ? "ユーザー名を取得しています (残り " + remainingCount + " 件)" : "ユーザー名の取得が終わりました";
        }


        /// <summary>
        /// ユーザー名取得ボタンクリック処理 名前の無い生IDのユーザーを取得待ちに加える
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsButton_SearchUser_Click(object sender, EventArgs e)
        {
            // Queues each numeric user ID among the comments so far that is not queued yet and has
            // no user setting; IDs 123, abc and 123 queue 123 once.
            string communityNum = liveComment.PlayerStatus.Stream.DefaultCommunity ?? string.Empty;
            // The count is read first, so comments added during the loop are not looked at.
            int count = liveComment.LiveCommentDataList.Count;  //受信スレッドが追加する前の件数
            for (int i = 0; i < count; i++)
            {
                string userId = liveComment.LiveCommentDataList[i].UserId;
                int userIdNum;
                if (int.TryParse(userId, out userIdNum) && !userNameConvList.Contains(userId) && userSetting.IndexOfUserID(ref userId, ref communityNum) < 0)
                    userNameConvList.Add(userId);
            }
        }


        /// <summary>
        /// コメント書き込みユーザー一覧ボタンクリック処理
        /// </summary>
        private void tsButton_CommentUserList_Click(object sender, EventArgs e)
        {
            commentContainer.CommentDGV.ShowCommentUserList();
        }
        #endregion


        #region コメント読み上げ処理
        /// <summary>
        /// 読み上げボタンクリック処理 ON/OFF を切り替える (ONにした時点より後のコメントを読む)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsButton_ReadOut_Click(object sender, EventArgs e)
        {
            // Toggles read-out. The start index moves to the current row count either way, so
            // turning it on reads only comments that arrive afterwards.
            appSetting.ReadingOut.IsReadingOut = !appSetting.ReadingOut.IsReadingOut;
            tsButton_ReadOut.Checked = appSetting.ReadingOut.IsReadingOut;
            if (liveComment != null)
                liveComment.ReadingOutStartIndex = commentContainer.CommentDGV.DGV.Rows.Count;
        }


        /// <summary>
        /// まだ読み上げていないコメントを読み上げる 接続前の過去コメントは読まない
        /// </summary>
        private void ReadOutComments()
        {
            // Called after each batch of rows. The start index moves to the row count before the
            // on/off check, so comments that arrive while read-out is off are passed over for
            // good.
            DataGridView dgv = commentContainer.CommentDGV.DGV;
            int startIndex = liveComment.ReadingOutStartIndex;
            liveComment.ReadingOutStartIndex = dgv.Rows.Count;  //一件ずつ一度だけ
            if (!appSetting.ReadingOut.IsReadingOut)
                return;
            for (int i = startIndex; i < dgv.Rows.Count; i++)
            {
                LiveCommentData commentData = liveComment.LiveCommentDataList[i];
                // Comments dated before the player status time, compared as long numbers, are not
                // read.
                if (long.Parse(commentData.Date) < long.Parse(liveComment.PlayerStatus.Time))
                    continue;
                // Cell 3 gives the comment as displayed; a null text means the comment is not to
                // be read.
                string text = GetReadingOutText(commentData, dgv.Rows[i].Cells[3].Value.ToString());
                if (text == null)
                    continue;
                // With the Bouyomityan app type the text goes to the client; otherwise it is
                // passed to the process at SofTalkAppPath with the /W: switch.
                if (appSetting.ReadingOut.AppType == ReadingOutApp.Bouyomityan)
                {
                    try
                    {
                        // The client is made on first use and kept in bouyomiChan for later
                        // comments.
                        if (bouyomiChan == null)
                            bouyomiChan = new BouyomiChanClient();
                        bouyomiChan.AddTalkTask(text);
                    }
                    catch (System.Runtime.Remoting.RemotingException)
                    {
                        // 棒読みちゃんが起動していない場合: 読み上げを止めて一度だけ知らせる
                        appSetting.ReadingOut.IsReadingOut = tsButton_ReadOut.Checked = false;
                        MessageBox.Show("棒読みちゃんに接続できませんでした。\n\n棒読みちゃんを起動してから読み上げをONにしてください。", "コメント読み上げエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                    Process.Start(appSetting.ReadingOut.SofTalkAppPath, "/W:" + text);
            }
        }


        /// <summary>
        /// 読み上げ設定に従って読み上げる文を作る 読まないコメントは null
        /// </summary>
        /// <param name="commentData">コメント</param>
        /// <param name="displayComment">コメント欄に表示中の文</param>
        /// <returns>読み上げる文</returns>
        private string GetReadingOutText(LiveCommentData commentData, string displayComment)
        {
            // Checks run in order and the first one that fails returns null: NG flags, official NG
            // words unless allowed, the share score, the kind of speaker, line breaks, and the
            // user setting's read-out flag.
            AppSetting.ReadingOutSetting readingOut = appSetting.ReadingOut;
            if (commentData.IsNGUser || commentData.IsNGComment)
                return null;
            // Example for the share check below: a score of -5000 is dropped at Moderate (at or
            // below -4800) and Strong (at or below -1000) but read at Weak (above -10000).
            if (commentData.IsOfficialNGWord && !readingOut.IsNGWordReadOut)
                return null;
            // Hidden by NG share at the chosen level, with the same scores as the grid's levels.
            if (readingOut.ShareLevel == NGShareLevels.Weak && commentData.Score <= -10000
                || readingOut.ShareLevel == NGShareLevels.Moderate && commentData.Score <= -4800
                || readingOut.ShareLevel == NGShareLevels.Strong && commentData.Score <= -1000)
                return null;
            // Premium values 2 to 7 count as special.
            bool isSpecial = commentData.Premium > 1 && commentData.Premium < 8;  //運営・放送者のコメント
            bool isReadOut;
            // Order matters: a BSP comment goes by the BSP flag even when special, and a special
            // comment starting with /telop goes by the telop flag rather than the presenter one.
            if (commentData.IsBSP)
                isReadOut = readingOut.IsBSPReadOut;
            else if (isSpecial && commentData.Comment.StartsWith("/telop"))
                isReadOut = readingOut.IsTelopReadOut;
            else if (isSpecial)
                isReadOut = readingOut.IsPresenterReadOut;
            else
                isReadOut = readingOut.IsUserReadOut;
            if (!isReadOut)
                return null;
            // Line breaks are looked for in the displayed text, not the raw comment.
            if (readingOut.IsNotIncludeLinefeedReadOut && displayComment.Contains("\n"))
                return null;

            string text = displayComment;
            string userId = commentData.UserId;
            string communityNum = liveComment.PlayerStatus.Stream.DefaultCommunity ?? string.Empty;
            int usIndex = userSetting.IndexOfUserID(ref userId, ref communityNum);
            if (usIndex >= 0 && !userSetting.UserDataList[usIndex].IsReadOut)  //読み上げないユーザー
                return null;
            // With nickname read-out on, a non-empty nickname is put in front with a space; "abc"
            // and "hello" give "abc hello".
            if (readingOut.IsNicknameReadOut && usIndex >= 0 && userSetting.UserDataList[usIndex].NickName != string.Empty)
                text = userSetting.UserDataList[usIndex].NickName + " " + text;
            // Each match of the pattern is removed; an empty pattern skips this step.
            if (readingOut.ReplaceEmptyRegex != string.Empty)
                text = Regex.Replace(text, readingOut.ReplaceEmptyRegex, string.Empty);
            // Example: limit 10 and a 15-character text keep the first 10 characters, then
            // PostString is appended.
            if (readingOut.IsReadingOutRestricted && text.Length > readingOut.LimitationNum)
                text = text.Substring(0, readingOut.LimitationNum) + readingOut.PostString;
            return text;
        }
        #endregion


        #region ニコ生アラート お気に入り追加処理
        /// <summary>
        /// 接続中の放送のコミュニティをニコ生アラートのお気に入りに追加する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsButton_AddNamaAlertFavorite_Click(object sender, EventArgs e)
        {
            // Adds the stream's default community through the alert client, reporting success or
            // the client's StatusMsg.
            string communityNum = liveComment.PlayerStatus.Stream.DefaultCommunity;
            if (namaAlertClient.AddFavoriteCommunity(communityNum))
                MessageBox.Show(communityNum + " をニコ生アラートのお気に入りに追加しました。", "ニコ生アラート", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("ニコ生アラートのお気に入りに追加できませんでした。\n\n" + namaAlertClient.StatusMsg, "ニコ生アラート連携エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion


        #region クッキー取得処理
        /// <summary>
        /// 設定された取得先からニコニコのクッキーを取得し、nicoCookieList と nicoCC に入れる
        /// </summary>
        private void GetNicoCookie()
        {
            // Builds the cookie list from the chosen source: a login with the stored e-mail and
            // password, or one of three browser cookie files. A source that matches none leaves
            // the list empty. Called from the user setting list handler on the UI thread and from
            // the connect worker thread.
            AppSetting.LoginUserSetting loginUser = appSetting.LoginUser;
            List<Cookie> cookieList = new List<Cookie>();
            if (loginUser.CookieSource == NicoCookies.CookieType.Login)
                cookieList = NicoCookies.Login(loginUser.Email, loginUser.Password);
            else if (loginUser.CookieSource == NicoCookies.CookieType.Firefox)
                cookieList = NicoCookies.ReadCookieFile(loginUser.FirefoxCookieFilePath);
            else if (loginUser.CookieSource == NicoCookies.CookieType.Chrome)
                cookieList = NicoCookies.ReadCookieFile(loginUser.ChromeCookieFilePath);
            else if (loginUser.CookieSource == NicoCookies.CookieType.Opera)
                cookieList = NicoCookies.ReadCookieFile(loginUser.OperaCookieFilePath);

            // The list object is kept: the user setting list and cookie forms hold it.
            nicoCookieList.Clear();
            // Existing cookies are replaced, not merged.
            nicoCookieList.AddRange(cookieList);
            // A new CookieContainer replaces nicoCC on each call, filled from the same cookies.
            nicoCC = new CookieContainer();
            foreach (Cookie cookie in nicoCookieList)
                nicoCC.Add(cookie);
        }
        #endregion


        #region 放送ページを開く処理
        /// <summary>
        /// 放送ページを開くボタンクリック処理
        /// </summary>
        private void tsButton_OpenLivePage_Click(object sender, EventArgs e)
        {
            // Opens the watch page of the loaded stream ID.
            BrowserSetting.OpenBrowser("http://live.nicovideo.jp/watch/" + liveComment.PlayerStatus.Stream.Id);
        }
        #endregion


        #region コメントログ保存・読み込み処理
        /// <summary>
        /// コメントログ保存クリック処理 「名前をつけて保存」はXML、「テキスト形式で保存」は一行一コメントのテキスト
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_SaveCommentLog_Click(object sender, EventArgs e)
        {
            // Handles both save items; the sender being tsmi_SaveText means text. XML goes through
            // WriteLogFile with false; text is written from the grid rows.
            if (liveComment == null)  //保存するコメントが無い場合
                return;
            bool isText = sender == tsmi_SaveText;
            saveFileDialog_CommentLog.Filter = isText ? "テキスト ファイル(*.txt)|*.txt" : "XML ファイル(*.xml)|*.xml";
            saveFileDialog_CommentLog.InitialDirectory = CheckPath.IsDirPath(AppSettingDir.CommentLogDirPath, false) ? AppSettingDir.CommentLogDirPath : string.Empty;
            // Default name as in DisconnectLive's auto-save, with the chosen extension.
            saveFileDialog_CommentLog.FileName = "ncvLog_" + liveComment.PlayerStatus.Stream.Id + "-" + liveComment.PlayerStatus.User.RoomLabel + (isText ? ".txt" : ".xml");
            if (saveFileDialog_CommentLog.ShowDialog() != DialogResult.OK)
                return;

            string path = saveFileDialog_CommentLog.FileName;
            if (!isText)
            {
                liveComment.WriteLogFile(ref path, false);
                return;
            }
            // One line per row as the grid shows it: number, user ID, time, comment.
            DataGridView dgv = commentContainer.CommentDGV.DGV;
            // Overwrites any existing file, in UTF-8 with a byte order mark; each row's first four
            // cells are joined by tabs, hidden rows included.
            using (StreamWriter writer = new StreamWriter(path, false, System.Text.Encoding.UTF8))
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                    writer.WriteLine(dgv.Rows[i].Cells[0].Value + "\t" + dgv.Rows[i].Cells[1].Value + "\t" + dgv.Rows[i].Cells[2].Value + "\t" + dgv.Rows[i].Cells[3].Value);
            }
        }


        /// <summary>
        /// コメントログを開いてコメント欄に表示する
        /// </summary>
        /// <param name="path">コメントログのパス</param>
        private void OpenCommentLogFile(ref string path)
        {
            // Reads the log into a new connection object first, so a file that fails to read
            // leaves the current broadcast running.
            CookieContainer cookieData = nicoCC;
            // The log's connection never writes the community NG file.
            NiconamaComment logComment = new NiconamaComment(ref cookieData, string.Empty, false);
            if (!logComment.ReadLogFile(ref path))
            {
                MessageBox.Show("コメントログを読み込めませんでした。\n\n" + path, "コメントログ読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only after a good read is the current broadcast disconnected and replaced.
            if (tsButton_DisconnectLive.Enabled)  //接続中の場合
                DisconnectLive();
            liveComment = logComment;
            lc_AllRoomsList.Clear();
            lc_AllRoomsList.Add(liveComment);  //全部屋表示の設定でも送信結果の受け先がいる
            commentContainer.CommentDGV.InitialiseUserPursuitFormList();
            commentContainer.CommentDGV.DGV.Rows.Clear();
            ShowLiveInfo();
            // コミュニティ欄もログの内容にする (前の放送のレベル、人数、アイコンを残さない)
            GetCommunityInfo(true, !string.IsNullOrEmpty(liveComment.LiveInfo.CommunityInfo.Level));
            // The icon is cleared and hidden for a log.
            GetCommunityIcon(null);
            commentContainer.InitialiseControlStatus();  //ログには書き込めない
            commentContainer.SetNiconamaComment(ref liveComment);

            liveComment.ReadingOutStartIndex = liveComment.LiveCommentDataList.Count;  //ログは読み上げない
            // The grid fills by the same path as received comments, from row 0 since the rows were
            // cleared.
            liveComment_ShowCommentEvent(liveComment, new NicoMessageServerConnecter.ShowCommentEventArgs(liveComment.LiveCommentDataList));

            // Plugins are told a log was opened; no connect event is raised.
            if (commentLogOpened != null)
                commentLogOpened(this, EventArgs.Empty);
        }
        #endregion


        #region ドラッグアンドドロップ処理
        /// <summary>
        /// ドラッグされた物が入った時 ファイルとURL(文字列)を受け付ける
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Files and text are accepted as copies.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
        }


        /// <summary>
        /// ドロップされた時 ファイルはログとして開き、URLには接続する (ドラッグ元を待たせないよう後で処理)
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Files win when both are present; the handling is queued with BeginInvoke so the drop
            // returns first.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                BeginInvoke(new DragDropFileOpenDelegate(DragDropFileOpen), new object[] { e.Data.GetData(DataFormats.FileDrop) });
            else
                BeginInvoke(new DragDropConnectingDelegate(DragDropConnecting), new object[] { e.Data.GetData(DataFormats.Text) });
        }


        /// <summary>
        /// ドロップされたURLの放送に接続する
        /// </summary>
        /// <param name="url">放送URL</param>
        private void DragDropConnecting(string url)
        {
            // The dropped text goes through the same checks as typed text in
            // tsButton_ConnectLive_Click.
            tsTextBox_LiveNum.Text = url;
            tsButton_ConnectLive.PerformClick();
        }


        /// <summary>
        /// ドロップされたファイルのうち最初のXMLファイルをコメントログとして開く
        /// </summary>
        /// <param name="fileNameArray">ファイル名</param>
        private void DragDropFileOpen(string[] fileNameArray)
        {
            // Only the first name ending in .xml, in any letter case, is opened; other files are
            // passed over, and nothing happens if none match.
            foreach (string fileName in fileNameArray)
            {
                if (fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                {
                    string path = fileName;
                    OpenCommentLogFile(ref path);
                    return;
                }
            }
        }
        #endregion


        #region オプション処理
        /// <summary>
        /// オプションクリック処理 設定の複製を編集させ、OKなら反映して保存する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_Option_Click(object sender, EventArgs e)
        {
            // The dialog edits a copy, so Cancel leaves the settings in use untouched.
            AppSetting newSetting = AppSetting.Copy(ref appSetting);
            // Community number and title are passed only when something is loaded, else empty
            // strings.
            string communityNum = liveComment == null ? string.Empty : liveComment.PlayerStatus.Stream.DefaultCommunity;
            string remarks = liveComment == null ? string.Empty : liveComment.LiveInfo.CommunityInfo.Title;
            Form_Option form_Option = new Form_Option(ref newSetting, ref communityNum, ref remarks, ref usRandomBgButtonImage, ref usDefaultBgButtonImage);
            DialogResult result = form_Option.ShowDialog(this);
            form_Option.Dispose();
            if (result != DialogResult.OK)
                return;

            // The grids, rooms and container hold this same AppSetting object, so the edited
            // values are copied into it rather than replacing it.
            foreach (PropertyInfo property in typeof(AppSetting).GetProperties())
            {
                // Copies each public property that has a setter from the edited copy into the
                // existing object; fields and properties without a setter are not copied.
                if (property.CanWrite)
                    property.SetValue(appSetting, property.GetValue(newSetting, null), null);
            }

            // The old setting folder is kept to tell plugins when it changed.
            string oldSettingDirPath = AppSettingDir.SettingDirPath;
            AppSettingDir.SetSettingDirPath(appSetting.SettingDir);
            AppSettingDir.SetCommentLogDirPath(appSetting.CommentLogDir);
            BrowserSetting.SetBrowserSetting(appSetting.IsDefaultBrowserUsed, appSetting.BrowserPath);

            // Every grid is refreshed from the updated settings, along with the rooms' active
            // count labels.
            commentContainer.CommentDGV.ApplyAppSetting();
            commentContainer.SetAnonymousWritingControlStatus();
            for (int i = 0; i < form_OtherRoomsList.Count; i++)
            {
                form_OtherRoomsList[i].CommentDGV.ApplyAppSetting();
                form_OtherRoomsList[i].SetActiveCountLabel();
            }
            SetActiveCountLabel();
            button_UpdateHeartBeat.Visible = !appSetting.HeartBeatAutoUpdateState;
            tsButton_ReadOut.Checked = appSetting.ReadingOut.IsReadingOut;
            // Saved at once to the default path.
            appSetting.WriteFile(AppSettingDir.DefaultPath);

            // SettingDirectoryChanged is raised only when the setting folder path differs from
            // before.
            if (AppSettingDir.SettingDirPath != oldSettingDirPath && settingDirectoryChanged != null)
                settingDirectoryChanged(this, EventArgs.Empty);
        }


        /// <summary>
        /// オプションボタンクリック処理
        /// </summary>
        private void tsButton_Option_Click(object sender, EventArgs e)
        {
            tsmi_Option_Click(sender, e);
        }
        #endregion


        #region ツールバー表示処理
        /// <summary>
        /// メニューバー・アドレスバー・ツールバーの表示切り替え (ToolStripState のビット 1, 2, 4)
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_MenuBar_Click(object sender, EventArgs e)
        {
            // Each item flips its own bit with XOR; state 7 with the address bar clicked becomes
            // 5.
            if (sender == tsmi_MenuBar)
            {
                appSetting.Form.ToolStripState ^= 1;
                // Mono's tool strip panel keeps the menu bar's row when the bar is hidden (and sizes
                // itself without it, cutting off the row below): move the toolbars into it or out of it.
                int shift = (appSetting.Form.ToolStripState & 1) != 0 ? menuStrip1.Height : -menuStrip1.Height;
                // Showing the menu bar moves both toolbars down by its height; hiding it moves
                // them up by the same amount.
                toolStrip1.Top += shift;
                toolStrip2.Top += shift;
            }
            else if (sender == tsmi_AddressBar)
                appSetting.Form.ToolStripState ^= 2;
            else
                appSetting.Form.ToolStripState ^= 4;
            ApplyToolStripState();
        }


        /// <summary>
        /// ツールバーを固定するクリック処理
        /// </summary>
        private void tsmi_ToolbarFixed_Click(object sender, EventArgs e)
        {
            appSetting.Form.ToolbarFixed = !appSetting.Form.ToolbarFixed;
            ApplyToolStripState();
        }


        /// <summary>
        /// 設定に従ってツールバーの表示と固定(つまみを隠して動かせなくする)を反映する
        /// </summary>
        private void ApplyToolStripState()
        {
            // Bit 1 is the menu bar, 2 the address bar and 4 the toolbar; state 5 shows the menu
            // bar and toolbar and hides the address bar. The menu item checks follow the same
            // bits, and a fixed toolbar hides the grips of all three strips.
            int state = appSetting.Form.ToolStripState;
            menuStrip1.Visible = tsmi_MenuBar.Checked = (state & 1) != 0;
            toolStrip1.Visible = tsmi_AddressBar.Checked = (state & 2) != 0;
            toolStrip2.Visible = tsmi_ToolBar.Checked = (state & 4) != 0;
            tsmi_ToolbarFixed.Checked = appSetting.Form.ToolbarFixed;
            ToolStripGripStyle gripStyle = appSetting.Form.ToolbarFixed ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
            menuStrip1.GripStyle = toolStrip1.GripStyle = toolStrip2.GripStyle = gripStyle;
        }
        #endregion


        #region プラグインホスト
        /// <summary>
        /// Each public event passes its subscriptions to a private delegate field; the handlers
        /// raise them after a null check, on the UI thread.
        /// </summary>
        public event Plugin.CommentLogOpenedEventHandler CommentLogOpened { add { commentLogOpened += value; } remove { commentLogOpened -= value; } }
        public event Plugin.BroadcastConnectedEventHandler BroadcastConnected { add { broadcastConnected += value; } remove { broadcastConnected -= value; } }
        public event Plugin.BroadcastDisConnectedEventHandler BroadcastDisConnected { add { broadcastDisConnected += value; } remove { broadcastDisConnected -= value; } }
        public event Plugin.ReceivedCommentEventHandler ReceivedComment { add { receivedComment += value; } remove { receivedComment -= value; } }
        public event Plugin.WaybackCommentReceivedEventHandler WaybackCommentReceived { add { waybackCommentReceived += value; } remove { waybackCommentReceived -= value; } }
        public event Plugin.HeartBeatUpdatedEventHandler HeartBeatUpdated { add { heartBeatUpdated += value; } remove { heartBeatUpdated -= value; } }
        public event Plugin.SettingDirectoryChangedEventHandler SettingDirectoryChanged { add { settingDirectoryChanged += value; } remove { settingDirectoryChanged -= value; } }


        /// <summary>
        /// プラグインに渡すアプリ設定のコピー
        /// </summary>
        public Plugin.AppSettingInPlugin GetAppSetting()
        {
            return AppSetting.CopyForPlugin(ref appSetting);
        }


        /// <summary>
        /// プラグインに渡すユーザー設定一覧のコピー
        /// </summary>
        public List<Plugin.UserSettingInPlugin.UserData> GetUserSettingList()
        {
            return userSetting.CopyUserDataListForPlugin();
        }


        /// <summary>
        /// プラグインからのユーザー設定の追加・変更 反映して保存する
        /// </summary>
        /// <param name="userData">ユーザー設定</param>
        public void SetUserSetting(Plugin.UserSettingInPlugin.UserData userData)
        {
            // An entry from a plugin replaces the one with the same user ID and community, a null
            // community counting as empty, or is appended; it is then applied to every grid and
            // saved.
            UserSetting.UserData ud = UserSetting.UserData.CopyFromPlugin(ref userData);
            string communityNum = ud.CommunityNum ?? string.Empty;
            int usIndex = userSetting.IndexOfUserID(ref ud.UserId, ref communityNum);
            if (usIndex >= 0)
                userSetting.UserDataList[usIndex] = ud;
            else
            {
                userSetting.AddUserSetting(ref ud);
                usIndex = userSetting.UserDataList.Count - 1;
            }
            ApplyUserSetting(ref ud, usIndex);
            userSetting.WriteUserSettingFile();
        }


        /// <summary>
        /// プラグインに渡す全体NGのコピー
        /// </summary>
        public List<Plugin.ConfigureOriginalNGWordInPlugin.NGClient> GetNGClientList()
        {
            return commonNGData.CopyNGClientListForPlugin();
        }
        #endregion



        /// <summary>
        /// With disposing true (Dispose called) the full cleanup runs, which saves settings; with
        /// false (finalizer) only the images are disposed. base.Dispose runs in finally so the
        /// controls are released even if the cleanup throws.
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
            // Fixed object URI; the client side in RegistClient and the server side in
            // RegistServer use the same one.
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
            // The client channel's target is named by Application.ProductName, the same port name
            // RegistServer creates.
            RemoteObject remoteObject;  //リモートオブジェクト

            // This runs in the second launch. It registers a client channel and then calls into
            // the already running process.
            // ensureSecurity is false: Mono's IPC channels are not securable and refuse true.
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);  //クライアントチャンネル登録

            //サーバチャンネルの情報
            RemotingConfiguration.RegisterWellKnownClientType(typeof(RemoteObject), "ipc://" + Application.ProductName + "/" + objectUri_);

            // new RemoteObject gives a proxy here, because the type is registered as a well-known
            // client type; PassParam therefore runs in the first process.
            remoteObject = new RemoteObject();  //リモートオブジェクトオブジェクト生成
            remoteObject.PassParam(liveNum);  //リモートオブジェクト処理                        
        }
        #endregion


        #region サーバー登録
        /// <summary>
        /// サーバー登録 二重起動した側からの番号を受け取れるようにする
        /// </summary>
        /// <returns>false: 同じ名前のサーバーがすでにある (Mono では名前付き Mutex がプロセスをまたがないので、これで二重起動を知る)</returns>
        public bool RegistServer()  //サーバー登録
        {
            // The port name is the product name, so creating the channel fails when another
            // instance already holds it.
            IpcServerChannel serverChannel;  //サーバーチャンネル
            try
            {
                serverChannel = new IpcServerChannel(Application.ProductName, Application.ProductName);
            }
            catch (TargetInvocationException)  //Mono: ポートのソケットで別のインスタンスが待ち受けている
            {
                return false;
            }
            ChannelServices.RegisterChannel(serverChannel, false);  //サーバーチャンネル登録
            // SingleCall makes a fresh RemoteObject for each incoming call, so it keeps no state
            // between calls.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteObject), objectUri_, WellKnownObjectMode.SingleCall);
            return true;
        }
        #endregion


        /// <summary>
        /// Runs in the receiving process on a remoting thread: PassParam finds the first open Form1
        /// and uses Invoke to run ConnectNew_SingleInstance on that form's UI thread.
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

                // Application.OpenForms is searched because the remote object holds no reference
                // to the form; with no Form1 open nothing happens.
                foreach (Form frm in Application.OpenForms)  //該当するフォームを検索
                {
                    form = frm as Form1;
                    if (form != null)  //フォーム発見した時(Nullじゃない時)
                    {
                        // Invoke makes the remoting call wait until the connect click has been
                        // handled; the connect itself then goes on on its worker thread.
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
