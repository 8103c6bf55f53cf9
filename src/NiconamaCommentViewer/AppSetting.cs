/*
 * Loads, saves and copies the viewer's settings as one XML document. AppSetting holds the
 * top-level options, and six nested setting objects hold the form layout, login, reading-out,
 * own-comment, grid colour and grid layout options. ReadFile and WriteFile pass the whole object
 * graph through XmlSerializer, so every public read/write property and public field becomes an XML
 * element. Initializers and the constructor supply the defaults that remain when the file is
 * missing or omits an element. Copy builds an independent AppSetting from another one, and
 * CopyForPlugin builds the reduced AppSettingInPlugin view.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using NicoLibrary;
using Plugin;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// One per-community entry in MyCommentSetting.AnonymousWritingForCommunityList; its three
    /// public fields are written as child elements of each list item.
    /// </summary>
    public class AnonymousWritingForCommunity
    {
        public string CommunityNumber;
        public string Remarks;
        public bool State;
    }

    /// <summary>
    /// The root namespace must match the default namespace given to the XmlSerializer field, or a
    /// file written by WriteFile would not be read back by ReadFile.
    /// </summary>
    [XmlRootAttribute(Namespace = "http://rennolor.jp/niconamacommentviewer/appsetting/")]
    public class AppSetting
    {
        /// <summary>
        /// Backing fields hold the defaults used when the XML lacks the matching element, because
        /// XmlSerializer first constructs an AppSetting and then overwrites only the elements it
        /// finds.
        /// </summary>
        private string CommentLogDir_;
        private string SettingDir_;
        /// <summary>
        /// Fixed file name appended to the directory passed to ReadFile and WriteFile; it is never
        /// serialized.
        /// </summary>
        private string SettingFileName_ = "AppSetting.xml";
        private bool IsDefaultBrowserUsed_ = true;
        private string BrowserPath_ = string.Empty;
        private bool HeartBeatAutoUpdateState_ = true;
        private bool CommentLogAutoSave_ = false;
        private bool UserNameAutoReg_ = false;
        private bool UserNameAutoRegFromComment_ = false;
        private bool IsOverwriteUserNameReg_ = false;
        private bool IsNotNumberNameToUserNameAutoReg_ = false;
        private bool BackColorAutoRegistration_ = false;
        private bool IsShowedAllRoomComments_ = false;
        private bool IsSavedOneFile_ = true;
        private int ActiveCountInterval_ = 10;

        /// <summary>
        /// Each nested setting object is created up front, so a fresh AppSetting can be read or
        /// copied member by member without null checks.
        /// </summary>
        private FormSetting Form_ = new FormSetting();
        private LoginUserSetting LoginUser_ = new LoginUserSetting();
        private ReadingOutSetting ReadingOut_ = new ReadingOutSetting();
        private MyCommentSetting MyComment_ = new MyCommentSetting();
        private DGVColorSetting DGVColor_ = new DGVColorSetting();
        private DGVSetting DGV_ = new DGVSetting();

        /// <summary>
        /// Default paths come from AppSettingDir's fixed default properties, not from the paths set
        /// through SetSettingDirPath or SetCommentLogDirPath; a loaded file replaces them with its
        /// own values.
        /// </summary>
        public AppSetting()
        {
            CommentLogDir_ = AppSettingDir.CommentLogDefaultDirPath;
            SettingDir_ = AppSettingDir.DefaultPath;
        }

        /// <summary>
        /// Builds a new AppSetting field by field instead of sharing the nested objects, so later
        /// edits to the copy's nested settings do not reach the source. Strings, enums, Point and
        /// Size values are immutable or value types, so plain assignment separates them; only the
        /// list and the byte array need loops.
        /// </summary>
        public static AppSetting Copy(ref AppSetting obj)
        {
            AppSetting ret = new AppSetting();

            ret.CommentLogDir = obj.CommentLogDir;
            ret.SettingDir = obj.SettingDir;
            ret.IsDefaultBrowserUsed = obj.IsDefaultBrowserUsed;
            ret.BrowserPath = obj.BrowserPath;
            ret.HeartBeatAutoUpdateState = obj.HeartBeatAutoUpdateState;
            ret.CommentLogAutoSave = obj.CommentLogAutoSave;
            ret.UserNameAutoReg = obj.UserNameAutoReg;
            ret.UserNameAutoRegFromComment = obj.UserNameAutoRegFromComment;
            ret.IsOverwriteUserNameReg = obj.IsOverwriteUserNameReg;
            ret.IsNotNumberNameToUserNameAutoReg = obj.IsNotNumberNameToUserNameAutoReg;
            ret.BackColorAutoRegistration = obj.BackColorAutoRegistration;
            ret.IsShowedAllRoomComments = obj.IsShowedAllRoomComments;
            ret.IsSavedOneFile = obj.IsSavedOneFile;
            ret.ActiveCountInterval = obj.ActiveCountInterval;

            // Form, LoginUser, ReadingOut, MyComment, DGVColor and DGV on ret are the instances
            // created by ret's field initializers, so each member is copied into them rather than
            // replacing the object.
            ret.Form.MF_TopMost = obj.Form.MF_TopMost;
            ret.Form.MF_Location = obj.Form.MF_Location;
            ret.Form.MF_Size = obj.Form.MF_Size;
            ret.Form.ToolStrip1_Location = obj.Form.ToolStrip1_Location;
            ret.Form.ToolStrip2_Location = obj.Form.ToolStrip2_Location;
            ret.Form.UpperInfoStatus = obj.Form.UpperInfoStatus;
            ret.Form.ToolStripState = obj.Form.ToolStripState;
            ret.Form.ToolbarFixed = obj.Form.ToolbarFixed;

            ret.LoginUser.Email = obj.LoginUser.Email;
            ret.LoginUser.Password = obj.LoginUser.Password;
            ret.LoginUser.CookieSource = obj.LoginUser.CookieSource;
            ret.LoginUser.FirefoxCookieFilePath = obj.LoginUser.FirefoxCookieFilePath;
            ret.LoginUser.ChromeCookieFilePath = obj.LoginUser.ChromeCookieFilePath;
            ret.LoginUser.OperaCookieFilePath = obj.LoginUser.OperaCookieFilePath;

            ret.ReadingOut.IsReadingOut = obj.ReadingOut.IsReadingOut;
            ret.ReadingOut.IsNGWordReadOut = obj.ReadingOut.IsNGWordReadOut;
            ret.ReadingOut.IsPresenterReadOut = obj.ReadingOut.IsPresenterReadOut;
            ret.ReadingOut.IsBSPReadOut = obj.ReadingOut.IsBSPReadOut;
            ret.ReadingOut.IsUserReadOut = obj.ReadingOut.IsUserReadOut;
            ret.ReadingOut.IsTelopReadOut = obj.ReadingOut.IsTelopReadOut;
            ret.ReadingOut.IsNotIncludeLinefeedReadOut = obj.ReadingOut.IsNotIncludeLinefeedReadOut;
            ret.ReadingOut.IsNicknameReadOut = obj.ReadingOut.IsNicknameReadOut;
            ret.ReadingOut.IsReadingOutRestricted = obj.ReadingOut.IsReadingOutRestricted;
            ret.ReadingOut.LimitationNum = obj.ReadingOut.LimitationNum;
            ret.ReadingOut.PostString = obj.ReadingOut.PostString;
            ret.ReadingOut.ReplaceEmptyRegex = obj.ReadingOut.ReplaceEmptyRegex;
            ret.ReadingOut.ShareLevel = obj.ReadingOut.ShareLevel;
            ret.ReadingOut.AppType = obj.ReadingOut.AppType;
            ret.ReadingOut.SofTalkAppPath = obj.ReadingOut.SofTalkAppPath;
            ret.ReadingOut.BouyomityanAppPath = obj.ReadingOut.BouyomityanAppPath;

            // ret's list starts empty from its initializer, so appending every source item gives
            // the same order and count.
            ret.MyComment.AnonymousWriting = obj.MyComment.AnonymousWriting;
            ret.MyComment.UseMySetting = obj.MyComment.UseMySetting;
            ret.MyComment.UseBroadcasterName = obj.MyComment.UseBroadcasterName;
            ret.MyComment.BGColor = obj.MyComment.BGColor;
            ret.MyComment.NickName = obj.MyComment.NickName;
            ret.MyComment.BroadcasterName = obj.MyComment.BroadcasterName;
            // The list gets new slots, but each slot refers to the same
            // AnonymousWritingForCommunity instance as the source, because that type is a class;
            // changing an entry's fields through either setting changes both.
            for (int i = 0; i < obj.MyComment.AnonymousWritingForCommunityList.Count; i++)
            {
                ret.MyComment.AnonymousWritingForCommunityList.Add(obj.MyComment.AnonymousWritingForCommunityList[i]);
            }

            ret.DGVColor.BGColor = obj.DGVColor.BGColor;
            ret.DGVColor.InterlinearGridColor = obj.DGVColor.InterlinearGridColor;
            ret.DGVColor.NormalForeColor = obj.DGVColor.NormalForeColor;
            ret.DGVColor.UserIDLinkColor = obj.DGVColor.UserIDLinkColor;
            ret.DGVColor.AnonUserIDLinkColor = obj.DGVColor.AnonUserIDLinkColor;
            ret.DGVColor.OwnerCommentColor = obj.DGVColor.OwnerCommentColor;
            ret.DGVColor.NGCommentColor = obj.DGVColor.NGCommentColor;
            ret.DGVColor.ForeignCommentColor = obj.DGVColor.ForeignCommentColor;
            ret.DGVColor.AllRoomNumForeColor = obj.DGVColor.AllRoomNumForeColor;
            ret.DGVColor.Arena_NumBGColor = obj.DGVColor.Arena_NumBGColor;
            ret.DGVColor.StandingA_NumBGColor = obj.DGVColor.StandingA_NumBGColor;
            ret.DGVColor.StandingB_NumBGColor = obj.DGVColor.StandingB_NumBGColor;
            ret.DGVColor.StandingC_NumBGColor = obj.DGVColor.StandingC_NumBGColor;
            ret.DGVColor.CommentColor = obj.DGVColor.CommentColor;


            ret.DGV.NumberColumnWidth = obj.DGV.NumberColumnWidth;
            ret.DGV.UserIdColumnWidth = obj.DGV.UserIdColumnWidth;
            ret.DGV.TimeColumnWidth = obj.DGV.TimeColumnWidth;
            ret.DGV.CommentColumnWidth = obj.DGV.CommentColumnWidth;
            ret.DGV.InfoColumnWidth = obj.DGV.InfoColumnWidth;
            ret.DGV.DGV1ColumnState = obj.DGV.DGV1ColumnState;
            ret.DGV.SplitterDistance = obj.DGV.SplitterDistance;
            ret.DGV.HideAnonymityComment = obj.DGV.HideAnonymityComment;
            ret.DGV.HideIdComment = obj.DGV.HideIdComment;
            ret.DGV.CommentWrap = obj.DGV.CommentWrap;
            ret.DGV.IsEmphasizedFirstComment = obj.DGV.IsEmphasizedFirstComment;
            ret.DGV.IsShowedBanishmentCommand = obj.DGV.IsShowedBanishmentCommand;
            ret.DGV.IsShowedOfficialNGComment = obj.DGV.IsShowedOfficialNGComment;
            ret.DGV.NGShareLevel = obj.DGV.NGShareLevel;
            ret.DGV.TimeDisplayMethod = obj.DGV.TimeDisplayMethod;
            // Writes into ret's six-element default array at the source's indexes, so the source
            // array may not be longer than six; if it is shorter, the later entries keep their
            // defaults 0 to 5 in sequence.
            for (int i = 0; i < obj.DGV.DGV1OrderColumns.Length; i++)
            {
                ret.DGV.DGV1OrderColumns[i] = obj.DGV.DGV1OrderColumns[i];
            }
            ret.DGV.CommentFont = obj.DGV.CommentFont;
            ret.DGV.FirstCommentFont = obj.DGV.FirstCommentFont;
            return ret;
        }

        /// <summary>
        /// Gives a plugin only the comment font, the cookie source, the reading-out options and the
        /// grid colours; email, password, cookie file paths, form layout and the other grid
        /// settings are not passed.
        /// </summary>
        public static AppSettingInPlugin CopyForPlugin(ref AppSetting obj)
        {
            AppSettingInPlugin ret = new AppSettingInPlugin();
            
            // The plugin view keeps the grid's comment font as a top-level CommentFont rather than
            // inside a DGV group.
            ret.CommentFont = obj.DGV.CommentFont;
            ret.LoginUser.CookieSource = obj.LoginUser.CookieSource;

            ret.ReadingOut.IsReadingOut = obj.ReadingOut.IsReadingOut;
            ret.ReadingOut.IsNGWordReadOut = obj.ReadingOut.IsNGWordReadOut;
            ret.ReadingOut.IsPresenterReadOut = obj.ReadingOut.IsPresenterReadOut;
            ret.ReadingOut.IsBSPReadOut = obj.ReadingOut.IsBSPReadOut;
            ret.ReadingOut.IsUserReadOut = obj.ReadingOut.IsUserReadOut;
            ret.ReadingOut.IsTelopReadOut = obj.ReadingOut.IsTelopReadOut;
            ret.ReadingOut.IsNotIncludeLinefeedReadOut = obj.ReadingOut.IsNotIncludeLinefeedReadOut;
            ret.ReadingOut.IsNicknameReadOut = obj.ReadingOut.IsNicknameReadOut;
            ret.ReadingOut.IsReadingOutRestricted = obj.ReadingOut.IsReadingOutRestricted;
            ret.ReadingOut.LimitationNum = obj.ReadingOut.LimitationNum;
            ret.ReadingOut.PostString = obj.ReadingOut.PostString;
            ret.ReadingOut.ReplaceEmptyRegex = obj.ReadingOut.ReplaceEmptyRegex;
            ret.ReadingOut.ShareLevel = obj.ReadingOut.ShareLevel;
            ret.ReadingOut.AppType = obj.ReadingOut.AppType;
            ret.ReadingOut.SofTalkAppPath = obj.ReadingOut.SofTalkAppPath;
            ret.ReadingOut.BouyomityanAppPath = obj.ReadingOut.BouyomityanAppPath;

            ret.DGVColor.BGColor = obj.DGVColor.BGColor;
            ret.DGVColor.InterlinearGridColor = obj.DGVColor.InterlinearGridColor;
            ret.DGVColor.NormalForeColor = obj.DGVColor.NormalForeColor;
            ret.DGVColor.UserIDLinkColor = obj.DGVColor.UserIDLinkColor;
            ret.DGVColor.AnonUserIDLinkColor = obj.DGVColor.AnonUserIDLinkColor;
            ret.DGVColor.OwnerCommentColor = obj.DGVColor.OwnerCommentColor;
            ret.DGVColor.NGCommentColor = obj.DGVColor.NGCommentColor;
            ret.DGVColor.ForeignCommentColor = obj.DGVColor.ForeignCommentColor;
            ret.DGVColor.AllRoomNumForeColor = obj.DGVColor.AllRoomNumForeColor;
            ret.DGVColor.Arena_NumBGColor = obj.DGVColor.Arena_NumBGColor;
            ret.DGVColor.StandingA_NumBGColor = obj.DGVColor.StandingA_NumBGColor;
            ret.DGVColor.StandingB_NumBGColor = obj.DGVColor.StandingB_NumBGColor;
            ret.DGVColor.StandingC_NumBGColor = obj.DGVColor.StandingC_NumBGColor;
            ret.DGVColor.CommentColor = obj.DGVColor.CommentColor;
            return ret;
        }

        /// <summary>
        /// 指定フォルダの AppSetting.xml を読む。ファイルが無ければ既定値
        /// </summary>
        public static AppSetting ReadFile(string dirPath)
        {
            // A default instance serves two purposes: it supplies the file name and serializer,
            // and it is the result when no file exists.
            AppSetting setting = new AppSetting();
            // Plain concatenation, so dirPath must already end with a separator; AppSettingDir's
            // default paths end with a backslash for this reason.
            string path = dirPath + setting.SettingFileName;
            // A missing file is not an error: the caller gets every constructor and initializer
            // default.
            if (!System.IO.File.Exists(path))
                return setting;
            // The deserializer builds its own AppSetting through the parameterless constructor and
            // fills in only the elements present. Malformed XML or an element it cannot convert
            // makes Deserialize throw, and the exception reaches the caller.
            using (XmlReader reader = XmlReader.Create(path))
                return (AppSetting)setting.xmlSerializer.Deserialize(reader);
        }

        /// <summary>
        /// 指定フォルダに AppSetting.xml を書く
        /// </summary>
        public void WriteFile(string dirPath)
        {
            // CreateDirectory does nothing if the folder already exists, and it creates any
            // missing parent folders, so the first save into a new settings folder succeeds.
            System.IO.Directory.CreateDirectory(dirPath);
            // XmlWriter.Create replaces any existing file, and Indent only adds line breaks and
            // indentation for readability. The same dirPath-plus-name rule as ReadFile applies, so
            // the trailing separator is needed here too.
            using (XmlWriter writer = XmlWriter.Create(dirPath + SettingFileName, new XmlWriterSettings { Indent = true }))
                xmlSerializer.Serialize(writer, this);
        }

        /// <summary>
        /// Reads a Point from the children of the element named tagName, starting where the caller
        /// left the reader. For example, with the reader on &lt;Loc&gt;, the input
        /// &lt;Loc&gt;&lt;X&gt;3&lt;/X&gt;&lt;Y&gt;26&lt;/Y&gt;&lt;/Loc&gt; with keys "X" and "Y"
        /// returns (3, 26). A missing X or Y child leaves that coordinate at 0.
        /// </summary>
        private System.Drawing.Point GetPointValue(ref XmlReader reader, string tagName, string xKeyName, string yKeyName)
        {
            System.Drawing.Point point = new System.Drawing.Point();
            // The loop stops at the first end tag named tagName; if that tag never comes, it reads
            // on to the end of the document and returns whatever coordinates it found.
            while (reader.Read())
            {
                // The check compares names only, so a child element that shares tagName's local
                // name would also end the loop.
                if ((reader.NodeType == System.Xml.XmlNodeType.EndElement) && (reader.LocalName.Equals(tagName)))
                {
                    break;
                }
                else if (reader.LocalName.Equals(xKeyName))
                {
                    // ReadString stops on the element's end tag, so the loop's Read does not skip the
                    // next sibling. XmlConvert throws if the text is not a valid integer.
                    point.X = XmlConvert.ToInt32(reader.ReadString());
                }
                else if (reader.LocalName.Equals(yKeyName))
                {
                    point.Y = XmlConvert.ToInt32(reader.ReadString());
                }
            }
            // The reader is passed by ref and is left on tagName's end tag, so the caller resumes
            // after this element.
            return point;
        }

        /// <summary>
        /// Both directory properties are serialized, so a saved file carries its own paths, and
        /// those paths override the defaults on load.
        /// </summary>
        public string CommentLogDir
        {
            get
            {
                return CommentLogDir_;
            }
            set
            {
                CommentLogDir_ = value;
            }
        }

        public string SettingDir
        {
            get
            {
                return SettingDir_;
            }
            set
            {
                SettingDir_ = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the file name out of the XML. Having no setter would also rule it out.
        /// </summary>
        [XmlIgnore]
        public string SettingFileName
        {
            get
            {
                return SettingFileName_;
            }
        }

        /// <summary>
        /// The MarshalAs U1 attributes only describe the bool as one byte for marshalling to
        /// unmanaged code; XML serialization ignores them and writes true or false.
        /// </summary>
        public bool IsDefaultBrowserUsed
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return IsDefaultBrowserUsed_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IsDefaultBrowserUsed_ = value;
            }
        }

        public string BrowserPath
        {
            get
            {
                return BrowserPath_;
            }
            set
            {
                BrowserPath_ = value;
            }
        }

        public bool HeartBeatAutoUpdateState
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return HeartBeatAutoUpdateState_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                HeartBeatAutoUpdateState_ = value;
            }
        }

        public bool CommentLogAutoSave
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return CommentLogAutoSave_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                CommentLogAutoSave_ = value;
            }
        }

        public bool UserNameAutoReg
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return UserNameAutoReg_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                UserNameAutoReg_ = value;
            }
        }

        public bool UserNameAutoRegFromComment
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return UserNameAutoRegFromComment_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                UserNameAutoRegFromComment_ = value;
            }
        }

        public bool IsOverwriteUserNameReg
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return IsOverwriteUserNameReg_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IsOverwriteUserNameReg_ = value;
            }
        }

        public bool IsNotNumberNameToUserNameAutoReg
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return IsNotNumberNameToUserNameAutoReg_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IsNotNumberNameToUserNameAutoReg_ = value;
            }
        }

        public bool BackColorAutoRegistration
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return BackColorAutoRegistration_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                BackColorAutoRegistration_ = value;
            }
        }

        public bool IsShowedAllRoomComments
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return IsShowedAllRoomComments_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IsShowedAllRoomComments_ = value;
            }
        }

        public bool IsSavedOneFile
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return IsSavedOneFile_;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                IsSavedOneFile_ = value;
            }
        }

        /// <summary>
        /// Serialized as a plain integer; no range is checked here.
        /// </summary>
        public int ActiveCountInterval
        {
            get
            {
                return ActiveCountInterval_;
            }
            set
            {
                ActiveCountInterval_ = value;
            }
        }

        /// <summary>
        /// The nested setting properties need public setters so XmlSerializer can assign the
        /// objects it builds from the file.
        /// </summary>
        public FormSetting Form
        {
            get
            {
                return Form_;
            }
            set
            {
                Form_ = value;
            }
        }

        public LoginUserSetting LoginUser
        {
            get
            {
                return LoginUser_;
            }
            set
            {
                LoginUser_ = value;
            }
        }

        public ReadingOutSetting ReadingOut
        {
            get
            {
                return ReadingOut_;
            }
            set
            {
                ReadingOut_ = value;
            }
        }

        public MyCommentSetting MyComment
        {
            get
            {
                return MyComment_;
            }
            set
            {
                MyComment_ = value;
            }
        }

        public DGVColorSetting DGVColor
        {
            get
            {
                return DGVColor_;
            }
            set
            {
                DGVColor_ = value;
            }
        }

        public DGVSetting DGV
        {
            get
            {
                return DGV_;
            }
            set
            {
                DGV_ = value;
            }
        }

        #region Child Classes

        /// <summary>
        /// Email and Password are public fields and are therefore written to the XML along with the
        /// cookie options, while Entropy, marked XmlIgnore, never appears in the file.
        /// </summary>
        public class LoginUserSetting
        {
            public string Email = string.Empty;
            public string Password = string.Empty;
            public NicoCookies.CookieType CookieSource = NicoCookies.CookieType.None;
            public string FirefoxCookieFilePath = string.Empty;
            public string ChromeCookieFilePath = string.Empty;
            public string OperaCookieFilePath = string.Empty;
            [XmlIgnore]
            public byte[] Entropy = { 0, 0, 0, 0, 0, 0, 0, 0 };
        }

        /// <summary>
        /// Field initializers are the reading-out defaults; IsReadingOut starts false, so reading
        /// out is off until it is enabled.
        /// </summary>
        public class ReadingOutSetting
        {
            public bool IsReadingOut = false;
            public bool IsNGWordReadOut = false;
            public bool IsPresenterReadOut = true;
            public bool IsBSPReadOut = true;
            public bool IsUserReadOut = true;
            public bool IsTelopReadOut = true;
            public bool IsNotIncludeLinefeedReadOut = false;
            public bool IsNicknameReadOut = false;
            public bool IsReadingOutRestricted = false;
            public int LimitationNum = 1024;
            public string PostString = " りゃく";
            public string ReplaceEmptyRegex = @"s?https?://[-_.!~*'()a-zA-Z0-9;/?:@&=+$,%#]+";
            public NGShareLevels ShareLevel = NGShareLevels.None;
            public ReadingOutApp AppType = ReadingOutApp.SofTalk;
            public string SofTalkAppPath = string.Empty;
            public string BouyomityanAppPath = string.Empty;
        }

        public class MyCommentSetting
        {
            public bool AnonymousWriting = true;
            public bool UseMySetting = true;
            public bool UseBroadcasterName = false;
            /// <summary>
            /// Colour stored as an ARGB integer from Color.ToArgb so it serializes as a plain
            /// number.
            /// </summary>
            public int BGColor = System.Drawing.Color.LightBlue.ToArgb();
            public string NickName = "あなたです！";
            public string BroadcasterName = string.Empty;
            public List<AnonymousWritingForCommunity> AnonymousWritingForCommunityList = new List<AnonymousWritingForCommunity>();
        }

        /// <summary>
        /// Colours are kept as plain integers so they serialize as numbers; Copy and CopyForPlugin
        /// both copy every member of this class.
        /// </summary>
        public class DGVColorSetting
        {
            public int BGColor = -460545;
            public int InterlinearGridColor = -2302756;
            public int NormalForeColor = -16777216;
            public int UserIDLinkColor = -14774017;
            public int AnonUserIDLinkColor = -14774017;
            public int OwnerCommentColor = -65536;
            public int NGCommentColor = -6737204;
            public int ForeignCommentColor = -16738048;
            public int AllRoomNumForeColor = -1;
            public int Arena_NumBGColor = -12627201;
            public int StandingA_NumBGColor = -49345;
            public int StandingB_NumBGColor = -5067494;
            public int StandingC_NumBGColor = -13582554;
            public bool CommentColor = false;
        }

        /// <summary>
        /// Column widths, visibility state, splitter position, filter flags and fonts for the
        /// comment grid. The empty font strings are the defaults when no font has been saved.
        /// </summary>
        public class DGVSetting
        {
            public int NumberColumnWidth = 40;
            public int UserIdColumnWidth = 64;
            public int TimeColumnWidth = 50;
            public int CommentColumnWidth = 290;
            public int InfoColumnWidth = 52;
            public int DGV1ColumnState = 31;
            public int SplitterDistance = -1;
            public bool HideAnonymityComment = false;
            public bool HideIdComment = false;
            public bool CommentWrap = false;
            public bool IsEmphasizedFirstComment = true;
            public bool IsShowedBanishmentCommand = true;
            public bool IsShowedOfficialNGComment = true;
            public NGShareLevels NGShareLevel = NGShareLevels.None;
            public TimeDisplayMethods TimeDisplayMethod = TimeDisplayMethods.ElapsedTime;
            /// <summary>
            /// Each byte of the column order is written as its own &lt;Order&gt; element inside the
            /// array element.
            /// </summary>
            [XmlArrayItem(Type = typeof(byte), ElementName = "Order")]
            public byte[] DGV1OrderColumns = { 0, 1, 2, 3, 4, 5 };
            public string CommentFont = string.Empty;
            public string FirstCommentFont = string.Empty;
        }

        /// <summary>
        /// Point and Size serialize through their public properties, as X/Y and Width/Height child
        /// elements.
        /// </summary>
        public class FormSetting
        {
            public bool MF_TopMost = true;
            public System.Drawing.Point MF_Location = new System.Drawing.Point(0, 0);
            public System.Drawing.Size MF_Size = new System.Drawing.Size(640, 600);
            public System.Drawing.Point ToolStrip1_Location = new System.Drawing.Point(3, 26);
            public System.Drawing.Point ToolStrip2_Location = new System.Drawing.Point(382, 26);
            public bool UpperInfoStatus = true;
            public int ToolStripState = 7;
            public bool ToolbarFixed = false;
        }

        #endregion

        /// <summary>
        /// A private field, so XmlSerializer does not write it; its default namespace is the same
        /// one named on the root attribute.
        /// </summary>
        private XmlSerializer xmlSerializer = new XmlSerializer(typeof(AppSetting), "http://rennolor.jp/niconamacommentviewer/appsetting/");
    }
}
