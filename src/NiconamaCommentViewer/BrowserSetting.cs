/*
 * Keeps a static browser choice and opens URLs with it, either through the system's file
 * association or by starting the configured executable with the URL as its argument.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NiconamaCommentViewer
{
    public static class BrowserSetting
    {
        private static bool IsDefaultBrowserUsed_;
        private static string BrowserPath_;

        /// <summary>
        /// Must run before OpenBrowser: until then the flag is false and the path is null.
        /// </summary>
        public static void SetBrowserSetting([MarshalAs(UnmanagedType.U1)]bool isDefault, string path)
        {
            IsDefaultBrowserUsed_ = isDefault;
            BrowserPath_ = path;
        }

        /// <summary>
        /// 設定されたブラウザ(標準のブラウザを使う時はシステムの関連付け)でURLを開く
        /// </summary>
        public static void OpenBrowser(string url)
        {
            if (IsDefaultBrowserUsed_)
                Process.Start(url);
            else
                Process.Start(BrowserPath_, url);
        }
    }
}
