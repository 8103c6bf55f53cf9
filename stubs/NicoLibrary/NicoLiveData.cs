// Replacement for NicoLibrary.dll's data classes (NicoLibrary.NicoLiveData): one comment, the
// player status, the broadcast and community information and a written comment.
using System.Collections.Generic;
using NicoLibrary.NicoScraper;

namespace NicoLibrary.NicoLiveData
{
    /// <summary>座席の部屋</summary>
    public enum RoomLabels { Arena = 0, StandingA, StandingB, StandingC, StandingD, StandingE }

    /// <summary>受信したコメント1件 (chat要素)</summary>
    public class LiveCommentData
    {
        public string Thread;
        public string No;
        public string Vpos;
        public string Date;
        public string Mail = string.Empty;
        public string UserId;
        public int Premium;
        public string Locale;
        public int Score;
        public string Comment;
        public bool IsAnonymity;
        public bool IsBSP;
        public bool IsRead;
        public bool IsNGComment;
        public bool IsNGUser;
        public bool IsOfficialNGWord;
    }

    /// <summary>getplayerstatus の内容</summary>
    public class PlayerStatus
    {
        public class UserInfo
        {
            public string UserId;
            public string Nickname;
            public string IsPremium = "0";
            public string RoomLabel;
        }

        public class StreamInfo
        {
            public string Id;
            public string Title;
            public string DefaultCommunity;
            public string ProviderType;
            public string OwnerId;
            public string OwnerName;
            public string IsOwner = "0";
            public string StartTime;
            public string Archive = "0";
            public string IsProductStream = "0";
            public string IsMemberOnly = "0";
        }

        public class MSInfo
        {
            public string Addr;
            public string Port;
            public string Thread;
        }

        public string Time;
        public UserInfo User = new UserInfo();
        public StreamInfo Stream = new StreamInfo();
        public MSInfo MS = new MSInfo();
    }

    /// <summary>コミュニティ情報</summary>
    public class CommunityInfo
    {
        /// <summary>"co" や "ch" を除いた番号</summary>
        public string Num;
        public string Title;
        public string Level;
        public string ParticipationMembersNum;
        public string ParticipationMembersMaxNum = "0";
        public string EstablishmentDay;
        public string IconURL;
        public CommunityType Type = CommunityType.None;
        public CommunityStatus Status = CommunityStatus.Error;
        public string StatusMsg = string.Empty;
    }

    /// <summary>放送情報</summary>
    public class LiveInfo
    {
        public string Title;
        public bool IsMemberOnly;
        public string BroadcasterName;
        public string BroadcasterProfileURL;
        public CommunityInfo CommunityInfo = new CommunityInfo();
    }

    /// <summary>コメントサーバのスレッド情報</summary>
    public class CommentInfo
    {
        public string Ticket;
        public string LastRes;
        public string ServerTime;
    }

    /// <summary>放送者の配信状態</summary>
    public class PublishStatus
    {
    }

    /// <summary>書き込み結果</summary>
    public class ResultCommentParam
    {
        public string Status;
        public string No;
    }

    /// <summary>書き込むコメント</summary>
    public class WrittenCommentData
    {
        public bool Anonymity;
        public string Location = string.Empty;
        public string Size = string.Empty;
        public string Color = string.Empty;
        public string Comment = string.Empty;
        public string Name = string.Empty;
        public string Sound = string.Empty;
        public string StatusMsg = string.Empty;
        public bool IsRepeat;
        public int No;
        public ResultCommentParam ResultCommentParam = new ResultCommentParam();
    }
}
