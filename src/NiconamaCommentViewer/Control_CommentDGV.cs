using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NicoLibrary.NicoLiveData;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// コメント表示用のデータグリッドビュー
    /// </summary>
    public partial class Control_CommentDGV : UserControl
    {
        #region イベント
        public delegate void MessageShowingEventHandler(object sender, MessageShowingEventArgs e);
        public delegate void CommentDgvColumnDisplayIndexChangedEventHandler(object sender, DataGridViewColumnEventArgs e);
        public delegate void CommentDgvColumnDisplayChangedEventHandler(object sender, DataGridViewColumnEventArgs e);
        public delegate void NgCommentRegistrationEventHandler(object sender, NgRegistrationEventArgs e);
        public delegate void NgUserRegistrationEventHandler(object sender, NgRegistrationEventArgs e);
        public delegate void UserSettingChangedEventHandler(object sender, Form_UserPursuit.UserSettingChangedEventArgs e);
        public delegate void UserSettingListUpdatingEventHandler(object sender, EventArgs e);
        public delegate void UserNameGotEventHandler(object sender, UserNameEventArgs e);
        public delegate void UserNameConvListAddingEventHandler(object sender, UserNameEventArgs e);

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
            public MessageShowingEventArgs(string message)
            {
                Message = message;
            }

            public string Message { get; private set; }
        }

        /// <summary>NG登録するユーザーIDまたはコメント</summary>
        public class NgRegistrationEventArgs : EventArgs
        {
            public NgRegistrationEventArgs(string source)
            {
                Source = source;
            }

            public string Source { get; private set; }
        }

        /// <summary>ユーザーIDと名前</summary>
        public class UserNameEventArgs : EventArgs
        {
            public UserNameEventArgs(string userId, string userName)
            {
                UserId = userId;
                UserName = userName;
            }

            public string UserId { get; private set; }
            public string UserName { get; private set; }
        }
        #endregion

        public DataGridView DGV;

        public Control_CommentDGV(DgvControlType type, ref AppSetting asBuff, ref UserSetting usBuff, ref List<NiconamaComment> lcListBuff,
            ref NamaAlertClient namaAlertClientBuff, ref Image userInfoImageBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff)
        {
            DGV = new DataGridView();
            DGV.Dock = DockStyle.Fill;
            Controls.Add(DGV);
        }

        public void SetNiconamaComment(ref NiconamaComment liveCommentBuff) { throw new NotImplementedException("Control_CommentDGV"); }
        public void Close() { }
        public void SetTopMost(bool topMost) { }
        public void ChangeCommentVisibility(CommentVisibility visibility) { throw new NotImplementedException("Control_CommentDGV"); }
        public void ApplyNGShare(NGShareLevels level) { throw new NotImplementedException("Control_CommentDGV"); }
        public void InitialiseUserPursuitFormList() { }
        public void ApplyUserSetting(ref UserSetting.UserData userData, int usIndex) { throw new NotImplementedException("Control_CommentDGV"); }
        public void ApplyUserSettingToPursuitUserForm(ref UserSetting.UserData userData, int usIndex) { throw new NotImplementedException("Control_CommentDGV"); }
        public void ShowCommentEvent_CommentDataAdditionalProcessing(ref LiveCommentData commentData) { throw new NotImplementedException("Control_CommentDGV"); }
        public void AddDGV_CommentDataEditingProcessing(ref LiveCommentData commentData, ref string userId, ref string bufDisplaySub, ref CommentSubstitution displaySubst) { throw new NotImplementedException("Control_CommentDGV"); }
        public void AddDGV_CommentData(ref LiveCommentData commentData, ref string userId) { throw new NotImplementedException("Control_CommentDGV"); }
        /// <summary>過去コメントを rowIndex の位置に挿入する</summary>
        public void InsertDGV_CommentData(int rowIndex, ref LiveCommentData commentData, ref string userId) { throw new NotImplementedException("Control_CommentDGV"); }
        public void AddDGV_DisplayEditingProcessing(int rowIndex, ref ConfigureOriginalNGWord commonNG) { throw new NotImplementedException("Control_CommentDGV"); }
        public void AutoDgvScroll() { throw new NotImplementedException("Control_CommentDGV"); }
        public void ShowCommentUserList() { throw new NotImplementedException("Control_CommentDGV"); }
        /// <summary>オプション変更後: フォント、折り返し、色、時間表示、初コメ強調を反映</summary>
        public void ApplyAppSetting() { throw new NotImplementedException("Control_CommentDGV"); }
    }
}
