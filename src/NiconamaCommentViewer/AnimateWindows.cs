/*
 * Wraps the Win32 AnimateWindow call from user32.dll so a window can be blended in or out over a
 * given number of milliseconds, and reports the result as a bool. The two public methods differ
 * only in the flag combined with AW_BLEND: AW_ACTIVATE shows and activates the window, and AW_HIDE
 * hides it.
 */
using System;
using System.Runtime.InteropServices;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// ウィンドウをフェードイン・フェードアウトさせるクラス
    /// </summary>
    public static class AnimateWindows
    {
        private const uint AW_HIDE = 0x00010000;
        private const uint AW_ACTIVATE = 0x00020000;
        private const uint AW_BLEND = 0x00080000;

        [DllImport("user32.dll")]
        private static extern int AnimateWindow(IntPtr hWnd, uint dwTime, uint dwFlags);

        /// <summary>
        /// ウィンドウをフェードインで表示する
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="time">アニメーションの時間（ミリ秒）</param>
        public static bool FadeInWindow(IntPtr hWnd, int time)
        {
            // Success is tested as a return value of exactly 1. The int duration is cast straight
            // to uint before the call.
            if (AnimateWindow(hWnd, (uint)time, AW_BLEND | AW_ACTIVATE) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ウィンドウをフェードアウトで隠す
        /// </summary>
        /// <param name="hWnd">ウィンドウハンドル</param>
        /// <param name="time">アニメーションの時間（ミリ秒）</param>
        public static bool FadeOutWindow(IntPtr hWnd, int time)
        {
            if (AnimateWindow(hWnd, (uint)time, AW_BLEND | AW_HIDE) == 1)
            {
                return true;
            }
            return false;
        }
    }
}
