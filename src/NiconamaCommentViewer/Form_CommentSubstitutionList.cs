/*
 * Lets the user edit two comment substitution lists, one for display and one for writing, each on
 * its own tab with an entry row, a grid and a right-click delete menu. The constructor keeps the
 * caller's two CommentSubstitution objects and builds editing objects from them, and Load fills
 * each grid from its editing object. A header click reads the grid back into its editing object,
 * sorts it and redraws the grid. OK reads both grids and replaces the entries of the caller's
 * objects, while Cancel closes without touching them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NiconamaCommentViewer
{
    /// <summary>
    /// コメント置換文字列一覧フォーム
    /// 表示用と書き込み用の置換リストをコピーの上で編集し、OKで呼び出し元のリストへ書き戻す
    /// </summary>
    public partial class Form_CommentSubstitutionList : Form
    {
        #region フィールド
        /// <summary>
        /// 呼び出し元の表示用置換リスト(OKで書き戻す)
        /// </summary>
        private CommentSubstitution displaySubstitution = null;
        /// <summary>
        /// 呼び出し元の書き込み用置換リスト(OKで書き戻す)
        /// </summary>
        private CommentSubstitution writingSubstitution = null;
        /// <summary>
        /// 編集用の表示用置換リスト(キャンセルで捨てる)
        /// </summary>
        private CommentSubstitution displayEditing = null;
        /// <summary>
        /// 編集用の書き込み用置換リスト(キャンセルで捨てる)
        /// </summary>
        private CommentSubstitution writingEditing = null;

        private IContainer components = null;
        private TabControl tabControl_Subst;
        private TabPage tabPage_Display;
        private TabPage tabPage_Writing;
        private DataGridView dgv_DisplaySubst;
        private DataGridView dgv_WritingSubst;
        private DataGridViewTextBoxColumn Column_DisplayOldValue;
        private DataGridViewTextBoxColumn Column_DisplayNewValue;
        private DataGridViewCheckBoxColumn Column_DisplayIsRegex;
        private DataGridViewCheckBoxColumn Column_DisplayStatus;
        private DataGridViewTextBoxColumn Column_WritingOldValue;
        private DataGridViewTextBoxColumn Column_WritingNewValue;
        private DataGridViewCheckBoxColumn Column_WritingIsRegex;
        private DataGridViewCheckBoxColumn Column_WritingStatus;
        private TextBox textBox_DisplayOldValue;
        private TextBox textBox_DisplayNewValue;
        private TextBox textBox_WritingOldValue;
        private TextBox textBox_WritingNewValue;
        private Label label_DisplayArrow;
        private Label label_WritingArrow;
        private Button button_DisplayAdd;
        private Button button_WritingAdd;
        private Button button_OK;
        private Button button_Cancel;
        private ContextMenuStrip cms_SubstDgvCell;
        private ToolStripMenuItem tsmi_DeleteSubst;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowIcon">フォームアイコン</param>
        /// <param name="topMost">最前面に表示するかどうか</param>
        /// <param name="displaySubst">表示用置換リスト</param>
        /// <param name="writingSubst">書き込み用置換リスト</param>
        public Form_CommentSubstitutionList(ref Icon windowIcon, bool topMost, ref CommentSubstitution displaySubst, ref CommentSubstitution writingSubst)
        {
            InitializeComponent();

            Icon = windowIcon;
            TopMost = topMost;
            displaySubstitution = displaySubst;
            writingSubstitution = writingSubst;
            // The grids are filled from these editing objects, so Cancel leaves the caller's lists
            // as they were.
            displayEditing = new CommentSubstitution(ref displaySubst);  //キャンセルで元のリストが残るようにコピーを編集する
            writingEditing = new CommentSubstitution(ref writingSubst);
        }
        #endregion

        /// <summary>
        /// The context menu is created with the components container, so disposing the container
        /// also disposes the menu.
        /// </summary>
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
        /// Both grids and both add buttons share the same handlers, which tell the tabs apart by
        /// sender. The text columns use Programmatic sort mode, so a header click does not sort on
        /// its own and dgv_Subst_ColumnHeaderMouseClick does the sorting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tabControl_Subst = new TabControl();
            this.tabPage_Display = new TabPage();
            this.tabPage_Writing = new TabPage();
            this.dgv_DisplaySubst = new DataGridView();
            this.dgv_WritingSubst = new DataGridView();
            this.Column_DisplayOldValue = new DataGridViewTextBoxColumn();
            this.Column_DisplayNewValue = new DataGridViewTextBoxColumn();
            this.Column_DisplayIsRegex = new DataGridViewCheckBoxColumn();
            this.Column_DisplayStatus = new DataGridViewCheckBoxColumn();
            this.Column_WritingOldValue = new DataGridViewTextBoxColumn();
            this.Column_WritingNewValue = new DataGridViewTextBoxColumn();
            this.Column_WritingIsRegex = new DataGridViewCheckBoxColumn();
            this.Column_WritingStatus = new DataGridViewCheckBoxColumn();
            this.textBox_DisplayOldValue = new TextBox();
            this.textBox_DisplayNewValue = new TextBox();
            this.textBox_WritingOldValue = new TextBox();
            this.textBox_WritingNewValue = new TextBox();
            this.label_DisplayArrow = new Label();
            this.label_WritingArrow = new Label();
            this.button_DisplayAdd = new Button();
            this.button_WritingAdd = new Button();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.cms_SubstDgvCell = new ContextMenuStrip(this.components);
            this.tsmi_DeleteSubst = new ToolStripMenuItem();
            this.tabControl_Subst.SuspendLayout();
            this.tabPage_Display.SuspendLayout();
            this.tabPage_Writing.SuspendLayout();
            ((ISupportInitialize)(this.dgv_DisplaySubst)).BeginInit();
            ((ISupportInitialize)(this.dgv_WritingSubst)).BeginInit();
            this.cms_SubstDgvCell.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Subst
            // 
            this.tabControl_Subst.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.tabControl_Subst.Controls.Add(this.tabPage_Display);
            this.tabControl_Subst.Controls.Add(this.tabPage_Writing);
            this.tabControl_Subst.Location = new Point(3, 3);
            this.tabControl_Subst.Name = "tabControl_Subst";
            this.tabControl_Subst.SelectedIndex = 0;
            this.tabControl_Subst.Size = new Size(438, 318);
            this.tabControl_Subst.TabIndex = 0;
            // 
            // tabPage_Display
            // 
            this.tabPage_Display.Controls.Add(this.textBox_DisplayOldValue);
            this.tabPage_Display.Controls.Add(this.label_DisplayArrow);
            this.tabPage_Display.Controls.Add(this.textBox_DisplayNewValue);
            this.tabPage_Display.Controls.Add(this.button_DisplayAdd);
            this.tabPage_Display.Controls.Add(this.dgv_DisplaySubst);
            this.tabPage_Display.Location = new Point(4, 22);
            this.tabPage_Display.Name = "tabPage_Display";
            this.tabPage_Display.Padding = new Padding(3);
            this.tabPage_Display.Size = new Size(430, 292);
            this.tabPage_Display.TabIndex = 0;
            this.tabPage_Display.Text = "表示";
            this.tabPage_Display.UseVisualStyleBackColor = true;
            // 
            // tabPage_Writing
            // 
            this.tabPage_Writing.Controls.Add(this.textBox_WritingOldValue);
            this.tabPage_Writing.Controls.Add(this.label_WritingArrow);
            this.tabPage_Writing.Controls.Add(this.textBox_WritingNewValue);
            this.tabPage_Writing.Controls.Add(this.button_WritingAdd);
            this.tabPage_Writing.Controls.Add(this.dgv_WritingSubst);
            this.tabPage_Writing.Location = new Point(4, 22);
            this.tabPage_Writing.Name = "tabPage_Writing";
            this.tabPage_Writing.Padding = new Padding(3);
            this.tabPage_Writing.Size = new Size(430, 292);
            this.tabPage_Writing.TabIndex = 1;
            this.tabPage_Writing.Text = "書き込み";
            this.tabPage_Writing.UseVisualStyleBackColor = true;
            // 
            // textBox_DisplayOldValue
            // 
            this.textBox_DisplayOldValue.Location = new Point(6, 8);
            this.textBox_DisplayOldValue.Name = "textBox_DisplayOldValue";
            this.textBox_DisplayOldValue.Size = new Size(160, 19);
            this.textBox_DisplayOldValue.TabIndex = 0;
            // 
            // label_DisplayArrow
            // 
            this.label_DisplayArrow.AutoSize = true;
            this.label_DisplayArrow.Location = new Point(170, 11);
            this.label_DisplayArrow.Name = "label_DisplayArrow";
            this.label_DisplayArrow.Size = new Size(17, 12);
            this.label_DisplayArrow.Text = "→";
            // 
            // textBox_DisplayNewValue
            // 
            this.textBox_DisplayNewValue.Location = new Point(190, 8);
            this.textBox_DisplayNewValue.Name = "textBox_DisplayNewValue";
            this.textBox_DisplayNewValue.Size = new Size(160, 19);
            this.textBox_DisplayNewValue.TabIndex = 1;
            // 
            // button_DisplayAdd
            // 
            this.button_DisplayAdd.Location = new Point(356, 6);
            this.button_DisplayAdd.Name = "button_DisplayAdd";
            this.button_DisplayAdd.Size = new Size(68, 23);
            this.button_DisplayAdd.TabIndex = 2;
            this.button_DisplayAdd.Text = "追加";
            this.button_DisplayAdd.UseVisualStyleBackColor = true;
            this.button_DisplayAdd.Click += new EventHandler(this.button_Add_Click);
            // 
            // dgv_DisplaySubst
            // 
            this.dgv_DisplaySubst.AllowUserToAddRows = false;
            this.dgv_DisplaySubst.AllowUserToDeleteRows = false;
            this.dgv_DisplaySubst.AllowUserToResizeRows = false;
            this.dgv_DisplaySubst.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dgv_DisplaySubst.BackgroundColor = Color.GhostWhite;
            this.dgv_DisplaySubst.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_DisplaySubst.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_DisplayOldValue,
            this.Column_DisplayNewValue,
            this.Column_DisplayIsRegex,
            this.Column_DisplayStatus});
            this.dgv_DisplaySubst.Location = new Point(6, 35);
            this.dgv_DisplaySubst.Name = "dgv_DisplaySubst";
            this.dgv_DisplaySubst.RowHeadersVisible = false;
            this.dgv_DisplaySubst.RowTemplate.Height = 21;
            this.dgv_DisplaySubst.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_DisplaySubst.Size = new Size(418, 251);
            this.dgv_DisplaySubst.TabIndex = 3;
            this.dgv_DisplaySubst.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_Subst_CellMouseClick);
            this.dgv_DisplaySubst.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_Subst_ColumnHeaderMouseClick);
            // 
            // Column_DisplayOldValue
            // 
            this.Column_DisplayOldValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_DisplayOldValue.HeaderText = "変更前";
            this.Column_DisplayOldValue.Name = "Column_DisplayOldValue";
            this.Column_DisplayOldValue.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // Column_DisplayNewValue
            // 
            this.Column_DisplayNewValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_DisplayNewValue.HeaderText = "変更後";
            this.Column_DisplayNewValue.Name = "Column_DisplayNewValue";
            this.Column_DisplayNewValue.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // Column_DisplayIsRegex
            // 
            this.Column_DisplayIsRegex.HeaderText = "正規表現";
            this.Column_DisplayIsRegex.Name = "Column_DisplayIsRegex";
            this.Column_DisplayIsRegex.Resizable = DataGridViewTriState.False;
            this.Column_DisplayIsRegex.Width = 60;
            // 
            // Column_DisplayStatus
            // 
            this.Column_DisplayStatus.HeaderText = "有効";
            this.Column_DisplayStatus.Name = "Column_DisplayStatus";
            this.Column_DisplayStatus.Resizable = DataGridViewTriState.False;
            this.Column_DisplayStatus.Width = 40;
            // 
            // textBox_WritingOldValue
            // 
            this.textBox_WritingOldValue.Location = new Point(6, 8);
            this.textBox_WritingOldValue.Name = "textBox_WritingOldValue";
            this.textBox_WritingOldValue.Size = new Size(160, 19);
            this.textBox_WritingOldValue.TabIndex = 0;
            // 
            // label_WritingArrow
            // 
            this.label_WritingArrow.AutoSize = true;
            this.label_WritingArrow.Location = new Point(170, 11);
            this.label_WritingArrow.Name = "label_WritingArrow";
            this.label_WritingArrow.Size = new Size(17, 12);
            this.label_WritingArrow.Text = "→";
            // 
            // textBox_WritingNewValue
            // 
            this.textBox_WritingNewValue.Location = new Point(190, 8);
            this.textBox_WritingNewValue.Name = "textBox_WritingNewValue";
            this.textBox_WritingNewValue.Size = new Size(160, 19);
            this.textBox_WritingNewValue.TabIndex = 1;
            // 
            // button_WritingAdd
            // 
            this.button_WritingAdd.Location = new Point(356, 6);
            this.button_WritingAdd.Name = "button_WritingAdd";
            this.button_WritingAdd.Size = new Size(68, 23);
            this.button_WritingAdd.TabIndex = 2;
            this.button_WritingAdd.Text = "追加";
            this.button_WritingAdd.UseVisualStyleBackColor = true;
            this.button_WritingAdd.Click += new EventHandler(this.button_Add_Click);
            // 
            // dgv_WritingSubst
            // 
            this.dgv_WritingSubst.AllowUserToAddRows = false;
            this.dgv_WritingSubst.AllowUserToDeleteRows = false;
            this.dgv_WritingSubst.AllowUserToResizeRows = false;
            this.dgv_WritingSubst.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.dgv_WritingSubst.BackgroundColor = Color.GhostWhite;
            this.dgv_WritingSubst.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_WritingSubst.Columns.AddRange(new DataGridViewColumn[] {
            this.Column_WritingOldValue,
            this.Column_WritingNewValue,
            this.Column_WritingIsRegex,
            this.Column_WritingStatus});
            this.dgv_WritingSubst.Location = new Point(6, 35);
            this.dgv_WritingSubst.Name = "dgv_WritingSubst";
            this.dgv_WritingSubst.RowHeadersVisible = false;
            this.dgv_WritingSubst.RowTemplate.Height = 21;
            this.dgv_WritingSubst.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv_WritingSubst.Size = new Size(418, 251);
            this.dgv_WritingSubst.TabIndex = 3;
            this.dgv_WritingSubst.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_Subst_CellMouseClick);
            this.dgv_WritingSubst.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgv_Subst_ColumnHeaderMouseClick);
            // 
            // Column_WritingOldValue
            // 
            this.Column_WritingOldValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_WritingOldValue.HeaderText = "変更前";
            this.Column_WritingOldValue.Name = "Column_WritingOldValue";
            this.Column_WritingOldValue.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // Column_WritingNewValue
            // 
            this.Column_WritingNewValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column_WritingNewValue.HeaderText = "変更後";
            this.Column_WritingNewValue.Name = "Column_WritingNewValue";
            this.Column_WritingNewValue.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // Column_WritingIsRegex
            // 
            this.Column_WritingIsRegex.HeaderText = "正規表現";
            this.Column_WritingIsRegex.Name = "Column_WritingIsRegex";
            this.Column_WritingIsRegex.Resizable = DataGridViewTriState.False;
            this.Column_WritingIsRegex.Width = 60;
            // 
            // Column_WritingStatus
            // 
            this.Column_WritingStatus.HeaderText = "有効";
            this.Column_WritingStatus.Name = "Column_WritingStatus";
            this.Column_WritingStatus.Resizable = DataGridViewTriState.False;
            this.Column_WritingStatus.Width = 40;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_OK.Location = new Point(285, 327);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.button_Cancel.Location = new Point(366, 327);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "キャンセル";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new EventHandler(this.button_Cancel_Click);
            // 
            // cms_SubstDgvCell
            // 
            this.cms_SubstDgvCell.Items.AddRange(new ToolStripItem[] {
            this.tsmi_DeleteSubst});
            this.cms_SubstDgvCell.Name = "cms_SubstDgvCell";
            this.cms_SubstDgvCell.ShowImageMargin = false;
            this.cms_SubstDgvCell.Size = new Size(76, 26);
            // 
            // tsmi_DeleteSubst
            // 
            this.tsmi_DeleteSubst.Name = "tsmi_DeleteSubst";
            this.tsmi_DeleteSubst.Size = new Size(75, 22);
            this.tsmi_DeleteSubst.Text = "削除";
            this.tsmi_DeleteSubst.Click += new EventHandler(this.tsmi_DeleteSubst_Click);
            // 
            // Form_CommentSubstitutionList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 356);
            this.Controls.Add(this.tabControl_Subst);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.MinimumSize = new Size(380, 250);
            this.Name = "Form_CommentSubstitutionList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "コメント置換文字列一覧";
            this.Load += new EventHandler(this.Form_CommentSubstitutionList_Load);
            this.tabControl_Subst.ResumeLayout(false);
            this.tabPage_Display.ResumeLayout(false);
            this.tabPage_Display.PerformLayout();
            this.tabPage_Writing.ResumeLayout(false);
            this.tabPage_Writing.PerformLayout();
            ((ISupportInitialize)(this.dgv_DisplaySubst)).EndInit();
            ((ISupportInitialize)(this.dgv_WritingSubst)).EndInit();
            this.cms_SubstDgvCell.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region 最前面表示
        /// <summary>
        /// 最前面に表示するかどうかを変える
        /// </summary>
        /// <param name="topMost">最前面に表示するかどうか</param>
        public void SetTopMost(bool topMost)
        {
            TopMost = topMost;
        }
        #endregion

        #region 一覧の表示と読み取り
        /// <summary>
        /// フォームロード時に両方の一覧を表示
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Form_CommentSubstitutionList_Load(object sender, EventArgs e)
        {
            // Each grid shows its editing object, never the caller's object.
            ShowSubstitutionList(dgv_DisplaySubst, displayEditing);
            ShowSubstitutionList(dgv_WritingSubst, writingEditing);
        }

        /// <summary>
        /// 置換リストを一覧に表示する
        /// </summary>
        /// <param name="dgv">表示先の一覧</param>
        /// <param name="cs">表示する置換リスト</param>
        private void ShowSubstitutionList(DataGridView dgv, CommentSubstitution cs)
        {
            // Clearing first lets this run again after a sort without duplicating rows. The cell
            // order is old value, new value, regex flag, enabled flag, and ReadSubstitutionList
            // reads the cells back by that index.
            dgv.Rows.Clear();
            foreach (CommentSubstitution.SubstitutionClient sc in cs.SubstitutionClientList)
                dgv.Rows.Add(sc.OldValue, sc.NewValue, sc.IsRegex, sc.Status);

            // 比較クラスは変更前を0、変更後を2として扱うので、列番号の2倍が並び替え対象の番号
            for (int col = 0; col < 2; col++)
                dgv.Columns[col].HeaderCell.SortGlyphDirection = (col * 2 == cs.CurrentOrderColumn) ? cs.CurrentOrder : SortOrder.None;
            // A refilled grid starts with no highlighted row, so a later right-click selects the
            // row that was clicked.
            dgv.ClearSelection();
        }

        /// <summary>
        /// 一覧で編集された内容を置換リストに読み取る。変更前が空の行は除く
        /// </summary>
        /// <param name="dgv">読み取る一覧</param>
        /// <param name="cs">読み取り先の置換リスト</param>
        private void ReadSubstitutionList(DataGridView dgv, CommentSubstitution cs)
        {
            dgv.EndEdit();  //編集中のセルを確定
            // The list is rebuilt from the grid rows, so rows deleted in the grid disappear from
            // it and edited cells replace the old entries.
            cs.SubstitutionClientList.Clear();
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Convert.ToString turns a null cell into an empty string, so a row whose old
                // value was erased is dropped here, both on OK and before a sort.
                if (string.IsNullOrEmpty(Convert.ToString(row.Cells[0].Value)))
                    continue;

                CommentSubstitution.SubstitutionClient sc = new CommentSubstitution.SubstitutionClient();
                sc.OldValue = Convert.ToString(row.Cells[0].Value);
                sc.NewValue = Convert.ToString(row.Cells[1].Value);
                // Convert.ToBoolean turns a null cell into false, so an unset checkbox reads as
                // not regex or not enabled.
                sc.IsRegex = Convert.ToBoolean(row.Cells[2].Value);
                sc.Status = Convert.ToBoolean(row.Cells[3].Value);
                cs.SubstitutionClientList.Add(sc);
            }
        }
        #endregion

        #region 追加・削除・並び替え
        /// <summary>
        /// 追加ボタンクリックで入力された置換を一覧に追加
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_Add_Click(object sender, EventArgs e)
        {
            // One handler serves both tabs, and the sender picks which grid and text boxes are
            // used.
            bool isDisplay = (sender == button_DisplayAdd);  //表示タブの追加ボタンかどうか
            DataGridView dgv = isDisplay ? dgv_DisplaySubst : dgv_WritingSubst;
            TextBox oldValue = isDisplay ? textBox_DisplayOldValue : textBox_WritingOldValue;
            TextBox newValue = isDisplay ? textBox_DisplayNewValue : textBox_WritingNewValue;

            if (oldValue.Text == string.Empty)  //変更前が空なら追加しない
                return;

            // 追加した置換は文字列一致で有効
            dgv.Rows.Add(oldValue.Text, newValue.Text, false, true);
            // The new row is appended at the bottom even when a sort glyph is shown; the order is
            // applied again only on the next header click.
            dgv.ClearSelection();
            oldValue.Text = string.Empty;
            newValue.Text = string.Empty;
        }

        /// <summary>
        /// 右クリックで行を選択してメニューを出す
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_Subst_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // 選択行が複数のときは選択を変えずに右クリックメニューを出す
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // RowIndex is -1 on the header row, which the check above excludes. With zero or
                // one row selected, the clicked row becomes the only selection, so the delete item
                // acts on it.
                if (dgv.SelectedRows.Count <= 1)
                {
                    dgv.ClearSelection();
                    dgv.Rows[e.RowIndex].Selected = true;
                }

                // Cursor.Position is in screen coordinates, which is what
                // ContextMenuStrip.Show(int, int) takes.
                var pos = Cursor.Position;
                this.cms_SubstDgvCell.Show(pos.X, pos.Y);
            }
        }

        /// <summary>
        /// 表示中のタブの一覧から選択行を削除
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tsmi_DeleteSubst_Click(object sender, EventArgs e)
        {
            // The menu opens from a grid on the visible tab, so the selected tab identifies the
            // grid to delete from. Only grid rows are removed here; the editing object catches up
            // the next time ReadSubstitutionList runs.
            DataGridView dgv = (tabControl_Subst.SelectedTab == tabPage_Display) ? dgv_DisplaySubst : dgv_WritingSubst;

            // 削除した行はSelectedRowsから外れるので後ろから削除
            for (int i = dgv.SelectedRows.Count - 1; i >= 0; i--)
                dgv.Rows.RemoveAt(dgv.SelectedRows[i].Index);
            dgv.ClearSelection();
        }

        /// <summary>
        /// 列ヘッダクリックで変更前・変更後の列で並び替え
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void dgv_Subst_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex > 1)  //正規表現・有効の列は並び替えない
                return;

            DataGridView dgv = (DataGridView)sender;
            // Sorting works on the editing object that belongs to the clicked grid.
            CommentSubstitution cs = (dgv == dgv_DisplaySubst) ? displayEditing : writingEditing;
            int target = e.ColumnIndex * 2;  //比較クラスの並び替え対象 0:変更前 2:変更後
            // Example: when sorted by old value ascending (target 0, Ascending), clicking column 0
            // gives Descending. A further click gives Ascending, because Descending is not
            // Ascending. Clicking the new value column gives target 2 with Ascending.
            SortOrder order = (cs.CurrentOrderColumn == target && cs.CurrentOrder == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;

            // Reading the grid first keeps unsaved cell edits, added rows and deletions through
            // the sort.
            ReadSubstitutionList(dgv, cs);  //一覧での編集を残して並び替える
            cs.SubstitutionClientList.Sort(new CommentSubstitution.CommentSubstitution_StringComparer(order, target));
            // Storing the order and column lets the next click toggle the order and lets
            // ShowSubstitutionList draw the glyph. OK copies only the entries back, so this sort
            // state stays on the editing object.
            cs.CurrentOrder = order;
            cs.CurrentOrderColumn = target;
            ShowSubstitutionList(dgv, cs);
        }
        #endregion

        #region OK・キャンセル
        /// <summary>
        /// OKボタンクリックで編集内容を呼び出し元の置換リストに書き戻す
        /// ファイルへの書き込みは呼び出し元が閉じた時に行う
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Both grids are read, not only the one on the visible tab, so edits on either tab are
            // kept.
            ReadSubstitutionList(dgv_DisplaySubst, displayEditing);
            ReadSubstitutionList(dgv_WritingSubst, writingEditing);

            // The entries are replaced inside the caller's objects rather than assigning new
            // objects, so whoever holds those references sees the change.
            displaySubstitution.SubstitutionClientList.Clear();
            displaySubstitution.SubstitutionClientList.AddRange(displayEditing.SubstitutionClientList);
            writingSubstitution.SubstitutionClientList.Clear();
            writingSubstitution.SubstitutionClientList.AddRange(writingEditing.SubstitutionClientList);

            // The caller can check for DialogResult.OK to know the lists were replaced.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// キャンセルボタンクリックで変更せずに閉じる
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Only the editing objects were changed, so the caller's lists keep their entries.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
