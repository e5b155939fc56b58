/*
 * Runs the incoming-call popup. Main needs three arguments (caller number, receiving line, own
 * extension), applies log4net's basic configuration, and runs the form that create_popup returns,
 * using the current time as the call time. Before building PopMain, create_popup creates the
 * folder tree under the roaming application data and Documents folders. If the database file is
 * absent, it also creates that file from the bundled schema.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント（着信時に起動される）
        /// 引数：発信者番号 着信した回線 自分の内線番号
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // With fewer than three arguments, the usage goes to standard error and the program
            // exits without showing a window; arguments after the third are ignored.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("使い方: Hikari_FAX_Denwa_CTI_Popup.exe 発信者番号 着信した回線 自分の内線番号");
                return;
            }
            log4net.Config.BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The call time has a four-digit year and a 24-hour clock, and the current culture
            // supplies the '/' and ':' separators.
            Application.Run(create_popup(args[0], args[1], args[2], DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
        }

        /// <summary>
        /// 着信の情報を設定してポップアップを作る
        /// </summary>
        internal static PopMain create_popup(string caller, string receiver, string naisen, string nichiji)
        {
            create_folders();
            create_database();
            // Caller and receiver go into the shared application settings before PopMain is
            // constructed, while extension and call time are set on the new form.
            Properties.Settings.Default.Caller_ID = caller;
            Properties.Settings.Default.Receiver_ID = receiver;
            PopMain form = new PopMain();
            form.txt_id.Text = naisen;
            form.tyakushin_nichiji = nichiji;
            return form;
        }

        /// <summary>
        /// インストールされた環境と同じく、書き込み先のフォルダを作る
        /// </summary>
        internal static void create_folders()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\EVNENIA.JP\\ひかりFAX電話CTI\\");
            string mydoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Hikari FAX Denwa CTI\\";
            foreach (string dir in new string[] { "gazoutemp", "tegaki", "PDF", "fax\\Inbox", "fax\\SentItems" })
            {
                Directory.CreateDirectory(mydoc + dir);
            }
            // PDFフォルダは PDF と pdf の両方の名前で使われるため、大文字と小文字を区別するファイルシステムでは pdf も同じフォルダを指すようにする
            if (Path.DirectorySeparatorChar == '/' && !Directory.Exists(mydoc + "pdf"))
            {
                // The relative target PDF resolves inside the link's own folder. Once the link
                // exists, Directory.Exists follows it, so this call is skipped on later runs.
                symlink("PDF", (mydoc + "pdf").Replace('\\', '/'));
            }
            foreach (string mail in new string[] { "mail2\\", "mail3\\" })
            {
                foreach (string box in new string[] { "INBOX", "INBOX_Sent", "INBOX.Sent", "INBOX_Sent Items", "INBOX.Sent Items", "Sent", "Sent Items" })
                {
                    Directory.CreateDirectory(mydoc + mail + box);
                }
            }
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int symlink(string target, string linkpath);

        /// <summary>
        /// データベースがなければ、App_Data のスキーマから作る
        /// </summary>
        internal static void create_database()
        {
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // An existing file is kept as it is, so the schema runs only when the file is first
            // created.
            if (File.Exists(cn.DataSource))
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(cn.DataSource));
            //SQL Server Compact の接続はファイルがないと開けないため、先にデータベースファイルを作る
            using (SqlCeEngine engine = new SqlCeEngine(Properties.Settings.Default.App_Data))
            {
                engine.CreateDatabase();
            }
            cn.Open();
            try
            {
                string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data\\kokyaku.sql"));
                // Statements are split on ';' and run one per command, so the schema file must not
                // contain ';' inside a statement. Pieces that are only whitespace, such as the one
                // after a trailing ';', are skipped.
                foreach (string sql in schema.Split(';'))
                {
                    if (sql.Trim() == "")
                    {
                        continue;
                    }
                    using (SqlCeCommand cmd = cn.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                // If a statement throws, the connection still closes, but the new file remains, so
                // later calls return at the File.Exists check.
                cn.Close();
            }
        }
    }
}
