/*
 * Holds one list of text substitution rules and persists it as XML in the settings folder. Each
 * rule has an old string, a new string, a regex flag and an enabled flag. The mode passed at
 * construction fixes which of two file names the list uses. ReadFile builds a fresh instance for a
 * mode and fills it from that file, WriteFile saves the current list back, and the copy
 * constructor makes an independent duplicate of the entries. A nested comparer sorts entries by
 * ListView column. The CurrentOrder and CurrentOrderColumn properties hold the editing screen's
 * sort state, which starts as None and -1 and is never saved.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using NicoLibrary;
using NicoLibrary.NicoLiveAPI;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// 置換コメントの管理を行うためのクラス
    /// </summary>
    public class CommentSubstitution
    {
        /// <summary>
        /// 置換リストのファイル名・拡張子まで
        /// </summary>
        private string SubstitutionListFileName_;

        /// <summary>
        /// 置換リストの種類
        /// </summary>
        private SubstitutionMode SubstMode_;

        /// <summary>
        /// 置換リスト
        /// </summary>
        private List<SubstitutionClient> SubstitutionClientList_;

        /// <summary>
        /// Selects the file name in both constructors: DisplaySubstitution maps to
        /// SubstList_Display.xml, and any other value maps to SubstList_Writing.xml.
        /// </summary>
        public enum SubstitutionMode
        {
            /// <summary>
            /// 表示用置換リスト
            /// </summary>
            DisplaySubstitution = 0,
            /// <summary>
            /// 投稿用置換リスト
            /// </summary>
            WritingSubstitution = 1
        }

        /// <summary>
        /// 置換リストの中身の構成
        /// </summary>
        public class SubstitutionClient
        {
            /// <summary>
            /// 変更前の文字列
            /// </summary>
            public string OldValue;
            /// <summary>
            /// 変更後の文字列
            /// </summary>
            public string NewValue;
            /// <summary>
            /// 置換方法
            /// </summary>
            public bool IsRegex;
            /// <summary>
            /// 置換するかどうか
            /// </summary>
            public bool Status;

            /// <summary>
            /// Copies all four fields, so later edits to either entry's fields do not affect the
            /// other.
            /// </summary>
            public SubstitutionClient(SubstitutionClient substitutionClientBuff)
            {
                this.OldValue = substitutionClientBuff.OldValue;
                this.NewValue = substitutionClientBuff.NewValue;
                this.IsRegex = substitutionClientBuff.IsRegex;
                this.Status = substitutionClientBuff.Status;
            }

            /// <summary>
            /// A new rule starts with empty strings, is not a regex, and is enabled (Status true).
            /// </summary>
            public SubstitutionClient()
            {
                this.OldValue = string.Empty;
                this.NewValue = string.Empty;
                this.IsRegex = false;
                this.Status = true;
            }
        }

        /// <summary>
        /// 置換コメント編集画面のLIstViewのカラム用
        /// 比較とかをする
        /// </summary>
        public class CommentSubstitution_StringComparer : System.Collections.IComparer, System.Collections.Generic.IComparer<CommentSubstitution.SubstitutionClient>
        {
            /// <summary>
            /// This is -1 for Descending and 1 for Ascending or None, and it is multiplied into
            /// every result to flip the direction.
            /// </summary>
            private int sortOrder;
            /// <summary>
            /// This is the ListView column index; only 0 and 2 produce an ordering, and every other
            /// column compares as equal.
            /// </summary>
            private int sortTarget;

            public CommentSubstitution_StringComparer(System.Windows.Forms.SortOrder order, int target)
            {
                this.sortOrder = (order == System.Windows.Forms.SortOrder.Descending) ? -1 : 1;
                this.sortTarget = target;
            }

            /// <summary>
            /// Cast元の変数を比較します
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            /// <remarks></remarks>
            public virtual int Compare(object x, object y)
            {
                // Two nulls compare equal. A single null sorts first when ascending and last when
                // descending.
                if (x == null && y == null)
                {
                    return sortOrder * 0;
                }
                if (x == null)
                {
                    return sortOrder * -1;
                }
                if (y == null)
                {
                    return sortOrder;
                }
                // The exact type is checked, so even a subclass of SubstitutionClient throws
                // ArgumentException here.
                if (x.GetType() != typeof(SubstitutionClient) || y.GetType() != typeof(SubstitutionClient))
                {
                    throw new System.ArgumentException();

                }
                return Compare((SubstitutionClient)x, (SubstitutionClient)y);


            }

            public virtual int Compare(CommentSubstitution.SubstitutionClient x, CommentSubstitution.SubstitutionClient y)
            {
                if (x == null && y == null)
                {
                    return sortOrder * 0;
                }
                if (x == null)
                {
                    return sortOrder * -1;
                }
                if (y == null)
                {
                    return sortOrder;
                }

                // Column 0 orders by OldValue and breaks ties by NewValue. For example, ascending
                // ("abc","x") against ("abd","a") is decided by "abc" < "abd", giving a negative
                // result. A null OldValue on x throws.
                if (sortTarget == 0)
                {
                    int result = x.OldValue.CompareTo(y.OldValue);
                    if (result == 0)
                        return x.NewValue.CompareTo(y.NewValue) * sortOrder;
                    else
                        return result * sortOrder;
                }
                else if (sortTarget == 2)
                {
                    // Column 2 is the mirror case: it orders by NewValue first and falls back to
                    // OldValue on a tie.
                    int result = x.NewValue.CompareTo(y.NewValue);
                    if (result == 0)
                        return x.OldValue.CompareTo(y.OldValue) * sortOrder;
                    else
                        return result * sortOrder;
                }
                return sortOrder * 0;
            }
        }
        #region コンストラクタ
        /// <summary>
        /// xmlから読みだしたものをぶちこんでいくやつ（Versionを引き継ぐため）
        /// </summary>
        /// <param name="commentSubstitutionBuff"></param>
        public CommentSubstitution(ref CommentSubstitution commentSubstitutionBuff)
        {

            // The mode comes from the source and the file name is derived from it again, but the
            // sort state is reset rather than copied.
            this.SubstMode_ = commentSubstitutionBuff.SubstMode;
            if (this.SubstMode_ == SubstitutionMode.DisplaySubstitution)
            {
                this.SubstitutionListFileName_ = "SubstList_Display.xml";
            }
            else
            {
                this.SubstitutionListFileName_ = "SubstList_Writing.xml";
            }
            this.SubstitutionClientList_ = new List<SubstitutionClient>();
            // Each rule is duplicated through the copy constructor, so the two lists share no
            // SubstitutionClient objects.
            for (int i = 0; i < commentSubstitutionBuff.SubstitutionClientList.Count; i++)
            {
                this.SubstitutionClientList_.Add(new SubstitutionClient(commentSubstitutionBuff.SubstitutionClientList[i]));
            }
            // None together with column -1 means that no column is currently sorted.
            this.CurrentOrder_ = System.Windows.Forms.SortOrder.None;
            this.CurrentOrderColumn_ = -1;
        }

        /// <summary>
        /// 新規作成（Versionを引き継がない）
        /// </summary>
        /// <param name="mode">置換リストのタイプ</param>
        public CommentSubstitution(SubstitutionMode mode)
        {
            this.SubstMode_ = mode;
            if (mode == SubstitutionMode.DisplaySubstitution)
            {
                this.SubstitutionListFileName_ = "SubstList_Display.xml";
            }
            else
            {
                this.SubstitutionListFileName_ = "SubstList_Writing.xml";
            }
            this.SubstitutionClientList_ = new List<SubstitutionClient>();
            this.CurrentOrder_ = System.Windows.Forms.SortOrder.None;
            this.CurrentOrderColumn_ = -1;
        }
        #endregion
        #region ファイル
        /// <summary>
        /// 設定フォルダに置換リストを書く
        /// </summary>
        public void WriteFile()
        {
            XElement root = new XElement("SubstitutionList");
            // Each rule becomes a SubstitutionClient element with four attributes, in the same
            // layout that ReadFile parses; the bools are written as true/false text.
            foreach (SubstitutionClient sc in SubstitutionClientList_)
                root.Add(new XElement("SubstitutionClient", new XAttribute("OldValue", sc.OldValue), new XAttribute("NewValue", sc.NewValue),
                    new XAttribute("IsRegex", sc.IsRegex), new XAttribute("Status", sc.Status)));
            // Creating the settings folder first lets the save succeed on a first run. The path is
            // built by plain concatenation, so SettingDirPath must end with a separator.
            Directory.CreateDirectory(AppSettingDir.SettingDirPath);
            new XDocument(root).Save(AppSettingDir.SettingDirPath + SubstitutionListFileName_);
        }

        /// <summary>
        /// 設定フォルダの置換リストを読む。ファイルが無ければ空
        /// </summary>
        public static CommentSubstitution ReadFile(SubstitutionMode mode)
        {
            // The file name is taken from the new instance, so the mode alone decides which file
            // is read.
            CommentSubstitution cs = new CommentSubstitution(mode);
            string path = AppSettingDir.SettingDirPath + cs.SubstitutionListFileName;
            // A missing file is not an error; the caller gets an empty list for that mode.
            if (!File.Exists(path))
                return cs;
            // Only SubstitutionClient children of the root are read. A missing IsRegex or Status
            // attribute makes the bool cast throw, while a missing OldValue or NewValue leaves the
            // field null.
            foreach (XElement element in XDocument.Load(path).Root.Elements("SubstitutionClient"))
            {
                SubstitutionClient sc = new SubstitutionClient();
                sc.OldValue = (string)element.Attribute("OldValue");
                sc.NewValue = (string)element.Attribute("NewValue");
                sc.IsRegex = (bool)element.Attribute("IsRegex");
                sc.Status = (bool)element.Attribute("Status");
                cs.SubstitutionClientList.Add(sc);
            }
            return cs;
        }
        #endregion

        #region publicプロパティ

        public string SubstitutionListFileName
        {
            get
            {
                return SubstitutionListFileName_;
            }
        }

        public SubstitutionMode SubstMode
        {
            get
            {
                return SubstMode_;
            }
        }

        /// <summary>
        /// Returns the live list, so callers edit the rules in place, and WriteFile saves whatever
        /// the list holds at that moment.
        /// </summary>
        public List<SubstitutionClient> SubstitutionClientList
        {
            get
            {
                return SubstitutionClientList_;
            }
        }


        private System.Windows.Forms.SortOrder CurrentOrder_;
        private int CurrentOrderColumn_;


        /// <summary>
        /// 置換コメント編集画面で今現在の並び替えの順番
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public System.Windows.Forms.SortOrder CurrentOrder
        {
            get
            {
                return CurrentOrder_;
            }
            set
            {
                CurrentOrder_ = value;
            }
        }

        public int CurrentOrderColumn
        {
            get
            {
                return CurrentOrderColumn_;

            }
            set
            {
                CurrentOrderColumn_ = value;
            }
        }
        #endregion
    }
}
