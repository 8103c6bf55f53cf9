/*
 * Keeps a list of NG entries, each with a type, source text, registration time and regex flag, and
 * persists it as XML in the settings folder. The community constructor names the file after the
 * community number and marks the list auto-delete. The parameterless constructor uses a common
 * list that is never auto-deleted. Both of these read the file immediately. The word and user
 * counts are built up only while reading, and Close writes the list back only when asked to save.
 * An empty auto-delete list deletes its file instead of writing one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

using NicoLibrary;
using NicoLibrary.NicoLiveAPI;


namespace NiconamaCommentViewer
{
    //2010-08-19 NG_Listより移動・更名・dllのライブラリを置き去りに
    /// <summary>
    /// ローカルNGのリストが格納されたクラスです。
    /// </summary>
    public partial class ConfigureOriginalNGWord
    {
        /// <summary>
        /// When set through InitObj this name includes the .xml extension; the three-argument
        /// constructor stores its fileName as given.
        /// </summary>
        private string NGListFileName_;
        private List<NGClient> NGClientList_;
        //Original NG Wordのみに統合のためにNGQualityNG，NGOtherNGを統合
        private int NGWordNum_;
        private int NGUserNum_;

        //影武者NGを使ってます
        public ConfigureOriginalNGWord(string fileName, int wordNum, int userNum)
            :base()
        {
            // This constructor reads no file and leaves IsAutoDelete_ false, so a later saving
            // Close always writes the file.
            NGListFileName_ = fileName;
            NGClientList_ = new List<NGClient>();
            NGWordNum_ = wordNum;
            NGUserNum_ = userNum;
        }

        /// <summary>
        /// コミュニティNG用のコンストラクタ
        /// </summary>
        public ConfigureOriginalNGWord(ref string communityNum)
            :base()
        {
            // For example, the community number "co123" gives the file CommunityNGList_co123.xml.
            InitObj("CommunityNGList_" + communityNum,true);
        }
        /// <summary>
        /// 共通NG用のコンストラクタ
        /// </summary>
        public ConfigureOriginalNGWord()
            :base()
        {
            InitObj("CommonNGList",false);
        }
        
        private void InitObj(string fileName, bool isAutoDelete)
        {
            NGListFileName_ = fileName + ".xml";
            NGClientList_ = new List<NGClient> ();
            // ReadFile must run after NGClientList_ exists, because it adds the loaded entries to
            // that list.
            ReadFile(isAutoDelete);
        }

        /// <summary>
        /// プラグイン呼び出し用のデータクラスのインスタンスを作る
        /// </summary>
        /// <returns>プラグインのデータクラスのインスタンス</returns>
        public List <Plugin.ConfigureOriginalNGWordInPlugin.NGClient > CopyNGClientListForPlugin()
        {
            // Each entry is copied field by field into the plugin's type, so a plugin's edits do
            // not reach this list's entries.
            List<Plugin.ConfigureOriginalNGWordInPlugin.NGClient > CopyNGClientList = new List<Plugin.ConfigureOriginalNGWordInPlugin.NGClient>();
            for (int i = 0; i < NGClientList_.Count; i++)
            {
                ConfigureOriginalNGWord.NGClient buff = NGClientList_[i];
                CopyNGClientList.Add( ConfigureOriginalNGWord.NGClient.CopyForPlugin (ref buff));
            }
            return CopyNGClientList;
        }

        #region publicメソッド
        /// <summary>
        /// Passes isWrite as true, so isSave alone decides whether the file is written.
        /// </summary>
        public void Close(bool isSave)
        {
            //dllのライブラリを置き去りに2010-8-19
            Close(isSave, true);
        }
        public void Close()
        {
            // Never writes the file.
            Close(false);
        }

        public void Copy(ConfigureOriginalNGWord source)
        {
            // The source's counts replace this object's counts. Its entries are appended as the
            // same objects, and existing entries and duplicates are kept.
            NGWordNum_ = source.NGWordNum;
            NGUserNum_ = source.NGUserNum;
            for (int i = 0; i < source.NGClientList.Count; i++)
            {
                NGClientList_.Add(source.NGClientList[i]);
            }
        }

        public bool AddNGClient(ref string source, NGType theType, bool isRegex)
        {
            // An entry is a duplicate only when IsRegex, Type and the exact Source all match; in
            // that case nothing is added and the method returns false. A regex "abc" and a plain
            // "abc" of the same type can therefore coexist.
            for (int i = 0; i < NGClientList_.Count; i++)
            {
                if (isRegex == NGClientList_[i].IsRegex)
                {
                    if (theType == NGClientList_[i].Type)
                    {
                        if (source.Equals(NGClientList_[i].Source))
                        {
                            return false;
                        }
                    }
                }

            }
            //なかったら登録

            ConfigureOriginalNGWord.NGClient NGClientBuff = null;
            NGClientBuff = new ConfigureOriginalNGWord.NGClient();
            NGClientBuff.Source = source;
            NGClientBuff.Type = theType;
            // The registration time comes from NicoTime.ToUnixTime and is saved as an attribute
            // alongside the other fields.
            NGClientBuff.RegisterTime = NicoTime.ToUnixTime();
            NGClientBuff.IsRegex = isRegex;
            NGClientList_.Add(NGClientBuff);
            return true;
        }

        public bool AddNGClient(ref string source, NGType theType)
        {
            //本格的なオーバーライドをサポートしないのでこうやってごまかしてみる
            //isRegexの値は変えなくていいらしい

            return AddNGClient(ref source,theType, false);
        }

        /// <summary>
        /// 指定したNG要素のisRegexを変更する
        /// </summary>
        /// <param name="source"></param>
        /// <param name="isRegex"></param>
        /// <returns></returns>
        public bool EditNGClient(ref string source ,bool isRegex)
        {
            // Matches on Source only, whatever the Type is, and changes IsRegex on the first
            // match.
            for (int i = 0; i < NGClientList_.Count; i++)
            {
                    if (source.Equals(NGClientList_[i].Source))
                    {
                        NGClientList_[i].IsRegex = isRegex;

                        return true;
                        
                    }
                

            }//ここまで
            //なかった場合
            return false;
        }

        /// <summary>
        /// 指定したNG要素 NGClientListのインデックスを無視
        /// </summary>
        /// <param name="source"></param>
        /// <param name="theType"></param>
        public void DeleteNGClient(ref string source, NGType theType)
        {
            // Removes only the first entry that matches both Type and Source, and ignores IsRegex;
            // breaking right after RemoveAt keeps the loop from stepping over shifted items. When
            // nothing matches, nothing happens.
            for (int i = 0; i < NGClientList_.Count; i++)
            {
                if (theType == NGClientList_[i].Type)
                {
                    if (source.Equals(NGClientList_[i].Source))
                    {
                        NGClientList_.RemoveAt(i);
                        break;
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// 設定フォルダのNGリストを読む。ファイルが無ければ空のまま
        /// </summary>
        private void ReadFile(bool isAutoDelete)
        {
            // The flag is stored before the existence check, so a missing file still sets the
            // auto-delete behaviour.
            IsAutoDelete_ = isAutoDelete;
            string path = AppSettingDir.SettingDirPath + NGListFileName_;
            if (!File.Exists(path))
                return;
            // The Type text must parse to an NGType name, or Enum.Parse throws. A missing IsRegex
            // attribute makes the bool cast throw.
            foreach (XElement element in XDocument.Load(path).Root.Elements("NGClient"))
            {
                NGClient client = new NGClient();
                client.Type = (NGType)Enum.Parse(typeof(NGType), (string)element.Attribute("Type"));
                client.Source = (string)element.Attribute("Source");
                client.RegisterTime = (string)element.Attribute("RegisterTime");
                client.IsRegex = (bool)element.Attribute("IsRegex");
                NGClientList_.Add(client);
                // User entries add to the user count, and every other type adds to the word count.
                if (client.Type == NGType.User)
                    NGUserNum_++;
                else
                    NGWordNum_++;
            }
        }

        /// <summary>
        /// isSave と isWrite がともに true の時だけファイルに書く。自動削除のリストは空ならファイルを消す
        /// </summary>
        public void Close(bool isSave, bool isWrite)
        {
            if (!isSave || !isWrite)
                return;
            string path = AppSettingDir.SettingDirPath + NGListFileName_;
            // File.Delete does not throw when the file is already absent, so an empty community
            // list never leaves a file behind.
            if (IsAutoDelete_ && NGClientList_.Count == 0)
            {
                File.Delete(path);
                return;
            }
            // Writes one NGClient element per entry, in the attribute layout that ReadFile
            // expects.
            XElement root = new XElement("NGList");
            foreach (NGClient client in NGClientList_)
                root.Add(new XElement("NGClient", new XAttribute("Type", client.Type), new XAttribute("Source", client.Source),
                    new XAttribute("RegisterTime", client.RegisterTime), new XAttribute("IsRegex", client.IsRegex)));
            // Creates the settings folder first, so the save also works when the folder does not
            // exist yet.
            Directory.CreateDirectory(AppSettingDir.SettingDirPath);
            new XDocument(root).Save(path);
        }

        /// <summary>
        /// Set only by ReadFile, and read by the saving Close.
        /// </summary>
        private bool IsAutoDelete_;

        #region publicプロパティ

        public string NGListFileName
        {
            get
            {
                return NGListFileName_;
            }
        }

        /// <summary>
        /// NGコメント格納リスト
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public List<NGClient> NGClientList
        {
            get
            {
                return NGClientList_;
            }
        }

        /// <summary>
        /// NGワードの数
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int NGWordNum
        {
            get
            {
                return NGWordNum_;
            }
        }

        /// <summary>
        /// NGユーザーの数
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int NGUserNum
        {
            get
            {
                return NGUserNum_;
            }
        }
        #endregion

        #region サブクラス
        public class NGClient
        {
            public NGType Type;
            public string  Source;
            public string  RegisterTime;
            public bool IsRegex;

            /// <summary>
            /// New entries start with type None, empty strings and no regex.
            /// </summary>
            public NGClient()
            {
                Type = NGType.None;
                Source = string.Empty;
                RegisterTime = string.Empty;
                IsRegex = false;
            }

            public static Plugin.ConfigureOriginalNGWordInPlugin.NGClient CopyForPlugin(ref ConfigureOriginalNGWord.NGClient source)
            {
                Plugin.ConfigureOriginalNGWordInPlugin.NGClient Dest = null;
                Dest = new Plugin.ConfigureOriginalNGWordInPlugin.NGClient();
                Dest.Type = source.Type;
                Dest.Source = source.Source;
                Dest.RegisterTime = source.RegisterTime;
                Dest.IsRegex = source.IsRegex;
                return Dest;
            }


        }
        #endregion

    }

}
