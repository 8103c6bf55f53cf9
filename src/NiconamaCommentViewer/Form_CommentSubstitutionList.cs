using System;
using System.Drawing;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// コメント置換文字列一覧フォーム
    /// </summary>
    public partial class Form_CommentSubstitutionList : Form
    {
        public Form_CommentSubstitutionList(ref Icon windowIcon, bool topMost, ref CommentSubstitution displaySubst, ref CommentSubstitution writingSubst)
        {
            Icon = windowIcon;
            TopMost = topMost;
        }

        public void SetTopMost(bool topMost)
        {
            TopMost = topMost;
        }
    }
}
