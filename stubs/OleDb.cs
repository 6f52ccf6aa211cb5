// 替身：Windows 以外没有 Access 引擎 (Microsoft.ACE.OLEDB.12.0)，Mono 的 OleDb 也未实现。
// 这里只有 WelneLor 调用的 OleDb 成员，工作转交 Mono.Data.Sqlite；
// 连接串的 Data Source 即数据库文件，文件不存在时先执行旁边同名的 .sql 脚本建库。
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Stands in for the OleDb types used here by forwarding to Mono.Data.Sqlite: a connection
    /// holds one SQLite connection between Open and Close, and commands build a SqliteCommand from
    /// their text and ordered values.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        public string ConnectionString { get; set; }

        public void Open()
        {
            string file = Regex.Match(ConnectionString, "Data Source=([^;]*)").Groups[1].Value.Replace('\\', '/');
            bool create = !File.Exists(file);
            Sqlite = new SqliteConnection("Data Source=" + file);
            Sqlite.Open();
            if (create)
                using (SqliteCommand c = new SqliteCommand(File.ReadAllText(Path.ChangeExtension(file, ".sql")), Sqlite))
                    c.ExecuteNonQuery();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction { Sqlite = Sqlite.BeginTransaction() };
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose() { Close(); }
    }

    public class OleDbTransaction : IDisposable
    {
        internal SqliteTransaction Sqlite;
        public void Commit() { Sqlite.Commit(); }
        public void Rollback() { Sqlite.Rollback(); }
        public void Dispose() { Sqlite.Dispose(); }
    }

    /// <summary>按顺序绑定到 SQL 中的 '?'</summary>
    public class OleDbParameterCollection : List<object>
    {
        /// <summary>
        /// Returns nothing here, unlike OleDb, which returns the new parameter; the name is
        /// dropped.
        /// </summary>
        public void AddWithValue(string name, object value) { Add(value); }
    }

    public class OleDbCommand : IDisposable
    {
        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        // SQLite 的事务属于连接，连接上的命令都在其中执行
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        internal SqliteCommand Make()
        {
            SqliteCommand c = new SqliteCommand(CommandText, Connection.Sqlite);
            foreach (object value in Parameters) c.Parameters.Add(new SqliteParameter { Value = value });
            return c;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = Make()) return c.ExecuteNonQuery();
        }

        public void Dispose() { }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        /// <summary>连接未打开时自行打开，填完再关闭</summary>
        public int Fill(DataTable dataTable)
        {
            OleDbConnection conn = SelectCommand.Connection;
            bool closed = conn.Sqlite == null;
            if (closed) conn.Open();
            try
            {
                using (SqliteCommand c = SelectCommand.Make())
                using (SqliteDataAdapter a = new SqliteDataAdapter(c))
                    return a.Fill(dataTable);
            }
            finally
            {
                if (closed) conn.Close();
            }
        }

        public void Dispose() { }
    }
}
