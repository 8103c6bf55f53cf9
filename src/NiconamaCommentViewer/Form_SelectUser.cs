using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// クッキー取得先の選択フォーム
    /// </summary>
    public partial class Form_SelectUser : Form
    {
        public Form_SelectUser(ref AppSetting.LoginUserSetting loginUser, ref List<Cookie> cookieList, ref string nickname)
        {
        }
    }
}
