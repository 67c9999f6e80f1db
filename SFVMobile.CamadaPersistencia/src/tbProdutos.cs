/*
 * Maps rows of the produtos table, keyed by codigointerno, holding text fields, five prices, a
 * collective value and quantity, two 0/1 flags and a last-update timestamp. Setters check lengths
 * or the 0/1 range and pass most text through EscapeString before storing it. Insert, Update and
 * Delete build their SQL in the inherited Database.ComandoTexto and run it with the instance's
 * ModoTransacional, while reads pass their SQL straight to Database.Query. SelectByParam turns a
 * field label, a match mode and a term into a filtered query sorted by descricao, and its
 * overloads supply the column list.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbProdutos : tabela
    {
        /// <summary>
        /// Key of the row: Insert sends it and Update uses it in its WHERE clause, so it must be
        /// set before either call.
        /// </summary>
        private int vcodigointerno;
        private string vcodigobarras;
        private string vdescricao;
        private string vunidade;
        private string vreferencia;
        private string vespecificacoes;
        private string vgrupo;
        private string vsubgrupo;
        private double vcoletivovalor;
        private float vcoletivoqtd;
        private string vdepartamento;
        private string vsetor;
        private double vprecovista;
        private double vprecoprazo;
        private double vprecopromocao;
        private double vprecominimo;
        private double vprecoatacado;
        private int vdescontopedido;
        private int vpedidopadrao;
        private DateTime vdataultimaatualizacao;
        
        public int CodigoInterno { 
			get { 
				return this.vcodigointerno; 
			} 
			set {
				// PadraoINT bounds the length of the decimal text, sign included.
				if (value.ToString().Length > PadraoINT)
				{
					throw new System.ArgumentException("Código Interno maior que o tamanho permitido.");
				} else {
					this.vcodigointerno = value;
				}
			} 
		}
		
        public string CodigoBarras { 
			get { 
				return this.vcodigobarras; 
			} 
			set {
				// Unlike the other text fields, the barcode is stored without EscapeString, so a
				// quote stays as typed; TypeCastToSQL doubles it in the INSERT and UPDATE text.
				if (value.Length > 20)
				{
					throw new System.ArgumentException("Código de Barras maior que o tamanho permitido.");
				} else {
					this.vcodigobarras = value;
				}
			} 
		}
		
        public string Descricao { 
			get { 
				return this.vdescricao; 
			} 
			set {
				// A null value throws NullReferenceException on Length. The limit is checked
				// before EscapeString, and the escaped text is what the getter and the SQL
				// builders see. Unidade, Referencia, Grupo, SubGrupo, Departamento and Setor
				// follow the same pattern, each with its own limit.
				if (value.Length > 50)
				{
					throw new System.ArgumentException("Descrição maior que o tamanho permitido.");
				} else {
					this.vdescricao = EscapeString(value);
				}
			} 
		}
		
        public string Unidade { 
			get { 
				return this.vunidade; 
			} 
			set {
				if (value.Length > 5)
				{
					throw new System.ArgumentException("Unidade maior que o tamanho permitido.");
				} else {
					this.vunidade = EscapeString(value);
				}
			} 
		}
		
        public string Referencia { 
			get { 
				return this.vreferencia; 
			} 
			set {
				if (value.Length > 50)
				{
					throw new System.ArgumentException("Referência maior que o tamanho permitido.");
				} else {
					this.vreferencia = EscapeString(value);
				}
			} 
		}
		
        public string Especificacoes { 
			get { 
				return this.vespecificacoes; 
			} 
			set {
				// PadraoTEXT is 536870911, 2^29 - 1, which means this field has no practical length
				// limit.
				if (value.Length > PadraoTEXT)
				{
					throw new System.ArgumentException("Especificações maior que o tamanho permitido.");
				} else {
					this.vespecificacoes = EscapeString(value);
				}
			} 
		}
		
        public string Grupo { 
			get { 
				return this.vgrupo; 
			} 
			set {
				if (value.Length > 40)
				{
					throw new System.ArgumentException("Grupo maior que o tamanho permitido.");
				} else {
					this.vgrupo = EscapeString(value);
				}
			} 
		}
		
        public string SubGrupo { 
			get { 
				return this.vsubgrupo; 
			} 
			set {
				if (value.Length > 30)
				{
					throw new System.ArgumentException("SubGrupo maior que o tamanho permitido.");
				} else {
					this.vsubgrupo = EscapeString(value);
				}
			} 
		}
		
        public double ColetivoValor { 
			get { 
				return this.vcoletivovalor; 
			} 
			set {
				// The limit is on the length of the culture-formatted text of the number, so the
				// sign and decimal separator count: 12.5 formats as four characters. A value shown
				// in exponent form, such as 1E+20, counts as five.
				if (value.ToString().Length > PadraoDOUBLE)
				{
					throw new System.ArgumentException("Valor do Fardo/Caixa maior que o tamanho permitido.");
				} else {
					this.vcoletivovalor = value;
				}
			} 
		}
		
        public float ColetivoQuantidade { 
			get { 
				return this.vcoletivoqtd; 
			} 
			set {
				// Same text-length check for the float, against PadraoFLOAT instead of
				// PadraoDOUBLE.
				if (value.ToString().Length > PadraoFLOAT)
				{
					throw new System.ArgumentException("Quantidade do Fardo/Caixa maior que o tamanho permitido.");
				} else {
					this.vcoletivoqtd = value;
				}
			} 
		}
		
        public string Departamento { 
			get { 
				return this.vdepartamento; 
			} 
			set {
				if (value.Length > 20)
				{
					throw new System.ArgumentException("Departamento maior que o tamanho permitido.");
				} else {
					this.vdepartamento = EscapeString(value);
				}
			} 
		}
		
        public string Setor { 
			get { 
				return this.vsetor; 
			} 
			set {
				if (value.Length > 20)
				{
					throw new System.ArgumentException("Setor maior que o tamanho permitido.");
				} else {
					this.vsetor = EscapeString(value);
				}
			} 
		}
		
        public double PrecoVista { 
			get { 
				return this.vprecovista; 
			} 
			set {
				if (value.ToString().Length > PadraoDOUBLE)
				{
					throw new System.ArgumentException("Preço a Vista maior que o tamanho permitido.");
				} else {
					this.vprecovista = value;
				}
			} 
		}
		
        public double PrecoPrazo { 
			get { 
				return this.vprecoprazo; 
			} 
			set {
				if (value.ToString().Length > PadraoDOUBLE)
				{
					throw new System.ArgumentException("Preço a Prazo maior que o tamanho permitido.");
				} else {
					this.vprecoprazo = value;
				}
			} 
		}
		
        public double PrecoPromocao { 
			get { 
				return this.vprecopromocao; 
			} 
			set {
				if (value.ToString().Length > PadraoDOUBLE)
				{
					throw new System.ArgumentException("Preço Promoção maior que o tamanho permitido.");
				} else {
					this.vprecopromocao = value;
				}
			} 
		}
		
        public double PrecoMinimo { 
			get { 
				return this.vprecominimo; 
			} 
			set {
				if (value.ToString().Length > PadraoDOUBLE)
				{
					throw new System.ArgumentException("Preço Mínimo maior que o tamanho permitido.");
				} else {
					this.vprecominimo = value;
				}
			} 
		}
		
        public double PrecoAtacado { 
			get { 
				return this.vprecoatacado; 
			} 
			set {
				if (value.ToString().Length > PadraoDOUBLE)
				{
					throw new System.ArgumentException("Preço Atacado maior que o tamanho permitido.");
				} else {
					this.vprecoatacado = value;
				}
			} 
		}
		
		public int DescontoPedido { 
			get { 
				return this.vdescontopedido; 
			} 
			set {
				// Only 0 or 1 is accepted; any other value throws and leaves the previous value in
				// place.
				if ((value == 0) || (value == 1))
				{
					this.vdescontopedido = value;
				} else {
					throw new System.ArgumentException("Desconto no Pedido inválido");
				}
			} 
		}
		
		public int PedidoPadrao { 
			get { 
				return this.vpedidopadrao; 
			} 
			set {
				if ((value == 0) || (value == 1))
				{
					this.vpedidopadrao = value;
				} else {
					throw new System.ArgumentException("Pedido Padrão inválido");
				}
			} 
		}
		
        public DateTime DataUltimaAtualizacao { 
			get { 
				return this.vdataultimaatualizacao; 
			} 
			set {
				try {
					this.vdataultimaatualizacao = value;
				} catch {
					throw new System.ArgumentException("Data de Atualização inválida.");
				}
			} 
		}
		
        public tbProdutos()
        {
            Clear();
        }

        public void Clear() {
            this.vcodigointerno = 0;
            this.vcodigobarras = "";
            this.vdescricao = "";
            this.vunidade = "";
            this.vreferencia = "";
            this.vespecificacoes = "";
            this.vgrupo = "";
            this.vsubgrupo = "";
            this.vcoletivovalor = 0;
            this.vcoletivoqtd = 0;
            this.vdepartamento = "";
            this.vsetor = "";
            this.vprecovista = 0;
            this.vprecoprazo = 0;
            this.vprecopromocao = 0;
            this.vprecominimo = 0;
            this.vprecoatacado = 0;
            this.vdescontopedido = 0;
            this.vpedidopadrao = 0;
            // DateTime.Parse uses the current culture, but day and month are both 1 here, so
            // either reading order gives the same date. This default, not MinValue, is what an
            // unset timestamp is written as.
            this.vdataultimaatualizacao = DateTime.Parse("1/1/1900");
        }

        public bool Insert()
        {
            
            // All twenty fields are sent, including codigointerno, so the key comes from this
            // object. Unset text fields go in as empty strings and unset numbers as zero.
            Database.ComandoTexto = "INSERT INTO produtos " + MontarSQLInsert(new object[,] {{"codigointerno", vcodigointerno}, {"codigobarras", vcodigobarras}, {"descricao", vdescricao}, {"unidade", vunidade}, {"referencia", vreferencia}, {"especificacoes", vespecificacoes}, {"grupo", vgrupo}, {"subgrupo", vsubgrupo}, {"coletivovalor", vcoletivovalor}, {"coletivoqtd", vcoletivoqtd}, {"departamento", vdepartamento}, {"setor", vsetor}, {"precovista", vprecovista}, {"precoprazo", vprecoprazo}, {"precominimo", vprecominimo}, {"precoatacado", vprecoatacado}, {"precopromocao",vprecopromocao}, {"descontopedido", vdescontopedido}, {"pedidopadrao",vpedidopadrao}, {"dataultimaatualizacao",vdataultimaatualizacao}});
            Database.ModoTransacional = ModoTransacional;

            return Database.NonQuery();
        }

        public bool Update()
        {
            DataSet ds;
            bool retorno = false;

            // The current row is read before the command text is reset. Each
            // MontaAtualizaCampoUpdate call then gets that row and adds its piece of the SET list
            // to Database.ComandoTexto.
            ds = SelectByID(vcodigointerno);
            Database.ComandoTexto = "";
            // codigointerno is left out of the SET list because it identifies the row in the WHERE
            // clause.
            MontaAtualizaCampoUpdate("codigobarras", vcodigobarras, ds);
            MontaAtualizaCampoUpdate("descricao", vdescricao, ds);
            MontaAtualizaCampoUpdate("unidade", vunidade, ds);
            MontaAtualizaCampoUpdate("referencia", vreferencia, ds);
            MontaAtualizaCampoUpdate("especificacoes", vespecificacoes, ds);
            MontaAtualizaCampoUpdate("grupo", vgrupo, ds);
            MontaAtualizaCampoUpdate("subgrupo", vsubgrupo, ds);
            MontaAtualizaCampoUpdate("coletivovalor", vcoletivovalor, ds);
            MontaAtualizaCampoUpdate("coletivoqtd", vcoletivoqtd, ds);
            MontaAtualizaCampoUpdate("departamento", vdepartamento, ds);
            MontaAtualizaCampoUpdate("setor", vsetor, ds);
            MontaAtualizaCampoUpdate("precovista", vprecovista, ds);
            MontaAtualizaCampoUpdate("precoprazo", vprecoprazo, ds);
            MontaAtualizaCampoUpdate("precominimo", vprecominimo, ds);
            MontaAtualizaCampoUpdate("precoatacado", vprecoatacado, ds);
            MontaAtualizaCampoUpdate("precopromocao", vprecopromocao, ds);
            MontaAtualizaCampoUpdate("descontopedido", vdescontopedido, ds);
            MontaAtualizaCampoUpdate("pedidopadrao", vpedidopadrao, ds);
            MontaAtualizaCampoUpdate("dataultimaatualizacao", vdataultimaatualizacao, ds);
            
            // If no pieces were added, nothing runs and false is returned; for key 42 the
            // statement ends WHERE (codigointerno = 42).
            if (Database.ComandoTexto != "") {
                Database.ComandoTexto = "UPDATE produtos SET " + Database.ComandoTexto + " WHERE (codigointerno = " + vcodigointerno + ")";
                Database.ModoTransacional = ModoTransacional;
                retorno = Database.NonQuery();
            }
            
            return retorno;
        }

        public bool Delete(int pcodigointerno)
        {
            
            // Deletes by the parameter, not by vcodigointerno, so the object's own fields play no
            // part.
            Database.ComandoTexto = "DELETE FROM produtos WHERE (codigointerno = " + pcodigointerno + ")";
            Database.ModoTransacional = ModoTransacional;

            return Database.NonQuery();
        }

        public DataSet SelectAll()
        {
            string SQL;

            // Lists all products sorted by descricao; SelectByID uses the same column list,
            // filtered to one key.
            SQL = "SELECT codigointerno, codigobarras, descricao, unidade, referencia, especificacoes, grupo, subgrupo, coletivovalor, coletivoqtd, departamento, setor, precovista, precoprazo, precominimo, precoatacado, precopromocao, descontopedido, pedidopadrao, dataultimaatualizacao FROM produtos ORDER BY descricao ASC";
            return Database.Query(SQL);

        }
        public DataSet SelectByID(int pcodigointerno)
        {
            string SQL;

            SQL = "SELECT codigointerno, codigobarras, descricao, unidade, referencia, especificacoes, grupo, subgrupo, coletivovalor, coletivoqtd, departamento, setor, precovista, precoprazo, precominimo, precoatacado, precopromocao, descontopedido, pedidopadrao, dataultimaatualizacao FROM produtos WHERE (codigointerno = " + pcodigointerno + ")";
            return Database.Query(SQL);

        }

        public DataSet SelectByParam(string CampoPesquisa, string CondicaoPesquisa, string Termo, string[] Campos)
        {
            string strColunas = "";

            // Joins the requested column names with commas: {"descricao", "unidade"} gives
            // descricao,unidade. An empty array yields "" and so the default column list, and a
            // null array throws NullReferenceException at Campos.Length.
            for (int i = 0; i < Campos.Length; i++)
            {
                if (strColunas != "")
                {
                    strColunas += ",";
                }

                strColunas += Campos[i].ToString();
            }

            return SelectByParam(CampoPesquisa, CondicaoPesquisa, Termo, strColunas);
        }

        public DataSet SelectByParam(string CampoPesquisa, string CondicaoPesquisa, string Termo)
        {
            // Passing "" selects the default column list of the four-argument overload.
            return SelectByParam(CampoPesquisa, CondicaoPesquisa, Termo, "");
        }

        public DataSet SelectByParam(string CampoPesquisa, string CondicaoPesquisa, string Termo, string Campos)
        {
            string SQL, CampoRealPesquisa;

            // The default list has every column except dataultimaatualizacao; a non-empty Campos
            // goes into the SQL as given.
            if (Campos == "")
                Campos = "codigointerno, codigobarras, descricao, unidade, referencia, especificacoes, grupo, subgrupo, coletivovalor, coletivoqtd, departamento, setor, precovista, precoprazo, precominimo, precoatacado, precopromocao, descontopedido, pedidopadrao";

            SQL = "SELECT " + Campos + " FROM produtos";

            CampoRealPesquisa = "";
            // Maps the label shown to the user to its column, and the label must match exactly,
            // accents and spacing included. An unknown label leaves CampoRealPesquisa empty, so no
            // WHERE is added and all products are returned.
            switch (CampoPesquisa)
            {
                case "Código Interno":
                    CampoRealPesquisa = "codigointerno";
                    break;
                case "Código de Barras":
                    CampoRealPesquisa = "codigobarras";
                    break;
                case "Descrição":
                    CampoRealPesquisa = "descricao";
                    break;
                case "Referência":
                    CampoRealPesquisa = "referencia";
                    break;
                case "Grupo":
                    CampoRealPesquisa = "grupo";
                    break;
                case "Sub Grupo":
                    CampoRealPesquisa = "subgrupo";
                    break;
                case "Departamento":
                    CampoRealPesquisa = "departamento";
                    break;
                case "Setor":
                    CampoRealPesquisa = "setor";
                    break;
            }

            if (CampoRealPesquisa != "")
            {
                // Quotes in the term are doubled so it stays one literal, and null is treated as
                // empty. % and _ in the term are left as they are, so in the LIKE modes they still
                // match as wildcards.
                string TermoSeguro = (Termo ?? "").Replace("'", "''");
                SQL += " WHERE (";
                // Example: Descrição, Comece com o and ab give SELECT ... FROM produtos WHERE
                // (descricao LIKE 'ab%') ORDER BY descricao ASC. Esteja Contido no would give
                // '%ab%', and Seja Igual ao an exact = 'ab'.
                switch (CondicaoPesquisa)
                {
                    case "Seja Igual ao":
                        SQL += CampoRealPesquisa + " = '" + TermoSeguro + "'";
                        break;
                    case "Esteja Contido no":
                        SQL += CampoRealPesquisa + " LIKE '%" + TermoSeguro + "%'";
                        break;
                    case "Comece com o":
                        SQL += CampoRealPesquisa + " LIKE '" + TermoSeguro + "%'";
                        break;
                }
                SQL += ")";
            }

            // Every result, filtered or not, is sorted by descricao.
            SQL += " ORDER BY descricao ASC";

            return Database.Query(SQL);

        }

    }
}
