/*
 * Opens the substitution list form and the user setting list form on screen, fills or selects
 * their controls by name and clicks their buttons. It then checks what reaches the objects passed
 * in and the user settings file. The same CommentSubstitution objects go through two dialogs in a
 * row, so the cancelled run has to leave them unchanged for the OK run's checks to hold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NiconamaCommentViewer;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>置換一覧とユーザー設定一覧のフォーム。画面が要るので xvfb-run の下で動かす</summary>
    [Collection("settings folder")]
    public class ListFormTests : IDisposable
    {
        /// <summary>
        /// The user settings file read back in the delete test is expected in this temporary
        /// folder, which is disposed after each test.
        /// </summary>
        private readonly TempSettingDir settings = new TempSettingDir();

        public void Dispose()
        {
            settings.Dispose();
        }

        /// <summary>書き込みタブで置換を追加し、buttonName のボタンで閉じる。閉じた時の DialogResult を返す</summary>
        private static DialogResult AddWritingRuleAndClose(CommentSubstitution display, CommentSubstitution writing, string buttonName)
        {
            Icon icon = SystemIcons.Application;
            Form_CommentSubstitutionList form = new Form_CommentSubstitutionList(ref icon, false, ref display, ref writing);
            DialogResult closedResult = DialogResult.None;
            // DialogResult is captured in Closed because Show does not block, so the result is
            // only known once the form closes.
            form.Closed += (s, e) => closedResult = form.DialogResult;
            form.Show();
            // Index 1 is the writing tab, so the rule is added to the writing list and not to the
            // display list.
            StandIn.Find<TabControl>(form, "tabControl_Subst").SelectedIndex = 1;
            StandIn.Find<TextBox>(form, "textBox_WritingOldValue").Text = "www";
            StandIn.Find<TextBox>(form, "textBox_WritingNewValue").Text = "笑";
            StandIn.Find<Button>(form, "button_WritingAdd").PerformClick();
            StandIn.Find<Button>(form, buttonName).PerformClick();
            return closedResult;
        }

        [Fact]
        public void SubstitutionListOkWritesBackAndCancelKeepsOldRules()
        {
            CommentSubstitution display = new CommentSubstitution(CommentSubstitution.SubstitutionMode.DisplaySubstitution);
            CommentSubstitution writing = new CommentSubstitution(CommentSubstitution.SubstitutionMode.WritingSubstitution);
            display.SubstitutionClientList.Add(new CommentSubstitution.SubstitutionClient { OldValue = "a", NewValue = "b" });

            // After Cancel, the writing list is expected to stay empty even though a rule was
            // added inside the form.
            Assert.Equal(DialogResult.Cancel, AddWritingRuleAndClose(display, writing, "button_Cancel"));
            Assert.Empty(writing.SubstitutionClientList);

            Assert.Equal(DialogResult.OK, AddWritingRuleAndClose(display, writing, "button_OK"));
            CommentSubstitution.SubstitutionClient rule = Assert.Single(writing.SubstitutionClientList);
            Assert.Equal("www", rule.OldValue);
            Assert.Equal("笑", rule.NewValue);
            // A rule added in the form is expected to be enabled, and the display rule a→b stays
            // the only display rule.
            Assert.True(rule.Status);
            Assert.Equal("a", Assert.Single(display.SubstitutionClientList).OldValue);
        }

        [Fact]
        public void UserSettingListDeleteWritesTheFile()
        {
            UserSetting us = new UserSetting();
            us.UserDataList.Add(new UserSetting.UserData { UserId = "1001", NickName = "一", RegisterTime = "1300000000" });
            us.UserDataList.Add(new UserSetting.UserData { UserId = "1002", NickName = "二", BGColor = Color.Pink, RegisterTime = "1300000000" });
            Icon icon = SystemIcons.Application;
            List<Cookie> cookies = new List<Cookie>();
            Image randomBgImage = null, defaultBgImage = null;
            Form_UserSettingList form = new Form_UserSettingList(ref icon, false, ref cookies, ref us, ref randomBgImage, ref defaultBgImage);
            form.Show();

            // Selects 1001's row before deleting, so only 1002 should remain in the file.
            StandIn.Find<DataGridView>(form, "dgv_UserSetting").Rows[0].Selected = true;
            StandIn.Field<ToolStripMenuItem>(form, "tsmi_DeleteUserData").PerformClick();
            form.Close();

            UserSetting.UserData left = Assert.Single(UserSetting.ReadUserSettingFile().UserDataList);
            Assert.Equal("1002", left.UserId);
            // Compared by ToArgb because a colour read back from the file need not be the named
            // Pink, and Color equality also compares names.
            Assert.Equal(Color.Pink.ToArgb(), left.BGColor.ToArgb());
        }
    }
}
