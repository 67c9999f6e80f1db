/*
 * Maps one customer record to the clientes table of a SQL Server CE database and back. Property
 * setters check lengths and 0/1 flags before storing into private fields, while Clear fills in
 * defaults without going through those checks. Insert writes every field in one INSERT. Update
 * reads the stored row by code and lets MontaAtualizaCampoUpdate build the SET list in
 * Database.ComandoTexto before running it. The Select methods return DataSets, several joined to
 * municipio, forma_pagamento and tipopreco so that a description sits beside each code, and the
 * modificado flag, written by UpdateModificado and read by SelectOnlyModificados, marks customers
 * that still have changes to send.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace SFVMobile.CamadaPersistencia
{
    /// <summary>
    /// Inherits Database, ModoTransacional and the SQL text helpers from tabela; every read and
    /// write hands its SQL to that Database object.
    /// </summary>
    public class tbCliente : tabela
    {
        /// <summary>
        /// Primary key: Insert writes it as given, and Update and SelectByCodigo use it in their
        /// WHERE clauses.
        /// </summary>
        private int vcodigo;
        private String vgid;
        private String vnome_rasocial;
        private String vsobrenome_fantasia;
        private DateTime vdata_cadastro;
        private String vcnpjcpf;
        private String vinscestadualrg;
        private DateTime vdata_nascimento;
        private String vendereco;
        private String vnumero;
        private String vbairro;
        /// <summary>
        /// Matches municipio.codigo in the joins, which supply the city name and uf.
        /// </summary>
        private int vcodigo_municipio;
        private String vcep;
        private String vsite;
        private String vemail;
        private double vlimitecompra;
        private int vclientebloqueado;
        private String vmotivobloquear;
        private String vlimitecompramotivo;
        private int vvendedor;
        private String vtelefone1;
        private String vtelefone2;
        private int vbloquearpedido;
        private int vdescontopedido;
        private int vpedidolimiteexcedido;
        /// <summary>
        /// Matches forma_pagamento.id in the joins; Clear starts it at -1.
        /// </summary>
        private int vformapagamento;
        /// <summary>
        /// Matches tipopreco.id in the joins, where queries return it under the name idtipopreco.
        /// </summary>
        private int vtipopreco;
        private int vpedidopadrao;
        private int vexibirprecoanterior;
        private String vregiao;
        /// <summary>
        /// Only 0 or 1 through the setter; SelectOnlyModificados returns the rows where it is 1.
        /// </summary>
        private int vmodificado;

        #region Public Get's & Set's

        public int Codigo
        {
            get { return this.vcodigo; }
            set
            {
                // The limit counts characters of the decimal text, minus sign included: 12345 is
                // five characters and -1 is two, so the check bounds the number of digits rather
                // than the numeric value.
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Código maior que o permitido.");
                else
                    this.vcodigo = value;
            }
        }
        public String GID
        {
            get { return this.vgid; }
            set
            {
                // Only an upper bound applies, so an empty string passes; a null value throws
                // NullReferenceException at Length before any ArgumentException, as in every
                // string setter here.
                if (value.Length > 18)
                    throw new ArgumentException("GID Inválido.");
                else
                    this.vgid = value;
            }
        }
        public String NomeRazaoSocial
        {
            get { return this.vnome_rasocial; }
            set
            {
                // The length is checked on the text as given, before EscapeString, so the stored
                // text can exceed 120 characters if escaping adds any.
                if (value.Length > 120)
                    throw new ArgumentException("Nome/Razão Social é maior que o permitido.");
                else
                    this.vnome_rasocial = EscapeString(value);
            }
        }
        public String SobrenomeFantasia
        {
            get { return this.vsobrenome_fantasia; }
            set
            {
                if (value.Length > 120)
                    throw new ArgumentException("Sobrenome/Nome Fantasia é maior que o permitido.");
                else
                    this.vsobrenome_fantasia = EscapeString(value);
            }
        }
        public DateTime DataCadastro
        {
            get { return this.vdata_cadastro; }
            set
            {
                try
                {
                    this.vdata_cadastro = value;
                }
                catch
                {
                    throw new ArgumentException("Data de Cadastro é inválida.");
                }
            }
        }
        public String CNPJCPF
        {
            get { return this.vcnpjcpf; }
            set
            {
                // Accepts 11 to 18 characters, which spans an unformatted CPF of 11 digits up to a
                // punctuated CNPJ such as 00.000.000/0000-00 with 18; an empty string is rejected
                // here, though Clear stores one.
                if (value.Length >= 11 && value.Length <= 18)
                    this.vcnpjcpf = value;
                else
                    throw new ArgumentException("CNPJ/CPF está com o tamanho inválido.");
            }
        }
        public String InscricaoEstadualRG
        {
            get { return this.vinscestadualrg; }
            set
            {
                if (value.Length > 18)
                    throw new ArgumentException("Inscrição Estadual/RG é maior que o permitido.");
                else
                    this.vinscestadualrg = value;
            }
        }
        public DateTime DataNascimento
        {
            get { return this.vdata_nascimento; }
            set
            {
                try
                {
                    this.vdata_nascimento = value;
                }
                catch
                {
                    throw new ArgumentException("Data de Nascimento é inválida.");
                }
            }
        }
        public String Endereco
        {
            get { return this.vendereco; }
            set
            {
                if (value.Length > 120)
                    throw new ArgumentException("Endereço é maior que o permitido.");
                else
                    this.vendereco = EscapeString(value);
            }
        }
        public String NumeroEndereco
        {
            get { return this.vnumero; }
            set
            {
                if (value.Length > 20)
                    throw new ArgumentException("Número do Endereço é maior que o permitido.");
                else
                    this.vnumero = value;
            }
        }
        public String Bairro
        {
            get { return this.vbairro; }
            set
            {
                if (value.Length > 30)
                    throw new ArgumentException("Bairro é maior que o permitido.");
                else
                    this.vbairro = EscapeString(value);
            }
        }
        public int CodigoMunicipio
        {
            get { return this.vcodigo_municipio; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Código do Município é maior que o permitido.");
                else
                    this.vcodigo_municipio = value;
            }
        }
        public String CEP
        {
            get { return this.vcep; }
            set
            {
                // Nine characters fit a CEP written with its hyphen, as in 00000-000; there is no
                // lower bound.
                if (value.Length > 9)
                    throw new ArgumentException("CEP está com o tamanho inválido.");
                else
                    this.vcep = value;
            }
        }
        public String Site
        {
            get { return this.vsite; }
            set
            {
                if (value.Length > 80)
                    throw new ArgumentException("Site é maior que o tamanho permitido.");
                else
                    this.vsite = value;
            }
        }
        public String Email
        {
            get { return this.vemail; }
            set
            {
                if (value.Length > 60)
                    throw new ArgumentException("E-mail é maior que o tamanho permitido.");
                else
                    this.vemail = value;
            }
        }
        public double LimiteCompra
        {
            get { return this.vlimitecompra; }
            set
            {
                // Checks the length of the number's text in the current culture against
                // PadraoDOUBLE: 1500.5 gives the text 1500.5, six characters.
                if (value.ToString().Length > tabela.PadraoDOUBLE)
                    throw new ArgumentException("Limte de Compra é inválido.");
                else
                    this.vlimitecompra = value;
            }
        }
        public int ClienteBloqueado
        {
            get { return this.vclientebloqueado; }
            set
            {
                // Only 0 and 1 pass; the other flag properties below follow the same rule.
                if (value != 0 && value != 1)
                    throw new ArgumentException("Cliente Bloqueado é inválido.");
                else
                    this.vclientebloqueado = value;
            }
        }
        public String MotivoBloquear
        {
            get { return this.vmotivobloquear; }
            set
            {
                if (value.Length > 60)
                    throw new ArgumentException("Motivo Bloquear é maior que o tamanho permitido.");
                else
                    this.vmotivobloquear = EscapeString(value);
            }
        }
        public String BloquearLimiteCompraMotivo
        {
            get { return this.vlimitecompramotivo; }
            set
            {
                // Bounded by the shared PadraoTEXT length rather than a fixed number, and escaped
                // like the other free-text fields.
                if (value.Length > tabela.PadraoTEXT)
                    throw new ArgumentException("Motivo Bloquear Limite Compra é maior que o tamanho permitido.");
                else
                    this.vlimitecompramotivo = EscapeString(value);
            }
        }
        public int Vendedor
        {
            get { return this.vvendedor; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Vendedor é inválido.");
                else
                    this.vvendedor = value;
            }
        }
        public String Telefone1
        {
            get { return this.vtelefone1; }
            set
            {
                if (value.Length > 17)
                    throw new ArgumentException("Telefone 1 é inválido.");
                else
                    this.vtelefone1 = value;
            }
        }
        public String Telefone2
        {
            get { return this.vtelefone2; }
            set
            {
                if (value.Length > 17)
                    throw new ArgumentException("Telefone 2 é inválido.");
                else
                    this.vtelefone2 = value;
            }
        }
        public int BloquearPedido
        {
            get { return this.vbloquearpedido; }
            set
            {
                if (value != 0 && value != 1)
                    throw new ArgumentException("Bloquear Pedido é inválido.");
                else
                    this.vbloquearpedido = value;
            }
        }
        public int DescontoPedido
        {
            get { return this.vdescontopedido; }
            set
            {
                if (value != 0 && value != 1)
                    throw new ArgumentException("Desconto no Pedido é inválido.");
                else
                    this.vdescontopedido = value;
            }
        }
        public int PedidoLimiteExcedido
        {
            get { return this.vpedidolimiteexcedido; }
            set
            {
                if (value != 0 && value != 1)
                    throw new ArgumentException("Pedido para Limite Excedido é inválido.");
                else
                    this.vpedidolimiteexcedido = value;
            }
        }
        public int FormaPagamento
        {
            get { return this.vformapagamento; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Forma de Pagamento é maior que o tamanho permitido.");
                else
                    this.vformapagamento = value;
            }
        }
        public int TipoPreco
        {
            get { return this.vtipopreco; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Tipo de Preço é maior que o tamanho permitido.");
                else
                    this.vtipopreco = value;
            }
        }
        public int PedidoPadrao
        {
            get { return this.vpedidopadrao; }
            set
            {
                if (value != 0 && value != 1)
                    throw new ArgumentException("Pedido Padrão é inválido.");
                else
                    this.vpedidopadrao = value;
            }
        }
        public int ExibirPrecoAnterior
        {
            get { return this.vexibirprecoanterior; }
            set
            {
                if (value != 0 && value != 1)
                    throw new ArgumentException("Exibir Preço Anterior é inválido.");
                else
                    this.vexibirprecoanterior = value;
            }
        }
        public String Regiao
        {
            get { return this.vregiao; }
            set
            {
                if (value.Length > 100)
                    throw new ArgumentException("Região é maior que o tamanho permitido.");
                else
                    this.vregiao = value;
            }
        }
        public int Modificado
        {
            get { return this.vmodificado; }
            set
            {
                if (value != 0 && value != 1)
                    throw new ArgumentException("Flag Modificado é inválido.");
                else
                    this.vmodificado = value;
            }
        }
        #endregion

        /// <summary>
        /// Clear runs here, so no string field ever starts null, and the setters refuse null
        /// afterwards, so Insert and Update always see non-null strings.
        /// </summary>
        public tbCliente()
        {
            this.Clear();
        }

        /// <summary>
        /// Resets the object by writing fields directly, without going through the setters, which
        /// is how it can hold defaults such as an empty CNPJCPF that its setter would reject.
        /// </summary>
        public void Clear()
        {
            this.vcodigo = 0;
            this.vgid = "";
            this.vnome_rasocial = "";
            this.vsobrenome_fantasia = "";
            // With day and month both 1, the text parses to 1 January 1900 whether the culture
            // reads day or month first; both date fields use this date as their empty value.
            this.vdata_cadastro = DateTime.Parse("1/1/1900");
            this.vcnpjcpf = "";
            this.vinscestadualrg = "";
            this.vdata_nascimento = DateTime.Parse("1/1/1900");
            this.vendereco = "";
            this.vnumero = "";
            this.vbairro = "";
            this.vcodigo_municipio = 0;
            this.vcep = "";
            this.vsite = "";
            this.vemail = "";
            this.vlimitecompra = 0.00;
            this.vclientebloqueado = 0;
            this.vmotivobloquear = "";
            this.vlimitecompramotivo = "";
            this.vvendedor = 0;
            this.vtelefone1 = "";
            this.vtelefone2 = "";
            this.vbloquearpedido = 0;
            // Unlike the other flags, descontopedido starts at 1.
            this.vdescontopedido = 1;
            this.vpedidolimiteexcedido = 0;
            this.vformapagamento = -1;
            this.vtipopreco = 0;
            this.vpedidopadrao = 0;
            this.vexibirprecoanterior = 0;
            this.vregiao = "";
            // A customer saved on the device is a change to send until MarcarComoEnviado; the import
            // saves its customers with 0.
            this.vmodificado = 1;
        }

        public bool Insert()
        {
            // Builds the INSERT as literal text: strings and dates go through SQLPadraoString and
            // SQLPadraoDatetime, numbers through ToString, and the 31 values must stay in the same
            // order as the 31 column names or a value lands in the wrong column. limitecompra is
            // passed through EscapeDecimalSeparator instead of being concatenated raw, since a
            // culture that prints 1500.5 as 1500,5 would otherwise add an extra item to the
            // comma-separated VALUES list.
            String vtexto =
                "INSERT INTO clientes " +
                "(" +
                    "codigo, " +
                    "gid, " +
                    "nome_rasocial, " +
                    "sobrenome_fantasia, " +
                    "data_cadastro, " +
                    "cnpjcpf, " +
                    "inscestadualrg, " +
                    "data_nascimento, " +
                    "endereco, " +
                    "numero, " +
                    "bairro, " +
                    "cod_municipio, " +
                    "cep, " +
                    "site, " +
                    "email, " +
                    "limitecompra, " +
                    "clientebloqueado, " +
                    "motivobloquear, " +
                    "limitecompramotivo, " +
                    "vendedor, " +
                    "telefone1, " +
                    "telefone2, " +
                    "bloquearpedido, " +
                    "descontopedido, " +
                    "pedidolimiteexcedido, " +
                    "formapagamento, " +
                    "tipopreco, " +
                    "pedidopadrao, " +
                    "exibirprecoanterior, " +
                    "regiao, " +
                    "modificado" +
                ") " +
                "VALUES (" + this.vcodigo.ToString() + "," +
                this.SQLPadraoString(this.vgid) + "," +
                this.SQLPadraoString(this.vnome_rasocial) + "," +
                        this.SQLPadraoString(this.vsobrenome_fantasia) + "," +
                        this.SQLPadraoDatetime(DateTime.Parse(this.vdata_cadastro.ToString())) + "," +
                        this.SQLPadraoString(this.vcnpjcpf) + "," +
                        this.SQLPadraoString(this.vinscestadualrg) + "," +
                        this.SQLPadraoDatetime(DateTime.Parse(this.vdata_nascimento.ToString())) + ", " +
                        this.SQLPadraoString(this.vendereco) + "," +
                        this.SQLPadraoString(this.vnumero) + "," +
                        this.SQLPadraoString(this.vbairro) + "," +
                        this.vcodigo_municipio.ToString() + "," +
                        this.SQLPadraoString(this.vcep) + "," +
                        this.SQLPadraoString(this.vsite) + "," +
                        this.SQLPadraoString(this.vemail) + "," +
                        this.EscapeDecimalSeparator(this.vlimitecompra.ToString()) + ", " +
                        this.vclientebloqueado.ToString() + "," +
                        this.SQLPadraoString(this.vmotivobloquear) + "," +
                        this.SQLPadraoString(this.vlimitecompramotivo) + ", " +
                        this.vvendedor.ToString() + "," +
                        this.SQLPadraoString(this.vtelefone1) + "," +
                        this.SQLPadraoString(this.vtelefone2) + "," +
                        this.vbloquearpedido.ToString() + "," +
                        this.vdescontopedido.ToString() + "," +
                        this.vpedidolimiteexcedido.ToString() + "," +
                        this.vformapagamento.ToString() + ", " +
                        this.vtipopreco.ToString() + ", " +
                        this.vpedidopadrao.ToString() + ", " +
                        this.vexibirprecoanterior.ToString() + "," +
                        this.SQLPadraoString(this.vregiao) + ", " +
                        this.vmodificado.ToString() + ")";

            // Each write copies this object's ModoTransacional onto Database just before running,
            // so the mode in force is the one held here at call time.
            this.Database.ModoTransacional = this.ModoTransacional;
            // codigo is written exactly as set; nothing in Insert generates it.
            return this.Database.NonQuery(vtexto);
        }

        public bool Update()
        {
            // Reads the stored row first and passes it to every MontaAtualizaCampoUpdate call
            // below, along with the field's current value.
            DataSet vdataset = this.SelectByCodigo(this.vcodigo);

            bool vresultado = false;
            // Cleared after the select and before any field is added, because the calls below
            // build the SET list in this same ComandoTexto, and leftover text would end up inside
            // the UPDATE.
            this.Database.ComandoTexto = "";

            // codigo and gid are not in this list, so Update never changes them; codigo only picks
            // the row in the WHERE clause.
            this.MontaAtualizaCampoUpdate("nome_rasocial", this.vnome_rasocial, vdataset);
            this.MontaAtualizaCampoUpdate("sobrenome_fantasia", this.vsobrenome_fantasia, vdataset);
            this.MontaAtualizaCampoUpdate("data_cadastro", this.vdata_cadastro, vdataset);
            this.MontaAtualizaCampoUpdate("cnpjcpf", this.vcnpjcpf, vdataset);
            this.MontaAtualizaCampoUpdate("inscestadualrg", this.vinscestadualrg, vdataset);
            this.MontaAtualizaCampoUpdate("data_nascimento", this.vdata_nascimento, vdataset);
            this.MontaAtualizaCampoUpdate("endereco", this.vendereco, vdataset);
            this.MontaAtualizaCampoUpdate("numero", this.vnumero, vdataset);
            this.MontaAtualizaCampoUpdate("bairro", this.vbairro, vdataset);
            this.MontaAtualizaCampoUpdate("cod_municipio", this.vcodigo_municipio, vdataset);
            this.MontaAtualizaCampoUpdate("cep", this.vcep, vdataset);
            this.MontaAtualizaCampoUpdate("site", this.vsite, vdataset);
            this.MontaAtualizaCampoUpdate("email", this.vemail, vdataset);
            this.MontaAtualizaCampoUpdate("limitecompra", this.vlimitecompra, vdataset);
            this.MontaAtualizaCampoUpdate("clientebloqueado", this.vclientebloqueado, vdataset);
            this.MontaAtualizaCampoUpdate("motivobloquear", this.vmotivobloquear, vdataset);
            this.MontaAtualizaCampoUpdate("limitecompramotivo", this.vlimitecompramotivo, vdataset);
            this.MontaAtualizaCampoUpdate("vendedor", this.vvendedor, vdataset);
            this.MontaAtualizaCampoUpdate("telefone1", this.vtelefone1, vdataset);
            this.MontaAtualizaCampoUpdate("telefone2", this.vtelefone2, vdataset);
            this.MontaAtualizaCampoUpdate("bloquearpedido", this.vbloquearpedido, vdataset);
            this.MontaAtualizaCampoUpdate("descontopedido", this.vdescontopedido, vdataset);
            this.MontaAtualizaCampoUpdate("pedidolimiteexcedido", this.vpedidolimiteexcedido, vdataset);
            this.MontaAtualizaCampoUpdate("formapagamento", this.vformapagamento, vdataset);
            this.MontaAtualizaCampoUpdate("tipopreco", this.vtipopreco, vdataset);
            this.MontaAtualizaCampoUpdate("pedidopadrao", this.vpedidopadrao, vdataset);
            this.MontaAtualizaCampoUpdate("exibirprecoanterior", this.vexibirprecoanterior, vdataset);
            this.MontaAtualizaCampoUpdate("regiao", this.vregiao, vdataset);
            this.MontaAtualizaCampoUpdate("modificado", this.vmodificado, vdataset);

            // When no call added text, no statement runs and the method returns false, the same
            // result as a failed NonQuery.
            if (this.Database.ComandoTexto != "")
            {
                // The accumulated list goes between SET and the WHERE on codigo; with codigo 15
                // the statement ends in WHERE (codigo = 15).
                this.Database.ComandoTexto =
                    "UPDATE clientes " +
                    "SET " + this.Database.ComandoTexto +
                    " WHERE (codigo = " + this.vcodigo.ToString() + ")";

                this.Database.ModoTransacional = this.ModoTransacional;
                vresultado = this.Database.NonQuery();
            }

            return vresultado;
        }

        public bool UpdateModificado(int pcodigo, int pmodificado)
        {
            this.Database.ModoTransacional = this.ModoTransacional;
            // Unlike the other writes, this passes its values as parameters, @p0 taking
            // pmodificado and @p1 taking pcodigo in argument order, and it neither reads nor
            // changes any field of this object.
            return this.Database.NonQuery("UPDATE clientes SET modificado = @p0 WHERE (codigo = @p1)", pmodificado, pcodigo);
        }

        public bool Delete(int pcodigo)
        {
            // Deletes by the code passed in, not by this object's Codigo.
            this.Database.ComandoTexto = "DELETE FROM clientes WHERE (codigo = " + pcodigo.ToString() + ")";
            this.Database.ModoTransacional = this.ModoTransacional;
            return this.Database.NonQuery();
        }

        public DataSet SelectAll()
        {
            // Delegates with 0 as the vendedor argument.
            return this.SelectAll(0);
        }

        public DataSet SelectAll(int Vendedor)
        {
            // In the result, tipopreco and formapagamento hold descriptions from the joined tables
            // while the price type id comes back as idtipopreco; the left joins keep customers
            // whose city, payment form or price type has no match, with nulls in those columns.
            String queryString =
                "SELECT clientes.codigo, clientes.gid, clientes.nome_rasocial, clientes.sobrenome_fantasia, clientes.data_cadastro, clientes.cnpjcpf, clientes.inscestadualrg," +
                "clientes.data_nascimento, clientes.endereco, clientes.numero, clientes.bairro, clientes.cod_municipio, clientes.cep, clientes.site, clientes.email," +
                "clientes.limitecompra, clientes.clientebloqueado, clientes.motivobloquear, clientes.limitecompramotivo, clientes.vendedor, clientes.telefone1, clientes.telefone2," +
                "clientes.bloquearpedido, clientes.descontopedido, clientes.pedidolimiteexcedido, clientes.formapagamento, clientes.pedidopadrao, clientes.exibirprecoanterior," +
                "clientes.regiao, clientes.tipopreco AS idtipopreco, municipio.nome AS municipio, municipio.uf, tipopreco.descricao AS tipopreco, forma_pagamento.descricao AS formapagamento " +
                "FROM clientes " +
                "LEFT OUTER JOIN forma_pagamento ON clientes.formapagamento = forma_pagamento.id " +
                "LEFT OUTER JOIN municipio ON clientes.cod_municipio = municipio.codigo " +
                "LEFT OUTER JOIN tipopreco ON clientes.tipopreco = tipopreco.id";

            // Sorted by name ascending; there is no WHERE, so every customer is returned.
            queryString += " ORDER BY clientes.nome_rasocial ASC";

            return this.Database.Query(queryString);
        }

        public DataSet SelectByCodigo(int pcodigo)
        {
            // The code is an int, so its text holds only digits and an optional minus sign.
            return this.SelectByWherever("(clientes.codigo = " + pcodigo.ToString() + ")");
        }

        public DataSet SelectByWherever(String condicao)
        {
            // Same columns and joins as SelectAll but unsorted; the text ends in a space so that a
            // WHERE can be appended directly.
            String queryString = 
                "SELECT clientes.codigo, clientes.gid, clientes.nome_rasocial, clientes.sobrenome_fantasia, clientes.data_cadastro, clientes.cnpjcpf, clientes.inscestadualrg," +
                "clientes.data_nascimento, clientes.endereco, clientes.numero, clientes.bairro, clientes.cod_municipio, clientes.cep, clientes.site, clientes.email," +
                "clientes.limitecompra, clientes.clientebloqueado, clientes.motivobloquear, clientes.limitecompramotivo, clientes.vendedor, clientes.telefone1, clientes.telefone2," +
                "clientes.bloquearpedido, clientes.descontopedido, clientes.pedidolimiteexcedido, clientes.formapagamento, clientes.pedidopadrao, clientes.exibirprecoanterior," +
                "clientes.regiao, clientes.tipopreco AS idtipopreco, municipio.nome AS municipio, municipio.uf, tipopreco.descricao AS tipopreco, forma_pagamento.descricao AS formapagamento " +
                "FROM clientes " +
                "LEFT OUTER JOIN forma_pagamento ON clientes.formapagamento = forma_pagamento.id " +
                "LEFT OUTER JOIN municipio ON clientes.cod_municipio = municipio.codigo " +
                "LEFT OUTER JOIN tipopreco ON clientes.tipopreco = tipopreco.id ";

            // An empty condition returns all rows; otherwise condicao is inserted as written, so
            // the caller must supply valid SQL with its own quoting.
            if (condicao != "")
                queryString += "WHERE " + condicao;

            return this.Database.Query(queryString);
        }

        public DataSet SelectByCNPJCPF(String valor)
        {
            // null becomes an empty string and each single quote is doubled, so A'B is written as
            // 'A''B'; the match is exact, so 123.456.789-00 and 12345678900 count as different
            // values.
            return this.SelectByWherever("(clientes.cnpjcpf = '" + (valor ?? "").Replace("'", "''") + "')");
        }

        public int UltimoCodigoUsado()
        {
            return this.UltimoCodigoUsado(0, 0);
        }

        public int UltimoCodigoUsado(int Inicial, int Final)
        {
            String sql = "SELECT MAX(codigo) AS contador FROM clientes";

            // Restricts the search to a code range only when Final is positive and above Inicial:
            // (1000, 1999) adds WHERE codigo BETWEEN 1000 AND 1999, inclusive at both ends, while
            // (0, 0) or (500, 100) searches the whole table.
            if (Final > 0 && Final > Inicial)
                sql += " WHERE codigo BETWEEN " + Inicial.ToString() + " AND " + Final.ToString();

            // MAX returns one row even on an empty table or range, so Rows[0] exists, and its
            // value is then DBNull.
            String valor = this.Database.Query(sql).Tables[0].Rows[0].ItemArray[0].ToString();

            // DBNull's text is an empty string, which becomes 0 here, so an empty table or range
            // gives 0.
            if (valor == "NULL" || valor == "")
                valor = "0";

            return int.Parse(valor);
        }

        public DataSet SelectByParam(String CampoPesquisa, String CondicaoPesquisa, String Termo, String[] Campos, int Vendedor)
        {
            String vcampos = "";

            // Joins the names with commas and no spaces: codigo and nome_rasocial become
            // codigo,nome_rasocial.
            for (int i = 0; i < Campos.Length; i++)
            {
                if (vcampos != "")
                    vcampos += ",";

                vcampos += Campos[i];
            }

            return this.SelectByParam(CampoPesquisa, CondicaoPesquisa, Termo, vcampos, Vendedor);
        }

        public DataSet SelectByParam(String CampoPesquisa, String CondicaoPesquisa, String Termo, int Vendedor)
        {
            return this.SelectByParam(CampoPesquisa, CondicaoPesquisa, Termo, "", Vendedor);
        }

        public DataSet SelectByParam(String CampoPesquisa, String CondicaoPesquisa, String Termo, String Campos, int Vendedor)
        {
            // Default list used when no columns are given; it holds only clientes columns, and the
            // municipio join below serves the Cidade filter.
            if (Campos == "")
                Campos =
                    "clientes.codigo, clientes.gid, clientes.nome_rasocial, clientes.sobrenome_fantasia, clientes.data_cadastro, clientes.cnpjcpf, clientes.inscestadualrg, clientes.data_nascimento, clientes.endereco, " +
                            "clientes.numero, clientes.bairro, clientes.cod_municipio, clientes.cep, clientes.site,clientes.email, clientes.limitecompra, clientes.clientebloqueado, clientes.motivobloquear, " +
                            "clientes.limitecompramotivo, clientes.vendedor, clientes.telefone1, clientes.telefone2, clientes.bloquearpedido, clientes.descontopedido, clientes.pedidolimiteexcedido, clientes.formapagamento," +
                            "clientes.tipopreco, clientes.pedidopadrao, clientes.exibirprecoanterior, clientes.regiao";

            // The text ends in WHERE here; the optional filter and the final (1=1) complete it.
            String cmdQuery = "SELECT " + Campos + " FROM clientes LEFT OUTER JOIN municipio ON clientes.cod_municipio=municipio.codigo WHERE";

            // Single quotes are doubled so that the term can sit inside the quoted literals below.
            String vtermo = (Termo ?? "").Replace("'", "''");

            String acampo = "";
            // Maps the search-field caption to a column; an unknown caption leaves acampo empty,
            // and no filter is added.
            switch (CampoPesquisa)
            {
                case "Código":
                    acampo = "clientes.codigo";
                    break;
                case "Nome ou Razão Social":
                    acampo = "clientes.nome_rasocial";
                    break;
                case "Sobrenome ou Nome Fantasia":
                    acampo = "clientes.sobrenome_fantasia";
                    break;
                case "CNPJ ou CPF":
                    acampo = "clientes.cnpjcpf";
                    break;
                case "Região":
                    acampo = "clientes.regiao";
                    break;
                case "Cidade":
                    acampo = "municipio.nome";
                    break;
            }

            if (acampo != "")
            {
                cmdQuery += " (";

                // Seja Igual ao matches exactly, Esteja Contido no wraps the term in %, and Comece
                // com o appends % only: Cidade with Comece com o and the term São gives
                // (municipio.nome LIKE 'São%').
                switch (CondicaoPesquisa)
                {
                    case "Seja Igual ao":
                        cmdQuery += acampo + " = '" + vtermo + "'";
                        break;
                    case "Esteja Contido no":
                        cmdQuery += acampo + " LIKE '%" + vtermo + "%'";
                        break;
                    case "Comece com o":
                        cmdQuery += acampo + " LIKE '" + vtermo + "%'";
                        break;
                }

                // The trailing AND is always followed by (1=1) below, so the statement stays
                // complete whether or not a filter was added.
                cmdQuery += ") AND";
            }

            // With no filter the clause is WHERE (1=1), which keeps every row; results are always
            // sorted by name.
            cmdQuery += " (1=1) ORDER BY clientes.nome_rasocial ASC";

            return this.Database.Query(cmdQuery);
        }

        public DataSet SelectOnlyRegiao()
        {
            // GROUP BY regiao returns each distinct region once, in ascending order.
            return this.Database.Query("SELECT regiao FROM clientes GROUP BY regiao ORDER BY regiao ASC");
        }

        public DataSet SelectOnlyModificados()
        {
            // Reads the customers with pending changes without any join, so formapagamento and
            // tipopreco are ids here; gid, bloquearpedido, descontopedido, pedidolimiteexcedido
            // and modificado are not in the column list.
            String queryString =
                "SELECT clientes.codigo, clientes.nome_rasocial, clientes.sobrenome_fantasia, clientes.data_cadastro, clientes.cnpjcpf, clientes.inscestadualrg," +
                "       clientes.data_nascimento, clientes.endereco, clientes.numero, clientes.bairro, clientes.cod_municipio, clientes.cep, clientes.site, clientes.email," +
                "       clientes.limitecompra, clientes.clientebloqueado, clientes.motivobloquear, clientes.limitecompramotivo, clientes.vendedor, clientes.telefone1, clientes.telefone2," +
                "       clientes.formapagamento, clientes.tipopreco, clientes.pedidopadrao, clientes.exibirprecoanterior, clientes.regiao " +
                "  FROM clientes" +
                " WHERE clientes.modificado = 1";

            return this.Database.Query(queryString);
        }
    }
}
