/*
 * Holds one user and maps it to a table object owned by the instance. Novo and Editar validate,
 * copy the fields into the table object, write, then reset through ValoresDefault. Inside their
 * try blocks, any failure, including one from the write itself, is rethrown as ArgumentException.
 * Autenticacao and UsuarioLogado query by login and password, then fill the fields from the
 * columns id, name and superuser flag. The flag is a bool here and a 0/1 integer in the table.
 */
using System;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    /// <summary>
    /// Business object for an application user, covering login, storage and authentication against
    /// the user table.
    /// </summary>
    public class Usuario
    {
        #region "Atributos..."

        /// <summary>
        /// Key used by Apagar and filled from column 0 when a login matches.
        /// </summary>
        private int vid;
        private string vusuario;
        private string vsenha;
        private string vnome;
        /// <summary>
        /// True only when the stored value is exactly 1, or the text "1" in a query row. Any other
        /// value reads as false.
        /// </summary>
        private Boolean vsuperusuario;

        #endregion

        #region "Métodos e Propriedades..."

        #region "Propriedades"

        public int ID
        {
            get { return vid; }
            set { vid = value; }
        }

        public string Login
        {
            get { return vusuario; }
            // Rejects an empty login with an exception. Null is still accepted.
            set { if (value != "") vusuario = value; else throw new ArgumentException("Usuário está vázio"); }
        }

        /// <summary>
        /// Not validated. It is stored and passed to the login query exactly as given.
        /// </summary>
        public string Senha
        {
            get { return vsenha; }
            set { vsenha = value; }
        }

        public string Nome
        {
            get { return vnome; }
            set { vnome = value; }
        }

        public Boolean SuperUsuario
        {
            get { return vsuperusuario; }
            set { vsuperusuario = value; }
        }

        #endregion

        #region Classes Privadas

        /// <summary>
        /// One table object serves every write and query, and its fields are overwritten on each
        /// save.
        /// </summary>
        tbUsuario tb = new tbUsuario();

        #endregion

        #region Construtores...

        public Usuario()
        {
            ValoresDefault();
        }

        #endregion

        #endregion

        /// <summary>
        /// Writes vusuario directly rather than through Login, so an empty default login does not
        /// throw here.
        /// </summary>
        private void ValoresDefault()
        {
            tbUsuario obj = new tbUsuario();

            vid = obj.ID;
            vnome = obj.Nome;
            vusuario = obj.Usuario;
            vsenha = obj.Senha;
            vsuperusuario = obj.SuperUsuario == 1;
        }


        /// <summary>
        /// Failures throw, so the method only ever returns true. The id check runs only when
        /// inserting, and null login or name values pass because only "" is compared.
        /// </summary>
        private bool ValidarDados(enumeradores.ModoTrabalho modo)
        {
            bool valido = true;

            if (modo == enumeradores.ModoTrabalho.Inserir)
            {
                // An int never formats to an empty string, so this check never fails; an id of 0
                // passes.
                if (valido && vid.ToString() == "")
                {
                    valido = false;
                    throw new ArgumentException("Informe o Código do Usuário.");
                }
            }

            if (valido && vusuario == "")
            {
                valido = false;
                throw new ArgumentException("Informe o Usuário.");
            }

            if (valido && vnome == "")
            {
                valido = false;
                throw new ArgumentException("Informe o Nome do Usuário.");
            }


            return valido;
        }

        /// <summary>
        /// Maps false to 0 and true to 1. The -1 start value cannot come out for a bool input.
        /// </summary>
        private int BoolToInt(bool valor)
        {
            int result = -1;

            switch (valor)
            {
                case false:
                    result = 0;
                    break;
                case true:
                    result = 1;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns Insert's result. ValoresDefault runs even when Insert returns false, so the
        /// fields are cleared in both cases.
        /// </summary>
        public Boolean Novo()
        {
            bool resultado = false;

            if (ValidarDados(enumeradores.ModoTrabalho.Inserir))
            {
                try
                {
                    tb.ID = vid;
                    tb.Usuario = vusuario;
                    tb.Senha = vsenha;
                    tb.Nome = vnome;
                    tb.SuperUsuario = BoolToInt(vsuperusuario);

                    // Inside the try, so an insert exception is rethrown as ArgumentException with
                    // only its message kept.
                    resultado = tb.Insert();

                    ValoresDefault();
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }

            return resultado;
        }

        /// <summary>
        /// The id is not validated in this mode. The update and the reset share the same try, so
        /// failures come back wrapped as in Novo.
        /// </summary>
        public bool Editar()
        {
            bool resultado = false;

            if (ValidarDados(enumeradores.ModoTrabalho.Editar))
            {
                try
                {
                    tb.ID = vid;
                    tb.Usuario = vusuario;
                    tb.Senha = vsenha;
                    tb.Nome = vnome;
                    tb.SuperUsuario = BoolToInt(vsuperusuario);

                    resultado = tb.Update();

                    ValoresDefault();
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Deletes by the current ID. After Novo or Editar that ID is the default again, so load
        /// the user first.
        /// </summary>
        public bool Apagar()
        {
            return tb.Delete(vid);
        }

        /// <summary>
        /// Loads the user matching these credentials. When nothing matches, the fields stay as they
        /// were and nothing signals the failure.
        /// </summary>
        public void UsuarioLogado(string pUsuario, string pSenha)
        {
            // Login and password are kept exactly as passed in. Only the id, name and flag are
            // read from the row.
            System.Data.DataSet dt = tb.SelectByUsuarioSenha(pUsuario, pSenha);
            if (dt.Tables[0].Rows.Count > 0)
            {
                vid = int.Parse(dt.Tables[0].Rows[0].ItemArray[0].ToString());
                vusuario = pUsuario;
                vsenha = pSenha;
                vnome = dt.Tables[0].Rows[0].ItemArray[1].ToString();
                // Columns expected in order: id, name, superuser flag stored as 1 for true.
                vsuperusuario = dt.Tables[0].Rows[0].ItemArray[2].ToString() == "1";
            }
        }

        /// <summary>
        /// Returns true only when a row matches. An empty login throws instead of returning false.
        /// On success the object holds the matched user.
        /// </summary>
        public bool Autenticacao(string pUsuario, string pSenha)
        {
            bool resultado = false;

            System.Data.DataSet dt = new System.Data.DataSet();

            // A null login is not equal to "", so it goes on to the query instead of throwing.
            if (pUsuario != "")
            {
                dt = tb.SelectByUsuarioSenha(pUsuario, pSenha);
                if (dt.Tables[0].Rows.Count > 0)
                {
                    resultado = true;
                }
            }
            else
            {
                throw new ArgumentException("Informe o Usuário de Acesso.");
            }

            // Repeats the field filling of UsuarioLogado, so keep the two column mappings in step.
            if (resultado)
            {
                vid = int.Parse(dt.Tables[0].Rows[0].ItemArray[0].ToString());
                vusuario = pUsuario;
                vsenha = pSenha;
                vnome = dt.Tables[0].Rows[0].ItemArray[1].ToString();
                vsuperusuario = dt.Tables[0].Rows[0].ItemArray[2].ToString() == "1";
            }

            return resultado;
        }
    }
}
