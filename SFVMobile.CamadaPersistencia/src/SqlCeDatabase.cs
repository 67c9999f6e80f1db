/*
 * Runs SQL against the SQL Server Compact file sfvmobile.sdf, which sits beside the executable,
 * through one reused connection. A sfvmobile.tmp copy of that file serves as the fallback. Callers
 * either set ComandoTexto or pass SQL to NonQuery or Query. Each call opens the connection through
 * Conectar when it is closed, runs one statement and closes it through Desconectar. In
 * transactional mode Conectar begins a transaction on open, and NonQuery commits it after its
 * statement or rolls it back on error. A failed open leads to a verify and possibly a repair, and
 * if either of these throws, the .tmp copy is written over the database file.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace SFVMobile.CamadaPersistencia
{
    public class SqlCeDatabase
    {
        /// <summary>
        /// Location gives the folder of the running assembly (CodeBase is a file: URI on the
        /// desktop), so the database file and its .tmp copy are looked up next to the executable.
        /// </summary>
        private static string pathapplication = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Shared by every call. Its State decides whether Conectar opens it and begins a
        /// transaction.
        /// </summary>
        private SqlCeConnection vCon = new SqlCeConnection();
        private SqlCeEngine vEngine = new SqlCeEngine();
        /// <summary>
        /// Begun by Conectar or by the ModoTransacional setter. NonQuery attaches it to its command
        /// only while transactional mode is on.
        /// </summary>
        private SqlCeTransaction vTransacao = null;
        /// <summary>
        /// Holds the last non-empty SQL given through ComandoTexto, NonQuery or Query. The
        /// parameterless overloads run it again.
        /// </summary>
        private string vSQL = "";
        private bool vModoTransacional = false;
        private int vlnAfetadas = 0;
        private object[] vParametros = new object[0];

        /// <summary>
        /// Retorna ou determina o comando sql a ser executado.
        /// </summary>
        public string ComandoTexto
        {
            get { return vSQL; }
            set { vSQL = value; }
        }

        /// <summary>
        /// Retorna ou determina se todo comando sql executado no banco sera em transação.
        /// </summary>
        public bool ModoTransacional
        {
            get { return vModoTransacional; }
            // Turning the mode on begins a transaction only if the connection is already open;
            // otherwise Conectar begins it on the next open. Turning it off closes and reopens the
            // connection. That leaves the connection open, so the next Conectar neither opens it
            // nor begins a transaction.
            set { 
            vModoTransacional = value;
            if (vModoTransacional)
            {
                if (vCon.State == ConnectionState.Open)
                    vTransacao = vCon.BeginTransaction();
            }
            else
                {
                vCon.Close();
                vCon.Open();
            }
                
            }
        }

        public SqlCeDatabase()
        {
            // If the database file is absent, the .tmp copy made by BackupBanco is put in its
            // place. If that copy is missing too, RestoreBanco swallows the copy error.
            if (!VerificarArquivoBanco())
                RestoreBanco();
            //string de conexão usando sql CE
            vCon.ConnectionString = "Data Source =" + pathapplication + "\\sfvmobile.sdf;Password =\"<database-password>\";";
            // The engine is given the same connection string, so Verify and Repair act on the same
            // file with the same password.
            vEngine.LocalConnectionString = vCon.ConnectionString;
        }

        private bool VerificarArquivoBanco()
        {
            return File.Exists(pathapplication + "\\sfvmobile.sdf");
        }

        private bool VerificarIntegridade()
        {
            bool retorno = false;
            try
            {
                // If Verify throws, the .tmp copy is restored and false is still returned.
                // Conectar then calls Reparar as well.
                retorno = vEngine.Verify();
            }
            catch { RestoreBanco(); }
           
            return retorno;
        }


        private void Reparar()
        {
            try
            {
                // Rows that can be recovered are kept. If the repair itself throws, the .tmp copy
                // replaces the file.
                vEngine.Repair(null, RepairOption.RecoverCorruptedRows);
            }
            catch { RestoreBanco(); }
        }
        
        private bool Conectar()
        {
            bool retorno = true;

            try
            {
                // Only a closed connection is opened here. A connection already left open, for
                // example by the ModoTransacional setter, is used as is and no transaction is
                // begun on it.
                if (vCon.State == ConnectionState.Closed)
                {
                    vCon.Open();
                    if (vCon.State == ConnectionState.Open)
                        if (vModoTransacional)
                        {
                            vTransacao = vCon.BeginTransaction();
                        }
                }
            }
            catch (Exception Error)
            {
                retorno = false;
                // The file is checked and, if needed, repaired before the error is reported. The
                // open is not retried; the ArgumentException carries the original message.
                if (!VerificarIntegridade())
                    Reparar();
                throw new ArgumentException("Conexão não estabelecida." + Environment.NewLine + "Erro:" + Error.Message);
            }
            return retorno;
        }

        private bool Desconectar()
        {
            bool retorno = true;

            try
            {
                vCon.Close();
            }
            catch (Exception Error)
            {
                retorno = false;
                throw new ArgumentException("Falha ao destruir a conexão." + Environment.NewLine + "Erro:" + Error.Message);
            }

            return retorno;
        }


        public bool NonQuery()
        {
            return NonQuery(vSQL);
        }

        /// <summary>
        /// Runs comandotexto with its values as parameters: @p0 takes parametros[0], @p1 parametros[1].
        /// </summary>
        public bool NonQuery(string comandotexto, params object[] parametros)
        {
            // The values stay in the field only for the inner call. The finally empties the field
            // even when the statement throws, so later calls run without parameters. Example:
            // NonQuery("DELETE FROM x WHERE id = @p0", 7) binds 7 to @p0.
            vParametros = parametros;
            try { return NonQuery(comandotexto); }
            finally { vParametros = new object[0]; }
        }
        
        /// <summary>
        /// Retorna True se a operação foi realizada com sucesso
        /// </summary>
        public bool NonQuery(string comandotexto)
        {
            bool retorno = false;

            // A null or empty argument keeps the stored vSQL, which is how NonQuery() reruns
            // ComandoTexto. If both are empty, nothing runs and false is returned.
            if (comandotexto != "" && comandotexto != null)
                vSQL = comandotexto;

            if (vSQL != "")
            {
                if (Conectar())
                {
                    SqlCeCommand ComandoSql = new SqlCeCommand(comandotexto, vCon);
                    // CommandText is set to vSQL so that the null or empty argument case still
                    // runs the stored statement.
                    ComandoSql.CommandText = vSQL;
                    for (int i = 0; i < vParametros.Length; i++)
                        ComandoSql.Parameters.AddWithValue("@p" + i, vParametros[i]);
                    if (vModoTransacional)
                        ComandoSql.Transaction = vTransacao;
                    try
                    {
                        // LinhaAfetadas reads this count after the call.
                        vlnAfetadas = ComandoSql.ExecuteNonQuery();
                        retorno = true;
                            // Each statement commits its own transaction. Separate NonQuery calls
                            // are never grouped into one transaction.
                            if(vModoTransacional && ComandoSql.Transaction != null)
                                ComandoSql.Transaction.Commit();
                    }
                    catch (Exception Error)
                    {
                        if(vModoTransacional && ComandoSql.Transaction != null)
                            ComandoSql.Transaction.Rollback();
                        // Closed here too, so the next call opens it again and, in transactional
                        // mode, begins a new transaction instead of reusing the rolled-back one.
                        Desconectar();
                        throw new ArgumentException("Instrução não executada." + Environment.NewLine + "Erro:" + Error.Message);
                    }
                    // Closing after success means the next call opens the connection again and, in
                    // transactional mode, begins a new transaction.
                    Desconectar();
                }
            }
            return retorno;
        }

        public DataSet Query()
        {
            return Query(vSQL);
        }

        public DataSet Query(string comandotexto)
        {
            // An empty DataSet is returned when there is no SQL to run.
            DataSet retorno = new DataSet();

            if (comandotexto != "" && comandotexto != null)
                vSQL = comandotexto;

            if (vSQL != "")
            {
                if (Conectar())
                {
                    // Query binds no parameters and attaches no transaction, whatever the mode.
                    SqlCeDataAdapter ComandoSql = new SqlCeDataAdapter(comandotexto, vCon);
                    try
                    {
                        ComandoSql.Fill(retorno);
                    }
                    catch (Exception Error)
                    {
                        Desconectar();
                        throw new ArgumentException("Instrução não executada." + Environment.NewLine + "Erro:" + Error.Message);
                    }
                    Desconectar();
                }
            }

            return retorno;
        }

		public int LinhaAfetadas
        {
            get { return vlnAfetadas; }
            set { vlnAfetadas = value; } 
        }

        public static void BackupBanco()
        {
            try
            {
                // Any earlier .tmp file is overwritten. Failures, such as a missing database file,
                // are ignored, so the caller gets no sign of whether a copy was made.
                File.Copy(pathapplication + "\\sfvmobile.sdf", pathapplication + "\\sfvmobile.tmp", true);
            }
            catch { }
        }

        public static void RestoreBanco()
        {
            try
            {
                // Works like BackupBanco in reverse. The database file is overwritten and any copy
                // error, such as a missing .tmp file, is swallowed.
                File.Copy(pathapplication + "\\sfvmobile.tmp", pathapplication + "\\sfvmobile.sdf", true);
            }
            catch { }
        }
    }
}
