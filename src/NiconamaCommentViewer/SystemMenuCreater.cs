/*
 * Recognises a WM_SYSCOMMAND message whose wParam is the custom ID 0x7777 and returns true only in
 * that case, so a window procedure can react to that system menu item.
 */
using System.Resources;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


using Microsoft.VisualBasic;

using NicoLibrary;
using NicoLibrary.NicoLiveData;

namespace NiconamaCommentViewer
{
    public static class SystemMenuCreater
    {
        private const int WM_SYSCOMMAND = 0x0112;

        public static bool MenubarViewProc(ref Message m)
        {
            //msgがウィンドウメッセージ、
            //wParamとlParamはメッセージの固有情報

            //何のメッセージ？
            if (m.Msg == WM_SYSCOMMAND)
            {
                //システムメニューで選択されたメニュー項目のIDを取り出す
                int selectedID = m.WParam.ToInt32();
                if (selectedID == 0x7777)
                {
                    return true;
                }

            }
            // Every other message or ID returns false, which leaves handling to the caller.
            return false;
        }
    }
}
