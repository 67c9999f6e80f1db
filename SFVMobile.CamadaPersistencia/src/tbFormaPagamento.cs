/*
 * Maps one row of the forma_pagamento table to an object and builds the SQL for it. Property
 * setters check sizes before storing values. Every method places its SQL in the shared
 * Database.ComandoTexto, copies ModoTransacional and then runs NonQuery or Query. Update first
 * calls SelectByID and passes the fetched row to MontaAtualizaCampoUpdate together with the new
 * value.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbFormaPagamento : tabela
    {
        #region Properties
        private int vid;
        public int ID
        {
            get { return vid; }
            set {
                // The decimal text of the number is measured, sign included, so -42 gives "-42",
                // three characters, checked against tabela.PadraoINT.
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("ID é maior que o tamanho permitido."));
                else
                    vid = value;
            }
        }
        private string vdescricao;
        public string Descricao
        {
            get { return vdescricao; }
            set {
                // The 50-character limit applies to the raw text, before EscapeString; a null
                // value fails on Length with a NullReferenceException.
                if (value.Length > 50)
                    throw (new ArgumentException("Descrição é maior que o tamanho permitido."));
                else
                    vdescricao = EscapeString(value);
            }
        }
        #endregion
        public tbFormaPagamento()
        {
            Clear();
        }
        public void Clear()
        {
            vid = 0;
            vdescricao = "";
        }
        #region Crud Basico
        public bool Insert()
        {
            Database.ComandoTexto = "INSERT INTO forma_pagamento " +
                                MontarSQLInsert(
                                    new object[,] { 
                                        {"id", vid},
                                        {"descricao", vdescricao}
                                    }
                                );
            // Database is shared state, so this object's transaction mode is copied over on every
            // call before the statement runs.
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        public bool Update()
        {
            bool _retorno = false;
            // SelectByID overwrites Database.ComandoTexto with its SELECT, which is why the text
            // is cleared right after this call and not before it.
            DataSet _dados = SelectByID(vid);
            Database.ComandoTexto = "";
            MontaAtualizaCampoUpdate("descricao", vdescricao, _dados);
            // If the MontaAtualizaCampoUpdate call leaves the text empty, no statement runs and
            // the method returns false.
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE forma_pagamento SET " + Database.ComandoTexto + " WHERE (id = " + vid + ")";
                Database.ModoTransacional = ModoTransacional;
                _retorno = Database.NonQuery();
            }
            return _retorno;
        }
        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM forma_pagamento WHERE (id = " + pid + ")";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        #endregion
        #region Crud Personalizado (Especifico de cada Tabela)
        public DataSet SelectAll()
        {
            Database.ComandoTexto = "SELECT id, descricao FROM forma_pagamento ORDER BY descricao ASC";
            return Database.Query();
        }
        public DataSet SelectByID(int pid)
        {
            Database.ComandoTexto = "SELECT descricao FROM forma_pagamento WHERE (id = " + pid + ")";
            return Database.Query();
        }
        #endregion
        #region SelectCombo
        public DataSet SelectIDDescricao()
        {
            Database.ComandoTexto = "SELECT id, descricao FROM forma_pagamento ORDER BY descricao ASC";
            return Database.Query();
        }
        #endregion
    }
}
