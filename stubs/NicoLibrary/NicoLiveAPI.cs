// Replacement for NicoLibrary.dll's API classes (NicoLibrary.NicoLiveAPI): the heartbeat and the
// broadcast's official NG words. Written from the viewer's callers.
using System;
using System.Collections.Generic;
using System.Net;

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
            throw new NotImplementedException("issue 4");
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
            throw new NotImplementedException("issue 4");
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
