// Stand-in for SQL Server Compact (System.Data.SqlServerCe, Windows Mobile only): the members
// SqlCeDatabase uses, run on SQLite through Mono.Data.Sqlite. The file named by Data Source is a
// SQLite database ('\' read as '/'); the Password key is not applied. Each statement is translated
// from the SQL Server Compact dialect the persistence layer writes into SQLite's, token by token so
// that string literals stay whole.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption { RecoverCorruptedRows }

    public class SqlCeConnection
    {
        internal SqliteConnection Sqlite = new SqliteConnection();

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Sqlite.State; }
        }

        public void Open()
        {
            // A missing file is an error, as in SQL Server Compact: SQLite would create an empty one.
            Sqlite.ConnectionString = "Data Source=" + Arquivo(ConnectionString) + ";FailIfMissing=True";
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Sqlite.BeginTransaction());
        }

        internal static string Arquivo(string conexao)
        {
            DbConnectionStringBuilder chaves = new DbConnectionStringBuilder();
            chaves.ConnectionString = conexao;
            return chaves["Data Source"].ToString().Trim().Replace('\\', '/');
        }
    }

    public class SqlCeTransaction
    {
        internal SqliteTransaction Sqlite;

        internal SqlCeTransaction(SqliteTransaction transacao)
        {
            Sqlite = transacao;
        }

        public void Commit()
        {
            Sqlite.Commit();
        }

        public void Rollback()
        {
            Sqlite.Rollback();
        }
    }

    public class SqlCeCommand
    {
        private SqlCeConnection vconexao;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            vconexao = connection;
        }

        public string CommandText { get; set; }

        public SqlCeTransaction Transaction { get; set; }

        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        public int ExecuteNonQuery()
        {
            SqliteCommand comando = new SqliteCommand(Dialeto.Traduzir(CommandText), vconexao.Sqlite);
            if (Transaction != null)
                comando.Transaction = Transaction.Sqlite;
            comando.Parameters.AddRange(Parameters.Sqlite.ToArray());
            return comando.ExecuteNonQuery();
        }
    }

    public class SqlCeParameterCollection
    {
        internal List<SqliteParameter> Sqlite = new List<SqliteParameter>();

        public void AddWithValue(string parameterName, object value)
        {
            Sqlite.Add(new SqliteParameter(parameterName, value));
        }
    }

    public class SqlCeDataAdapter
    {
        private SqliteDataAdapter vadaptador;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            vadaptador = new SqliteDataAdapter(Dialeto.Traduzir(selectCommandText), selectConnection.Sqlite);
        }

        public int Fill(DataSet dataSet)
        {
            return vadaptador.Fill(dataSet);
        }
    }

    public class SqlCeEngine
    {
        public string LocalConnectionString { get; set; }

        /// <summary>
        /// SQLite's integrity check: true when it answers "ok".
        /// </summary>
        public bool Verify()
        {
            return Executar("PRAGMA integrity_check").ToString() == "ok";
        }

        /// <summary>
        /// Rebuilds the file with VACUUM, which keeps every row SQLite can still read; throws when
        /// the file cannot be read at all.
        /// </summary>
        public void Repair(string connectionString, RepairOption options)
        {
            Executar("VACUUM");
        }

        private object Executar(string sql)
        {
            SqlCeConnection conexao = new SqlCeConnection();
            conexao.ConnectionString = LocalConnectionString;
            conexao.Open();
            try
            {
                return new SqliteCommand(sql, conexao.Sqlite).ExecuteScalar();
            }
            finally
            {
                conexao.Close();
            }
        }
    }

    /// <summary>
    /// SQL Server Compact dialect to SQLite: N'…' literals lose the N; TOP (n) becomes LIMIT n;
    /// CONVERT(type, expr) becomes CAST(expr AS type); a + next to a text literal becomes ||; en-US
    /// date literals become 'yyyy-MM-dd HH:mm:ss'; a quoted number with a decimal comma ('2,5')
    /// becomes the number 2.5.
    /// </summary>
    internal static class Dialeto
    {
        // One token: leading blanks, then a literal, a word or number, or a single other character.
        private static Regex vtoken = new Regex(@"\s*(?:N?'(?:[^']|'')*'|[\w.]+|.)", RegexOptions.Singleline);
        private static Regex vliteral = new Regex(@"^(\s*)N?'(.*)'$", RegexOptions.Singleline);
        private static string[] vdatasEnUs = { "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "M/d/yyyy" };

        public static string Traduzir(string sql)
        {
            List<string> t = new List<string>();
            foreach (Match m in vtoken.Matches(sql))
                t.Add(Literal(m.Value));

            string limite = "";
            for (int i = 0; i < t.Count; i++)
            {
                string p = t[i].Trim().ToUpperInvariant();
                if (p == "+" && (Texto(t, i - 1) || Texto(t, i + 1)))
                    t[i] = t[i].Replace("+", "||");
                else if (p == "TOP" && i + 3 < t.Count && t[i + 1].Trim() == "(")
                {
                    limite = " LIMIT " + t[i + 2].Trim();
                    t.RemoveRange(i, 4);
                    i--;
                }
                else if (p == "CONVERT" && i + 1 < t.Count && t[i + 1].Trim() == "(")
                {
                    // The type ends at the first comma outside its own parentheses, e.g. numeric(18, 3).
                    int nivel = 0, virgula = -1, fim = i + 1;
                    for (; fim < t.Count; fim++)
                    {
                        string q = t[fim].Trim();
                        if (q == "(")
                            nivel++;
                        else if (q == ")" && --nivel == 0)
                            break;
                        else if (q == "," && nivel == 1 && virgula < 0)
                            virgula = fim;
                    }
                    string tipo = string.Concat(t.GetRange(i + 2, virgula - i - 2)).Trim();
                    string expr = string.Concat(t.GetRange(virgula + 1, fim - virgula - 1)).Trim();
                    string espaco = t[i].Substring(0, t[i].Length - t[i].TrimStart().Length);
                    t.RemoveRange(i, fim - i + 1);
                    t.Insert(i, espaco + "CAST(" + expr + " AS " + tipo + ")");
                }
            }
            return string.Concat(t) + limite;
        }

        private static bool Texto(List<string> t, int i)
        {
            return i >= 0 && i < t.Count && t[i].Trim().StartsWith("'");
        }

        private static string Literal(string token)
        {
            Match m = vliteral.Match(token);
            if (!m.Success)
                return token;
            string valor = m.Groups[2].Value;
            DateTime data;
            if (DateTime.TryParseExact(valor, vdatasEnUs, new CultureInfo("en-US"), DateTimeStyles.None, out data))
                return m.Groups[1].Value + "'" + data.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (Regex.IsMatch(valor, @"^-?\d+,\d+$"))
                return m.Groups[1].Value + valor.Replace(',', '.');
            return m.Groups[1].Value + "'" + valor + "'";
        }
    }
}
