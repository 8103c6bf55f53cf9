namespace NiconamaCommentViewer
{
    partial class Form_VersionInfo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_VersionInfo));
            this.label_fileVersion = new System.Windows.Forms.Label();
            this.label_LegalCopyright = new System.Windows.Forms.Label();
            this.linkLabel_WebSite = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label_fileVersion
            // 
            this.label_fileVersion.AutoSize = true;
            this.label_fileVersion.ForeColor = System.Drawing.Color.White;
            this.label_fileVersion.Location = new System.Drawing.Point(190, 122);
            this.label_fileVersion.Name = "label_fileVersion";
            this.label_fileVersion.Size = new System.Drawing.Size(0, 12);
            this.label_fileVersion.TabIndex = 0;
            this.label_fileVersion.Click += new System.EventHandler(this.Form_VersionInfo_Click);
            // 
            // label_LegalCopyright
            // 
            this.label_LegalCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_LegalCopyright.AutoSize = true;
            this.label_LegalCopyright.ForeColor = System.Drawing.Color.White;
            this.label_LegalCopyright.Location = new System.Drawing.Point(6, 214);
            this.label_LegalCopyright.Name = "label_LegalCopyright";
            this.label_LegalCopyright.Size = new System.Drawing.Size(0, 12);
            this.label_LegalCopyright.TabIndex = 2;
            this.label_LegalCopyright.Click += new System.EventHandler(this.Form_VersionInfo_Click);
            // 
            // linkLabel_WebSite
            // 
            this.linkLabel_WebSite.ActiveLinkColor = System.Drawing.Color.White;
            this.linkLabel_WebSite.AutoSize = true;
            this.linkLabel_WebSite.LinkColor = System.Drawing.Color.White;
            this.linkLabel_WebSite.Location = new System.Drawing.Point(190, 140);
            this.linkLabel_WebSite.Name = "linkLabel_WebSite";
            this.linkLabel_WebSite.Size = new System.Drawing.Size(137, 12);
            this.linkLabel_WebSite.TabIndex = 1;
            this.linkLabel_WebSite.TabStop = true;
            this.linkLabel_WebSite.Text = "http://www.author-site.example/";
            this.linkLabel_WebSite.VisitedLinkColor = System.Drawing.Color.White;
            this.linkLabel_WebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_WebSite_LinkClicked);
            // 
            // Form_VersionInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(388, 240);
            this.Controls.Add(this.label_LegalCopyright);
            this.Controls.Add(this.linkLabel_WebSite);
            this.Controls.Add(this.label_fileVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_VersionInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_VersionInfo";
            this.Load += new System.EventHandler(this.Form_VersionInfo_Load);
            this.Click += new System.EventHandler(this.Form_VersionInfo_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_VersionInfo_Form_Closing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_fileVersion;
        private System.Windows.Forms.LinkLabel linkLabel_WebSite;
        private System.Windows.Forms.Label label_LegalCopyright;
    }
}
