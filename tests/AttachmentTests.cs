/*
 * Drives a PopMain from douki through its attachment slots 1 to 3 for template images, handwritten
 * memos and PDFs, pressing buttons and raising picture clicks through the shared Popup helpers.
 * Each test starts from new_database and calls dialogs.answer with a path before each button that
 * uses one. It then checks the form's text boxes and pictures, files under appdata and mydoc, the
 * messages shown and the stub log.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Hikari_FAX_Denwa_CTI_Popup.Tests.Popup;

namespace Hikari_FAX_Denwa_CTI_Popup.Tests
{
    public class AttachmentTests
    {
        /// <summary>
        /// The process id in the folder name keeps concurrent test processes from writing into the
        /// same folder.
        /// </summary>
        private static readonly string out_dir = Path.GetTempPath() + "hikari_download_" + System.Diagnostics.Process.GetCurrentProcess().Id + "/";

        private static string download(string name)
        {
            // The folder is created first because File.Delete throws when the directory is
            // missing, though not when only the file is. Removing an old file makes later
            // existence and content checks reflect this run only.
            Directory.CreateDirectory(out_dir);
            File.Delete(out_dir + name);
            return out_dir + name;
        }

        [Fact]
        public void テンプレートの貼付_表示_ダウンロード_削除()
        {
            new_database();
            string png = make_image(out_dir + "source.png", ImageFormat.Png);
            using (PopMain form = douki())
            {
                dialogs.answer(png);
                press(form, "btn_temp_insert_1");
                // The inserted image is stored in appdata under the fixed name temp_master_1.png,
                // whatever the source file was called.
                Assert.Equal("temp_master_1.png", text(form, "txt_file_name_1"));
                Assert.NotNull(get<PictureBox>(form, "pic_temp_1").Image);
                Assert.True(File.Exists(appdata + "temp_master_1.png"));

                raise(get<PictureBox>(form, "pic_temp_1"), "OnClick", EventArgs.Empty);
                // Clicking the picture shows the appdata file once. Backslashes are turned into
                // slashes so the path compares equal on either separator.
                Assert.Equal(appdata + "temp_master_1.png", dialogs.shown_images.Single().Replace('\\', '/'));

                string saved = download("template.jpeg");
                dialogs.answer(saved);
                press(form, "btn_temp_download_1");
                using (Image image = Image.FromFile(saved))
                {
                    // The source was PNG, so the .jpeg extension of the target is what makes the
                    // download come out as JPEG.
                    Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                }
                Assert.Equal("画像をダウンロードしました。", dialogs.messages.Last());

                press(form, "btn_temp_delete_1");
                Assert.Equal("", text(form, "txt_file_name_1"));
                Assert.Null(get<PictureBox>(form, "pic_temp_1").Image);
                // Deleting clears the slot on screen but keeps the old file name in
                // del_gazou_path_1.
                Assert.Equal("temp_master_1.png", get<string>(form, "del_gazou_path_1"));
            }
        }

        [Fact]
        public void テンプレートは_jpg_でも保存し_保存できない拡張子では保存したと言わない()
        {
            new_database();
            string png = make_image(out_dir + "source.png", ImageFormat.Png);
            using (PopMain form = douki())
            {
                for (int i = 1; i <= 3; i++)
                {
                    dialogs.answer(png);
                    press(form, "btn_temp_insert_" + i);
                    string jpg = download("template" + i + ".jpg");
                    dialogs.answer(jpg);
                    press(form, "btn_temp_download_" + i);
                    using (Image image = Image.FromFile(jpg))
                    {
                        Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
                    }

                    string txt = download("template" + i + ".txt");
                    dialogs.answer(txt);
                    press(form, "btn_temp_download_" + i);
                    // download deleted any earlier file of this name, so its absence shows that
                    // the unsupported extension wrote nothing.
                    Assert.False(File.Exists(txt));
                    Assert.StartsWith("保存できないファイルの種類です。", dialogs.messages.Last());
                }
            }
        }

        [Fact]
        public void 手書きメモの挿入_ペイント_ダウンロード()
        {
            // Row id 5 is given a stored third memo, and a bitmap with that name is created under
            // mydoc's tegaki folder for slot 3's download later.
            new_database("UPDATE m_kokyaku SET tegaki_3 = '5_tegaki_master_3.bmp' WHERE id = 5");
            make_image(mydoc + "tegaki/5_tegaki_master_3.bmp", ImageFormat.Bmp);
            using (PopMain form = douki())
            {
                press(form, "btn_tegaki_insert_2");
                Assert.Equal("tegaki_master_2.bmp", text(form, "txt_tegaki_file_name_2"));
                Assert.NotNull(get<PictureBox>(form, "pic_tegaki_2").Image);
                // A newly inserted memo is a byte-for-byte copy of tegaki_master.bmp from the
                // working directory, and the paint line from wait_log ends with the appdata file
                // name.
                Assert.Equal(File.ReadAllBytes("tegaki_master.bmp"), File.ReadAllBytes(appdata + "tegaki_master_2.bmp"));
                Assert.EndsWith("tegaki_master_2.bmp", wait_log("paint "));

                //クリックでは、挿入したアプリケーションデータのメモをペイントで開き直す
                File.Delete(Environment.GetEnvironmentVariable("STUB_LOG"));
                raise(get<PictureBox>(form, "pic_tegaki_2"), "OnClick", EventArgs.Empty);
                Assert.Equal("paint " + appdata + "tegaki_master_2.bmp", wait_log("paint ").Replace('\\', '/'));

                //保存前のメモは、挿入したアプリケーションデータのメモをダウンロードする
                string memo2 = download("memo2.bmp");
                dialogs.answer(memo2);
                press(form, "btn_tegaki_download_2");
                Assert.Equal(File.ReadAllBytes(appdata + "tegaki_master_2.bmp"), File.ReadAllBytes(memo2));

                string saved = download("memo3.bmp");
                dialogs.answer(saved);
                press(form, "btn_tegaki_download_3");
                // Slot 3 was never inserted in this test, so its download comes from the stored
                // file under mydoc, not from appdata.
                Assert.Equal(File.ReadAllBytes(mydoc + "tegaki/5_tegaki_master_3.bmp"), File.ReadAllBytes(saved));
            }
        }

        [Fact]
        public void PDFの挿入_表示_ダウンロード()
        {
            new_database();
            string pdf = make_pdf(out_dir + "source.pdf");
            using (PopMain form = douki())
            {
                dialogs.answer(pdf);
                press(form, "btn_pdf_insert_1");
                Assert.Equal("pdf_master_1.pdf", text(form, "txt_pdf_file_name_1"));
                Assert.Equal(new Size(278, 139), get<PictureBox>(form, "pic_pdf_1").Image.Size);

                raise(get<PictureBox>(form, "pic_pdf_1"), "OnClick", EventArgs.Empty);
                // Clicking opens the appdata copy, which shows up as an open line in the stub log.
                Assert.Equal("open " + appdata + "pdf_master_1.pdf", wait_log("open ").Replace('\\', '/'));

                string saved = download("saved.pdf");
                dialogs.answer(saved);
                press(form, "btn_pdf_download_1");
                // The download is the original PDF byte for byte.
                Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(saved));
            }
        }

        [Fact]
        public void 空の欄では登録されていませんと言う()
        {
            new_database();
            using (PopMain form = douki())
            {
                press(form, "btn_temp_download_2");
                raise(get<PictureBox>(form, "pic_temp_3"), "OnClick", EventArgs.Empty);
                press(form, "btn_tegaki_delete_1");
                raise(get<PictureBox>(form, "pic_tegaki_3"), "OnClick", EventArgs.Empty);
                press(form, "btn_pdf_delete_3");
                raise(get<PictureBox>(form, "pic_pdf_2"), "OnClick", EventArgs.Empty);
                // Each of the six actions on an empty slot adds exactly one message, in this
                // order. No image is shown and nothing is written to the stub log.
                Assert.Equal(new[] { "画像が登録されていません。", "画像が登録されていません。", "手書きメモが登録されていません。",
                                     "手書きメモが登録されていません。", "PDFが登録されていません。", "PDFが登録されていません。" }, dialogs.messages);
                Assert.Empty(dialogs.shown_images);
                Assert.Empty(stub_log());
            }
        }
    }
}
