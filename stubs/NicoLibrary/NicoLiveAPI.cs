// Replacement for NicoLibrary.dll's API classes (NicoLibrary.NicoLiveAPI): the heartbeat and the
// broadcast's official NG words. Written from the viewer's callers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Linq;

namespace NicoLibrary.NicoLiveAPI
{
    /// <summary>heartbeat API: 来場者数とコメント数、放送の終了</summary>
    public class NicoLiveHeartBeat
    {
        private CookieContainer cc_;

        public NicoLiveHeartBeat(ref CookieContainer cc, ref string livenum)
        {
            cc_ = cc;
            LiveNum = livenum;
            StatusMsg = string.Empty;
        }

        public bool GetHeartBeat()
        {
            XElement hb;
            StatusMsg = string.Empty;
            string path = "api/heartbeat?v=" + NicoHttp.NormalizeLiveNum(LiveNum);
            try
            {
                hb = NicoHttp.GetXml(cc_, NicoHttp.Url(path, "http://live.nicovideo.jp/" + path));
            }
            catch (WebException)
            {
                return false;
            }
            if ((string)hb.Attribute("status") != "ok")
            {
                string code = (string)hb.Element("error")?.Element("code");
                if (code == "closed")
                    StatusMsg = "放送は終了しました。";
                else if (code == "notlogin")
                    StatusMsg = "ログインしていません。";
                else if (code == "notfound")
                    StatusMsg = "放送が見つかりませんでした。";
                return false;
            }
            WatchCount = (string)hb.Element("watchCount");
            CommentCount = (string)hb.Element("commentCount");
            return true;
        }

        public string LiveNum { get; set; }
        public string StatusMsg { get; set; }
        public string WatchCount { get; private set; }
        public string CommentCount { get; private set; }
    }

    /// <summary>放送の公式NGワード</summary>
    public class NicoLiveOfficialNG
    {
        private CookieContainer cc_;
        private string liveNum_;

        public NicoLiveOfficialNG(ref CookieContainer cc, string livenum)
        {
            cc_ = cc;
            liveNum_ = livenum;
            NGWordList = new List<string>();
        }

        public bool GetOfficialNGWord()
        {
            XElement res;
            string path = "api/configurengword?mode=get&video=" + NicoHttp.NormalizeLiveNum(liveNum_);
            try
            {
                res = NicoHttp.GetXml(cc_, NicoHttp.Url(path, "http://live.nicovideo.jp/" + path));
            }
            catch (WebException)
            {
                return false;
            }
            if ((string)res.Attribute("status") != "ok")
                return false;
            NGWordList.Clear();
            foreach (XElement ng in res.Elements("ngclient"))
                if ((string)ng.Element("type") == "word")
                    NGWordList.Add((string)ng.Element("source"));
            return true;
        }

        /// <summary>公式NGワードを含むか</summary>
        public bool IsNGWord(string comment)
        {
            foreach (string word in NGWordList)
                if (comment.Contains(word))
                    return true;
            return false;
        }

        public void Close()
        {
            NGWordList.Clear();
        }

        public List<string> NGWordList { get; private set; }
    }
}
