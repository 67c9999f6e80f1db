/*
 * Maps one row of the pacotesatualizacao table: a package name plus four 0/1 flags (baixado,
 * processado, deletado_local, deletado_servidor), each with its own timestamp. Setters check
 * values or pass them through EscapeString as they are stored. Insert, Update and Delete turn the
 * fields into SQL text for the inherited Database object and run it under the instance's
 * ModoTransacional setting. Every read goes through SelectByWherever, which appends a raw WHERE
 * condition; the SelectOnly methods use it to list packages at each step of the flag sequence.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbPacotesAtualizacao : tabela
    {
        /// <summary>
        /// Key used in the WHERE clause of Update; Insert does not send it, so the id of a new row
        /// is not taken from this field.
        /// </summary>
        private int vid;
        private string vnome;
        private int vbaixado;
        private int vprocessado;
        private int vdeletado_local;
        private int vdeletado_servidor;
        private DateTime vdtbaixado;
        private DateTime vdtprocessado;
        private DateTime vdtdeletado_local;
        private DateTime vdtdeletado_servidor;
        
		public int Id {
			get {
				return this.vid;
			} 
			set {
				// The limit is on the number of characters in the decimal text, so a minus sign
				// counts: -5 becomes "-5", two characters.
				if (value.ToString().Length > PadraoINT)
				{
					throw new System.ArgumentException("Código maior que o tamanho permitido.");
				} else {
					this.vid = value;
				}
			} 
		}
		
		public string Nome {
			get {
				return this.vnome;
			} 
			set {
				// A null value throws NullReferenceException here. The 255 limit is checked on the
				// text before EscapeString runs, and the escaped form is what gets stored and
				// returned.
				if (value.Length > 255)
				{
					throw new System.ArgumentException("Nome maior que o tamanho permitido.");
				} else {
					this.vnome = EscapeString(value);
				}
			} 
		}
		
		public int Baixado {
			get {
				return this.vbaixado;
			} 
			set {
				// Each flag accepts only 0 or 1; anything else throws before the field changes, so
				// a failed set keeps the old value.
				if ((value == 0) || (value == 1))
				{
					this.vbaixado = value;
				} else {
					throw new System.ArgumentException("Baixado inválido.");
				}
			} 
		}
		
		public int Processado {
			get {
				return this.vprocessado;
			} 
			set {
				if ((value == 0) || (value == 1))
				{
					this.vprocessado = value;
				} else {
					throw new System.ArgumentException("Processado inválido.");
				}
			} 
		}
		
		public int DeletadoLocal {
			get {
				return this.vdeletado_local;
			} 
			set {
				if ((value == 0) || (value == 1))
				{
					this.vdeletado_local = value;
				} else {
					throw new System.ArgumentException("Deletado Local inválido.");
				}
			} 
		}
		
		public int DeletadoServidor {
			get {
				return this.vdeletado_servidor;
			} 
			set {
				if ((value == 0) || (value == 1))
				{
					this.vdeletado_servidor = value;
				} else {
					throw new System.ArgumentException("Deletado Servidor inválido.");
				}
			} 
		}
		
        public DateTime DtBaixado { 
			get { 
				return this.vdtbaixado; 
			} 
			set {
				try {
					this.vdtbaixado = value;
				} catch {
					throw new System.ArgumentException("Data Baixado inválido.");
				}
			} 
		}
		
        public DateTime DtProcessado { 
			get { 
				return this.vdtprocessado; 
			} 
			set {
				try {
					this.vdtprocessado = value;
				} catch {
					throw new System.ArgumentException("Data Processado inválido.");
				}
			} 
		}
		
        public DateTime DtDeletadoLocal { 
			get { 
				return this.vdtdeletado_local; 
			} 
			set {
				try {
					this.vdtdeletado_local = value;
				} catch {
					throw new System.ArgumentException("Data Deletado Local inválido.");
				}
			} 
		}
		
        public DateTime DtDeletadoServidor { 
			get { 
				return this.vdtdeletado_servidor; 
			} 
			set {
				try {
					this.vdtdeletado_servidor = value;
				} catch {
					throw new System.ArgumentException("Data Deletado Servidor inválido.");
				}
			} 
		}
		

        public tbPacotesAtualizacao()
        {
            // Starting from Clear gives every new instance the same state: zero id and flags, an
            // empty name and DateTime.MinValue dates.
            Clear();
        }

        public void Clear() {
            vid = 0;
            vnome = string.Empty;
            vbaixado = 0;
            vprocessado = 0;
            vdeletado_local = 0;
            vdeletado_servidor = 0;
            // new DateTime() equals DateTime.MinValue, so a date that was never set is written as
            // that value by Insert and Update.
            vdtbaixado = new DateTime();
            vdtprocessado = new DateTime();
            vdtdeletado_local = new DateTime();
            vdtdeletado_servidor = new DateTime();
        }

        public bool Insert()
        {
            // The column list leaves out id, and every other field is sent, including dates still
            // at their MinValue default.
            Database.ComandoTexto = "INSERT INTO pacotesatualizacao " + MontarSQLInsert(new object[,] {{"nome", vnome}, {"baixado", vbaixado}, {"processado", vprocessado}, {"deletado_local", vdeletado_local}, {"deletado_servidor", vdeletado_servidor}, {"dtbaixado", vdtbaixado}, {"dtprocessado", vdtprocessado}, {"dtdeletado_local", vdtdeletado_local}, {"dtdeletado_servidor", vdtdeletado_servidor}});
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        public bool Update() 
        {
            // Reads the stored row first; it is passed to each MontaAtualizaCampoUpdate call
            // below, and those calls add their SET pieces to Database.ComandoTexto.
            DataSet ds = SelectByID(vid);
            bool retorno = false;

            // Clearing the command text is needed because the calls below build the SET list in
            // it; anything left over would end up inside the UPDATE.
            Database.ComandoTexto = "";
            MontaAtualizaCampoUpdate("nome", vnome, ds);
            MontaAtualizaCampoUpdate("baixado", vbaixado, ds);
            MontaAtualizaCampoUpdate("processado", vprocessado, ds);
            MontaAtualizaCampoUpdate("deletado_local", vdeletado_local, ds);
            MontaAtualizaCampoUpdate("deletado_servidor", vdeletado_servidor, ds);
            MontaAtualizaCampoUpdate("dtbaixado", vdtbaixado, ds);
            MontaAtualizaCampoUpdate("dtprocessado", vdtprocessado, ds);
            MontaAtualizaCampoUpdate("dtdeletado_local", vdtdeletado_local, ds);
            MontaAtualizaCampoUpdate("dtdeletado_servidor", vdtdeletado_servidor, ds);

            // If no call added anything, no statement runs and the method returns false, the same
            // result as a failed update.
            if (Database.ComandoTexto != "") 
            {
                // Example: with vid = 7 the text becomes UPDATE pacotesatualizacao SET <pieces>
                // WHERE (id = 7).
                Database.ComandoTexto = "UPDATE pacotesatualizacao SET " + Database.ComandoTexto + " WHERE (id = " + vid + ")";
                Database.ModoTransacional = ModoTransacional;
                retorno = Database.NonQuery();
            }

            return retorno;
        }

        public bool Delete(int pid)
        {
            string SQL = "DELETE FROM pacotesatualizacao WHERE (id = " + pid + ")";
            Database.ModoTransacional = ModoTransacional;

            // Hands the SQL straight to NonQuery instead of going through Database.ComandoTexto as
            // Insert and Update do.
            return Database.NonQuery(SQL);
        }
        
        public DataSet SelectByWherever(string condicao)
        {
            // The trailing space lets WHERE be appended directly; an empty condicao returns every
            // row.
            string strSQL = "SELECT id, nome, baixado, processado, deletado_local, deletado_servidor, dtbaixado, dtprocessado, dtdeletado_local, dtdeletado_servidor FROM pacotesatualizacao ";

            if (condicao != "") 
            {
                strSQL += "WHERE " + condicao;
            }

            return Database.Query(strSQL);
        }


        public DataSet SelectAll()
        {
            return SelectByWherever(string.Empty);
        }

        public DataSet SelectByID(int vID)
        {
            return SelectByWherever("id = " + vID);
        }

        public DataSet SelectByNome(string vNome)
        {
            // Single quotes are doubled so the name stays one SQL literal, e.g. O'Neil becomes
            // 'O''Neil'; null is searched as an empty name.
            return SelectByWherever("nome = '" + (vNome ?? "").Replace("'", "''") + "'");
        }

        public DataSet SelectOnlyBaixados()
        {
            // The four SelectOnly filters form a ladder: each requires every earlier flag to be 1
            // and every later flag to be 0. A package whose flags were set in that order shows up
            // in exactly one list. Rows with other combinations, such as baixado = 0, appear in
            // none.
            return SelectByWherever("baixado = 1 and processado = 0 and deletado_local = 0 and deletado_servidor = 0");
        }

        public DataSet SelectOnlyProcessados()
        {
            return SelectByWherever("baixado = 1 and processado = 1 and deletado_local = 0 and deletado_servidor = 0");
        }

        public DataSet SelectOnlyDeletadosLocal()
        {
            return SelectByWherever("baixado = 1 and processado = 1 and deletado_local = 1 and deletado_servidor = 0");
        }

        public DataSet SelectOnlyDeletadosServidor()
        {
            return SelectByWherever("baixado = 1 and processado = 1 and deletado_local = 1 and deletado_servidor = 1");
        }
    }
}
