using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup
{
    public partial class PopMain : Form
    {
        private ArrayList del_list = null; //2018.01.26
        private Button btn_input;
        private DataGridView dgv_ichiran;
        private Button btn_tegaki_delete_3;
        private Button btn_tegaki_insert_3;
        private Button btn_tegaki_delete_2;
        private Button btn_tegaki_insert_2;
        private Button btn_tegaki_delete_1;
        private Button btn_tegaki_insert_1;
        private Button btn_temp_delete_3;
        private Button btn_temp_insert_3;
        private Button btn_temp_delete_2;
        private Button btn_temp_insert_2;
        private Button btn_temp_delete_1;
        private Button btn_temp_insert_1;
        private Button btn_douki;
        private Label lbl_message;
        private TextBox txt_pdf_file_name_1;
        private Button btn_pdf_delete_3;
        private Button btn_pdf_insert_3;
        private Button btn_pdf_delete_2;
        private Button btn_pdf_insert_2;
        private Button btn_pdf_delete_1;
        private Button btn_pdf_insert_1;
        private PictureBox pic_pdf_1;
        string pdf_path_1 = "";
        string del_pdf_path_1 = "";

        long old_rowver = -1;

        private void dgv_ichiran_mail2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    //SSL/TLS使用設定
                    MailKit.Security.SecureSocketOptions SSLSt = MailKit.Security.SecureSocketOptions.None; //2020.04.27 更新
                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_SSL2 == "1")
                    {
                        SSLSt = MailKit.Security.SecureSocketOptions.Auto; //2020.04.27 更新
                    }

                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        using (MailKit.Net.Pop3.Pop3Client client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Addr2,
                                    int.Parse(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Port2),
                                    SSLSt
                                    );
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.AccountNM2,
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.MPasswd2
                                    );

                                string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail2\\INBOX\\";
                                if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        MimeKit.MimeMessage message = client.GetMessage(i);
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }
                                    Cursor.Current = Cursors.Default;
                                }
                                System.Diagnostics.Process.Start(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Addr2,
                                    int.Parse(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Port2),
                                    SSLSt
                                    );
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.IMAP4_AccountNM2,
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.MPasswd2
                                    );

                                //2021.06.17
                                long uid;
                                if (!long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail2\\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + "\\";
                                    if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        //2021.07.15
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":

                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);
                                                MimeKit.MimeMessage message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                                break;

                                            case "INBOX/Sent":
                                            case "INBOX.Sent":
                                            case "INBOX/Sent Items":
                                            case "INBOX.Sent Items":
                                            case "Sent":
                                            case "Sent Items":

                                                MailKit.IMailFolder sentFolder = client.GetFolder(client.PersonalNamespaces[0]);
                                                MailKit.IMailFolder sent = sentFolder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sent.Open(MailKit.FolderAccess.ReadOnly);
                                                MimeKit.MimeMessage msg = sent.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                msg.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                                break;
                                        }

                                    }
                                    System.Diagnostics.Process.Start(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgv_ichiran_mail3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    //SSL/TLS使用設定
                    MailKit.Security.SecureSocketOptions SSLSt = MailKit.Security.SecureSocketOptions.None; //2020.04.27 更新
                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_SSL3 == "1")
                    {
                        SSLSt = MailKit.Security.SecureSocketOptions.Auto; //2020.04.27 更新
                    }

                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.AccountKbn3 == "1")
                    {
                        using (MailKit.Net.Pop3.Pop3Client client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Addr3,
                                    int.Parse(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Port3),
                                    SSLSt
                                    );
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.AccountNM3,
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.MPasswd3
                                    );

                                string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail3\\INBOX\\";
                                if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        MimeKit.MimeMessage message = client.GetMessage(i);
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            message.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }
                                    Cursor.Current = Cursors.Default;
                                }
                                System.Diagnostics.Process.Start(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                client.Disconnect(true);
                            }
                        }
                    }
                    else
                    {
                        using (MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient())
                        {
                            lock (client.SyncRoot)
                            {
                                client.Connect(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Addr3,
                                    int.Parse(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Port3),
                                    SSLSt
                                    );
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.IMAP4_AccountNM3,
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.MPasswd3
                                    );

                                //2021.06.17
                                long uid;
                                if (!long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                //IMAP
                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail3\\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + "\\";
                                    if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        //2021.07.15
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            case "INBOX":

                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);
                                                MimeKit.MimeMessage message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                                break;

                                            case "INBOX/Sent":
                                            case "INBOX.Sent":
                                            case "INBOX/Sent Items":
                                            case "INBOX.Sent Items":
                                            case "Sent":
                                            case "Sent Items":

                                                MailKit.IMailFolder sentFolder = client.GetFolder(client.PersonalNamespaces[0]);
                                                MailKit.IMailFolder sent = sentFolder.GetSubfolder(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString());
                                                sent.Open(MailKit.FolderAccess.ReadOnly);
                                                MimeKit.MimeMessage msg = sent.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                msg.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                                break;
                                        }
                                    }
                                    System.Diagnostics.Process.Start(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                }

                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void set_form_position(String posi)
        {
            try
            {
                int scr_w = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                int scr_h = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                int f_w = this.Width;
                int f_h = this.Height;
                int f_x, f_y;
                int margin = 7;

                switch (posi)
                {
                    case "0": //中央
                        f_x = scr_w / 2 - f_w / 2;
                        f_y = scr_h / 2 - f_h / 2;
                        break;
                    case "1": //右下
                        f_x = scr_w - f_w;
                        f_y = scr_h - f_h;
                        break;
                    case "2": //右上
                        f_x = scr_w - f_w;
                        f_y = margin;
                        break;
                    case "3": //左上
                        f_x = 0;
                        f_y = margin;
                        break;
                    case "4": //左下
                        f_x = 0;
                        f_y = scr_h - f_h;
                        break;
                    default:
                        f_x = scr_w / 2 - f_w / 2;
                        f_y = scr_h / 2 - f_h / 2;
                        break;
                }
                Rectangle rec_poiup = new Rectangle(f_x, f_y, f_w, f_h);
                this.DesktopBounds = rec_poiup;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //2018.01.26 新規作成
        private void dgv_ichiran_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!(e.ColumnIndex >= 1 && e.ColumnIndex <= 3 && e.RowIndex >= 0) || (e.RowIndex > dgv_ichiran.Rows.Count))
                {
                    return;
                }
                dgv_ichiran.Rows[e.RowIndex].Cells[4].Value = "1";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //2018.02.04 特定削除に変更
        //2018.01.26 新規作成
        private void dgv_ichiran_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            del_list.Add(e.Row.Cells[0].Value.ToString());
        }

        private void btn_douki_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //2020.04.23 更新
                if (Init_Gamen() == false)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                string id = get_id_from_tel_no(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.Caller_ID);
                //2021.03.04
                old_rowver = get_rowver_for_koyaku_db(id);

                if (!select_kokyaku_from_DB(id))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                //画像読み込み
                if (!load_picture())
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //対応履歴
                if (!select_taiou_rireki_from_DB(id, false))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //メール履歴
                if (!select_taiou_rireki_mail_from_DB(id))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //FAX履歴
                if (!select_taiou_rireki_fax_from_DB(id))
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                //2018.01.26 新規作成
                del_list = new ArrayList();

                lbl_message.Visible = false; // メッセージラベル非表示
                btn_douki.Visible = false; //同期ボタン非表示
                btn_input.Visible = true; //確定ボタン表示
                btn_tegaki_insert_1.Visible = true; //手書きレポート取り込みボタン1
                btn_tegaki_insert_2.Visible = true; //手書きレポート取り込みボタン2
                btn_tegaki_insert_3.Visible = true; //手書きレポート取り込みボタン3
                btn_tegaki_delete_1.Visible = true; //手書きレポート削除ボタン1
                btn_tegaki_delete_2.Visible = true; //手書きレポート削除ボタン2
                btn_tegaki_delete_3.Visible = true; //手書きレポート削除ボタン3
                btn_temp_insert_1.Visible = true;
                btn_temp_insert_2.Visible = true;
                btn_temp_insert_3.Visible = true;
                btn_temp_delete_1.Visible = true;
                btn_temp_delete_2.Visible = true;
                btn_temp_delete_3.Visible = true;
                btn_pdf_insert_1.Visible = true; //PDF取り込みボタン1
                btn_pdf_insert_2.Visible = true; //PDF取り込みボタン2
                btn_pdf_insert_3.Visible = true; //PDF取り込みボタン3
                btn_pdf_delete_1.Visible = true; //PDF削除ボタン1
                btn_pdf_delete_2.Visible = true; //PDF削除ボタン2
                btn_pdf_delete_3.Visible = true; //PDF削除ボタン3
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        //2021.03.06 更新
        private bool latest_check_for_koyaku_db(String id)
        {
            Boolean ret = false;

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.App_Data);
            cn.Open();

            try
            {
                //指定したIDがテーブルに存在しているかどうか調べる
                string sql = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if ((long)ds.Tables[0].Rows[0]["rver"] == old_rowver)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        //2021.03.06
        private long get_rowver_for_koyaku_db(String id)
        {
            long ret = -1;

            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.App_Data);
            cn.Open();

            try
            {
                //指定したIDがテーブルに存在しているかどうか調べる
                string sql = "SELECT CONVERT(bigint, rowver) as rver FROM m_kokyaku WHERE id = " + sql_atai(id, 2);
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(ds);
                    da.Dispose();
                }
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ret = (long)ds.Tables[0].Rows[0]["rver"];
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cn.Close();
            }
            return ret;
        }

        private void dgv_ichiran_fax_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    string dir_inbox = mydoc + "\\Hikari FAX Denwa CTI\\fax\\Inbox\\";
                    string dir_outbox = mydoc + "\\Hikari FAX Denwa CTI\\fax\\SentItems\\";

                    if (dgv.Rows[e.RowIndex].Cells["区分"].Value.ToString() == "受信") //2020.09.16 更新
                    {
                        if (!System.IO.File.Exists(dir_inbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff"))
                        {
                            FAXCOMEXLib.FaxServer myFaxServer = new FAXCOMEXLib.FaxServer();
                            myFaxServer.Connect("");
                            myFaxServer.CurrentAccount.Folders.IncomingArchive.Refresh();
                            FAXCOMEXLib.IFaxIncomingMessage message = myFaxServer.CurrentAccount.Folders.IncomingArchive.GetMessage(dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString());
                            message.CopyTiff(dir_inbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                            myFaxServer.Disconnect();
                        }
                        System.Diagnostics.Process.Start(dir_inbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                    }
                    else
                    {
                        if (!System.IO.File.Exists(dir_outbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff"))
                        {
                            FAXCOMEXLib.FaxServer myFaxServer = new FAXCOMEXLib.FaxServer();
                            myFaxServer.Connect("");
                            myFaxServer.CurrentAccount.Folders.OutgoingArchive.Refresh();
                            FAXCOMEXLib.IFaxOutgoingMessage message = myFaxServer.CurrentAccount.Folders.OutgoingArchive.GetMessage(dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString());
                            message.CopyTiff(dir_outbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                            myFaxServer.Disconnect();
                        }
                        System.Diagnostics.Process.Start(dir_outbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //2018.01.26 新規作成
        private void btn_pdf_insert_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (pic_pdf_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }
                string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                string txtPath_pdf_file = appDataPath + "pdf_master_1" + Path.GetExtension(ofd.FileName);
                File.Copy(ofd.FileName, txtPath_pdf_file, true);
                ofd.Dispose();

                txt_pdf_file_name_1.Text = Path.GetFileName(txtPath_pdf_file);
                pdf_path_1 = txtPath_pdf_file;

                //2021.07.15 サムネイル化
                String bak = System.Environment.CurrentDirectory;
                Environment.CurrentDirectory = appDataPath;
                File.Copy(ofd.FileName, "pdf_master_1.pdf", true);
                GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_1.pdf", "pdf_master_1.jpg", 1, 100, 100, 0, 0);
                pic_pdf_1.ImageLocation = txtPath_pdf_file.Replace(".pdf",".jpg");
                Environment.CurrentDirectory = bak;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //2018.01.26 新規作成
        private void btn_pdf_delete_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (txt_pdf_file_name_1.Text == "")
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                pic_pdf_1.Image = null;
                pic_pdf_1.ImageLocation = "";
                del_pdf_path_1 = txt_pdf_file_name_1.Text;
                txt_pdf_file_name_1.Text = "";
                pdf_path_1 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
