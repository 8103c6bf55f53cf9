/*
 * Shows a dialog that lets the user edit per-community anonymous-writing settings in a
 * three-column grid. The main constructor keeps the caller's list, the current community number
 * and a remark string. Load copies each list entry into a row. The user can add the current
 * community, edit remarks, toggle the checkbox, delete rows from a right-click menu, or click a
 * number to open its page. Only OK writes back: it empties the same list object and refills it
 * from the grid, so the caller sees the result through its own reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using NicoLibrary;

namespace NiconamaCommentViewer
{
    // コミュニティ別書込み設定フォーム
    // コミュニティごとに184固定で書込みするかどうかを指定する
    // コミュニティ番号はchも可
    public class Form_AnonymousWritingForCommunity : Form
    {
        /// <summary>
        /// The caller's list itself, not a copy. OK clears and refills it in place, and Cancel
        /// never touches it.
        /// </summary>
        private List<AnonymousWritingForCommunity> anonymousWritingForCommunityList = null;
        /// <summary>
        /// When this is null or empty, the add button shows an error instead of adding a row.
        /// </summary>
        private string communityNum = null;
        /// <summary>
        /// Put into the remarks cell of a row added with the add button.
        /// </summary>
        private string remarks = null;

        private DataGridView dgv_AnonSetting;
        private Button button_AddCommunity;
        private Button button_Cancel;
        private Button button_OK;
        private ContextMenuStrip cms_AnonDgvCell;
        private ToolStripMenuItem tsmi_DeleteUserData;
        private DataGridViewLinkColumnEx Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewCheckBoxColumn Column4;
        private IContainer components;

        // コンストラクタ
        // anonWFCListBuff : コミュニティ別匿名設定のリスト
        // communityNumBuff : 現在接続中のコミュニティ番号
        // remarksBuff : 登録時に備考欄へ入れる文字列
        public Form_AnonymousWritingForCommunity(ref List<AnonymousWritingForCommunity> anonWFCListBuff, ref string communityNumBuff, ref string remarksBuff)
        {
            this.InitializeComponent();

            // Assigning a List reference shares the object, so changes made in button_OK_Click are
            // visible to the caller.
            anonymousWritingForCommunityList = anonWFCListBuff;
            communityNum = communityNumBuff;
            remarks = remarksBuff;
        }

        public Form_AnonymousWritingForCommunity()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgv_AnonSetting = new DataGridView();
            this.Column1 = new DataGridViewLinkColumnEx();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewCheckBoxColumn();
            this.button_Cancel = new Button();
            this.button_OK = new Button();
            this.cms_AnonDgvCell = new ContextMenuStrip(this.components);
            this.tsmi_DeleteUserData = new ToolStripMenuItem();
            this.button_AddCommunity = new Button();
            ((ISupportInitialize)(this.dgv_AnonSetting)).BeginInit();
            this.cms_AnonDgvCell.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv_AnonSetting
            // 
            this.dgv_AnonSetting.AllowUserToDeleteRows = false;
            this.dgv_AnonSetting.AllowUserToResizeColumns = false;
            this.dgv_AnonSetting.AllowUserToResizeRows = false;
            this.dgv_AnonSetting.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dgv_AnonSetting.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dgv_AnonSetting.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_AnonSetting.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_AnonSetting.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column4});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.GhostWhite;
            dataGridViewCellStyle2.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.Honeydew;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgv_AnonSetting.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_AnonSetting.Location = new Point(3, 32);
            this.dgv_AnonSetting.Name = "dgv_AnonSetting";
            this.dgv_AnonSetting.RowHeadersVisible = false;
            this.dgv_AnonSetting.RowTemplate.Height = 21;
            this.dgv_AnonSetting.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_AnonSetting.Size = new Size(278, 196);
            this.dgv_AnonSetting.TabIndex = 3;
            this.dgv_AnonSetting.MouseDown += new MouseEventHandler(this.dgv_AnonSetting_MouseDown);
            this.dgv_AnonSetting.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_AnonSetting_CellMouseClick);
            this.dgv_AnonSetting.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.dgv_AnonSetting_RowPrePaint);
            this.dgv_AnonSetting.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgv_AnonSetting_CellPainting);
            this.dgv_AnonSetting.CurrentCellDirtyStateChanged += new EventHandler(this.dgv_AnonSetting_CurrentCellDirtyStateChanged);
            this.dgv_AnonSetting.CellContentClick += new DataGridViewCellEventHandler(this.dgv_AnonSetting_CellContentClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "コミュニティ番号";
            this.Column1.MinimumWidth = 104;
            this.Column1.Name = "Column1";
            this.Column1.Resizable = DataGridViewTriState.True;
            this.Column1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column1.Width = 104;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "備考";
            this.Column2.MinimumWidth = 57;
            this.Column2.Name = "Column2";
            // 
            // Column4
            // 
            this.Column4.HeaderText = "匿名";
            this.Column4.MinimumWidth = 40;
            this.Column4.Name = "Column4";
            this.Column4.Resizable = DataGridViewTriState.False;
            this.Column4.Width = 40;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(204, 234);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_OK.Location = new Point(123, 234);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // cms_AnonDgvCell
            // 
            this.cms_AnonDgvCell.Items.AddRange(new ToolStripItem[] {
            this.tsmi_DeleteUserData});
            this.cms_AnonDgvCell.Name = "cms_AnonDgvCell";
            this.cms_AnonDgvCell.ShowImageMargin = false;
            this.cms_AnonDgvCell.Size = new Size(76, 26);
            // 
            // tsmi_DeleteUserData
            // 
            this.tsmi_DeleteUserData.Name = "tsmi_DeleteUserData";
            this.tsmi_DeleteUserData.Size = new Size(75, 22);
            this.tsmi_DeleteUserData.Text = "削除";
            this.tsmi_DeleteUserData.Click += new EventHandler(this.tsmi_DeleteUserData_Click);
            // 
            // button_AddCommunity
            // 
            this.button_AddCommunity.Location = new Point(3, 3);
            this.button_AddCommunity.Name = "button_AddCommunity";
            this.button_AddCommunity.Size = new Size(200, 23);
            this.button_AddCommunity.TabIndex = 6;
            this.button_AddCommunity.Text = "現在接続中のコミュニティを登録する";
            this.button_AddCommunity.UseVisualStyleBackColor = true;
            this.button_AddCommunity.Click += new EventHandler(this.button_AddCommunity_Click);
            // 
            // Form_AnonymousWritingForCommunity
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(284, 263);
            this.ControlBox = false;
            this.Controls.Add(this.button_AddCommunity);
            this.Controls.Add(this.dgv_AnonSetting);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.MinimumSize = new Size(222, 300);
            this.Name = "Form_AnonymousWritingForCommunity";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "コミュニティ別書き込み設定";
            this.Load += new EventHandler(this.Form_AnonymousWritingForCommunity_Load);
            this.Shown += new EventHandler(this.Form_AnonymousWritingForCommunity_Shown);
            ((ISupportInitialize)(this.dgv_AnonSetting)).EndInit();
            this.cms_AnonDgvCell.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // セル内容を設定
        private void Form_AnonymousWritingForCommunity_Load(object sender, EventArgs e)
        {
            // Values are passed in grid column order (number, remarks, checkbox state), so rows
            // appear in list order.
            for (int index = 0; index < anonymousWritingForCommunityList.Count; index++)
            {
                this.dgv_AnonSetting.Rows.Add(anonymousWritingForCommunityList[index].CommunityNumber, anonymousWritingForCommunityList[index].Remarks, anonymousWritingForCommunityList[index].State);
            }
        }

        // 表示後、dgv_AnonSettingの選択解除
        private void Form_AnonymousWritingForCommunity_Shown(object sender, EventArgs e)
        {
            // DataGridView selects the first cell when it is populated, so the highlight is
            // cleared once the form is visible.
            this.dgv_AnonSetting.ClearSelection();
        }

        // クリックで現在接続中のコミュニティをdgv_AnonSettingに追加
        private void button_AddCommunity_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.communityNum))
            {
                // 既にあるかどうかの判定
                for (int i = 0; i < this.dgv_AnonSetting.Rows.Count - 1; i++)
                {
                    // Convert.ToString turns a null cell into an empty string, so blank rows never
                    // match. The loop bound skips the trailing new-row placeholder, and the
                    // comparison is exact and case-sensitive.
                    if (this.communityNum.Equals(Convert.ToString(this.dgv_AnonSetting.Rows[i].Cells[0].Value)))
                    {
                        MessageBox.Show("すでに登録されています。", "コミュニティ登録エラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // A newly added community starts with the anonymous checkbox ticked.
                this.dgv_AnonSetting.Rows.Add(this.communityNum, this.remarks, true);
                this.dgv_AnonSetting.ClearSelection();
            }
            else
            {
                MessageBox.Show("コミュニティ番号が取得できていません。", "コミュニティ登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // セル描画
        private void dgv_AnonSetting_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have index -1 and are left to default painting, as are passes that
            // don't include the background.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0
                && (e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                Rectangle rect = e.ClipBounds;
                // The full cell is painted first, then a light gray line is drawn along its bottom
                // edge, because SingleVertical borders give no horizontal separator.
                e.Paint(rect, e.PaintParts);
                // 罫線描く
                int left = e.CellBounds.X;
                // For example, a cell at X=10, Y=21, 104x21 gets a line from (10,41) to (112,41):
                // the line stops 2 px short of the right edge and sits on the last pixel row.
                int right = e.CellBounds.X + e.CellBounds.Width - 2;
                int bottom = e.CellBounds.Y + e.CellBounds.Height - 1;
                e.Graphics.DrawLine(Pens.Gainsboro, left, bottom, right, bottom);
                // This suppresses the grid's own painting, which would otherwise draw over the
                // line.
                e.Handled = true;
            }
        }

        // 編集中の値を即時確定
        private void dgv_AnonSetting_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            Point currentCell = dgv_AnonSetting.CurrentCellAddress;
            // Only column index 1 (remarks) is committed here; the checkbox column is index 2.
            if (currentCell.X == 1 && dgv_AnonSetting.IsCurrentCellDirty)
            {
                dgv_AnonSetting.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        // 行描画時にフォーカス枠を描かない
        private void dgv_AnonSetting_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Removing the Focus bit stops the dotted focus rectangle from being drawn on any row.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
        }

        // コミュニティ,チャンネルのページをブラウザで開く
        private void dgv_AnonSetting_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string buff = null;
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // "co…" opens the community URL and "ch…" opens the channel URL, keeping the full
                // number, e.g. "co123" becomes ".../community/co123". Any other text returns
                // without opening anything.
                buff = this.dgv_AnonSetting.Rows[e.RowIndex].Cells[0].Value.ToString();

                if (buff.StartsWith("co"))
                {
                    buff = "http://com.nicovideo.jp/community/co" + buff.Remove(0, 2);
                }
                else if (buff.StartsWith("ch"))
                {
                    buff = "http://ch.nicovideo.jp/channel/ch" + buff.Remove(0, 2);
                }
                else
                {
                    return;
                }

                BrowserSetting.OpenBrowser(buff);
            }
        }

        // 空白領域クリックで選択解除
        private void dgv_AnonSetting_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTest = this.dgv_AnonSetting.HitTest(e.X, e.Y);

            // None means the click landed outside every cell and header, i.e. in the empty area
            // below the rows.
            if (hitTest.Type == DataGridViewHitTestType.None)
            {
                this.dgv_AnonSetting.ClearSelection();
            }
        }

        // 右クリック時に選択処理
        private void dgv_AnonSetting_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 選択行が複数のときは選択を変えずに右クリックメニューを出す
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // With zero or one row selected, the clicked row becomes the only selection. With
                // several selected, the selection is kept so the delete acts on all of them.
                if (this.dgv_AnonSetting.SelectedRows.Count <= 1)
                {
                    this.dgv_AnonSetting.ClearSelection();
                    this.dgv_AnonSetting.Rows[e.RowIndex].Selected = true;
                }

                var pos = Cursor.Position;

                // The menu opens at the screen cursor position, not through the grid's
                // ContextMenuStrip property.
                this.cms_AnonDgvCell.Show(pos.X, pos.Y);
            }
        }

        // 選択行を後ろから削除
        private void tsmi_DeleteUserData_Click(object sender, EventArgs e)
        {
            int SelectedRowCount = this.dgv_AnonSetting.SelectedRows.Count;
            int selectedRowIndex;

            // Each row's Index is read just before it is removed, so the value reflects the rows
            // already deleted.
            for (int i = (SelectedRowCount - 1); i >= 0; i--)
            {
                selectedRowIndex = this.dgv_AnonSetting.SelectedRows[i].Index;

                // 新規行(行追加用セル)は削除できない
                if (selectedRowIndex == this.dgv_AnonSetting.Rows.Count - 1)
                {
                    continue;
                }
                this.dgv_AnonSetting.Rows.RemoveAt(selectedRowIndex);
            }
            this.dgv_AnonSetting.ClearSelection();
        }

        // OKボタン
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The list is emptied first, so rows deleted in the grid disappear from it and it ends
            // up holding exactly the kept rows.
            this.anonymousWritingForCommunityList.Clear();

            AnonymousWritingForCommunity entry = null;

            // dgvの行数 - 1は新規行を除いた行数
            for (int row = 0; row < this.dgv_AnonSetting.Rows.Count - 1; row++)
            {
                // コミュニティ番号が空の行は除外
                if (this.dgv_AnonSetting.Rows[row].Cells[0].Value == null || this.dgv_AnonSetting.Rows[row].Cells[0].Value.ToString() == String.Empty)
                {
                    continue;
                }

                entry = new AnonymousWritingForCommunity();
                entry.CommunityNumber = this.dgv_AnonSetting.Rows[row].Cells[0].Value.ToString();

                // A null remarks cell leaves Remarks at whatever the new entry defaults to.
                if (this.dgv_AnonSetting.Rows[row].Cells[1].Value != null)
                {
                    entry.Remarks = this.dgv_AnonSetting.Rows[row].Cells[1].Value.ToString();
                }

                // A null checkbox value counts as not anonymous. Rows from Load or the add button
                // always hold a bool.
                entry.State = this.dgv_AnonSetting.Rows[row].Cells[2].Value != null ? (bool)this.dgv_AnonSetting.Rows[row].Cells[2].Value : false;
                this.anonymousWritingForCommunityList.Add(entry);
            }

            // Setting DialogResult before Close lets a ShowDialog caller tell OK apart from
            // Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // キャンセルボタン
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // The list is left exactly as it was passed in, discarding every grid edit.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
