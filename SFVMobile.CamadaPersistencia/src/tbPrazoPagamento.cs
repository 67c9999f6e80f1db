/*
 * Maps rows of the prazopagamento table (id, descricao, idfk) and builds the SQL to insert,
 * update, delete and read them through the inherited Database object. Every statement here, reads
 * included, is written into Database.ComandoTexto before Query or NonQuery runs. Because of that,
 * SelectById overwrites this shared text, and Update has to clear it after reading the current
 * row.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbPrazoPagamento : tabela
    {
        private int vid;
        private string vdescricao;
        private int vidfk;

        public int ID
        {
            get
            {
                return vid;
            }
            set
            {
                // Counts the characters of the decimal text against PadraoINT, minus sign
                // included.
                if (value.ToString().Length > PadraoINT)
                {
                    throw new System.ArgumentException("Campo ID maior que o permitido.");
                }
                else
                {
                    this.vid = value;
                }
            }
        }

        
        public string Descricao
        {
            get
            {
                return vdescricao;
            }
            set
            {
                // A null value throws NullReferenceException at Length; the 50-character limit
                // applies to the text before EscapeString.
                if (value.Length > 50)
                {
                    throw new System.ArgumentException("Campo Descrição maior que o permitido.");
                }
                else
                {
                    this.vdescricao = EscapeString(value);
                }
            }
        }


        public int IDFK
        {
            get
            {
                return vidfk;
            }
            set
            {
                if (value.ToString().Length > PadraoINT)
                {
                    throw new System.ArgumentException("Campo IDFK maior que o permitido.");
                }
                else
                {
                    this.vidfk = value;
                }
            }
        }

        public tbPrazoPagamento()
        {
            Clear();
        }

        public void Clear()
        {
            this.vid = 0;
            this.vdescricao = "";
            this.vidfk = 0;
        }

        public bool Insert()
        {

            // id is part of the column list here, so a row inserted without setting ID gets id 0.
            Database.ComandoTexto = "INSERT INTO prazopagamento " + MontarSQLInsert(new object[,] {{"id", vid}, {"descricao", vdescricao}, {"idfk", vidfk}});
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        public bool Update()
        {
            bool retorno = false;

            // SelectById leaves its SELECT text in Database.ComandoTexto; the reset on the next
            // line keeps that text out of the SET list that the following calls build.
            DataSet ds = SelectById(vid);
            Database.ComandoTexto = "";

            MontaAtualizaCampoUpdate("descricao", vdescricao, ds);
            MontaAtualizaCampoUpdate("idfk", vidfk, ds);

            // Only descricao and idfk can change, since id is the key. If neither call added a SET
            // piece, nothing runs and false is returned.
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE prazopagamento SET " + Database.ComandoTexto + " WHERE (id = " + vid.ToString() + ")";
                Database.ModoTransacional = ModoTransacional;
                retorno = Database.NonQuery();
            }

            return retorno;
        }

        public bool Delete(int pid)
        {

            Database.ComandoTexto = "DELETE FROM prazopagamento WHERE (id = " + pid.ToString() + ")";
            Database.ModoTransacional = ModoTransacional;

            return Database.NonQuery();
        }


        private DataSet Select(string condicao)
        {
            Database.ComandoTexto = "SELECT prazopagamento.id, prazopagamento.descricao, prazopagamento.idfk FROM prazopagamento";

            if (condicao != "")
            {
                // Example: SelectById(3) yields ... FROM prazopagamento WHERE prazopagamento.id =
                // 3; an empty condicao returns every row.
                Database.ComandoTexto += " WHERE " + condicao;
            }

            return Database.Query();
        }

        public DataSet SelectAll()
        {
            return Select("");
        }

        public DataSet SelectById(int pid)
        {
            return Select("prazopagamento.id = " + pid.ToString());
        }

    }
}
