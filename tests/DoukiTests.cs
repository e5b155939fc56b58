/*
 * Checks the popup's synchronise button. Each test builds a fresh database through the Popup
 * helpers and seeds customer 5 with attachments and histories. It then shows the popup for a
 * caller number, presses btn_douki and reads the form's private controls by reflection. The first
 * test shows that attachments fill only the slots named in m_kokyaku, that history rows are
 * filtered to the customer, and that button states switch after sync. The second shows that an
 * unknown caller gets empty fields and empty grids.
 */
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Xunit;
using static Hikari_FAX_Denwa_CTI_Popup.Tests.Popup;

namespace Hikari_FAX_Denwa_CTI_Popup.Tests
{
    public class DoukiTests
    {
        [Fact]
        public void 同期で顧客の添付ファイルと履歴が表示される()
        {
            // Customer 5 is inserted by new_database itself. These statements add attachments of
            // three different kinds in slots 1, 2 and 3, plus one history row for id 6, which must
            // not appear on the form.
            new_database(
                "UPDATE m_kokyaku SET gazou_1 = '5_temp_master_1.png', tegaki_2 = '5_tegaki_master_2.bmp', pdf_3 = '5_pdf_master_3.pdf' WHERE id = 5",
                "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (1, 5, '2026/12/01', '山田', '見積依頼')",
                "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (2, 6, '2026/12/02', '佐藤', '別の顧客')",
                "INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '2', '2026/12/03', '見積書', '7', 'INBOX')",
                "INSERT INTO mail_rireki (id, account, jyushin_bi, kenmei, uid, mailbox) VALUES (5, '3', '2026/12/04', '注文', '<a@b>', NULL)",
                "INSERT INTO fax_rireki (id, jyushin_bi, kubun, faxid) VALUES (5, '2026/12/05', '受信', '123')");
            // The files are written after new_database because that call deletes the whole mydoc
            // folder.
            make_image(mydoc + "gazoutemp/5_temp_master_1.png", ImageFormat.Png);
            make_image(mydoc + "tegaki/5_tegaki_master_2.bmp", ImageFormat.Bmp);
            make_pdf(mydoc + "pdf/5_pdf_master_3.pdf");

            PopMain form = douki();

            Assert.Equal("5_temp_master_1.png", text(form, "txt_file_name_1"));
            Assert.Equal("5_tegaki_master_2.bmp", text(form, "txt_tegaki_file_name_2"));
            Assert.Equal("5_pdf_master_3.pdf", text(form, "txt_pdf_file_name_3"));
            // Picture slot 2 was never set, so its name box stays empty; pic_pdf_1 below checks
            // the same for an unset PDF slot.
            Assert.Equal("", text(form, "txt_file_name_2"));
            Assert.NotNull(get<PictureBox>(form, "pic_temp_1").Image);
            Assert.NotNull(get<PictureBox>(form, "pic_tegaki_2").Image);
            Assert.NotNull(get<PictureBox>(form, "pic_pdf_3").Image);
            Assert.Null(get<PictureBox>(form, "pic_pdf_1").Image);

            DataGridView ichiran = get<DataGridView>(form, "dgv_ichiran");
            DataTable rireki = (DataTable)ichiran.DataSource;
            // Only the id 5 row is listed, and column 3 carries its naiyou value.
            Assert.Single(rireki.Rows);
            Assert.Equal("見積依頼", rireki.Rows[0][3]);
            // The grid stays editable for entering history, while column 0, the row key, is
            // locked.
            Assert.False(ichiran.ReadOnly);
            Assert.True(ichiran.Columns[0].ReadOnly);
            DataTable mail2 = (DataTable)get<DataGridView>(form, "dgv_ichiran_mail2").DataSource;
            DataTable mail3 = (DataTable)get<DataGridView>(form, "dgv_ichiran_mail3").DataSource;
            // The account 2 row keeps its numeric UID and mailbox, and the account 3 row keeps its
            // message-id style UID with a null mailbox.
            Assert.Equal("7", mail2.Rows[0]["UID"]);
            Assert.Equal("INBOX", mail2.Rows[0]["MAILBOX"]);
            Assert.Equal("<a@b>", mail3.Rows[0]["UID"]);
            DataTable fax = (DataTable)get<DataGridView>(form, "dgv_ichiran_fax").DataSource;
            Assert.Equal("受信", fax.Rows[0]["区分"]);
            Assert.Equal("123", fax.Rows[0]["FAXID"]);

            // After sync the save and attach buttons are shown, and btn_douki itself is hidden.
            Assert.True(get<Button>(form, "btn_input").Visible);
            Assert.True(get<Button>(form, "btn_pdf_insert_3").Visible);
            Assert.False(get<Button>(form, "btn_douki").Visible);
            Assert.False(get<Label>(form, "lbl_message").Visible);
            form.Dispose();
        }

        [Fact]
        public void 登録されていない番号の同期は空の画面になる()
        {
            new_database("UPDATE m_kokyaku SET gazou_1 = '5_temp_master_1.png' WHERE id = 5",
                         "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (1, 5, '2026/12/01', '山田', '見積依頼')");
            // The caller number is not in m_kokyaku, so nothing seeded for customer 5 may reach
            // the form.
            PopMain form = show("0999999999");
            press(form, "btn_douki");

            Assert.Equal("", text(form, "txt_file_name_1"));
            Assert.Equal(0, ((DataTable)get<DataGridView>(form, "dgv_ichiran").DataSource).Rows.Count);
            Assert.Equal(0, ((DataTable)get<DataGridView>(form, "dgv_ichiran_fax").DataSource).Rows.Count);
            form.Dispose();
        }
    }
}
