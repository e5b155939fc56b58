/*
 * Shared scaffolding for the popup tests. Popup rebuilds an isolated environment for each test and
 * creates the form the way startup does. Dialogs answers real modal dialogs from a timer, so tests
 * can press buttons that open them. new_database must run first in each test: it wipes the user
 * folders, points the App_Data setting at a new SQL CE file, replaces the static Dialogs instance
 * and seeds customer 5. The other helpers reach private fields and protected On* methods by
 * reflection, and pump messages with Application.DoEvents so handlers finish before assertions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hikari_FAX_Denwa_CTI_Popup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hikari_FAX_Denwa_CTI_Popup.Tests
{
    /// <summary>
    /// 本物のモーダルダイアログに答えるテスト用の助手。
    /// メッセージボックスは answers の先頭のボタン（なければ OK / はい）を押し、
    /// ファイルダイアログは answers の先頭のパスを入れて開く・保存を押し、temp_form は表示された画像を記録して閉じる。
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Text of each message box answered, in order, read from the box's private msgbox_text
        /// field.
        /// </summary>
        public readonly List<string> messages = new List<string>();
        /// <summary>
        /// ImageLocation of each temp_form picture that was closed, or null when the picture had no
        /// image.
        /// </summary>
        public readonly List<string> shown_images = new List<string>();
        /// <summary>
        /// Entries containing a slash are treated as file paths for file dialogs; all other entries
        /// are button captions for message boxes.
        /// </summary>
        private readonly Queue<string> answers = new Queue<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it also fires inside a modal dialog's
        /// message loop and can find and close that dialog.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Records when each file dialog was first noticed, so that opened can delay its answer.
        /// </summary>
        private readonly Dictionary<Form, DateTime> first_seen = new Dictionary<Form, DateTime>();

        public Dialogs()
        {
            timer.Interval = 50;
            timer.Tick += answer;
            timer.Start();
        }

        private void answer(object sender, EventArgs e)
        {
            // OpenForms is copied first because closing a form inside the loop would change the
            // collection being enumerated.
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            foreach (Form f in forms)
            {
                string type = f.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // A queued entry is used only when it has no slash, and then Yes is also
                    // accepted. Otherwise the box gets OK or Yes, whichever button exists, and
                    // path entries stay queued for a file dialog.
                    string button = answers.Count > 0 && !answers.Peek().Contains("/") ? answers.Dequeue() : null;
                    click(f, button ?? "OK", "Yes");
                }
                else if (type == "DialogForm" && opened(f))
                {
                    foreach (Control c in f.Controls)
                    {
                        ComboBox box = c as ComboBox;
                        // Only the editable drop-down combo receives the path; the directory combo
                        // is skipped. A path must already be queued here, because Dequeue on an
                        // empty queue throws.
                        if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown && !(c.GetType().Name == "DirComboBox"))
                        {
                            box.Text = answers.Dequeue();
                        }
                    }
                    // Whichever of Open or Save the dialog offers gets clicked.
                    click(f, "Open", "Save");
                }
                else if (f is temp_form)
                {
                    // The picture is taken to be the form's first control.
                    PictureBox pic = (PictureBox)f.Controls[0];
                    shown_images.Add(pic.Image != null ? pic.ImageLocation : null);
                    f.Close();
                }
            }
        }

        /// <summary>次に出るダイアログへの答え（ボタンの文字、またはファイルのパス）</summary>
        public void answer(params string[] a)
        {
            // The timer consumes answers in the order they were given, so queue them before
            // pressing the button that opens the dialog.
            foreach (string s in a)
            {
                answers.Enqueue(s);
            }
        }

        /// <summary>ファイルダイアログは、一覧のサムネイル作成が終わるまで少し待ってから答える（Mono の FileDialog はその最中に閉じるとデッドロックする）</summary>
        private bool opened(Form f)
        {
            if (!first_seen.ContainsKey(f))
            {
                first_seen[f] = DateTime.Now;
            }
            // Returns true only once more than a second has passed since the first tick that saw
            // this form; earlier ticks skip it and retry 50 ms later.
            return DateTime.Now - first_seen[f] > TimeSpan.FromSeconds(1);
        }

        private static void click(Form f, params string[] texts)
        {
            foreach (Control c in f.Controls)
            {
                // Only the first button whose caption is in texts is clicked. With no match
                // nothing happens, and the dialog is tried again on the next tick.
                if (c is Button && Array.IndexOf(texts, c.Text) >= 0)
                {
                    ((Button)c).PerformClick();
                    return;
                }
            }
        }

        public void Dispose()
        {
            // Stopping the timer keeps the answerer of a finished test from acting on dialogs of
            // the next test.
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// テストごとの新しいデータベースと、起動時と同じように作ったポップアップ
    /// </summary>
    internal static class Popup
    {
        /// <summary>
        /// mydoc and appdata are deleted by every new_database call; data is the testdata folder
        /// beside the test assembly.
        /// </summary>
        public static readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        public static readonly string mydoc = home + "/Hikari FAX Denwa CTI/";
        public static readonly string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/EVNENIA.JP/ひかりFAX電話CTI/";
        public static readonly string data = AppDomain.CurrentDomain.BaseDirectory + "testdata/";
        /// <summary>
        /// Combined with the process id, the counter gives every database of the run its own
        /// folder.
        /// </summary>
        private static int count;
        /// <summary>
        /// The current answerer, replaced by each new_database call so its queue and recorded
        /// messages start empty for every test.
        /// </summary>
        public static Dialogs dialogs;

        /// <summary>新しいデータベースを作り、顧客（ID 5、電話番号 0312345678）などの行を入れる</summary>
        public static void new_database(params string[] sqls)
        {
            foreach (string dir in new[] { mydoc, appdata })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            // Clearing the stub log means wait_log and stub_log see only lines from this test, so
            // the STUB_LOG variable must be set.
            File.Delete(Environment.GetEnvironmentVariable("STUB_LOG"));
            string db = Path.GetTempPath() + "hikari_test_" + System.Diagnostics.Process.GetCurrentProcess().Id + "_" + (++count) + "/kokyaku.sdf";
            // App_Data is repointed before any execute or select call, since both read it to open
            // their connection.
            Properties.Settings.Default.App_Data = "Data Source=" + db;
            if (dialogs != null)
            {
                dialogs.Dispose();
            }
            dialogs = new Dialogs();
            // The countdown is reset here because tests that lower it do not restore it
            // themselves.
            Properties.Settings.Default.Tyakushin_Time = 30;
            Program.create_folders();
            Program.create_database();
            // Customer 5 with the default caller number of show always exists, and the extra
            // statements run after it, so they can update that row.
            execute("INSERT INTO m_kokyaku (id, tel_no) VALUES (5, '0312345678')");
            foreach (string sql in sqls)
            {
                execute(sql);
            }
        }

        public static void execute(string sql)
        {
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeCommand cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            cn.Close();
        }

        public static DataTable select(string sql)
        {
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            DataSet ds = new DataSet();
            new SqlCeDataAdapter(sql, cn).Fill(ds);
            cn.Close();
            // Only the first result table is returned.
            return ds.Tables[0];
        }

        /// <summary>起動時と同じくポップアップを作って表示する</summary>
        public static PopMain show(string caller = "0312345678", string receiver = "0501112222", string nichiji = "2026/12/10 10:00:00")
        {
            // The fixed third argument 201 comes back as the id column of tyakushin_rireki, as
            // IncomingCallTests checks.
            PopMain form = Program.create_popup(caller, receiver, "201", nichiji);
            form.Show();
            // DoEvents lets the messages queued by showing the form be handled before the test
            // reads controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>表示して同期ボタンを押す</summary>
        public static PopMain douki()
        {
            PopMain form = show();
            press(form, "btn_douki");
            return form;
        }

        public static T get<T>(PopMain form, string name)
        {
            // Reads any instance field of PopMain by name. T must match the field's type or the
            // cast throws, and an unknown name fails on a null FieldInfo.
            return (T)typeof(PopMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        public static void press(PopMain form, string button)
        {
            get<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>コントロールのイベントを起こす（グリッドのセルクリックなど、マウスでしか起きないもの）</summary>
        public static void raise(object control, string method, EventArgs e)
        {
            // The protected method is looked up by the exact runtime type of e, so e must have the
            // parameter type that method declares.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static string text(PopMain form, string textbox)
        {
            return get<TextBox>(form, textbox).Text;
        }

        /// <summary>テスト用の画像（色付きの PNG など）を作る</summary>
        public static string make_image(string path, System.Drawing.Imaging.ImageFormat format)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A 40 by 30 bitmap filled with one colour, enough for a picture box to load a
            // non-null image.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(40, 30))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.SteelBlue);
                }
                bmp.Save(path, format);
            }
            return path;
        }

        /// <summary>1ページのテスト用 PDF を作る</summary>
        public static string make_pdf(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A minimal hand-written PDF: one 200 by 100 page whose content stream fills a
            // rectangle.
            File.WriteAllText(path, "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n" +
                "2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n" +
                "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 100]/Contents 4 0 R>>endobj\n" +
                "4 0 obj<</Length 33>>stream\n0 0 1 rg 20 20 160 60 re f\nendstream endobj\n" +
                "trailer<</Root 1 0 R>>\n%%EOF\n");
            return path;
        }

        /// <summary>代替部品のログに、その行が書かれるまで待つ（オープナーは別のプロセスで動く）</summary>
        public static string wait_log(string start)
        {
            // Polls for up to five seconds, pumping messages, for the last log line that starts
            // with start. On timeout it returns null, so the caller's equality assert fails
            // showing the expected text.
            DateTime end = DateTime.Now.AddSeconds(5);
            string line;
            while ((line = stub_log().LastOrDefault(l => l.StartsWith(start))) == null && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            return line;
        }

        /// <summary>代替部品（オープナー、ペイント）が記録した行</summary>
        public static string[] stub_log()
        {
            string log = Environment.GetEnvironmentVariable("STUB_LOG");
            // A missing log file reads as no lines.
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }
    }
}
