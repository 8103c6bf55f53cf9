/*
 * Drives the main window against a server fed from the test, and checks NG users, NG words,
 * shared-NG levels, per-user names and colours, name lookup, wayback comments and display
 * substitution. The constructor writes login details into a fresh settings file before the server
 * starts, so each Form1 made by Start connects to lv1 and receives its six backlog comments. The
 * tests then feed more comments through server.Input and compare row visibility or cell values.
 * Dispose closes the form, then the server, then the temporary settings.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NicoLibrary;
using NiconamaCommentViewer;
using Xunit;

// Form1 の試験は XDG_CONFIG_HOME と設定フォルダ(どちらもプロセスに一つ)を替えるので、コレクションを並べて走らせない
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NiconamaCommentViewer.Tests
{
    /// <summary>
    /// NG、ユーザー設定、コメント置換をメインウィンドウで。スタンドインのサーバーの lv1 にログインして接続する
    /// (過去コメント: 1001 こんにちは、1002 わこつ、184、600、1001 スコア-5000、1002 wwwww)
    /// </summary>
    [Collection("NicoLiveServer")]
    public class NgUserSubstTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so AppSettingDir.DefaultPath already
        /// lies in the temporary folder when the constructor reads and writes the settings.
        /// </summary>
        private readonly TempConfigHome config = new TempConfigHome();
        private readonly StandIn server;
        private Form1 form;

        public NgUserSubstTests()
        {
            // The login details are saved into the settings file so that Form1 can log in by
            // itself when Start creates it.
            AppSetting setting = AppSetting.ReadFile(AppSettingDir.DefaultPath);
            setting.LoginUser.Email = "test@example.com";
            setting.LoginUser.Password = "password";
            setting.LoginUser.CookieSource = NicoCookies.CookieType.Login;
            setting.WriteFile(AppSettingDir.DefaultPath);
            AppSettingDir.SetSettingDirPath(AppSettingDir.DefaultPath);
            server = new StandIn();
        }

        public void Dispose()
        {
            form.Close();
            server.Dispose();
            config.Dispose();
        }

        /// <summary>
        /// The grid is looked up on every read, because a test may replace form with a new window.
        /// </summary>
        private DataGridView Grid
        {
            get { return StandIn.Grid(form); }
        }

        /// <summary>メインウィンドウを開いて lv1 の過去コメント6件が出るまで待つ</summary>
        private void Start()
        {
            // Opens the window on lv1. The test fails if the six backlog rows do not appear within
            // the wait.
            form = new Form1("lv1", false);
            form.Show();
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 6, 15000));
        }

        /// <summary>コメント欄の行の右クリックメニューの項目を押す</summary>
        private void RowMenu(int row, string text)
        {
            // The row menu acts on the row stored in the private menuRowIndex field. Setting that
            // field by reflection lets the test choose the row without a mouse event.
            Control_CommentDGV grid = StandIn.Field<Control_CommentContainer>(form, "commentContainer").CommentDGV;
            typeof(Control_CommentDGV).GetField("menuRowIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, row);
            foreach (ToolStripItem item in StandIn.Field<ContextMenuStrip>(grid, "cms_CommentRow").Items)
            {
                // Every item whose text matches is clicked, so two items with the same text would
                // both run.
                if (item.Text == text)
                    item.PerformClick();
            }
        }

        private bool[] Shown()
        {
            // Collects Visible for each row in order. For example, six backlog rows plus one new
            // row give an array of seven entries.
            bool[] shown = new bool[Grid.Rows.Count];
            for (int i = 0; i < shown.Length; i++)
                shown[i] = Grid.Rows[i].Visible;
            return shown;
        }

        [Fact]
        public void NGUserFromTheGridHidesAllTheirCommentsAndDeletingBringsThemBack()
        {
            Start();
            // Row 0 holds user 1001's comment こんにちは.
            RowMenu(0, "NGユーザーに追加");
            server.Input("lv1 1001 また来た");
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 7, 15000));
            // Rows 0, 4 and 6 belong to user 1001 (こんにちは, the comment with score -5000, and the
            // new また来た), so only those three rows are hidden.
            Assert.Equal(new[] { false, true, true, true, false, true, false }, Shown());
            DataGridView ngUsers = StandIn.Field<DataGridView>(form, "dgv_NGUser");
            // The NG-user list keeps the user ID in its first column.
            Assert.Equal("1001", ngUsers.Rows[0].Cells[0].Value);

            ngUsers.Rows[0].Selected = true;
            StandIn.Field<ToolStripMenuItem>(form, "tsmi_DeleteNGUser").PerformClick();
            // Deleting the only NG user makes every row visible again, including the row that
            // arrived after the user was added.
            Assert.Equal(new[] { true, true, true, true, true, true, true }, Shown());
            Assert.Equal(0, ngUsers.Rows.Count);
        }

        [Fact]
        public void PlainAndRegexNGWordsHideMatchingCommentsAlsoNewOnes()
        {
            Start();
            StandIn.Field<TabControl>(form, "tabControl1").SelectedIndex = 2;  //NGコメントのタブ (隠れたボタンは押せない)
            TextBox box = StandIn.Field<TextBox>(form, "textBox_NGComment");
            Button add = StandIn.Field<Button>(form, "button_NGComment");
            box.Text = "わこ";
            add.PerformClick();
            box.Text = "^w+$";
            add.PerformClick();
            DataGridView ngWords = StandIn.Field<DataGridView>(form, "dgv_NGComment");
            // Row 1 holds the second word, ^w+$, and column 3 is its regex check box. Only that
            // word becomes a regular expression, and わこ stays a plain substring.
            ngWords.CurrentCell = ngWords.Rows[1].Cells[3];
            ngWords.Rows[1].Cells[3].Value = true;  //正規表現のチェック
            server.Input("lv1 1002 ww");
            server.Input("lv1 1002 www笑");
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 8, 15000));
            // Traced row by row: わこつ contains わこ, and wwwww and ww match ^w+$, so those three rows
            // are hidden. In www笑 the 笑 breaks the match, so that row stays visible.
            Assert.Equal(new[] { true, false, true, true, true, false, false, true }, Shown());
        }

        [Fact]
        public void NGShareModerateHidesTheLowScoreCommentAndNoneShowsIt()
        {
            Start();
            StandIn.Field<ToolStripMenuItem>(form, "tsmi_NGShare_Moderate").PerformClick();
            // Row 4 holds the comment with score -5000. The Moderate level hides it, and None
            // shows it again.
            Assert.False(Grid.Rows[4].Visible);
            StandIn.Field<ToolStripMenuItem>(form, "tsmi_NGShare_None").PerformClick();
            Assert.True(Grid.Rows[4].Visible);
        }

        [Fact]
        public void UserSettingFromTheGridNamesAllTheUsersRowsAndSurvivesARestart()
        {
            Start();
            // ユーザー設定画面が開いたら名前と色を入れてOKを押す
            StandIn.WhenOpen(open => open is Form_UserSetting, open =>
            {
                open.Controls.Find("textBox_NickName", true)[0].Text = "テスト";
                StandIn.Find<Button>(open, "button_RandomSelectColor").PerformClick();
                StandIn.Find<Button>(open, "button_OK").PerformClick();
            });
            // WhenOpen is registered before this click, because the user-setting dialog opens from
            // the click.
            RowMenu(0, "ユーザー設定...");
            // Rows 0 and 4 belong to user 1001, so both show the new nickname. Row 1 belongs to
            // user 1002 and keeps showing its ID.
            Assert.Equal(new object[] { "テスト", "1002", "テスト" }, new[] { Grid.Rows[0].Cells[1].Value, Grid.Rows[1].Cells[1].Value, Grid.Rows[4].Cells[1].Value });
            // The colour is picked at random, so the test only checks that it is set, and compares
            // it with the colour shown after the restart.
            System.Drawing.Color colour = Grid.Rows[4].DefaultCellStyle.BackColor;
            Assert.False(colour.IsEmpty);

            form.Close();
            // Closing the window and starting a new one makes the saved user settings load again
            // from the file.
            Start();
            Assert.Equal("テスト", Grid.Rows[4].Cells[1].Value);
            Assert.Equal(colour.ToArgb(), Grid.Rows[4].DefaultCellStyle.BackColor.ToArgb());
        }

        [Fact]
        public void DeletingInTheSettingsListGivesTheRowsTheirIdBackOnClose()
        {
            UserSetting us = new UserSetting();
            us.UserDataList.Add(new UserSetting.UserData { UserId = "1002", NickName = "二", BGColor = System.Drawing.Color.Pink });
            // The entry for user 1002 is written before Start, so the window reads it when it
            // starts.
            us.WriteUserSettingFile();
            Start();
            Assert.Equal("二", Grid.Rows[1].Cells[1].Value);
            server.Input("lv1 500 自分の書き込み");  //ログインした user 500 の行は自分の書き込みの名前と色
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 7, 15000));

            StandIn.Field<ToolStripMenuItem>(form, "tsmi_OpenUserSettingList").PerformClick();
            Form_UserSettingList list = StandIn.Field<Form_UserSettingList>(form, "form_UserSettingList");
            // Row 0 of the list is user 1002's entry, the only one written to the file.
            StandIn.Find<DataGridView>(list, "dgv_UserSetting").Rows[0].Selected = true;
            StandIn.Field<ToolStripMenuItem>(list, "tsmi_DeleteUserData").PerformClick();
            StandIn.Find<Button>(list, "button_Close").PerformClick();
            // Once the list closes, row 1 shows the user ID again and has no background colour.
            Assert.Equal("1002", Grid.Rows[1].Cells[1].Value);
            Assert.True(Grid.Rows[1].DefaultCellStyle.BackColor.IsEmpty);
            Assert.Equal(new AppSetting().MyComment.NickName, Grid.Rows[6].Cells[1].Value);  //登録の無いユーザーはそのまま
            Assert.False(Grid.Rows[6].DefaultCellStyle.BackColor.IsEmpty);
        }

        [Fact]
        public void WaybackCommentsAreMarkedByTheOfficialNGWordsAsLiveOnes()
        {
            // These comments are queued before the window opens. The six backlog comments, this
            // one and 100 more make 107 in lv1, and the first connection shows the newest 100.
            server.Input("lv1 1002 これは禁止語です");
            for (int i = 0; i < 100; i++)
                server.Input("lv1 c" + i);
            form = new Form1("lv1", false);
            form.Show();
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 100, 15000));
            StandIn.Field<ToolStripButton>(form, "tsButton_Wayback").PerformClick();
            // Wayback inserts the seven older comments at the top, so row 6 is the seventh comment
            // overall, the one queued first.
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 107, 15000));
            Assert.Equal("これは禁止語です", Grid.Rows[6].Cells[3].Value);
            // The row's Tag holds the comment data, and its IsOfficialNGWord flag is checked on
            // the wayback row.
            Assert.True(((NicoLibrary.NicoLiveData.LiveCommentData)Grid.Rows[6].Tag).IsOfficialNGWord);
        }

        [Fact]
        public void NameLookupFillsTheNamesOfIdUsersFromTheirUserPages()
        {
            Start();
            StandIn.Field<ToolStripButton>(form, "tsButton_SearchUser").PerformClick();
            // The name arrives later than the click, so the test waits until row 1 (user 1002)
            // shows it.
            Assert.True(StandIn.Until(() => "はなこ".Equals(Grid.Rows[1].Cells[1].Value), 15000));
            // The name that was found is also saved into the user settings file.
            Assert.Equal("はなこ", UserSetting.ReadUserSettingFile().UserDataList.Find(u => u.UserId == "1002").NickName);
        }

        [Fact]
        public void DisplayRuleReadAtStartChangesAReceivedComment()
        {
            CommentSubstitution display = new CommentSubstitution(CommentSubstitution.SubstitutionMode.DisplaySubstitution);
            CommentSubstitution.SubstitutionClient rule = new CommentSubstitution.SubstitutionClient();
            rule.OldValue = "www";
            rule.NewValue = "笑";
            rule.Status = true;
            display.SubstitutionClientList.Add(rule);
            // The rule is written to its file before Start, so the window loads it when it starts.
            display.WriteFile();

            Start();
            server.Input("lv1 1002 こんにちはwww");
            Assert.True(StandIn.Until(() => Grid.Rows.Count == 7, 15000));
            // The www in こんにちはwww becomes 笑, which gives こんにちは笑.
            Assert.Equal("こんにちは笑", Grid.Rows[6].Cells[3].Value);
        }
    }
}
