// Replacement for NicoLibrary.dll's page readers (NicoLibrary.NicoScraper): a community's page and
// a user's page. Written from the viewer's callers.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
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
            string html;
            string url = PageUrl();
            try
            {
                html = NicoHttp.GetString(cc_, url);
            }
            catch (WebException ex)
            {
                CommunityInfo.Status = NicoHttp.StatusCode(ex) == 404 ? CommunityStatus.NotFound : CommunityStatus.Error;
                return false;
            }
            CommunityInfo.Title = NicoHttp.ElementText(html, "community_name");
            CommunityInfo.Level = NicoHttp.ElementText(html, "community_level");
            CommunityInfo.ParticipationMembersNum = NicoHttp.ElementText(html, "community_member");
            CommunityInfo.ParticipationMembersMaxNum = NicoHttp.ElementText(html, "community_max_member");
            CommunityInfo.EstablishmentDay = NicoHttp.ElementText(html, "community_founded");
            Match icon = Regex.Match(html, "<img[^>]*id=\"community_icon\"[^>]*src=\"([^\"]*)\"");
            if (icon.Success)
                CommunityInfo.IconURL = new Uri(new Uri(url), HtmlConverter.ToNormalChar(icon.Groups[1].Value)).AbsoluteUri;
            CommunityInfo.Type = CommunityInfo.Num.StartsWith("ch") ? CommunityType.Channel : CommunityType.Community;
            CommunityInfo.Status = CommunityStatus.Success;
            return true;
        }

        /// <summary>コミュニティアイコン。取れなければ null</summary>
        public Bitmap GetCommunityIcon()
        {
            if (string.IsNullOrEmpty(CommunityInfo.IconURL) && !GetCommunityInfo())
                return null;
            try
            {
                using (MemoryStream ms = new MemoryStream(NicoHttp.GetBytes(cc_, CommunityInfo.IconURL)))
                using (Image image = Image.FromStream(ms))
                    return new Bitmap(image);
            }
            catch (WebException)
            {
                return null;
            }
        }

        /// <summary>コミュニティページのURL。番号だけなら co を付ける</summary>
        private string PageUrl()
        {
            string id = Regex.IsMatch(CommunityInfo.Num, @"^\d+$") ? "co" + CommunityInfo.Num : CommunityInfo.Num;
            return NicoHttp.Url("community/" + id, "http://com.nicovideo.jp/community/" + id);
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
            string html;
            try
            {
                html = NicoHttp.GetString(cc_, NicoHttp.Url("user/" + UserId, "http://www.nicovideo.jp/user/" + UserId));
            }
            catch (WebException ex)
            {
                StatusMsg = NicoHttp.StatusCode(ex) == 404 ? "ユーザーが見つかりませんでした。" : "ユーザーページを取得できませんでした。";
                return false;
            }
            Nickname = NicoHttp.ElementText(html, "user_nickname");
            StatusMsg = string.Empty;
            return true;
        }

        public string UserId { get; private set; }
        public string Nickname { get; private set; }
        public string StatusMsg { get; private set; }
    }
}
