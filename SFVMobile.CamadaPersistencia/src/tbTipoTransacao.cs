/*
 * Maps rows of the tipotransacao table, keyed by id, with a descricao, a tipotransacao text and an
 * integer stored in the idtiposaida column. Every statement, reads included, is written into the
 * shared Database.ComandoTexto before Query or NonQuery runs. For that reason Update must clear
 * that text after reading the current row.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbTipoTransacao : tabela
    {
        private int vid;
        private string vdescricao;
        private string vtipotransacao;
        private int vtiposaida;

		public int ID {
			get {
				return this.vid;
			} 
			set {
				if (value.ToString().Length > PadraoINT)
				{
					throw new System.ArgumentException("ID maior que o tamanho permitido.");
				} else {
					this.vid = value;
				}
			} 
		}
		
		public string Descricao {
			get {
				return this.vdescricao;
			} 
			set {
				if (value.Length > 75)
				{
					throw new System.ArgumentException("Descrição maior que o tamanho permitido.");
				} else {
					this.vdescricao = EscapeString(value);
				}
			} 
		}
		
		public string TipoTransacao {
			get {
				return this.vtipotransacao;
			} 
			set {
				// No length or null check here, only EscapeString; Clear sets Neutro as the
				// default text.
				this.vtipotransacao = EscapeString(value);
			} 
		}
		
		public int TipoSaida {
			get {
				return this.vtiposaida;
			} 
			set {
				// Stored without any range check and written to the idtiposaida column.
				this.vtiposaida = value;
			} 
		}

        public tbTipoTransacao()
        {
            Clear();
        }

        public void Clear() 
        {
            this.vid = 0;
            this.vdescricao = "";
            this.vtipotransacao = "Neutro";
            this.vtiposaida = 0;
        }

        public bool Insert() 
        {
            // Sends id explicitly, so a row inserted without setting ID gets id 0.
            Database.ComandoTexto = "INSERT INTO tipotransacao " + MontarSQLInsert(new object[,] {{"id", vid}, {"descricao", vdescricao}, {"tipotransacao", vtipotransacao}, {"idtiposaida", vtiposaida}});
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        public bool Update()
        {

            bool retorno = false;
            DataSet ds = SelectByID(vid);
            Database.ComandoTexto = "";
            
            MontaAtualizaCampoUpdate("descricao", vdescricao, ds);
            MontaAtualizaCampoUpdate("tipotransacao", vtipotransacao, ds);
            // The value goes in as a string, vtiposaida + "", so 3 becomes "3". The other numeric
            // columns in these tables are passed as ints.
            MontaAtualizaCampoUpdate("idtiposaida", vtiposaida + "", ds);
            
            
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE tipotransacao SET " + Database.ComandoTexto + " WHERE (id = " + vid.ToString() + ")";
                Database.ModoTransacional = ModoTransacional;
                retorno = Database.NonQuery();
            }

            return retorno;
        }

        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM tipotransacao WHERE (id = " + pid.ToString() + ")";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        public DataSet SelectAll()
        {
            Database.ComandoTexto = "SELECT id, descricao, tipotransacao, idtiposaida FROM tipotransacao ORDER BY descricao ASC";
            return Database.Query();
        }

        public DataSet SelectByID(int pid)
        {
            // This read leaves out the id column, which Update does not need because the key is
            // already vid.
            Database.ComandoTexto = "SELECT descricao, tipotransacao, idtiposaida FROM tipotransacao WHERE (id = " + pid.ToString() + ") ORDER BY descricao ASC";
            return Database.Query();
        }

        public bool DeleteAll()
        {
            // With no WHERE clause, this removes every row of tipotransacao under the current
            // ModoTransacional.
            Database.ComandoTexto = "DELETE FROM tipotransacao";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }


    }
}
