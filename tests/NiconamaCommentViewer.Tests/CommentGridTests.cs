/*
 * Drives a Control_CommentDGV built around a NiconamaComment that never connects. Each test
 * appends LiveCommentData through Receive, which runs the grid's per-comment steps, then reads the
 * rows' cell values, styles and Visible flags. The grid, the two setting objects, the display
 * substitution and the common NG list are fields shared by Receive and the tests, and each test
 * configures them before its first Receive. Later calls such as ApplyNGShare,
 * ChangeCommentVisibility and ApplyUserSetting are checked against rows that are already in the
 * grid. Tests in the "settings folder" collection run one at a time, since xUnit does not run
 * tests of one collection in parallel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NiconamaCommentViewer;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>コメントグリッド。受信したコメントを Form_OtherRoom.AddCommentDGV と同じ順で流す</summary>
    [Collection("settings folder")]
    public class CommentGridTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in declaration order, so the temporary settings folder exists
        /// before AppSetting and UserSetting are constructed; Dispose disposes it only after the
        /// grid.
        /// </summary>
        private readonly TempSettingDir settings = new TempSettingDir();
        private readonly AppSetting appSetting = new AppSetting();
        private readonly UserSetting userSetting = new UserSetting();
        /// <summary>
        /// Display-mode substitution rules; Receive passes this by ref to the editing step, so
        /// rules a test adds before its first Receive apply to every comment it receives.
        /// </summary>
        private CommentSubstitution substitution = new CommentSubstitution(CommentSubstitution.SubstitutionMode.DisplaySubstitution);
        private ConfigureOriginalNGWord commonNG;
        private NiconamaComment liveComment;
        private readonly Control_CommentDGV grid;

        public CommentGridTests()
        {
            commonNG = new ConfigureOriginalNGWord();
            CookieContainer cc = new CookieContainer();
            liveComment = new NiconamaComment(ref cc, "lv1", false);
            // StartTime 1000 against the Date 1065 that Receive gives every comment makes 65
            // seconds of elapsed time, which the first test expects to see as 0:01:05.
            liveComment.PlayerStatus.Stream.StartTime = "1000";
            // co1 matches the id given to the community NG list that NGUserAndNGWordsHideTheirRows
            // attaches to liveComment.
            liveComment.PlayerStatus.Stream.DefaultCommunity = "co1";

            List<NiconamaComment> rooms = null;
            NamaAlertClient alert = null;
            Image image = new Bitmap(90, 60);
            grid = new Control_CommentDGV(DgvControlType.Main, ref appSetting, ref userSetting, ref rooms, ref alert, ref image, ref image, ref image);
            grid.SetNiconamaComment(ref liveComment);
        }

        public void Dispose()
        {
            grid.Dispose();
            settings.Dispose();
        }

        /// <summary>
        /// Numbers each comment one past the current list length, so No runs 1, 2, 3… and row is
        /// the new comment's list index; that index is handed to AddDGV_DisplayEditingProcessing as
        /// the grid row, which assumes every comment goes through Receive and adds one row. userId
        /// is passed by ref from the editing step into AddDGV_CommentData, so whatever the editing
        /// step leaves there is what the row is built with.
        /// </summary>
        private LiveCommentData Receive(string user, string text, bool anonymity = false, int score = 0)
        {
            LiveCommentData data = new LiveCommentData();
            data.No = (liveComment.LiveCommentDataList.Count + 1).ToString();
            data.UserId = user;
            data.Date = "1065";
            data.Comment = text;
            data.IsAnonymity = anonymity;
            data.Score = score;
            liveComment.LiveCommentDataList.Add(data);

            int row = liveComment.LiveCommentDataList.Count - 1;
            grid.ShowCommentEvent_CommentDataAdditionalProcessing(ref data);
            string userId = null, bufDisplaySub = string.Empty;
            grid.AddDGV_CommentDataEditingProcessing(ref data, ref userId, ref bufDisplaySub, ref substitution);
            grid.AddDGV_CommentData(ref data, ref userId);
            grid.AddDGV_DisplayEditingProcessing(row, ref commonNG);
            return data;
        }

        /// <summary>
        /// Snapshots each row's Visible flag in row order, so a test can compare it with one
        /// expected value per received comment.
        /// </summary>
        private bool[] Shown()
        {
            bool[] shown = new bool[grid.DGV.Rows.Count];
            for (int i = 0; i < shown.Length; i++)
                shown[i] = grid.DGV.Rows[i].Visible;
            return shown;
        }

        private static CommentSubstitution.SubstitutionClient Rule(string oldValue, string newValue, bool isRegex, bool status)
        {
            CommentSubstitution.SubstitutionClient rule = new CommentSubstitution.SubstitutionClient();
            rule.OldValue = oldValue;
            rule.NewValue = newValue;
            rule.IsRegex = isRegex;
            rule.Status = status;
            return rule;
        }

        [Fact]
        public void ReceivedCommentIsShownWithNameElapsedTimeAndDisplaySubstitution()
        {
            // "www 100円" becomes "ｗ 100 yen" through the plain www rule and the regex rule with
            // its $1 group; the third rule has Status false, so no ｗ is turned into 草.
            substitution.SubstitutionClientList.Add(Rule("www", "ｗ", false, true));
            substitution.SubstitutionClientList.Add(Rule(@"(\d+)円", "$1 yen", true, true));
            substitution.SubstitutionClientList.Add(Rule("ｗ", "草", false, false));
            // Registers a nickname for 1001, so the name column is expected to show たろう instead of
            // the id.
            UserSetting.UserData named = new UserSetting.UserData();
            named.UserId = "1001";
            named.NickName = "たろう";
            userSetting.AddUserSetting(ref named);

            Receive("1001", "www 100円");
            Receive("1001", "二回目");

            DataGridViewRow row = grid.DGV.Rows[0];
            Assert.Equal(new object[] { "1", "たろう", "0:01:05", "ｗ 100 yen" },
                new[] { row.Cells[0].Value, row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value });
            // Only the user's first row is expected to have a bold comment cell; the second row's
            // comment cell has no font of its own.
            Assert.True(row.Cells[3].Style.Font.Bold);
            Assert.Null(grid.DGV.Rows[1].Cells[3].Style.Font);
        }

        [Fact]
        public void NGUserAndNGWordsHideTheirRows()
        {
            // Three NG sources: user 1002 and the plain word (死 go into the common list, and ^荒+$
            // goes into a community list for co1.
            string user = "1002", plain = "(死", regex = "^荒+$", co = "co1";
            commonNG.AddNGClient(ref user, NGType.User);
            commonNG.AddNGClient(ref plain, NGType.Comment);
            liveComment.CommunityNGData = new ConfigureOriginalNGWord(ref co);
            liveComment.CommunityNGData.AddNGClient(ref regex, NGType.Comment, true);

            LiveCommentData byUser = Receive("1002", "hello");
            LiveCommentData byRegex = Receive("1003", "荒荒荒");
            Receive("1003", "a(死b");
            Receive("1003", "荒らし(死ではない");
            Receive("1003", "普通");

            // Row by row: 1002 is hidden as an NG user, 荒荒荒 matches the anchored regex, a(死b and
            // 荒らし(死ではない contain the plain word, and only 普通 stays visible.
            Assert.Equal(new[] { false, false, false, false, true }, Shown());
            Assert.True(byUser.IsNGUser);
            // The regex hit marks the comment but not its author.
            Assert.True(byRegex.IsNGComment && !byRegex.IsNGUser);
        }

        [Fact]
        public void NGShareHidesCommentsByScore()
        {
            // The level is set before the comments arrive, so the first check covers filtering on
            // arrival; each ApplyNGShare call then re-evaluates rows already in the grid.
            appSetting.DGV.NGShareLevel = NGShareLevels.Moderate;
            foreach (int score in new[] { -999, -1000, -4800, -10000 })
                Receive("1001", "c", false, score);
            // For scores -999, -1000, -4800 and -10000, Moderate hides the last two, Weak hides
            // only -10000, Strong hides all but -999, and None hides none.
            Assert.Equal(new[] { true, true, false, false }, Shown());

            grid.ApplyNGShare(NGShareLevels.Weak);
            Assert.Equal(new[] { true, true, true, false }, Shown());
            grid.ApplyNGShare(NGShareLevels.Strong);
            Assert.Equal(new[] { true, false, false, false }, Shown());
            grid.ApplyNGShare(NGShareLevels.None);
            Assert.Equal(new[] { true, true, true, true }, Shown());
        }

        [Fact]
        public void AnonymousAndIdCommentsAreHiddenAndShownAgain()
        {
            string ngUser = "1009";
            commonNG.AddNGClient(ref ngUser, NGType.User);
            // a184 is received with IsAnonymity true, the other two are id comments, and 1009 is
            // in the common NG list.
            Receive("a184", "184", true);
            Receive("1001", "id");
            Receive("1009", "ng");

            grid.ChangeCommentVisibility(CommentVisibility.Anonymity);
            // Anonymity hides the anonymous row and ID hides the id row, while the NG user's row
            // stays hidden in every mode, None included.
            Assert.Equal(new[] { false, true, false }, Shown());
            grid.ChangeCommentVisibility(CommentVisibility.ID);
            Assert.Equal(new[] { true, false, false }, Shown());
            grid.ChangeCommentVisibility(CommentVisibility.None);
            Assert.Equal(new[] { true, true, false }, Shown());
        }

        [Fact]
        public void UserSettingIsAppliedToThatUsersRows()
        {
            Receive("1001", "a");
            Receive("1002", "b");
            Receive("1001", "c");

            UserSetting.UserData userData = new UserSetting.UserData();
            userData.UserId = "1001";
            userData.NickName = "花子";
            userData.BGColor = Color.Pink;
            // This test passes 0 when applying a setting and -1 with a bare user id when removing
            // one; the nickname and colour reach both of 1001's rows (0 and 2) and leave 1002's
            // row alone.
            grid.ApplyUserSetting(ref userData, 0);
            Assert.Equal(new object[] { "花子", "1002", "花子" },
                new[] { grid.DGV.Rows[0].Cells[1].Value, grid.DGV.Rows[1].Cells[1].Value, grid.DGV.Rows[2].Cells[1].Value });
            Assert.Equal(Color.Pink, grid.DGV.Rows[2].DefaultCellStyle.BackColor);

            UserSetting.UserData deleted = new UserSetting.UserData();
            deleted.UserId = "1001";
            // Removing the setting is expected to restore the raw id in the name cell and an empty
            // background.
            grid.ApplyUserSetting(ref deleted, -1);
            Assert.Equal("1001", grid.DGV.Rows[0].Cells[1].Value);
            Assert.Equal(Color.Empty, grid.DGV.Rows[0].DefaultCellStyle.BackColor);
        }

        [Fact]
        public void MyCommentIsShownUnderMyNameAndColour()
        {
            liveComment.PlayerStatus.User.UserId = "500";
            Receive("500", "自分の書き込み");
            Receive("1001", "ほかの人");
            Assert.Equal("あなたです！", grid.DGV.Rows[0].Cells[1].Value);
            // Compared by ToArgb because Color equality also compares the colour's name, so a
            // colour built from ARGB values would not equal the named LightBlue.
            Assert.Equal(Color.LightBlue.ToArgb(), grid.DGV.Rows[0].DefaultCellStyle.BackColor.ToArgb());
            Assert.Equal("1001", grid.DGV.Rows[1].Cells[1].Value);
        }

        [Fact]
        public void AtNameInACommentRegistersTheAuthorsName()
        {
            // With both flags on, a name after @ in a comment is registered for its author, and,
            // as the last comment shows, a name made only of digits (@30) is not.
            appSetting.UserNameAutoRegFromComment = true;
            appSetting.IsNotNumberNameToUserNameAutoReg = true;
            List<string> changed = new List<string>();
            grid.UserSettingChanged += (s, e) => changed.Add(e.UserData.UserId + "=" + e.UserData.NickName);

            Receive("a184", "初見です");
            Receive("a184", "こんばんは@ぽち", true);
            Receive("a184", "やっぱり@たま", true);
            Receive("1001", "あと@30");

            // Only one change event is expected: the later @たま from the same id does not replace
            // ぽち, and all three a184 rows show ぽち, including the one received before the @.
            Assert.Equal(new[] { "a184=ぽち" }, changed.ToArray());
            Assert.Equal(new object[] { "ぽち", "ぽち", "ぽち" },
                new[] { grid.DGV.Rows[0].Cells[1].Value, grid.DGV.Rows[1].Cells[1].Value, grid.DGV.Rows[2].Cells[1].Value });
            // The registration is also expected in the user settings file in the temporary folder,
            // as its single entry.
            UserSetting read = UserSetting.ReadUserSettingFile();
            Assert.Single(read.UserDataList);
            Assert.Equal("ぽち", read.UserDataList[0].NickName);
        }
    }
}
