/*
 * Checks plug-in loading. TitlePlugin, defined here, is copied with this test assembly into a
 * plugins folder beside Form1's assembly. The main window must list it by Name under its plug-in
 * menu and run it with the window itself as Host. Run casts Host to Form and changes the title,
 * which the test reads back. Dispose deletes the whole plugins folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NiconamaCommentViewer;
using Plugin;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>plugins フォルダに置かれるテスト用のプラグイン。実行されるとホストの題名を変える</summary>
    public class TitlePlugin : IPlugin
    {
        public string Name { get { return "題名プラグイン"; } }

        public IPluginHost Host { get; set; }

        public void Run()
        {
            ((Form)Host).Text = "プラグイン実行";
        }
    }

    [Collection("settings folder")]
    public class PluginTests : IDisposable
    {
        private readonly TempConfigHome config = new TempConfigHome();
        private readonly string pluginDir = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "plugins");

        public PluginTests()
        {
            // FindPlugins looks beside the program, so this assembly is copied there as a plug-in.
            Directory.CreateDirectory(pluginDir);
            // Passing true overwrites any copy already in the folder.
            File.Copy(typeof(TitlePlugin).Assembly.Location, Path.Combine(pluginDir, "TitlePlugin.dll"), true);
        }

        public void Dispose()
        {
            Directory.Delete(pluginDir, true);
            config.Dispose();
        }

        [Fact]
        public void PluginInPluginsFolderGetsAMenuItemThatRunsItWithTheWindowAsHost()
        {
            Form1 form = new Form1();
            form.Show();
            ToolStripMenuItem pluginMenu = StandIn.Field<ToolStripMenuItem>(form, "tsmi_Plugin");
            // Single fails if the plug-in is listed more than once or not at all.
            ToolStripItem item = pluginMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "題名プラグイン");
            item.PerformClick();
            Assert.Equal("プラグイン実行", form.Text);
            form.Close();
        }
    }
}
