// 代替部品: System.Data.SqlServerCe（SQL Server Compact）。
// SQL Server Compact は Windows 専用のネイティブエンジンのため、Debian の Mono にある
// Mono.Data.Sqlite（libsqlite3）の上で、PopMain が呼ぶメンバーだけを実装する。
// T-SQL のうち SQLite にない書き方（CONVERT(bigint, x)、INTO のない INSERT）は SQLite の形に直し、
// rowversion 型の列は SQL Server Compact と同じく、挿入・更新のたびにデータベース全体で増える新しい値を持つ。
// SQL Server Compact と同じく、接続の Open はファイルがないと失敗し、ファイルは SqlCeEngine.CreateDatabase で作る。
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection inner;

        public SqlCeConnection(string connectionString)
        {
            DataSource = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            DataSource = DataSource.Replace("|DataDirectory|", dir.TrimEnd('\\', '/') + "\\");
            if (Path.DirectorySeparatorChar == '/')
            {
                DataSource = DataSource.Replace('\\', '/');
            }
            // Only the Data Source setting is kept. Other connection string settings, such as a
            // password that SQL Server Compact would apply, are dropped.
            inner = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True");
        }

        /// <summary>データベースファイルのパス（|DataDirectory| を展開したもの）</summary>
        public string DataSource { get; private set; }

        public void Open() { inner.Open(); }

        public void Close() { inner.Close(); }

        public SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(inner.BeginTransaction()); }

        public SqlCeCommand CreateCommand() { return new SqlCeCommand(this); }

        public void Dispose() { inner.Dispose(); }

        /// <summary>T-SQL の書き方を SQLite の書き方に直す</summary>
        internal static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"CONVERT\s*\(\s*bigint\s*,\s*([^)]+)\)", "CAST($1 AS INTEGER)", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"^(\s*INSERT)\s+(?!INTO\b)", "$1 INTO ", RegexOptions.IgnoreCase);
        }
    }

    public class SqlCeEngine : IDisposable
    {
        private readonly SqlCeConnection cn;

        public SqlCeEngine(string connectionString) { cn = new SqlCeConnection(connectionString); }

        /// <summary>空のデータベースファイルを作る</summary>
        public void CreateDatabase() { SqliteConnection.CreateFile(cn.DataSource); }

        public void Dispose() { cn.Dispose(); }
    }

    public class SqlCeTransaction
    {
        internal readonly SqliteTransaction inner;

        internal SqlCeTransaction(SqliteTransaction tran) { inner = tran; }

        public void Commit() { inner.Commit(); }

        public void Rollback() { inner.Rollback(); }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqlCeConnection cn;
        private readonly SqliteCommand inner;

        internal SqlCeCommand(SqlCeConnection connection)
        {
            cn = connection;
            inner = connection.inner.CreateCommand();
        }

        public string CommandText { get; set; }

        public SqlCeTransaction Transaction { get; set; }

        public int ExecuteNonQuery()
        {
            inner.CommandText = SqlCeConnection.ToSqlite(CommandText);
            inner.Transaction = Transaction == null ? null : Transaction.inner;
            int ret = inner.ExecuteNonQuery();
            Match m = Regex.Match(CommandText, @"^\s*CREATE\s+TABLE\s+(\w+)", RegexOptions.IgnoreCase);
            if (m.Success)
            {
                add_rowversion(m.Groups[1].Value);
            }
            return ret;
        }

        /// <summary>rowversion 型の列に、挿入・更新のたびに新しい値を入れるトリガーを作る</summary>
        private void add_rowversion(string table)
        {
            DataTable cols = new DataTable();
            using (SqliteDataAdapter da = new SqliteDataAdapter("PRAGMA table_info(" + table + ")", cn.inner))
            {
                da.Fill(cols);
            }
            foreach (DataRow col in cols.Rows)
            {
                if (!string.Equals(col["type"].ToString(), "rowversion", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // The trigger writes an integer from the counter table dbts, whereas SQL Server
                // Compact's rowversion is an eight-byte binary value, so readers of the column get
                // a number instead of a byte array.
                string set = "UPDATE dbts SET v = v + 1; UPDATE " + table + " SET " + col["name"] + " = (SELECT v FROM dbts) WHERE rowid = NEW.rowid; END;";
                inner.CommandText =
                    "CREATE TABLE IF NOT EXISTS dbts (v INTEGER);" +
                    "INSERT INTO dbts SELECT 0 WHERE NOT EXISTS (SELECT 1 FROM dbts);" +
                    "CREATE TRIGGER " + table + "_rowver_i AFTER INSERT ON " + table + " BEGIN " + set +
                    "CREATE TRIGGER " + table + "_rowver_u AFTER UPDATE ON " + table + " BEGIN " + set;
                inner.ExecuteNonQuery();
            }
        }

        public void Dispose() { inner.Dispose(); }
    }

    public class SqlCeDataAdapter : IDisposable
    {
        private readonly SqliteDataAdapter inner;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            inner = new SqliteDataAdapter(SqlCeConnection.ToSqlite(selectCommandText), selectConnection.inner);
        }

        public int Fill(DataSet dataSet) { return inner.Fill(dataSet); }

        public void Dispose() { inner.Dispose(); }
    }
}
