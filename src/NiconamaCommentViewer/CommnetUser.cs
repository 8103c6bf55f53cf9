/*
 * Keeps one entry per distinct user ID seen in the comment stream. Each entry holds the user's
 * newest comment data and the display-list position of that user's oldest comment. UpdateUserList
 * finds the user by ID and either appends a new entry or refreshes the existing one.
 * UpdateIndexOfFirstComment shifts every stored position when the comment list grows, and Close
 * empties the list and releases its storage.
 */
using System;
using System.Collections.Generic;

using NicoLibrary.NicoLiveData;


namespace NiconamaCommentViewer
{
    //2010-07-11 追加項目
    /// <summary>
    /// コメントユーザがいるのかを管理するクラス
    /// </summary>
    public class CommnetUser
    {
        //コメントユーザーリスト
        private List<CommnetUserData> CommnetUserDataList_;

        public CommnetUser()
            : base()
        {
            CommnetUserDataList_ = new List<CommnetUserData>();
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        public void Close()
        {
            // Setting Capacity to 0 after Clear releases the backing array. Close also tolerates a
            // null list, which the other methods do not.
            if (CommnetUserDataList_ != null)
            {
                CommnetUserDataList_.Clear();
                CommnetUserDataList_.Capacity = 0;
            }
        }

        /// <summary>
        /// Linear search by exact, case-sensitive user ID; returns -1 when no entry matches. A null
        /// userId throws.
        /// </summary>
        public int IndexOfUserID(ref string userId)
        {
            int i;
            int targetIndex = -1;


            for (i = 0; i < CommnetUserDataList_.Count; i++)
            {
                //IDがあった場合
                if (userId.Equals(CommnetUserDataList_[i].CommentData.UserId))
                {
                    targetIndex = i;
                    break;
                }
            }
            return targetIndex;
        }

        /// <summary>
        /// Returns the user's entry index. A new user is appended, so its index equals the Count
        /// from before the Add.
        /// </summary>
        public int UpdateUserList(ref LiveCommentData CommentData, int commentIndex, int usIndex)
        {
            //該当するのが見つからなければ-1
            //すでに登録がある場合は、その登録番号を返す
            int targetIndex = IndexOfUserID(ref CommentData.UserId);





            if (targetIndex < 0)
            {
                //なかった場合

                targetIndex = CommnetUserDataList_.Count;

                CommnetUserDataList_.Add(new CommnetUserData(ref CommentData,commentIndex,usIndex));

            }
            else
            {
                // Dates are compared as parsed ints, and only a strictly newer date replaces
                // CommentData and IndexOfUS. For example, a stored "1000" and an incoming "1005"
                // give 5 > 0, so the entry updates. A non-numeric Date throws FormatException.
                if ((int.Parse(CommentData.Date) - int.Parse(CommnetUserDataList_[targetIndex].CommentData.Date)) > 0)
                {
                    //新しい日時だったら更新
                    CommnetUserDataList_[targetIndex].CommentData = CommentData;
                    
                    CommnetUserDataList_[targetIndex].IndexOfUS = usIndex;
                }
                // A smaller comment index counts as an older position. For example, a first index
                // of 7 and an incoming 3 set IndexOfOldFirstComment to 7 and IndexOfFirstComment
                // to 3.
                if (commentIndex < CommnetUserDataList_[targetIndex].IndexOfFirstComment)
                {
                    CommnetUserDataList_[targetIndex].IndexOfOldFirstComment = CommnetUserDataList_[targetIndex].IndexOfFirstComment;
                    CommnetUserDataList_[targetIndex].IndexOfFirstComment = commentIndex;
                }
            }
            return targetIndex;
        }

        /// <summary>
        /// インデックスをずらす(新コメントが来るとリストを下に伸ばすため）
        /// </summary>
        /// <param name="offset"></param>
        public void UpdateIndexOfFirstComment(int offset)
        {
            // Every entry's two positions move by the same offset. With offset 2, a first index of
            // 3 becomes 5, and -1 placeholders shift too.
            for (int i = 0; i < CommnetUserDataList_.Count; i++)
            {
                CommnetUserDataList_[i].IndexOfFirstComment += offset;
                CommnetUserDataList_[i].IndexOfOldFirstComment += offset;

            }
        }

        #region プロパティ
        public List<CommnetUserData> CommnetUserDataList
        {
            get { return CommnetUserDataList_; }
            // The setter replaces the whole list, and later lookups and updates work on the new
            // one.
            set { CommnetUserDataList_ = value; }
        }

        #endregion


        #region クラス
        //コメントユーザー情報
        public class CommnetUserData
        {
            //コメントデータ
            public LiveCommentData CommentData;

            //該当コメントのリストインデックス
            //該当IDの一番最初のコメントすなわち一番古いコメントのインデックス
            public int IndexOfFirstComment;
            //2つ前のコメントのインデックス
            public int IndexOfOldFirstComment;

            //対応するAddSatatsのListのインデックス
            public int IndexOfUS;

            #region コンストラクタ

            public CommnetUserData(ref LiveCommentData commentData,int commentIndex, int usIndex)
                : base()
            {
                // A new entry starts with its first and old-first positions equal to the comment's
                // index.
                CommentData = commentData;
                IndexOfFirstComment = commentIndex;
                IndexOfOldFirstComment = commentIndex;
                IndexOfUS = usIndex;
                
            }

            public CommnetUserData()
                :base()
            {
                // The value -1 marks all three positions as unset.
                CommentData = new LiveCommentData();
                IndexOfFirstComment = -1;
                IndexOfOldFirstComment = -1;
                IndexOfUS = -1;
                
            }
            #endregion
        }
        #endregion
    }



}
