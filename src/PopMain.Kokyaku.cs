/*
 * Drives the customer pop-up form: it loads a customer's data on sync, saves changes on confirm,
 * and opens stored mail and fax bodies. A sync clears the screen and finds the customer id from
 * the caller number. It then records that row's version and fills in the attachment names and
 * thumbnails and the contact, mail and fax history grids. Edited history rows are flagged one by
 * one and deleted rows are queued, while the attachment buttons only stage a new source path or a
 * name to remove. Confirm checks the stored version again, writes the names and history in one
 * transaction, then applies the staged file deletes and copies and re-runs the sync. The nine
 * attachment slots use the same order in the text-box, picture-box, column, folder and path
 * arrays.
 */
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
        /// <summary>
        /// Keys (column 0 values) of contact history rows the user deleted since the last sync.
        /// btn_douki_Click replaces it with an empty list, and btn_input_Click turns each non-empty
        /// key into a DELETE.
        /// </summary>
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
        /// <summary>
        /// Full path of a PDF newly picked for slot 1. It is empty when nothing is staged, and
        /// btn_input_Click copies this file into the PDF folder under the customer-prefixed name.
        /// </summary>
        string pdf_path_1 = "";
        /// <summary>
        /// Stored file name of a slot 1 PDF the user removed. The file stays on disk until a
        /// confirm has committed, and then it is deleted from the PDF folder.
        /// </summary>
        string del_pdf_path_1 = "";

        /// <summary>
        /// Row version of the customer record taken at sync time and compared on confirm. It is -1
        /// until a sync has run, or when the customer row is missing or the read failed.
        /// </summary>
        long old_rowver = -1;

        /// <summary>
        /// Opens the mail body for a clicked row of the account 2 history grid. A local .eml copy
        /// is used when one exists. Otherwise the message is fetched from the configured POP3 or
        /// IMAP server and saved first. Either way the file is handed to the shell, which opens it
        /// with the program registered for .eml.
        /// </summary>
        private void dgv_ichiran_mail2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                // Only the link column named 本文 reacts; clicks on the date, subject or hidden key
                // columns do nothing.
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    //SSL/TLS使用設定
                    MailKit.Security.SecureSocketOptions SSLSt = MailKit.Security.SecureSocketOptions.None; //2020.04.27 更新
                    // A setting of "1" gives Auto, which lets MailKit pick implicit TLS or
                    // STARTTLS from the port and what the server offers. Any other value connects
                    // without encryption.
                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_SSL2 == "1")
                    {
                        SSLSt = MailKit.Security.SecureSocketOptions.Auto; //2020.04.27 更新
                    }

                    // An account kind of "1" means POP3; every other value takes the IMAP branch,
                    // which logs in with a separate IMAP account name but the same password
                    // setting.
                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.AccountKbn2 == "1")
                    {
                        using (MailKit.Net.Pop3.Pop3Client client = new MailKit.Net.Pop3.Pop3Client())
                        {
                            lock (client.SyncRoot)
                            {
                                // int.Parse throws on a non-numeric port setting, and that
                                // exception reaches the general catch below and is shown to the
                                // user.
                                client.Connect(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Addr2,
                                    int.Parse(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_Port2),
                                    SSLSt
                                    );
                                // Removing XOAUTH2 keeps MailKit from trying OAuth, so the plain
                                // user name and password below are used.
                                client.AuthenticationMechanisms.Remove("XOAUTH2");
                                client.Authenticate(
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.AccountNM2,
                                    Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.MPasswd2
                                    );

                                string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                // POP3 has no folders, so every account 2 POP3 message is cached
                                // under INBOX, named by the value in the UID column plus .eml.
                                string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail2\\INBOX\\";
                                // The server is only contacted for a download when no cached copy
                                // exists, so a message that was opened once still opens after it
                                // is gone from the server.
                                if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    // POP3 gives no lookup by id here, so every message on the
                                    // server is downloaded in turn and its Message-ID compared
                                    // with the UID cell. With 50 messages and a match at index 3,
                                    // all 50 are still fetched.
                                    for (int i = 0; i < client.Count; i++)
                                    {
                                        MimeKit.MimeMessage message = client.GetMessage(i);
                                        if (message.MessageId == dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString())
                                        {
                                            // Every message whose Message-ID matches writes the
                                            // same file, so a later duplicate overwrites an
                                            // earlier one.
                                            message.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");
                                        }
                                    }
                                    Cursor.Current = Cursors.Default;
                                }
                                // If no message matched, nothing was written and this start fails
                                // on the missing file; the error goes to the general catch.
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
                                // For IMAP the UID column must hold a number; a value such as
                                // "abc" shows an internal error and returns, and the using block
                                // still disposes the client.
                                if (!long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                // Rows with an empty MAILBOX cell are skipped entirely: nothing is
                                // downloaded or opened, and the client just disconnects.
                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // The folder name becomes a subfolder with slashes swapped for
                                    // underscores, so "INBOX/Sent" is cached under
                                    // mail2\INBOX_Sent\.
                                    string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail2\\" + dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString().Replace("/", "_") + "\\";
                                    if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                    {
                                        //2021.07.15
                                        switch (dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString())
                                        {
                                            // The inbox is opened read-only, so fetching a message
                                            // does not change its flags on the server.
                                            case "INBOX":

                                                client.Inbox.Open(MailKit.FolderAccess.ReadOnly);
                                                MimeKit.MimeMessage message = client.Inbox.GetMessage(MailKit.UniqueId.Parse(uid.ToString()));
                                                message.WriteTo(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml");

                                                break;

                                            // These sent-folder spellings cover both "/" and "."
                                            // hierarchy separators. Any MAILBOX value not listed
                                            // here downloads nothing, so only an already cached
                                            // file can open.
                                            case "INBOX/Sent":
                                            case "INBOX.Sent":
                                            case "INBOX/Sent Items":
                                            case "INBOX.Sent Items":
                                            case "Sent":
                                            case "Sent Items":

                                                // The sent folder is found by its full name,
                                                // starting from the first personal namespace's root
                                                // folder.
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

                                // Disconnect(true) ends the session politely before the using
                                // block disposes the client; the early return above skips this
                                // line.
                                client.Disconnect(true);
                            }
                        }
                    }
                }
            }
            catch (MailKit.MessageNotFoundException)
            {
                // MessageNotFoundException is raised when the UID is no longer on the server and
                // no cached copy exists. The text tells the user to clear the mail history and
                // restart so that it is rebuilt.
                Logs_MessageBox.Show("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。\r\n\r\n【対処方法】\r\n　１．メール履歴表示画面を開きます。\r\n　２．全履歴削除をクリックしてメール履歴を一旦削除します。\r\n　３．ひかりFAX電話CTIを再起動してください。\r\n　４．再起動後、メール履歴が再構築されます。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the account 2 handler, but it reads the settings ending in 3 and caches
        /// under the mail3 folder tree.
        /// </summary>
        private void dgv_ichiran_mail3_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.Columns[e.ColumnIndex].Name == "本文")
                {
                    //SSL/TLS使用設定
                    MailKit.Security.SecureSocketOptions SSLSt = MailKit.Security.SecureSocketOptions.None; //2020.04.27 更新
                    // As for account 2, only "1" turns on Auto TLS selection; anything else
                    // connects in plain text.
                    if (Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.RecvSvr_SSL3 == "1")
                    {
                        SSLSt = MailKit.Security.SecureSocketOptions.Auto; //2020.04.27 更新
                    }

                    // "1" selects POP3 with the AccountNM3 login; other values use IMAP with
                    // IMAP4_AccountNM3.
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
                                // POP3 messages for account 3 are all cached in mail3\INBOX\
                                // whatever folder they came from.
                                string dir = mydoc + "\\Hikari FAX Denwa CTI\\mail3\\INBOX\\";
                                if (!System.IO.File.Exists(dir + dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString() + ".eml"))
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    // Every server message is fetched and compared by Message-ID,
                                    // so the time taken grows with the size of the mailbox; the
                                    // wait cursor covers this loop.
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
                                // A UID cell that is not a number stops the IMAP path with an
                                // internal error before any folder is opened.
                                if (!long.TryParse(dgv.Rows[e.RowIndex].Cells["UID"].Value.ToString(), out uid))
                                {
                                    Logs_MessageBox.Show("内部エラーが発生しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                //IMAP
                                if (!String.IsNullOrEmpty(dgv.Rows[e.RowIndex].Cells["MAILBOX"].Value.ToString()))
                                {
                                    string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                                    // For example, a MAILBOX value of "INBOX.Sent Items" maps to
                                    // mail3\INBOX.Sent Items\, because only "/" is replaced.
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

                                                // The subfolder is looked up by the full stored name
                                                // under the first personal namespace.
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

                                // Skipped when the UID check returned early; disposal of the
                                // client still closes the connection.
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

        /// <summary>
        /// Moves the form within the primary screen's working area. The code is "0" for centre, "1"
        /// bottom-right, "2" top-right, "3" top-left and "4" bottom-left, and any other value
        /// centres it. For a 1920×1040 working area and a 400×300 form, centre gives (760, 370) and
        /// bottom-right gives (1520, 740).
        /// </summary>
        private void set_form_position(String posi)
        {
            try
            {
                int scr_w = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                int scr_h = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                int f_w = this.Width;
                int f_h = this.Height;
                int f_x, f_y;
                // Top positions sit 7 pixels below the top edge, while bottom positions sit flush
                // with the bottom of the working area.
                int margin = 7;

                switch (posi)
                {
                    case "0": //中央
                        // Integer division: odd sizes round down, so a 401-pixel form on a
                        // 1920-pixel area gets x = 960 - 200 = 760.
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
                Rectangle rec_popup = new Rectangle(f_x, f_y, f_w, f_h);
                // Position and size are set together through DesktopBounds, so the form keeps its
                // current size.
                this.DesktopBounds = rec_popup;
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
                // Only edits in columns 1 to 3 (date, person, content) of a real row mark the row.
                // Writing the flag into column 4 fires this event again with column 4, and the
                // range check returns before it can recurse.
                if (!(e.ColumnIndex >= 1 && e.ColumnIndex <= 3 && e.RowIndex >= 0) || (e.RowIndex > dgv_ichiran.Rows.Count))
                {
                    return;
                }
                // Column 4 is the hidden change flag, loaded as "0". btn_input_Click writes back
                // only rows flagged "1".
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
            // Queues the key of the row being removed. A row that was added but never saved has an
            // empty key, and btn_input_Click skips empty keys when it runs the deletes.
            del_list.Add(e.Row.Cells[0].Value.ToString());
        }

        /// <summary>
        /// Syncs the screen with the database for the current caller. The steps run in order and
        /// stop at the first one that reports failure, which leaves the edit buttons hidden. Only a
        /// full pass shows the confirm and attachment buttons, starts a fresh delete queue and
        /// hides the sync button.
        /// </summary>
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
                // The customer is found by the caller id setting. An unknown number gives an empty
                // id, which every query turns into "= NULL", so the grids and attachment boxes
                // stay empty.
                string id = get_id_from_tel_no(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.Caller_ID);
                //2021.03.04
                old_rowver = get_rowver_for_kokyaku_db(id);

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
        private bool latest_check_for_kokyaku_db(String id)
        {
            // Returns true only when the customer row exists and its current version equals
            // old_rowver. A missing row, a changed version or any error returns false, so the
            // confirm is refused.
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
                    // Because old_rowver is -1 when no snapshot exists, a customer missing at sync
                    // time can never pass this check.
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
        private long get_rowver_for_kokyaku_db(String id)
        {
            // Reads the customer row's version as a long. It returns -1 when the row is absent,
            // including for an empty id, or when the query throws; the error is shown first in
            // that case.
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

        //添付ファイル名の欄（テンプレート1～3、手書きメモ1～3、PDF1～3の順）
        private TextBox[] tenpu_file_name()
        {
            // A new array on each call, in the slot order template 1 to 3, handwritten 1 to 3,
            // then PDF 1 to 3. Index i here matches tenpu_column[i] and tenpu_picture()[i].
            return new TextBox[] { txt_file_name_1, txt_file_name_2, txt_file_name_3,
                                   txt_tegaki_file_name_1, txt_tegaki_file_name_2, txt_tegaki_file_name_3,
                                   txt_pdf_file_name_1, txt_pdf_file_name_2, txt_pdf_file_name_3 };
        }

        //添付ファイルの画像の欄（tenpu_file_name と同じ順）
        private PictureBox[] tenpu_picture()
        {
            return new PictureBox[] { pic_temp_1, pic_temp_2, pic_temp_3, pic_tegaki_1, pic_tegaki_2, pic_tegaki_3, pic_pdf_1, pic_pdf_2, pic_pdf_3 };
        }

        //添付ファイル名を持つ m_kokyaku の列（tenpu_file_name と同じ順）
        private static readonly string[] tenpu_column = { "gazou_1", "gazou_2", "gazou_3", "tegaki_1", "tegaki_2", "tegaki_3", "pdf_1", "pdf_2", "pdf_3" };

        //添付ファイルを保存するドキュメントのフォルダ（テンプレート、手書きメモ、PDFの順）
        private static readonly string[] tenpu_folder = { "gazoutemp\\", "tegaki\\", "PDF\\" };

        //2020.04.23 画面の初期化
        private bool Init_Gamen()
        {
            // Clears every attachment slot, every staged add and delete path, and the four grids,
            // so that nothing from an earlier customer or sync is saved by mistake. It returns
            // false only if clearing throws.
            try
            {
                foreach (TextBox txt in tenpu_file_name())
                {
                    txt.Text = "";
                }
                foreach (PictureBox pic in tenpu_picture())
                {
                    pic.Image = null;
                    // Both Image and ImageLocation are cleared, because a picture box can show an
                    // image set through either property.
                    pic.ImageLocation = "";
                }
                gazou_path_1 = gazou_path_2 = gazou_path_3 = "";
                del_gazou_path_1 = del_gazou_path_2 = del_gazou_path_3 = "";
                tegaki_gazou_path_1 = tegaki_gazou_path_2 = tegaki_gazou_path_3 = "";
                del_tegaki_gazou_path_1 = del_tegaki_gazou_path_2 = del_tegaki_gazou_path_3 = "";
                pdf_path_1 = pdf_path_2 = pdf_path_3 = "";
                del_pdf_path_1 = del_pdf_path_2 = del_pdf_path_3 = "";

                dgv_ichiran.DataSource = null;
                dgv_ichiran_mail2.DataSource = null;
                dgv_ichiran_mail3.DataSource = null;
                dgv_ichiran_fax.DataSource = null;
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //SQLの値を書く（1:文字列 2:数値、空はNULL）
        private string sql_atai(string atai, int kind)
        {
            // Kind 2 passes a number through unchanged, and null or empty becomes NULL. Kind 1
            // quotes text and doubles any single quote, so O'Neil becomes 'O''Neil', and null
            // becomes ''. Kind 2 does not check that the value is numeric.
            if (kind == 2)
            {
                return string.IsNullOrEmpty(atai) ? "NULL" : atai;
            }
            return "'" + (atai ?? "").Replace("'", "''") + "'";
        }

        //SELECTを実行して結果の表を返す
        private DataTable select_table(string sql)
        {
            // Opens a new connection for each query and closes it in finally. The DataTable it
            // returns is filled and stays usable after the connection closes. Errors are not
            // caught here and go to the caller's handler.
            SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.App_Data);
            cn.Open();
            try
            {
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(ds);
                }
                return ds.Tables[0];
            }
            finally
            {
                cn.Close();
            }
        }

        //電話番号から顧客IDを取得する（見つからない場合は空）
        private string get_id_from_tel_no(String tel_no)
        {
            try
            {
                // Only the first match is used when several customers share the same number.
                DataTable dt = select_table("SELECT id FROM m_kokyaku WHERE tel_no = " + sql_atai(tel_no, 1));
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["id"].ToString();
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return "";
        }

        //顧客の添付ファイル名を画面に表示する
        private bool select_kokyaku_from_DB(String id)
        {
            try
            {
                // The SELECT list is built from tenpu_column, so result column i lines up with
                // text box i.
                DataTable dt = select_table("SELECT " + string.Join(", ", tenpu_column) + " FROM m_kokyaku WHERE id = " + sql_atai(id, 2));
                // No row leaves the boxes as Init_Gamen cleared them, and the method still returns
                // true so that the sync goes on.
                if (dt.Rows.Count > 0)
                {
                    TextBox[] txts = tenpu_file_name();
                    for (int i = 0; i < txts.Length; i++)
                    {
                        txts[i].Text = dt.Rows[0][i].ToString();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //添付ファイルの画像（PDFは1ページ目のサムネイル）を表示する
        private bool load_picture()
        {
            try
            {
                string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Hikari FAX Denwa CTI\\";
                // Fallback folder for attachment files and the place where PDF thumbnails are
                // written.
                string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                TextBox[] txts = tenpu_file_name();
                PictureBox[] pics = tenpu_picture();
                // Empty slots are skipped, so their picture boxes stay blank.
                for (int i = 0; i < txts.Length; i++)
                {
                    if (string.IsNullOrEmpty(txts[i].Text))
                    {
                        continue;
                    }
                    //ドキュメントのフォルダになければアプリケーションデータのフォルダ
                    string path = mydoc + tenpu_folder[i / 3] + txts[i].Text;
                    if (!File.Exists(path))
                    {
                        path = appDataPath + txts[i].Text;
                    }
                    // Slots 6 to 8 are PDFs and show a rendered first page instead of the file.
                    // Slot 7 gives 7 - 5 = 2, so pdf_thumb_2.jpg, and each sync overwrites the
                    // same three thumbnail files.
                    if (i >= 6)
                    {
                        string jpg = appDataPath + "pdf_thumb_" + (i - 5) + ".jpg";
                        GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb(path, jpg, 1, 100, 100);
                        path = jpg;
                    }
                    // Setting ImageLocation loads the picture from the path, so a missing file
                    // does not throw here.
                    pics[i].ImageLocation = path;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //対応履歴を表示する（列0:キー 1～3:編集できる列 4:変更フラグ）
        private bool select_taiou_rireki_from_DB(String id, bool read_only)
        {
            try
            {
                // Newest first, with the key as a tie-breaker. '0' AS 変更 seeds the hidden change
                // flag that dgv_ichiran_CellValueChanged sets to "1".
                dgv_ichiran.DataSource = select_table("SELECT no AS No, taiou_bi AS 対応日時, tantousya AS 担当者, naiyou AS 対応内容, '0' AS 変更 " +
                                                      "FROM taiou_rireki WHERE id = " + sql_atai(id, 2) + " ORDER BY taiou_bi DESC, no DESC");
                dgv_ichiran.ReadOnly = read_only;
                // The key column stays read-only even when editing is allowed, because
                // btn_input_Click uses it to choose between UPDATE and INSERT and to build the
                // DELETEs.
                dgv_ichiran.Columns[0].ReadOnly = true;
                dgv_ichiran.Columns[4].Visible = false;
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //メール履歴を表示する（アカウント2、アカウント3）
        private bool select_taiou_rireki_mail_from_DB(String id)
        {
            try
            {
                // Grid index i maps to account number i + 2, so the first grid lists account "2"
                // and the second account "3". The hidden UID and MAILBOX columns are what the
                // click handlers above read.
                DataGridView[] dgvs = { dgv_ichiran_mail2, dgv_ichiran_mail3 };
                for (int i = 0; i < dgvs.Length; i++)
                {
                    dgvs[i].DataSource = select_table("SELECT jyushin_bi AS 日時, kenmei AS 件名, '表示' AS 本文, uid AS UID, mailbox AS MAILBOX " +
                                                      "FROM mail_rireki WHERE id = " + sql_atai(id, 2) + " AND account = " + sql_atai((i + 2).ToString(), 1) +
                                                      " ORDER BY jyushin_bi DESC");
                }
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //FAX履歴を表示する
        private bool select_taiou_rireki_fax_from_DB(String id)
        {
            try
            {
                // The FAXID and 区分 columns are the values dgv_ichiran_fax_CellContentClick reads
                // to find and open the document.
                dgv_ichiran_fax.DataSource = select_table("SELECT jyushin_bi AS 日時, kubun AS 区分, '表示' AS 本文, faxid AS FAXID " +
                                                          "FROM fax_rireki WHERE id = " + sql_atai(id, 2) + " ORDER BY jyushin_bi DESC");
                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        //確定ボタン（同期の後に画面で変更した内容を保存する）
        private void btn_input_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // EndEdit commits a cell that is still being edited, so its CellValueChanged flag
                // is set before the rows are scanned.
                dgv_ichiran.EndEdit();
                string id = get_id_from_tel_no(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.Caller_ID);
                //2021.03.06 同期の後に顧客情報が更新されていたら保存しない
                if (!latest_check_for_kokyaku_db(id))
                {
                    Cursor.Current = Cursors.Default;
                    Logs_MessageBox.Show("同期の後に、他で顧客情報が更新されています。\r\nもう一度同期してから入力してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btn_douki.Visible = true; //同期ボタン表示
                    return;
                }

                string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Hikari FAX Denwa CTI\\";
                // Both arrays follow the slot order of tenpu_file_name(): new_path holds full
                // paths of newly picked files, and del_name holds stored names waiting for
                // deletion.
                string[] new_path = { gazou_path_1, gazou_path_2, gazou_path_3, tegaki_gazou_path_1, tegaki_gazou_path_2, tegaki_gazou_path_3, pdf_path_1, pdf_path_2, pdf_path_3 };
                string[] del_name = { del_gazou_path_1, del_gazou_path_2, del_gazou_path_3, del_tegaki_gazou_path_1, del_tegaki_gazou_path_2, del_tegaki_gazou_path_3, del_pdf_path_1, del_pdf_path_2, del_pdf_path_3 };
                TextBox[] txts = tenpu_file_name();

                SqlCeConnection cn = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup.Properties.Settings.Default.App_Data);
                cn.Open();
                // The customer update, the history inserts and updates, and the deletes all share
                // this transaction, so a failure in any of them rolls back all of them.
                SqlCeTransaction tran = cn.BeginTransaction();
                SqlCeCommand cmd = cn.CreateCommand();
                cmd.Transaction = tran;
                try
                {
                    //添付ファイル名
                    string sql = "UPDATE m_kokyaku SET ";
                    for (int i = 0; i < txts.Length; i++)
                    {
                        //追加されたファイルは顧客のファイル名で保存する
                        if (!string.IsNullOrEmpty(new_path[i]))
                        {
                            // A staged file is renamed to the customer id plus its own file name.
                            // With id 15 and a staged app-data file pdf_master_1.pdf, the stored
                            // name becomes 15_pdf_master_1.pdf.
                            txts[i].Text = id + "_" + Path.GetFileName(new_path[i]);
                        }
                        // All nine columns are always written, so an emptied slot stores an empty
                        // string, not NULL.
                        sql += (i > 0 ? ", " : "") + tenpu_column[i] + " = " + sql_atai(txts[i].Text, 1);
                    }
                    cmd.CommandText = sql + " WHERE id = " + sql_atai(id, 2);
                    cmd.ExecuteNonQuery();

                    //2018.01.26 変更された対応履歴（キーのない行は追加）
                    foreach (DataGridViewRow row in dgv_ichiran.Rows)
                    {
                        // The placeholder new row and rows with a flag other than "1" are skipped.
                        if (row.IsNewRow || Convert.ToString(row.Cells[4].Value) != "1")
                        {
                            continue;
                        }
                        string no = Convert.ToString(row.Cells[0].Value);
                        string taiou_bi = sql_atai(Convert.ToString(row.Cells[1].Value), 1);
                        string tantousya = sql_atai(Convert.ToString(row.Cells[2].Value), 1);
                        string naiyou = sql_atai(Convert.ToString(row.Cells[3].Value), 1);
                        if (no == "")
                        {
                            // A row without a key gets the largest existing no across the whole
                            // table plus one, whatever the customer. For example, if MAX(no) is 41
                            // the new row gets 42, and an empty table gives 1.
                            cmd.CommandText = "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) " +
                                              "SELECT COALESCE(MAX(no), 0) + 1, " + sql_atai(id, 2) + ", " + taiou_bi + ", " + tantousya + ", " + naiyou + " FROM taiou_rireki";
                        }
                        else
                        {
                            cmd.CommandText = "UPDATE taiou_rireki SET taiou_bi = " + taiou_bi + ", tantousya = " + tantousya + ", naiyou = " + naiyou +
                                              " WHERE no = " + sql_atai(no, 2);
                        }
                        cmd.ExecuteNonQuery();
                    }

                    //2018.02.04 削除された対応履歴
                    foreach (string no in del_list)
                    {
                        if (no != "")
                        {
                            cmd.CommandText = "DELETE FROM taiou_rireki WHERE no = " + sql_atai(no, 2);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                }
                catch
                {
                    tran.Rollback();
                    // The rollback comes first and the exception is then rethrown to the outer
                    // catch, so the file steps below and the refresh are skipped.
                    throw;
                }
                finally
                {
                    cn.Close();
                }

                //データベースに保存できてから、フォルダのファイルを削除・追加する（保存に失敗したときは元のファイルが残る）
                for (int i = 0; i < txts.Length; i++)
                {
                    //削除されたファイルをフォルダから物理削除する
                    if (!string.IsNullOrEmpty(del_name[i]) && File.Exists(mydoc + tenpu_folder[i / 3] + del_name[i]))
                    {
                        // Deletion uses the slot's type folder, so a name removed from slot 7 is
                        // looked for in the PDF folder.
                        File.Delete(mydoc + tenpu_folder[i / 3] + del_name[i]);
                    }
                    //追加されたファイルを顧客のファイル名でフォルダにコピーする
                    if (!string.IsNullOrEmpty(new_path[i]))
                    {
                        // Copying with overwrite lets a file picked again under the same
                        // customer-prefixed name replace the earlier copy.
                        File.Copy(new_path[i], mydoc + tenpu_folder[i / 3] + txts[i].Text, true);
                    }
                }

                //保存した内容で表示し直す（新しいrowverも取得される）
                btn_douki_Click(sender, e);
                Cursor.Current = Cursors.Default;
                Logs_MessageBox.Show("顧客情報を保存しました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the fax document for a clicked 本文 cell. The TIFF is taken from the local Inbox or
        /// SentItems folder, and if it is not there yet it is exported from the fax service archive
        /// first.
        /// </summary>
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

                    // Only the value 受信 uses the incoming archive; every other 区分 value is looked
                    // up in the outgoing archive.
                    if (dgv.Rows[e.RowIndex].Cells["区分"].Value.ToString() == "受信") //2020.09.16 更新
                    {
                        if (!System.IO.File.Exists(dir_inbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff"))
                        {
                            FAXCOMEXLib.FaxServer myFaxServer = new FAXCOMEXLib.FaxServer();
                            // An empty server name connects to the fax service on the local
                            // machine.
                            myFaxServer.Connect("");
                            try
                            {
                                // The archive is refreshed so that a fax that arrived after the
                                // service connection was opened can also be found by its id.
                                myFaxServer.CurrentAccount.Folders.IncomingArchive.Refresh();
                                FAXCOMEXLib.IFaxIncomingMessage message = myFaxServer.CurrentAccount.Folders.IncomingArchive.GetMessage(dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString());
                                message.CopyTiff(dir_inbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                            }
                            finally
                            {
                                // Disconnect runs even when the lookup or the copy throws; the
                                // error then goes on to the outer catch.
                                myFaxServer.Disconnect();
                            }
                        }
                        System.Diagnostics.Process.Start(dir_inbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                    }
                    else
                    {
                        if (!System.IO.File.Exists(dir_outbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff"))
                        {
                            FAXCOMEXLib.FaxServer myFaxServer = new FAXCOMEXLib.FaxServer();
                            myFaxServer.Connect("");
                            try
                            {
                                myFaxServer.CurrentAccount.Folders.OutgoingArchive.Refresh();
                                FAXCOMEXLib.IFaxOutgoingMessage message = myFaxServer.CurrentAccount.Folders.OutgoingArchive.GetMessage(dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString());
                                message.CopyTiff(dir_outbox + dgv.Rows[e.RowIndex].Cells["FAXID"].Value.ToString() + ".tiff");
                            }
                            finally
                            {
                                myFaxServer.Disconnect();
                            }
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
            // Stages a new PDF for slot 1. The picked file is copied into the app-data folder as
            // pdf_master_1 with its own extension, and the text box and pdf_path_1 are set to it.
            // A first-page thumbnail is shown. The customer folder and the database change only on
            // confirm.
            try
            {
                // The overwrite question appears only when a picture is loaded in the box, so a
                // slot whose thumbnail has not loaded is replaced without asking.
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
                // The fixed name means each new pick overwrites the previous staged file. Picking
                // C:\docs\a.pdf gives pdf_master_1.pdf in app data and in the text box.
                string txtPath_pdf_file = appDataPath + "pdf_master_1" + Path.GetExtension(ofd.FileName);
                File.Copy(ofd.FileName, txtPath_pdf_file, true);
                ofd.Dispose();

                txt_pdf_file_name_1.Text = Path.GetFileName(txtPath_pdf_file);
                pdf_path_1 = txtPath_pdf_file;

                //2021.07.15 サムネイル化
                String bak = System.Environment.CurrentDirectory;
                // The thumbnail call below uses bare file names, so the current directory is
                // switched to the app-data folder for it and put back in finally, even when
                // Ghostscript throws.
                Environment.CurrentDirectory = appDataPath;
                try
                {
                    // A second copy with a fixed .pdf name is made for rendering, so a file with
                    // another extension still gets a thumbnail input.
                    File.Copy(ofd.FileName, "pdf_master_1.pdf", true);
                    GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb("pdf_master_1.pdf", "pdf_master_1.jpg", 1, 100, 100, 0, 0);
                    pic_pdf_1.ImageLocation = appDataPath + "pdf_master_1.jpg";
                }
                finally
                {
                    Environment.CurrentDirectory = bak;
                }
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
                // An empty slot has nothing to remove, so the user is warned and nothing is
                // staged.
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
                // The stored name is queued for deletion at confirm, and pdf_path_1 is cleared so
                // that no staged copy is written either. If confirm is never pressed, the file
                // stays on disk and in the database.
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
