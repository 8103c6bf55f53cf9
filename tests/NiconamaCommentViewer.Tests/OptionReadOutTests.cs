/*
 * Checks that OK in the option dialog applies a new comment font to the grid and saves it together
 * with the time display setting. Also checks that a newly received comment reaches the SofTalk
 * read-out program with its URL removed and its length cut. Settings live in a temporary
 * configuration folder, which Dispose releases. Both tests reach Form1's private members through
 * reflection and the StandIn helpers, to drive a modal dialog or to hand the window a comment.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveData;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>オプションの反映と保存、コメント読み上げ。設定は一時フォルダ (MainWindowTests と同じ)</summary>
    [Collection("settings folder")]
    public class OptionReadOutTests : IDisposable
    {
        private readonly TempConfigHome config = new TempConfigHome();

        public void Dispose()
        {
            config.Dispose();
        }

        [Fact]
        public void OptionOkAppliesTheCommentFontToTheGridAndSavesTheSettings()
        {
            Form1 form = new Form1();
            form.Show();
            // The dialog is modal: it is edited and closed from a timer once it is open. Whatever is
            // still open after its OK (an error box, the dialog itself) is closed so the test ends.
            bool clicked = false;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // The tick that finds the dialog sets clicked. On later ticks every form other
                    // than the main window is closed, which ends the modal loop even if OK left
                    // the dialog or an error box open.
                    if (open != form && clicked)
                        open.Close();
                    else if (open is Form_Option)
                    {
                        clicked = true;
                        StandIn.Find<Label>(open, "label_ChangeFont").Text = "IPAGothic, 14pt";
                        StandIn.Find<RadioButton>(open, "rb_RealTime").Checked = true;
                        open.BeginInvoke((MethodInvoker)StandIn.Find<Button>(open, "button_OK").PerformClick);  //タイマーの外で押す
                    }
                }
            };
            timer.Start();
            // This click returns only when the dialog closes, so the timer is stopped and the
            // results are checked after it.
            StandIn.Field<ToolStripMenuItem>(form, "tsmi_Option").PerformClick();
            timer.Stop();

            DataGridView dgv = StandIn.Grid(form);
            // The label text IPAGothic, 14pt becomes a 14-point grid font.
            Assert.Equal(14, dgv.DefaultCellStyle.Font.SizeInPoints);
            AppSetting saved = AppSetting.ReadFile(AppSettingDir.DefaultPath);
            Assert.Equal("IPAGothic, 14pt", saved.DGV.CommentFont);
            Assert.Equal(TimeDisplayMethods.RealTime, saved.DGV.TimeDisplayMethod);
            form.Close();
        }

        [Fact]
        public void NewCommentIsReadOutWithoutItsUrlAndCutToTheLimit()
        {
            Directory.CreateDirectory(config.Dir);
            string output = Path.Combine(config.Dir, "softalk.txt");
            string softalk = Path.Combine(config.Dir, "SofTalk.exe");
            // A shell script under the name SofTalk.exe appends its arguments to softalk.txt, and
            // chmod makes it executable.
            File.WriteAllText(softalk, "#!/bin/sh\necho \"$@\" >> '" + output + "'\n");
            Process.Start("chmod", "+x " + softalk).WaitForExit();
            AppSetting setting = new AppSetting();
            setting.ReadingOut.IsReadingOut = true;
            setting.ReadingOut.AppType = ReadingOutApp.SofTalk;
            setting.ReadingOut.SofTalkAppPath = softalk;
            setting.ReadingOut.IsReadingOutRestricted = true;
            // Read-out is cut after 10 characters.
            setting.ReadingOut.LimitationNum = 10;
            setting.WriteFile(AppSettingDir.DefaultPath);

            // A log gives the window a broadcast without a server; its own comments are not read.
            CookieContainer cc = new CookieContainer();
            NiconamaComment log = new NiconamaComment(ref cc, "lv1", false);
            log.PlayerStatus.Time = "2000";
            log.PlayerStatus.Stream.Id = "lv1";
            log.PlayerStatus.Stream.StartTime = "1000";
            log.LiveCommentDataList.Add(new LiveCommentData { No = "1", UserId = "1001", Date = "2000", Comment = "ログの中" });
            string path = Path.Combine(config.Dir, "ncvLog_lv1-アリーナ.xml");
            log.WriteLogFile(ref path);
            Form1 form = new Form1();
            form.Show();
            // The log is opened through the private method so that liveComment holds a broadcast.
            // The comment that came from the log is not read out.
            typeof(Form1).GetMethod("OpenCommentLogFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { path });

            // A new comment arrives as the connection hands it over.
            NiconamaComment liveComment = StandIn.Field<NiconamaComment>(form, "liveComment");
            // The new comment is 見て, then a URL, then とても長いコメントです.
            liveComment.LiveCommentDataList.Add(new LiveCommentData { No = "2", UserId = "1002", Date = "2100", Comment = "見てhttp://example.com/xとても長いコメントです" });
            // The handler is called directly with the whole list, as the connection would call it.
            typeof(Form1).GetMethod("liveComment_ShowCommentEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { liveComment, new NicoMessageServerConnecter.ShowCommentEventArgs(liveComment.LiveCommentDataList) });

            StandIn.Until(() => File.Exists(output) && File.ReadAllText(output).Contains("\n"));  //表示と読み上げは UI スレッドに回される
            // With the URL removed, the text is 見てとても長いコメントです. Cut to 10 characters it becomes
            // 見てとても長いコメン, followed by a space and りゃく, and /W: goes in front.
            Assert.Equal("/W:見てとても長いコメン りゃく\n", File.ReadAllText(output));
            form.Close();
        }
    }
}
