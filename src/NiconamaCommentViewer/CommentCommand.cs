/*
 * Holds fixed lookup tables for building comments: combo box label lists grouped under General,
 * Premium, Presscast and Broadcaster, and parallel arrays of command tokens and colors read with
 * the same index. The location, size, color, sound and option label lists line up entry by entry
 * with Location, Size, Color and ColorObj, Sound and Option. The shorter lists are prefixes of the
 * longer ones, so an index chosen from any of them picks the matching token. The Presscast color
 * list lines up with BSPColor and BSPBackColor instead.
 */
using System.Drawing;

namespace NiconamaCommentViewer
{
    public static class CommentCommand
    {
        // General

        public static readonly string[] ComboBox_SendCommentLocation_General =
        {
            "通常"
        };

        /// <summary>
        /// Two entries, a prefix of the premium size list, so indices 0 and 1 map to the first two
        /// Size tokens, the second being "small".
        /// </summary>
        public static readonly string[] ComboBox_SendCommentSize_General =
        {
            "普通",
            "小"
        };

        /// <summary>
        /// Nine entries, covering the first nine Color tokens and ColorObj values, up to "purple"
        /// with MediumOrchid at index 8.
        /// </summary>
        public static readonly string[] ComboBox_SendCommentColor_General =
        {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        };

        // Premium

        public static readonly string[] ComboBox_SendCommentLocation_Premium =
        {
            "通常",
            "上",
            "下"
        };

        /// <summary>
        /// Index 2 maps to the "big" Size token.
        /// </summary>
        public static readonly string[] ComboBox_SendCommentSize_Premium =
        {
            "普通",
            "小",
            "大"
        };

        /// <summary>
        /// Seventeen entries, one for every Color token and ColorObj value.
        /// </summary>
        public static readonly string[] ComboBox_SendCommentColor_Premium =
        {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        };

        // Presscast
        public static readonly string[] ComboBox_SendCommentColor_Presscast =
        {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        };

        // Broadcaster
        public static readonly string[] ComboBox_SendCommentLocation_Broadcaster =
        {
            "通常",
            "上",
            "下",
            "左上",
            "左",
            "左下",
            "右上",
            "右",
            "右下"
        };

        /// <summary>
        /// Index 1 maps to "se1" and index 2 to "se2" in Sound.
        /// </summary>
        public static readonly string[] ComboBox_SendCommentSound_Broadcaster =
        {
            "効果音なし",
            "効果音(ホニョッ）",
            "効果音（ピーン）"
        };

        /// <summary>
        /// Thirty-one entries matching Option one for one; for example, index 7 maps to "/cls" and
        /// index 17 to the "/vote start" command.
        /// </summary>
        public static readonly string[] ComboBox_SendCommentOption_Broadcaster =
        {
            "―――――――――",
            "コメントを画面上部のみに表示",
            "コメントを画面下部のみに表示",
            "コメントを画面上下に表示",
            "コメントを映像の後ろに表示",
            "コメントの表示を通常モードに戻す",
            "運営コメントを一定期間表示させておく",
            "表示されている運営コメントを消去",
            "ニコニコ動画･ニコニコチャンネル等の動画を流す",
            "動画からカメラ映像に戻る",
            "動画を音のみにする",
            "サブ画面で動画を流す",
            "サブ画面を音のみにする",
            "サブ画面とメイン画面の表示を逆にする",
            "サブ画面とメイン画面の表示を逆にしてメイン画面で新たな動画開始",
            "サブ画面とメイン画面の表示を逆にしてメイン画面で新たな動画を開始し音のみを流す",
            "サブ画面の動画を消す",
            "2～4択のアンケートを出題",
            "集計結果を表示",
            "アンケートの終了",
            "ニコニコ実況にある公式チャンネルを全て表示",
            "ニコニコ実況にあるNHK総合チャンネルを表示",
            "ニコニコ実況にあるNHK教育チャンネルを表示",
            "ニコニコ実況にある日テレチャンネルを表示",
            "ニコニコ実況にあるテレビ朝日チャンネルを表示",
            "ニコニコ実況にあるTBSチャンネルを表示",
            "ニコニコ実況にあるテレビ東京チャンネルを表示",
            "ニコニコ実況にあるフジテレビチャンネルを表示",
            "ニコニコ実況にあるTOKYO MXチャンネルを表示",
            "ニコニコ実況にある指定したユーザーチャンネルを表示",
            "ニコニコ実況の表示をやめる"
        };

        /// <summary>
        /// Inside this class the simple name Color in an expression binds to the string-array field
        /// Color, so these initializers spell out System.Drawing.Color; in the type position
        /// Color[] still names the drawing type. Each color sits at the same index as its token in
        /// Color, e.g. index 5 is Lime with "green".
        /// </summary>
        public static readonly Color[] ColorObj =
        {
            System.Drawing.Color.White,
            System.Drawing.Color.Red,
            System.Drawing.Color.Pink,
            System.Drawing.Color.Orange,
            System.Drawing.Color.Yellow,
            System.Drawing.Color.Lime,
            System.Drawing.Color.Cyan,
            System.Drawing.Color.Blue,
            System.Drawing.Color.MediumOrchid,
            System.Drawing.Color.Gainsboro,
            System.Drawing.Color.Firebrick,
            System.Drawing.Color.Tomato,
            System.Drawing.Color.Olive,
            System.Drawing.Color.MediumSeaGreen,
            System.Drawing.Color.Aqua,
            System.Drawing.Color.Indigo,
            System.Drawing.Color.Black
        };

        /// <summary>
        /// Location tokens by label index; for example, Broadcaster location label index 3 gives
        /// "hidari ue" and index 8 gives "migi shita".
        /// </summary>
        public static readonly string[] Location =
        {
            "",
            "ue",
            "shita",
            "hidari ue",
            "hidari",
            "hidari shita",
            "migi ue",
            "migi",
            "migi shita"
        };

        /// <summary>
        /// Size tokens in the order of the premium size labels.
        /// </summary>
        public static readonly string[] Size =
        {
            "",
            "small",
            "big"
        };

        /// <summary>
        /// Color tokens aligned with ColorObj; for example, index 9 pairs "white2" with Gainsboro
        /// and index 16 pairs "black" with Black.
        /// </summary>
        public static readonly string[] Color =
        {
            "",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "white2",
            "red2",
            "orange2",
            "yellow2",
            "green2",
            "blue2",
            "purple2",
            "black"
        };

        /// <summary>
        /// Sound tokens in the order of the Broadcaster sound labels.
        /// </summary>
        public static readonly string[] Sound =
        {
            "",
            "se1",
            "se2"
        };

        /// <summary>
        /// Command strings in the order of the Broadcaster option labels; entries 20 to 29 all
        /// start with "/call jk".
        /// </summary>
        public static readonly string[] Option =
        {
            "",
            "/commentmode ue",
            "/commentmode shita",
            "/commentmode jouge",
            "/commentmode background",
            "/commentmode normal",
            "/perm ***",
            "/cls",
            "/play ***",
            "/play",
            "/playsound ***",
            "/play *** sub",
            "/soundonly on sub",
            "/swap",
            "/swapandplay ***",
            "/swapandplaysound ***",
            "/stop sub",
            "/vote start *** *** *** *** ***",
            "/vote showresult",
            "/vote stop",
            "/call jk",
            "/call jk1",
            "/call jk2",
            "/call jk4",
            "/call jk5",
            "/call jk6",
            "/call jk7",
            "/call jk8",
            "/call jk9",
            "/call jk***",
            "/free"
        };

        /// <summary>
        /// Ten color names aligned with BSPBackColor and with the ten Presscast color labels; here
        /// index 0 is the name "white".
        /// </summary>
        public static readonly string[] BSPColor =
        {
            "white",
            "red",
            "pink",
            "orange",
            "yellow",
            "green",
            "cyan",
            "blue",
            "purple",
            "niconicowhite"
        };

        /// <summary>
        /// Background for the BSPColor entry at the same index; the last one is the opaque gray
        /// RGB(238, 238, 238).
        /// </summary>
        public static readonly Color[] BSPBackColor =
        {
            System.Drawing.Color.WhiteSmoke,
            System.Drawing.Color.MistyRose,
            System.Drawing.Color.LavenderBlush,
            System.Drawing.Color.PapayaWhip,
            System.Drawing.Color.LightYellow,
            System.Drawing.Color.Honeydew,
            System.Drawing.Color.Azure,
            System.Drawing.Color.AliceBlue,
            System.Drawing.Color.Lavender,
            System.Drawing.Color.FromArgb(238, 238, 238)
        };
    }
}
