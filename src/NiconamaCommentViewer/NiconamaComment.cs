/*
 * Finds a comment's position in LiveCommentDataList by its number, scanning backward from a start
 * index and returning the nearest match, or -1.
 */
using System;

using NicoLibrary.NicoLiveComment;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// 帰ってきたニコ生コメントを処理するクラスです。
    /// </summary>
    public partial class NiconamaComment : NicoLibrary.NicoLiveComment.NicoLiveComment, IDisposable
    {
        /// <summary>
        /// The list must be non-empty and idx below its Count; a negative idx skips the scan.
        /// </summary>
        public int GetCommentIndexByNumber(int num,int idx)
        {
            int result = -1;
            // If the newest comment's No has at most three characters, No must equal num exactly;
            // otherwise any No ending in num's digits matches, so num 12 matches "3412".
            if (LiveCommentDataList[LiveCommentDataList.Count - 1].No.Length <= 3)
            {
                for (int i = idx; i >= 0; i--)
                {
                    // Entries with a null or empty No are skipped.
                    if (string.IsNullOrEmpty(LiveCommentDataList[i].No) == true)
                    {
                        continue;
                    }
                    if (LiveCommentDataList[i].No.Equals(num.ToString()) == true)
                    {
                        result = i;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                for (int i = idx; i >= 0; i--)
                {
                    if (string.IsNullOrEmpty(LiveCommentDataList[i].No) == true)
                    {
                        continue;
                    }
                    if (LiveCommentDataList[i].No.EndsWith(num.ToString()) == true)
                    {
                        result = i;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            // Stays -1 when nothing from idx down to 0 matched.
            return result;
        }
    }
}
