/*
 * Maps one row of the tipopreco table, a description plus a type value, to an object and builds
 * its SQL. Each method writes its statement into Database.ComandoTexto, copies ModoTransacional
 * and runs NonQuery or Query. Update reads the stored row through SelectByID, resets the text, and
 * lets MontaAtualizaCampoUpdate build the SET list from descricao and tipopreco.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbTipoPreco : tabela
    {
        #region Properties
        private int vid;
        public int ID
        {
            get { return vid; }
            set {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("ID maior que o tamanho permitido."));
                else
                    vid = value;
            }
        }
        private string vdescricao;
        public string Descricao
        {
            get { return vdescricao; }
            set {
                // The 50-character limit applies before EscapeString; a null value fails on
                // Length.
                if (value.Length > 50)
                    throw (new ArgumentException("Descrição maior que o tamanho permitido."));
                else
                    vdescricao = EscapeString(value);
            }
        }
        private string vtipopreco;
        public string TipoPreco
        {
            get { return vtipopreco; }
            // No length limit is checked, unlike Descricao.
            set { vtipopreco = EscapeString(value); }
        }
        #endregion
        public tbTipoPreco()
        {
            Clear();
        }
        public void Clear()
        {
            vid = 0;
            vdescricao = "";
            // A cleared object gets the type value Vista.
            vtipopreco = "Vista";
        }
        #region Crud Basico
        public bool Insert()
        {
            // id is sent with the row, so ID must be set before Insert.
            Database.ComandoTexto = "INSERT INTO tipopreco " +
                                MontarSQLInsert(
                                    new object[,] { 
                                        {"id", vid},
                                        {"descricao", vdescricao},
                                        {"tipopreco", vtipopreco}
                                    }
                                );
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        public bool Update()
        {
            bool _retorno = false;
            // SelectByID overwrites ComandoTexto, so the reset must follow it; the row it returns
            // holds descricao and tipopreco to compare against.
            DataSet _dados = SelectByID(vid);
            Database.ComandoTexto = "";
            MontaAtualizaCampoUpdate("descricao", vdescricao, _dados);
            MontaAtualizaCampoUpdate("tipopreco", vtipopreco, _dados);
            // If neither call added a column, nothing runs and false is returned.
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE tipopreco SET " + Database.ComandoTexto + " WHERE (id = " + vid + ")";
                Database.ModoTransacional = ModoTransacional;
                _retorno = Database.NonQuery();
            }
            return _retorno;
        }
        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM tipopreco WHERE (id = " + pid + ")";

            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        #endregion
        #region Crud Personalizado (Especifico de cada Tabela)
        public DataSet SelectAll()
        {
            // Unlike SelectIDDescricao, this query also returns tipopreco.
            Database.ComandoTexto = "SELECT id, descricao, tipopreco FROM tipopreco ORDER BY descricao ASC";
            return Database.Query();
        }
        #endregion
        #region SelectCombo
        public DataSet SelectIDDescricao()
        {
            Database.ComandoTexto = "SELECT id, descricao FROM tipopreco ORDER BY descricao ASC";
            return Database.Query();
        }
        #endregion
        public DataSet SelectByID(int pid)
        {
            Database.ComandoTexto = "SELECT descricao, tipopreco FROM tipopreco WHERE (id = " + pid + ") ORDER BY descricao ASC";
            return Database.Query();
        }
    }
}
