/*
 * Maps one row of the pedidos table to an object and builds the SQL that inserts, updates, deletes
 * and reads orders; its setters check sizes before storing values. Every statement goes through
 * the shared Database object: the text is put in ComandoTexto, the object's ModoTransacional is
 * copied over, and NonQuery or Query runs it. Reads go through SelectGenerico, which joins
 * clients, payment forms and payment terms and sorts the newest orders first. Update relies on
 * SelectById for the stored row, and a placeholder date set in Clear marks dates that were never
 * given, which Select treats as no filter.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbPedidos : tabela
    {
        #region Properties
        private int vid;
        public int ID
        {
            get { return vid; }
            set
            {
                // The text of the number is measured, sign included, so 123 counts as three
                // characters against tabela.PadraoINT; the other int properties use the same
                // check.
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("Código maior que o permitido."));
                else
                    vid = value;
            }
        }
        private int vid_cliente;
        public int IDCliente
        {
            get { return vid_cliente; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("Cliente é maior que o tamanho permitido."));
                else
                    vid_cliente = value;
            }
        }
        private int vid_vendedor;
        public int IDVendedor
        {
            get { return vid_vendedor; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("Vendedor é maior que o tamanho permitido."));
                else
                    vid_vendedor = value;
            }
        }
        /// <summary>
        /// Any DateTime is stored; Clear gives all three date fields the same placeholder, which
        /// Select reads as unset.
        /// </summary>
        private DateTime vdata_criacao;
        public DateTime DataCriacao
        {
            get { return vdata_criacao; }
            set
            {
                try
                {
                    vdata_criacao = value;
                }
                catch
                {
                    throw (new ArgumentException("Data de Criação inválida."));
                }
            }
        }
        private DateTime vdata_finalizacao;
        public DateTime DataFinalizacao
        {
            get { return vdata_finalizacao; }
            set
            {
                try
                {
                    vdata_finalizacao = value;
                }
                catch
                {
                    throw (new ArgumentException("Data de Finalização inválida."));
                }
            }
        }
        private DateTime vdata_envio;
        public DateTime DataEnvio
        {
            get { return vdata_envio; }
            set
            {
                try
                {
                    vdata_envio = value;
                }
                catch
                {
                    throw (new ArgumentException("Data de Envio inválida."));
                }
            }
        }
        private string vcomprador;
        public string Comprador
        {
            get { return vcomprador; }
            set
            {
                // Length is checked before EscapeString, so the 30-character limit applies to the
                // text as given; a null value fails on Length.
                if (value.Length > 30)
                    throw (new ArgumentException("Comprador maior que o tamanho permitido."));
                else
                    vcomprador = EscapeString(value);
            }
        }
        private int vidformapagamento;
        public int IdFormapagamento
        {
            get { return vidformapagamento; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("Forma de Pagamento maior que o tamanho permitido."));
                else
                    vidformapagamento = value;
            }
        }
        private int vprazopagamento;
        public int PrazoPagamento
        {
            get { return vprazopagamento; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw (new ArgumentException("Prazo de Pagamento maior que o tamanho permitido."));
                else
                    vprazopagamento = value;
            }
        }
        private float vqtdprodutos;
        public float QTDProdutos
        {
            get { return vqtdprodutos; }
            set
            {
                // The float's default string form is measured, so 12.5 gives "12.5", four
                // characters; values written with an exponent count those characters too, against
                // tabela.PadraoFLOAT.
                if (value.ToString().Length > tabela.PadraoFLOAT)
                    throw (new ArgumentException("Quantidade de Produtos maior que o tamanho permitido."));
                else
                    vqtdprodutos = value;
            }
        }
        private float vqtdvolumes;
        public float QTDVolumes
        {
            get { return vqtdvolumes; }
            set
            {
                if (value.ToString().Length > tabela.PadraoFLOAT)
                    throw (new ArgumentException("Quantidade de Volumes maior que o tamanho permitido."));
                else
                    vqtdvolumes = value;
            }
        }
        private double vvalor_minimo;
        public double ValorMinimo
        {
            get { return vvalor_minimo; }
            set
            {
                // Doubles are measured the same way against tabela.PadraoDOUBLE; the decimal
                // separator comes from the current culture but always counts as one character.
                if (value.ToString().Length > tabela.PadraoDOUBLE)
                    throw (new ArgumentException("Valor Mínimo maior que o tamanho permitido."));
                else
                    vvalor_minimo = value;
            }
        }
        private double vvalor_bruto;
        public double ValorBruto
        {
            get { return vvalor_bruto; }
            set
            {
                if (value.ToString().Length > tabela.PadraoDOUBLE)
                    throw (new ArgumentException("Valor Bruto maior que o tamanho permitido."));
                else
                    vvalor_bruto = value;
            }
        }
        private double vvalor_desconto;
        public double ValorDesconto
        {
            get { return vvalor_desconto; }
            set
            {
                if (value.ToString().Length > tabela.PadraoDOUBLE)
                    throw (new ArgumentException("Valor com Desconto maior que o tamanho permitido."));
                else
                    vvalor_desconto = value;
            }
        }
        private float vporcentagem_desconto;
        public float PorcentagemDesconto
        {
            get { return vporcentagem_desconto; }
            set
            {
                if (value.ToString().Length > tabela.PadraoFLOAT)
                    throw (new ArgumentException("Porcentagem de Desconto maior que o tamanho permitido."));
                else
                    vporcentagem_desconto = value;
            }
        }
        private string vstatus;
        public string Status
        {
            get { return vstatus; }
            // No length limit is checked here, unlike Comprador and Obs.
            set { vstatus = EscapeString(value); }
        }
        private string vobs;
        public string Obs
        {
            get { return vobs; }
            set
            {
                // The tabela.PadraoTEXT limit is checked on the text before escaping.
                if (value.Length > tabela.PadraoTEXT)
                    throw (new ArgumentException("Observação maior que o tamanho permitido."));
                else
                    vobs = EscapeString(value);
            }
        }
        #endregion
        public tbPedidos()
        {
            Clear();
        }
        public void Clear()
        {
            // Initialize Values
            vid = 0;
            vid_cliente = 0;
            vid_vendedor = 0;
            // Day and month are both 1, so the parse gives the same date whichever order the
            // current culture uses; Select parses the same string to recognise an unset date.
            vdata_criacao = DateTime.Parse("1/1/1900");
            vdata_finalizacao = DateTime.Parse("1/1/1900");
            vdata_envio = DateTime.Parse("1/1/1900");
            vcomprador = "";
            vidformapagamento = 0;
            vprazopagamento = 0;
            vqtdprodutos = 0;
            vqtdvolumes = 0;
            vvalor_minimo = 0;
            vvalor_bruto = 0;
            vvalor_desconto = 0;
            vporcentagem_desconto = 0;
            // New or cleared orders start with status Pendente until Status is set.
            vstatus = "Pendente";
            vobs = "";
        }
        #region Crud Basico
        public bool Insert()
        {
            // id is not among the columns sent; UltimoIndex can read the highest id from the table
            // afterwards.
            Database.ComandoTexto = "INSERT INTO pedidos " +
                                MontarSQLInsert(
                                    new object[,] { 
                                        {"id_cliente", vid_cliente},
                                        {"id_vendedor", vid_vendedor},
                                        {"data_criacao", vdata_criacao},
                                        {"data_finalizacao", vdata_finalizacao},
                                        {"data_envio", vdata_envio},
                                        {"comprador", vcomprador},
                                        {"id_formapagamento", vidformapagamento},
                                        {"prazopagamento", vprazopagamento},
                                        {"qtd_produtos", vqtdprodutos},
                                        {"qtd_volumes", vqtdvolumes},
                                        {"valor_minimo", vvalor_minimo},
                                        {"valor_bruto", vvalor_bruto},
                                        {"valor_desconto", vvalor_desconto},
                                        {"porcentagem_desconto", vporcentagem_desconto},
                                        {"status", vstatus},
                                        {"obs", vobs}
                                    }
                                );
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        public bool Update()
        {
            // This starts as true, so an Update with nothing changed reports success, while the
            // Update in tbFormaPagamento and tbTipoPreco returns false in that case.
            bool _retorno = true;
            // SelectById leaves its SELECT in ComandoTexto, so the reset has to follow it; the
            // fetched row is the joined result from SelectGenerico.
            DataSet _dados = SelectById(vid);
            Database.ComandoTexto = "";
            // id_cliente, id_vendedor and data_criacao are not passed here, so Update never
            // changes them.
            MontaAtualizaCampoUpdate("data_finalizacao", vdata_finalizacao, _dados);
            MontaAtualizaCampoUpdate("data_envio", vdata_envio, _dados);
            MontaAtualizaCampoUpdate("comprador", vcomprador, _dados);
            MontaAtualizaCampoUpdate("id_formapagamento", vidformapagamento, _dados);
            MontaAtualizaCampoUpdate("prazopagamento", vprazopagamento, _dados);
            MontaAtualizaCampoUpdate("qtd_produtos", vqtdprodutos, _dados);
            MontaAtualizaCampoUpdate("qtd_volumes", vqtdvolumes, _dados);
            MontaAtualizaCampoUpdate("valor_minimo", vvalor_minimo, _dados);
            MontaAtualizaCampoUpdate("valor_bruto", vvalor_bruto, _dados);
            MontaAtualizaCampoUpdate("valor_desconto", vvalor_desconto, _dados);
            MontaAtualizaCampoUpdate("porcentagem_desconto", vporcentagem_desconto, _dados);
            MontaAtualizaCampoUpdate("status", vstatus, _dados);
            MontaAtualizaCampoUpdate("obs", vobs, _dados);
            // Empty text means none of the calls above added a column, and no statement runs.
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE pedidos SET " + Database.ComandoTexto + " WHERE (id = " + vid + ")";
                Database.ModoTransacional = ModoTransacional;
                _retorno = Database.NonQuery();
            }
            return _retorno;
        }
        public bool UpdateMarcadorEnvio(int pid_pedido, DateTime pdata_envio, string pstatus)
        {
            // Writes data_envio and status directly, without reading the row and without using the
            // object's own fields; pstatus is escaped before TypeCastToSQL.
            Database.ComandoTexto = "UPDATE pedidos SET data_envio = " + TypeCastToSQL(pdata_envio) +
                ", status = " + TypeCastToSQL(EscapeString(pstatus)) + " WHERE (id = " + pid_pedido + ")";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM pedidos WHERE (id = " + pid + ")";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }
        #endregion
        #region Crud Personalizado (Especifico de cada Tabela)
        /// <summary>
        /// Complemantos goes between the joins and ORDER BY, so it must be empty or a full WHERE
        /// clause. The INNER JOIN drops orders whose id_cliente matches no clientes.codigo, while
        /// the LEFT JOINs keep orders with no payment form or term and return null descriptions for
        /// them.
        /// </summary>
        private DataSet SelectGenerico(string Complemantos)
        {
            Database.ComandoTexto = "SELECT pedidos.id, pedidos.id_cliente, pedidos.id_vendedor, " +
                "pedidos.data_criacao, pedidos.data_finalizacao, pedidos.data_envio, pedidos.comprador, " +
                "pedidos.id_formapagamento, pedidos.prazopagamento, pedidos.qtd_produtos, pedidos.qtd_volumes, " +
                "pedidos.valor_minimo, pedidos.valor_bruto, pedidos.valor_desconto, pedidos.porcentagem_desconto, " +
                "pedidos.status, pedidos.obs, clientes.nome_rasocial, forma_pagamento.descricao AS formapagamentodescricao, " +
                "prazopagamento.descricao AS prazopagamentodescricao " +
                "FROM pedidos INNER JOIN clientes ON (pedidos.id_cliente = clientes.codigo) " +
                "LEFT JOIN forma_pagamento ON (pedidos.id_formapagamento = forma_pagamento.id) " +
                "LEFT JOIN prazopagamento ON (pedidos.prazopagamento = prazopagamento.id) " + Complemantos +
                " ORDER BY pedidos.data_criacao DESC";
            return Database.Query();
        }
        public DataSet SelectAll()
        {
            return SelectGenerico("");
        }
        public DataSet SelectById(int pid)
        {
            return SelectGenerico("WHERE (pedidos.id = " + pid + ")");
        }
        public DataSet SelectByIdCliente(int pidcliente)
        {
            return SelectGenerico("WHERE (pedidos.id_cliente = " + pidcliente + ")");
        }
        public DataSet Select(int IdVendedor, int IdCliente, DateTime DataInicial, DateTime DataFinal, string Status)
        {
            // WHERE 1=1 lets each filter below be added with AND, without tracking whether it is
            // the first.
            string _swhere = "WHERE 1=1";
            
            // Zero or a negative IdCliente means every client.
            if (IdCliente > 0)
                _swhere = _swhere + " AND (pedidos.id_cliente = " + IdCliente + ")";
       
            if (DataInicial != DateTime.Parse("1/1/1900"))
            {
                // A start with no end covers just that one day, from 00:00:00 to 23:59:59; an end
                // date given without a start is ignored.
                if(DataFinal == DateTime.Parse("1/1/1900"))
                    DataFinal = DataInicial;
                _swhere = _swhere + " AND (pedidos.data_criacao BETWEEN " + SQLPadraoDatetime(DataInicial, true, " 00:00:00") +
                    " AND " + SQLPadraoDatetime(DataFinal, true, " 23:59:59") + ")";
            }
            
            // Empty Status skips the filter; any other text is matched exactly after passing
            // through SQLPadraoString.
            if (Status != "")
                _swhere = _swhere + " AND (pedidos.status = " + SQLPadraoString(Status) + ")";
            
            return SelectGenerico(_swhere);
        }
        public int UltimoIndex()
        {
            // Passes the SQL to Query directly instead of through ComandoTexto. With no rows, MAX
            // yields NULL, whose text is empty, and int.Parse throws a FormatException.
            DataSet _ds = Database.Query("SELECT MAX(id) FROM pedidos");
            return int.Parse(_ds.Tables[0].Rows[0].ItemArray[0].ToString());
        }
        #endregion
    }
}
