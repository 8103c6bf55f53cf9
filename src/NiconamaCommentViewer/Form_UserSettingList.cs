using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// ユーザー設定一覧フォーム
    /// </summary>
    public partial class Form_UserSettingList : Form
    {
        public Form_UserSettingList(ref Icon windowIcon, bool topMost, ref List<Cookie> cookieList, ref UserSetting usBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff)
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
