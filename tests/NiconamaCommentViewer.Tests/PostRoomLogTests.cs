using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>コメント欄からの書き込みと他の部屋への接続。スタンドインのサーバーに対して行う</summary>
    [Collection("NicoLiveServer")]
    public class PostRoomTests : IDisposable
    {
        private readonly NicoLiveServer.Server server;
        private readonly List<NiconamaComment> opened = new List<NiconamaComment>();

        public PostRoomTests()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = new NicoLiveServer.Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"), port);
            server.Start();
            Environment.SetEnvironmentVariable("NICOLIVE_SERVER", "http://127.0.0.1:" + port + "/");
        }

        public void Dispose()
        {
            foreach (NiconamaComment nc in opened)
                nc.Close();
            server.Stop();
            Environment.SetEnvironmentVariable("NICOLIVE_SERVER", null);
        }

        private NiconamaComment Connect(string lv)
        {
            CookieContainer cc = new CookieContainer();
            foreach (Cookie c in NicoCookies.Login("test@example.com", "password"))
                cc.Add(c);
            NiconamaComment nc = new NiconamaComment(ref cc, lv, false);
            opened.Add(nc);
            Assert.True(nc.GetComment(), nc.StatusMsg);
            return nc;
        }

        internal static bool Until(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > 5000)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        [Fact]
        public void PostFromTheCommentBoxReachesAnotherViewerAs184()
        {
            NiconamaComment poster = Connect("lv1"), viewer = Connect("lv1");
            AppSetting appSetting = new AppSetting();
            UserSetting userSetting = new UserSetting();
            List<NiconamaComment> rooms = new List<NiconamaComment>();
            CommentSubstitution substitution = new CommentSubstitution(CommentSubstitution.SubstitutionMode.WritingSubstitution);
            NamaAlertClient alert = null;
            Image image = new Bitmap(90, 60);
            Control_CommentContainer container = new Control_CommentContainer(DgvControlType.Main, ref appSetting, ref userSetting, ref rooms, ref substitution, ref alert, ref image, ref image, ref image);
            Form form = new Form();
            form.Controls.Add(container);
            form.Show();
            container.SetNiconamaComment(ref poster);
            container.SetCommentOptionStatus();
            container.SetCommentSendingControlStatus();

            TextBox box = (TextBox)container.Controls.Find("tb_SendComment", true)[0];
            box.Text = "箱からの書き込み";
            box.Focus();
            container.GetActiveButton().PerformClick();
            Assert.True(Until(() => viewer.LiveCommentDataList.Count == 7));
            Assert.Equal("箱からの書き込み", viewer.LiveCommentDataList[6].Comment);
            Assert.True(viewer.LiveCommentDataList[6].IsAnonymity);
            form.Close();
        }

        [Fact]
        public void StandingRoomJoinedFromTheArenaGetsOnlyItsComments()
        {
            NiconamaComment arena = Connect("lv1");
            CookieContainer cc = arena.NicoCC;
            NiconamaComment room = new NiconamaComment(ref cc, arena.LiveNum, false);
            opened.Add(room);
            Assert.True(room.GetComment(ref arena, RoomLabels.StandingA), room.StatusMsg);
            Assert.Equal("立ち見A列", room.PlayerStatus.User.RoomLabel);
            server.Input("lv1 アリーナへ");
            server.Input("lv1/A 立ち見Aへ");
            Assert.True(Until(() => arena.LiveCommentDataList.Count == 7 && room.LiveCommentDataList.Count > 0));
            Assert.Single(room.LiveCommentDataList);
            Assert.Equal("立ち見Aへ", room.LiveCommentDataList[0].Comment);
            Assert.Equal("アリーナへ", arena.LiveCommentDataList[6].Comment);
        }
    }

    /// <summary>コメントログをメインウィンドウに落として開く。設定は一時フォルダ (MainWindowTests と同じ)</summary>
    [Collection("settings folder")]
    public class LogOpenTests : IDisposable
    {
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "ncvtest-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public LogOpenTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            if (Directory.Exists(configHome))
                Directory.Delete(configHome, true);
        }

        [Fact]
        public void DroppedLogShowsItsCommentsAndCommunity()
        {
            CookieContainer cc = new CookieContainer();
            NiconamaComment written = new NiconamaComment(ref cc, "lv1", false);
            written.PlayerStatus.Time = "2000";
            written.PlayerStatus.Stream.Id = "lv1";
            written.PlayerStatus.Stream.StartTime = "1000";
            written.LiveInfo.CommunityInfo.Level = "12";
            for (int i = 1; i <= 3; i++)
                written.LiveCommentDataList.Add(new LiveCommentData { No = i.ToString(), UserId = "100" + i, Date = "1100", Comment = "c" + i });
            Directory.CreateDirectory(configHome);
            string path = Path.Combine(configHome, "ncvLog_lv1-アリーナ.xml");
            written.WriteLogFile(ref path);

            Form1 form = new Form1();
            form.Show();
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { path });
            typeof(Form1).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            DataGridView dgv = MainWindowTests.Field<Control_CommentContainer>(form, "commentContainer").CommentDGV.DGV;
            Assert.True(PostRoomTests.Until(() => dgv.Rows.Count == 3));
            Assert.Equal(new object[] { "3", "1003", "c3" }, new object[] { dgv.Rows[2].Cells[0].Value, dgv.Rows[2].Cells[1].Value, dgv.Rows[2].Cells[3].Value });
            Assert.Equal("Lv.12", MainWindowTests.Field<Label>(form, "label_CommunityLevel").Text);
            form.Close();
        }
    }
}
