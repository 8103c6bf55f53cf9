using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "ncvtest-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly NicoLiveServer.Server server;

        public ConnectTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = new NicoLiveServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), port);
            server.Start();
            Environment.SetEnvironmentVariable("NICOLIVE_SERVER", "http://127.0.0.1:" + port + "/");

            //ログインで得た user_session を cookies.txt に置き、Firefox のクッキーファイルとして選んでおく
            string cookieFile = Path.Combine(configHome, "cookies.txt");
            Directory.CreateDirectory(configHome);
            File.WriteAllText(cookieFile, ".nicovideo.jp\tTRUE\t/\tFALSE\t0\tuser_session\t" + NicoCookies.Login("test@example.com", "password")[0].Value + "\n");
            AppSetting setting = AppSetting.ReadFile(AppSettingDir.DefaultPath);
            setting.LoginUser.CookieSource = NicoCookies.CookieType.Firefox;
            setting.LoginUser.FirefoxCookieFilePath = cookieFile;
            setting.WriteFile(AppSettingDir.DefaultPath);
        }

        public void Dispose()
        {
            server.Stop();
            Environment.SetEnvironmentVariable("NICOLIVE_SERVER", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            Directory.Delete(configHome, true);
        }

        /// <summary>ウィンドウのメッセージを処理しながら待つ</summary>
        private static bool Until(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > 5000)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        [Fact]
        public void TypedNumberConnectsAndShowsBacklogThenNewComment()
        {
            Form1 form = new Form1();
            form.Show();
            MainWindowTests.Field<ToolStripTextBox>(form, "tsTextBox_LiveNum").Text = "lv1";
            MainWindowTests.Field<ToolStripButton>(form, "tsButton_ConnectLive").PerformClick();
            DataGridView dgv = MainWindowTests.Field<Control_CommentContainer>(form, "commentContainer").CommentDGV.DGV;
            Assert.True(Until(() => dgv.Rows.Count == 6));
            Assert.Equal("テスト放送", MainWindowTests.Field<Label>(form, "label_Title").Text);

            server.Input("lv1 1002 こんばんは");
            Assert.True(Until(() => dgv.Rows.Count == 7));
            Assert.Equal("7", dgv.Rows[6].Cells[0].Value);
            Assert.Equal("1002", dgv.Rows[6].Cells[1].Value);
            Assert.Equal("こんばんは", dgv.Rows[6].Cells[3].Value);
            form.Close();
        }
    }
}
