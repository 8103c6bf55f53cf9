/*
 * Covers posting from the comment box, posting in all rooms and joining a standing room against
 * the server, and opening a dropped log in the main window. ShowContainer builds a
 * Control_CommentContainer by hand on its own form, passes it the connection and then updates its
 * option and sending controls. Post then fills tb_SendComment and clicks the active button.
 * LogOpenTests writes a log with three comments and hands it to Form1's private OnDragDrop as a
 * file drop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using NicoLibrary.NicoLiveData;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>コメント欄からの書き込みと他の部屋への接続。スタンドインのサーバーに対して行う</summary>
    [Collection("NicoLiveServer")]
    public class PostRoomTests : IDisposable
    {
        private readonly StandIn server = new StandIn();

        public void Dispose()
        {
            server.Dispose();
        }

        private NiconamaComment Connect(string lv)
        {
            CookieContainer cc = StandIn.LoggedIn();
            return server.Connect(new NiconamaComment(ref cc, lv, false));
        }

        /// <summary>コメント欄をフォームに置いて接続を渡す</summary>
        private static Control_CommentContainer ShowContainer(NiconamaComment liveComment, AppSetting appSetting, List<NiconamaComment> rooms)
        {
            UserSetting userSetting = new UserSetting();
            CommentSubstitution substitution = new CommentSubstitution(CommentSubstitution.SubstitutionMode.WritingSubstitution);
            // The alert client is null, and one 90×60 bitmap fills all three image arguments.
            NamaAlertClient alert = null;
            Image image = new Bitmap(90, 60);
            Control_CommentContainer container = new Control_CommentContainer(DgvControlType.Main, ref appSetting, ref userSetting, ref rooms, ref substitution, ref alert, ref image, ref image, ref image);
            Form form = new Form();
            form.Controls.Add(container);
            form.Show();
            container.SetNiconamaComment(ref liveComment);
            container.SetCommentOptionStatus();
            container.SetCommentSendingControlStatus();
            return container;
        }

        /// <summary>書き込み欄に入れて書き込みボタンを押す</summary>
        private static TextBox Post(Control_CommentContainer container, string text)
        {
            TextBox box = (TextBox)container.Controls.Find("tb_SendComment", true)[0];
            box.Text = text;
            box.Focus();
            container.GetActiveButton().PerformClick();
            return box;
        }

        [Fact]
        public void PostFromTheCommentBoxReachesAnotherViewerAs184()
        {
            NiconamaComment poster = Connect("lv1"), viewer = Connect("lv1");
            // With a default AppSetting the post goes out as 184, so the viewer's copy is
            // anonymous.
            Control_CommentContainer container = ShowContainer(poster, new AppSetting(), new List<NiconamaComment>());
            Post(container, "箱からの書き込み");
            // Seven means the six backlog comments plus the post.
            Assert.True(StandIn.Until(() => viewer.LiveCommentDataList.Count == 7));
            Assert.Equal("箱からの書き込み", viewer.LiveCommentDataList[6].Comment);
            Assert.True(viewer.LiveCommentDataList[6].IsAnonymity);
            container.FindForm().Close();
        }

        [Fact]
        public void RefusedPostInAllRoomsPutsTheTypedTextBackInTheBox()
        {
            NiconamaComment arena = Connect("lv1");
            CookieContainer cc = arena.NicoCC;
            NiconamaComment allRooms = new NiconamaComment(ref cc, "lv1");
            // allRooms is built from the arena connection and shown with IsShowedAllRoomComments
            // set, and the post lands in arena's list.
            allRooms.InitializeForAllRooms(ref arena);
            AppSetting appSetting = new AppSetting();
            appSetting.IsShowedAllRoomComments = true;
            Control_CommentContainer container = ShowContainer(allRooms, appSetting, new List<NiconamaComment> { arena });
            Post(container, "二度書き");
            Assert.True(StandIn.Until(() => arena.LiveCommentDataList.Count == 7));

            // 同じ書き込みを続けると断られる (status 1)。エラーの表示は開いたら閉じる
            StandIn.WhenOpen(open => open.GetType().Name == "MessageBoxForm", open => open.Close());
            // The repeated text is refused with status 1, and the test waits until the box holds
            // that text again.
            TextBox box = Post(container, "二度書き");
            Assert.True(StandIn.Until(() => box.Text == "二度書き"));
            container.FindForm().Close();
        }

        [Fact]
        public void StandingRoomJoinedFromTheArenaGetsOnlyItsComments()
        {
            NiconamaComment arena = Connect("lv1");
            CookieContainer cc = arena.NicoCC;
            NiconamaComment room = server.Keep(new NiconamaComment(ref cc, arena.LiveNum, false));
            // The second object shares the arena's cookies and lv number and joins standing row A
            // through GetComment, with the arena connection passed in. StatusMsg is shown if the
            // call fails.
            Assert.True(room.GetComment(ref arena, RoomLabels.StandingA), room.StatusMsg);
            Assert.Equal("立ち見A列", room.PlayerStatus.User.RoomLabel);
            server.Input("lv1 アリーナへ");
            server.Input("lv1/A 立ち見Aへ");
            // One comment goes to each room. The arena gets its seventh comment, and the standing
            // room gets only its own comment.
            Assert.True(StandIn.Until(() => arena.LiveCommentDataList.Count == 7 && room.LiveCommentDataList.Count > 0));
            Assert.Single(room.LiveCommentDataList);
            Assert.Equal("立ち見Aへ", room.LiveCommentDataList[0].Comment);
            Assert.Equal("アリーナへ", arena.LiveCommentDataList[6].Comment);
        }
    }

    /// <summary>コメントログをメインウィンドウに落として開く。設定は一時フォルダ (MainWindowTests と同じ)</summary>
    [Collection("settings folder")]
    public class LogOpenTests : IDisposable
    {
        private readonly TempConfigHome config = new TempConfigHome();

        public void Dispose()
        {
            config.Dispose();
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
            // Writes comments No 1 to 3, by users 1001 to 1003, together with community level 12.
            for (int i = 1; i <= 3; i++)
                written.LiveCommentDataList.Add(new LiveCommentData { No = i.ToString(), UserId = "100" + i, Date = "1100", Comment = "c" + i });
            Directory.CreateDirectory(config.Dir);
            string path = Path.Combine(config.Dir, "ncvLog_lv1-アリーナ.xml");
            written.WriteLogFile(ref path);

            Form1 form = new Form1();
            form.Show();
            DataObject data = new DataObject(DataFormats.FileDrop, new string[] { path });
            // OnDragDrop receives a DataObject that carries the log path as a file drop.
            typeof(Form1).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            DataGridView dgv = StandIn.Grid(form);
            Assert.True(StandIn.Until(() => dgv.Rows.Count == 3));
            // Row 2 is the third comment: its number, user and text sit in columns 0, 1 and 3.
            Assert.Equal(new object[] { "3", "1003", "c3" }, new object[] { dgv.Rows[2].Cells[0].Value, dgv.Rows[2].Cells[1].Value, dgv.Rows[2].Cells[3].Value });
            // The level is shown with Lv. in front.
            Assert.Equal("Lv.12", StandIn.Field<Label>(form, "label_CommunityLevel").Text);
            form.Close();
        }
    }
}
