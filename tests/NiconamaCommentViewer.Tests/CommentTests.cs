/*
 * Checks two lookups on a NiconamaComment that never connects: the active viewer count, fed
 * through CommnetUseres.UpdateUserList with each comment's list index, and GetCommentIndexByNumber
 * over a hand-built comment list.
 */
using System.Collections.Generic;
using System.Net;
using NicoLibrary;
using NicoLibrary.NicoLiveData;
using NiconamaCommentViewer;
using Xunit;

namespace NiconamaCommentViewer.Tests
{
    public class CommentTests
    {
        /// <summary>
        /// Date is Unix seconds written as a string, and the text is c followed by the number, so
        /// no two comments share a text.
        /// </summary>
        private static LiveCommentData Comment(string no, string user, long date, int premium)
        {
            LiveCommentData data = new LiveCommentData();
            data.No = no;
            data.UserId = user;
            data.Date = date.ToString();
            data.Premium = premium;
            data.Comment = "c" + no;
            return data;
        }

        [Fact]
        public void ActiveCountCountsRecentViewersOnce()
        {
            CookieContainer cc = new CookieContainer();
            NiconamaComment nc = new NiconamaComment(ref cc, "lv1", false);
            long now = long.Parse(NicoTime.ToUnixTime());
            // Five comments from four users: 1001 twice (30 and 20 seconds ago), 1002 an hour ago,
            // 600 with premium 3 ten seconds ago and 1003 with premium 1 five seconds ago;
            // GetActiveCount(10) over them is expected to give 2.
            List<LiveCommentData> list = new List<LiveCommentData>
            {
                Comment("1", "1001", now - 30, 0),
                Comment("2", "1001", now - 20, 0),
                Comment("3", "1002", now - 3600, 0),
                Comment("4", "600", now - 10, 3),
                Comment("5", "1003", now - 5, 1),
            };
            for (int i = 0; i < list.Count; i++)
            {
                LiveCommentData data = list[i];
                nc.CommnetUseres.UpdateUserList(ref data, i, -1);
            }
            Assert.Equal(2, nc.GetActiveCount(10));
        }

        [Fact]
        public void CommentIndexByNumber()
        {
            CookieContainer cc = new CookieContainer();
            NiconamaComment nc = new NiconamaComment(ref cc, "lv1", false);
            for (int i = 1; i <= 5; i++)
                nc.LiveCommentDataList.Add(Comment(i.ToString(), "1001", 0, 0));
            // With numbers 1 to 5 at indices 0 to 4, number 3 is at index 2 with or without the
            // second argument, while 5 with a second argument of 3 gives -1.
            Assert.Equal(2, nc.GetCommentIndexByNumber(3));
            Assert.Equal(2, nc.GetCommentIndexByNumber(3, 4));
            Assert.Equal(-1, nc.GetCommentIndexByNumber(5, 3));

            nc.LiveCommentDataList.Clear();
            // 34 matches the last digits of 1234, which sits at index 3 among 1231 to 1235.
            for (int i = 1231; i <= 1235; i++)
                nc.LiveCommentDataList.Add(Comment(i.ToString(), "1001", 0, 0));
            // 4桁以上では下の桁が一致する一番新しいコメント
            Assert.Equal(3, nc.GetCommentIndexByNumber(34, 4));
        }
    }
}
