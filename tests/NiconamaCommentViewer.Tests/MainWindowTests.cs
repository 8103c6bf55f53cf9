/*
 * Checks that the main window saves its position, its size and its always-on-top state when it
 * closes, and restores them when a new window opens. TempConfigHome points the settings folder at
 * a temporary one for the life of the test, and Dispose releases it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NiconamaCommentViewer;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>
    /// メインウィンドウを開いて閉じる。AppSetting.xml は AppSettingDir.DefaultPath にあり、Mono ではそれが
    /// XDG_CONFIG_HOME に従うので、一時フォルダに向けて利用者の設定には触れない
    /// </summary>
    [Collection("settings folder")]
    public class MainWindowTests : IDisposable
    {
        private readonly TempConfigHome config = new TempConfigHome();

        public void Dispose()
        {
            config.Dispose();
        }

        [Fact]
        public void PlaceSizeAndTopMostAreKeptAcrossCloseAndStart()
        {
            // Guards the premise of the test: if the settings path lay outside the temporary
            // folder, this round trip would write to the user's own settings.
            Assert.StartsWith(config.Dir, AppSettingDir.DefaultPath);
            Form1 form = new Form1();
            form.Show();
            Assert.True(form.TopMost);
            form.Location = new Point(40, 50);
            form.Size = new Size(700, 640);
            StandIn.Field<ToolStripMenuItem>(form, "tsmi_TopMost").PerformClick();  //常に手前に表示を外す
            form.Close();

            Form1 next = new Form1();
            next.Show();
            Assert.Equal(new Point(40, 50), next.Location);
            Assert.Equal(new Size(700, 640), next.Size);
            Assert.False(next.TopMost);
            Assert.False(StandIn.Field<ToolStripMenuItem>(next, "tsmi_TopMost").Checked);
            next.Close();
        }
    }
}
