/*
 * Sorts user-setting entries for a list view and edits one entry in a modal dialog.
 * UserSetting_StringComparer orders UserSetting.UserData by a numbered key and a direction, and
 * breaks ties by user ID. Form_UserSetting gets a UserData object, a community type and a
 * community number through its constructor. Form_UserSetting_Load copies the data into the
 * controls, and button_OK_Click writes the control values back into that object before closing
 * with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NicoLibrary;
using NicoScraper = NicoLibrary.NicoScraper;

namespace NiconamaCommentViewer {
	#region UserSetting_StringComparerクラス
	/// <summary>
	/// UserSettingのユーザーリストビューのソート用のComparerクラス
	/// </summary>
	public class UserSetting_StringComparer : System.Collections.IComparer, System.Collections.Generic.IComparer<UserSetting.UserData> {
		/// <summary>
		/// 昇順、降順でソートするかを示す値
		/// </summary>
		private int sortOrder = 0;
		/// <summary>
		/// どの要素でソートするかを示す値
		/// </summary>
		private int sortTarget = 0;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="order">昇順、降順どちらでソートするか</param>
		/// <param name="target">どの要素でソートするかを示す値</param>
		public UserSetting_StringComparer(SortOrder order, int target) {
			// Every result is multiplied by this value, so -1 (descending) flips each comparison
			// without any second code path.
			sortOrder = (order == SortOrder.Descending) ? (-1) : 1;
			sortTarget = target;
		}
		#region IComparer メンバ

		public virtual int Compare(object x, object y) {
			int result;

			// Null entries sort before non-null ones in ascending order and after them in
			// descending order.
			if( x == null && y == null ) result = sortOrder * 0;
			else if( x == null ) result = sortOrder * (-1);
			else if( y == null ) result = sortOrder;
			else {
				// The check wants the exact type, so a subclass of UserData also raises
				// ArgumentException.
				if( x.GetType() != typeof( UserSetting.UserData ) || y.GetType() != typeof( UserSetting.UserData ) ) {
					throw new ArgumentException();
				}

				result = Compare( (UserSetting.UserData) x, (UserSetting.UserData) y );
			}
			return result;
		}

		public virtual int Compare(UserSetting.UserData x, UserSetting.UserData y) {
			int result;

			if( x == null && y == null ) result = sortOrder * 0;
			else if( x == null ) result = sortOrder * (-1);
			else if( y == null ) result = sortOrder;
			else {
				// sortTarget picks the key: 0 nickname, 1 background colour as ARGB integer, 2
				// user ID, 3 community number, 4 register time. Any other value makes every pair
				// equal.
				if( sortTarget == 0 ) {
					int temp = x.NickName.CompareTo( y.NickName );
					if( temp == 0 ) {
						// Ties fall back to the user ID so that equal keys still get a fixed
						// order. UserIdCompareTo applies sortOrder itself, so the tiebreak follows
						// the same direction.
						result = UserIdCompareTo( ref x.UserId, ref y.UserId );
					}
					else {
						// x.NickName must not be null, because CompareTo is called on it.
						result = temp * sortOrder;
					}
				}
				else if (sortTarget == 1) {
					int temp = x.BGColor.ToArgb().CompareTo(y.BGColor.ToArgb());
					if (temp == 0) {
						result = UserIdCompareTo(ref x.UserId, ref y.UserId);
					}
					else {
						result = temp * sortOrder;
					}
				}
				else if (sortTarget == 2) {
					result = UserIdCompareTo(ref x.UserId, ref y.UserId);
				}
				else if (sortTarget == 3) {
					int temp = x.CommunityNum.CompareTo(y.CommunityNum);
					if (temp == 0) {
						result = UserIdCompareTo(ref x.UserId, ref y.UserId);
					}
					else {
						result = temp * sortOrder;
					}
				}
				else if (sortTarget == 4) {
					int temp = x.RegisterTime.CompareTo(y.RegisterTime);
					if (temp == 0) {
						result = UserIdCompareTo(ref x.UserId, ref y.UserId);
					}
					else {
						result = temp * sortOrder;
					}
				}
				else {
					result = sortOrder * 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Numeric IDs compare by value, so "9" comes before "10", where a string compare would put
		/// "10" first. Numeric IDs come before non-numeric ones ("123" vs "abc" gives -1 before the
		/// direction is applied). IDs that are not numeric, or are too large for int, fall back to
		/// string comparison.
		/// </summary>
		private int UserIdCompareTo(ref string x, ref string y) {
			int temp;

			int temp2;
			if (int.TryParse(x, out temp2)) {
				if (int.TryParse(y, out temp2)) {
					temp = (int.Parse(x).CompareTo(int.Parse(y)));
				}
				else {
					temp = -1;
				}
			}
			else if (int.TryParse(y, out temp2)) {
				temp = 1;
			}
			else {
				temp = (x.CompareTo(y));
			}

			return (temp * sortOrder);
		}

		#endregion
	}
	#endregion
	
	#region Form_UserSettingクラス
	/// <summary>
	/// Form_UserSettingクラスの概要の説明です。
	/// </summary>
	public class Form_UserSetting : System.Windows.Forms.Form {
		#region フィールド
		/// <summary>
		/// この設定画面がEditなのかAddなのかを判別する状態値
		/// </summary>
		private UserSettingStatus status;
		/// <summary>
		/// 設定データ本体
		/// </summary>
		private UserSetting.UserData userData;
		/// <summary>
		/// 放送の種別　("Channel", "Community", "NotCommunity")
		/// </summary>
		private NicoScraper.CommunityType communityType;
		/// <summary>
		/// 設定に関連付けるコミュニティ番号
		/// </summary>
		private string communityNum;
		#endregion
		#region Windows フォーム デザイナのサポートに必要です。
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label_UserIDLabel;
		private System.Windows.Forms.Label label_NickName;
		private System.Windows.Forms.Label label_BGColorLabel;
		private System.Windows.Forms.TextBox textBox_NickName;
		/// <summary>
		/// This label is both the colour swatch and the colour state. Empty Text means BackColor
		/// holds a chosen colour, and "なし" means no colour. button_OK_Click reads the Text to
		/// decide.
		/// </summary>
		private System.Windows.Forms.Label label_ColorDialogSwitch;
		private System.Windows.Forms.ColorDialog colorDialog_BGColor;
		private System.Windows.Forms.Label label_UserID;
		private System.Windows.Forms.Button button_DefaultBGColor;
		private System.Windows.Forms.CheckBox checkBox_RelateToCommunity;
		private System.Windows.Forms.CheckBox checkBox_IsReadOut;
		private ToolTip toolTip_UI;
		private Button button_RandomSelectColor;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// Only stores the arguments. The controls are filled later in Form_UserSetting_Load, so
		/// the stored fields must be set before the form is shown.
		/// </summary>
		public Form_UserSetting(UserSettingStatus statusBuff, ref UserSetting.UserData userDataBuff, NicoScraper.CommunityType type, ref string communityNumBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff) {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			status = statusBuff;
			userData = userDataBuff;
			communityType = type;
			communityNum = communityNumBuff;

			this.button_RandomSelectColor.BackgroundImage = usRandomBgButtonImageBuff;
			this.button_DefaultBGColor.BackgroundImage = usDefaultBgButtonImageBuff;
		}

		/// <summary>
		/// Runs only InitializeComponent and sets none of the fields that Form_UserSetting_Load
		/// reads.
		/// </summary>
		public Form_UserSetting() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}
		#endregion

		#region Dispose
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components stays null until Form_UserSetting_Load creates it, so the null check
			// covers a form that was never loaded.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.label_UserIDLabel = new System.Windows.Forms.Label();
			this.label_NickName = new System.Windows.Forms.Label();
			this.label_BGColorLabel = new System.Windows.Forms.Label();
			this.textBox_NickName = new System.Windows.Forms.TextBox();
			this.colorDialog_BGColor = new System.Windows.Forms.ColorDialog();
			this.label_UserID = new System.Windows.Forms.Label();
			this.label_ColorDialogSwitch = new System.Windows.Forms.Label();
			this.checkBox_RelateToCommunity = new System.Windows.Forms.CheckBox();
			this.checkBox_IsReadOut = new System.Windows.Forms.CheckBox();
			this.button_DefaultBGColor = new System.Windows.Forms.Button();
			this.button_RandomSelectColor = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.button_OK.Location = new System.Drawing.Point(75, 127);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(156, 127);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 1;
			this.button_Cancel.Text = "キャンセル";
			this.button_Cancel.UseVisualStyleBackColor = true;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// label_UserIDLabel
			// 
			this.label_UserIDLabel.AutoSize = true;
			this.label_UserIDLabel.Location = new System.Drawing.Point(12, 12);
			this.label_UserIDLabel.Name = "label_UserIDLabel";
			this.label_UserIDLabel.Size = new System.Drawing.Size(56, 12);
			this.label_UserIDLabel.TabIndex = 2;
			this.label_UserIDLabel.Text = "ユーザーID";
			// 
			// label_NickName
			// 
			this.label_NickName.AutoSize = true;
			this.label_NickName.Location = new System.Drawing.Point(12, 34);
			this.label_NickName.Name = "label_NickName";
			this.label_NickName.Size = new System.Drawing.Size(59, 12);
			this.label_NickName.TabIndex = 3;
			this.label_NickName.Text = "ニックネーム";
			// 
			// label_BGColorLabel
			// 
			this.label_BGColorLabel.AutoSize = true;
			this.label_BGColorLabel.Location = new System.Drawing.Point(12, 56);
			this.label_BGColorLabel.Name = "label_BGColorLabel";
			this.label_BGColorLabel.Size = new System.Drawing.Size(41, 12);
			this.label_BGColorLabel.TabIndex = 4;
			this.label_BGColorLabel.Text = "背景色";
			// 
			// textBox_NickName
			// 
			this.textBox_NickName.BackColor = System.Drawing.Color.White;
			this.textBox_NickName.Location = new System.Drawing.Point(76, 30);
			this.textBox_NickName.Name = "textBox_NickName";
			this.textBox_NickName.Size = new System.Drawing.Size(209, 19);
			this.textBox_NickName.TabIndex = 5;
			// 
			// colorDialog_BGColor
			// 
			this.colorDialog_BGColor.AnyColor = true;
			this.colorDialog_BGColor.Color = System.Drawing.Color.PaleTurquoise;
			this.colorDialog_BGColor.FullOpen = true;
			// 
			// label_UserID
			// 
			this.label_UserID.AutoSize = true;
			this.label_UserID.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label_UserID.Location = new System.Drawing.Point(76, 12);
			this.label_UserID.Name = "label_UserID";
			this.label_UserID.Size = new System.Drawing.Size(0, 12);
			this.label_UserID.TabIndex = 7;
			// 
			// label_ColorDialogSwitch
			// 
			this.label_ColorDialogSwitch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label_ColorDialogSwitch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_ColorDialogSwitch.Location = new System.Drawing.Point(76, 54);
			this.label_ColorDialogSwitch.Name = "label_ColorDialogSwitch";
			this.label_ColorDialogSwitch.Size = new System.Drawing.Size(50, 16);
			this.label_ColorDialogSwitch.TabIndex = 8;
			this.label_ColorDialogSwitch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_ColorDialogSwitch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_ColorDialogSwitch_MouseClick);
			// 
			// checkBox_RelateToCommunity
			// 
			this.checkBox_RelateToCommunity.AutoSize = true;
			this.checkBox_RelateToCommunity.Enabled = false;
			this.checkBox_RelateToCommunity.Location = new System.Drawing.Point(12, 79);
			this.checkBox_RelateToCommunity.Name = "checkBox_RelateToCommunity";
			this.checkBox_RelateToCommunity.Size = new System.Drawing.Size(187, 16);
			this.checkBox_RelateToCommunity.TabIndex = 9;
			this.checkBox_RelateToCommunity.Text = "この設定をコミュニティに関連付ける";
			this.checkBox_RelateToCommunity.UseVisualStyleBackColor = true;
			// 
			// checkBox_IsReadOut
			// 
			this.checkBox_IsReadOut.AutoSize = true;
			this.checkBox_IsReadOut.Location = new System.Drawing.Point(12, 101);
			this.checkBox_IsReadOut.Name = "checkBox_IsReadOut";
			this.checkBox_IsReadOut.Size = new System.Drawing.Size(154, 16);
			this.checkBox_IsReadOut.TabIndex = 10;
			this.checkBox_IsReadOut.Text = "コメント読み上げ対象にする";
			this.checkBox_IsReadOut.UseVisualStyleBackColor = true;
			// 
			// button_DefaultBGColor
			// 
			this.button_DefaultBGColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.button_DefaultBGColor.Location = new System.Drawing.Point(155, 52);
			this.button_DefaultBGColor.Name = "button_DefaultBGColor";
			this.button_DefaultBGColor.Size = new System.Drawing.Size(20, 20);
			this.button_DefaultBGColor.TabIndex = 11;
			this.button_DefaultBGColor.UseVisualStyleBackColor = true;
			this.button_DefaultBGColor.Click += new System.EventHandler(this.button_DefaultBGColor_Click);
			// 
			// button_RandomSelectColor
			// 
			this.button_RandomSelectColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.button_RandomSelectColor.Location = new System.Drawing.Point(132, 52);
			this.button_RandomSelectColor.Name = "button_RandomSelectColor";
			this.button_RandomSelectColor.Size = new System.Drawing.Size(20, 20);
			this.button_RandomSelectColor.TabIndex = 12;
			this.button_RandomSelectColor.UseVisualStyleBackColor = true;
			this.button_RandomSelectColor.Click += new System.EventHandler(this.button_RandomSelectColor_Click);
			// 
			// Form_UserSetting
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(300, 157);
			this.ControlBox = false;
			this.Controls.Add(this.button_RandomSelectColor);
			this.Controls.Add(this.button_DefaultBGColor);
			this.Controls.Add(this.checkBox_IsReadOut);
			this.Controls.Add(this.checkBox_RelateToCommunity);
			this.Controls.Add(this.label_ColorDialogSwitch);
			this.Controls.Add(this.label_UserID);
			this.Controls.Add(this.textBox_NickName);
			this.Controls.Add(this.label_BGColorLabel);
			this.Controls.Add(this.label_NickName);
			this.Controls.Add(this.label_UserIDLabel);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_UserSetting";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ユーザー設定";
			this.Load += new System.EventHandler(this.Form_UserSetting_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region イベントハンドラ登録メソッド
		/// <summary>
		/// フォームロード時に呼ばれるイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Form_UserSetting_Load(object sender, System.EventArgs e) {
			if (userData.UserId != null && userData.UserId != string.Empty) this.label_UserID.Text = this.userData.UserId;
			if (userData.NickName != string.Empty) this.textBox_NickName.Text = userData.NickName;
			// Color.Empty stands for "no background colour". In that case the swatch gets the "なし"
			// text instead of a colour.
			if (userData.BGColor != Color.Empty) {
				this.label_ColorDialogSwitch.BackColor = userData.BGColor;
			} else {
				this.label_ColorDialogSwitch.Text = "なし";
			}
			// The relate checkbox stays disabled for NotCommunity broadcasts. In that case
			// button_OK_Click also leaves CommunityNum untouched.
			if (communityType != NicoScraper.CommunityType.NotCommunity) {
				this.checkBox_RelateToCommunity.Enabled = true;
				int userNum;
				// Pre-checked when adding an entry whose user ID does not parse as int, or when
				// editing an entry that already has a community number.
				if ((this.status == UserSettingStatus.Add && int.TryParse(this.userData.UserId, out userNum) == false) || (this.status == UserSettingStatus.Edit && string.IsNullOrEmpty(this.userData.CommunityNum) == false)) {
					checkBox_RelateToCommunity.Checked = true;
				}
			}
			checkBox_IsReadOut.Checked = userData.IsReadOut;


			// The tooltip goes into components, so Dispose releases it with the form.
			components = new System.ComponentModel.Container();
			toolTip_UI = new ToolTip(components);
			toolTip_UI.InitialDelay = 300;
			toolTip_UI.SetToolTip(this.button_RandomSelectColor, "ランダムで色を取得する");
			toolTip_UI.SetToolTip(this.button_DefaultBGColor, "デフォルト背景色に戻す");

		}
		/// <summary>
		/// 背景色入力欄がクリックされた時に呼ばれるイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void label_ColorDialogSwitch_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			// Only a left click opens the picker. Cancelling the picker keeps the current swatch
			// state.
			if(e.Button == MouseButtons.Left) {
				if(colorDialog_BGColor.ShowDialog() == DialogResult.OK) {
					// Clearing the text marks the swatch as holding a chosen colour.
					label_ColorDialogSwitch.Text = string.Empty;
					label_ColorDialogSwitch.BackColor = colorDialog_BGColor.Color;
				}
			}
		}

		private void button_RandomSelectColor_Click(object sender, EventArgs e) {
			// Clears the text for the same reason as the picker path, so OK stores the random
			// colour.
			label_ColorDialogSwitch.Text = string.Empty;
			label_ColorDialogSwitch.BackColor = UserSetting.GetRandomBackColor();
		}

		/// <summary>
		/// 背景色にデフォルト色を設定するボタンが押された時に呼ばれるイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_DefaultBGColor_Click(object sender, System.EventArgs e) {
			// Restores the "no colour" marker. With Color.Empty, the label shows its parent's
			// background again.
			label_ColorDialogSwitch.Text = "なし";
			label_ColorDialogSwitch.BackColor = Color.Empty;
		}
		/// <summary>
		/// 設定確定時に押されるボタンが押された時に呼ばれるイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_OK_Click(object sender, System.EventArgs e) {
			// The choice rests on the label Text, not on BackColor. A swatch showing "なし" saves
			// Color.Empty whatever its BackColor.
			if (this.label_ColorDialogSwitch.Text == string.Empty) {
				this.userData.BGColor = this.label_ColorDialogSwitch.BackColor;
			} else {
				this.userData.BGColor = Color.Empty;
			}
			this.userData.NickName = this.textBox_NickName.Text;
			// Stamped on every OK, so an edit also changes RegisterTime and moves the entry when
			// the list is sorted by key 4.
			this.userData.RegisterTime = NicoTime.ToUnixTime();
			if (this.communityType != NicoScraper.CommunityType.NotCommunity) {
				if (this.checkBox_RelateToCommunity.Checked == true) {
					this.userData.CommunityNum = this.communityNum;
				} else {
					this.userData.CommunityNum = string.Empty;
				}
			}
			this.userData.IsReadOut = checkBox_IsReadOut.Checked;
			// Setting the result before Close makes the caller's ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// 設定入力キャンセル時に押されるボタンが押された時に呼ばれるイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_Cancel_Click(object sender, System.EventArgs e) {
			// With ControlBox off, this button or the Esc key (CancelButton) is the way to close.
			// Nothing in userData is changed on this path.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}
		#endregion
	}
	#endregion
}
