/*
 * Exercises the NicoLibrary classes directly against the server run by StandIn: login cookies,
 * connecting and receiving, posting, broadcaster comments, heartbeat, community and user pages,
 * wayback, cookie files and comment logs. Each test gets a new settings directory and a new
 * server, and Dispose stops the server before it removes the directory. Connect records the list
 * size at every ShowComment event in a shared list, and Shown waits until a given size appears in
 * that list. This is how the tests wait for comments that arrive asynchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using NicoLibrary;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveData;
using NicoLibrary.NicoScraper;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>The stand-in server uses fixed message ports: every test that starts it belongs to this collection.</summary>
    [Collection("NicoLiveServer")]
    public class NicoLibraryTests : IDisposable
    {
        private readonly TempSettingDir settings = new TempSettingDir();
        private readonly StandIn server = new StandIn();

        public NicoLibraryTests()
        {
            // The directory is created up front so that tests can write cookie files and log files
            // into it.
            Directory.CreateDirectory(settings.Dir);
        }

        public void Dispose()
        {
            server.Dispose();
            settings.Dispose();
        }

        /// <summary>Connects as the program does; shown holds the list size at each ShowComment.</summary>
        private NiconamaComment Connect(CookieContainer cc, string lv, List<int> shown)
        {
            NiconamaComment nc = new NiconamaComment(ref cc, lv);
            // The list is locked both here and in Shown, because the event handler and the test's
            // check may run on different threads.
            nc.ShowComment += (s, e) => { lock (shown) shown.Add(e.CommentDataList.Count); };
            return server.Connect(nc);
        }

        private static bool Shown(List<int> shown, int count)
        {
            // Shown checks Contains rather than the last value, so a size that was reached and
            // then passed still counts.
            return StandIn.Until(() => { lock (shown) return shown.Contains(count); });
        }

        [Fact]
        public void LoginGivesSessionCookie()
        {
            List<Cookie> cookies = NicoCookies.Login("test@example.com", "password");
            Assert.Equal("user_session", cookies[0].Name);
            Assert.Equal(".nicovideo.jp", cookies[0].Domain);
            // A wrong password gives an empty list instead of throwing.
            Assert.Empty(NicoCookies.Login("test@example.com", "wrong"));
        }

        [Fact]
        public void ConnectReceivesBacklogThenTypedComment()
        {
            List<int> shown = new List<int>();
            // A full watch URL works here, as well as the bare lv1 used in the other tests.
            NiconamaComment nc = Connect(StandIn.LoggedIn(), "http://live.nicovideo.jp/watch/lv1", shown);
            // Six is the number of backlog comments in lv1.
            Assert.True(Shown(shown, 6));
            Assert.Equal("テスト放送", nc.LiveInfo.Title);
            Assert.Equal("1", nc.LiveInfo.CommunityInfo.Num);
            // Backlog index 2 is the anonymous comment, index 3 reports Premium 3, and index 4 has
            // the score -5000.
            Assert.True(nc.LiveCommentDataList[2].IsAnonymity);
            Assert.Equal(3, nc.LiveCommentDataList[3].Premium);
            Assert.Equal(-5000, nc.LiveCommentDataList[4].Score);
            server.Input("lv1 1002 こんばんは");
            Assert.True(Shown(shown, 7));
            // Comment numbers go on from the backlog, so the seventh comment is No 7.
            Assert.Equal("7", nc.LiveCommentDataList[6].No);
            Assert.Equal("1002", nc.LiveCommentDataList[6].UserId);
            Assert.Equal("こんばんは", nc.LiveCommentDataList[6].Comment);
        }

        [Fact]
        public void PostReachesAnotherViewerAndRepeatGivesStatus1()
        {
            CookieContainer cc = StandIn.LoggedIn();
            List<int> shown = new List<int>();
            // Both connections share one cookie container. The poster's own ShowComment sizes go
            // into a list that is never read.
            NiconamaComment poster = Connect(cc, "lv1", new List<int>());
            NiconamaComment viewer = Connect(cc, "lv1", shown);
            List<string> results = new List<string>();
            poster.CommentSendingResult += (s, e) => { lock (results) results.Add(e.Status); };
            // The text holds <, & and > to check that they arrive unchanged. Anonymity with the
            // colour red should come back as the mail value 184 red.
            WrittenCommentData wcd = new WrittenCommentData { Comment = "<書き込み&テスト>", Anonymity = true, Color = "red" };
            Assert.True(poster.SendComment(wcd));
            Assert.True(Shown(shown, 7));
            Assert.True(StandIn.Until(() => { lock (results) return results.Count == 1; }));
            // The accepted post gets status 0, and its number, 7, comes back in
            // ResultCommentParam.
            Assert.Equal("0", results[0]);
            Assert.Equal("7", poster.WrittenComment.ResultCommentParam.No);
            LiveCommentData got = viewer.LiveCommentDataList[6];
            Assert.Equal("<書き込み&テスト>", got.Comment);
            Assert.Equal("184 red", got.Mail);
            Assert.True(got.IsAnonymity);
            // The same text posted again is refused with status 1, while SendComment itself still
            // returns true.
            Assert.True(poster.SendComment(new WrittenCommentData { Comment = "<書き込み&テスト>" }));
            Assert.True(StandIn.Until(() => { lock (results) return results.Count == 2; }));
            Assert.Equal("1", results[1]);
        }

        [Fact]
        public void BroadcasterCommentGoesOutAsOwner()
        {
            List<int> shown = new List<int>();
            NiconamaComment nc = Connect(StandIn.LoggedIn(), "lv2", shown);
            Assert.True(nc.IsPresenter);
            // On lv2 the logged-in user is the broadcaster, so this comment goes through
            // SendCommentFromAPI and shows with Premium 3 and user 500.
            Assert.True(nc.SendCommentFromAPI(new WrittenCommentData { Comment = "放送者です", Color = "red", Name = "" }));
            Assert.True(Shown(shown, 1));
            Assert.Equal(3, nc.LiveCommentDataList[0].Premium);
            Assert.Equal("500", nc.LiveCommentDataList[0].UserId);
            Assert.Equal("red", nc.LiveCommentDataList[0].Mail);
        }

        [Fact]
        public void HeartBeatCountsViewersAndComments()
        {
            NiconamaComment nc = Connect(StandIn.LoggedIn(), "lv1", new List<int>());
            // One viewer and the six backlog comments give the counts 1 and 6.
            Assert.True(nc.GetHeartBeat());
            Assert.Equal("1", nc.HeartBeat.WatchCount);
            Assert.Equal("6", nc.HeartBeat.CommentCount);
        }

        [Fact]
        public void EndedBroadcastFailsHeartBeat()
        {
            NiconamaComment nc = Connect(StandIn.LoggedIn(), "lv1", new List<int>());
            // After the server ends lv1, the test waits for the connection to drop before it
            // checks that both calls fail.
            server.Input("end lv1");
            Assert.True(StandIn.Until(() => !nc.IsConnected));
            Assert.False(nc.GetHeartBeat());
            Assert.False(nc.GetComment());
            Assert.Equal("放送は終了しています。", nc.StatusMsg);
        }

        [Fact]
        public void CommunityInfoAndIcon()
        {
            CookieContainer cc = StandIn.LoggedIn();
            NiconamaComment nc = Connect(cc, "lv1", new List<int>());
            Assert.True(nc.GetCommunityInfo());
            Assert.Equal("12", nc.LiveInfo.CommunityInfo.Level);
            Assert.Equal("345", nc.LiveInfo.CommunityInfo.ParticipationMembersNum);
            Assert.Equal(CommunityType.Community, nc.LiveInfo.CommunityInfo.Type);
            nc.LiveInfo.CommunityInfo.Num = "99";  //見つからないコミュニティは、前に取れた情報ではなく今回の結果で伝える
            Assert.False(nc.GetCommunityInfo());
            Assert.Equal("コミュニティが見つかりませんでした。", nc.LiveInfo.CommunityInfo.StatusMsg);
            Assert.Equal(16, new NicoExtractCommunityPage(ref cc, "1").GetCommunityIcon().Width);
            // A new extractor for the unknown community 99 fails and reports NotFound in its
            // status.
            NicoExtractCommunityPage unknown = new NicoExtractCommunityPage(ref cc, "99");
            Assert.False(unknown.GetCommunityInfo());
            Assert.Equal(CommunityStatus.NotFound, unknown.CommunityInfo.Status);
        }

        [Fact]
        public void UserNicknameFromUserPage()
        {
            CookieContainer cc = StandIn.LoggedIn();
            NicoExtractUserPage user = new NicoExtractUserPage(ref cc, "1001");
            Assert.True(user.GetUserInfo());
            Assert.Equal("たろう", user.Nickname);
        }

        [Fact]
        public void WaybackInsertsOlderComments()
        {
            // 110 queued comments plus the 6 in the backlog make 116. The connection receives the
            // newest 100, and GetWaybackComment fetches the 16 older ones.
            for (int i = 0; i < 110; i++)
                server.Input("lv1 c" + i);
            NiconamaComment nc = Connect(StandIn.LoggedIn(), "lv1", new List<int>());
            Assert.True(StandIn.Until(() => nc.LiveCommentDataList.Count == 100));
            List<LiveCommentData> older = null;
            Assert.True(nc.GetWaybackComment((s, e) => older = e.CommentDataList));
            Assert.Equal(16, older.Count);
            Assert.Equal(116, nc.LiveCommentDataList.Count);
            // The older comments are inserted in front, so index 0 is No 1 and index 16 is No 17.
            Assert.Equal("1", nc.LiveCommentDataList[0].No);
            Assert.Equal("17", nc.LiveCommentDataList[16].No);
        }

        [Fact]
        public void NotLoggedInFailsWithMessage()
        {
            CookieContainer cc = new CookieContainer();
            NiconamaComment nc = server.Keep(new NiconamaComment(ref cc, "lv1"));
            // With an empty cookie container, GetComment fails and StatusMsg begins with the
            // not-logged-in message.
            Assert.False(nc.GetComment());
            Assert.StartsWith("ログインしていません", nc.StatusMsg);
        }

        [Fact]
        public void CookiesTxtReachesConnect()
        {
            string session = NicoCookies.Login("test@example.com", "password")[0].Value;
            string file = Path.Combine(settings.Dir, "cookies.txt");
            // The file lists a user_session cookie for another domain first. Only the
            // .nicovideo.jp cookie holds the session from Login.
            File.WriteAllText(file, "# Netscape HTTP Cookie File\n.example.com\tTRUE\t/\tFALSE\t0\tuser_session\tx\n"
                + ".nicovideo.jp\tTRUE\t/\tFALSE\t0\tuser_session\t" + session + "\n");
            CookieContainer cc = new CookieContainer();
            foreach (Cookie c in NicoCookies.ReadCookieFile(file))
                cc.Add(c);
            Connect(cc, "lv1", new List<int>());
        }

        [Fact]
        public void LogWrittenAndReadBackGivesSameComments()
        {
            List<int> shown = new List<int>();
            NiconamaComment nc = Connect(StandIn.LoggedIn(), "lv1", shown);
            Assert.True(Shown(shown, 6));
            string path = Path.Combine(settings.Dir, "ncvLog_lv1-アリーナ.xml");
            nc.WriteLogFile(ref path);
            CookieContainer none = new CookieContainer();
            NiconamaComment log = new NiconamaComment(ref none, "", false);
            // A second object with no cookies reads the file back, and every field compared below
            // must match for all six comments.
            Assert.True(log.ReadLogFile(ref path));
            Assert.Equal("テスト放送", log.LiveInfo.Title);
            Assert.Equal(6, log.LiveCommentDataList.Count);
            for (int i = 0; i < 6; i++)
            {
                LiveCommentData a = nc.LiveCommentDataList[i], b = log.LiveCommentDataList[i];
                Assert.Equal(new object[] { a.No, a.UserId, a.Date, a.Mail, a.Premium, a.Score, a.IsAnonymity, a.Comment },
                    new object[] { b.No, b.UserId, b.Date, b.Mail, b.Premium, b.Score, b.IsAnonymity, b.Comment });
            }
            string other = Path.Combine(settings.Dir, "other.xml");
            // A well-formed XML file that is not a comment log makes ReadLogFile return false.
            File.WriteAllText(other, "<settings/>");
            Assert.False(log.ReadLogFile(ref other));
        }
    }
}
