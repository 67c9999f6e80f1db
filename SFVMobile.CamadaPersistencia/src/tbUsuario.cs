/*
 * Holds one user account record for the usuario table and reads and writes it through the
 * inherited Database object. Setters check lengths and store Usuario and Nome through
 * EscapeString, while Senha is kept only as GerarHash's result. Insert writes all fields, and
 * Update reads the current row and sends only the SET list the helper calls produce.
 * SelectByUsuarioSenha matches a user name and password for signing in.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace SFVMobile.CamadaPersistencia
{
    #region tbUsuario

    public class tbUsuario : tabela
    {
        #region Campos

        private int vid;
        private string vusuario;
        private string vsenha;
        private string vnome;
        private int vsuperusuario;

        #endregion

        #region Acessores

        public int ID
        {
            get { return vid; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vid = value;
                else
                    throw new ArgumentException("ID maior que o tamanho permitido.");
            }
        }

        public string Usuario
        {
            get { return vusuario; }
            set
            {
                if (value.Length <= 50)
                    vusuario = EscapeString(value);
                else
                    throw new ArgumentException("Usuário maior que o tamanho permitido.");
            }
        }

        public string Senha
        {
            get { return vsenha; }
            set
            {
                // The 30-character limit applies to the typed text before hashing. The field keeps
                // the hash, so the Senha getter returns the hash, never the text that was set.
                if (value.Length <= 30)
                    vsenha = GerarHash(value);
                else
                    throw new ArgumentException("Senha maior que o tamanho permitido.");
            }
        }

        public string Nome
        {
            get { return vnome; }
            set
            {
                if (value.Length <= 50)
                    vnome = EscapeString(value);
                else
                    throw new ArgumentException("Nome maior que o tamanho permitido.");
            }
        }

        public int SuperUsuario
        {
            get { return vsuperusuario; }
            set
            {
                if (value == 0 || value == 1)
                    vsuperusuario = value;
                else
                    throw new ArgumentException("SuperUsuário Inválido.");
            }
        }

        #endregion

        #region Métodos

        public tbUsuario()
        {
            Clear();
        }

        public void Clear()
        {
            vid = 0;
            vusuario = "";
            // Empty text, not a hash, so an Insert made before Senha is set writes an empty
            // password.
            vsenha = "";
            vnome = "";
            vsuperusuario = 0;
        }

        public bool Insert()
        {
            Database.ComandoTexto = @"INSERT INTO usuario " + MontarSQLInsert(new object[,]
                {
                    {"id", vid}, {"usuario", vusuario},
                    {"senha", vsenha}, {"nome", vnome},
                    {"superusuario", vsuperusuario}
                });
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        public bool Update()
        {
            DataSet ds = SelectByID(vid);
            bool vRetorno = false;
            // SelectByID has just put its SELECT in ComandoTexto, so the text must be emptied
            // here. Otherwise that SELECT would lead the SET list built by the calls below.
            Database.ComandoTexto = "";
            MontaAtualizaCampoUpdate("usuario", vusuario, ds);
            // Passes the hash held in vsenha when it was set through Senha, never the typed text.
            MontaAtualizaCampoUpdate("senha", vsenha, ds);
            MontaAtualizaCampoUpdate("nome", vnome, ds);
            MontaAtualizaCampoUpdate("superusuario", vsuperusuario, ds);
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE usuario SET " + Database.ComandoTexto + " WHERE (id = " + vid.ToString() + ")";
                Database.ModoTransacional = ModoTransacional;
                vRetorno = Database.NonQuery();
            }
            return vRetorno;
        }

        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM usuario WHERE (id = " + pid.ToString() + ")";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        public DataSet SelectAll()
        {
            // Ordered by id ascending.
            Database.ComandoTexto = "SELECT id, usuario, senha, nome, superusuario FROM usuario ORDER BY id ASC";
            return Database.Query();
        }

        public DataSet SelectByUsuarioSenha(string pUsuario, string pSenha)
        {
            // A row saved before the hash holds the password as text (at most 30 characters, never
            // a 44-character hash): it still signs in, and the next import rewrites it hashed.
            string vsenhatexto = (pSenha ?? "").Length <= 30 ? " OR senha = '" + EscapeString(pSenha ?? "") + "'" : "";
            // A null user name or password becomes empty text. A row matches only when the user
            // name matches and the password meets one of the senha conditions, and an empty table
            // means no match.
            Database.ComandoTexto = "SELECT id, nome, superusuario FROM usuario WHERE (usuario = '" + EscapeString(pUsuario ?? "") +
                                "') AND (senha = '" + GerarHash(pSenha ?? "") + "'" + vsenhatexto + ")";
            return Database.Query();
        }

        public DataSet SelectByID(int pid)
        {
            Database.ComandoTexto = "SELECT usuario, senha, nome, superusuario FROM usuario WHERE (id = " + pid +
                                ")";
            return Database.Query();
        }

        /// <summary>
        /// A senha é gravada e comparada pelo seu resumo SHA-256 em Base64, nunca como texto.
        /// </summary>
        private string GerarHash(string senha)
        {
            // Hashes the UTF-8 bytes, so an accented character contributes more than one byte. The
            // 32-byte digest always encodes to the same Base64 length, whatever the password's
            // length.
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(senha)));
        }

        #endregion
    }

    #endregion
}
