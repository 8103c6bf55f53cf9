/*
 * Keeps a list of per-user display settings (background color, nickname, community, registration
 * time, read-out flag), saves it as XML in the settings folder and reads it back, and converts
 * entries to and from the plugin-side UserData type. Lookups go through IndexOfUserID, which scans
 * in order with UserData.Contains, so the first match wins and a numeric user id is tied to its
 * stored community. Adding entries changes only memory; EditUserSetting and WriteUserSettingFile
 * persist the whole list, and ReadUserSettingFile builds a fresh instance from disk. The static
 * color helpers pick a random background that contrasts with a given color by going through hue,
 * saturation and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;
using NicoLibrary;
using NicoScraper = NicoLibrary.NicoScraper;
using Plugin;

namespace NiconamaCommentViewer
{
    public partial class UserSetting
    {
        /// <summary>
        /// Live list in insertion order; the UserDataList property hands out this same list, so
        /// callers and ReadUserSettingFile add to it directly.
        /// </summary>
        private List<UserData> UserDataList_;

        /// <summary>
        /// CurrentOrder_ and CurrentOrderColumn_ only store a sort state for callers; both
        /// constructors reset them to SortOrder.None and -1.
        /// </summary>
        private SortOrder CurrentOrder_;
        private int CurrentOrderColumn_;
        /// <summary>
        /// Appended directly to AppSettingDir.SettingDirPath by both the write and the read, so
        /// that path must end with a directory separator.
        /// </summary>
        private string UserSettingFileName_;

        /// <summary>
        /// One saved entry per user; a new one starts with empty strings, Color.Empty and read-out
        /// enabled.
        /// </summary>
        public class UserData
        {
            public Color BGColor;
            public string CommunityNum;
            public string NickName;
            public string UserId;
            public string RegisterTime;
            public bool IsReadOut;

            /// <summary>
            /// Copies every field into a new object, so later edits to the copy leave the source
            /// entry untouched; the strings are shared, which is harmless since strings are
            /// immutable.
            /// </summary>
            public UserData(UserData userDataBuff)
            {
                BGColor = userDataBuff.BGColor;
                CommunityNum = userDataBuff.CommunityNum;
                NickName = userDataBuff.NickName;
                UserId = userDataBuff.UserId;
                RegisterTime = userDataBuff.RegisterTime;
                IsReadOut = userDataBuff.IsReadOut;
            }

            public UserData()
            {
                BGColor = Color.Empty;
                CommunityNum = string.Empty;
                NickName = string.Empty;
                UserId = string.Empty;
                RegisterTime = string.Empty;
                IsReadOut = true;
            }

            /// <summary>
            /// Field-by-field conversion of the same six fields; ud is passed by ref but never
            /// reassigned, so the caller's entry is unchanged. CopyFromPlugin below is the reverse
            /// direction.
            /// </summary>
            public static Plugin.UserSettingInPlugin.UserData CopyForPlugin(ref UserData ud)
            {
                Plugin.UserSettingInPlugin.UserData pUD = null;

                pUD = new UserSettingInPlugin.UserData();

                pUD.BGColor = ud.BGColor;
                pUD.CommunityNum = ud.CommunityNum;
                pUD.NickName = ud.NickName;
                pUD.UserId = ud.UserId;
                pUD.RegisterTime = ud.RegisterTime;

                pUD.IsReadOut = ud.IsReadOut;

                return pUD;
            }

            public static UserData CopyFromPlugin(ref Plugin.UserSettingInPlugin.UserData pUD)
            {
                UserData ud = null;

                ud = new UserData();

                ud.BGColor = pUD.BGColor;
                ud.CommunityNum = pUD.CommunityNum;
                ud.NickName = pUD.NickName;
                ud.UserId = pUD.UserId;
                ud.RegisterTime = pUD.RegisterTime;

                ud.IsReadOut = pUD.IsReadOut;

                return ud;
            }

            /// <summary>
            /// The ids must be equal, and when the id parses as an int and the entry has a
            /// community, commNum must equal it too. E.g. entry "123"/"co1": query ("123","co1") is
            /// true and ("123","co2") is false; an entry with empty CommunityNum matches "123" in
            /// any community; a non-numeric id such as "abc" matches whatever commNum is. userId
            /// must be non-null, and so must commNum when that community check is reached.
            /// </summary>
            public static bool Contains(ref UserData ud, ref string userId, ref string commNum)
            {
                bool result;
                int buff;

                if (userId.Equals(ud.UserId) == false ||
                    (int.TryParse(userId, out buff) == true &&
                    string.IsNullOrEmpty(ud.CommunityNum) == false &&
                    commNum.Equals(ud.CommunityNum) == false))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }

                return result;
            }
        }

        /// <summary>
        /// Deep copy: each entry is cloned through the UserData copy constructor so the two
        /// instances can be edited independently; the sort state is reset rather than copied.
        /// </summary>
        public UserSetting(ref UserSetting userSettingBuff)
        {
            UserDataList_ = new List<UserData>();

            for (int i = 0; i < userSettingBuff.UserDataList.Count; i++)
            {
                UserDataList_.Add(new UserData(userSettingBuff.UserDataList[i]));
            }

            CurrentOrder_ = SortOrder.None;
            CurrentOrderColumn_ = -1;
            UserSettingFileName_ = "UserSetting.xml";
        }

        public UserSetting()
        {
            UserDataList_ = new List<UserData>();
            CurrentOrder_ = SortOrder.None;
            CurrentOrderColumn_ = -1;
            UserSettingFileName_ = "UserSetting.xml";
        }

        public string UserSettingFileName
        {
            get
            {
                return UserSettingFileName_;
            }
        }

        public List<UserData> UserDataList
        {
            get { return UserDataList_; }
        }

        public SortOrder CurrentOrder
        {
            get { return CurrentOrder_; }
            set { CurrentOrder_ = value; }
        }

        public int CurrentOrderColumn
        {
            get { return CurrentOrderColumn_; }
            set { CurrentOrderColumn_ = value; }
        }

        /// <summary>
        /// Returns a new list of converted entries in the same order; changes to it do not reach
        /// this instance.
        /// </summary>
        public List<UserSettingInPlugin.UserData> CopyUserDataListForPlugin()
        {
            List<UserSettingInPlugin.UserData> pUDList = null;

            pUDList = new List<UserSettingInPlugin.UserData>();

            for (int i = 0; i < UserDataList_.Count; i++)
            {
                UserData ud = UserDataList_[i];
                pUDList.Add(UserData.CopyForPlugin(ref ud));
            }

            return pUDList;
        }

        /// <summary>
        /// Linear scan returning the index of the first entry accepted by UserData.Contains, or -1
        /// if none; when entries duplicate each other, the later ones are never returned.
        /// </summary>
        public int IndexOfUserID(ref string userId, ref string commNum)
        {
            int count;
            int result = -1;

            for (count = 0; count < UserDataList_.Count; count++)
            {
                UserData ud = UserDataList_[count];
                if (UserData.Contains(ref ud, ref userId, ref commNum) == false)
                {
                    continue;
                }

                result = count;
                break;
            }

            return result;
        }

        /// <summary>
        /// Adds the caller's object itself, not a copy, with no duplicate check and no file write;
        /// WriteUserSettingFile must be called to persist it.
        /// </summary>
        public void AddUserSetting(ref UserData ud)
        {
            UserDataList_.Add(ud);
        }

        /// <summary>
        /// Builds a new entry stamped with NicoTime.ToUnixTime() and normalizes the community
        /// number before adding it.
        /// </summary>
        public void AddUserSetting(Color col, ref string userName, ref string userID, NicoScraper.CommunityType commType, ref string commNum)
        {
            UserData userData = null;
            userData = new UserData();

            userData.BGColor = col;
            userData.NickName = userName;
            userData.RegisterTime = NicoTime.ToUnixTime();
            userData.UserId = userID;

            // No community type or an empty commNum leaves CommunityNum empty, which makes
            // Contains match this id in every community.
            if (commType == NicoScraper.CommunityType.None || string.IsNullOrEmpty(commNum))
            {
                //何もしない
            }
            else
            {
                if (commNum.StartsWith("co") || commNum.StartsWith("ch"))
                {
                    userData.CommunityNum = commNum;
                }
                else
                {
                    int num;
                    // A bare number gets "co" or "ch" by type, but only when the user id is not
                    // numeric; e.g. Community with id "abc" and commNum "12345" stores "co12345",
                    // while id "678" with "12345" leaves CommunityNum empty. A non-numeric commNum
                    // without a prefix is not stored either.
                    if (commType == NicoScraper.CommunityType.Community && int.TryParse(userData.UserId, out num) == false && int.TryParse(commNum, out num))
                    {
                        userData.CommunityNum = "co" + commNum;
                    }
                    else if (commType == NicoScraper.CommunityType.Channel && int.TryParse(userData.UserId, out num) == false && int.TryParse(commNum, out num))
                    {
                        userData.CommunityNum = "ch" + commNum;
                    }
                }
            }

            AddUserSetting(ref userData);
        }

        /// <summary>
        /// 設定フォルダにユーザー設定を書く。色はARGBの整数、色なしは空
        /// </summary>
        public void WriteUserSettingFile()
        {
            // One UserData element per entry, in list order, with six attributes; XAttribute
            // rejects a null value, so every string field must be non-null here. Color.Red, for
            // instance, is written as "-65536", and IsReadOut as "true" or "false".
            XElement root = new XElement("UserSetting");
            foreach (UserData ud in UserDataList_)
                root.Add(new XElement("UserData", new XAttribute("UserId", ud.UserId), new XAttribute("NickName", ud.NickName),
                    new XAttribute("BGColor", ud.BGColor.IsEmpty ? string.Empty : ud.BGColor.ToArgb().ToString()),
                    new XAttribute("CommunityNum", ud.CommunityNum), new XAttribute("RegisterTime", ud.RegisterTime),
                    new XAttribute("IsReadOut", ud.IsReadOut)));
            // Creating a directory that already exists does nothing, so the first save also
            // creates the folder; Save replaces any existing file.
            Directory.CreateDirectory(AppSettingDir.SettingDirPath);
            new XDocument(root).Save(AppSettingDir.SettingDirPath + UserSettingFileName_);
        }

        /// <summary>
        /// 設定フォルダのユーザー設定を読む。ファイルが無ければ空
        /// </summary>
        public static UserSetting ReadUserSettingFile()
        {
            UserSetting us = new UserSetting();
            string path = AppSettingDir.SettingDirPath + us.UserSettingFileName;
            if (!File.Exists(path))
                return us;
            // Only UserData children of the root are read; a malformed file makes Load throw.
            foreach (XElement element in XDocument.Load(path).Root.Elements("UserData"))
            {
                UserData ud = new UserData();
                ud.UserId = (string)element.Attribute("UserId");
                ud.NickName = (string)element.Attribute("NickName");
                string color = (string)element.Attribute("BGColor");
                // A missing BGColor attribute casts to null, which is not string.Empty, so
                // int.Parse throws; the attribute must be present even when blank. A color read
                // back is an unnamed ARGB value, so Equals does not match it to a named color such
                // as Color.Red even though the channels are the same.
                ud.BGColor = color == string.Empty ? Color.Empty : Color.FromArgb(int.Parse(color));
                ud.CommunityNum = (string)element.Attribute("CommunityNum");
                ud.RegisterTime = (string)element.Attribute("RegisterTime");
                // The bool cast throws if IsReadOut is missing or is not a valid XML boolean.
                ud.IsReadOut = (bool)element.Attribute("IsReadOut");
                us.UserDataList.Add(ud);
            }
            return us;
        }

        /// <summary>
        /// Overwrites color, nickname and id at index, refreshes RegisterTime and keeps
        /// CommunityNum and IsReadOut, then saves the whole list at once; an index outside the list
        /// throws before anything is written.
        /// </summary>
        public void EditUserSetting(Color col, ref string userName, ref string userID, int index)
        {
            UserDataList[index].BGColor = col;
            UserDataList[index].NickName = userName;
            UserDataList[index].RegisterTime = NicoTime.ToUnixTime();
            UserDataList[index].UserId = userID;

            WriteUserSettingFile();
        }

        /// <summary>
        /// colorNum is an ARGB integer whose brightness the result should contrast with. The three
        /// generators are seeded from Environment.TickCount plus 0, 11 and 18, so calls within one
        /// tick value return the same color.
        /// </summary>
        public static Color GetRandomBackColor(int colorNum)
        {
            Random rndH, rndS, rndV;
            Color result;
            Color baseColor = Color.FromArgb(colorNum);
            float[] baseHSV = GetHSV(baseColor);
            int tickCount;
            float hue, saturation, value;
            hue = 0;
            saturation = 0;
            value = 0;

            tickCount = Environment.TickCount;

            // rndH gives a whole degree from 0 to 359 plus a fraction in [0, 1), so the hue lies
            // in [0, 360).
            rndH = new Random(tickCount);
            rndS = null;
            rndV = null;

            //H
            hue = (float)rndH.Next(0, 360) + (float)rndH.NextDouble();
            if (hue > 360)
            {
                hue -= 360;
            }

            //S
            rndS = new Random(tickCount + 11);
            saturation = (float)rndS.NextDouble();
            // Saturation drawn from [0, 1) is folded into [0.2, 0.8]: 0.1 becomes 0.3 and 0.9
            // becomes 0.7.
            if (saturation < (float)0.2)
            {
                saturation += (float)0.2;
            }
            else if (saturation > (float)0.8)
            {
                saturation -= (float)0.2;
            }

            //V
            rndV = new Random(tickCount + 18);
            value = (float)rndV.NextDouble();
            // Pushes value away from the base brightness: for a dark base (V below 0.5) a low draw
            // is raised, and one that would land in [0.5, 0.6) gains another 0.25; for a light
            // base (V above 0.5) a high draw is lowered, e.g. 0.9 becomes 0.4. A base with V
            // exactly 0.5 skips both branches.
            if (baseHSV[2] < 0.5 && value < 0.5)
            {
                value += (float)0.5;

                if (value < 0.6)
                {
                    value += (float)0.25;
                }
            }
            else if (baseHSV[2] > 0.5 && value > 0.5)
            {
                value -= (float)0.5;
            }

            // Final clamp: below 0.2 gains 0.2 and above 0.95 loses 0.05, so a light base ends
            // within [0.2, 0.5] and a dark base within [0.5, 0.95].
            if (value < (float)0.2)
            {
                value += (float)0.2;
            }
            else if (value > (float)0.95)
            {
                value -= (float)0.05;
            }

            result = HSVToColor(hue, saturation, value);

            return result;
        }

        /// <summary>
        /// Same hue and saturation steps as the overload above, with no base color, and value kept
        /// on the bright side.
        /// </summary>
        public static Color GetRandomBackColor()
        {
            Random rndH, rndS, rndV;
            Color result;
            int tickCount;
            float hue, saturation, value;
            hue = 0;
            saturation = 0;
            value = 0;

            tickCount = Environment.TickCount;

            rndH = new Random(tickCount);
            rndS = null;
            rndV = null;

            //H
            hue = (float)rndH.Next(0, 360) + (float)rndH.NextDouble();
            if (hue > 360)
            {
                hue -= 360;
            }

            //S
            rndS = new Random(tickCount + 11);
            saturation = (float)rndS.NextDouble();
            if (saturation < (float)0.2)
            {
                saturation += (float)0.2;
            }
            else if (saturation > (float)0.8)
            {
                saturation -= (float)0.2;
            }

            //V
            rndV = new Random(tickCount + 18);
            value = (float)rndV.NextDouble();
            // Value ends in [0.5, 1.0): a draw under 0.5 is raised by 0.5, and only a draw that
            // was not raised and is above 0.95 is trimmed, so 0.46 becomes 0.96 and stays there.
            if (value < 0.5)
            {
                value += (float)0.5;
            }
            else if (value > (float)0.95)
            {
                value -= (float)0.05;
            }

            result = HSVToColor(hue, saturation, value);

            return result;
        }

        /// <summary>
        /// Returns {hue in degrees, saturation 0..1, value 0..1}; e.g. RGB(255, 128, 0) gives hue
        /// about 30.1, saturation 1 and value 1.
        /// </summary>
        public static float[] GetHSV(Color col)
        {
            int max, min, dif;
            float[] result = null;
            result = new float[3];

            max = Math.Max(Math.Max(col.R, col.G), col.B);
            min = Math.Min(Math.Min(col.R, col.G), col.B);
            dif = max - min;

            float hue, saturation, value;
            hue = 0;
            saturation = 0;
            value = 0;

            if (dif != 0)
            {
                // The three checks are not exclusive; when two channels tie for the maximum, the
                // later check wins, e.g. R=G=255, B=0 takes the green formula and gives 60.
                if (max == col.R)
                {
                    // With red highest and blue above green the hue comes out negative, e.g.
                    // RGB(255, 0, 128) gives about -30.1, and it is not wrapped into 0..360.
                    hue = (float)(col.G - col.B) * 60 / dif;
                }

                if (max == col.G)
                {
                    hue = (float)(col.B - col.R) * 60 / dif + 120;
                }

                if (max == col.B)
                {
                    hue = (float)(col.R - col.G) * 60 / dif + 240;
                }
            }
            else
            {
                hue = 0;
            }

            // Black has max 0, so saturation is set to 0 rather than dividing by zero.
            if (max != 0)
            {
                saturation = (float)dif / max;
            }
            else
            {
                saturation = 0;
            }

            value = (float)max / (float)255;

            result[0] = hue;
            result[1] = saturation;
            result[2] = value;

            return result;
        }

        /// <summary>
        /// Produces an opaque Color; hue in [0, 360) with saturation and value in [0, 1] keep every
        /// channel within 0..255, and Color.FromArgb throws for a channel outside that range.
        /// </summary>
        public static Color HSVToColor(float hue, float saturation, float value)
        {
            int max, min;

            // max and min are the highest and lowest channel levels; e.g. value 0.5 and saturation
            // 0.4 give max 178 and min 76. The added 0.01 keeps float error from truncating a
            // level one step low.
            if (value <= 0.5)
            {
                max = (int)((value * (1 + saturation)) * 255 + 0.01);
                min = (int)((value * (1 - saturation)) * 255 + 0.01);
            }
            else
            {
                max = (int)((value * (1 - saturation) + saturation) * 255 + 0.01);
                min = (int)((value + (value - 1) * saturation) * 255 + 0.01);
            }

            int r, g, b;
            // Each 60-degree sector holds one channel at max and one at min and ramps the third
            // between them; hue 30 with the levels above gives RGB(178, 127, 76).
            if (hue < 60)
            {
                r = max;
                g = (int)(min + (hue * (max - min) / 60) + 0.01);
                b = min;
            }
            else if (hue < 120)
            {
                r = (int)(max - ((hue - 60) * (max - min) / 60) + 0.01);
                g = max;
                b = min;
            }
            else if (hue < 180)
            {
                r = min;
                g = max;
                b = (int)(min + ((hue - 120) * (max - min) / 60) + 0.01);
            }
            else if (hue < 240)
            {
                r = min;
                g = (int)(max - ((hue - 180) * (max - min) / 60) + 0.01);
                b = max;
            }
            else if (hue < 300)
            {
                r = (int)(min + ((hue - 240) * (max - min) / 60) + 0.01);
                g = min;
                b = max;
            }
            else
            {
                r = max;
                g = min;
                b = (int)(max - ((hue - 300) * (max - min) / 60) + 0.01);
            }

            Color resultColor = Color.FromArgb(r, g, b);

            return resultColor;
        }
    }
}
