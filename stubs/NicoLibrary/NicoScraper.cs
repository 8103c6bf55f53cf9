// Replacement for NicoLibrary.dll's page readers (NicoLibrary.NicoScraper): a community's page and
// a user's page. Written from the viewer's callers.
using System;
using System.Drawing;
using System.Net;
using NicoLibrary.NicoLiveData;

namespace NicoLibrary.NicoScraper
{
    public enum CommunityType { None, Community, Channel, Official, NotCommunity }

    public enum CommunityStatus { Success, Close, NotFound, Error }

    /// <summary>コミュニティページからコミュニティ情報を読む</summary>
    public class NicoExtractCommunityPage
    {
        private CookieContainer cc_;

        public NicoExtractCommunityPage(ref CookieContainer cc, string communityNum)
        {
            cc_ = cc;
            CommunityInfo = new CommunityInfo();
            CommunityInfo.Num = communityNum;
        }

        public bool GetCommunityInfo()
        {
            throw new NotImplementedException("issue 4");
        }

        /// <summary>コミュニティアイコン。取れなければ null</summary>
        public Bitmap GetCommunityIcon()
        {
            throw new NotImplementedException("issue 4");
        }

        public CommunityInfo CommunityInfo { get; private set; }
    }

    /// <summary>ユーザーページからニックネームを読む</summary>
    public class NicoExtractUserPage
    {
        private CookieContainer cc_;

        public NicoExtractUserPage(ref CookieContainer cc, string userId)
        {
            cc_ = cc;
            UserId = userId;
        }

        public bool GetUserInfo()
        {
            throw new NotImplementedException("issue 4");
        }

        public string UserId { get; private set; }
        public string Nickname { get; private set; }
        public string StatusMsg { get; private set; }
    }
}
