/*
 * A modal dialog that chooses where niconico cookies come from: a login with email and password,
 * or a cookie file from Firefox, Chrome or Opera. The constructor keeps the caller's settings
 * object and cookie list. Load copies the settings into the controls, and the radio buttons enable
 * only the chosen source's inputs. On OK the cookies are fetched through NicoCookies, and the
 * caller's list and settings are rewritten only when at least one cookie came back. Any failure
 * shows a message box and leaves the dialog open with nothing changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using NicoLibrary;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// クッキー取得先の選択フォーム
    /// OKでクッキーを取得できたら、渡されたクッキーリストとログインユーザー設定をその場で書き換える
    /// </summary>
    public partial class Form_SelectUser : Form
    {
        #region フィールド
        /// <summary>
        /// ログインユーザー設定(呼び出し元と同じオブジェクト)
        /// </summary>
        private AppSetting.LoginUserSetting loginUser = null;
        /// <summary>
        /// ニコ生クッキー(呼び出し元と同じリスト)
        /// </summary>
        private List<Cookie> cookieList = null;

        private IContainer components = null;
        private Label label_CurrentUser;
        private GroupBox groupBox_CookieSource;
        private RadioButton rb_Login;
        private RadioButton rb_Firefox;
        private RadioButton rb_Chrome;
        private RadioButton rb_Opera;
        private Label label_Email;
        private Label label_Password;
        private TextBox textBox_Email;
        private TextBox textBox_Password;
        private TextBox textBox_FirefoxCookieFilePath;
        private TextBox textBox_ChromeCookieFilePath;
        private TextBox textBox_OperaCookieFilePath;
        private Button button_FirefoxCookieFilePath;
        private Button button_ChromeCookieFilePath;
        private Button button_OperaCookieFilePath;
        private Button button_OK;
        private Button button_Cancel;
        /// <summary>
        /// One file dialog is shared by all three browse buttons, so its Title and FileName are set
        /// again on every click.
        /// </summary>
        private OpenFileDialog openFileDialog_CookieFile;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="loginUserBuff">ログインユーザー設定</param>
        /// <param name="cookieListBuff">ニコ生クッキー。OKで中身を入れ替える</param>
        /// <param name="nickname">現在の視聴ユーザー ("ID : ニックネーム" か空)</param>
        public Form_SelectUser(ref AppSetting.LoginUserSetting loginUserBuff, ref List<Cookie> cookieListBuff, ref string nickname)
        {
            // This must run first, because label_CurrentUser is created inside it and is used just
            // below.
            InitializeComponent();

            // まだクッキーを取得していなければ呼び出し元のリストを作る
            if (cookieListBuff == null)
                cookieListBuff = new List<Cookie>();

            loginUser = loginUserBuff;
            // The field holds the caller's list itself, so the Clear and AddRange in
            // button_OK_Click are seen by the caller. Because the parameter is passed by ref, a
            // null list is replaced by a new one that the caller also receives.
            cookieList = cookieListBuff;
            // A null or empty nickname is shown as "なし".
            label_CurrentUser.Text = "現在のユーザー: " + (string.IsNullOrEmpty(nickname) ? "なし" : nickname);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windowsフォーム デザイナで生成されたコード
        /// <summary>
        /// The four radio buttons share one group box, so checking one unchecks the others, and
        /// they share one CheckedChanged handler. The three browse buttons share one Click handler.
        /// AcceptButton and CancelButton let Enter and Esc trigger OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.label_CurrentUser = new Label();
            this.groupBox_CookieSource = new GroupBox();
            this.rb_Login = new RadioButton();
            this.rb_Firefox = new RadioButton();
            this.rb_Chrome = new RadioButton();
            this.rb_Opera = new RadioButton();
            this.label_Email = new Label();
            this.label_Password = new Label();
            this.textBox_Email = new TextBox();
            this.textBox_Password = new TextBox();
            this.textBox_FirefoxCookieFilePath = new TextBox();
            this.textBox_ChromeCookieFilePath = new TextBox();
            this.textBox_OperaCookieFilePath = new TextBox();
            this.button_FirefoxCookieFilePath = new Button();
            this.button_ChromeCookieFilePath = new Button();
            this.button_OperaCookieFilePath = new Button();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.openFileDialog_CookieFile = new OpenFileDialog();
            this.groupBox_CookieSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_CurrentUser
            // 
            this.label_CurrentUser.AutoSize = true;
            this.label_CurrentUser.Location = new Point(12, 12);
            this.label_CurrentUser.Name = "label_CurrentUser";
            this.label_CurrentUser.Size = new Size(89, 12);
            this.label_CurrentUser.TabIndex = 0;
            this.label_CurrentUser.Text = "現在のユーザー: ";
            // 
            // groupBox_CookieSource
            // 
            this.groupBox_CookieSource.Controls.Add(this.rb_Login);
            this.groupBox_CookieSource.Controls.Add(this.label_Email);
            this.groupBox_CookieSource.Controls.Add(this.textBox_Email);
            this.groupBox_CookieSource.Controls.Add(this.label_Password);
            this.groupBox_CookieSource.Controls.Add(this.textBox_Password);
            this.groupBox_CookieSource.Controls.Add(this.rb_Firefox);
            this.groupBox_CookieSource.Controls.Add(this.textBox_FirefoxCookieFilePath);
            this.groupBox_CookieSource.Controls.Add(this.button_FirefoxCookieFilePath);
            this.groupBox_CookieSource.Controls.Add(this.rb_Chrome);
            this.groupBox_CookieSource.Controls.Add(this.textBox_ChromeCookieFilePath);
            this.groupBox_CookieSource.Controls.Add(this.button_ChromeCookieFilePath);
            this.groupBox_CookieSource.Controls.Add(this.rb_Opera);
            this.groupBox_CookieSource.Controls.Add(this.textBox_OperaCookieFilePath);
            this.groupBox_CookieSource.Controls.Add(this.button_OperaCookieFilePath);
            this.groupBox_CookieSource.Location = new Point(12, 34);
            this.groupBox_CookieSource.Name = "groupBox_CookieSource";
            this.groupBox_CookieSource.Size = new Size(356, 186);
            this.groupBox_CookieSource.TabIndex = 1;
            this.groupBox_CookieSource.TabStop = false;
            this.groupBox_CookieSource.Text = "クッキー取得先";
            // 
            // rb_Login
            // 
            this.rb_Login.AutoSize = true;
            this.rb_Login.Location = new Point(10, 20);
            this.rb_Login.Name = "rb_Login";
            this.rb_Login.Size = new Size(63, 16);
            this.rb_Login.TabIndex = 0;
            this.rb_Login.TabStop = true;
            this.rb_Login.Text = "ログイン";
            this.rb_Login.UseVisualStyleBackColor = true;
            this.rb_Login.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // label_Email
            // 
            this.label_Email.AutoSize = true;
            this.label_Email.Location = new Point(28, 45);
            this.label_Email.Name = "label_Email";
            this.label_Email.Size = new Size(71, 12);
            this.label_Email.Text = "メールアドレス";
            // 
            // textBox_Email
            // 
            this.textBox_Email.Location = new Point(110, 42);
            this.textBox_Email.Name = "textBox_Email";
            this.textBox_Email.Size = new Size(236, 19);
            this.textBox_Email.TabIndex = 1;
            // 
            // label_Password
            // 
            this.label_Password.AutoSize = true;
            this.label_Password.Location = new Point(28, 70);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new Size(52, 12);
            this.label_Password.Text = "パスワード";
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new Point(110, 67);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.Size = new Size(236, 19);
            this.textBox_Password.TabIndex = 2;
            this.textBox_Password.UseSystemPasswordChar = true;
            // 
            // rb_Firefox
            // 
            this.rb_Firefox.AutoSize = true;
            this.rb_Firefox.Location = new Point(10, 100);
            this.rb_Firefox.Name = "rb_Firefox";
            this.rb_Firefox.Size = new Size(61, 16);
            this.rb_Firefox.TabIndex = 3;
            this.rb_Firefox.TabStop = true;
            this.rb_Firefox.Text = "Firefox";
            this.rb_Firefox.UseVisualStyleBackColor = true;
            this.rb_Firefox.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBox_FirefoxCookieFilePath
            // 
            this.textBox_FirefoxCookieFilePath.Location = new Point(80, 98);
            this.textBox_FirefoxCookieFilePath.Name = "textBox_FirefoxCookieFilePath";
            this.textBox_FirefoxCookieFilePath.Size = new Size(200, 19);
            this.textBox_FirefoxCookieFilePath.TabIndex = 4;
            // 
            // button_FirefoxCookieFilePath
            // 
            this.button_FirefoxCookieFilePath.Location = new Point(286, 96);
            this.button_FirefoxCookieFilePath.Name = "button_FirefoxCookieFilePath";
            this.button_FirefoxCookieFilePath.Size = new Size(60, 23);
            this.button_FirefoxCookieFilePath.TabIndex = 5;
            this.button_FirefoxCookieFilePath.Text = "参照...";
            this.button_FirefoxCookieFilePath.UseVisualStyleBackColor = true;
            this.button_FirefoxCookieFilePath.Click += new EventHandler(this.button_CookieFilePath_Click);
            // 
            // rb_Chrome
            // 
            this.rb_Chrome.AutoSize = true;
            this.rb_Chrome.Location = new Point(10, 129);
            this.rb_Chrome.Name = "rb_Chrome";
            this.rb_Chrome.Size = new Size(62, 16);
            this.rb_Chrome.TabIndex = 6;
            this.rb_Chrome.TabStop = true;
            this.rb_Chrome.Text = "Chrome";
            this.rb_Chrome.UseVisualStyleBackColor = true;
            this.rb_Chrome.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBox_ChromeCookieFilePath
            // 
            this.textBox_ChromeCookieFilePath.Location = new Point(80, 127);
            this.textBox_ChromeCookieFilePath.Name = "textBox_ChromeCookieFilePath";
            this.textBox_ChromeCookieFilePath.Size = new Size(200, 19);
            this.textBox_ChromeCookieFilePath.TabIndex = 7;
            // 
            // button_ChromeCookieFilePath
            // 
            this.button_ChromeCookieFilePath.Location = new Point(286, 125);
            this.button_ChromeCookieFilePath.Name = "button_ChromeCookieFilePath";
            this.button_ChromeCookieFilePath.Size = new Size(60, 23);
            this.button_ChromeCookieFilePath.TabIndex = 8;
            this.button_ChromeCookieFilePath.Text = "参照...";
            this.button_ChromeCookieFilePath.UseVisualStyleBackColor = true;
            this.button_ChromeCookieFilePath.Click += new EventHandler(this.button_CookieFilePath_Click);
            // 
            // rb_Opera
            // 
            this.rb_Opera.AutoSize = true;
            this.rb_Opera.Location = new Point(10, 158);
            this.rb_Opera.Name = "rb_Opera";
            this.rb_Opera.Size = new Size(53, 16);
            this.rb_Opera.TabIndex = 9;
            this.rb_Opera.TabStop = true;
            this.rb_Opera.Text = "Opera";
            this.rb_Opera.UseVisualStyleBackColor = true;
            this.rb_Opera.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBox_OperaCookieFilePath
            // 
            this.textBox_OperaCookieFilePath.Location = new Point(80, 156);
            this.textBox_OperaCookieFilePath.Name = "textBox_OperaCookieFilePath";
            this.textBox_OperaCookieFilePath.Size = new Size(200, 19);
            this.textBox_OperaCookieFilePath.TabIndex = 10;
            // 
            // button_OperaCookieFilePath
            // 
            this.button_OperaCookieFilePath.Location = new Point(286, 154);
            this.button_OperaCookieFilePath.Name = "button_OperaCookieFilePath";
            this.button_OperaCookieFilePath.Size = new Size(60, 23);
            this.button_OperaCookieFilePath.TabIndex = 11;
            this.button_OperaCookieFilePath.Text = "参照...";
            this.button_OperaCookieFilePath.UseVisualStyleBackColor = true;
            this.button_OperaCookieFilePath.Click += new EventHandler(this.button_CookieFilePath_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new Point(212, 228);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(293, 228);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // openFileDialog_CookieFile
            // 
            this.openFileDialog_CookieFile.Filter = "cookies.txt|cookies.txt|すべてのファイル(*.*)|*.*";
            // 
            // Form_SelectUser
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(380, 260);
            this.Controls.Add(this.label_CurrentUser);
            this.Controls.Add(this.groupBox_CookieSource);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SelectUser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "クッキー取得先の選択";
            this.Load += new EventHandler(this.Form_SelectUser_Load);
            this.groupBox_CookieSource.ResumeLayout(false);
            this.groupBox_CookieSource.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 表示
        /// <summary>
        /// フォームロード時に今の設定を表示。取得先が未設定ならログインを選ぶ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form_SelectUser_Load(object sender, EventArgs e)
        {
            textBox_Email.Text = loginUser.Email;
            textBox_Password.Text = loginUser.Password;
            textBox_FirefoxCookieFilePath.Text = loginUser.FirefoxCookieFilePath;
            textBox_ChromeCookieFilePath.Text = loginUser.ChromeCookieFilePath;
            textBox_OperaCookieFilePath.Text = loginUser.OperaCookieFilePath;

            // At most one of these is true. rb_Login is checked when the source is none of the
            // three browsers. For example, a source of Chrome gives only rb_Chrome true and
            // rb_Login false.
            rb_Firefox.Checked = (loginUser.CookieSource == NicoCookies.CookieType.Firefox);
            rb_Chrome.Checked = (loginUser.CookieSource == NicoCookies.CookieType.Chrome);
            rb_Opera.Checked = (loginUser.CookieSource == NicoCookies.CookieType.Opera);
            rb_Login.Checked = !(rb_Firefox.Checked || rb_Chrome.Checked || rb_Opera.Checked);
            // The handler is called directly because CheckedChanged is raised only when a value
            // actually changes. Without this call the enabled states could stay at the designer
            // defaults.
            radioButton_CheckedChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// 選ばれた取得先の入力欄だけを有効にする
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Each state is read from the current Checked values and the sender is ignored, so the
            // null call from Load works.
            textBox_Email.Enabled = textBox_Password.Enabled = rb_Login.Checked;
            textBox_FirefoxCookieFilePath.Enabled = button_FirefoxCookieFilePath.Enabled = rb_Firefox.Checked;
            textBox_ChromeCookieFilePath.Enabled = button_ChromeCookieFilePath.Enabled = rb_Chrome.Checked;
            textBox_OperaCookieFilePath.Enabled = button_OperaCookieFilePath.Enabled = rb_Opera.Checked;
        }

        /// <summary>
        /// 参照ボタンでクッキーファイルを選ぶ。3つの参照ボタンで共有
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_CookieFilePath_Click(object sender, EventArgs e)
        {
            TextBox pathTextBox = null;  //選んだファイルを入れる欄

            // The sender is matched by reference. Any sender that is not the Firefox or Chrome
            // button is treated as the Opera button.
            if (sender == button_FirefoxCookieFilePath)
            {
                pathTextBox = textBox_FirefoxCookieFilePath;
                openFileDialog_CookieFile.Title = "Firefoxのクッキーファイルの場所";
            }
            else if (sender == button_ChromeCookieFilePath)
            {
                pathTextBox = textBox_ChromeCookieFilePath;
                openFileDialog_CookieFile.Title = "Chromeのクッキーファイルの場所";
            }
            else
            {
                pathTextBox = textBox_OperaCookieFilePath;
                openFileDialog_CookieFile.Title = "Operaのクッキーファイルの場所";
            }

            // Putting the current path in FileName opens the dialog at that file. If the dialog is
            // cancelled, the text box keeps its old text.
            openFileDialog_CookieFile.FileName = pathTextBox.Text;
            if (openFileDialog_CookieFile.ShowDialog(this) == DialogResult.OK)
                pathTextBox.Text = openFileDialog_CookieFile.FileName;
        }
        #endregion

        #region OK・キャンセル
        /// <summary>
        /// OKボタンクリックで選んだ取得先からクッキーを取得し、取得できたら設定を書き換えて閉じる
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            List<Cookie> cookies = null;  //取得したクッキー
            NicoCookies.CookieType source = NicoCookies.CookieType.Login;  //クッキー取得先
            TextBox pathTextBox = null;  //クッキーファイルの場所

            if (rb_Login.Checked)
            {
                // Zero cookies is treated as a failed login. The dialog stays open so the user can
                // fix the input.
                cookies = NicoCookies.Login(textBox_Email.Text, textBox_Password.Text);
                if (cookies.Count == 0)
                {
                    MessageBox.Show("ログインできませんでした。\n\nメールアドレスとパスワードを確認してください。", "ログインエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                // When neither Firefox nor Chrome is checked, Opera is assumed.
                if (rb_Firefox.Checked)
                {
                    source = NicoCookies.CookieType.Firefox;
                    pathTextBox = textBox_FirefoxCookieFilePath;
                }
                else if (rb_Chrome.Checked)
                {
                    source = NicoCookies.CookieType.Chrome;
                    pathTextBox = textBox_ChromeCookieFilePath;
                }
                else
                {
                    source = NicoCookies.CookieType.Opera;
                    pathTextBox = textBox_OperaCookieFilePath;
                }

                // File.Exists returns false for an empty path, so an empty text box is also
                // reported as a missing file.
                if (!File.Exists(pathTextBox.Text))
                {
                    MessageBox.Show("指定されたクッキーファイルは存在しません。", "クッキーファイル指定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                cookies = NicoCookies.ReadCookieFile(pathTextBox.Text);
                if (cookies.Count == 0)
                {
                    MessageBox.Show("クッキーを取得できませんでした。\n\nクッキーファイルにニコニコ動画のクッキーがあるか確認してください。", "クッキー取得エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // 呼び出し元のリストと設定をその場で書き換える(呼び出し元は受け取り直さない)
            cookieList.Clear();
            // The contents are replaced rather than the list being reassigned, so the caller's
            // reference stays valid.
            cookieList.AddRange(cookies);
            // Only the field for the chosen source is written. For example, choosing Chrome leaves
            // Email, Password and the Firefox and Opera paths as they were.
            loginUser.CookieSource = source;
            if (source == NicoCookies.CookieType.Login)
            {
                loginUser.Email = textBox_Email.Text;
                loginUser.Password = textBox_Password.Text;
            }
            else if (source == NicoCookies.CookieType.Firefox)
                loginUser.FirefoxCookieFilePath = pathTextBox.Text;
            else if (source == NicoCookies.CookieType.Chrome)
                loginUser.ChromeCookieFilePath = pathTextBox.Text;
            else
                loginUser.OperaCookieFilePath = pathTextBox.Text;

            // The caller receives OK only on this path. Every earlier return leaves the settings
            // and the list unchanged.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// キャンセルボタンクリックで何も変えずに閉じる
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back on Cancel, so the caller's list and settings keep their
            // previous values.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
