/*
 * Exercises the body links of the mail and FAX history grids. Mail tests first place messages on
 * the test IMAP server with MailKit, then insert mail_rireki rows that point to them. They
 * synchronise, click the 本文 cell and wait for the stub opener to log a file saved under mydoc. The
 * FAX test instead seeds TIFF files in the FAX_ARCHIVE folder and checks they are copied byte for
 * byte. Error cases are checked through the message texts collected by Dialogs.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MailKit;
using MailKit.Net.Imap;
using MimeKit;
using Xunit;
using static Hikari_FAX_Denwa_CTI_Popup.Tests.Popup;

namespace Hikari_FAX_Denwa_CTI_Popup.Tests
{
    public class HistoryTests
    {
        /// <summary>テスト用メールサーバーのアカウントのフォルダにメッセージを置き、その UID を返す</summary>
        private static string append(string user, string folder, string subject)
        {
            // Each message gets a generated Message-ID, so two messages in one account can be told
            // apart.
            MimeMessage message = new MimeMessage();
            message.From.Add(new MailboxAddress("顧客", "kokyaku@example.jp"));
            message.To.Add(new MailboxAddress("", user + "@example.jp"));
            message.Subject = subject;
            message.MessageId = MimeKit.Utils.MimeUtils.GenerateMessageId("example.jp");
            message.Body = new TextPart("plain") { Text = subject + "の本文" };
            using (ImapClient client = new ImapClient())
            {
                // Connects without TLS to the account 2 server and port from the settings, for
                // both test users.
                client.Connect(Properties.Settings.Default.RecvSvr_Addr2, int.Parse(Properties.Settings.Default.RecvSvr_Port2), MailKit.Security.SecureSocketOptions.None);
                client.Authenticate(user, "cti");
                IMailFolder box = folder == "INBOX" ? client.Inbox : client.GetFolder(folder);
                UniqueId? uid = box.Append(message);
                client.Disconnect(true);
                // For cti3 the Message-ID is returned instead of the UID, because account 3 rows
                // are found by Message-ID.
                return user == "cti3" ? message.MessageId : uid.Value.Id.ToString();
            }
        }

        /// <summary>履歴のグリッドで、その行の「本文」をクリックする</summary>
        private static void click_honbun(PopMain form, string grid, int row)
        {
            DataGridView dgv = get<DataGridView>(form, grid);
            // The click goes through the grid's protected OnCellContentClick with the 本文 column
            // index, as a mouse click on that cell would.
            raise(dgv, "OnCellContentClick", new DataGridViewCellEventArgs(dgv.Columns["本文"].Index, row));
        }

        [Fact]
        public void IMAPのメールを保存して開き_二度目は保存したものを開く()
        {
            // Messages are appended before new_database, which does not touch the mail server, so
            // their UIDs are known when the rows are built.
            string inbox = append("cti2", "INBOX", "見積のお願い");
            string sent = append("cti2", "Sent", "見積書の送付");
            new_database("INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '2', '2026/12/02', '見積のお願い', '" + inbox + "', 'INBOX')",
                         "INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '2', '2026/12/01', '見積書の送付', '" + sent + "', 'Sent')");
            using (PopMain form = douki())
            {
                click_honbun(form, "dgv_ichiran_mail2", 0);
                // A saved mail is stored as mydoc/mail plus the account number, then the mailbox
                // folder, then the UID with .eml.
                string eml = mydoc + "mail2/INBOX/" + inbox + ".eml";
                Assert.Equal("open " + eml, wait_log("open " + eml));
                Assert.Equal("見積のお願い", MimeMessage.Load(eml).Subject);

                click_honbun(form, "dgv_ichiran_mail2", 1);
                string sent_eml = mydoc + "mail2/Sent/" + sent + ".eml";
                Assert.Equal("open " + sent_eml, wait_log("open " + sent_eml));
                Assert.Equal("見積書の送付", MimeMessage.Load(sent_eml).Subject);

                // Overwriting the saved file and clearing the log shows that the third click opens
                // the local copy; a new fetch would have replaced this text.
                File.WriteAllText(eml, "保存済み");
                File.Delete(Environment.GetEnvironmentVariable("STUB_LOG"));
                click_honbun(form, "dgv_ichiran_mail2", 0);
                Assert.Equal("open " + eml, wait_log("open " + eml));
                Assert.Equal("保存済み", File.ReadAllText(eml));
                // None of the three opens raised a message box.
                Assert.Empty(dialogs.messages);
            }
        }

        [Fact]
        public void POP3のメールをMessageIDで探して保存して開く()
        {
            append("cti3", "INBOX", "別のメール");
            string id = append("cti3", "INBOX", "注文書");
            new_database("INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '3', '2026/12/03', '注文書', '" + id + "', NULL)");
            using (PopMain form = douki())
            {
                click_honbun(form, "dgv_ichiran_mail3", 0);
                // With a null mailbox the file goes under INBOX and is named by the Message-ID.
                string eml = mydoc + "mail3/INBOX/" + id + ".eml";
                Assert.Equal("open " + eml, wait_log("open " + eml));
                Assert.Equal("注文書", MimeMessage.Load(eml).Subject);
            }
        }

        [Fact]
        public void サーバーにないメールと数字でないUIDはエラーを言う()
        {
            // Row 0 points to a UID that was never appended, and row 1 to a UID that is not a
            // number.
            new_database("INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '2', '2026/12/02', '消えたメール', '99999', 'INBOX')",
                         "INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '2', '2026/12/01', '壊れた行', 'abc', 'INBOX')");
            using (PopMain form = douki())
            {
                click_honbun(form, "dgv_ichiran_mail2", 0);
                click_honbun(form, "dgv_ichiran_mail2", 1);
                // Each error shows a separate box, answered with OK and recorded in click order.
                Assert.StartsWith("メッセージがメールサーバーに存在せず、ローカルディスクにも保存されていません。", dialogs.messages[0]);
                Assert.Equal("内部エラーが発生しました。", dialogs.messages[1]);
                // No file is left behind when the fetch fails.
                Assert.False(File.Exists(mydoc + "mail2/INBOX/99999.eml"));
            }
        }

        [Fact]
        public void FAXの受信と送信のTIFFをコピーして開く()
        {
            // Received images are read from the Inbox subfolder of FAX_ARCHIVE and sent images
            // from SentItems.
            string archive = Environment.GetEnvironmentVariable("FAX_ARCHIVE");
            make_image(archive + "/Inbox/1001.tif", ImageFormat.Tiff);
            make_image(archive + "/SentItems/2002.tif", ImageFormat.Tiff);
            new_database("INSERT INTO fax_rireki (id, jyushin_bi, kubun, faxid) VALUES (5, '2026/12/02', '受信', '1001')",
                         "INSERT INTO fax_rireki (id, jyushin_bi, kubun, faxid) VALUES (5, '2026/12/01', '送信', '2002')");
            using (PopMain form = douki())
            {
                click_honbun(form, "dgv_ichiran_fax", 0);
                // The copy keeps the subfolder but changes the extension from .tif to .tiff under
                // mydoc/fax.
                string inbox = mydoc + "fax/Inbox/1001.tiff";
                Assert.Equal("open " + inbox, wait_log("open " + inbox));
                Assert.Equal(File.ReadAllBytes(archive + "/Inbox/1001.tif"), File.ReadAllBytes(inbox));

                click_honbun(form, "dgv_ichiran_fax", 1);
                string sent = mydoc + "fax/SentItems/2002.tiff";
                Assert.Equal("open " + sent, wait_log("open " + sent));
                Assert.Equal(File.ReadAllBytes(archive + "/SentItems/2002.tif"), File.ReadAllBytes(sent));
            }
        }
    }
}
