/*
 * Handles the popup form's three PDF slots: attaching a file, clearing it, copying it elsewhere
 * and opening it, plus the tray icon's click handlers and form disposal. Attaching copies the
 * chosen file into the per-user application data folder as pdf_master_N. The text box gets just
 * that file name, pdf_path_N keeps the full path, and a first-page thumbnail is rendered into the
 * slot's picture box. The download and view handlers turn the text box value back into a full
 * path, preferring a same-named file in the documents PDF folder over the application data folder.
 * Deleting only records the old name in del_pdf_path_N and blanks the slot, and each button and
 * picture handler shows any exception's message in an error box.
 */
using MimeKit;
using MailKit;
using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GhostscriptSharp;
using System.Security.Cryptography.X509Certificates;
using MailKit.Security;


namespace Hikari_FAX_Denwa_CTI_Popup
{
    // ------------------------------ Winform POPUP ------------------------------
    public partial class PopMain : Form
    {
        // pdf1ダウンロードボタン
        private void btn_pdf_download_1_Click(object sender, EventArgs e)
        {
            // Slot 1 download: validates the slot, asks for confirmation, resolves the stored name
            // to a source path, asks for a destination, then copies. Any exception from the folder
            // lookups, the dialog or the copy ends in the catch below, so a missing source file
            // shows its message instead of escaping the handler.
            try
            {
                // ファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    // An empty text box means nothing is attached to slot 1, so the method stops
                    // here before any dialog or file access.
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Cancelling the confirmation returns silently with nothing copied.
                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // Starts from the raw text, which is kept unchanged when it already contains a
                // directory part, so a full path is copied from as-is.
                string path_file_name = txt_pdf_file_name_1.Text;

                // パス
                string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // マイドキュメント

                // PDF格納フォルダのフルパスを作成
                string path_pdf = Personal + "\\Hikari FAX Denwa CTI\\PDF\\";

                // Ｈikari PDF フォルダに存在するかどうか
                // ファイル名が入力されている場合
                if (!string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    // PDF管理画面から受けた場合、ファイル名のみ送られる
                    // パスが送られた場合には何もしない
                    if (Path.GetFileName(txt_pdf_file_name_1.Text) == txt_pdf_file_name_1.Text)
                    {
                        // Example: text "pdf_master_2.pdf" has no directory, so GetFileName
                        // returns it unchanged and this lookup runs. If Documents\Hikari FAX Denwa
                        // CTI\PDF\pdf_master_2.pdf exists it is used, otherwise the application
                        // data copy is assumed. Text "C:\a\b.pdf" yields "b.pdf", which differs,
                        // so both branches are skipped.
                        if (File.Exists(path_pdf + Path.GetFileName(txt_pdf_file_name_1.Text)))
                        {
                            // PDFフォルダに該当ファイルが存在する場合
                            path_file_name = path_pdf + Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                        else
                        {
                            // PDFフォルダに該当ファイルが存在しない場合

                            // データ格納フォルダのフルパスを作成
                            string path_pdf_logdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            // The fallback path is not checked for existence; if the file is
                            // absent there too, File.Copy further down throws and the catch shows
                            // the message.
                            path_file_name = path_pdf_logdata + Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                    }
                }

                // ダイアログを開く
                SaveFileDialog sfd = new SaveFileDialog();

                // タイトルを設定する
                sfd.Title = "PDFファイル名と保存先を指定してください。";

                // ファイル名
                sfd.FileName = "";
                // The filter lists only *.pdf files; the destination name is otherwise whatever
                // the user enters.
                sfd.Filter = "PDF形式|*.pdf";

                sfd.CheckPathExists = true;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, since browsing in the dialog can change it.
                sfd.RestoreDirectory = true;

                // ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    // Cancel disposes the dialog and resets the cursor before leaving, with
                    // nothing copied.
                    sfd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // The copy overwrites an existing destination because its last argument is true,
                // so the save dialog's own overwrite prompt is the only warning the user gets.
                sfd.Dispose();

                // ファイル上書き
                File.Copy(path_file_name, sfd.FileName, true);
                // Reached only after File.Copy returns, so this message confirms the copy
                // finished.
                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Shows the exception's own text, for example a file-not-found message when
                // neither folder held the resolved name.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // pdf2挿入ボタン
        private void btn_pdf_insert_2_Click(object sender, EventArgs e)
        {
            // Slot 2 attach: stores the chosen file under a fixed name in the data folder, so each
            // attach replaces the previous slot 2 file, then builds a thumbnail from it.
            try
            {
                // A non-null picture means the slot already shows a thumbnail, so the user must
                // confirm the replacement. After the delete handler clears Image, this prompt is
                // skipped.
                if (pic_pdf_2.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // ダイアログを作る
                OpenFileDialog ofd = new OpenFileDialog();

                // ダイアログの設定
                ofd.FileName = "";
                // The second filter entry allows any file, so the extension kept on the master
                // copy below may be something other than .pdf.
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                // CheckPathExists makes the dialog reject a typed path whose folder does not exist
                // before it can return OK.
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                // ダイアログを表示する
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    // Cancel leaves the slot's controls, pdf_path_2 and any earlier files
                    // untouched.
                    ofd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // パス
                string ApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);  // アプリケーションデータ

                // データ格納フォルダのフルパスを作成
                string path = ApplicationData + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";

                // マスターファイル
                string path_master = path + "pdf_master_2" + System.IO.Path.GetExtension(ofd.FileName);

                // ファイルコピー
                File.Copy(ofd.FileName, path_master, true);

                // By this point the source has been copied to the master path with overwrite. For
                // example, choosing report.pdf writes ...\ひかりFAX電話CTI\pdf_master_2.pdf, replacing
                // any earlier slot 2 file. Only that bare name goes into the text box, which is
                // why the download and view handlers later fall back to this folder.
                ofd.Dispose();

                // テキストボックスにファイル名を反映
                txt_pdf_file_name_2.Text = System.IO.Path.GetFileName(path_master);

                // パスを代入する
                pdf_path_2 = path_master;

                // イメージ取得
                string path_current = Environment.CurrentDirectory;
                // The current directory is process-wide, and the copy and Ghostscript call below
                // use relative names, so both resolve inside the data folder. The finally block
                // restores the old directory even if thumbnail creation throws.
                System.IO.Directory.SetCurrentDirectory(path);
                // This second copy always ends in .pdf, so the renderer gets a .pdf name even when
                // the master copy kept another extension. For a .pdf source it simply rewrites the
                // same file.
                try
                {
                    // 元ファイルコピー
                    File.Copy(ofd.FileName, "pdf_master_2.pdf", true);

                    // サムネイル作成
                    GhostscriptWrapper.GeneratePageThumb("pdf_master_2.pdf", "pdf_master_2.jpg", 1, 100, 100);
                    // Page 1 is rendered to pdf_master_2.jpg, overwritten on each attach. The
                    // picture box loads it by full path, which stays valid after the directory is
                    // restored.
                    pic_pdf_2.ImageLocation = path + "pdf_master_2.jpg";
                }
                finally
                {
                    // ディレクトリを戻す。
                    System.IO.Directory.SetCurrentDirectory(path_current);
                }
            }
            catch (Exception ex)
            {
                // Errors from the copies or Ghostscript land here. The text box and pdf_path_2 may
                // already hold the new master name when only the rendering failed.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // pdf2削除ボタン
        private void btn_pdf_delete_2_Click(object sender, EventArgs e)
        {
            // Slot 2 delete: marks the attached PDF for removal and clears the slot without
            // touching any file.
            try
            {
                // PDFファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    // Nothing to delete when the text box is empty, so no state changes.
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Declining leaves the slot, pdf_path_2 and del_pdf_path_2 as they were.
                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // すでに登録されたPDF名を削除すると保存時にフォルダから物理削除される
                pic_pdf_2.Image = null;
                // Clearing both Image and ImageLocation empties the picture box, which also lets
                // the next attach skip its replace prompt.
                pic_pdf_2.ImageLocation = "";

                // PDF名の変数保存
                del_pdf_path_2 = txt_pdf_file_name_2.Text;

                // テキストボックスから消去
                txt_pdf_file_name_2.Text = "";

                // PDFパスを破棄
                pdf_path_2 = "";
            }
            catch (Exception ex)
            {
                // Only one pending name is kept per slot, so attaching and deleting again
                // overwrites del_pdf_path_2 with the newer name.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // pdf2ダウンロードボタン
        private void btn_pdf_download_2_Click(object sender, EventArgs e)
        {
            // Slot 2 download: the same steps as the slot 1 handler, reading txt_pdf_file_name_2.
            try
            {
                // ファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                string path_file_name = txt_pdf_file_name_2.Text;

                // パス
                string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // マイドキュメント

                // PDF格納フォルダのフルパスを作成
                string path_pdf = Personal + "\\Hikari FAX Denwa CTI\\PDF\\";

                // Ｈikari PDF フォルダに存在するかどうか
                // ファイル名が入力されている場合
                if (!string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    // PDF管理画面から受けた場合、ファイル名のみ送られる
                    // パスが送られた場合には何もしない
                    if (Path.GetFileName(txt_pdf_file_name_2.Text) == txt_pdf_file_name_2.Text)
                    {
                        // After an attach in this form the text is, for example, pdf_master_2.pdf.
                        // Unless the documents PDF folder holds a file of that name, the source
                        // becomes the application data copy made by the insert handler.
                        if (File.Exists(path_pdf + Path.GetFileName(txt_pdf_file_name_2.Text)))
                        {
                            // PDFフォルダに該当ファイルが存在する場合
                            path_file_name = path_pdf + Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                        else
                        {
                            // PDFフォルダに該当ファイルが存在しない場合

                            // データ格納フォルダのフルパスを作成
                            string path_pdf_logdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            // Existence is not checked here; a missing file surfaces from
                            // File.Copy as the catch message.
                            path_file_name = path_pdf_logdata + Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                    }
                }

                // ダイアログを開く
                SaveFileDialog sfd = new SaveFileDialog();

                // タイトルを設定する
                sfd.Title = "PDFファイル名と保存先を指定してください。";

                // ファイル名
                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";

                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                // ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    // Cancel disposes the dialog, restores the default cursor and copies nothing.
                    sfd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // The copy below passes true, so an existing file at the chosen destination is
                // replaced.
                sfd.Dispose();

                // ファイル上書き
                File.Copy(path_file_name, sfd.FileName, true);
                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // pdf3挿入ボタン
        private void btn_pdf_insert_3_Click(object sender, EventArgs e)
        {
            // Slot 3 attach: the same steps as slot 2, using pdf_master_3, pic_pdf_3,
            // txt_pdf_file_name_3 and pdf_path_3.
            try
            {
                // The prompt appears only while slot 3 already shows a thumbnail.
                if (pic_pdf_3.Image != null)
                {
                    if (Logs_MessageBox.Show("既にPDFが追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // ダイアログを作る
                OpenFileDialog ofd = new OpenFileDialog();

                // ダイアログの設定
                ofd.FileName = "";
                ofd.Filter = "PDFファイル|*.pdf|すべてのファイル|*.*";
                ofd.Title = "PDFファイルを指定してください。";
                ofd.CheckPathExists = true;
                ofd.RestoreDirectory = true;

                // ダイアログを表示する
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    // Cancel leaves slot 3's controls and files untouched.
                    ofd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // パス
                string ApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);  // アプリケーションデータ

                // データ格納フォルダのフルパスを作成
                string path = ApplicationData + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";

                // マスターファイル
                string path_master = path + "pdf_master_3" + System.IO.Path.GetExtension(ofd.FileName);

                // ファイルコピー
                File.Copy(ofd.FileName, path_master, true);

                // The master copy has already been written with overwrite and keeps the source
                // extension, for example pdf_master_3.pdf.
                ofd.Dispose();

                // テキストボックスにファイル名を反映
                txt_pdf_file_name_3.Text = System.IO.Path.GetFileName(path_master);

                // パスを代入する
                pdf_path_3 = path_master;

                // イメージ取得
                string path_current = Environment.CurrentDirectory;
                // Relative names below resolve in the data folder until the finally block restores
                // the previous current directory.
                System.IO.Directory.SetCurrentDirectory(path);
                try
                {
                    // 元ファイルコピー
                    File.Copy(ofd.FileName, "pdf_master_3.pdf", true);

                    // サムネイル作成
                    GhostscriptWrapper.GeneratePageThumb("pdf_master_3.pdf", "pdf_master_3.jpg", 1, 100, 100);
                    // pdf_master_3.jpg is regenerated on each attach and loaded by its full path.
                    pic_pdf_3.ImageLocation = path + "pdf_master_3.jpg";
                }
                finally
                {
                    // ディレクトリを戻す。
                    System.IO.Directory.SetCurrentDirectory(path_current);
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // pdf3削除ボタン
        private void btn_pdf_delete_3_Click(object sender, EventArgs e)
        {
            // Slot 3 delete: only remembers the name in del_pdf_path_3 and clears the slot's
            // picture, text and path.
            try
            {
                // PDFファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("PDFを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                // すでに登録されたPDF名を削除すると保存時にフォルダから物理削除される
                pic_pdf_3.Image = null;
                // With the picture emptied, the next attach to slot 3 runs without the replace
                // prompt.
                pic_pdf_3.ImageLocation = "";

                // PDF名の変数保存
                del_pdf_path_3 = txt_pdf_file_name_3.Text;

                // テキストボックスから消去
                txt_pdf_file_name_3.Text = "";

                // PDFパスを破棄
                pdf_path_3 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // pdf3ダウンロードボタン
        private void btn_pdf_download_3_Click(object sender, EventArgs e)
        {
            // Slot 3 download: the same steps as the slot 1 and 2 handlers, reading
            // txt_pdf_file_name_3.
            try
            {
                // ファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("PDFをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }

                string path_file_name = txt_pdf_file_name_3.Text;

                // パス
                string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // マイドキュメント

                // PDF格納フォルダのフルパスを作成
                string path_pdf = Personal + "\\Hikari FAX Denwa CTI\\PDF\\";

                // Ｈikari PDF フォルダに存在するかどうか
                // ファイル名が入力されている場合
                if (!string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    // PDF管理画面から受けた場合、ファイル名のみ送られる
                    // パスが送られた場合には何もしない
                    if (Path.GetFileName(txt_pdf_file_name_3.Text) == txt_pdf_file_name_3.Text)
                    {
                        // A bare name prefers the documents PDF folder, then the data folder. A
                        // name with a directory skips this and is used as-is.
                        if (File.Exists(path_pdf + Path.GetFileName(txt_pdf_file_name_3.Text)))
                        {
                            // PDFフォルダに該当ファイルが存在する場合
                            path_file_name = path_pdf + Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                        else
                        {
                            // PDFフォルダに該当ファイルが存在しない場合

                            // データ格納フォルダのフルパスを作成
                            string path_pdf_logdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            // Not checked for existence; File.Copy reports a missing file through
                            // the catch.
                            path_file_name = path_pdf_logdata + Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                    }
                }

                // ダイアログを開く
                SaveFileDialog sfd = new SaveFileDialog();

                // タイトルを設定する
                sfd.Title = "PDFファイル名と保存先を指定してください。";

                // ファイル名
                sfd.FileName = "";
                sfd.Filter = "PDF形式|*.pdf";

                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                // ダイアログを表示する
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    // Cancel disposes the dialog, resets the cursor and copies nothing.
                    sfd.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                sfd.Dispose();

                // ファイル上書き
                File.Copy(path_file_name, sfd.FileName, true);
                Logs_MessageBox.Show("PDFをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        // PDF表示
        private void pic_pdf_1_Click(object sender, EventArgs e)
        {
            // Slot 1 view: resolves the path the same way the download handlers do, then opens it
            // directly without a confirmation or save dialog.
            try
            {
                // ファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string path_file_name = txt_pdf_file_name_1.Text;

                // パス
                string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // マイドキュメント

                // PDF格納フォルダのフルパスを作成
                string path_pdf = Personal + "\\Hikari FAX Denwa CTI\\pdf\\";

                // Ｈikari PDF フォルダに存在するかどうか
                // ファイル名が入力されている場合
                if (!string.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    // PDF管理画面から受けた場合、ファイル名のみ送られる
                    // パスが送られた場合には何もしない
                    if (Path.GetFileName(txt_pdf_file_name_1.Text) == txt_pdf_file_name_1.Text)
                    {
                        // The folder here is spelled ...\pdf\ in lowercase, unlike the download
                        // handlers; Windows paths are normally case-insensitive, so on a default
                        // setup both name the same folder.
                        if (File.Exists(path_pdf + Path.GetFileName(txt_pdf_file_name_1.Text)))
                        {
                            // PDFフォルダに該当ファイルが存在する場合
                            path_file_name = path_pdf + Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                        else
                        {
                            // PDFフォルダに該当ファイルが存在しない場合

                            // データ格納フォルダのフルパスを作成
                            string path_pdf_logdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            // If neither folder holds the file, the launch below fails and the
                            // catch reports it.
                            path_file_name = path_pdf_logdata + Path.GetFileName(txt_pdf_file_name_1.Text);
                        }
                    }
                }

                // Process.Start with a file path opens it in the program associated with its
                // extension. A missing file or a missing association throws and is shown by the
                // catch.
                System.Diagnostics.Process.Start(path_file_name);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // PDF表示
        private void pic_pdf_2_Click(object sender, EventArgs e)
        {
            // Slot 2 view: the same resolution and launch as pic_pdf_1_Click, reading
            // txt_pdf_file_name_2.
            try
            {
                // ファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string path_file_name = txt_pdf_file_name_2.Text;

                // パス
                string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // マイドキュメント

                // PDF格納フォルダのフルパスを作成
                string path_pdf = Personal + "\\Hikari FAX Denwa CTI\\pdf\\";

                // Ｈikari PDF フォルダに存在するかどうか
                // ファイル名が入力されている場合
                if (!string.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    // PDF管理画面から受けた場合、ファイル名のみ送られる
                    // パスが送られた場合には何もしない
                    if (Path.GetFileName(txt_pdf_file_name_2.Text) == txt_pdf_file_name_2.Text)
                    {
                        // For a file attached in this form, this opens the application data copy
                        // pdf_master_2.* unless the documents PDF folder holds a file of the same
                        // name.
                        if (File.Exists(path_pdf + Path.GetFileName(txt_pdf_file_name_2.Text)))
                        {
                            // PDFフォルダに該当ファイルが存在する場合
                            path_file_name = path_pdf + Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                        else
                        {
                            // PDFフォルダに該当ファイルが存在しない場合

                            // データ格納フォルダのフルパスを作成
                            string path_pdf_logdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            path_file_name = path_pdf_logdata + Path.GetFileName(txt_pdf_file_name_2.Text);
                        }
                    }
                }

                // Launched without waiting; the handler returns as soon as the process is started.
                System.Diagnostics.Process.Start(path_file_name);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // PDF表示
        private void pic_pdf_3_Click(object sender, EventArgs e)
        {
            // Slot 3 view: the same resolution and launch as the other picture click handlers,
            // reading txt_pdf_file_name_3.
            try
            {
                // ファイル名が入力されていない場合
                if (string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    Logs_MessageBox.Show("PDFが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string path_file_name = txt_pdf_file_name_3.Text;

                // パス
                string Personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);  // マイドキュメント

                // PDF格納フォルダのフルパスを作成
                string path_pdf = Personal + "\\Hikari FAX Denwa CTI\\pdf\\";

                // Ｈikari PDF フォルダに存在するかどうか
                // ファイル名が入力されている場合
                if (!string.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    // PDF管理画面から受けた場合、ファイル名のみ送られる
                    // パスが送られた場合には何もしない
                    if (Path.GetFileName(txt_pdf_file_name_3.Text) == txt_pdf_file_name_3.Text)
                    {
                        // A bare name is looked up in the documents PDF folder first; otherwise
                        // the data folder name is used unchecked.
                        if (File.Exists(path_pdf + Path.GetFileName(txt_pdf_file_name_3.Text)))
                        {
                            // PDFフォルダに該当ファイルが存在する場合
                            path_file_name = path_pdf + Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                        else
                        {
                            // PDFフォルダに該当ファイルが存在しない場合

                            // データ格納フォルダのフルパスを作成
                            string path_pdf_logdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            path_file_name = path_pdf_logdata + Path.GetFileName(txt_pdf_file_name_3.Text);
                        }
                    }
                }

                // Failures to start the associated program are shown by the catch.
                System.Diagnostics.Process.Start(path_file_name);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clicking the balloon closes bform when one is set and hides the tray icon. Any exception
        /// is swallowed, so this click never shows an error.
        /// </summary>
        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            try
            {
                // bform is not set back to null after Close, so later clicks call Close on the
                // same instance again.
                if (bform != null)
                {
                    bform.Close();
                }
                // Hiding the icon removes it from the notification area until other code sets
                // Visible again.
                notifyIcon1.Visible = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// A plain icon click does the same as a balloon click: close bform if set, hide the icon,
        /// ignore errors.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            try
            {
                if (bform != null)
                {
                    bform.Close();
                }
                notifyIcon1.Visible = false;
            }
            catch
            {

            }

        }

        /// <summary>
        /// Designer-style disposal: the components container is disposed only on explicit disposal,
        /// when disposing is true and the container exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose always runs, whatever the flag, so the Form still releases its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
