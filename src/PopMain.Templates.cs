/*
 * Manages three image template slots and two hand-drawn memo slots on the popup form, each made of
 * a PictureBox, a file-name text box and a path field. Insert places a file under a fixed per-slot
 * name in the per-user application data subfolder: a picked image for templates, or a blank base
 * bitmap edited in Paint for memos. It then fills the text box, the path field and the picture
 * from that file. Delete only clears those controls and fields and records the old file name in a
 * del_ field; download writes the shown image or the memo file to a path the user chooses. Delete,
 * download and picture-click check the slot's text box first and stop with a warning while it is
 * empty, so an insert has to come before them. Each handler catches any exception and shows only
 * its message in an error dialog.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Windows.Forms;

using System.Media;
using GhostscriptSharp;
using log4net.Core;

namespace Hikari_FAX_Denwa_CTI_Popup
{
    public partial class PopMain : Form
    {
        #region テンプレフォーム

        #region テンプレート1

        /// <summary>
        /// テンプレート1の貼付ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_insert_1_Click(object sender, EventArgs e)
        {
            // Fields and controls are only assigned after File.Copy succeeds, so a failure in the
            // dialog or the copy (for example when the application data subfolder does not exist)
            // leaves this slot exactly as it was; the catch below only reports the message.
            try
            {
                // A non-null Image means a picture is currently shown in slot 1; replacing it
                // needs confirmation, and Cancel returns with the slot untouched.
                if (pic_temp_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The dialog is created per click and disposed by hand on both the cancel path and
                // the success path rather than with a using block.
                OpenFileDialog ofDlg = new OpenFileDialog();  //OpenFileDialogクラスのインスタンスを作成
                //はじめのファイル名を指定する
                //はじめに「ファイル名」で表示される文字列を指定する
                ofDlg.FileName = "";
                //[ファイルの種類]に表示される選択肢を指定する
                //指定しないとすべてのファイルが表示される
                ofDlg.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                //タイトルを設定する
                ofDlg.Title = "画像ファイルを指定してください。";
                //存在しないフォルダが指定されたときは警告を表示する
                ofDlg.CheckPathExists = true;
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                ofDlg.RestoreDirectory = true;

                // Cancel: release the dialog, put the cursor back to the default and return
                // without touching the slot.
                if (ofDlg.ShowDialog() != DialogResult.OK)
                {
                    ofDlg.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Same per-user folder string as the other insert handlers and the picture-click
                // fallback; if it changes here it has to change everywhere or the picture-click
                // handler will look in the wrong place.
                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                // Target name is fixed per slot and keeps the source extension, e.g. picking
                // D:\img\Logo.PNG gives temp_master_1.PNG. A later pick with the same extension
                // overwrites it (third argument true); one with a different extension is written
                // beside it under a new name.
                string gazouPath = appPath + "temp_master_1" + Path.GetExtension(ofDlg.FileName);
                File.Copy(ofDlg.FileName, gazouPath, true);

                // FileName has already been read above, so disposing here is safe; after this the
                // text box gets only the bare file name, which the picture-click handler later
                // resolves against two folders.
                ofDlg.Dispose();

                //画像ファイルの名称を取得する
                txt_file_name_1.Text = Path.GetFileName(gazouPath);
                //画像ファイルのパスを取得する
                gazou_path_1 = gazouPath;
                //画像を表示する
                pic_temp_1.ImageLocation = gazouPath;
            }
            catch (Exception ex)
            {
                // Shows only ex.Message; nothing is retried or rolled back.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート1の削除ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_delete_1_Click(object sender, EventArgs e)
        {
            // Errors from the confirmation dialog or the control updates are caught and shown as a
            // message.
            try
            {
                // The text box, not the Image, is the test for whether slot 1 holds a registered
                // image.
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only OK clears the slot; any other answer leaves it unchanged.
                if (Logs_MessageBox.Show("画像を削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //テンプレートティーを削除する
                    pic_temp_1.Image = null;
                    // Clears the stored location as well as the bitmap, so the PictureBox keeps
                    // neither the image nor the path it came from.
                    pic_temp_1.ImageLocation = "";
                    // Must run before the text box is cleared on the next line, or an empty string
                    // would be recorded. It stores just the file name (e.g. temp_master_1.PNG),
                    // not the full path, and the copied file itself is not deleted here.
                    del_gazou_path_1 = txt_file_name_1.Text;
                    txt_file_name_1.Text = "";
                    // Resets the full path that the insert handler stored.
                    gazou_path_1 = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート1のダウンロードボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_download_1_Click(object sender, EventArgs e)
        {
            // Save failures such as an unwritable folder end in the catch below, and the success
            // message is then not shown.
            try
            {
                // Nothing registered in slot 1 means there is nothing to save.
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Download proceeds only when the user answers OK.
                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The filter offers five formats, but the format actually written is chosen
                    // from the typed extension below, not from the selected filter entry.
                    SaveFileDialog sfd = new SaveFileDialog();

                    //はじめのファイル名を指定する
                    sfd.FileName = "";
                    //[ファイルの種類]に表示される選択肢を指定する
                    //指定しないとすべてのファイルが表示される
                    sfd.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";
                    //タイトルを設定する
                    sfd.Title = "画像ファイル名と保存先を指定してください。";
                    //存在しないフォルダが指定されたときは警告を表示する
                    sfd.CheckPathExists = true;
                    //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                    sfd.RestoreDirectory = true;

                    //ダイアログを表示する
                    if (sfd.ShowDialog() != DialogResult.OK)
                    {
                        // Cancel: release the dialog and return without writing anything.
                        sfd.Dispose();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    //OKボタンがクリックされたとき
                    sfd.Dispose();

                    String Extension;

                    // FileName is read from the dialog after Dispose; the extension of what the
                    // user typed decides the encoder.
                    Extension = Path.GetExtension(sfd.FileName);

                    // Upper-casing makes the match case-insensitive: "memo.Jpg" gives ".JPG" and
                    // is saved as JPEG, and ".tif" is accepted as well as ".tiff".
                    switch (Extension.ToUpper())
                    {
                        case ".BMP":
                            // Saves the decoded image shown in the PictureBox, re-encoded into the
                            // chosen format, so the output is a conversion of what is displayed
                            // rather than a byte copy of the stored file.
                            pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case ".GIF":
                            pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case ".JPG":
                        case ".JPEG":
                            pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        case ".PNG":
                            pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        case ".TIF":
                        case ".TIFF":
                            pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                            break;
                        // Any other extension, including a name typed with none (GetExtension
                        // gives "" then), lands here.
                        default:
                            //保存できない拡張子のときは、保存せずに知らせる
                            Logs_MessageBox.Show("保存できないファイルの種類です。\r\nBMP、GIF、JPEG、PNG、TIFF の拡張子を指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returns before the success message so the user is not told a file
                            // was written when it was not.
                            return;
                    }

                    // Reached only after one of the Save branches completed without throwing.
                    Logs_MessageBox.Show("画像をダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region テンプレート2

        /// <summary>
        /// テンプレート2の貼付ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_insert_2_Click(object sender, EventArgs e)
        {
            // Same flow as template 1, bound to pic_temp_2, txt_file_name_2 and gazou_path_2.
            try
            {
                // A shown picture in slot 2 needs confirmation before being replaced.
                if (pic_temp_2.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                OpenFileDialog ofDlg = new OpenFileDialog();  //OpenFileDialogクラスのインスタンスを作成
                //はじめのファイル名を指定する
                //はじめに「ファイル名」で表示される文字列を指定する
                ofDlg.FileName = "";
                //[ファイルの種類]に表示される選択肢を指定する
                //指定しないとすべてのファイルが表示される
                ofDlg.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                //タイトルを設定する
                ofDlg.Title = "画像ファイルを指定してください。";
                //存在しないフォルダが指定されたときは警告を表示する
                ofDlg.CheckPathExists = true;
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                ofDlg.RestoreDirectory = true;

                // Cancel leaves slot 2 unchanged and disposes the dialog.
                if (ofDlg.ShowDialog() != DialogResult.OK)
                {
                    ofDlg.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                // Fixed slot name plus the source extension, e.g. photo.jpg becomes
                // temp_master_2.jpg, overwriting an earlier copy with the same extension.
                string gazouPath = appPath + "temp_master_2" + Path.GetExtension(ofDlg.FileName);
                File.Copy(ofDlg.FileName, gazouPath, true);

                // Disposed only after FileName was used for the copy.
                ofDlg.Dispose();

                //画像ファイルの名称を取得する
                txt_file_name_2.Text = Path.GetFileName(gazouPath);
                //画像ファイルのパスを取得する
                gazou_path_2 = gazouPath;
                //画像を表示する
                pic_temp_2.ImageLocation = gazouPath;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート2の削除ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_delete_2_Click(object sender, EventArgs e)
        {
            // Same as the slot 1 delete, acting on slot 2's controls and fields.
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像を削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //テンプレートティーを削除する
                    pic_temp_2.Image = null;
                    pic_temp_2.ImageLocation = "";
                    // Records the file name before the text box is cleared; the file on disk
                    // stays.
                    del_gazou_path_2 = txt_file_name_2.Text;
                    txt_file_name_2.Text = "";
                    gazou_path_2 = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート2のダウンロードボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_download_2_Click(object sender, EventArgs e)
        {
            // Same as the slot 1 download, saving the image shown in pic_temp_2.
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Format is picked from the typed extension in the switch below, not from the
                    // filter entry.
                    SaveFileDialog sfd = new SaveFileDialog();

                    //はじめのファイル名を指定する
                    sfd.FileName = "";
                    //[ファイルの種類]に表示される選択肢を指定する
                    //指定しないとすべてのファイルが表示される
                    sfd.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";
                    //タイトルを設定する
                    sfd.Title = "画像ファイル名と保存先を指定してください。";
                    //存在しないフォルダが指定されたときは警告を表示する
                    sfd.CheckPathExists = true;
                    //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                    sfd.RestoreDirectory = true;

                    //ダイアログを表示する
                    if (sfd.ShowDialog() != DialogResult.OK)
                    {
                        sfd.Dispose();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    //OKボタンがクリックされたとき
                    sfd.Dispose();

                    String Extension;

                    Extension = Path.GetExtension(sfd.FileName);

                    // Case-insensitive extension match; an unknown or missing extension goes to
                    // the default warning and nothing is written.
                    switch (Extension.ToUpper())
                    {
                        case ".BMP":
                            // Re-encodes the displayed image into the requested format.
                            pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case ".GIF":
                            pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case ".JPG":
                        case ".JPEG":
                            pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        case ".PNG":
                            pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        case ".TIF":
                        case ".TIFF":
                            pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                            break;
                        default:
                            //保存できない拡張子のときは、保存せずに知らせる
                            Logs_MessageBox.Show("保存できないファイルの種類です。\r\nBMP、GIF、JPEG、PNG、TIFF の拡張子を指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Skips the success message when nothing was saved.
                            return;
                    }

                    // Shown only after a successful Save.
                    Logs_MessageBox.Show("画像をダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region テンプレート3

        /// <summary>
        /// テンプレート3の貼付ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_insert_3_Click(object sender, EventArgs e)
        {
            // Same flow as template 1, bound to pic_temp_3, txt_file_name_3 and gazou_path_3.
            try
            {
                // Confirmation is asked only when slot 3 already shows a picture.
                if (pic_temp_3.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                OpenFileDialog ofDlg = new OpenFileDialog();  //OpenFileDialogクラスのインスタンスを作成
                //はじめのファイル名を指定する
                //はじめに「ファイル名」で表示される文字列を指定する
                ofDlg.FileName = "";
                //[ファイルの種類]に表示される選択肢を指定する
                //指定しないとすべてのファイルが表示される
                ofDlg.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                //タイトルを設定する
                ofDlg.Title = "画像ファイルを指定してください。";
                //存在しないフォルダが指定されたときは警告を表示する
                ofDlg.CheckPathExists = true;
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                ofDlg.RestoreDirectory = true;

                if (ofDlg.ShowDialog() != DialogResult.OK)
                {
                    ofDlg.Dispose();
                    Cursor.Current = Cursors.Default;
                    return;
                }

                string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                // Produces temp_master_3 plus the source extension in the application data
                // subfolder, overwriting a same-named copy.
                string gazouPath = appPath + "temp_master_3" + Path.GetExtension(ofDlg.FileName);
                // Copy happens before any field or control is updated, so a failure here leaves
                // slot 3 as it was.
                File.Copy(ofDlg.FileName, gazouPath, true);

                ofDlg.Dispose();

                //画像ファイルの名称を取得する
                txt_file_name_3.Text = Path.GetFileName(gazouPath);
                //画像ファイルのパスを取得する
                gazou_path_3 = gazouPath;
                //画像を表示する
                pic_temp_3.ImageLocation = gazouPath;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート3の削除ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_delete_3_Click(object sender, EventArgs e)
        {
            // Same as the other template deletes, acting on slot 3.
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像を削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //テンプレートティーを削除する
                    pic_temp_3.Image = null;
                    pic_temp_3.ImageLocation = "";
                    // Records the file name before the text box is cleared; the copied file is not
                    // removed.
                    del_gazou_path_3 = txt_file_name_3.Text;
                    txt_file_name_3.Text = "";
                    gazou_path_3 = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート3のダウンロードボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_temp_download_3_Click(object sender, EventArgs e)
        {
            // Same as the slot 1 download, saving the image shown in pic_temp_3.
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Logs_MessageBox.Show("画像をダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    SaveFileDialog sfd = new SaveFileDialog();

                    //はじめのファイル名を指定する
                    sfd.FileName = "";
                    //[ファイルの種類]に表示される選択肢を指定する
                    //指定しないとすべてのファイルが表示される
                    sfd.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";
                    //タイトルを設定する
                    sfd.Title = "画像ファイル名と保存先を指定してください。";
                    //存在しないフォルダが指定されたときは警告を表示する
                    sfd.CheckPathExists = true;
                    //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                    sfd.RestoreDirectory = true;

                    //ダイアログを表示する
                    if (sfd.ShowDialog() != DialogResult.OK)
                    {
                        sfd.Dispose();
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                    //OKボタンがクリックされたとき
                    sfd.Dispose();

                    String Extension;

                    Extension = Path.GetExtension(sfd.FileName);

                    // Extension decides the encoder case-insensitively; ".JPG" and ".TIF" are
                    // accepted even though the filter lists only .jpeg and .tiff.
                    switch (Extension.ToUpper())
                    {
                        case ".BMP":
                            pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case ".GIF":
                            pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case ".JPG":
                        case ".JPEG":
                            pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        case ".PNG":
                            pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        case ".TIF":
                        case ".TIFF":
                            pic_temp_3.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                            break;
                        default:
                            //保存できない拡張子のときは、保存せずに知らせる
                            Logs_MessageBox.Show("保存できないファイルの種類です。\r\nBMP、GIF、JPEG、PNG、TIFF の拡張子を指定してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returns without the success message when the extension is not one of
                            // the five handled formats.
                            return;
                    }

                    Logs_MessageBox.Show("画像をダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        #region 手書きメモテンプレート

        #region テンプレート

        #region 貼付

        /// <summary>
        /// テンプレートの貼付ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_insert_1_Click(object sender, EventArgs e)
        {
            // Memo insert: instead of picking a file, a fresh copy of a base bitmap is opened in
            // Paint and the result is shown in slot 1.
            try
            {
                // Confirming replaces any memo already drawn in this slot, because the copy below
                // overwrites it with the blank base bitmap.
                if (pic_tegaki_1.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Same application data subfolder the template inserts and picture-click fallbacks
                // use.
                String appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";

                String gazouPath = appPath + "tegaki_master_1.bmp";
                // The source is a relative path, so it resolves against the process's current
                // directory; if no tegaki_master.bmp is found there the copy throws and the slot
                // stays unchanged.
                File.Copy("tegaki_master.bmp", gazouPath, true);

                // Paint is given the quoted target path so a folder with spaces stays one
                // argument, and it opens maximized.
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + gazouPath + "\"";
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                p.Start();
                // WaitForExit blocks the UI thread until Paint closes, so the form does not
                // respond meanwhile; the text box and picture are set only afterwards, so they
                // show the bitmap as saved in Paint. If Paint cannot start, the exception skips
                // these updates although the base bitmap has already been copied.
                p.WaitForExit();
                p.Dispose();

                //ファイルの名称を取得する
                txt_tegaki_file_name_1.Text = Path.GetFileName(gazouPath);
                //ファイルのパスを取得する
                tegaki_gazou_path_1 = gazouPath;
                //手書きメモテンプレートの画像を表示する
                pic_tegaki_1.ImageLocation = gazouPath;
            }
            catch (Exception ex)
            {
                // Any failure in the copy or starting Paint is reported here.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// テンプレート1の画像クリック動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_temp_1_Click(object sender, EventArgs e)
        {
            // Opens the stored template image in temp_form after working out which folder it lives
            // in.
            try
            {
                // Without a registered file name there is nothing to show.
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Default load path is the text as typed; it stays as-is when the text contains a
                // directory part.
                string gazoutempLoadPath = txt_file_name_1.Text;

                // フォルダを取得
                string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // 作成先のフォルダパスを設定
                string gazoutempSavePath = myDocument + @"\Hikari FAX Denwa CTI\gazoutemp\";

                // Resolution for a bare file name: use the Documents subfolder's gazoutemp\ copy
                // if it exists, otherwise the application data subfolder. E.g. "temp_master_1.png"
                // with no copy in Documents resolves to the application data path; that path's
                // existence is not checked before temp_form gets it.
                if (string.IsNullOrEmpty(txt_file_name_1.Text) == false)
                {
                    // ファイル名部分と拡張子部分のみのとき
                    if (Path.GetFileName(txt_file_name_1.Text) == txt_file_name_1.Text)
                    {
                        // ドキュメントのgazoutempフォルダに存在する場合
                        if (File.Exists(gazoutempSavePath + Path.GetFileName(txt_file_name_1.Text)) == true)
                        {
                            // The Documents copy is preferred when present.
                            gazoutempLoadPath = gazoutempSavePath + Path.GetFileName(txt_file_name_1.Text);
                        }
                        else
                        {
                            String appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                            // Fallback to where the insert handler wrote the copy.
                            gazoutempLoadPath = appPath + Path.GetFileName(txt_file_name_1.Text);
                        }
                    }
                }

                // モーダレスにしない。
                temp_form form = new temp_form(gazoutempLoadPath);
                // Modal with this form as owner, so the popup waits until the viewer closes; Close
                // and Dispose then release it.
                form.ShowDialog(this);
                form.Close();
                form.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート2の画像クリック動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_temp_2_Click(object sender, EventArgs e)
        {
            // Same path resolution and modal viewer as the slot 1 picture click, using
            // txt_file_name_2.
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Used unchanged when the text includes a directory.
                string gazoutempLoadPath = txt_file_name_2.Text;

                // フォルダを取得
                string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // 作成先のフォルダパスを設定
                string gazoutempSavePath = myDocument + @"\Hikari FAX Denwa CTI\gazoutemp\";

                // A bare name is looked up first in Documents\…\gazoutemp\, then in the
                // application data subfolder.
                if (string.IsNullOrEmpty(txt_file_name_2.Text) == false)
                {
                    // ファイル名部分と拡張子部分のみのとき
                    if (Path.GetFileName(txt_file_name_2.Text) == txt_file_name_2.Text)
                    {
                        // ドキュメントのgazoutempフォルダに存在する場合
                        if (File.Exists(gazoutempSavePath + Path.GetFileName(txt_file_name_2.Text)) == true)
                        {
                            gazoutempLoadPath = gazoutempSavePath + Path.GetFileName(txt_file_name_2.Text);
                        }
                        else
                        {
                            String appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                            gazoutempLoadPath = appPath + Path.GetFileName(txt_file_name_2.Text);
                        }
                    }
                }

                // モーダレスにしない。
                temp_form form = new temp_form(gazoutempLoadPath);
                // Blocks until the viewer is closed, then releases it.
                form.ShowDialog(this);
                form.Close();
                form.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// テンプレート3の画像クリック動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_temp_3_Click(object sender, EventArgs e)
        {
            // Same path resolution and modal viewer as the slot 1 picture click, using
            // txt_file_name_3.
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show("画像が登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string gazoutempLoadPath = txt_file_name_3.Text;

                // フォルダを取得
                string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // 作成先のフォルダパスを設定
                string gazoutempSavePath = myDocument + @"\Hikari FAX Denwa CTI\gazoutemp\";

                // A bare name prefers the Documents gazoutemp copy and otherwise falls back to the
                // application data subfolder without checking it exists.
                if (string.IsNullOrEmpty(txt_file_name_3.Text) == false)
                {
                    // ファイル名部分と拡張子部分のみのとき
                    if (Path.GetFileName(txt_file_name_3.Text) == txt_file_name_3.Text)
                    {
                        // ドキュメントのgazoutempフォルダに存在する場合
                        if (File.Exists(gazoutempSavePath + Path.GetFileName(txt_file_name_3.Text)) == true)
                        {
                            gazoutempLoadPath = gazoutempSavePath + Path.GetFileName(txt_file_name_3.Text);
                        }
                        else
                        {
                            String appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                            gazoutempLoadPath = appPath + Path.GetFileName(txt_file_name_3.Text);
                        }
                    }
                }

                // モーダレスにしない。
                temp_form form = new temp_form(gazoutempLoadPath);
                // Modal display; the form is closed and disposed once ShowDialog returns.
                form.ShowDialog(this);
                form.Close();
                form.Dispose();
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 手書きメモ1の画像クリック動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_tegaki_1_Click(object sender, EventArgs e)
        {
            // Clicking the memo picture reopens the memo file in Paint for editing and reloads it
            // afterwards.
            try
            {
                // No registered memo means nothing to open.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Used as the path unchanged when the text contains a directory part.
                string tegakiLoadPath = txt_tegaki_file_name_1.Text;

                // フォルダを取得
                string myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // 作成先のフォルダパスを設定
                string tegakiSavePath = myDocument + @"\Hikari FAX Denwa CTI\tegaki\";

                // Bare names are looked up in the Documents subfolder's tegaki\ folder first and
                // fall back to the application data subfolder, where insert wrote the memo.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text) == false)
                {
                    // ファイル名部分と拡張子部分のみのとき
                    if (Path.GetFileName(txt_tegaki_file_name_1.Text) == txt_tegaki_file_name_1.Text)
                    {
                        // ドキュメントのtegakiフォルダに存在する場合
                        if (File.Exists(tegakiSavePath + Path.GetFileName(txt_tegaki_file_name_1.Text)) == true)
                        {
                            tegakiLoadPath = tegakiSavePath + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        }
                        else
                        {
                            String appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                            tegakiLoadPath = appPath + Path.GetFileName(txt_tegaki_file_name_1.Text);
                        }
                    }
                }

                // Paint edits the resolved file in place, quoted for paths with spaces.
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + tegakiLoadPath + "\"";
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                p.Start();
                // Blocks the UI thread until Paint exits so the picture is refreshed only after
                // the user's edits are saved.
                p.WaitForExit();
                // After this, ImageLocation is reassigned to the file Paint just edited.
                p.Dispose();
                //手書きメモテンプレートの画像を表示する
                pic_tegaki_1.ImageLocation = tegakiLoadPath;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 削除

        /// <summary>
        /// テンプレートの削除ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_delete_1_Click(object sender, EventArgs e)
        {
            // Same pattern as the template deletes, acting on memo slot 1.
            try
            {
                // The memo text box is the test for a registered memo.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
    
                // Only OK clears the slot.
                if (Logs_MessageBox.Show("手書きメモを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //テンプレートティーを削除する
                    pic_tegaki_1.Image = null;
                    // Clears the stored location along with the bitmap.
                    pic_tegaki_1.ImageLocation = "";
                    // Must read the text box before it is cleared; records only the file name, and
                    // the memo file on disk is left in place.
                    del_tegaki_gazou_path_1 = txt_tegaki_file_name_1.Text;
                    txt_tegaki_file_name_1.Text = "";
                    tegaki_gazou_path_1 = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region ダウンロード

        /// <summary>
        /// テンプレートのダウンロードボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_download_1_Click(object sender, EventArgs e)
        {
            // Unlike the template downloads, the memo is copied byte for byte from its file
            // instead of being re-encoded from the PictureBox.
            try
            {
                // Nothing registered in memo slot 1 means nothing to copy.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Proceeds only on OK.
                if (Logs_MessageBox.Show("手書きメモをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    SaveFileDialog sfd = new SaveFileDialog();

                    //はじめのファイル名を指定する
                    sfd.FileName = "";
                    //[ファイルの種類]に表示される選択肢を指定する
                    //指定しないとすべてのファイルが表示される
                    sfd.Filter = "BMP形式(*.bmp)|*.bmp";

                    // The filter offers only BMP, matching the bitmap that insert creates.
                    sfd.Title = "手書きメモのファイル名と保存先を指定してください。";
                    //存在しないフォルダが指定されたときは警告を表示する
                    sfd.CheckPathExists = true;
                    //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                    sfd.RestoreDirectory = true;

                    //ダイアログを表示する
                    if (sfd.ShowDialog() != DialogResult.OK)
                    {
                        // Cancel: release the dialog and return without writing.
                        sfd.Dispose();
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //OKボタンがクリックされたとき
                    //選択されたファイル名を取得する
                    String downloadPath = sfd.FileName;
                    // The chosen path is captured before the dialog is disposed.
                    sfd.Dispose();

                    // フォルダを取得
                    String myDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                    // The text box value is appended directly to the folder, so the lookup assumes
                    // it holds a bare file name.
                    String tegakiPath = myDocument + @"\Hikari FAX Denwa CTI\tegaki\";
                    // The Documents tegaki\ copy wins when present; otherwise the application data
                    // subfolder is tried.
                    if (!File.Exists(tegakiPath + txt_tegaki_file_name_1.Text))
                    {
                        //確定前の手書きメモは AppData フォルダにある
                        tegakiPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";
                    }

                    // E.g. tegaki_master_1.bmp not found in Documents resolves to the application
                    // data copy, which is then copied to the chosen path, overwriting an existing
                    // file there. The bytes are copied unchanged, so a name typed with another
                    // extension still receives a BMP file.
                    if (File.Exists(tegakiPath + txt_tegaki_file_name_1.Text))
                    {
                        // 存在していたら
                        File.Copy(tegakiPath + txt_tegaki_file_name_1.Text, downloadPath, true);
                        // Success is reported only after the copy returns without throwing.
                        Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // ファイルが存在しない場合
                        Logs_MessageBox.Show("手書きメモが見つかりません。\r\n手書きメモのダウンロードに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Copy or dialog failures are reported with their message only.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #endregion

        #region テンプレート2

        #region 貼付

        /// <summary>
        /// テンプレートの貼付ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_insert_2_Click(object sender, EventArgs e)
        {
            // Same as the memo slot 1 insert, bound to pic_tegaki_2, txt_tegaki_file_name_2 and
            // tegaki_gazou_path_2.
            try
            {
                // Confirmation is needed because the copy below replaces any memo already drawn in
                // slot 2.
                if (pic_tegaki_2.Image != null)
                {
                    if (Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // Same application data subfolder as the other handlers.
                String appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EVNENIA.JP\ひかりFAX電話CTI\";

                String gazouPath = appPath + "tegaki_master_2.bmp";
                // Relative source resolved against the current directory, copied over
                // tegaki_master_2.bmp each time.
                File.Copy("tegaki_master.bmp", gazouPath, true);

                // Paint opens the fresh copy maximized with the path quoted.
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "MSPAINT.EXE";
                p.StartInfo.Arguments = "\"" + gazouPath + "\"";
                p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                p.Start();
                // Blocks the UI until Paint closes, so the picture below shows the saved drawing.
                p.WaitForExit();
                p.Dispose();

                //ファイルの名称を取得する
                txt_tegaki_file_name_2.Text = Path.GetFileName(gazouPath);
                //ファイルのパスを取得する
                tegaki_gazou_path_2 = gazouPath;
                //手書きメモテンプレートの画像を表示する
                pic_tegaki_2.ImageLocation = gazouPath;
            }
            catch (Exception ex)
            {
                // A missing base bitmap or a failure to start Paint is reported here, and the
                // slot's controls are not updated.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 削除

        /// <summary>
        /// テンプレートの削除ボタン押下動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_delete_2_Click(object sender, EventArgs e)
        {
            // Same as the memo slot 1 delete, acting on slot 2.
            try
            {
                // Empty text box means no memo is registered in slot 2.
                if (string.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only OK clears the slot.
                if (Logs_MessageBox.Show("手書きメモを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    //テンプレートティーを削除する
                    pic_tegaki_2.Image = null;
                    pic_tegaki_2.ImageLocation = "";
                    // Records the file name before the text box is cleared; the memo file itself
                    // stays on disk.
                    del_tegaki_gazou_path_2 = txt_tegaki_file_name_2.Text;
                    txt_tegaki_file_name_2.Text = "";
                    tegaki_gazou_path_2 = "";
                }
            }
            catch (Exception ex)
            {
                // Errors while clearing are shown as a message only.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        #endregion

    }
}
