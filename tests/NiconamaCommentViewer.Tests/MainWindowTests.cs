using System;
using System.Drawing;
using System.IO;
using System.Reflection;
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
        private readonly string configHome = Path.Combine(Path.GetTempPath(), "ncvtest-" + Guid.NewGuid().ToString("N"));
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public MainWindowTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            if (Directory.Exists(configHome))
                Directory.Delete(configHome, true);
        }

        internal static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void PlaceSizeAndTopMostAreKeptAcrossCloseAndStart()
        {
            Assert.StartsWith(configHome, AppSettingDir.DefaultPath);
            Form1 form = new Form1();
            form.Show();
            Assert.True(form.TopMost);
            form.Location = new Point(40, 50);
            form.Size = new Size(700, 640);
            Field<ToolStripMenuItem>(form, "tsmi_TopMost").PerformClick();  //常に手前に表示を外す
            form.Close();

            Form1 next = new Form1();
            next.Show();
            Assert.Equal(new Point(40, 50), next.Location);
            Assert.Equal(new Size(700, 640), next.Size);
            Assert.False(next.TopMost);
            Assert.False(Field<ToolStripMenuItem>(next, "tsmi_TopMost").Checked);
            next.Close();
        }
    }
}
