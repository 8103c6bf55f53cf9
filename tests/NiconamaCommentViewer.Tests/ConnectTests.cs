using System;
using System.IO;
using System.Windows.Forms;
using NicoLibrary;
using NiconamaCommentViewer;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>
    /// メインウィンドウで放送番号を入れて接続し、コメントが表示されるまで。クッキーは Firefox の cookies.txt から取る
    /// </summary>
    [Collection("NicoLiveServer")]
    public class ConnectTests : IDisposable
    {
        private readonly TempConfigHome config = new TempConfigHome();
        private readonly StandIn server = new StandIn();

        public ConnectTests()
        {
            //ログインで得た user_session を cookies.txt に置き、Firefox のクッキーファイルとして選んでおく
            string cookieFile = Path.Combine(config.Dir, "cookies.txt");
            Directory.CreateDirectory(config.Dir);
            // A Netscape cookie-file line with tab-separated fields: domain, include-subdomains,
            // path, secure, expiry, name and value; the value is that of the first cookie Login
            // returns.
            File.WriteAllText(cookieFile, ".nicovideo.jp\tTRUE\t/\tFALSE\t0\tuser_session\t" + NicoCookies.Login("test@example.com", "password")[0].Value + "\n");
            AppSetting setting = AppSetting.ReadFile(AppSettingDir.DefaultPath);
            setting.LoginUser.CookieSource = NicoCookies.CookieType.Firefox;
            setting.LoginUser.FirefoxCookieFilePath = cookieFile;
            // The settings are saved to the default path before either test creates its Form1.
            setting.WriteFile(AppSettingDir.DefaultPath);
        }

        public void Dispose()
        {
            server.Dispose();
            config.Dispose();
        }

        [Fact]
        public void TypedNumberConnectsAndShowsBacklogThenNewComment()
        {
            Form1 form = new Form1();
            form.Show();
            StandIn.Field<ToolStripTextBox>(form, "tsTextBox_LiveNum").Text = "lv1";
            StandIn.Field<ToolStripButton>(form, "tsButton_ConnectLive").PerformClick();
            DataGridView dgv = StandIn.Grid(form);
            // Six rows is the backlog that lv1 is expected to bring from the server's data.
            Assert.True(StandIn.Until(() => dgv.Rows.Count == 6));
            Assert.Equal("テスト放送", StandIn.Field<Label>(form, "label_Title").Text);

            // In the "lvN user_id text" command form, an all-digit second word is taken as the
            // poster's id, so the new row is expected to show 1002 as comment number 7.
            server.Input("lv1 1002 こんばんは");
            Assert.True(StandIn.Until(() => dgv.Rows.Count == 7));
            Assert.Equal("7", dgv.Rows[6].Cells[0].Value);
            Assert.Equal("1002", dgv.Rows[6].Cells[1].Value);
            Assert.Equal("こんばんは", dgv.Rows[6].Cells[3].Value);
            form.Close();
        }

        [Fact]
        public void AllRoomsShowTheirCommentsAndTheTotalOfTheConnectedRoom()
        {
            AppSetting setting = AppSetting.ReadFile(AppSettingDir.DefaultPath);
            // Turned on in the saved settings before this test builds its Form1.
            setting.IsShowedAllRoomComments = true;
            setting.WriteFile(AppSettingDir.DefaultPath);
            Form1 form = new Form1("lv1", false);
            form.Show();
            DataGridView dgv = StandIn.Grid(form);
            Assert.True(StandIn.Until(() => dgv.Rows.Count == 6));
            server.Input("lv1 アリーナへ");
            Assert.True(StandIn.Until(() => dgv.Rows.Count == 7));
            // lv1/B posts to Standing B; its comment appears in the grid, yet the connected room's
            // total is expected to stay at 7 while the all-rooms total counts all 8.
            server.Input("lv1/B 立ち見Bへ");
            Assert.True(StandIn.Until(() => dgv.Rows.Count == 8));
            Assert.Equal("立ち見Bへ", dgv.Rows[7].Cells[3].Value);
            Assert.Equal("7", StandIn.Field<Label>(form, "label_TotalCommentNum").Text);
            Assert.Equal("8", StandIn.Field<Label>(form, "label_AllRoomTotalCommentNum").Text);
            form.Close();
        }
    }
}
