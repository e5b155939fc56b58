/*
 * Tests the save path of btn_input after a sync. It covers attachment slots changed on screen,
 * history rows edited, added and deleted in dgv_ichiran, and the conflict and failure cases.
 * Editing goes through the grid's own handlers, so rows are committed as they would be for a user.
 * type moves the current cell, begins editing, sets the editor text and raises OnKeyDown, while
 * click raises OnMouseDown at a cell's centre. After saving, the tests read the database and
 * folders directly and check that the form was synchronised again.
 */
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Hikari_FAX_Denwa_CTI_Popup.Tests.Popup;

namespace Hikari_FAX_Denwa_CTI_Popup.Tests
{
    public class KakuteiTests
    {
        /// <summary>
        /// Files offered to attach dialogs live outside mydoc, so new_database's wipe does not
        /// remove them.
        /// </summary>
        private static readonly string source = Path.GetTempPath() + "hikari_source_" + System.Diagnostics.Process.GetCurrentProcess().Id + "/";

        /// <summary>表示されている対応履歴の行のキー（列0、新しい行を除く）</summary>
        private static string[] keys(DataGridView ichiran)
        {
            // Convert.ToString turns both null and DBNull into an empty string, which is how
            // unsaved rows show.
            return ichiran.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
        }

        /// <summary>キー（列0）で対応履歴の行を探す（追加した行のキーは空）</summary>
        private static DataGridViewRow row(DataGridView ichiran, string no)
        {
            // Single throws when no row, or more than one row, has the key, so a mismatch fails
            // the test at once.
            return ichiran.Rows.Cast<DataGridViewRow>().Single(r => !r.IsNewRow && Convert.ToString(r.Cells[0].Value) == no);
        }

        /// <summary>セルに入力してキーを押す（利用者と同じく、グリッド自身の編集とキーの処理を通る）</summary>
        private static void type(DataGridView ichiran, DataGridViewCell cell, string text, Keys key)
        {
            ichiran.CurrentCell = cell;
            ichiran.BeginEdit(true);
            // The key is raised only after the text is set, so with Keys.None the edit stays open
            // and a later step must commit it.
            ichiran.EditingControl.Text = text;
            raise(ichiran, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>セルをマウスで押す（グリッド自身のマウスの処理を通る）</summary>
        private static void click(DataGridView ichiran, int column, int row)
        {
            System.Drawing.Rectangle cell = ichiran.GetCellDisplayRectangle(column, row, false);
            // The point comes from the displayed cell rectangle, which is empty for a cell that is
            // not displayed, so the cell must be visible.
            raise(ichiran, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0));
        }

        [Fact]
        public void 確定で画面の変更が保存され次の同期で表示される()
        {
            new_database("UPDATE m_kokyaku SET gazou_2 = '5_temp_master_2.png' WHERE id = 5",
                         "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (1, 5, '2026/12/01', '山田', '見積依頼')",
                         "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (2, 5, '2026/12/02', '山田', '削除する')");
            // An existing picture in slot 2 that the test deletes; its file must be gone after
            // saving.
            make_image(mydoc + "gazoutemp/5_temp_master_2.png", ImageFormat.Png);
            using (PopMain form = douki())
            {
                // The path is queued before the press, because the timer answers the file dialog
                // that the button opens.
                dialogs.answer(make_image(source + "a.png", ImageFormat.Png));
                press(form, "btn_temp_insert_1");
                // Handwriting slot 1 is inserted without a queued answer, and the downloaded
                // result is later compared with tegaki_master.bmp in the working folder.
                press(form, "btn_tegaki_insert_1");
                dialogs.answer(make_pdf(source + "a.pdf"));
                press(form, "btn_pdf_insert_3");
                press(form, "btn_temp_delete_2");

                DataGridView ichiran = get<DataGridView>(form, "dgv_ichiran");
                // Typing a date into the new-row line starts a row; after that it sits at
                // NewRowIndex - 1, where the person is filled in and committed with Enter.
                type(ichiran, ichiran.Rows[ichiran.NewRowIndex].Cells[1], "2026/12/09", Keys.None);
                type(ichiran, row(ichiran, "1").Cells[3], "見積送付", Keys.None);
                type(ichiran, ichiran.Rows[ichiran.NewRowIndex - 1].Cells[2], "田中", Keys.Enter);
                ichiran.ClearSelection();
                row(ichiran, "2").Selected = true;
                // Row 2 is removed through the grid's own Delete key handling.
                raise(ichiran, "OnKeyDown", new KeyEventArgs(Keys.Delete));

                press(form, "btn_input");
                Assert.Equal("顧客情報を保存しました。", dialogs.messages.Last());

                // The expected order is gazou 1 to 3, tegaki 1 to 3, then pdf 1 to 3. Inserted
                // files are named id, kind, master and slot, and the deleted slot 2 becomes empty.
                Assert.Equal(new object[] { "5_temp_master_1.png", "", "", "5_tegaki_master_1.bmp", "", "", "", "", "5_pdf_master_3.pdf" },
                             select("SELECT gazou_1, gazou_2, gazou_3, tegaki_1, tegaki_2, tegaki_3, pdf_1, pdf_2, pdf_3 FROM m_kokyaku").Rows[0].ItemArray);
                Assert.True(File.Exists(mydoc + "gazoutemp/5_temp_master_1.png"));
                Assert.False(File.Exists(mydoc + "gazoutemp/5_temp_master_2.png"));
                Assert.True(File.Exists(mydoc + "PDF/5_pdf_master_3.pdf"));
                DataTable saved = select("SELECT no, taiou_bi, tantousya, naiyou FROM taiou_rireki ORDER BY no");
                Assert.Equal(new object[] { 1, "2026/12/01", "山田", "見積送付" }, saved.Rows[0].ItemArray);
                // The added row gets key 3, one past the highest seeded key even though 2 was
                // deleted, and its unset content is stored as an empty string.
                Assert.Equal(new object[] { 3, "2026/12/09", "田中", "" }, saved.Rows[1].ItemArray);
                Assert.Equal(2, saved.Rows.Count);

                //保存した内容で同期し直されている
                Assert.Equal("5_temp_master_1.png", text(form, "txt_file_name_1"));
                Assert.NotNull(get<PictureBox>(form, "pic_pdf_3").Image);
                // The grid was reloaded from the database: row 3 now comes before row 1, and the
                // deleted row is gone.
                Assert.Equal(new[] { "3", "1" }, keys(ichiran));
                string memo = source + "memo.bmp";
                File.Delete(memo);
                // The memo file is deleted first so the comparison reads what the download just
                // wrote.
                dialogs.answer(memo);
                press(form, "btn_tegaki_download_1");
                Assert.Equal(File.ReadAllBytes("tegaki_master.bmp"), File.ReadAllBytes(memo));
            }
        }

        [Fact]
        public void データベースに保存できなかったときはフォルダの添付ファイルを消したり置き換えたりしない()
        {
            new_database("UPDATE m_kokyaku SET gazou_2 = '5_temp_master_2.png', tegaki_1 = '5_tegaki_master_1.bmp' WHERE id = 5");
            string temp2 = make_image(mydoc + "gazoutemp/5_temp_master_2.png", ImageFormat.Png);
            string memo1 = make_image(mydoc + "tegaki/5_tegaki_master_1.bmp", ImageFormat.Bmp);
            byte[] memo1_before = File.ReadAllBytes(memo1);
            using (PopMain form = douki())
            {
                press(form, "btn_temp_delete_2");
                press(form, "btn_tegaki_insert_1");
                //データベースが顧客の更新を受け付けない
                execute("CREATE TRIGGER refuse BEFORE UPDATE ON m_kokyaku BEGIN SELECT RAISE(ABORT, 'update refused'); END");
                press(form, "btn_input");

                Assert.Contains("update refused", dialogs.messages.Last());
                // The old names stay, the slot 2 picture is still on disk and the handwriting file
                // is unchanged, so folder changes depend on the update succeeding.
                Assert.Equal(new object[] { "5_temp_master_2.png", "5_tegaki_master_1.bmp" }, select("SELECT gazou_2, tegaki_1 FROM m_kokyaku").Rows[0].ItemArray);
                Assert.True(File.Exists(temp2));
                Assert.Equal(memo1_before, File.ReadAllBytes(memo1));
            }
        }

        [Fact]
        public void 新しい行のすぐ上で_Enter_を押した後に追加した行も保存され表示される()
        {
            new_database("INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (1, 5, '2026/12/01', '山田', '見積依頼')");
            using (PopMain form = douki())
            {
                DataGridView ichiran = get<DataGridView>(form, "dgv_ichiran");
                // Enter on the row just above the new row commits the edit, and the following
                // addition starts on the new row.
                type(ichiran, row(ichiran, "1").Cells[3], "見積送付", Keys.Enter);
                type(ichiran, ichiran.Rows[ichiran.NewRowIndex].Cells[2], "田中", Keys.None);

                press(form, "btn_input");
                Assert.Equal(new object[] { 2, "田中" }, select("SELECT no, tantousya FROM taiou_rireki WHERE no = 2").Rows[0].ItemArray);
                // The added row gets key 2 and is listed after row 1.
                Assert.Equal(new[] { "1", "2" }, keys(ichiran));
            }
        }

        [Fact]
        public void 新しい行に続けて追加した行がそれぞれ保存される()
        {
            new_database("INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (1, 5, '2026/12/01', '山田', '見積依頼')",
                         "INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (2, 5, '2026/12/02', '山田', '納品')");
            using (PopMain form = douki())
            {
                //1行目は最後の列で Enter、2行目は Tab を押してから次の行を押し、3行目は入力中のまま確定を押す
                DataGridView ichiran = get<DataGridView>(form, "dgv_ichiran");
                // Each pass ends the third cell differently, and the row count check after it
                // shows the row was added before the next click.
                Keys[] last = { Keys.Enter, Keys.Tab, Keys.None };
                for (int i = 0; i < last.Length; i++)
                {
                    click(ichiran, 1, ichiran.NewRowIndex);
                    type(ichiran, ichiran.CurrentCell, "2026/12/1" + i, Keys.Tab);
                    type(ichiran, ichiran.CurrentCell, "担当" + i, Keys.Tab);
                    type(ichiran, ichiran.CurrentCell, "追加" + i, last[i]);
                    // Two seeded rows plus one for each pass so far.
                    Assert.Equal(3 + i, keys(ichiran).Length);
                }

                press(form, "btn_input");
                DataTable saved = select("SELECT no, taiou_bi, tantousya, naiyou FROM taiou_rireki WHERE no > 2 ORDER BY no");
                Assert.Equal(3, saved.Rows.Count);
                for (int i = 0; i < 3; i++)
                {
                    // Keys continue from 3 in the order the rows were added, each holding its own
                    // pass's values.
                    Assert.Equal(new object[] { 3 + i, "2026/12/1" + i, "担当" + i, "追加" + i }, saved.Rows[i].ItemArray);
                }
            }
        }

        [Fact]
        public void 対応履歴のない顧客に追加した行が保存される()
        {
            new_database();
            using (PopMain form = douki())
            {
                DataGridView ichiran = get<DataGridView>(form, "dgv_ichiran");
                // With no history rows, the new row is the only row in the grid.
                click(ichiran, 1, ichiran.NewRowIndex);
                type(ichiran, ichiran.CurrentCell, "2026/12/10", Keys.Tab);
                type(ichiran, ichiran.CurrentCell, "加藤", Keys.Enter);

                press(form, "btn_input");
                // Single also proves that exactly one row was saved.
                Assert.Equal(new object[] { "2026/12/10", "加藤" }, select("SELECT taiou_bi, tantousya FROM taiou_rireki").Rows.Cast<DataRow>().Single().ItemArray);
            }
        }

        [Fact]
        public void 同期の後に顧客が更新されていたら確定は何も保存しない()
        {
            new_database("INSERT INTO taiou_rireki (no, id, taiou_bi, tantousya, naiyou) VALUES (1, 5, '2026/12/01', '山田', '見積依頼')");
            using (PopMain form = douki())
            {
                dialogs.answer(make_image(source + "b.png", ImageFormat.Png));
                press(form, "btn_temp_insert_1");
                get<DataGridView>(form, "dgv_ichiran").Rows[0].Cells[3].Value = "上書き";
                // An outside update to the customer row after sync, even one that writes the same
                // value, makes btn_input refuse to save.
                execute("UPDATE m_kokyaku SET tel_no = '0312345678' WHERE id = 5");

                press(form, "btn_input");
                Assert.StartsWith("同期の後に、他で顧客情報が更新されています。", dialogs.messages.Last());
                // btn_douki reappears so the user can synchronise again.
                Assert.True(get<Button>(form, "btn_douki").Visible);
                // Neither the picture name, the history edit nor the picture file is written.
                Assert.Equal("", select("SELECT gazou_1 FROM m_kokyaku").Rows[0][0].ToString());
                Assert.Equal("見積依頼", select("SELECT naiyou FROM taiou_rireki").Rows[0][0]);
                Assert.False(File.Exists(mydoc + "gazoutemp/5_temp_master_1.png"));
            }
        }
    }
}
