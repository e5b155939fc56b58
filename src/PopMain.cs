/*
 * Runs the incoming-call popup: on load it places the window, records the call in the SQL Server
 * Compact database named by the App_Data setting, loops a WAV ringtone, speaks the caller number
 * and starts a countdown on the answer button. The countdown reaching zero and a click on that
 * button both end in btn_nokori_Click, which stops the timer, the sound and the speech.
 * update_tyakushin_ichiran chooses between inserting and updating a history row from the row count
 * returned by exist_check_tyakushin_rireki_for_DB, and each database method opens and closes its
 * own connection. The handwritten-memo handlers open BMP files in Paint, block until it exits, and
 * look for a file first under Documents and then under the per-user AppData folder.
 * tyakushin_nichiji and txt_id must be set before the form loads, because Load reads both.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Forms;


namespace Hikari_FAX_Denwa_CTI_Popup
{
    public partial class PopMain : Form
    {
        /// <summary>
        /// Drives the answer-button countdown: it is started at the end of the load sequence, and
        /// each Tick lowers d_timer by one.
        /// </summary>
        System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Public so the code that creates the popup can put the extension number in it before
        /// showing the form; update_tyakushin_ichiran reads its Text as the id column during Load.
        /// </summary>
        public System.Windows.Forms.TextBox txt_id;
        private System.Windows.Forms.TextBox txt_tegaki_file_name_3;
        private System.Windows.Forms.TextBox txt_tegaki_file_name_2;
        private System.Windows.Forms.PictureBox pic_tegaki_3;
        private System.Windows.Forms.PictureBox pic_tegaki_2;
        private System.Windows.Forms.Button btn_nokori;
        /// <summary>
        /// Remaining countdown shown on the answer button, seeded from the Tyakushin_Time setting
        /// and forced to 0 once the call is answered or times out.
        /// </summary>
        private Int32 d_timer;
        /// <summary>
        /// Created during Load and stopped in btn_nokori_Click, so it stays null if Load fails
        /// before reaching its creation.
        /// </summary>
        private Microsoft.VisualBasic.Devices.Audio audio;
        /// <summary>
        /// Stays null if Load throws before the speech step, which is why btn_nokori_Click tests it
        /// before cancelling.
        /// </summary>
        private System.Speech.Synthesis.SpeechSynthesizer sz;
        /// <summary>
        /// Call date-time text set by the creator before Load; used unparsed as the taiou_bi key of
        /// the history row, and only if DateTime.TryParse accepts it.
        /// </summary>
        public string tyakushin_nichiji;
        /// <summary>
        /// Full path of the slot-3 memo BMP after editing, while txt_tegaki_file_name_3 holds only
        /// its file name; the delete handler resets it to an empty string.
        /// </summary>
        private string tegaki_gazou_path_3;
        /// <summary>
        /// File name that slot 3 held before the user deleted it; the delete handler records it
        /// here and does not remove the file itself.
        /// </summary>
        private string del_tegaki_gazou_path_3;

        public PopMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面表示時の処理
        /// 【処理概要】
        /// ・ポップアップの位置を設定
        /// ・着信履歴を登録
        /// ・着信音(WAV)をループ再生
        /// ・着信を読み上げ
        /// ・「電話に出る」ボタンのカウンターを開始
        /// ・通知アイコンに着信を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopMain_Load(object sender, EventArgs e)
        {
            // Every step runs in order inside one try, so an exception in an early step skips all
            // later ones, for example no ringtone, speech, countdown or balloon if placing the
            // window fails.
            try
            {
                set_form_position(Properties.Settings.Default.Popup_Position);
                // The history row is written before the ringtone starts; its bool result is not
                // checked, so the popup rings even when the database step failed and already
                // showed its own error box.
                update_tyakushin_ichiran();

                audio = new Microsoft.VisualBasic.Devices.Audio();
                // BackgroundLoop returns at once and repeats the WAV until audio.Stop is called in
                // btn_nokori_Click.
                audio.Play(Properties.Settings.Default.Tyakushin_Wav, Microsoft.VisualBasic.AudioPlayMode.BackgroundLoop);

                sz = new System.Speech.Synthesis.SpeechSynthesizer();
                // SpeakAsync also returns at once, so the countdown begins while the text is still
                // being spoken.
                sz.SpeakAsync(Properties.Settings.Default.Caller_ID + "から電話です");

                // Example: with Tyakushin_Time = 30 the button first reads 電話に出る（30）, and after 30
                // ticks it reaches 0 and the call is answered automatically.
                d_timer = Properties.Settings.Default.Tyakushin_Time;
                btn_nokori.Text = "電話に出る（" + d_timer + "）";
                timer1.Start();

                notifyIcon1.BalloonTipText = Properties.Settings.Default.Caller_ID + " から着信";
                notifyIcon1.Visible = true;
                // The balloon is asked to stay for 10000 milliseconds.
                notifyIcon1.ShowBalloonTip(10000);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// カウンタータイマーの処理（0になったら「電話に出る」と同じく着信を止める）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // With a starting value of 0 or less the first tick already gives a value of 0 or
            // below, so the popup stops ringing on its first tick.
            d_timer--;
            btn_nokori.Text = "電話に出る（" + d_timer + "）";
            if (d_timer <= 0)
            {
                // Reuses the answer-button handler, so a timeout and a click stop the timer, sound
                // and speech in the same way.
                btn_nokori_Click(sender, e);
            }
        }

        #region 手書きメモ

        /// <summary>
        /// 手書きメモダウンロードボタン2クリック時の処理
        /// 【処理概要】
        /// ・手書きメモダウンロードの確認ダイアログボックスを表示
        /// ・手書きメモダウンロードのダイアログボックスを表示
        /// ・ファイルパスを取得
        /// ・選択された手書きメモファイルを指定のファイルパスに保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_download_2_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty file name means slot 2 has no memo, so no dialog is opened.
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult ret = Logs_MessageBox.Show("手書きメモをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (ret != DialogResult.OK) { return; }

                // The user chooses only the target path here; the source file is located after the
                // dialog closes.
                SaveFileDialog sfd = new SaveFileDialog();
                
                sfd.FileName = "";
                sfd.Filter = "BMP形式(*.bmp)|*.bmp";
                sfd.Title = "手書きメモのファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();
                    // Resets the cursor on cancel, the same way the history update resets it after
                    // its work.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }
                string save_path = sfd.FileName;
                sfd.Dispose();

                //ファイル保存先（マイドキュメント配下）
                string doc_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Confirmed memos are looked for under Documents first, for example
                // Documents\Hikari FAX Denwa CTI\tegaki\name.bmp.
                string tegaki_path = doc_path + "\\Hikari FAX Denwa CTI\\tegaki\\";
                                
                // Only a missing file in the Documents folder switches the search to the AppData
                // folder; the name from the text box is appended to whichever folder is chosen.
                if (!System.IO.File.Exists(tegaki_path + this.txt_tegaki_file_name_2.Text))
                {
                    //確定前の手書きメモは本日のAppDataフォルダにある
                    tegaki_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                }

                // Checked again because the AppData fallback is not known to hold the file either;
                // if neither folder has it, the warning branch runs.
                if (System.IO.File.Exists(tegaki_path + this.txt_tegaki_file_name_2.Text))
                {
                    // The overwrite flag is true, so an existing file at the chosen path is
                    // replaced without asking.
                    System.IO.File.Copy(tegaki_path + this.txt_tegaki_file_name_2.Text, save_path, true);
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("手書きメモが見つかりません。\r\n手書きメモのダウンロードに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }                

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 手書きメモ挿入３ボタンクリック時の処理
        /// 【処理概要】
        /// ・空白の雛形BMPファイルをコピー
        /// ・コピーしたBMPファイルをペイントで起動
        /// ・ペイントで編集完了した後、ファイルを保存
        /// ・手書きメモ挿入３テキストボックスにファイル名を挿入
        /// ・手書きメモ挿入３テキストボックスの画像を更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_insert_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation only when an image is already shown, because the next
                // steps overwrite the slot-3 working file.
                if (pic_tegaki_3.Image != null)
                {
                    DialogResult ret = Logs_MessageBox.Show("既に画像が追加されていますが、\r\n追加してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (ret != DialogResult.OK) { return; }
                }

                // New memos are created in the per-user AppData folder and stay there until they
                // are moved to the Documents tegaki folder.
                string today_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                //①空白の雛形BMPファイルを挿入３ファイルの場所にコピー
                string fileName_3 = today_path + "tegaki_master_3.bmp";
                // The template is given as a relative path, so it is resolved against the current
                // working directory; overwrite is true, so an earlier tegaki_master_3.bmp is
                // replaced by a blank copy.
                System.IO.File.Copy("tegaki_master.bmp", fileName_3, true);

                //②コピーしたBMPファイルをペイントで起動
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = "MSPAINT.EXE";
                proc.StartInfo.Arguments = "\"" + fileName_3 + "\"";
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                proc.Start();
                // WaitForExit blocks the UI thread, so the popup does not respond until Paint is
                // closed, and the steps below then see the file as Paint saved it.
                proc.WaitForExit();
                proc.Dispose();

                //③ペイントで編集完了した後、ファイルを保存⇒ファイルパスを把握して、テキストボックスにファイル名を表示
                this.txt_tegaki_file_name_3.Text = Path.GetFileName(fileName_3);

                //PictureBox3の登録するファイルパスを設定する
                tegaki_gazou_path_3 = fileName_3;

                //ローカルファイルパスを指定して画像を読み込み
                this.pic_tegaki_3.ImageLocation = fileName_3;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 手書きメモ挿入３削除ボタンクリック時の処理
        /// 【処理概要】
        /// ・手書きメモ挿入３テキストボックスをクリア
        /// ・手書きメモ挿入３テキストボックスの画像をクリア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_delete_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult ret = Logs_MessageBox.Show("手書きメモを削除します。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (ret != DialogResult.OK) { return; }

                //③手書きメモファイルテキストボックスをクリア
                this.pic_tegaki_3.Image = null;
                // Both the Image and the ImageLocation are cleared, so the preview is not loaded
                // again from the old path.
                this.pic_tegaki_3.ImageLocation = "";
                // The name is saved before the text box is cleared, because after that line it is
                // lost.
                del_tegaki_gazou_path_3 = this.txt_tegaki_file_name_3.Text;
                this.txt_tegaki_file_name_3.Text = "";
                // Slot 3 is now empty: the text box, the image and the path field are all cleared.
                tegaki_gazou_path_3 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 手書きメモダウンロード３ボタンクリック時の処理
        /// 【処理概要】
        /// ・手書きメモダウンロードの確認ダイアログボックスを表示
        /// ・手書きメモダウンロードのダイアログボックスを表示
        /// ・ファイルパスを取得
        /// ・選択された手書きメモファイルを指定のファイルパスに保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tegaki_download_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the slot-2 download, but reading txt_tegaki_file_name_3.
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult ret = Logs_MessageBox.Show("手書きメモをダウンロードします。\r\nよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (ret != DialogResult.OK) { return; }

                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "BMP形式(*.bmp)|*.bmp";
                sfd.Title = "手書きメモのファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }
                string save_path = sfd.FileName;
                sfd.Dispose();

                //ファイル保存先（マイドキュメント配下）
                string doc_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Looks in the Documents tegaki folder first and falls back to AppData, as in the
                // slot-2 download.
                string tegaki_path = doc_path + "\\Hikari FAX Denwa CTI\\tegaki\\";

                if (!System.IO.File.Exists(tegaki_path + this.txt_tegaki_file_name_3.Text))
                {
                    //確定前の手書きメモは本日のAppDataフォルダにある
                    tegaki_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                }

                if (System.IO.File.Exists(tegaki_path + this.txt_tegaki_file_name_3.Text))
                {
                    // The existing file at the user's chosen path is overwritten, because the
                    // overwrite flag is true.
                    System.IO.File.Copy(tegaki_path + this.txt_tegaki_file_name_3.Text, save_path, true);
                    Logs_MessageBox.Show("手書きメモをダウンロードしました。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    Logs_MessageBox.Show("手書きメモが見つかりません。\r\n手書きメモのダウンロードに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 手書きメモボタン２クリック時の処理
        /// 【処理概要】
        /// ・手書きメモ挿入２のファイルパスを取得
        /// ・手書きメモ（画像ファイル）をペイントで開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_tegaki_2_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a file name there is nothing to open, so Paint is not started.
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //ファイル保存先（マイドキュメント配下）
                string doc_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tegaki_path = doc_path + "\\Hikari FAX Denwa CTI\\tegaki\\";

                // Defaults to the text as entered, so a value that already holds a directory is
                // passed to Paint unchanged.
                string fileName_2 = this.txt_tegaki_file_name_2.Text;
                if (!string.IsNullOrEmpty(this.txt_tegaki_file_name_2.Text))
                {
                    //フォルダパスを除いたファイル名だけの場合
                    if (System.IO.Path.GetFileName(this.txt_tegaki_file_name_2.Text) == this.txt_tegaki_file_name_2.Text)
                    {
                        //ファイル保存先（マイドキュメント配下）
                        if (System.IO.File.Exists(tegaki_path + System.IO.Path.GetFileName(this.txt_tegaki_file_name_2.Text)))
                        {
                            fileName_2 = tegaki_path + System.IO.Path.GetFileName(this.txt_tegaki_file_name_2.Text);
                        }
                        else
                        {
                            //本日のAppDataフォルダ   ファイル保存先
                            string today_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            // This AppData path is chosen without checking that the file exists,
                            // so a missing file reaches Paint as a command-line argument.
                            fileName_2 = today_path + System.IO.Path.GetFileName(this.txt_tegaki_file_name_2.Text);
                        }
                    }
                }

                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = "MSPAINT.EXE";
                // The path is wrapped in quotes so that folders with spaces, such as Hikari FAX
                // Denwa CTI, reach Paint as one argument.
                proc.StartInfo.Arguments = "\"" + fileName_2 + "\"";
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                proc.Start();
                // The handler waits for Paint to close before it refreshes the preview, so the
                // preview shows the saved edits.
                proc.WaitForExit();
                proc.Dispose();

                //PictureBox2は登録するファイルパスを設定する
                this.pic_tegaki_2.ImageLocation = fileName_2;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 手書きメモボタン３クリック時の処理
        /// 【処理概要】
        /// ・手書きメモ挿入３のファイルパスを取得
        /// ・手書きメモ（画像ファイル）をペイントで開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_tegaki_3_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors pic_tegaki_2_Click for slot 3: a bare name is resolved first to the
                // Documents folder, then to AppData, and a name that includes a directory is used
                // as it stands.
                if (string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    Logs_MessageBox.Show("手書きメモが登録されていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //ファイル保存先（マイドキュメント配下）
                string doc_path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string tegaki_path = doc_path + "\\Hikari FAX Denwa CTI\\tegaki\\";

                string fileName_3 = this.txt_tegaki_file_name_3.Text;
                if (!string.IsNullOrEmpty(this.txt_tegaki_file_name_3.Text))
                {
                    //フォルダパスを除いたファイル名だけの場合
                    if (System.IO.Path.GetFileName(this.txt_tegaki_file_name_3.Text) == this.txt_tegaki_file_name_3.Text)
                    {
                        //ファイル保存先（マイドキュメント配下）
                        if (System.IO.File.Exists(tegaki_path + System.IO.Path.GetFileName(this.txt_tegaki_file_name_3.Text)))
                        {
                            fileName_3 = tegaki_path + System.IO.Path.GetFileName(this.txt_tegaki_file_name_3.Text);
                        }
                        else
                        {
                            //本日のAppDataフォルダ   ファイル保存先
                            string today_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\";
                            // As in slot 2, the AppData fallback is used without checking that the
                            // file exists.
                            fileName_3 = today_path + System.IO.Path.GetFileName(this.txt_tegaki_file_name_3.Text);
                        }
                    }
                }

                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = "MSPAINT.EXE";
                proc.StartInfo.Arguments = "\"" + fileName_3 + "\"";
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                proc.Start();
                proc.WaitForExit();
                proc.Dispose();

                //PictureBox3は登録するファイルパスを設定する
                this.pic_tegaki_3.ImageLocation = fileName_3;

            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// 「電話に出る」ボタンクリック時の処理
        /// 【処理概要】
        /// ・カウンター初期化
        /// ・カウンタータイマー停止
        /// ・「電話に出る」ボタン非表示
        /// ・着信音(WAV)を停止
        /// ・着信読み上げを停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_nokori_Click(object sender, EventArgs e)
        {
            //カウンター初期化
            d_timer = 0;

            //カウンタータイマー停止
            timer1.Stop();

            //「電話に出る」ボタン非表示
            btn_nokori.Visible = false;

            //着信音(WAV)を停止
            audio.Stop();

            //着信読み上げを停止（着信音の再生に失敗したときは読み上げを始めていない）
            if (sz != null)
            {
                sz.SpeakAsyncCancelAll();
            }
        }

        /// <summary>
        /// 着信履歴一覧更新
        /// </summary>
        /// <returns>true:成功   false:失敗</returns>
        private bool update_tyakushin_ichiran()
        {
            // Returns false only when a database step fails or an exception occurs; an unparsable
            // tyakushin_nichiji skips the database entirely and still returns true.
            try
            {
                //処理中カーソル表示
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                DateTime dt;
                // The parsed value dt is only a validity check; the original string is what is
                // stored and searched, so the key keeps its exact text form.
                if (DateTime.TryParse(tyakushin_nichiji, out dt))
                {
                    //発信者番号取得
                    string caller = Properties.Settings.Default.Caller_ID;

                    //自分の内線番号取得
                    string id = txt_id.Text;

                    //「着信履歴」テーブルを対応日をキーに検索
                    int row_count = exist_check_tyakushin_rireki_for_DB(tyakushin_nichiji);
                    // -1 means the lookup itself failed and has already shown its error box, so
                    // neither insert nor update is attempted.
                    if (row_count < 0)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        return false;
                    }
                    // Example: the first popup for a given date-time finds 0 rows and inserts one;
                    // another popup for the same date-time finds 1 and updates that row.
                    if (row_count == 0)
                    {
                        if (insert_tyakushin_rireki_db(tyakushin_nichiji, caller, Properties.Settings.Default.Receiver_ID, id) == false)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            return false;
                        }
                    }
                    else
                    {
                        // The update rewrites caller, line number, type and extension on every row
                        // that has this taiou_bi.
                        if (update_tyakushin_rireki_db(tyakushin_nichiji, caller, Properties.Settings.Default.Receiver_ID, id) == false)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            return false;
                        }
                    }
                }

                //処理中カーソル解除
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                return true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                //処理中カーソル解除
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// 着信履歴テーブルを対応日をキーに検索
        /// </summary>
        /// <param name="taiou_bi"></param>
        /// <returns>-1：Exception発生   0：存在しない   1以上：存在する</returns>
        private Int32 exist_check_tyakushin_rireki_for_DB(string taiou_bi)
        {
            // Starts at -1 so that any failure inside the try reports "error" rather than a row
            // count.
            Int32 ret = -1;
            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);
            // Open is called outside the try, so a failed open is not turned into -1 here; the
            // exception goes up to the catch in update_tyakushin_ichiran.
            cn.Open();
            try
            {
                // Only the number of matching rows is used; tel_no is selected just to have a
                // column.
                string sql = "SELECT tel_no FROM tyakushin_rireki WHERE " +
                                            "taiou_bi = " + sql_atai(taiou_bi, 1);
                DataSet dt = new DataSet();
                using (System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(dt);
                    da.Dispose();
                }

                // The count of rows whose taiou_bi equals the given key: 0 means no history yet,
                // and 1 or more means one already exists.
                ret = dt.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = -1;
            }
            finally
            {
                // Runs after both a successful count and a failure, so each call leaves the
                // connection closed.
                cn.Close();
            }

            return ret;
        }

        /// <summary>
        /// 着信履歴テーブルに着信を登録
        /// (SQLServerCEトランザクションオブジェクトが1つに付き
        ///   1レコードしか変更できないため、細かくトランザクションを作った）
        /// </summary>
        /// <param name="taiou_bi">対応済日時</param>
        /// <param name="callid">電話番号</param>
        /// <param name="receiveid">着信機器識別内線番号</param>
        /// <param name="id">内線番号</param>
        /// <returns>true：成功   false：失敗</returns>
        private bool insert_tyakushin_rireki_db(string taiou_bi, string callid, string receiveid, string id)
		{
            // ret stays false unless the INSERT commits, so every early exit reports failure.
            bool ret = false;
            string disp_tel = "";
            string youto = "";

            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);
            // As in the existence check, an exception from Open is not caught here but by the
            // caller.
            cn.Open();
            try
            {
                // Looks up the receiving line in m_gaisen to find the number to display and its
                // type.
                string sql = "SELECT\r\n" +
                            "daihyou_tel as 表示電話番号,\r\n" +
                            "youto as 種別\r\n" +
                            "FROM m_gaisen\r\n" +
                            "WHERE gaisen_tel = " + sql_atai(receiveid.Trim(), 1) + "\r\n";
                DataSet dt = new DataSet();
                using (System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(dt);
                    da.Dispose();
                }
                // When there are several matches, only the first row is used.
                if (dt.Tables[0].Rows.Count > 0)
                {
                    disp_tel = dt.Tables[0].Rows[0]["表示電話番号"].ToString();
                    youto = dt.Tables[0].Rows[0]["種別"].ToString();
                }
                else
                {
                    // An unknown line falls back to its own trimmed number, with the type 未登録.
                    disp_tel = receiveid.Trim();
                    youto = "未登録";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The connection is closed here because this early return skips the finally of the
                // later block.
                cn.Close();
                return ret;
            }


            System.Data.SqlServerCe.SqlCeTransaction tran;
            // The transaction is started only after the lookup succeeds, so a failed lookup never
            // leaves an open transaction.
            tran = cn.BeginTransaction();
            System.Data.SqlServerCe.SqlCeCommand cmd;
            cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                cmd.CommandText = "INSERT tyakushin_rireki (\r\n" +
                                            "taiou_bi,\r\n" +
                                            "tel_no,\r\n" +
                                            "jikyoku_tel_no,\r\n" +
                                            "youto,\r\n" +
                                            "id\r\n" +
                                        ") VALUES (\r\n" +
                                            sql_atai(taiou_bi,      1) + ",\r\n" +
                                            sql_atai(callid,        1) + ",\r\n" + 
                                            sql_atai(disp_tel,      1) + ",\r\n" +
                                            sql_atai(youto,         1) + ",\r\n" +
                                            sql_atai(id,            2) + "\r\n" +
                                        ")\r\n";
                cmd.ExecuteNonQuery();
                // Commit comes right after the single INSERT; if either one throws, the catch
                // rolls the insert back.
                tran.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                // After the rollback the message is shown, and the finally still closes the
                // connection.
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                cn.Close();
            }

            return ret;
        }

        /// <summary>
        /// 着信履歴テーブルの着信日時を更新
        /// (SQL Serverトランザクションオブジェクトが1つに付き
        ///   1レコードしか変更できないため、細かくトランザクションを作った）
        /// </summary>
        /// <param name="taiou_bi">着信日時</param>
        /// <param name="callid">電話番号</param>
        /// <param name="receiveid">着信機器内線番号</param>
        /// <param name="id">内線番号</param>
        /// <returns>true：成功   false：失敗</returns>
        private bool update_tyakushin_rireki_db(string taiou_bi, string callid, string receiveid, string id)
        {
            // Same lookup and fallback as insert_tyakushin_rireki_db; only the write statement
            // differs.
            bool ret = false;
            string disp_tel = "";
            string youto = "";

            System.Data.SqlServerCe.SqlCeConnection cn = new System.Data.SqlServerCe.SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            try
            {
                string sql = "SELECT\r\n" +
                            "daihyou_tel as 表示電話番号,\r\n" +
                            "youto as 種別\r\n" +
                            "FROM m_gaisen\r\n" +
                            "WHERE gaisen_tel = " + sql_atai(receiveid.Trim(), 1) + "\r\n";
                DataSet dt = new DataSet();
                using (System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cn))
                {
                    da.Fill(dt);
                    da.Dispose();
                }
                // An unregistered line falls back to its trimmed number and the type 未登録, as on
                // insert.
                if (dt.Tables[0].Rows.Count > 0)
                {
                    disp_tel = dt.Tables[0].Rows[0]["表示電話番号"].ToString();
                    youto = dt.Tables[0].Rows[0]["種別"].ToString();
                }
                else
                {
                    disp_tel = receiveid.Trim();
                    youto = "未登録";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closed here because returning early skips the finally below.
                cn.Close();
                return ret;
            }

            System.Data.SqlServerCe.SqlCeTransaction tran;
            tran = cn.BeginTransaction();
            System.Data.SqlServerCe.SqlCeCommand cmd;
            cmd = cn.CreateCommand();
            cmd.Transaction = tran;
            try
            {
                // taiou_bi is used only in the WHERE clause, so the key itself never changes; if
                // no row matches, nothing is written and the method still returns true.
                cmd.CommandText = "UPDATE tyakushin_rireki SET\r\n" +
                                            "tel_no = " + sql_atai(callid, 1) + ",\r\n" +
                                            "jikyoku_tel_no = " + sql_atai(disp_tel, 1) + ",\r\n" +
                                            "youto = " + sql_atai(youto, 1) + ",\r\n" +
                                            "id = " + sql_atai(id, 2) + "\r\n" +
                                    "WHERE taiou_bi = " + sql_atai(taiou_bi, 1);
                cmd.ExecuteNonQuery();
                tran.Commit();
                ret = true;
            }
            catch (Exception ex)
            {
                // On failure the update is rolled back, an error box is shown, and false is
                // returned.
                tran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ret = false;
            }
            finally
            {
                // Runs after both commit and rollback, so the connection opened at the start of
                // the method is always released.
                cn.Close();
            }

            return ret;
        }
    }
}
