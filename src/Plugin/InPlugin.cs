/*
 * Data-only classes with public fields that carry snapshots of application settings, user entries
 * and global NG entries between the viewer and plugins through IPluginHost. They contain no logic.
 */
using System.Drawing;
using NicoLibrary;
using NiconamaCommentViewer;

namespace Plugin
{
    /// <summary>
    /// プラグインに渡すアプリ設定のコピー
    /// </summary>
    public class AppSettingInPlugin
    {
        public string CommentFont;
        /// <summary>
        /// The three nested setting objects are created with every instance, so they are never null
        /// on a new object, while CommentFont starts as null.
        /// </summary>
        public LoginUserSetting LoginUser = new LoginUserSetting();
        public ReadingOutSetting ReadingOut = new ReadingOutSetting();
        public DGVColorSetting DGVColor = new DGVColorSetting();

        public class LoginUserSetting
        {
            public NicoCookies.CookieType CookieSource;
        }

        public class ReadingOutSetting
        {
            public bool IsReadingOut;
            public bool IsNGWordReadOut;
            public bool IsPresenterReadOut;
            public bool IsBSPReadOut;
            public bool IsUserReadOut;
            public bool IsTelopReadOut;
            public bool IsNotIncludeLinefeedReadOut;
            public bool IsNicknameReadOut;
            public bool IsReadingOutRestricted;
            public int LimitationNum;
            public string PostString;
            public string ReplaceEmptyRegex;
            public NGShareLevels ShareLevel;
            public ReadingOutApp AppType;
            public string SofTalkAppPath;
            public string BouyomityanAppPath;
        }

        public class DGVColorSetting
        {
            /// <summary>
            /// Colours here are plain int values, unlike UserSettingInPlugin.UserData.BGColor,
            /// which is a Color. CommentColor is the only bool in this group.
            /// </summary>
            public int BGColor;
            public int InterlinearGridColor;
            public int NormalForeColor;
            public int UserIDLinkColor;
            public int AnonUserIDLinkColor;
            public int OwnerCommentColor;
            public int NGCommentColor;
            public int ForeignCommentColor;
            public int AllRoomNumForeColor;
            public int Arena_NumBGColor;
            public int StandingA_NumBGColor;
            public int StandingB_NumBGColor;
            public int StandingC_NumBGColor;
            public bool CommentColor;
        }
    }

    /// <summary>
    /// プラグインに渡すユーザー設定のコピー
    /// </summary>
    public class UserSettingInPlugin
    {
        /// <summary>
        /// Holds the same values that the user settings list shows, plus IsReadOut.
        /// IPluginHost.SetUserSetting takes one of these to add or change an entry.
        /// </summary>
        public class UserData
        {
            public Color BGColor;
            public string CommunityNum;
            public string NickName;
            public string UserId;
            public string RegisterTime;
            public bool IsReadOut;
        }
    }

    /// <summary>
    /// プラグインに渡すNG設定のコピー
    /// </summary>
    public class ConfigureOriginalNGWordInPlugin
    {
        public class NGClient
        {
            public NGType Type;
            public string Source;
            public string RegisterTime;
            public bool IsRegex;
        }
    }
}
