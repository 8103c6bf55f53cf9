/*
 * Shows the comments of one additional room label of a broadcast in its own window, on a
 * connection separate from the one passed in. The constructor builds that connection from the
 * passed connection's cookies and live number. Form_OtherRoom_Shown opens the connection with
 * GetComment and hands it to the embedded grid control. Received comments come in through the
 * ShowComment event and are appended as rows by AddCommentDGV, and older comments fetched with the
 * wayback button are inserted above them. The public NG methods hide or show rows. They expect
 * grid row i and LiveCommentDataList[i] to be the same comment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoLiveComment;
using System.Text.RegularExpressions;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// 放送中画面のフォーム
    /// </summary>
    public partial class Form_OtherRoom : Form
    {
        /// <summary>
        /// アプリケーション設定
        /// </summary>
        AppSetting appSetting;

        /// <summary>
        /// NG list passed to AddDGV_DisplayEditingProcessing whenever a row's visibility has to be
        /// worked out again.
        /// </summary>
        ConfigureOriginalNGWord commonNGData;

        /// <summary>
        /// Substitution rules handed to AddDGV_CommentDataEditingProcessing for each appended or
        /// inserted comment.
        /// </summary>
        CommentSubstitution displayCommentSubstitution;

        Control_CommentDGV commentDGV;

        /// <summary>
        /// This form's own connection for its room, created in the constructor; the event handlers,
        /// NG methods and log saving all read from it.
        /// </summary>
        NiconamaComment liveComment;

        /// <summary>
        /// The caller's connection; it supplies the cookies, live number and community NG data, is
        /// passed to GetComment, and gives the window title.
        /// </summary>
        NiconamaComment mainLiveComment;

        /// <summary>
        /// Room label requested from GetComment when the form is first shown.
        /// </summary>
        public RoomLabels roomLabel;

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label_SeatingList;
        private System.Windows.Forms.Label label_TotalCommentNumLabel;
        private System.Windows.Forms.Label label_TotalCommentNum;
        private System.Windows.Forms.Label label_ActiveCountLabel;
        private System.Windows.Forms.Label label_ActiveCount;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsButton_SaveCommentLog;
        private System.Windows.Forms.ToolStripButton tsButton_Wayback;
        private System.Windows.Forms.ToolStripButton tsButton_CommentUserList;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_CommentLog;
        /// <summary>
        /// Designer container disposed first in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナによって生成されたコンストラクタ
        /// </summary>
        /// <param name="asBuff">アプリケーション設定</param>
        /// <param name="usBuff">NC全体共通のユーザー設定</param>
        /// <param name="lcBuff">コメント受信用クラス</param>
        public Form_OtherRoom(ref System.Drawing.Icon windowIcon, ref AppSetting asBuff, ref UserSetting usBuff, ref NiconamaComment lcBuff, ref ConfigureOriginalNGWord commonNGDataBuff, ref CommentSubstitution dcsBuff,
            ref Image userInfoImageBuff,
            ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff, RoomLabels room, ref NamaAlertClient namaAlertClientBuff)
        {
            InitializeComponent();
            appSetting = asBuff;

            commonNGData = commonNGDataBuff;
            displayCommentSubstitution = dcsBuff;
           

            Icon = windowIcon;

            // The cookie container is read out of the main connection and passed by ref, so this
            // connection sends the same login cookies for the same live number.
            System.Net.CookieContainer cookieData = lcBuff.NicoCC;
            liveComment = new NiconamaComment(ref cookieData, lcBuff.LiveNum, false);
            // The community NG data is shared by assignment rather than rebuilt for this room.
            liveComment.CommunityNGData = lcBuff.CommunityNGData;
            // Subscribed before any connection is opened, so the first batch from GetComment in
            // the Shown handler is not missed.
            liveComment.ShowComment += new NicoMessageServerConnecter.ShowCommentEventHandler(liveComment_ShowCommentEvent);

            roomLabel = room;
            this.mainLiveComment = lcBuff;

            // A null pursuit list is passed for this sub grid.
            List<NiconamaComment> pursuitUserNicoCommentListBuff = null;
            commentDGV = new Control_CommentDGV(DgvControlType.Sub, ref asBuff, ref usBuff, ref pursuitUserNicoCommentListBuff,
                ref namaAlertClientBuff, ref userInfoImageBuff, ref usRandomBgButtonImageBuff, ref usDefaultBgButtonImageBuff);

            commentDGV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The y offset of 3 + 75 places the grid below the toolstrip and the label rows, the
            // lowest of which sits at y 55.
            commentDGV.Location = new Point(3, 3 + 75);
            commentDGV.Size = new Size(528, 362);

            // Grid messages are re-raised through this form's MessageShowing event, with this form
            // as sender.
            commentDGV.MessageShowing += new Control_CommentDGV.MessageShowingEventHandler(commentDGV_MessageShowingEvent);

            Controls.Add(commentDGV);
        }

        /// <summary>
        /// リソースを使用しているすべてのアンマネージ リソースを解放し、オプションでマネージリソースも破棄します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose sits in finally, so the form is still torn down if saving the log or
            // closing the connection throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                    // Both branches do the same work. Pursuit forms are cleared and the log is
                    // saved before Close, while the connection's PlayerStatus is still read for
                    // the log file name.
                    commentDGV.InitialiseUserPursuitFormList();

                    // ■コメントログ保存処理
                    AutoSaveCommentLog();

                    if (liveComment != null)
                    {
                        liveComment.Close();
                    }
                }
                else
                {
                    commentDGV.InitialiseUserPursuitFormList();

                    AutoSaveCommentLog();

                    if (liveComment != null)
                    {
                        liveComment.Close();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_OtherRoom));
            this.label_Title = new System.Windows.Forms.Label();
            this.label_SeatingList = new System.Windows.Forms.Label();
            this.label_TotalCommentNumLabel = new System.Windows.Forms.Label();
            this.label_TotalCommentNum = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsButton_SaveCommentLog = new System.Windows.Forms.ToolStripButton();
            this.tsButton_Wayback = new System.Windows.Forms.ToolStripButton();
            this.tsButton_CommentUserList = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog_CommentLog = new System.Windows.Forms.SaveFileDialog();
            this.label_ActiveCountLabel = new System.Windows.Forms.Label();
            this.label_ActiveCount = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_Title.Location = new System.Drawing.Point(6, 31);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(0, 15);
            this.label_Title.TabIndex = 24;
            // 
            // label_SeatingList
            // 
            this.label_SeatingList.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_SeatingList.Location = new System.Drawing.Point(6, 52);
            this.label_SeatingList.Name = "label_SeatingList";
            this.label_SeatingList.Size = new System.Drawing.Size(188, 16);
            this.label_SeatingList.TabIndex = 27;
            // 
            // label_TotalCommentNumLabel
            // 
            this.label_TotalCommentNumLabel.AutoSize = true;
            this.label_TotalCommentNumLabel.Location = new System.Drawing.Point(210, 55);
            this.label_TotalCommentNumLabel.Name = "label_TotalCommentNumLabel";
            this.label_TotalCommentNumLabel.Size = new System.Drawing.Size(62, 12);
            this.label_TotalCommentNumLabel.TabIndex = 25;
            this.label_TotalCommentNumLabel.Text = "総コメント数";
            // 
            // label_TotalCommentNum
            // 
            this.label_TotalCommentNum.AutoSize = true;
            this.label_TotalCommentNum.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_TotalCommentNum.Location = new System.Drawing.Point(278, 55);
            this.label_TotalCommentNum.Name = "label_TotalCommentNum";
            this.label_TotalCommentNum.Size = new System.Drawing.Size(0, 12);
            this.label_TotalCommentNum.TabIndex = 26;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButton_SaveCommentLog,
            this.tsButton_Wayback,
            this.tsButton_CommentUserList});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(534, 25);
            this.toolStrip1.TabIndex = 28;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsButton_SaveCommentLog
            // 
            this.tsButton_SaveCommentLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tsButton_SaveCommentLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_SaveCommentLog.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_SaveCommentLog.Image")));
            this.tsButton_SaveCommentLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_SaveCommentLog.Name = "tsButton_SaveCommentLog";
            this.tsButton_SaveCommentLog.Size = new System.Drawing.Size(23, 22);
            this.tsButton_SaveCommentLog.ToolTipText = "名前をつけて保存";
            this.tsButton_SaveCommentLog.Click += new System.EventHandler(this.tsButton_SaveCommentLog_Click);
            // 
            // tsButton_Wayback
            // 
            this.tsButton_Wayback.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_Wayback.Enabled = false;
            this.tsButton_Wayback.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_Wayback.Image")));
            this.tsButton_Wayback.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_Wayback.Name = "tsButton_Wayback";
            this.tsButton_Wayback.Size = new System.Drawing.Size(23, 22);
            this.tsButton_Wayback.ToolTipText = "未取得コメントを1000件分取得";
            this.tsButton_Wayback.Click += new System.EventHandler(this.tsButton_Wayback_Click);
            // 
            // tsButton_CommentUserList
            // 
            this.tsButton_CommentUserList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButton_CommentUserList.Image = ((System.Drawing.Image)(resources.GetObject("tsButton_CommentUserList.Image")));
            this.tsButton_CommentUserList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButton_CommentUserList.Name = "tsButton_CommentUserList";
            this.tsButton_CommentUserList.Size = new System.Drawing.Size(23, 22);
            this.tsButton_CommentUserList.Text = "toolStripButton1";
            this.tsButton_CommentUserList.ToolTipText = "コメント書き込みユーザー一覧";
            this.tsButton_CommentUserList.Click += new System.EventHandler(this.tsButton_CommentUserList_Click);
            // 
            // label_ActiveCountLabel
            // 
            this.label_ActiveCountLabel.AutoSize = true;
            this.label_ActiveCountLabel.Location = new System.Drawing.Point(337, 55);
            this.label_ActiveCountLabel.Name = "label_ActiveCountLabel";
            this.label_ActiveCountLabel.Size = new System.Drawing.Size(0, 12);
            this.label_ActiveCountLabel.TabIndex = 29;
            // 
            // label_ActiveCount
            // 
            this.label_ActiveCount.AutoSize = true;
            this.label_ActiveCount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_ActiveCount.Location = new System.Drawing.Point(343, 55);
            this.label_ActiveCount.Name = "label_ActiveCount";
            this.label_ActiveCount.Size = new System.Drawing.Size(0, 12);
            this.label_ActiveCount.TabIndex = 30;
            // 
            // Form_OtherRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 443);
            this.Controls.Add(this.label_ActiveCount);
            this.Controls.Add(this.label_ActiveCountLabel);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.label_SeatingList);
            this.Controls.Add(this.label_TotalCommentNumLabel);
            this.Controls.Add(this.label_TotalCommentNum);
            this.Controls.Add(this.toolStrip1);
            this.MinimumSize = new System.Drawing.Size(306, 330);
            this.Name = "Form_OtherRoom";
            this.Load += new System.EventHandler(this.Form_OtherRoom_Load);
            this.Shown += new System.EventHandler(this.Form_OtherRoom_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region コンストラクタ

        /// <summary>
        /// Builds only the designer controls; appSetting, liveComment, mainLiveComment and
        /// commentDGV are left unassigned here.
        /// </summary>
        public Form_OtherRoom()
        {
            InitializeComponent();
        }

        #endregion


        #region Formのイベント

        private void Form_OtherRoom_Load(object sender, EventArgs e)
        {
            // ■フォームのトップモスト状態
            TopMost = appSetting.Form.MF_TopMost;

            // Sets the interval caption before the first count is shown.
            SetActiveCountLabel();
        }

        #endregion

        /// <summary>
        /// 放送が開かれたときに実行される
        /// </summary>
        private void Form_OtherRoom_Shown(object sender, EventArgs e)
        {
            // ■コメント取得を開始状態にする
            if (liveComment.GetComment(ref mainLiveComment, roomLabel) == false)
            {
                // On failure the handler returns early and SetNiconamaComment is never called, so
                // the grid stays without a connection.
                MessageBox.Show("接続できませんでした。\n\n" + liveComment.StatusMsg, "コメント受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // ■情報,座席列表示
            Text = mainLiveComment.LiveInfo.Title + " - " + liveComment.PlayerStatus.User.RoomLabel;
            // The window title uses the main connection's broadcast title, but these labels use
            // this connection's LiveInfo and room label.
            label_Title.Text = liveComment.LiveInfo.Title;
            label_SeatingList.Text = liveComment.PlayerStatus.User.RoomLabel;

            // Called only after a successful connection, so the grid gets a connection whose
            // PlayerStatus is filled in.
            commentDGV.SetNiconamaComment(ref liveComment);
        }

        void commentDGV_MessageShowingEvent(object sender, Control_CommentDGV.MessageShowingEventArgs e)
        {
            OnMessageShowing(e);
        }

        public void SetTopMost(bool topMost)
        {
            this.TopMost = topMost;
            // The setting is passed on to the grid as well as applied to this window.
            this.commentDGV.SetTopMost(topMost);
        }

        /// <summary>
        /// 放送の繋ぎを切る
        /// </summary>
        public void DisconnectLive()
        {
            // ■放送の繋ぎを切る
            liveComment.Disconnect();
        }

        /// <summary>
        /// アクティブ人数ラベルを設定します。
        /// </summary>
        public void SetActiveCountLabel()
        {
            // The interval is in minutes; with 5 the caption reads "アクティブ人数/5分".
            int interval = appSetting.ActiveCountInterval;
            this.label_ActiveCountLabel.Text = "アクティブ人数/" + interval.ToString() + "分";

            // The count label is moved 6 pixels right of the caption's right edge. This relies on
            // AutoSize having resized the caption to the new text, e.g. Left 337 and Width 100 put
            // the count at x 443.
            this.label_ActiveCount.Location = new Point(this.label_ActiveCountLabel.Left + this.label_ActiveCountLabel.Width + 6, this.label_ActiveCount.Top);
        }

        /// <summary>
        /// アクティブ人数を表示します。
        /// </summary>
        public void ShowActiveCount()
        {
            // Counted over the same interval that the caption shows.
            int activeCount = liveComment.GetActiveCount(appSetting.ActiveCountInterval);
            this.label_ActiveCount.Text = activeCount.ToString();
        }

        public void ApplyEditingUserSetting(ref UserSetting.UserData userData, int usIndex)
        {
            // The setting is applied both to this grid's rows and to any pursuit forms opened from
            // it.
            this.commentDGV.ApplyUserSetting(ref userData, usIndex);

            // ■該当するコメント表示ユーザーパーソナリティ設定を適用
            this.commentDGV.ApplyUserSettingToPursuitUserForm(ref userData, usIndex);
        }

        /// <summary>
        /// 指定された単語のNGを反映させます。
        /// </summary>
        /// <param name="word"></param>
        public void AddNgComment(ref string word)
        {
            // Iterates over grid rows, not list entries, and uses the same index into
            // LiveCommentDataList. Contains is an ordinal, case-sensitive substring test.
            for (int i = 0; i < commentDGV.DGV.Rows.Count; i++)
            {
                if (liveComment.LiveCommentDataList[i].Comment.Contains(word))
                {
                    commentDGV.DGV.Rows[i].Visible = false;
                    liveComment.LiveCommentDataList[i].IsNGComment = true;
                }
            }
        }

        /// <summary>
        /// 指定された単語の正規表現OffNGを反映させます。
        /// </summary>
        /// <param name="word"></param>
        public void ChangeRegexNgComment(ref string word, bool isRegex)
        {
            for (int i = 0; i < commentDGV.DGV.Rows.Count; i++)
            {
                // In regex mode the word is used as the pattern; rows that don't match keep
                // whatever visibility they had.
                if ((isRegex && Regex.IsMatch(liveComment.LiveCommentDataList[i].Comment, word)) ||
                    (!isRegex && liveComment.LiveCommentDataList[i].Comment.Contains(word)))
                {
                    // Hiding also sets the flag, which DeleteNgComment later checks before showing
                    // the row again.
                    commentDGV.DGV.Rows[i].Visible = false;
                    liveComment.LiveCommentDataList[i].IsNGComment = true;
                }
                else
                {
                    // In plain-text mode, a comment hidden by a word that it does not contain
                    // literally has its display decided again against every NG entry. This undoes
                    // hiding applied while the word was a regex.
                    if (!isRegex && liveComment.LiveCommentDataList[i].IsNGComment)
                    {
                        liveComment.LiveCommentDataList[i].IsNGComment = false;
                        commentDGV.AddDGV_DisplayEditingProcessing(i, ref commonNGData);
                    }
                }
            }
        }

        /// <summary>
        /// 指定された単語のNGを反映から取り除きます。
        /// </summary>
        /// <param name="word"></param>
        public void DeleteNgComment(ref string word, bool isRegex)
        {
            // Only rows hidden by an NG word and not by an NG user are candidates for being shown
            // again.
            for (int i = 0; i < commentDGV.DGV.Rows.Count; i++)
            {
                if (liveComment.LiveCommentDataList[i].IsNGComment && !liveComment.LiveCommentDataList[i].IsNGUser)
                {
                    // Both matches check the raw comment, as the NG check that hid it did, not the
                    // displayed text, which may differ after substitution.
                    if ((!isRegex && liveComment.LiveCommentDataList[i].Comment.Contains(word)) ||
                        (isRegex && Regex.IsMatch(liveComment.LiveCommentDataList[i].Comment, word)))
                    {
                        // The row is shown as soon as this one word matches, without checking
                        // other NG entries.
                        commentDGV.DGV.Rows[i].Visible = true;
                        liveComment.LiveCommentDataList[i].IsNGComment = false;
                    }
                }
            }
        }

        /// <summary>
        /// 指定されたユーザーのNGを反映させます。
        /// </summary>
        /// <param name="userId"></param>
        public void AddNgUser(ref string userId)
        {
            for (int i = 0; i < commentDGV.DGV.Rows.Count; i++)
            {
                // Exact, case-sensitive match on the user id; every comment from that user is
                // hidden and flagged.
                if (liveComment.LiveCommentDataList[i].UserId.Equals(userId))
                {
                    commentDGV.DGV.Rows[i].Visible = false;
                    liveComment.LiveCommentDataList[i].IsNGUser = true;
                }
            }
        }

        /// <summary>
        /// 指定されたユーザーのNGを反映から取り除きます。
        /// </summary>
        /// <param name="userId"></param>
        public void DeleteNgUser(ref string userId)
        {
            for (int i = 0; i < commentDGV.DGV.Rows.Count; i++)
            {
                // A user's comments are shown again only if no NG word also hides them; the user NG
                // mark is cleared either way, so removing that word later shows them.
                if (liveComment.LiveCommentDataList[i].IsNGUser && liveComment.LiveCommentDataList[i].UserId.Equals(userId))
                {
                    // Example: a row with IsNGUser and IsNGComment both true stays hidden here and
                    // keeps IsNGComment.
                    commentDGV.DGV.Rows[i].Visible = !liveComment.LiveCommentDataList[i].IsNGComment;
                    liveComment.LiveCommentDataList[i].IsNGUser = false;
                }
            }
        }

        /// <summary>
        /// コメントを表示する
        /// </summary>
        /// <param name="commentDataList">コメントデータのリスト構造</param>
        private void liveComment_ShowCommentEvent(object sender, NicoMessageServerConnecter.ShowCommentEventArgs e)
        {
            // Starts at the current row count, so only entries not yet in the grid are
            // preprocessed; the list holds every comment received so far.
            for (int i = commentDGV.DGV.Rows.Count; i < e.CommentDataList.Count; i++)
            {
                NicoLibrary.NicoLiveData.LiveCommentData commentData = e.CommentDataList[i];
                commentDGV.ShowCommentEvent_CommentDataAdditionalProcessing(ref commentData);
            }

            AddCommentDGVDelegate dele = new AddCommentDGVDelegate(this.AddCommentDGV);
            // Runs on whatever thread raised the event. BeginInvoke queues the row update onto the
            // form's UI thread and returns without waiting.
            this.BeginInvoke(dele, new object[] { e.CommentDataList });
        }

        private delegate void AddCommentDGVDelegate(List<LiveCommentData> commentDataList);
        private void AddCommentDGV(List<LiveCommentData> commentDataList)
        {
            // Passed by ref through every iteration, so each editing call can set it and the
            // following AddDGV_CommentData reads it.
            string userId = null;

            // Appends only the tail of the list; with 10 rows and 13 entries, entries 10 to 12
            // become new rows.
            for (int i = commentDGV.DGV.Rows.Count; i < commentDataList.Count; i++)
            {
                string bufDisplaySub = string.Empty;

                // ■コメントデータの加工処理
                LiveCommentData commentData = commentDataList[i];
                commentDGV.AddDGV_CommentDataEditingProcessing(ref commentData, ref userId,
                    ref bufDisplaySub, ref displayCommentSubstitution);

                // ■コメントのデータグリッドビューに項目追加
                commentData = commentDataList[i];
                commentDGV.AddDGV_CommentData(ref commentData, ref userId);

                // ■コメントの表示状態の加工処理
                commentDGV.AddDGV_DisplayEditingProcessing(i, ref commonNGData);

                // 受信コメントが追加されたときのみ有効にする。
                if (commentDGV.DGV.Rows.Count == 1)
                {
                    // Runs only when the very first row has just been added; it clears the
                    // selection on that row.
                    commentDGV.DGV.ClearSelection();

                    // If the first comment received is No 501, comments 1 to 500 were never
                    // fetched, so the wayback button is enabled.
                    if (int.Parse(liveComment.LiveCommentDataList[0].No) > 1)
                    {
                        this.tsButton_Wayback.Enabled = true;
                    }
                }
            }

            //コメントオートスクロール処理
            commentDGV.AutoDgvScroll();

            // The total shown is the No of the last comment received, not the row count; with an
            // empty list it shows "0".
            string bufNo;
            if (commentDataList.Count == 0)
            {
                bufNo = "0";
            }
            else
            {
                bufNo = commentDataList[commentDataList.Count - 1].No;
            }

            // 総コメント数表示
            this.label_TotalCommentNum.Text = bufNo;
        }

        /// <summary>
        /// 指定コメント位置(InitialSendComment_NumValue)より前のコメントを表示する
        /// </summary>
        /// <param name="commentDataList">コメントデータのリスト構造</param>
        private void waybackComment_ShowCommentEvent(object sender, NicoMessageServerConnecter.ShowCommentEventArgs e)
        {
            // Wayback results come through the handler passed to GetWaybackComment and are
            // marshalled to the UI thread the same way as live comments.
            InsertCommentDGVDelegate dele = new InsertCommentDGVDelegate(this.InsertCommentDGV);
            this.BeginInvoke(dele, new object[] { e.CommentDataList });
        }

        private delegate void InsertCommentDGVDelegate(List<LiveCommentData> commentDataList);
        /// <summary>
        /// Unlike the live path, the additional processing runs here on the UI thread, inside the
        /// insert loop.
        /// </summary>
        private void InsertCommentDGV(List<LiveCommentData> commentDataList)
        {
            string userId = null;

            // 取得した過去コメントは番号順。新しいものから先頭に挿入して、行も番号順にする
            for (int i = commentDataList.Count - 1; i >= 0; i--)
            {
                string bufDisplaySub = string.Empty;

                LiveCommentData commentData = commentDataList[i];
                commentDGV.ShowCommentEvent_CommentDataAdditionalProcessing(ref commentData);
                commentDGV.AddDGV_CommentDataEditingProcessing(ref commentData, ref userId,
                    ref bufDisplaySub, ref displayCommentSubstitution);

                commentData = commentDataList[i];
                commentDGV.InsertDGV_CommentData(0, ref commentData, ref userId);

                // Index 0 is used because each new row has just been placed at the top.
                commentDGV.AddDGV_DisplayEditingProcessing(0, ref commonNGData);
            }

            // 1番まで取得したか、何も取れなかったときはもう取得できない
            this.tsButton_Wayback.Enabled = commentDataList.Count > 0 && int.Parse(liveComment.LiveCommentDataList[0].No) > 1;
        }

        /// <summary>
        /// 未取得コメントを1000件分取得する
        /// </summary>
        private void tsButton_Wayback_Click(object sender, EventArgs e)
        {
            // 取得中は押せなくする。取得できたら InsertCommentDGV で決め直す
            this.tsButton_Wayback.Enabled = false;
            // The button stays disabled until InsertCommentDGV runs. If the request can't be made,
            // the button is enabled again and the status text is raised as a message instead of a
            // dialog.
            if (!liveComment.GetWaybackComment(new NicoMessageServerConnecter.ShowCommentEventHandler(waybackComment_ShowCommentEvent)))
            {
                this.tsButton_Wayback.Enabled = true;
                OnMessageShowing(new Control_CommentDGV.MessageShowingEventArgs(liveComment.StatusMsg));
            }
        }

        /// <summary>
        /// コメントログを名前をつけて保存する
        /// </summary>
        private void tsButton_SaveCommentLog_Click(object sender, EventArgs e)
        {
            saveFileDialog_CommentLog.Filter = "コメントログ (*.xml)|*.xml";
            saveFileDialog_CommentLog.InitialDirectory = AppSettingDir.CommentLogDirPath;
            // The default file name is built from the stream id and this connection's room label,
            // the same pattern AutoSaveCommentLog uses.
            saveFileDialog_CommentLog.FileName = "ncvLog_" + liveComment.PlayerStatus.Stream.Id + "-"
                + liveComment.PlayerStatus.User.RoomLabel + ".xml";

            if (saveFileDialog_CommentLog.ShowDialog(this) == DialogResult.OK)
            {
                string path = saveFileDialog_CommentLog.FileName;
                // Nothing is written if the dialog is cancelled.
                liveComment.WriteLogFile(ref path, false);
            }
        }

        /// <summary>
        /// コメントログを自動保存します。
        /// </summary>
        private void AutoSaveCommentLog()
        {
            // The null check covers a form whose connection was never created.
            if (appSetting.CommentLogAutoSave && (liveComment != null))
            {
                // The directory path is joined by plain string concatenation, so it must already
                // end with a separator for the file to be written inside it.
                string logFileName = AppSettingDir.CommentLogDirPath + "ncvLog_"
                    + liveComment.PlayerStatus.Stream.Id + "-"
                    + liveComment.PlayerStatus.User.RoomLabel + ".xml";

                liveComment.WriteLogFile(ref logFileName);
            }
        }

        private void tsButton_CommentUserList_Click(object sender, EventArgs e)
        {
            // The user list is built and shown by the grid control.
            this.commentDGV.ShowCommentUserList();
        }

        #region MessageShowing イベント
        public event MessageShowingEventHandler MessageShowing;
        public delegate void MessageShowingEventHandler(object sender, Control_CommentDGV.MessageShowingEventArgs e);
        protected void OnMessageShowing(Control_CommentDGV.MessageShowingEventArgs e)
        {
            // Nothing happens when no handler is attached, e.g. a grid message raised before the
            // owner subscribes.
            if (this.MessageShowing != null)
                this.MessageShowing(this, e);
        }
        #endregion

        /// <summary>
        /// Gives owners direct access to the grid, e.g. to apply settings or NG changes to rows.
        /// </summary>
        public Control_CommentDGV CommentDGV
        {
            get
            {
                return commentDGV;
            }
        }
    }
}
