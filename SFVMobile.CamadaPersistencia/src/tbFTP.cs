/*
 * Maps rows of the ftp table, keyed by servidor plus usuario, to an object whose setters check
 * length or allowed values before storing them. Insert builds an INSERT from the current fields
 * through MontarSQLInsert. Update first reads the stored row, then lists only the columns whose
 * values differ. Delete and the Select methods build their SQL with apostrophes in the key values
 * doubled. Each method writes its statement into the inherited Database's ComandoTexto and runs
 * it. Writing methods copy this object's ModoTransacional onto Database first.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbFTP:tabela
    {

        #region property
        /*servidor*/
        private string vservidor;
        public string Servidor
        {
            get { return vservidor; }
            set
            {
                // Strings over 255 characters throw instead of being cut. A null value throws
                // NullReferenceException from Length before the check.
                if (value.Length <= 255)
                    vservidor = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Servidor é maior que o tamanho permitido.");
            }
        }

        /*usuario*/
        private string vusuario;
        public string Usuario
        {
            get { return vusuario; }
            set
            {
                if (value.Length <= 255)
                    vusuario = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Usuário é maior que o tamanho permitido.");
            }
        }

        /*senha*/
        private string vsenha;
        public string Senha
        {
            get { return vsenha; }
            set
            {
                if (value.Length <= 255)
                    vsenha = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Senha é maior que o tamanho permitido.");
            }
        }

        /*porta*/
        private int vporta;
        public int Porta
        {
            get { return vporta; }
            set
            {
                // The check counts the characters of the decimal text against PadraoINT, which is
                // 10. Every non-negative int fits, while -1000000000 has 11 characters and is
                // refused.
                if (value.ToString().Length <= PadraoINT)
                    vporta = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Porta é maior que o tamanho permitido.");
            }
        }

        /*num_tentativas*/
        private int vnum_tentativas;
        public int NumeroTentativas
        {
            get { return vnum_tentativas; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vnum_tentativas = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Número de Tentativas é maior que o tamanho permitido.");
            }
        }

        /*diretorio*/
        private string vdiretorio;
        public string Diretorio
        {
            get { return vdiretorio; }
            set
            {
                if (value.Length <= 255)
                    vdiretorio = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Diretório é maior que o tamanho permitido.");
            }
        }

        /*padrao*/
        private string vpadrao;
        public string Padrao
        {
            get { return vpadrao; }
            set
            {
                // Only an exact match is stored. Values such as "sim" or "Nao" without the tilde
                // throw.
                if (value == "Sim" || value == "Não")
                    vpadrao = value;
                else
                    // lanca uma exceção caso o valor não seja permitido.
                    throw new ArgumentException("Padrão inválido.");
            }
        }

        #endregion

        public tbFTP()
        {
            //inicia o método construtor que limpa a classe.
            this.Clear();
        }

        /// <summary>
        /// Resets the fields to the values for a new entry: port 21, 5 attempts, directory "/" and
        /// padrao "Não".
        /// </summary>
        public void Clear()
        {
            vservidor = "";
            vusuario = "";
            vsenha = "";
            vporta = 21;
            vnum_tentativas = 5;
            vdiretorio = "/";
            vpadrao = "Não";
        }

        public bool Insert()
        {

            // Example: with the defaults, servidor "h1" and usuario "u1", this gives INSERT INTO
            // ftp (servidor,usuario,senha,porta,num_tentativas,diretorio,padrao) VALUES
            // (N'h1',N'u1',N'',21,5,N'/',N'Não').
            Database.ComandoTexto = "INSERT INTO ftp " + MontarSQLInsert(
            new object[,] {
                {"servidor",vservidor},
                {"usuario",vusuario},
                {"senha",vsenha},
                {"porta",vporta},
                {"num_tentativas",vnum_tentativas},
                {"diretorio",vdiretorio},
                {"padrao",vpadrao}});

            Database.ModoTransacional = this.ModoTransacional;
            // Runs the text just stored in ComandoTexto. It returns true on success; database
            // errors arrive as ArgumentException.
            return Database.NonQuery();
        }

        public bool Update()
        {
            // This lookup must run before ComandoTexto is emptied, because it also writes
            // ComandoTexto. Its result has no servidor or usuario column, so Update never changes
            // the key fields.
            DataSet data = SelectByServidorUsuario(vservidor, vusuario);
            bool retorno = true;

            Database.ComandoTexto = "";
            // Each call appends "campo = valor" only when the stored value's text differs from the
            // property's ToString. If no row matched, the access to the first row fails inside a
            // catch and nothing is appended.
            MontaAtualizaCampoUpdate("senha", vsenha, data);
            MontaAtualizaCampoUpdate("porta", vporta, data);
            MontaAtualizaCampoUpdate("num_tentativas", vnum_tentativas, data);
            MontaAtualizaCampoUpdate("diretorio", vdiretorio, data);
            MontaAtualizaCampoUpdate("padrao", vpadrao, data);

            // When nothing differs or the row is missing, no statement runs and true is returned.
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE ftp SET " + Database.ComandoTexto + " WHERE (servidor = '" + EscapeSqlLiteral(vservidor) + "') AND (usuario = '" + EscapeSqlLiteral(vusuario) + "')";
                Database.ModoTransacional = this.ModoTransacional;
                retorno = Database.NonQuery();
            }
            return retorno;
        }

        public bool Delete(string pservidor, string pusuario)
        {
            Database.ComandoTexto = "DELETE FROM ftp WHERE (servidor = '" + EscapeSqlLiteral(pservidor) + "') AND (usuario = '" + EscapeSqlLiteral(pusuario) + "')";
            Database.ModoTransacional = this.ModoTransacional;
            return Database.NonQuery();
        }

        public DataSet SelectAll()
        {
            Database.ComandoTexto = "SELECT servidor, usuario, senha, porta, num_tentativas, diretorio, padrao FROM ftp ORDER BY servidor ASC, usuario ASC";
            return Database.Query();
        }

        public DataSet SelectByServidorUsuario(string pServidor, string pUsuario)
        {
            Database.ComandoTexto = "SELECT senha, porta, num_tentativas, diretorio, padrao FROM ftp WHERE (servidor = '" + EscapeSqlLiteral(pServidor) + "') AND (usuario = '" + EscapeSqlLiteral(pUsuario) + "')";
            return Database.Query();
        }

        public DataSet SelectDisplay()
        {
            // Sorting padrao DESC puts "Sim" ahead of "Não", so rows marked as default come first.
            // The display column joins the two key columns, as in "h1 - u1".
            Database.ComandoTexto = "SELECT servidor, usuario, senha, porta, num_tentativas, diretorio, padrao, servidor + ' - ' + usuario AS display FROM ftp ORDER BY padrao DESC";
            return Database.Query();
        }

        public DataSet SelectByPadrao(bool padrao)
        {
            string vpdrao = "";

            // The bool maps onto the only two texts the Padrao setter accepts.
            switch (padrao)
            {
                case (false):
                    vpdrao = "Não";
                    break;

                case (true):
                    vpdrao = "Sim";
                    break;
            }

            // Only "Sim" or "Não" can reach this literal, so nothing needs escaping here.
            Database.ComandoTexto = "SELECT servidor, usuario, senha, porta, num_tentativas, diretorio FROM ftp WHERE (padrao = '" + vpdrao + "')";
            return Database.Query();
        }

    }

}
