using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    public partial class Form_VersionInfo : System.Windows.Forms.Form
    {
        public Form_VersionInfo()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

        }

        private void Form_VersionInfo_Load(object sender, System.EventArgs e)
        {
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            //アプリケーションのバージョンを設定
            label_fileVersion.Text = "バージョン： " + versionInfo.FileVersion;
            //著作権情報を設定
            label_LegalCopyright.Text = versionInfo.LegalCopyright;
            //著作権情報ラベルを横方向の中央に配置する
            System.Drawing.Point point = label_LegalCopyright.Location;
            point.X = this.Width/2 - label_LegalCopyright.Width/2;
            label_LegalCopyright.Location = point;

            AnimateWindows.FadeInWindow(this.Handle, 300);
        }

        private void Form_VersionInfo_Form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            AnimateWindows.FadeOutWindow(this.Handle, 300);
        }

        private void Form_VersionInfo_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void linkLabel_WebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The shown text is also the address opened, so editing it changes the link target.
            BrowserSetting.OpenBrowser(this.linkLabel_WebSite.Text);
        }
    }
}
