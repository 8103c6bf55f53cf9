/*
 * Hosts the comment grid in the upper panel of a horizontal split and a compose bar in the lower
 * panel, and turns the compose controls into an outgoing comment. The host calls
 * SetNiconamaComment first, then SetCommentOptionStatus and SetCommentSendingControlStatus to fit
 * the bar to the account and stream. Broadcaster and backstage comments are sent on the UI thread
 * through the API path. Ordinary comments go out on a worker thread, and the result is posted back
 * with BeginInvoke. Server replies arrive through CommentSendingResult, which allows one automatic
 * resend, and messages from the grid and from failed sends are re-raised through MessageShowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using NiconamaCommentViewer;
using NicoLibrary.NicoLiveComment;
using NicoLibrary.NicoLiveData;

namespace NiconamaCommentViewer
{
	public partial class Control_CommentContainer : UserControl
	{
		/// <summary>
		/// Decides which controls can be used: a Sub grid has its whole compose bar disabled in
		/// SetCommentOptionStatus, and only a Main grid enables the send button or the broadcaster
		/// controls.
		/// </summary>
		private DgvControlType dgvType;
		/// <summary>
		/// Read for anonymity, all-room mode and the splitter position, and written by the
		/// anonymity checkbox handler and by Close.
		/// </summary>
		private AppSetting appSetting;
		/// <summary>
		/// Ordered substitution rules that SetWrittenCommentData applies to the typed text before
		/// it is sent.
		/// </summary>
		private CommentSubstitution writingCommentSubstitution;
		private Control_CommentDGV commentDGV;
		/// <summary>
		/// Current room connection, null until SetNiconamaComment runs; button_SendComment_Click
		/// checks it, but SetCommentOptionStatus, SetWrittenCommentData and the result handler need
		/// it already set.
		/// </summary>
		private NiconamaComment liveComment;
		/// <summary>
		/// Shared list of room connections; in all-room mode entry 0 is used for sending and for
		/// reading results, so the list must not be empty then.
		/// </summary>
		private List<NiconamaComment> lc_AllRoomsList;

		/// <summary>書き込みに使う接続 (全部屋表示では最初の部屋の接続)</summary>
		private NiconamaComment SendingComment
		{
			get { return appSetting.IsShowedAllRoomComments ? lc_AllRoomsList[0] : liveComment; }
		}
		
		/// <summary>
		/// Set once the splitter highlight has been painted and cleared on MouseLeave, so the
		/// gradient is drawn once per hover instead of on every mouse move.
		/// </summary>
		public bool IsDrawSpliter;
		
		/// <summary>
		/// Stores the shared settings and lists, creates the grid and docks it into the upper
		/// panel, and starts the three compose combos on their general lists. If any step throws,
		/// the control is disposed before the exception is rethrown.
		/// </summary>
		public Control_CommentContainer(DgvControlType dgvTypeBuff, ref AppSetting asBuff, ref UserSetting usBuff, ref List<NiconamaComment> lc_AllRoomsListBuff, ref CommentSubstitution wcsBuff, ref NamaAlertClient namaAlertClientBuff, ref Image userInfoImageBuff, ref Image usRandomBgButtonImageBuff, ref Image usDefaultBgButtonImageBuff)
		{
			try{
				InitializeComponent();

				dgvType = dgvTypeBuff;
				appSetting = asBuff;
				lc_AllRoomsList = lc_AllRoomsListBuff;
				writingCommentSubstitution = wcsBuff;

				commentDGV = new Control_CommentDGV(dgvTypeBuff, ref asBuff, ref usBuff, ref lc_AllRoomsListBuff, ref namaAlertClientBuff, ref userInfoImageBuff, ref usRandomBgButtonImageBuff, ref usDefaultBgButtonImageBuff);
				commentDGV.Dock = DockStyle.Fill;
				commentDGV.Location = new Point(0, 0);
				// Grid messages are passed on through this control's own MessageShowing event,
				// with this control as the sender.
				commentDGV.MessageShowing += new Control_CommentDGV.MessageShowingEventHandler(commentDGV_MessageShowingEvent);
				splitContainer1.Panel1.Controls.Add(commentDGV);

				cmb_SendCommentLocation.DataSource = CommentCommand.ComboBox_SendCommentLocation_General;
				cmb_SendCommentSize.DataSource = CommentCommand.ComboBox_SendCommentSize_General;
				cmb_SendCommentColor.DataSource = CommentCommand.ComboBox_SendCommentColor_General;
				// Index 0 gives each combo a defined choice, because SetWrittenCommentData uses
				// SelectedIndex directly as an index into CommentCommand arrays.
				cmb_SendCommentLocation.SelectedIndex = 0;
				cmb_SendCommentSize.SelectedIndex = 0;
				cmb_SendCommentColor.SelectedIndex = 0;
				// If this changes Checked, cb_AnonymousWriting_CheckedChanged writes the same
				// value back to the setting.
				cb_AnonymousWriting.Checked = appSetting.MyComment.AnonymousWriting;

				IsDrawSpliter = false;

				// The tooltip is created on the components container, so Dispose releases it along
				// with that container.
				toolTip_UI = new ToolTip(components);
				toolTip_UI.InitialDelay = 300;
				toolTip_UI.SetToolTip(cmb_SendCommentLocation, "表示位置");
				toolTip_UI.SetToolTip(cmb_SendCommentSize, "文字サイズ");
				toolTip_UI.SetToolTip(cmb_SendCommentColor, "文字色");
				toolTip_UI.SetToolTip(cb_Broadcast, "運営コメント ON/OFF");
				toolTip_UI.SetToolTip(cmb_SendCommentSound, "効果音");
				toolTip_UI.SetToolTip(cmb_SendCommentOption, "コメントオプション");
				toolTip_UI.SetToolTip(cb_AnonymousWriting, "184書き込み ON/OFF");
				toolTip_UI.SetToolTip(cb_Presscast, "バックステージコメント書き込み ON/OFF");
			}
			catch{
				base.Dispose(true);
				throw;
			}
		}
		/// <summary>
		/// Builds only the designer layout; no grid, settings or lists are attached, so every
		/// method that reads them needs the full constructor.
		/// </summary>
		public Control_CommentContainer()
		{
			try{
				InitializeComponent();
			}
			catch{
				base.Dispose(true);
				throw;
			}
		}

		#region フィールド定義（システム指定系）
		private IContainer components = null;
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// The broadcaster checkbox and the sound and option combos start hidden and disabled,
		/// placed at negative Y so they sit above the first row once the lower panel grows. The
		/// backstage checkbox also starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NiconamaCommentViewer.Control_CommentContainer));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.cms_CommentOption = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmi_SetDefaultCommentOption = new System.Windows.Forms.ToolStripMenuItem();
			this.cb_Presscast = new System.Windows.Forms.CheckBox();
			this.cb_AnonymousWriting = new System.Windows.Forms.CheckBox();
			this.cmb_SendCommentOption = new System.Windows.Forms.ComboBox();
			this.cmb_SendCommentSound = new System.Windows.Forms.ComboBox();
			this.cmb_SendCommentLocation = new System.Windows.Forms.ComboBox();
			this.button_SendComment = new System.Windows.Forms.Button();
			this.cb_Broadcast = new System.Windows.Forms.CheckBox();
			this.tb_SendComment = new System.Windows.Forms.TextBox();
			this.cmb_SendCommentColor = new System.Windows.Forms.ComboBox();
			this.cmb_SendCommentSize = new System.Windows.Forms.ComboBox();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.cms_CommentOption.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1MinSize = 41;
			this.splitContainer1.Panel2.ContextMenuStrip = this.cms_CommentOption;
			this.splitContainer1.Panel2.Controls.Add(this.cb_Presscast);
			this.splitContainer1.Panel2.Controls.Add(this.cb_AnonymousWriting);
			this.splitContainer1.Panel2.Controls.Add(this.cmb_SendCommentOption);
			this.splitContainer1.Panel2.Controls.Add(this.cmb_SendCommentSound);
			this.splitContainer1.Panel2.Controls.Add(this.cmb_SendCommentLocation);
			this.splitContainer1.Panel2.Controls.Add(this.button_SendComment);
			this.splitContainer1.Panel2.Controls.Add(this.cb_Broadcast);
			this.splitContainer1.Panel2.Controls.Add(this.tb_SendComment);
			this.splitContainer1.Panel2.Controls.Add(this.cmb_SendCommentColor);
			this.splitContainer1.Panel2.Controls.Add(this.cmb_SendCommentSize);
			this.splitContainer1.Panel2MinSize = 24;
			this.splitContainer1.Size = new System.Drawing.Size(610, 326);
			this.splitContainer1.SplitterDistance = 298;
			this.splitContainer1.TabIndex = 23;
			this.splitContainer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_MouseMove);
			this.splitContainer1.MouseLeave += new System.EventHandler(this.splitContainer1_MouseLeave);
			// 
			// cms_CommentOption
			// 
			this.cms_CommentOption.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmi_SetDefaultCommentOption});
			this.cms_CommentOption.Name = "cms_CommentOption";
			this.cms_CommentOption.ShowImageMargin = false;
			this.cms_CommentOption.Size = new System.Drawing.Size(232, 26);
			// 
			// tsmi_SetDefaultCommentOption
			// 
			this.tsmi_SetDefaultCommentOption.Name = "tsmi_SetDefaultCommentOption";
			this.tsmi_SetDefaultCommentOption.Size = new System.Drawing.Size(231, 22);
			this.tsmi_SetDefaultCommentOption.Text = "コメント書き込み設定を元に戻す";
			this.tsmi_SetDefaultCommentOption.Click += new System.EventHandler(this.tsmi_SetDefaultCommentOption_Click);
			// 
			// cb_Presscast
			// 
			this.cb_Presscast.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cb_Presscast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cb_Presscast.BackgroundImage")));
			this.cb_Presscast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.cb_Presscast.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cb_Presscast.Location = new System.Drawing.Point(171, 0);
			this.cb_Presscast.Name = "cb_Presscast";
			this.cb_Presscast.Size = new System.Drawing.Size(13, 23);
			this.cb_Presscast.TabIndex = 27;
			this.cb_Presscast.UseVisualStyleBackColor = true;
			this.cb_Presscast.Visible = false;
			this.cb_Presscast.CheckedChanged += new System.EventHandler(this.cb_Presscast_CheckedChanged);
			// 
			// cb_AnonymousWriting
			// 
			this.cb_AnonymousWriting.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cb_AnonymousWriting.BackColor = System.Drawing.Color.Transparent;
			this.cb_AnonymousWriting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cb_AnonymousWriting.BackgroundImage")));
			this.cb_AnonymousWriting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.cb_AnonymousWriting.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cb_AnonymousWriting.Location = new System.Drawing.Point(152, 0);
			this.cb_AnonymousWriting.Name = "cb_AnonymousWriting";
			this.cb_AnonymousWriting.Size = new System.Drawing.Size(13, 23);
			this.cb_AnonymousWriting.TabIndex = 26;
			this.cb_AnonymousWriting.UseVisualStyleBackColor = false;
			this.cb_AnonymousWriting.CheckedChanged += new System.EventHandler(this.cb_AnonymousWriting_CheckedChanged);
			// 
			// cmb_SendCommentOption
			// 
			this.cmb_SendCommentOption.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmb_SendCommentOption.BackColor = System.Drawing.Color.GhostWhite;
			this.cmb_SendCommentOption.DropDownHeight = 400;
			this.cmb_SendCommentOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_SendCommentOption.DropDownWidth = 430;
			this.cmb_SendCommentOption.Enabled = false;
			this.cmb_SendCommentOption.FormattingEnabled = true;
			this.cmb_SendCommentOption.IntegralHeight = false;
			this.cmb_SendCommentOption.Location = new System.Drawing.Point(1, -47);
			this.cmb_SendCommentOption.Name = "cmb_SendCommentOption";
			this.cmb_SendCommentOption.Size = new System.Drawing.Size(145, 20);
			this.cmb_SendCommentOption.TabIndex = 23;
			this.cmb_SendCommentOption.Visible = false;
			this.cmb_SendCommentOption.SelectedIndexChanged += new System.EventHandler(this.cmb_SendCommentOption_SelectedIndexChanged);
			// 
			// cmb_SendCommentSound
			// 
			this.cmb_SendCommentSound.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmb_SendCommentSound.BackColor = System.Drawing.Color.GhostWhite;
			this.cmb_SendCommentSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_SendCommentSound.Enabled = false;
			this.cmb_SendCommentSound.FormattingEnabled = true;
			this.cmb_SendCommentSound.Location = new System.Drawing.Point(55, -23);
			this.cmb_SendCommentSound.Name = "cmb_SendCommentSound";
			this.cmb_SendCommentSound.Size = new System.Drawing.Size(91, 20);
			this.cmb_SendCommentSound.TabIndex = 22;
			this.cmb_SendCommentSound.Visible = false;
			// 
			// cmb_SendCommentLocation
			// 
			this.cmb_SendCommentLocation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmb_SendCommentLocation.BackColor = System.Drawing.Color.GhostWhite;
			this.cmb_SendCommentLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_SendCommentLocation.FormattingEnabled = true;
			this.cmb_SendCommentLocation.Location = new System.Drawing.Point(1, 1);
			this.cmb_SendCommentLocation.Name = "cmb_SendCommentLocation";
			this.cmb_SendCommentLocation.Size = new System.Drawing.Size(48, 20);
			this.cmb_SendCommentLocation.TabIndex = 9;
			// 
			// button_SendComment
			// 
			this.button_SendComment.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.button_SendComment.Enabled = false;
			this.button_SendComment.Location = new System.Drawing.Point(546, 0);
			this.button_SendComment.Name = "button_SendComment";
			this.button_SendComment.Size = new System.Drawing.Size(65, 23);
			this.button_SendComment.TabIndex = 7;
			this.button_SendComment.Text = "書き込み";
			this.button_SendComment.UseVisualStyleBackColor = true;
			this.button_SendComment.Click += new System.EventHandler(this.button_SendComment_Click);
			// 
			// cb_Broadcast
			// 
			this.cb_Broadcast.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cb_Broadcast.AutoSize = true;
			this.cb_Broadcast.Enabled = false;
			this.cb_Broadcast.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cb_Broadcast.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cb_Broadcast.Location = new System.Drawing.Point(5, -20);
			this.cb_Broadcast.Name = "cb_Broadcast";
			this.cb_Broadcast.Size = new System.Drawing.Size(54, 17);
			this.cb_Broadcast.TabIndex = 21;
			this.cb_Broadcast.Text = "運営";
			this.cb_Broadcast.UseVisualStyleBackColor = true;
			this.cb_Broadcast.Visible = false;
			this.cb_Broadcast.CheckedChanged += new System.EventHandler(this.cb_Broadcast_CheckedChanged);
			// 
			// tb_SendComment
			// 
			this.tb_SendComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tb_SendComment.BackColor = System.Drawing.Color.White;
			this.tb_SendComment.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.tb_SendComment.Location = new System.Drawing.Point(171, 2);
			this.tb_SendComment.MinimumSize = new System.Drawing.Size(4, 20);
			this.tb_SendComment.Multiline = true;
			this.tb_SendComment.Name = "tb_SendComment";
			this.tb_SendComment.Size = new System.Drawing.Size(369, 20);
			this.tb_SendComment.TabIndex = 8;
			this.tb_SendComment.WordWrap = false;
			this.tb_SendComment.TextChanged += new System.EventHandler(this.tb_SendComment_TextChanged);
			this.tb_SendComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_SendComment_KeyDown);
			// 
			// cmb_SendCommentColor
			// 
			this.cmb_SendCommentColor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmb_SendCommentColor.BackColor = System.Drawing.Color.GhostWhite;
			this.cmb_SendCommentColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmb_SendCommentColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_SendCommentColor.FormattingEnabled = true;
			this.cmb_SendCommentColor.Location = new System.Drawing.Point(109, 1);
			this.cmb_SendCommentColor.MaxDropDownItems = 20;
			this.cmb_SendCommentColor.Name = "cmb_SendCommentColor";
			this.cmb_SendCommentColor.Size = new System.Drawing.Size(37, 20);
			this.cmb_SendCommentColor.TabIndex = 10;
			this.cmb_SendCommentColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmb_SendCommentColor_DrawItem);
			// 
			// cmb_SendCommentSize
			// 
			this.cmb_SendCommentSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmb_SendCommentSize.BackColor = System.Drawing.Color.GhostWhite;
			this.cmb_SendCommentSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_SendCommentSize.FormattingEnabled = true;
			this.cmb_SendCommentSize.Location = new System.Drawing.Point(55, 1);
			this.cmb_SendCommentSize.Name = "cmb_SendCommentSize";
			this.cmb_SendCommentSize.Size = new System.Drawing.Size(48, 20);
			this.cmb_SendCommentSize.TabIndex = 11;
			// 
			// Control_CommentContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "Control_CommentContainer";
			this.Size = new System.Drawing.Size(610, 326);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.cms_CommentOption.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region メソッド（システム指定系）
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposing the components container also disposes the tooltip and the context menu
			// created on it; base.Dispose sits in finally so it runs even if that throws.
			if (disposing)
            {
                try
                {

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
			}
            else
            {
				base.Dispose(false);
			}
		}
		#endregion

		#region フィールド定義（メンバー）
		private SplitContainer splitContainer1;
		private CheckBox cb_Broadcast;
		private CheckBox cb_Presscast;
		private CheckBox cb_AnonymousWriting;
		private ComboBox cmb_SendCommentOption;
		private ComboBox cmb_SendCommentSound;
		private ComboBox cmb_SendCommentLocation;
		private ComboBox cmb_SendCommentColor;
		private ComboBox cmb_SendCommentSize;
		private TextBox tb_SendComment;
		private Button button_SendComment;
		private ContextMenuStrip cms_CommentOption;
		private ToolStripMenuItem tsmi_SetDefaultCommentOption;
		private ToolTip toolTip_UI;
		#endregion

		#region 受信コメント
		/// <summary>
		/// Backing delegate for MessageShowing. The Synchronized add and remove accessors lock on
		/// this instance while they combine or remove handlers.
		/// </summary>
		private Control_CommentContainer.MessageShowingEventHandler messageShowingHandler;
		public delegate void MessageShowingEventHandler(object sender, Control_CommentDGV.MessageShowingEventArgs e);
		public event Control_CommentContainer.MessageShowingEventHandler MessageShowing
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				messageShowingHandler = (Control_CommentContainer.MessageShowingEventHandler)System.Delegate.Combine(this.messageShowingHandler, value);
			}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove
			{
				messageShowingHandler = (Control_CommentContainer.MessageShowingEventHandler)System.Delegate.Remove(this.messageShowingHandler, value);
			}
		}
		protected void RaiseMessageShowing(object sender, Control_CommentDGV.MessageShowingEventArgs e)
		{
			Control_CommentContainer.MessageShowingEventHandler handler;
			// Copying to a local before the null check keeps a handler removed at the same moment
			// from making the call hit null.
			handler = this.messageShowingHandler;
			if (handler != null)
			{
				handler(sender, e);
			}

		}
		protected void OnMessageShowing(Control_CommentDGV.MessageShowingEventArgs e)
		{
			RaiseMessageShowing(this, e);
		}

		/// <summary>
		/// Re-raises a grid message with this control as the sender, so subscribers see the
		/// container rather than the grid.
		/// </summary>
		private void commentDGV_MessageShowingEvent(object sender, Control_CommentDGV.MessageShowingEventArgs e)
		{
			OnMessageShowing(e);
		}
		#endregion


		#region フィールド定義（プロパティ）
		public Control_CommentDGV CommentDGV
		{
			get
			{
				return commentDGV;
			}
		}
		#endregion

		/// <summary>
		/// Restores a saved position when one above zero is stored. Otherwise the splitter is
		/// placed 28 pixels above the bottom: a height of 326 gives 298, which leaves one compose
		/// row.
		/// </summary>
		public void InitialiseSplitterDistance()
		{
			if(appSetting.DGV.SplitterDistance > 0){
				splitContainer1.SplitterDistance = appSetting.DGV.SplitterDistance;
			}
			else{
				splitContainer1.SplitterDistance = splitContainer1.Size.Height - 28;
			}
		}

		/// <summary>
		/// Returns the compose bar to its one-row, ordinary-comment state. The widening by 19
		/// pixels undoes SetPresscastMode, and it depends on the checkbox still being visible, so
		/// it must come before the checkbox is hidden.
		/// </summary>
		public void InitialiseControlStatus()
		{
			this.SuspendLayout();
			tb_SendComment.SuspendLayout();
			if (cb_Presscast.Visible)
			{
				tb_SendComment.Size = new Size(tb_SendComment.Width + 19, tb_SendComment.Height);
				tb_SendComment.Location = new Point(tb_SendComment.Location.X - 19, tb_SendComment.Location.Y);
			}
			// If this unchecks the box, cb_Broadcast_CheckedChanged binds the premium location
			// list and disables the sound and option combos.
			cb_Broadcast.Checked = false;
			cb_Broadcast.Enabled = false;
			cb_Broadcast.Visible = false;
			cb_Presscast.Checked = false;
			cb_Presscast.Visible = false;
			cmb_SendCommentSound.Enabled = false;
			cmb_SendCommentSound.Visible = false;
			cmb_SendCommentOption.Enabled = false;
			cmb_SendCommentOption.Visible = false;

			tb_SendComment.Enabled = true;
			// Only the background is reset here; the send button stays disabled until
			// SetCommentSendingControlStatus enables it.
			tb_SendComment.BackColor = Color.GhostWhite;
			button_SendComment.Enabled = false;
			splitContainer1.Panel2MinSize = 24;
			tb_SendComment.ResumeLayout();
			this.ResumeLayout();
		}

		public void Close()
		{
			// Saves the splitter position so that the next InitialiseSplitterDistance can restore
			// it.
			appSetting.DGV.SplitterDistance = splitContainer1.SplitterDistance;
			CommentDGV.Close();
		}

		/// <summary>
		/// The grid receives the connection first. The send-result handler is attached to entry 0
		/// of the list in all-room mode, which is the connection Thread_SendComment uses there.
		/// </summary>
		public void SetNiconamaComment(ref NiconamaComment liveCommentBuff)
		{
			commentDGV.SetNiconamaComment(ref liveCommentBuff);
			liveComment = liveCommentBuff;

			if (appSetting.IsShowedAllRoomComments){
				lc_AllRoomsList[0].CommentSendingResult += new NicoMessageServerConnecter.CommentSendingResultEventHandler(liveComment_CommentSendingResultEvent);
			}
			else{
				liveComment.CommentSendingResult += new NicoMessageServerConnecter.CommentSendingResultEventHandler(liveComment_CommentSendingResultEvent);
			}
		}

		public Button GetActiveButton()
		{
			return button_SendComment;
		}

		/// <summary>
		/// Multiplies both minimum panel heights by an integer factor: ratio 2 turns 41 and 24 into
		/// 82 and 48. A second call multiplies again.
		/// </summary>
		public void ChangeDPI(int ratio)
		{
			splitContainer1.Panel1MinSize = splitContainer1.Panel1MinSize * ratio;
			splitContainer1.Panel2MinSize = splitContainer1.Panel2MinSize * ratio;
		}

		/// <summary>
		/// Sub grids get the compose bar disabled and return early. IsPremium is parsed as an
		/// integer, where 0 selects the general lists and any other value the premium lists. A Main
		/// grid whose connection is the presenter also gets the broadcaster controls and a two-row
		/// bar.
		/// </summary>
		public void SetCommentOptionStatus()
		{
			if(dgvType == DgvControlType.Sub){
				cb_Presscast.Enabled = false;
				cb_AnonymousWriting.Enabled = false;
				cmb_SendCommentLocation.Enabled = false;
				cmb_SendCommentColor.Enabled = false;
				cmb_SendCommentSize.Enabled = false;
				tb_SendComment.Enabled = false;
				button_SendComment.Enabled = false;
				return;
			}
			if (int.Parse(liveComment.PlayerStatus.User.IsPremium) == 0)
			{
				cmb_SendCommentLocation.DataSource = CommentCommand.ComboBox_SendCommentLocation_General;
				cmb_SendCommentSize.DataSource = CommentCommand.ComboBox_SendCommentSize_General;
				cmb_SendCommentColor.DataSource = CommentCommand.ComboBox_SendCommentColor_General;
			}
			else
			{
				if (dgvType == DgvControlType.Main && liveComment.IsPresenter)
				{
					cb_Broadcast.Visible = true;
					cb_Broadcast.Enabled = true;
					// If this checks the box, cb_Broadcast_CheckedChanged binds the broadcaster
					// location, sound and option lists and enables the sound and option combos.
					cb_Broadcast.Checked = true;
					cmb_SendCommentSound.Visible = true;
					cmb_SendCommentOption.Visible = true;
					splitContainer1.Panel2MinSize = 48;
					// Leaves 52 pixels for the two-row bar: a height of 326 puts the splitter at
					// 274.
					splitContainer1.SplitterDistance = splitContainer1.Size.Height - 52;
				}
				// 運営コメントのときは cb_Broadcast_CheckedChanged が入れた運営用の位置リストのまま
				if (!cb_Broadcast.Checked)
					cmb_SendCommentLocation.DataSource = CommentCommand.ComboBox_SendCommentLocation_Premium;
				// Size and color lists switch to premium whether or not broadcaster mode is on.
				cmb_SendCommentSize.DataSource = CommentCommand.ComboBox_SendCommentSize_Premium;
				cmb_SendCommentColor.DataSource = CommentCommand.ComboBox_SendCommentColor_Premium;
			}
		}

		/// <summary>
		/// Narrows the text box by 19 pixels and moves it right by 19 to make room for the
		/// backstage checkbox at x 171. Call it once between resets, because
		/// InitialiseControlStatus reverses exactly one shift.
		/// </summary>
		public void SetPresscastMode()
		{
			this.SuspendLayout();
			tb_SendComment.SuspendLayout();

			tb_SendComment.Size = new Size(tb_SendComment.Width - 19, tb_SendComment.Height);
			tb_SendComment.Location = new Point(tb_SendComment.Location.X + 19, tb_SendComment.Location.Y);
			cb_Presscast.Visible = true;

			tb_SendComment.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// Only Main grids enable sending. When the stream's Archive value is "1" the text box is
		/// disabled and the send button is left as it is.
		/// </summary>
		public void SetCommentSendingControlStatus()
		{
			if (dgvType == DgvControlType.Main){
				if (liveComment.PlayerStatus.Stream.Archive.Equals("1")){
					tb_SendComment.Enabled = false;
					return;
				}
				button_SendComment.Enabled = true;
			}
		}

		public void SetAnonymousWritingControlStatus()
		{
			cb_AnonymousWriting.Checked = appSetting.MyComment.AnonymousWriting;
		}

		/// <summary>
		/// Chooses the account type from the checkboxes: backstage wins over broadcaster, and if
		/// neither is checked the comment is ordinary.
		/// </summary>
		public WrittenCommentData SetWrittenCommentData()
		{
			AccountType accountType;

			if (cb_Presscast.Checked)
			{
				accountType = AccountType.BSP;
			}
			else if (cb_Broadcast.Checked)
			{
				accountType = AccountType.Owner;
			}
			else
			{
				accountType = AccountType.None;
			}

			return SetWrittenCommentData(accountType);
		}

		/// <summary>
		/// Builds the outgoing comment: anonymity, then location, size and color looked up by combo
		/// index, then the text after substitutions, then a name and sound for non-ordinary
		/// accounts.
		/// </summary>
		public WrittenCommentData SetWrittenCommentData(AccountType accountType)
		{
			WrittenCommentData wcd = null;
			int i;
			string name = null;

			bool anonymity = appSetting.MyComment.AnonymousWriting;

			// The first matching per-community entry overrides the global anonymity flag. An entry
			// matches when its CommunityNumber equals the stream's default community, or when it
			// is "Official" and the community type is Official.
			for (int j = 0; j < appSetting.MyComment.AnonymousWritingForCommunityList.Count; j++){
				if (liveComment.PlayerStatus.Stream.DefaultCommunity.Equals(appSetting.MyComment.AnonymousWritingForCommunityList[j].CommunityNumber) || (liveComment.LiveInfo.CommunityInfo.Type == NicoLibrary.NicoScraper.CommunityType.Official && appSetting.MyComment.AnonymousWritingForCommunityList[j].CommunityNumber == "Official")){
					anonymity = appSetting.MyComment.AnonymousWritingForCommunityList[j].State;
					break;
				}
			}

			wcd = new WrittenCommentData();
			wcd.Anonymity = anonymity;
			// Each combo index reads a CommentCommand array directly, so every array must be at
			// least as long as the list bound to its combo.
			wcd.Location = CommentCommand.Location[cmb_SendCommentLocation.SelectedIndex];
			wcd.Size = CommentCommand.Size[cmb_SendCommentSize.SelectedIndex];
			if (accountType == AccountType.BSP)
			{
				int colorIndex = cmb_SendCommentColor.SelectedIndex;
				// The backstage color array can be shorter than the index left over from another
				// list. An out-of-range index falls back to entry 0: index 5 with three backstage
				// colors uses entry 0.
				if (colorIndex >= CommentCommand.BSPColor.Length)
				{
					colorIndex = 0;
				}
				wcd.Color = CommentCommand.BSPColor[colorIndex];
			}
			else
			{
				wcd.Color = CommentCommand.Color[cmb_SendCommentColor.SelectedIndex];
			}
			wcd.Comment = tb_SendComment.Text;

			// Enabled rules run in list order, each on the result of the one before. Regex rules
			// use Regex.Replace and the others use ordinal String.Replace on every occurrence, so
			// rules a→b then b→c turn "a" into "c".
			for (i = 0; i < writingCommentSubstitution.SubstitutionClientList.Count; i++)
			{
				if (!writingCommentSubstitution.SubstitutionClientList[i].Status)
				{
					continue;
				}

				if (writingCommentSubstitution.SubstitutionClientList[i].IsRegex)
				{
					wcd.Comment = Regex.Replace(wcd.Comment, writingCommentSubstitution.SubstitutionClientList[i].OldValue, writingCommentSubstitution.SubstitutionClientList[i].NewValue);
					continue;
				}
				wcd.Comment = wcd.Comment.Replace(writingCommentSubstitution.SubstitutionClientList[i].OldValue, writingCommentSubstitution.SubstitutionClientList[i].NewValue);
			}

			if (accountType != AccountType.None)
			{
				// The name is set for backstage and broadcaster comments only, and falls back to
				// an empty string when no broadcaster name is configured.
				if (appSetting.MyComment.UseBroadcasterName && !string.IsNullOrEmpty(appSetting.MyComment.BroadcasterName))
				{
					name = appSetting.MyComment.BroadcasterName;
				}
				else
				{
					// Comment送信時にクライアントからは未指定だと、Argumentエラーが返ってきてしまうので、
					// 名前不明でも空文字を入れる
					name = string.Empty;
				}
				wcd.Name = name;
				// Only broadcaster comments carry a sound, taken from the sound combo's index.
				if (accountType == AccountType.Owner)
                {
					wcd.Sound = CommentCommand.Sound[cmb_SendCommentSound.SelectedIndex];
				}
			}

			return wcd;
		}

		/// <summary>
		/// Resets the compose options to their first entries. The sound combo is reset only for a
		/// presenter, because only a presenter has the broadcaster sound list bound.
		/// </summary>
		private void tsmi_SetDefaultCommentOption_Click(object sender, EventArgs e)
		{
			if (liveComment != null && liveComment.IsPresenter)
			{
				cmb_SendCommentSound.SelectedIndex = 0;
			}
			cmb_SendCommentLocation.SelectedIndex = 0;
			cmb_SendCommentColor.SelectedIndex = 0;
			cmb_SendCommentSize.SelectedIndex = 0;
		}

		/// <summary>
		/// Broadcaster mode swaps in the broadcaster location, sound and option lists and tints the
		/// text box. Turning it off restores the premium location list but leaves the sound and
		/// option lists bound and disabled.
		/// </summary>
		private void cb_Broadcast_CheckedChanged(object sender, EventArgs e)
		{
			if (cb_Broadcast.Checked)
			{
				cmb_SendCommentLocation.DataSource = CommentCommand.ComboBox_SendCommentLocation_Broadcaster;
				cmb_SendCommentSound.DataSource = CommentCommand.ComboBox_SendCommentSound_Broadcaster;
				cmb_SendCommentOption.DataSource = CommentCommand.ComboBox_SendCommentOption_Broadcaster;
				tb_SendComment.BackColor = Color.MistyRose;
				cmb_SendCommentSound.Enabled = true;
				cmb_SendCommentOption.Enabled = true;
			}
			else
			{
				cmb_SendCommentLocation.DataSource = CommentCommand.ComboBox_SendCommentLocation_Premium;
				tb_SendComment.BackColor = Color.GhostWhite;
				cmb_SendCommentSound.Enabled = false;
				cmb_SendCommentOption.Enabled = false;
			}
		}

		/// <summary>
		/// Works as a one-shot picker: any entry above 0 copies its CommentCommand.Option text into
		/// the box. Resetting to 0 raises this handler again, but the index check then stops it.
		/// </summary>
		private void cmb_SendCommentOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmb_SendCommentOption.SelectedIndex > 0)
			{
				tb_SendComment.Text = CommentCommand.Option[cmb_SendCommentOption.SelectedIndex];
				cmb_SendCommentOption.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Draws each color entry as a swatch from CommentCommand.ColorObj at the item index, so
		/// ColorObj must line up with whichever color list is bound. Index -1 means there is no
		/// item to draw.
		/// </summary>
		private void cmb_SendCommentColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			Brush colorBrush = null;
			Rectangle colorBounds;
			if (e.Index < 0)
			{
				return;
			}

			colorBrush = new SolidBrush(CommentCommand.ColorObj[e.Index]);

			// The swatch is inset 2 pixels at the left and top and 3 at the right and bottom:
			// bounds of 40×16 at (0,0) give 35×11 at (2,2).
			colorBounds = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 5, e.Bounds.Height - 5);

			e.DrawBackground();
			e.Graphics.FillRectangle(colorBrush, colorBounds);
			e.Graphics.DrawRectangle(Pens.Black, colorBounds);
			e.DrawFocusRectangle();

			colorBrush?.Dispose();
		}

		private void cb_AnonymousWriting_CheckedChanged(object sender, EventArgs e)
		{
			// Writes straight to the global setting; the per-community overrides in
			// SetWrittenCommentData still take precedence when a comment is sent.
			appSetting.MyComment.AnonymousWriting = cb_AnonymousWriting.Checked;
		}

		/// <summary>
		/// Backstage mode locks location, size and anonymity, binds the backstage color list and
		/// tints the box light blue. Turning it off rebinds the general or premium colors from
		/// IsPremium and unlocks those controls.
		/// </summary>
		private void cb_Presscast_CheckedChanged(object sender, EventArgs e)
		{

			if (cb_Presscast.Checked)
			{
				cmb_SendCommentLocation.Enabled = false;
				cmb_SendCommentSize.Enabled = false;
				cmb_SendCommentColor.DataSource = CommentCommand.ComboBox_SendCommentColor_Presscast;
				cb_AnonymousWriting.Enabled = false;
				tb_SendComment.BackColor = Color.LightBlue;
			}
			else
			{
				cmb_SendCommentLocation.Enabled = true;
				cmb_SendCommentSize.Enabled = true;
				if (int.Parse(liveComment.PlayerStatus.User.IsPremium) == 0)
				{
					cmb_SendCommentColor.DataSource = CommentCommand.ComboBox_SendCommentColor_General;
				}
				else
				{
					cmb_SendCommentColor.DataSource = CommentCommand.ComboBox_SendCommentColor_Premium;
				}
				cb_AnonymousWriting.Enabled = true;
				tb_SendComment.BackColor = Color.GhostWhite;
			}
		}

		private void tb_SendComment_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A with no other modifier selects all the text, and the key press is suppressed
			// so the text box does not handle it further.
			if (e.KeyData == (Keys.A | Keys.Control))
			{
				tb_SendComment.SelectAll();
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Turns the box red past a length limit: 1024 characters in broadcaster mode, otherwise 75
		/// when the anonymity checkbox is checked and 180 when it is not. At 100 characters the box
		/// is red if anonymous and white if not.
		/// </summary>
		private void tb_SendComment_TextChanged(object sender, EventArgs e)
		{
			int maxLength;
			if (cb_Broadcast.Checked)
			{
				if (tb_SendComment.Text.Length > 1024)
				{
					tb_SendComment.BackColor = Color.Red;
				}
                else
                {
					tb_SendComment.BackColor = Color.MistyRose;
				}
				return;
			}

			if (cb_AnonymousWriting.Checked) { maxLength = 75; }
			else{ maxLength = 180; }
			if (tb_SendComment.Text.Length > maxLength)
			{
				tb_SendComment.BackColor = Color.Red;
			}
			else if (cb_Presscast.Checked)
            {
				tb_SendComment.BackColor = Color.LightBlue;
			}
            else
            {
				tb_SendComment.BackColor = Color.White;
			}
		}

		/// <summary>
		/// Dispatches the typed comment and clears the box right away. ShowMessageBox later puts
		/// the last written comment back on a reported error.
		/// </summary>
		private void button_SendComment_Click(object sender, EventArgs e)
		{
			WrittenCommentData wcd = null;
			Thread thread_SendComment = null;
			Control_CommentDGV.MessageShowingEventArgs messageArgs = null;

			if (liveComment == null)
			{
				messageArgs = new Control_CommentDGV.MessageShowingEventArgs("サーバーに接続されていません");
				OnMessageShowing(messageArgs);
				return;
			}
			// Ignores the click unless the button or the text box has focus, and ignores empty
			// text.
			if (!(button_SendComment.Focused || tb_SendComment.Focused) || tb_SendComment.Text == string.Empty)
			{
				return;
			}

			// The busy cursor is reset in this method for the API path, and in AfterSendingComment
			// for the worker path.
			this.Cursor = Cursors.AppStarting;

			wcd = SetWrittenCommentData();
			if (cb_Broadcast.Checked || cb_Presscast.Checked)
			{
				// On success the post key is reset; on failure the connection's status message is
				// shown.
				if (!liveComment.SendCommentFromAPI(wcd))
				{
					messageArgs = new Control_CommentDGV.MessageShowingEventArgs(liveComment.WrittenComment.StatusMsg);
					OnMessageShowing(messageArgs);
				}
				else
                {
					liveComment.ResetPostkey();
				}
				this.Cursor = Cursors.Default;
			}
			else
			{
				thread_SendComment = new Thread(new ParameterizedThreadStart(Thread_SendComment));
				thread_SendComment.Start(wcd);
			}
			tb_SendComment.Clear();
		}

		/// <summary>
		/// Runs on the worker thread and sends through the same connection that SendingComment
		/// resolves to. BeginInvoke then posts the result back to the control's thread, which needs
		/// the control's handle to exist.
		/// </summary>
		private void Thread_SendComment(object wcData)
		{
			bool result;
			if (appSetting.IsShowedAllRoomComments)
			{
				result = lc_AllRoomsList[0].SendComment((WrittenCommentData)wcData);
			}
			else
			{
				result = liveComment.SendComment((WrittenCommentData)wcData);
			}

			SendCommentDelegate scd = new SendCommentDelegate(AfterSendingComment);
			BeginInvoke(scd, new object[] { result });
		}
		private delegate void SendCommentDelegate(bool result);

		/// <summary>
		/// Runs on the control's thread: on failure it shows the sending connection's status
		/// message, then it restores the cursor.
		/// </summary>
		private void AfterSendingComment(bool result)
		{
			Control_CommentDGV.MessageShowingEventArgs messageArgs = null;
			if (!result)
			{
				messageArgs = new Control_CommentDGV.MessageShowingEventArgs(SendingComment.WrittenComment.StatusMsg);
				OnMessageShowing(messageArgs);
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Message boxes are posted with BeginInvoke so they open on the control's thread. Status
		/// "4" allows one resend of the stored comment while IsRepeat is set, and a second "4"
		/// resets the count and the post key and reports the failure. Any unlisted status records
		/// the comment number and resets the count.
		/// </summary>
		private void liveComment_CommentSendingResultEvent(object sender, NicoMessageServerConnecter.CommentSendingResultEventArgs e)
		{
			if (e.Status == "8")
			{
				liveComment.SentCommentRepeatCount = 0;
				ShowMessageBoxDelegate smb = new ShowMessageBoxDelegate(ShowMessageBox);
				BeginInvoke(smb, new object[] { "文字数超過により書き込みできませんでした。" });
			}
			else if (e.Status == "4")
			{
				// 連続投稿でエラーになる場合、コメントを送りなおす
				if (SendingComment.WrittenComment.IsRepeat && liveComment.SentCommentRepeatCount < 1)
				{
					if (appSetting.IsShowedAllRoomComments){
						lc_AllRoomsList[0].SendComment(lc_AllRoomsList[0].WrittenComment, true);
					}else{
						liveComment.SendComment(liveComment.WrittenComment, true);
					}
					// The repeat counter stays on liveComment even when the resend went through
					// entry 0 of the list.
					liveComment.SentCommentRepeatCount++;
				}
				else
				{
					liveComment.SentCommentRepeatCount = 0;
					liveComment.ResetPostkey();
					ShowMessageBoxDelegate smb = new ShowMessageBoxDelegate(ShowMessageBox);
					BeginInvoke(smb, new object[] { "コメントの送信に失敗しました。しばらく時間をおいて、再度お試しください。" });
				}
			}
			else if (e.Status == "1")
			{
				liveComment.SentCommentRepeatCount = 0;
				ShowMessageBoxDelegate smb = new ShowMessageBoxDelegate(ShowMessageBox);
				BeginInvoke(smb, new object[] { "同じコメントを連続で投稿することはできません。" });
			}
			else
			{
				if (appSetting.IsShowedAllRoomComments)
				{
					// Stores the number from the server's result on the written comment only when
					// that result has a non-empty No.
					if (!string.IsNullOrEmpty(lc_AllRoomsList[0].WrittenComment.ResultCommentParam.No))
					{
						lc_AllRoomsList[0].WrittenComment.No = int.Parse(lc_AllRoomsList[0].WrittenComment.ResultCommentParam.No);
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(liveComment.WrittenComment.ResultCommentParam.No))
					{
						liveComment.WrittenComment.No = int.Parse(liveComment.WrittenComment.ResultCommentParam.No);
					}
				}

				liveComment.SentCommentRepeatCount = 0;
			}
		}

		/// <summary>
		/// Puts the last written comment back in the text box so it can be edited and sent again,
		/// then shows a modal error box.
		/// </summary>
		private void ShowMessageBox(string message)
		{
			tb_SendComment.Text = SendingComment.WrittenComment.Comment;
			MessageBox.Show(message, "コメント送信エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		private delegate void ShowMessageBoxDelegate(string message);

		private void splitContainer1_MouseMove(object sender, MouseEventArgs e)
		{
			Graphics g = null;
			System.Drawing.Drawing2D.LinearGradientBrush brushLeft = null;
			System.Drawing.Drawing2D.LinearGradientBrush brushTop = null;
			// The highlight is painted only while the cursor is over the splitter rectangle and
			// IsDrawSpliter is false.
			if (!IsDrawSpliter)
			{
				if (splitContainer1.SplitterRectangle.Contains(e.Location))
				{
					g = splitContainer1.CreateGraphics();

					/*градиентные кисти, для рисования теней при перемещении разделительной линии */

					// наложение тени левой границы
					System.Drawing.Rectangle rectLeft = new Rectangle(splitContainer1.SplitterRectangle.X, splitContainer1.SplitterRectangle.Y, splitContainer1.SplitterRectangle.Width / 2, splitContainer1.SplitterRectangle.Height);
					Color beginColorLeft = Color.DeepSkyBlue;
					Color endColorLeft = Color.FromArgb(160, beginColorLeft);
					Color transGray = Color.Transparent;
					// создание градиентной кисти на основе координат, и двух цветов, в указанных направлениях
					brushLeft = new System.Drawing.Drawing2D.LinearGradientBrush(rectLeft, transGray, endColorLeft, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

					// наложение тени верхней границы
					Color beginColorTop = Color.GhostWhite;
					Color endColorTop = Color.Transparent;
					brushTop = new System.Drawing.Drawing2D.LinearGradientBrush(splitContainer1.SplitterRectangle, endColorTop, beginColorTop, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

					// TileFlipX mirrors the left-half gradient across the rest of the splitter, so
					// the fill over the full rectangle gets matching edges on both sides.
					brushLeft.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipX;

					
					// заполнение градиентными тенями
					g.FillRectangle(brushLeft, splitContainer1.SplitterRectangle);
					g.FillRectangle(brushTop, splitContainer1.SplitterRectangle);

					brushLeft?.Dispose();
					brushTop?.Dispose();
					g.Dispose();

					// Setting the flag keeps further mouse moves from painting again until
					// MouseLeave clears it.
					IsDrawSpliter = true;
				}
			}
		}

		/// <summary>
		/// Invalidate repaints the split container and erases the painted highlight; clearing the
		/// flag lets the next hover draw it again.
		/// </summary>
		private void splitContainer1_MouseLeave(object sender, EventArgs e)
		{
			if (IsDrawSpliter)
			{
				splitContainer1.Invalidate();
				IsDrawSpliter = false;
			}
		}
	}
}
