using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// 並べ替えのできるリンク列
    /// </summary>
    public class DataGridViewLinkColumnEx : DataGridViewLinkColumn
    {
    }
}
