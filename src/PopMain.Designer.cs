namespace Hikari_FAX_Denwa_CTI_Popup
{
    partial class PopMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txt_id = new System.Windows.Forms.TextBox();
            this.btn_nokori = new System.Windows.Forms.Button();
            this.btn_douki = new System.Windows.Forms.Button();
            this.btn_input = new System.Windows.Forms.Button();
            this.lbl_message = new System.Windows.Forms.Label();
            this.lbl_temp = new System.Windows.Forms.Label();
            this.pic_temp_1 = new System.Windows.Forms.PictureBox();
            this.txt_file_name_1 = new System.Windows.Forms.TextBox();
            this.btn_temp_insert_1 = new System.Windows.Forms.Button();
            this.btn_temp_delete_1 = new System.Windows.Forms.Button();
            this.btn_temp_download_1 = new System.Windows.Forms.Button();
            this.pic_temp_2 = new System.Windows.Forms.PictureBox();
            this.txt_file_name_2 = new System.Windows.Forms.TextBox();
            this.btn_temp_insert_2 = new System.Windows.Forms.Button();
            this.btn_temp_delete_2 = new System.Windows.Forms.Button();
            this.btn_temp_download_2 = new System.Windows.Forms.Button();
            this.pic_temp_3 = new System.Windows.Forms.PictureBox();
            this.txt_file_name_3 = new System.Windows.Forms.TextBox();
            this.btn_temp_insert_3 = new System.Windows.Forms.Button();
            this.btn_temp_delete_3 = new System.Windows.Forms.Button();
            this.btn_temp_download_3 = new System.Windows.Forms.Button();
            this.lbl_tegaki = new System.Windows.Forms.Label();
            this.pic_tegaki_1 = new System.Windows.Forms.PictureBox();
            this.txt_tegaki_file_name_1 = new System.Windows.Forms.TextBox();
            this.btn_tegaki_insert_1 = new System.Windows.Forms.Button();
            this.btn_tegaki_delete_1 = new System.Windows.Forms.Button();
            this.btn_tegaki_download_1 = new System.Windows.Forms.Button();
            this.pic_tegaki_2 = new System.Windows.Forms.PictureBox();
            this.txt_tegaki_file_name_2 = new System.Windows.Forms.TextBox();
            this.btn_tegaki_insert_2 = new System.Windows.Forms.Button();
            this.btn_tegaki_delete_2 = new System.Windows.Forms.Button();
            this.btn_tegaki_download_2 = new System.Windows.Forms.Button();
            this.pic_tegaki_3 = new System.Windows.Forms.PictureBox();
            this.txt_tegaki_file_name_3 = new System.Windows.Forms.TextBox();
            this.btn_tegaki_insert_3 = new System.Windows.Forms.Button();
            this.btn_tegaki_delete_3 = new System.Windows.Forms.Button();
            this.btn_tegaki_download_3 = new System.Windows.Forms.Button();
            this.lbl_pdf = new System.Windows.Forms.Label();
            this.pic_pdf_1 = new System.Windows.Forms.PictureBox();
            this.txt_pdf_file_name_1 = new System.Windows.Forms.TextBox();
            this.btn_pdf_insert_1 = new System.Windows.Forms.Button();
            this.btn_pdf_delete_1 = new System.Windows.Forms.Button();
            this.btn_pdf_download_1 = new System.Windows.Forms.Button();
            this.pic_pdf_2 = new System.Windows.Forms.PictureBox();
            this.txt_pdf_file_name_2 = new System.Windows.Forms.TextBox();
            this.btn_pdf_insert_2 = new System.Windows.Forms.Button();
            this.btn_pdf_delete_2 = new System.Windows.Forms.Button();
            this.btn_pdf_download_2 = new System.Windows.Forms.Button();
            this.pic_pdf_3 = new System.Windows.Forms.PictureBox();
            this.txt_pdf_file_name_3 = new System.Windows.Forms.TextBox();
            this.btn_pdf_insert_3 = new System.Windows.Forms.Button();
            this.btn_pdf_delete_3 = new System.Windows.Forms.Button();
            this.btn_pdf_download_3 = new System.Windows.Forms.Button();
            this.lbl_taiou = new System.Windows.Forms.Label();
            this.dgv_ichiran = new Hikari_FAX_Denwa_CTI_Popup.Mono_DataGridView();
            this.lbl_mail2 = new System.Windows.Forms.Label();
            this.dgv_ichiran_mail2 = new System.Windows.Forms.DataGridView();
            this.lbl_mail3 = new System.Windows.Forms.Label();
            this.dgv_ichiran_mail3 = new System.Windows.Forms.DataGridView();
            this.lbl_fax = new System.Windows.Forms.Label();
            this.dgv_ichiran_fax = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_fax)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_id
            // 
            this.txt_id.Location = new System.Drawing.Point(12, 13);
            this.txt_id.ReadOnly = true;
            this.txt_id.Size = new System.Drawing.Size(80, 23);
            this.txt_id.Name = "txt_id";
            this.txt_id.TabIndex = 0;
            // 
            // btn_nokori
            // 
            this.btn_nokori.Location = new System.Drawing.Point(100, 10);
            this.btn_nokori.Size = new System.Drawing.Size(160, 28);
            this.btn_nokori.Text = "電話に出る";
            this.btn_nokori.Name = "btn_nokori";
            this.btn_nokori.TabIndex = 1;
            this.btn_nokori.Click += new System.EventHandler(this.btn_nokori_Click);
            // 
            // btn_douki
            // 
            this.btn_douki.Location = new System.Drawing.Point(270, 10);
            this.btn_douki.Size = new System.Drawing.Size(100, 28);
            this.btn_douki.Text = "同期";
            this.btn_douki.Name = "btn_douki";
            this.btn_douki.TabIndex = 2;
            this.btn_douki.Click += new System.EventHandler(this.btn_douki_Click);
            // 
            // btn_input
            // 
            this.btn_input.Location = new System.Drawing.Point(380, 10);
            this.btn_input.Size = new System.Drawing.Size(100, 28);
            this.btn_input.Text = "確定";
            this.btn_input.Visible = false;
            this.btn_input.Name = "btn_input";
            this.btn_input.TabIndex = 3;
            this.btn_input.Click += new System.EventHandler(this.btn_input_Click);
            // 
            // lbl_message
            // 
            this.lbl_message.AutoSize = true;
            this.lbl_message.Location = new System.Drawing.Point(490, 16);
            this.lbl_message.Text = "「同期」を押すと顧客情報を表示します。";
            this.lbl_message.Name = "lbl_message";
            this.lbl_message.TabIndex = 4;
            // 
            // lbl_temp
            // 
            this.lbl_temp.AutoSize = true;
            this.lbl_temp.Location = new System.Drawing.Point(12, 50);
            this.lbl_temp.Text = "テンプレート";
            this.lbl_temp.Name = "lbl_temp";
            this.lbl_temp.TabIndex = 5;
            // 
            // pic_temp_1
            // 
            this.pic_temp_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_temp_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_temp_1.Location = new System.Drawing.Point(12, 70);
            this.pic_temp_1.Size = new System.Drawing.Size(180, 110);
            this.pic_temp_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_temp_1.WaitOnLoad = true;
            this.pic_temp_1.Name = "pic_temp_1";
            this.pic_temp_1.TabIndex = 6;
            this.pic_temp_1.Click += new System.EventHandler(this.pic_temp_1_Click);
            // 
            // txt_file_name_1
            // 
            this.txt_file_name_1.Location = new System.Drawing.Point(12, 184);
            this.txt_file_name_1.ReadOnly = true;
            this.txt_file_name_1.Size = new System.Drawing.Size(180, 23);
            this.txt_file_name_1.Name = "txt_file_name_1";
            this.txt_file_name_1.TabIndex = 7;
            // 
            // btn_temp_insert_1
            // 
            this.btn_temp_insert_1.Location = new System.Drawing.Point(12, 210);
            this.btn_temp_insert_1.Size = new System.Drawing.Size(46, 26);
            this.btn_temp_insert_1.Text = "貼付";
            this.btn_temp_insert_1.Visible = false;
            this.btn_temp_insert_1.Name = "btn_temp_insert_1";
            this.btn_temp_insert_1.TabIndex = 8;
            this.btn_temp_insert_1.Click += new System.EventHandler(this.btn_temp_insert_1_Click);
            // 
            // btn_temp_delete_1
            // 
            this.btn_temp_delete_1.Location = new System.Drawing.Point(62, 210);
            this.btn_temp_delete_1.Size = new System.Drawing.Size(46, 26);
            this.btn_temp_delete_1.Text = "削除";
            this.btn_temp_delete_1.Visible = false;
            this.btn_temp_delete_1.Name = "btn_temp_delete_1";
            this.btn_temp_delete_1.TabIndex = 9;
            this.btn_temp_delete_1.Click += new System.EventHandler(this.btn_temp_delete_1_Click);
            // 
            // btn_temp_download_1
            // 
            this.btn_temp_download_1.Location = new System.Drawing.Point(112, 210);
            this.btn_temp_download_1.Size = new System.Drawing.Size(80, 26);
            this.btn_temp_download_1.Text = "ダウンロード";
            this.btn_temp_download_1.Name = "btn_temp_download_1";
            this.btn_temp_download_1.TabIndex = 10;
            this.btn_temp_download_1.Click += new System.EventHandler(this.btn_temp_download_1_Click);
            // 
            // pic_temp_2
            // 
            this.pic_temp_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_temp_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_temp_2.Location = new System.Drawing.Point(202, 70);
            this.pic_temp_2.Size = new System.Drawing.Size(180, 110);
            this.pic_temp_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_temp_2.WaitOnLoad = true;
            this.pic_temp_2.Name = "pic_temp_2";
            this.pic_temp_2.TabIndex = 11;
            this.pic_temp_2.Click += new System.EventHandler(this.pic_temp_2_Click);
            // 
            // txt_file_name_2
            // 
            this.txt_file_name_2.Location = new System.Drawing.Point(202, 184);
            this.txt_file_name_2.ReadOnly = true;
            this.txt_file_name_2.Size = new System.Drawing.Size(180, 23);
            this.txt_file_name_2.Name = "txt_file_name_2";
            this.txt_file_name_2.TabIndex = 12;
            // 
            // btn_temp_insert_2
            // 
            this.btn_temp_insert_2.Location = new System.Drawing.Point(202, 210);
            this.btn_temp_insert_2.Size = new System.Drawing.Size(46, 26);
            this.btn_temp_insert_2.Text = "貼付";
            this.btn_temp_insert_2.Visible = false;
            this.btn_temp_insert_2.Name = "btn_temp_insert_2";
            this.btn_temp_insert_2.TabIndex = 13;
            this.btn_temp_insert_2.Click += new System.EventHandler(this.btn_temp_insert_2_Click);
            // 
            // btn_temp_delete_2
            // 
            this.btn_temp_delete_2.Location = new System.Drawing.Point(252, 210);
            this.btn_temp_delete_2.Size = new System.Drawing.Size(46, 26);
            this.btn_temp_delete_2.Text = "削除";
            this.btn_temp_delete_2.Visible = false;
            this.btn_temp_delete_2.Name = "btn_temp_delete_2";
            this.btn_temp_delete_2.TabIndex = 14;
            this.btn_temp_delete_2.Click += new System.EventHandler(this.btn_temp_delete_2_Click);
            // 
            // btn_temp_download_2
            // 
            this.btn_temp_download_2.Location = new System.Drawing.Point(302, 210);
            this.btn_temp_download_2.Size = new System.Drawing.Size(80, 26);
            this.btn_temp_download_2.Text = "ダウンロード";
            this.btn_temp_download_2.Name = "btn_temp_download_2";
            this.btn_temp_download_2.TabIndex = 15;
            this.btn_temp_download_2.Click += new System.EventHandler(this.btn_temp_download_2_Click);
            // 
            // pic_temp_3
            // 
            this.pic_temp_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_temp_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_temp_3.Location = new System.Drawing.Point(392, 70);
            this.pic_temp_3.Size = new System.Drawing.Size(180, 110);
            this.pic_temp_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_temp_3.WaitOnLoad = true;
            this.pic_temp_3.Name = "pic_temp_3";
            this.pic_temp_3.TabIndex = 16;
            this.pic_temp_3.Click += new System.EventHandler(this.pic_temp_3_Click);
            // 
            // txt_file_name_3
            // 
            this.txt_file_name_3.Location = new System.Drawing.Point(392, 184);
            this.txt_file_name_3.ReadOnly = true;
            this.txt_file_name_3.Size = new System.Drawing.Size(180, 23);
            this.txt_file_name_3.Name = "txt_file_name_3";
            this.txt_file_name_3.TabIndex = 17;
            // 
            // btn_temp_insert_3
            // 
            this.btn_temp_insert_3.Location = new System.Drawing.Point(392, 210);
            this.btn_temp_insert_3.Size = new System.Drawing.Size(46, 26);
            this.btn_temp_insert_3.Text = "貼付";
            this.btn_temp_insert_3.Visible = false;
            this.btn_temp_insert_3.Name = "btn_temp_insert_3";
            this.btn_temp_insert_3.TabIndex = 18;
            this.btn_temp_insert_3.Click += new System.EventHandler(this.btn_temp_insert_3_Click);
            // 
            // btn_temp_delete_3
            // 
            this.btn_temp_delete_3.Location = new System.Drawing.Point(442, 210);
            this.btn_temp_delete_3.Size = new System.Drawing.Size(46, 26);
            this.btn_temp_delete_3.Text = "削除";
            this.btn_temp_delete_3.Visible = false;
            this.btn_temp_delete_3.Name = "btn_temp_delete_3";
            this.btn_temp_delete_3.TabIndex = 19;
            this.btn_temp_delete_3.Click += new System.EventHandler(this.btn_temp_delete_3_Click);
            // 
            // btn_temp_download_3
            // 
            this.btn_temp_download_3.Location = new System.Drawing.Point(492, 210);
            this.btn_temp_download_3.Size = new System.Drawing.Size(80, 26);
            this.btn_temp_download_3.Text = "ダウンロード";
            this.btn_temp_download_3.Name = "btn_temp_download_3";
            this.btn_temp_download_3.TabIndex = 20;
            this.btn_temp_download_3.Click += new System.EventHandler(this.btn_temp_download_3_Click);
            // 
            // lbl_tegaki
            // 
            this.lbl_tegaki.AutoSize = true;
            this.lbl_tegaki.Location = new System.Drawing.Point(12, 250);
            this.lbl_tegaki.Text = "手書きメモ";
            this.lbl_tegaki.Name = "lbl_tegaki";
            this.lbl_tegaki.TabIndex = 21;
            // 
            // pic_tegaki_1
            // 
            this.pic_tegaki_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_tegaki_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_tegaki_1.Location = new System.Drawing.Point(12, 270);
            this.pic_tegaki_1.Size = new System.Drawing.Size(180, 110);
            this.pic_tegaki_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_tegaki_1.WaitOnLoad = true;
            this.pic_tegaki_1.Name = "pic_tegaki_1";
            this.pic_tegaki_1.TabIndex = 22;
            this.pic_tegaki_1.Click += new System.EventHandler(this.pic_tegaki_1_Click);
            // 
            // txt_tegaki_file_name_1
            // 
            this.txt_tegaki_file_name_1.Location = new System.Drawing.Point(12, 384);
            this.txt_tegaki_file_name_1.ReadOnly = true;
            this.txt_tegaki_file_name_1.Size = new System.Drawing.Size(180, 23);
            this.txt_tegaki_file_name_1.Name = "txt_tegaki_file_name_1";
            this.txt_tegaki_file_name_1.TabIndex = 23;
            // 
            // btn_tegaki_insert_1
            // 
            this.btn_tegaki_insert_1.Location = new System.Drawing.Point(12, 410);
            this.btn_tegaki_insert_1.Size = new System.Drawing.Size(46, 26);
            this.btn_tegaki_insert_1.Text = "挿入";
            this.btn_tegaki_insert_1.Visible = false;
            this.btn_tegaki_insert_1.Name = "btn_tegaki_insert_1";
            this.btn_tegaki_insert_1.TabIndex = 24;
            this.btn_tegaki_insert_1.Click += new System.EventHandler(this.btn_tegaki_insert_1_Click);
            // 
            // btn_tegaki_delete_1
            // 
            this.btn_tegaki_delete_1.Location = new System.Drawing.Point(62, 410);
            this.btn_tegaki_delete_1.Size = new System.Drawing.Size(46, 26);
            this.btn_tegaki_delete_1.Text = "削除";
            this.btn_tegaki_delete_1.Visible = false;
            this.btn_tegaki_delete_1.Name = "btn_tegaki_delete_1";
            this.btn_tegaki_delete_1.TabIndex = 25;
            this.btn_tegaki_delete_1.Click += new System.EventHandler(this.btn_tegaki_delete_1_Click);
            // 
            // btn_tegaki_download_1
            // 
            this.btn_tegaki_download_1.Location = new System.Drawing.Point(112, 410);
            this.btn_tegaki_download_1.Size = new System.Drawing.Size(80, 26);
            this.btn_tegaki_download_1.Text = "ダウンロード";
            this.btn_tegaki_download_1.Name = "btn_tegaki_download_1";
            this.btn_tegaki_download_1.TabIndex = 26;
            this.btn_tegaki_download_1.Click += new System.EventHandler(this.btn_tegaki_download_1_Click);
            // 
            // pic_tegaki_2
            // 
            this.pic_tegaki_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_tegaki_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_tegaki_2.Location = new System.Drawing.Point(202, 270);
            this.pic_tegaki_2.Size = new System.Drawing.Size(180, 110);
            this.pic_tegaki_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_tegaki_2.WaitOnLoad = true;
            this.pic_tegaki_2.Name = "pic_tegaki_2";
            this.pic_tegaki_2.TabIndex = 27;
            this.pic_tegaki_2.Click += new System.EventHandler(this.pic_tegaki_2_Click);
            // 
            // txt_tegaki_file_name_2
            // 
            this.txt_tegaki_file_name_2.Location = new System.Drawing.Point(202, 384);
            this.txt_tegaki_file_name_2.ReadOnly = true;
            this.txt_tegaki_file_name_2.Size = new System.Drawing.Size(180, 23);
            this.txt_tegaki_file_name_2.Name = "txt_tegaki_file_name_2";
            this.txt_tegaki_file_name_2.TabIndex = 28;
            // 
            // btn_tegaki_insert_2
            // 
            this.btn_tegaki_insert_2.Location = new System.Drawing.Point(202, 410);
            this.btn_tegaki_insert_2.Size = new System.Drawing.Size(46, 26);
            this.btn_tegaki_insert_2.Text = "挿入";
            this.btn_tegaki_insert_2.Visible = false;
            this.btn_tegaki_insert_2.Name = "btn_tegaki_insert_2";
            this.btn_tegaki_insert_2.TabIndex = 29;
            this.btn_tegaki_insert_2.Click += new System.EventHandler(this.btn_tegaki_insert_2_Click);
            // 
            // btn_tegaki_delete_2
            // 
            this.btn_tegaki_delete_2.Location = new System.Drawing.Point(252, 410);
            this.btn_tegaki_delete_2.Size = new System.Drawing.Size(46, 26);
            this.btn_tegaki_delete_2.Text = "削除";
            this.btn_tegaki_delete_2.Visible = false;
            this.btn_tegaki_delete_2.Name = "btn_tegaki_delete_2";
            this.btn_tegaki_delete_2.TabIndex = 30;
            this.btn_tegaki_delete_2.Click += new System.EventHandler(this.btn_tegaki_delete_2_Click);
            // 
            // btn_tegaki_download_2
            // 
            this.btn_tegaki_download_2.Location = new System.Drawing.Point(302, 410);
            this.btn_tegaki_download_2.Size = new System.Drawing.Size(80, 26);
            this.btn_tegaki_download_2.Text = "ダウンロード";
            this.btn_tegaki_download_2.Name = "btn_tegaki_download_2";
            this.btn_tegaki_download_2.TabIndex = 31;
            this.btn_tegaki_download_2.Click += new System.EventHandler(this.btn_tegaki_download_2_Click);
            // 
            // pic_tegaki_3
            // 
            this.pic_tegaki_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_tegaki_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_tegaki_3.Location = new System.Drawing.Point(392, 270);
            this.pic_tegaki_3.Size = new System.Drawing.Size(180, 110);
            this.pic_tegaki_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_tegaki_3.WaitOnLoad = true;
            this.pic_tegaki_3.Name = "pic_tegaki_3";
            this.pic_tegaki_3.TabIndex = 32;
            this.pic_tegaki_3.Click += new System.EventHandler(this.pic_tegaki_3_Click);
            // 
            // txt_tegaki_file_name_3
            // 
            this.txt_tegaki_file_name_3.Location = new System.Drawing.Point(392, 384);
            this.txt_tegaki_file_name_3.ReadOnly = true;
            this.txt_tegaki_file_name_3.Size = new System.Drawing.Size(180, 23);
            this.txt_tegaki_file_name_3.Name = "txt_tegaki_file_name_3";
            this.txt_tegaki_file_name_3.TabIndex = 33;
            // 
            // btn_tegaki_insert_3
            // 
            this.btn_tegaki_insert_3.Location = new System.Drawing.Point(392, 410);
            this.btn_tegaki_insert_3.Size = new System.Drawing.Size(46, 26);
            this.btn_tegaki_insert_3.Text = "挿入";
            this.btn_tegaki_insert_3.Visible = false;
            this.btn_tegaki_insert_3.Name = "btn_tegaki_insert_3";
            this.btn_tegaki_insert_3.TabIndex = 34;
            this.btn_tegaki_insert_3.Click += new System.EventHandler(this.btn_tegaki_insert_3_Click);
            // 
            // btn_tegaki_delete_3
            // 
            this.btn_tegaki_delete_3.Location = new System.Drawing.Point(442, 410);
            this.btn_tegaki_delete_3.Size = new System.Drawing.Size(46, 26);
            this.btn_tegaki_delete_3.Text = "削除";
            this.btn_tegaki_delete_3.Visible = false;
            this.btn_tegaki_delete_3.Name = "btn_tegaki_delete_3";
            this.btn_tegaki_delete_3.TabIndex = 35;
            this.btn_tegaki_delete_3.Click += new System.EventHandler(this.btn_tegaki_delete_3_Click);
            // 
            // btn_tegaki_download_3
            // 
            this.btn_tegaki_download_3.Location = new System.Drawing.Point(492, 410);
            this.btn_tegaki_download_3.Size = new System.Drawing.Size(80, 26);
            this.btn_tegaki_download_3.Text = "ダウンロード";
            this.btn_tegaki_download_3.Name = "btn_tegaki_download_3";
            this.btn_tegaki_download_3.TabIndex = 36;
            this.btn_tegaki_download_3.Click += new System.EventHandler(this.btn_tegaki_download_3_Click);
            // 
            // lbl_pdf
            // 
            this.lbl_pdf.AutoSize = true;
            this.lbl_pdf.Location = new System.Drawing.Point(12, 450);
            this.lbl_pdf.Text = "PDF";
            this.lbl_pdf.Name = "lbl_pdf";
            this.lbl_pdf.TabIndex = 37;
            // 
            // pic_pdf_1
            // 
            this.pic_pdf_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_pdf_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_pdf_1.Location = new System.Drawing.Point(12, 470);
            this.pic_pdf_1.Size = new System.Drawing.Size(180, 110);
            this.pic_pdf_1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_pdf_1.WaitOnLoad = true;
            this.pic_pdf_1.Name = "pic_pdf_1";
            this.pic_pdf_1.TabIndex = 38;
            this.pic_pdf_1.Click += new System.EventHandler(this.pic_pdf_1_Click);
            // 
            // txt_pdf_file_name_1
            // 
            this.txt_pdf_file_name_1.Location = new System.Drawing.Point(12, 584);
            this.txt_pdf_file_name_1.ReadOnly = true;
            this.txt_pdf_file_name_1.Size = new System.Drawing.Size(180, 23);
            this.txt_pdf_file_name_1.Name = "txt_pdf_file_name_1";
            this.txt_pdf_file_name_1.TabIndex = 39;
            // 
            // btn_pdf_insert_1
            // 
            this.btn_pdf_insert_1.Location = new System.Drawing.Point(12, 610);
            this.btn_pdf_insert_1.Size = new System.Drawing.Size(46, 26);
            this.btn_pdf_insert_1.Text = "挿入";
            this.btn_pdf_insert_1.Visible = false;
            this.btn_pdf_insert_1.Name = "btn_pdf_insert_1";
            this.btn_pdf_insert_1.TabIndex = 40;
            this.btn_pdf_insert_1.Click += new System.EventHandler(this.btn_pdf_insert_1_Click);
            // 
            // btn_pdf_delete_1
            // 
            this.btn_pdf_delete_1.Location = new System.Drawing.Point(62, 610);
            this.btn_pdf_delete_1.Size = new System.Drawing.Size(46, 26);
            this.btn_pdf_delete_1.Text = "削除";
            this.btn_pdf_delete_1.Visible = false;
            this.btn_pdf_delete_1.Name = "btn_pdf_delete_1";
            this.btn_pdf_delete_1.TabIndex = 41;
            this.btn_pdf_delete_1.Click += new System.EventHandler(this.btn_pdf_delete_1_Click);
            // 
            // btn_pdf_download_1
            // 
            this.btn_pdf_download_1.Location = new System.Drawing.Point(112, 610);
            this.btn_pdf_download_1.Size = new System.Drawing.Size(80, 26);
            this.btn_pdf_download_1.Text = "ダウンロード";
            this.btn_pdf_download_1.Name = "btn_pdf_download_1";
            this.btn_pdf_download_1.TabIndex = 42;
            this.btn_pdf_download_1.Click += new System.EventHandler(this.btn_pdf_download_1_Click);
            // 
            // pic_pdf_2
            // 
            this.pic_pdf_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_pdf_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_pdf_2.Location = new System.Drawing.Point(202, 470);
            this.pic_pdf_2.Size = new System.Drawing.Size(180, 110);
            this.pic_pdf_2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_pdf_2.WaitOnLoad = true;
            this.pic_pdf_2.Name = "pic_pdf_2";
            this.pic_pdf_2.TabIndex = 43;
            this.pic_pdf_2.Click += new System.EventHandler(this.pic_pdf_2_Click);
            // 
            // txt_pdf_file_name_2
            // 
            this.txt_pdf_file_name_2.Location = new System.Drawing.Point(202, 584);
            this.txt_pdf_file_name_2.ReadOnly = true;
            this.txt_pdf_file_name_2.Size = new System.Drawing.Size(180, 23);
            this.txt_pdf_file_name_2.Name = "txt_pdf_file_name_2";
            this.txt_pdf_file_name_2.TabIndex = 44;
            // 
            // btn_pdf_insert_2
            // 
            this.btn_pdf_insert_2.Location = new System.Drawing.Point(202, 610);
            this.btn_pdf_insert_2.Size = new System.Drawing.Size(46, 26);
            this.btn_pdf_insert_2.Text = "挿入";
            this.btn_pdf_insert_2.Visible = false;
            this.btn_pdf_insert_2.Name = "btn_pdf_insert_2";
            this.btn_pdf_insert_2.TabIndex = 45;
            this.btn_pdf_insert_2.Click += new System.EventHandler(this.btn_pdf_insert_2_Click);
            // 
            // btn_pdf_delete_2
            // 
            this.btn_pdf_delete_2.Location = new System.Drawing.Point(252, 610);
            this.btn_pdf_delete_2.Size = new System.Drawing.Size(46, 26);
            this.btn_pdf_delete_2.Text = "削除";
            this.btn_pdf_delete_2.Visible = false;
            this.btn_pdf_delete_2.Name = "btn_pdf_delete_2";
            this.btn_pdf_delete_2.TabIndex = 46;
            this.btn_pdf_delete_2.Click += new System.EventHandler(this.btn_pdf_delete_2_Click);
            // 
            // btn_pdf_download_2
            // 
            this.btn_pdf_download_2.Location = new System.Drawing.Point(302, 610);
            this.btn_pdf_download_2.Size = new System.Drawing.Size(80, 26);
            this.btn_pdf_download_2.Text = "ダウンロード";
            this.btn_pdf_download_2.Name = "btn_pdf_download_2";
            this.btn_pdf_download_2.TabIndex = 47;
            this.btn_pdf_download_2.Click += new System.EventHandler(this.btn_pdf_download_2_Click);
            // 
            // pic_pdf_3
            // 
            this.pic_pdf_3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_pdf_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_pdf_3.Location = new System.Drawing.Point(392, 470);
            this.pic_pdf_3.Size = new System.Drawing.Size(180, 110);
            this.pic_pdf_3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_pdf_3.WaitOnLoad = true;
            this.pic_pdf_3.Name = "pic_pdf_3";
            this.pic_pdf_3.TabIndex = 48;
            this.pic_pdf_3.Click += new System.EventHandler(this.pic_pdf_3_Click);
            // 
            // txt_pdf_file_name_3
            // 
            this.txt_pdf_file_name_3.Location = new System.Drawing.Point(392, 584);
            this.txt_pdf_file_name_3.ReadOnly = true;
            this.txt_pdf_file_name_3.Size = new System.Drawing.Size(180, 23);
            this.txt_pdf_file_name_3.Name = "txt_pdf_file_name_3";
            this.txt_pdf_file_name_3.TabIndex = 49;
            // 
            // btn_pdf_insert_3
            // 
            this.btn_pdf_insert_3.Location = new System.Drawing.Point(392, 610);
            this.btn_pdf_insert_3.Size = new System.Drawing.Size(46, 26);
            this.btn_pdf_insert_3.Text = "挿入";
            this.btn_pdf_insert_3.Visible = false;
            this.btn_pdf_insert_3.Name = "btn_pdf_insert_3";
            this.btn_pdf_insert_3.TabIndex = 50;
            this.btn_pdf_insert_3.Click += new System.EventHandler(this.btn_pdf_insert_3_Click);
            // 
            // btn_pdf_delete_3
            // 
            this.btn_pdf_delete_3.Location = new System.Drawing.Point(442, 610);
            this.btn_pdf_delete_3.Size = new System.Drawing.Size(46, 26);
            this.btn_pdf_delete_3.Text = "削除";
            this.btn_pdf_delete_3.Visible = false;
            this.btn_pdf_delete_3.Name = "btn_pdf_delete_3";
            this.btn_pdf_delete_3.TabIndex = 51;
            this.btn_pdf_delete_3.Click += new System.EventHandler(this.btn_pdf_delete_3_Click);
            // 
            // btn_pdf_download_3
            // 
            this.btn_pdf_download_3.Location = new System.Drawing.Point(492, 610);
            this.btn_pdf_download_3.Size = new System.Drawing.Size(80, 26);
            this.btn_pdf_download_3.Text = "ダウンロード";
            this.btn_pdf_download_3.Name = "btn_pdf_download_3";
            this.btn_pdf_download_3.TabIndex = 52;
            this.btn_pdf_download_3.Click += new System.EventHandler(this.btn_pdf_download_3_Click);
            // 
            // lbl_taiou
            // 
            this.lbl_taiou.AutoSize = true;
            this.lbl_taiou.Location = new System.Drawing.Point(600, 50);
            this.lbl_taiou.Text = "対応履歴";
            this.lbl_taiou.Name = "lbl_taiou";
            this.lbl_taiou.TabIndex = 53;
            // 
            // dgv_ichiran
            // 
            this.dgv_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran.Location = new System.Drawing.Point(600, 70);
            this.dgv_ichiran.ReadOnly = true;
            this.dgv_ichiran.Size = new System.Drawing.Size(570, 200);
            this.dgv_ichiran.Name = "dgv_ichiran";
            this.dgv_ichiran.TabIndex = 54;
            this.dgv_ichiran.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_CellValueChanged);
            this.dgv_ichiran.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgv_ichiran_UserDeletingRow);
            // 
            // lbl_mail2
            // 
            this.lbl_mail2.AutoSize = true;
            this.lbl_mail2.Location = new System.Drawing.Point(600, 280);
            this.lbl_mail2.Text = "メール履歴（アカウント2）";
            this.lbl_mail2.Name = "lbl_mail2";
            this.lbl_mail2.TabIndex = 55;
            // 
            // dgv_ichiran_mail2
            // 
            this.dgv_ichiran_mail2.AllowUserToAddRows = false;
            this.dgv_ichiran_mail2.AllowUserToDeleteRows = false;
            this.dgv_ichiran_mail2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_mail2.Location = new System.Drawing.Point(600, 300);
            this.dgv_ichiran_mail2.ReadOnly = true;
            this.dgv_ichiran_mail2.RowHeadersVisible = false;
            this.dgv_ichiran_mail2.Size = new System.Drawing.Size(280, 180);
            this.dgv_ichiran_mail2.Name = "dgv_ichiran_mail2";
            this.dgv_ichiran_mail2.TabIndex = 56;
            this.dgv_ichiran_mail2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_mail2_CellContentClick);
            // 
            // lbl_mail3
            // 
            this.lbl_mail3.AutoSize = true;
            this.lbl_mail3.Location = new System.Drawing.Point(890, 280);
            this.lbl_mail3.Text = "メール履歴（アカウント3）";
            this.lbl_mail3.Name = "lbl_mail3";
            this.lbl_mail3.TabIndex = 57;
            // 
            // dgv_ichiran_mail3
            // 
            this.dgv_ichiran_mail3.AllowUserToAddRows = false;
            this.dgv_ichiran_mail3.AllowUserToDeleteRows = false;
            this.dgv_ichiran_mail3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_mail3.Location = new System.Drawing.Point(890, 300);
            this.dgv_ichiran_mail3.ReadOnly = true;
            this.dgv_ichiran_mail3.RowHeadersVisible = false;
            this.dgv_ichiran_mail3.Size = new System.Drawing.Size(280, 180);
            this.dgv_ichiran_mail3.Name = "dgv_ichiran_mail3";
            this.dgv_ichiran_mail3.TabIndex = 58;
            this.dgv_ichiran_mail3.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_mail3_CellContentClick);
            // 
            // lbl_fax
            // 
            this.lbl_fax.AutoSize = true;
            this.lbl_fax.Location = new System.Drawing.Point(600, 490);
            this.lbl_fax.Text = "FAX履歴";
            this.lbl_fax.Name = "lbl_fax";
            this.lbl_fax.TabIndex = 59;
            // 
            // dgv_ichiran_fax
            // 
            this.dgv_ichiran_fax.AllowUserToAddRows = false;
            this.dgv_ichiran_fax.AllowUserToDeleteRows = false;
            this.dgv_ichiran_fax.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ichiran_fax.Location = new System.Drawing.Point(600, 510);
            this.dgv_ichiran_fax.ReadOnly = true;
            this.dgv_ichiran_fax.RowHeadersVisible = false;
            this.dgv_ichiran_fax.Size = new System.Drawing.Size(570, 140);
            this.dgv_ichiran_fax.Name = "dgv_ichiran_fax";
            this.dgv_ichiran_fax.TabIndex = 60;
            this.dgv_ichiran_fax.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ichiran_fax_CellContentClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipTitle = "着信";
            this.notifyIcon1.Icon = System.Drawing.SystemIcons.Information;
            this.notifyIcon1.Text = "ひかりFAX電話CTI";
            this.notifyIcon1.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // PopMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 662);
            this.Controls.Add(this.dgv_ichiran_fax);
            this.Controls.Add(this.lbl_fax);
            this.Controls.Add(this.dgv_ichiran_mail3);
            this.Controls.Add(this.lbl_mail3);
            this.Controls.Add(this.dgv_ichiran_mail2);
            this.Controls.Add(this.lbl_mail2);
            this.Controls.Add(this.dgv_ichiran);
            this.Controls.Add(this.lbl_taiou);
            this.Controls.Add(this.btn_pdf_download_3);
            this.Controls.Add(this.btn_pdf_delete_3);
            this.Controls.Add(this.btn_pdf_insert_3);
            this.Controls.Add(this.txt_pdf_file_name_3);
            this.Controls.Add(this.pic_pdf_3);
            this.Controls.Add(this.btn_pdf_download_2);
            this.Controls.Add(this.btn_pdf_delete_2);
            this.Controls.Add(this.btn_pdf_insert_2);
            this.Controls.Add(this.txt_pdf_file_name_2);
            this.Controls.Add(this.pic_pdf_2);
            this.Controls.Add(this.btn_pdf_download_1);
            this.Controls.Add(this.btn_pdf_delete_1);
            this.Controls.Add(this.btn_pdf_insert_1);
            this.Controls.Add(this.txt_pdf_file_name_1);
            this.Controls.Add(this.pic_pdf_1);
            this.Controls.Add(this.lbl_pdf);
            this.Controls.Add(this.btn_tegaki_download_3);
            this.Controls.Add(this.btn_tegaki_delete_3);
            this.Controls.Add(this.btn_tegaki_insert_3);
            this.Controls.Add(this.txt_tegaki_file_name_3);
            this.Controls.Add(this.pic_tegaki_3);
            this.Controls.Add(this.btn_tegaki_download_2);
            this.Controls.Add(this.btn_tegaki_delete_2);
            this.Controls.Add(this.btn_tegaki_insert_2);
            this.Controls.Add(this.txt_tegaki_file_name_2);
            this.Controls.Add(this.pic_tegaki_2);
            this.Controls.Add(this.btn_tegaki_download_1);
            this.Controls.Add(this.btn_tegaki_delete_1);
            this.Controls.Add(this.btn_tegaki_insert_1);
            this.Controls.Add(this.txt_tegaki_file_name_1);
            this.Controls.Add(this.pic_tegaki_1);
            this.Controls.Add(this.lbl_tegaki);
            this.Controls.Add(this.btn_temp_download_3);
            this.Controls.Add(this.btn_temp_delete_3);
            this.Controls.Add(this.btn_temp_insert_3);
            this.Controls.Add(this.txt_file_name_3);
            this.Controls.Add(this.pic_temp_3);
            this.Controls.Add(this.btn_temp_download_2);
            this.Controls.Add(this.btn_temp_delete_2);
            this.Controls.Add(this.btn_temp_insert_2);
            this.Controls.Add(this.txt_file_name_2);
            this.Controls.Add(this.pic_temp_2);
            this.Controls.Add(this.btn_temp_download_1);
            this.Controls.Add(this.btn_temp_delete_1);
            this.Controls.Add(this.btn_temp_insert_1);
            this.Controls.Add(this.txt_file_name_1);
            this.Controls.Add(this.pic_temp_1);
            this.Controls.Add(this.lbl_temp);
            this.Controls.Add(this.lbl_message);
            this.Controls.Add(this.btn_input);
            this.Controls.Add(this.btn_douki);
            this.Controls.Add(this.btn_nokori);
            this.Controls.Add(this.txt_id);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PopMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ひかりFAX電話CTI 着信";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.PopMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_temp_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_tegaki_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_pdf_3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_mail3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran_fax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_temp;
        private System.Windows.Forms.PictureBox pic_temp_1;
        private System.Windows.Forms.TextBox txt_file_name_1;
        private System.Windows.Forms.Button btn_temp_download_1;
        private System.Windows.Forms.PictureBox pic_temp_2;
        private System.Windows.Forms.TextBox txt_file_name_2;
        private System.Windows.Forms.Button btn_temp_download_2;
        private System.Windows.Forms.PictureBox pic_temp_3;
        private System.Windows.Forms.TextBox txt_file_name_3;
        private System.Windows.Forms.Button btn_temp_download_3;
        private System.Windows.Forms.Label lbl_tegaki;
        private System.Windows.Forms.PictureBox pic_tegaki_1;
        private System.Windows.Forms.TextBox txt_tegaki_file_name_1;
        private System.Windows.Forms.Button btn_tegaki_download_1;
        private System.Windows.Forms.Button btn_tegaki_download_2;
        private System.Windows.Forms.Button btn_tegaki_download_3;
        private System.Windows.Forms.Label lbl_pdf;
        private System.Windows.Forms.Button btn_pdf_download_1;
        private System.Windows.Forms.PictureBox pic_pdf_2;
        private System.Windows.Forms.TextBox txt_pdf_file_name_2;
        private System.Windows.Forms.Button btn_pdf_download_2;
        private System.Windows.Forms.PictureBox pic_pdf_3;
        private System.Windows.Forms.TextBox txt_pdf_file_name_3;
        private System.Windows.Forms.Button btn_pdf_download_3;
        private System.Windows.Forms.Label lbl_taiou;
        private System.Windows.Forms.Label lbl_mail2;
        private System.Windows.Forms.DataGridView dgv_ichiran_mail2;
        private System.Windows.Forms.Label lbl_mail3;
        private System.Windows.Forms.DataGridView dgv_ichiran_mail3;
        private System.Windows.Forms.Label lbl_fax;
        private System.Windows.Forms.DataGridView dgv_ichiran_fax;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Form bform;

        // 添付ファイル（新しく追加したファイルのパスと、削除したファイル名）
        private string gazou_path_1 = "";
        private string gazou_path_2 = "";
        private string gazou_path_3 = "";
        private string del_gazou_path_1 = "";
        private string del_gazou_path_2 = "";
        private string del_gazou_path_3 = "";
        private string tegaki_gazou_path_1 = "";
        private string tegaki_gazou_path_2 = "";
        private string del_tegaki_gazou_path_1 = "";
        private string del_tegaki_gazou_path_2 = "";
        private string pdf_path_2 = "";
        private string pdf_path_3 = "";
        private string del_pdf_path_2 = "";
        private string del_pdf_path_3 = "";
    }
}
