/*
 * Reads the command line, then allows only one running copy. Form1 starts only if this process
 * creates the mutex named after the product and ProcessController.RegistServer succeeds. Otherwise
 * the broadcast number is passed to the running copy through RegistClient and the process exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// アプリケーションの開始
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// 引数: 放送番号またはURL (省略可) と /min (最小化して起動)。
        /// すでに起動していれば番号をそちらに渡して終わる
        /// </summary>
        /// <param name="args">コマンドライン引数</param>
        [STAThread]
        private static void Main(string[] args)
        {
            string liveNum = string.Empty;  //放送番号
            bool isMinimized = false;  //最小化して起動するか
            // Any argument other than /min, in any letter case, is taken as the number, and a
            // later one replaces an earlier one. Example: "lv1 /MIN lv2" gives lv2, started
            // minimized.
            foreach (string arg in args)
            {
                if (arg.Equals("/min", StringComparison.OrdinalIgnoreCase))
                    isMinimized = true;
                else
                    liveNum = arg;
            }

            ProcessController processController = new ProcessController();  //プロセス制御
            bool createdNew;
            using (Mutex mutex = new Mutex(true, Application.ProductName, out createdNew))
            {
                if (!createdNew || !processController.RegistServer())  //二重起動の場合
                {
                    processController.RegistClient(liveNum);  //起動中のインスタンスに番号を渡す
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1(liveNum, isMinimized));
            }
        }
    }
}
