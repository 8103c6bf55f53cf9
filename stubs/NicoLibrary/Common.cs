// Replacement for the root namespace of NicoLibrary.dll (path, time, text and country helpers,
// NG types and the cookie sources). Written from the viewer's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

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
            List<Cookie> cookies = new List<Cookie>();
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(NicoHttp.Url("login", "https://secure.nicovideo.jp/secure/login?site=niconico"));
            req.Method = "POST";
            req.AllowAutoRedirect = false;
            req.ContentType = "application/x-www-form-urlencoded";
            req.CookieContainer = new CookieContainer();
            byte[] body = System.Text.Encoding.UTF8.GetBytes("mail_tel=" + Uri.EscapeDataString(email ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty));
            try
            {
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                {
                    // user_session が無ければログイン失敗
                    if (res.Cookies["user_session"] == null)
                        return cookies;
                    foreach (Cookie c in res.Cookies)
                        cookies.Add(new Cookie(c.Name, c.Value, "/", ".nicovideo.jp"));
                }
            }
            catch (WebException)
            {
                // 403 などはログイン失敗
            }
            return cookies;
        }

        /// <summary>cookies.txt (Netscape形式) からニコニコのクッキーを読む</summary>
        public static List<Cookie> ReadCookieFile(string path)
        {
            List<Cookie> cookies = new List<Cookie>();
            foreach (string line in File.ReadAllLines(path))
            {
                // ドメイン, フラグ, パス, secure, 期限, 名前, 値 のタブ区切り。# で始まる行は注釈
                string[] f = line.Split('\t');
                if (line.StartsWith("#") || f.Length < 7 || !f[0].EndsWith("nicovideo.jp"))
                    continue;
                cookies.Add(new Cookie(f[5], f[6], "/", ".nicovideo.jp"));
            }
            return cookies;
        }
    }

    /// <summary>NICOLIVE_SERVER に応じた接続先と、ニコニコのクッキーを付けたHTTP取得</summary>
    internal static class NicoHttp
    {
        /// <summary>NICOLIVE_SERVER があればその下の path、無ければ本物のURL</summary>
        internal static string Url(string path, string realUrl)
        {
            string server = Environment.GetEnvironmentVariable("NICOLIVE_SERVER");
            if (string.IsNullOrEmpty(server))
                return realUrl;
            return server.TrimEnd('/') + "/" + path;
        }

        /// <summary>メッセージサーバのホスト。NICOLIVE_SERVER があればそのホスト</summary>
        internal static string MessageServerHost(string addr)
        {
            string server = Environment.GetEnvironmentVariable("NICOLIVE_SERVER");
            if (string.IsNullOrEmpty(server))
                return addr;
            return new Uri(server).Host;
        }

        /// <summary>ニコニコのクッキーを付けて GET する。4xx/5xx は WebException</summary>
        internal static byte[] GetBytes(CookieContainer cc, string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            if (cc != null)
                req.Headers[HttpRequestHeader.Cookie] = cc.GetCookieHeader(new Uri("http://live.nicovideo.jp/"));
            using (WebResponse res = req.GetResponse())
            using (Stream s = res.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }

        internal static string GetString(CookieContainer cc, string url)
        {
            return System.Text.Encoding.UTF8.GetString(GetBytes(cc, url));
        }

        /// <summary>XMLを返すAPIを GET して、ルート要素を返す</summary>
        internal static XElement GetXml(CookieContainer cc, string url)
        {
            return XDocument.Load(new MemoryStream(GetBytes(cc, url))).Root;
        }

        /// <summary>"postkey=…" のような1行の答えの値</summary>
        internal static string GetValue(CookieContainer cc, string url)
        {
            string text = GetString(cc, url);
            return text.Substring(text.IndexOf('=') + 1).Trim();
        }

        /// <summary>HTTPの状態コード。応答の無い失敗は 0</summary>
        internal static int StatusCode(WebException ex)
        {
            HttpWebResponse res = ex.Response as HttpWebResponse;
            return res == null ? 0 : (int)res.StatusCode;
        }

        /// <summary>lv123, 123, 放送URL を lv123 にする</summary>
        internal static string NormalizeLiveNum(string livenum)
        {
            Match m = Regex.Match(livenum ?? string.Empty, @"(lv|co|ch)\d+");
            if (m.Success)
                return m.Value;
            if (Regex.IsMatch(livenum ?? string.Empty, @"^\d+$"))
                return "lv" + livenum;
            return livenum;
        }

        /// <summary>HTMLの id の要素の中身 (タグを除き文字参照を戻す)。無ければ null</summary>
        internal static string ElementText(string html, string id)
        {
            Match m = Regex.Match(html, "id=\"" + id + "\"[^>]*>(.*?)</", RegexOptions.Singleline);
            return m.Success ? HtmlConverter.ToNormalCharFromHtmlTag(m.Groups[1].Value).Trim() : null;
        }
    }
}
