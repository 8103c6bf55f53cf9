// Replacement for the root namespace of NicoLibrary.dll (path, time, text and country helpers,
// NG types and the cookie sources). Written from the viewer's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

namespace NicoLibrary
{
    /// <summary>NGの種類</summary>
    public enum NGType { None, User, Comment }

    /// <summary>パスの確認と整形</summary>
    public static class CheckPath
    {
        /// <summary>フォルダが存在するか。isCreate が true なら無いときに作る。</summary>
        public static bool IsDirPath(string path, bool isCreate)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            if (!Directory.Exists(path) && isCreate)
                Directory.CreateDirectory(path);
            return Directory.Exists(path);
        }

        /// <summary>絶対パスにして、末尾に区切りをつける</summary>
        public static string ToAbsolutePath(string path)
        {
            return EndWithPartition(Path.GetFullPath(path));
        }

        /// <summary>末尾をフォルダ区切りで終わらせる</summary>
        public static string EndWithPartition(string path)
        {
            if (path.EndsWith(@"\") || path.EndsWith("/"))
                return path;
            return path + @"\";
        }
    }

    /// <summary>UNIX時間の変換</summary>
    public static class NicoTime
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static string ToUnixTime()
        {
            return ((long)(DateTime.UtcNow - Epoch).TotalSeconds).ToString();
        }

        /// <summary>秒数を h:mm:ss (負なら -h:mm:ss) にする</summary>
        public static string ToTimeString(int seconds)
        {
            string sign = seconds < 0 ? "-" : string.Empty;
            seconds = Math.Abs(seconds);
            return sign + (seconds / 3600) + ":" + (seconds / 60 % 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }

        /// <summary>UNIX時間の文字列を現地時刻の書式つき文字列にする</summary>
        public static string ToDateTimeString(string unixTime, string format)
        {
            return Epoch.AddSeconds(long.Parse(unixTime)).ToLocalTime().ToString(format);
        }
    }

    /// <summary>コメント本文のHTML表現を普通の文字にする</summary>
    public static class HtmlConverter
    {
        public static string ToNormalChar(string text)
        {
            return HttpUtility.HtmlDecode(text);
        }

        /// <summary>タグを取り除いてから文字参照を戻す</summary>
        public static string ToNormalCharFromHtmlTag(string text)
        {
            return HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
        }
    }

    /// <summary>ロケールから国旗画像の位置を引く</summary>
    public static class CountryInfo
    {
        private static readonly string[] Locales = { "jp", "us", "tw", "cn", "kr", "es", "de" };

        /// <summary>ユーザー情報画像の国旗タイル位置(15x15)。知らないロケールは Point.Empty</summary>
        public static Point GetCountryFlagPosition(ref string locale)
        {
            int i = Array.IndexOf(Locales, locale == null ? null : locale.ToLower().Split('-')[0]);
            if (i < 0)
                return Point.Empty;
            return new Point(i * 15, 45);
        }
    }

    /// <summary>ニコニコのクッキーの取得先</summary>
    public class NicoCookies
    {
        public enum CookieType { None, Login, Firefox, Chrome, Opera }

        /// <summary>メールアドレスとパスワードでログインし、ニコニコのクッキーを返す。失敗したら空</summary>
        public static List<Cookie> Login(string email, string password)
        {
            throw new NotImplementedException("issue 14");
        }

        /// <summary>cookies.txt (Netscape形式) からニコニコのクッキーを読む</summary>
        public static List<Cookie> ReadCookieFile(string path)
        {
            throw new NotImplementedException("issue 14");
        }
    }
}
