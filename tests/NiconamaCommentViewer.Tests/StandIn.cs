/*
 * Test helpers. StandIn starts a NicoLiveServer.Server on a free loopback port with data.xml from
 * the test output folder and points NICOLIVE_SERVER at it. On Dispose it closes every connection
 * handed to Keep or Connect, stops the server and clears the variable. Its static helpers log in,
 * pump the WinForms message loop while waiting, act on a modal form once it opens, and reach
 * private fields and named controls. TempConfigHome and TempSettingDir redirect the config
 * location or the settings folder to a unique temporary folder and delete it on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NicoLibrary;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    /// <summary>
    /// スタンドインのサーバーを空いたポートで動かし、NICOLIVE_SERVER をそこへ向ける。
    /// Dispose で開いた接続を閉じ、サーバーを止めて変数を消す。試験で共通の小さな道具もここに置く
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        private readonly NicoLiveServer.Server server;
        /// <summary>
        /// Connections registered through Keep or Connect, closed in Dispose before the server
        /// stops.
        /// </summary>
        private readonly List<NiconamaComment> opened = new List<NiconamaComment>();

        public StandIn()
        {
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // the server can bind that same port.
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
            // Setting the variable to null removes it from the process environment.
            Environment.SetEnvironmentVariable("NICOLIVE_SERVER", null);
        }

        /// <summary>サーバーの標準入力に打つのと同じ行を送る</summary>
        public void Input(string line)
        {
            server.Input(line);
        }

        /// <summary>Dispose で閉じる接続に加える</summary>
        public NiconamaComment Keep(NiconamaComment nc)
        {
            opened.Add(nc);
            return nc;
        }

        /// <summary>放送に接続する (Dispose で閉じる)</summary>
        public NiconamaComment Connect(NiconamaComment nc)
        {
            Keep(nc);
            // StatusMsg becomes the assertion message, so a failed GetComment shows why.
            Assert.True(nc.GetComment(), nc.StatusMsg);
            return nc;
        }

        /// <summary>data.xml のアカウントでログインしたクッキー</summary>
        internal static CookieContainer LoggedIn()
        {
            CookieContainer cc = new CookieContainer();
            foreach (Cookie c in NicoCookies.Login("test@example.com", "password"))
                cc.Add(c);
            return cc;
        }

        /// <summary>画面の処理を回しながら条件を待つ。timeout ミリ秒を過ぎたら false</summary>
        internal static bool Until(Func<bool> condition, int timeout = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeout)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>モーダルの画面は開いている間だけ触れる: タイマーで待ち、match に合う画面が開いたら一度だけ act する</summary>
        internal static void WhenOpen(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs
            // its own message loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!match(open))
                        continue;
                    // Stopped before act, so a tick arriving while act runs cannot act a second
                    // time. If no form ever matches, the timer keeps ticking.
                    timer.Stop();
                    act(open);
                    return;
                }
            };
            timer.Start();
        }

        internal static T Field<T>(object obj, string name)
        {
            // Looks up a non-public instance field on the object's runtime type; an unknown name
            // gives a null FieldInfo and so a NullReferenceException.
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all nested child controls and takes the first match; no match throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>メインウィンドウのコメント欄</summary>
        internal static DataGridView Grid(Form1 form)
        {
            return Field<Control_CommentContainer>(form, "commentContainer").CommentDGV.DGV;
        }
    }

    /// <summary>
    /// XDG_CONFIG_HOME を一時フォルダに向ける。Mono では AppSettingDir.DefaultPath がそれに従うので、
    /// 利用者の設定には触れない。Dispose で元に戻してフォルダを消す
    /// </summary>
    internal sealed class TempConfigHome : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format makes the folder name unique per instance.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ncvtest-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read by the field initializer before the constructor changes the variable; if it was
        /// unset, Dispose restores null, which removes the variable.
        /// </summary>
        private readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public TempConfigHome()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
        }
    }

    /// <summary>設定フォルダ (AppSettingDir.SetSettingDirPath) を一時フォルダにする。Dispose で消す</summary>
    internal sealed class TempSettingDir : IDisposable
    {
        /// <summary>
        /// The folder is not created here; whatever code writes settings creates it, and Dispose
        /// deletes it only if it exists.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ncvtest-" + Guid.NewGuid().ToString("N")) + "/";

        public TempSettingDir()
        {
            AppSettingDir.SetSettingDirPath(Dir);
        }

        public void Dispose()
        {
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
        }
    }
}
