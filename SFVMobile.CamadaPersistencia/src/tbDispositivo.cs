/*
 * Holds one device-configuration record for the dispositivo table and moves it to and from the
 * database through the inherited Database object. Each property setter checks a value before
 * storing it in its private field. Flag properties accept only 0 or 1, numbers are limited by the
 * character length of their text, and most strings are limited by length and stored through
 * EscapeString. Insert and Update build SQL from the fields, the Select methods return DataSets,
 * and Clear restores the default values and is run by the constructor. Insert, Update and Delete
 * copy ModoTransacional onto Database before running, and Update reads the stored row first.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    #region tbDispositivo

    /// <summary>
    /// One instance is the working copy of a single dispositivo row. Insert and Update write the
    /// private fields and Clear resets them, but the Select methods only return DataSets and never
    /// fill the fields.
    /// </summary>
    public class tbDispositivo : tabela
    {
        #region Campos

        /// <summary>
        /// Row key. Insert writes it as the id column, and Update and SelectByID use it in the
        /// WHERE clause. Update has no call for id, so the key itself is never changed.
        /// </summary>
        private int vid;
        private int vidempresa;
        private string vrazaosocial;
        private int vcadcli;
        private string vformacadcli;
        /// <summary>
        /// Clear sets both client-code bounds to -1 directly. Through the setters the initial bound
        /// may have at most 4 characters and the final bound up to PadraoINT characters.
        /// </summary>
        private int vcodcli_inicio;
        private int vcodcli_final;
        private int vupcadcli;
        private int veditcadcli;
        private int vpadraopedido;
        private int vclibloqpedido;
        private int vexcedcompclipedido;
        private int vdescitempedido;
        private int vdescfinalpedido;
        private int vuppedido;
        private int veditpedido;
        private string vclicappesq;
        private string vpedidocampopesq;
        private int vforma_pagamento;
        private int vcodigoresponsavel;
        private string vnomeresponsavel;
        private double vmetavendaresponsavel;
        private DateTime vdata_instalacao;
        private DateTime vdata_ultima_atualizacao;
        /// <summary>
        /// Both versions are floats, so a version typed as 1.10 is stored as 1.1, and its text,
        /// "1.1", is what the setter measures.
        /// </summary>
        private float vversao_programa;
        private float vversao_banco;
        private int vexibirlistaprecoanteriorpedido;
        private int vtravaconfig;
        private int vusarsomentevaloresfixados;
        private int vtipotransacao;
        private string vgenerovenda;
        private int vtipopreco;
        private int vusarpedidopqp;
        private int vpedidoautoiniciarproduto;
        private string vcondpesqcliente;
        private string vcondpesqproduto;
        private int vautologin;
        private int vfiltragemsimples;
        /// <summary>
        /// Free text of up to 255 characters; the setter checks only the length, not any GUID
        /// format.
        /// </summary>
        private string vconredeguid;
        private int vcomportamentosip;
        private int vtipotransacaoporpedido;

        #endregion

        #region Acessores

        public int ID
        {
            get { return vid; }
            set
            {
                // Measures the length of the number's decimal text, minus sign included, against
                // the inherited PadraoINT: -12 counts as 3 characters, the same as 123.
                if (value.ToString().Length <= PadraoINT)
                    vid = value;
                else
                    throw new ArgumentException("ID maior que o permitido.");
            }
        }

        public int IDEmpresa
        {
            get { return vidempresa; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vidempresa = value;
                else
                    throw new ArgumentException("Código da Empresa maior que o permitido.");
            }
        }

        public string RazaoSocial
        {
            get { return vrazaosocial; }
            set
            {
                // The limit applies to the text as given, before EscapeString runs. A null value
                // fails at value.Length with NullReferenceException instead of the
                // ArgumentException.
                if (value.Length <= 50)
                    vrazaosocial = EscapeString(value);
                else
                    throw new ArgumentException("Razão Social maior que o permitido.");
            }
        }

        public int CadCli
        {
            get { return vcadcli; }
            set
            {
                // Flag check: only 0 or 1 is stored. Any other number, such as 2 or -1, throws and
                // leaves the previous value in place.
                if (value == 0 || value == 1)
                    vcadcli = value;
                else
                    throw new ArgumentException("Cadastrar Cliente inválido");
            }
        }

        public string FormaCadCli
        {
            get { return vformacadcli; }
            // No length limit here, unlike RazaoSocial; the value is still stored through
            // EscapeString.
            set { vformacadcli = EscapeString(value); }
        }

        public int CodCliInicio
        {
            get { return vcodcli_inicio; }
            set
            {
                // This bound is narrower than PadraoINT and fixed at 4 characters with the sign
                // counted: 9999 and -999 pass, while 10000 and -1000 throw.
                if (value.ToString().Length <= 4)
                    vcodcli_inicio = value;
                else
                    throw new ArgumentException("Código Inicial de Cadastro de Cliente maior que o tamanho permitido");
            }
        }

        public int CodCliFinal
        {
            get { return vcodcli_final; }
            set
            {
                // The final bound uses the wider PadraoINT limit, and no code here compares it
                // with CodCliInicio, so a final code lower than the initial one is accepted.
                if (value.ToString().Length <= PadraoINT)
                    vcodcli_final = value;
                else
                    throw new ArgumentException("Código Final de Cadastro de Cliente maior que o tamanho permitido.");
            }
        }

        public int UpCadCli
        {
            get { return vupcadcli; }
            set
            {
                if (value == 0 || value == 1)
                    vupcadcli = value;
                else
                    throw new ArgumentException("Enviar Cadastro Cliente inválido.");
            }
        }

        public int EditCadCli
        {
            get { return veditcadcli; }
            set
            {
                if (value == 0 || value == 1)
                    veditcadcli = value;
                else
                    throw new ArgumentException("Editar Cadastro Cliente inválido.");
            }
        }

        public int PadraoPedido
        {
            get { return vpadraopedido; }
            set
            {
                if (value == 0 || value == 1)
                    vpadraopedido = value;
                else
                    throw new ArgumentException("Pedido Padrão Inválido.");
            }
        }

        public int CliBloqPedido
        {
            get { return vclibloqpedido; }
            set
            {
                if (value == 0 || value == 1)
                    vclibloqpedido = value;
                else
                    throw new ArgumentException("Pedido Cliente Bloqueado Inválido.");
            }
        }

        public int ExcedCompCliPedido
        {
            get { return vexcedcompclipedido; }
            set
            {
                if (value == 0 || value == 1)
                    vexcedcompclipedido = value;
                else
                    throw new ArgumentException("Pedido Cliente Limite de Compra Excedido Inválido.");
            }
        }

        public int DescItemPedido
        {
            get { return vdescitempedido; }
            set
            {
                if (value == 0 || value == 1)
                    vdescitempedido = value;
                else
                    throw new ArgumentException("Desconto por Item Pedido Inválido.");
            }
        }

        public int DescFinalPedido
        {
            get { return vdescfinalpedido; }
            set
            {
                if (value == 0 || value == 1)
                    vdescfinalpedido = value;
                else
                    throw new ArgumentException("Desconto Finalização Pedido Inválido.");
            }
        }

        public int UpPedido
        {
            get { return vuppedido; }
            set
            {
                if (value == 0 || value == 1)
                    vuppedido = value;
                else
                    throw new ArgumentException("Enviar Pedido Inválido.");
            }
        }

        public int EditPedido
        {
            get { return veditpedido; }
            set
            {
                if (value == 0 || value == 1)
                    veditpedido = value;
                else
                    throw new ArgumentException("Editar Pedido Inválido.");
            }
        }

        public string CliCapPesq
        {
            get { return vclicappesq; }
            // Like FormaCadCli, this is escaped but not length-checked.
            set { vclicappesq = EscapeString(value); }
        }

        public string PedidoCampoPesq
        {
            get { return vpedidocampopesq; }
            set { vpedidocampopesq = EscapeString(value); }
        }

        public int FormaPagamento
        {
            get { return vforma_pagamento; }
            set
            {
                // Not a flag: any payment-form number whose text fits PadraoINT is accepted.
                if (value.ToString().Length <= PadraoINT)
                    vforma_pagamento = value;
                else
                    throw new ArgumentException("Forma de Pagamento maior que o tamanho permitido.");
            }
        }

        public int CodigoResponsavel
        {
            get { return vcodigoresponsavel; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vcodigoresponsavel = value;
                else
                    throw new ArgumentException("Código do Responsável maior que o tamanho permitido.");
            }
        }

        public string NomeResponsavel
        {
            get { return vnomeresponsavel; }
            set
            {
                // Limit of 60 characters, checked before escaping, as with the other string
                // setters.
                if (value.Length <= 60)
                    vnomeresponsavel = EscapeString(value);
                else
                    throw new ArgumentException("Nome do Responsável maior que o tamanho permitido.");
            }
        }

        public double MetaVendaResponsavel
        {
            get { return vmetavendaresponsavel; }
            set
            {
                // Measures the double's ToString text, so digits, separator and sign all count:
                // 1234.5 is 6 characters and -0.5 is 4. That text follows the current culture's
                // number formatting.
                if (value.ToString().Length <= PadraoDOUBLE)
                    vmetavendaresponsavel = value;
                else
                    throw new ArgumentException("Meta de Venda do Responsável maior que o tamanho permitido.");
            }
        }

        public DateTime DataInstalacao
        {
            get { return vdata_instalacao; }
            set
            {
                // Any DateTime is stored as given. No range is enforced, so dates earlier than
                // Clear's default are accepted too.
                try
                {
                    vdata_instalacao = value;
                }
                catch
                {
                    throw new ArgumentException("Data de Instalação inválida.");
                }
            }
        }

        public DateTime DataUltimaAtualizacao
        {
            get { return vdata_ultima_atualizacao; }
            set
            {
                try
                {
                    vdata_ultima_atualizacao = value;
                }
                catch
                {
                    throw new ArgumentException("Data de Atualização inválida.");
                }
            }
        }

        public float VersaoPrograma
        {
            get { return vversao_programa; }
            set
            {
                // Measures the float's text, so trailing zeros don't count: 1.50f prints as "1.5",
                // which is 3 characters.
                if (value.ToString().Length <= PadraoFLOAT)
                    vversao_programa = value;
                else
                    throw new ArgumentException("Versão do Programa maior que o tamanho permitido.");
            }
        }

        public float VersaoBanco
        {
            get { return vversao_banco; }
            set
            {
                if (value.ToString().Length <= PadraoFLOAT)
                    vversao_banco = value;
                else
                    throw new ArgumentException("Versão do Banco maior que o tamanho permitido.");
            }
        }

        public int ExibirListaPrecoAnteriorPedido
        {
            get { return vexibirlistaprecoanteriorpedido; }
            set
            {
                if (value == 0 || value == 1)
                    vexibirlistaprecoanteriorpedido = value;
                else
                    throw new ArgumentException("Exibir Lista de Preço de Vendas Anterior Inválido.");
            }
        }

        /// <summary>
        /// The property name differs from its storage: the value is written to the travaconfig
        /// column in Insert and Update.
        /// </summary>
        public int TravarConfiguracoes
        {
            get { return vtravaconfig; }
            set
            {
                if (value == 0 || value == 1)
                    vtravaconfig = value;
                else
                    throw new ArgumentException("Travar Configurações Inválido.");
            }
        }

        public int UsarSomenteValoresFixados
        {
            get { return vusarsomentevaloresfixados; }
            set
            {
                if (value == 0 || value == 1)
                    vusarsomentevaloresfixados = value;
                else
                    throw new ArgumentException("Campo Usar Somente Valores Fixados Inválido.");
            }
        }

        public int TipoTransacao
        {
            get { return vtipotransacao; }
            set
            {
                if (value == 0 || value == 1)
                    vtipotransacao = value;
                else
                    throw new ArgumentException("Campo Tipo Transação Inválido.");
            }
        }

        public string GeneroVenda
        {
            get { return vgenerovenda; }
            set
            {
                // Limit of 15 characters; Clear's default "Individual" has 10 characters.
                if (value.Length <= 15)
                    vgenerovenda = EscapeString(value);
                else
                    throw new ArgumentException("Campo Gênero de Venda maior que o tamanho permitido.");
            }
        }

        public int TipoPreco
        {
            get { return vtipopreco; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vtipopreco = value;
                else
                    throw new ArgumentException("Tipo de Preço maior que o tamanho permitido.");
            }
        }

        /// <summary>
        /// Written to the usarpedidopqp column.
        /// </summary>
        public int UsarPedidoProdutoQuantidadePreco
        {
            get { return vusarpedidopqp; }
            set
            {
                if (value == 0 || value == 1)
                    vusarpedidopqp = value;
                else
                    throw new ArgumentException("Campo Usar Pedido Produto-Quantidade-Preço inválido.");
            }
        }

        public int PedidoAutoIniciarProduto
        {
            get { return vpedidoautoiniciarproduto; }
            set
            {
                if (value == 0 || value == 1)
                    vpedidoautoiniciarproduto = value;
                else
                    throw new ArgumentException("Campo Pedido Auto Iniciar Produto inválido.");
            }
        }

        public string CondicaoPesquisaCliente
        {
            get { return vcondpesqcliente; }
            set
            {
                // Limit of 30 characters. Clear's default is 17 characters long, but it is
                // assigned directly and never passes this check.
                if (value.Length <= 30)
                    vcondpesqcliente = EscapeString(value);
                else
                    throw new ArgumentException("Campo Condição de Pesquisa Cliente maior que o tamanho permitido.");
            }
        }

        public string CondicaoPesquisaProduto
        {
            get { return vcondpesqproduto; }
            set
            {
                if (value.Length <= 30)
                    vcondpesqproduto = EscapeString(value);
                else
                    throw new ArgumentException("Campo Condição de Pesquisa Produto maior que o tamanho permitido.");
            }
        }

        public int AutoLogin
        {
            get { return vautologin; }
            set
            {
                if (value == 0 || value == 1)
                    vautologin = value;
                else
                    throw new ArgumentException("Campo AutoLogin inválido.");
            }
        }

        public int FiltragemSimples
        {
            get { return vfiltragemsimples; }
            set
            {
                if (value == 0 || value == 1)
                    vfiltragemsimples = value;
                else
                    throw new ArgumentException("Campo FiltragemSimples inválido.");
            }
        }

        public string GuidConexaoRede
        {
            get { return vconredeguid; }
            set
            {
                // Written to the conredeguid column.
                if (value.Length <= 255)
                    vconredeguid = EscapeString(value);
                else
                    throw new ArgumentException("Campo GUID Conexão de Rede maior que o tamanho permitido.");
            }
        }

        public int ComportamentoSIP
        {
            get { return vcomportamentosip; }
            set
            {
                // Unlike the flags around it, any number whose text fits PadraoINT is accepted.
                if (value.ToString().Length <= PadraoINT)
                    vcomportamentosip = value;
                else
                    throw new ArgumentException("Campo ComportamentoSIP maior que o tamanho permitido.");
            }
        }

        public int TipoTransacaoPorPedido
        {
            get { return vtipotransacaoporpedido; }
            set
            {
                if (value == 0 || value == 1)
                    vtipotransacaoporpedido = value;
                else
                    throw new ArgumentException("Campo TipoTransacaoPorPedido inválido.");
            }
        }

        #endregion

        #region Métodos

        public tbDispositivo()
        {
            // Running Clear here means a new instance starts with the defaults and not the
            // language defaults. As a result, the string fields start as empty or default text
            // rather than null.
            Clear();
        }

        /// <summary>
        /// Writes every field, id included, as one new row, so the caller must set ID first;
        /// nothing here reads a generated key back. The result is whatever Database.NonQuery
        /// returns.
        /// </summary>
        public bool Insert()
        {
            // Each row of the array pairs a column name with the field written to it. Adding a
            // column therefore means adding a pair here, a call in Update, a name in Select's list
            // and a default in Clear.
            Database.ComandoTexto = @"INSERT INTO dispositivo " + MontarSQLInsert(new object[,]
                {
                    {"idempresa", vidempresa}, {"razaosocial", vrazaosocial},
                    {"cadcli", vcadcli}, {"formacadcli", vformacadcli},
                    {"codcli_inicio", vcodcli_inicio}, {"codcli_final", vcodcli_final},
                    {"upcadcli", vupcadcli}, {"editcadcli", veditcadcli},
                    {"padraopedido", vpadraopedido}, {"clibloqpedido", vclibloqpedido},
                    {"excedcompclipedido", vexcedcompclipedido}, {"descitempedido", vdescitempedido},
                    {"descfinalpedido", vdescfinalpedido}, {"uppedido", vuppedido},
                    {"editpedido", veditpedido}, {"clicappesq", vclicappesq},
                    {"pedidocampopesq", vpedidocampopesq}, {"forma_pagamento", vforma_pagamento},
                    {"codigoresponsavel", vcodigoresponsavel}, {"nomeresponsavel", vnomeresponsavel},
                    {"metavendaresponsavel", vmetavendaresponsavel}, {"data_instalacao", vdata_instalacao},
                    {"versao_programa", vversao_programa}, {"versao_banco", vversao_banco},
                    {"data_ultima_atualizacao", vdata_ultima_atualizacao}, {"exibirlistaprecoanteriorpedido", vexibirlistaprecoanteriorpedido},
                    {"travaconfig", vtravaconfig}, {"id", vid},
                    {"usarsomentevaloresfixados", vusarsomentevaloresfixados}, {"tipotransacao", vtipotransacao},
                    {"generovenda", vgenerovenda}, {"tipopreco", vtipopreco},
                    {"usarpedidopqp", vusarpedidopqp}, {"pedidoautoiniciarproduto", vpedidoautoiniciarproduto},
                    {"condpesqcliente", vcondpesqcliente}, {"condpesqproduto", vcondpesqproduto},
                    {"autologin", vautologin},
                    {"filtragemsimples", vfiltragemsimples}, {"conredeguid", vconredeguid},
                    {"comportamentosip", vcomportamentosip}, {"tipotransacaoporpedido", vtipotransacaoporpedido}
                });
            // Set right before NonQuery so that the command uses this object's ModoTransacional
            // rather than whatever an earlier command left on Database.
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        /// <summary>
        /// Sends only the SET list that the MontaAtualizaCampoUpdate calls leave in
        /// Database.ComandoTexto, keyed by vid. If they leave it empty, the method returns false
        /// without sending anything.
        /// </summary>
        public bool Update()
        {
            // Reads the row currently stored under vid; each call below receives this DataSet
            // together with the column name and the field's value.
            DataSet ds = SelectByID(vid);
            bool vretorno = false;
            // Emptied because the SET list is read back from ComandoTexto below. Text left over
            // from an earlier command, such as Insert's, would otherwise end up in front of it.
            Database.ComandoTexto = "";
            MontaAtualizaCampoUpdate("idempresa", vidempresa, ds);
            MontaAtualizaCampoUpdate("razaosocial", vrazaosocial, ds);
            MontaAtualizaCampoUpdate("cadcli", vcadcli, ds);
            MontaAtualizaCampoUpdate("formacadcli", vformacadcli, ds);
            MontaAtualizaCampoUpdate("codcli_inicio", vcodcli_inicio, ds);
            MontaAtualizaCampoUpdate("codcli_final", vcodcli_final, ds);
            MontaAtualizaCampoUpdate("upcadcli", vupcadcli, ds);
            MontaAtualizaCampoUpdate("editcadcli", veditcadcli, ds);
            MontaAtualizaCampoUpdate("padraopedido", vpadraopedido, ds);
            MontaAtualizaCampoUpdate("clibloqpedido", vclibloqpedido, ds);
            MontaAtualizaCampoUpdate("excedcompclipedido", vexcedcompclipedido, ds);
            MontaAtualizaCampoUpdate("descitempedido", vdescitempedido, ds);
            MontaAtualizaCampoUpdate("descfinalpedido", vdescfinalpedido, ds);
            MontaAtualizaCampoUpdate("uppedido", vuppedido, ds);
            MontaAtualizaCampoUpdate("editpedido", veditpedido, ds);
            MontaAtualizaCampoUpdate("clicappesq", vclicappesq, ds);
            MontaAtualizaCampoUpdate("pedidocampopesq", vpedidocampopesq, ds);
            MontaAtualizaCampoUpdate("forma_pagamento", vforma_pagamento, ds);
            MontaAtualizaCampoUpdate("codigoresponsavel", vcodigoresponsavel, ds);
            MontaAtualizaCampoUpdate("nomeresponsavel", vnomeresponsavel, ds);
            MontaAtualizaCampoUpdate("metavendaresponsavel", vmetavendaresponsavel, ds);
            MontaAtualizaCampoUpdate("data_instalacao", vdata_instalacao, ds);
            MontaAtualizaCampoUpdate("data_ultima_atualizacao", vdata_ultima_atualizacao, ds);
            MontaAtualizaCampoUpdate("versao_programa", vversao_programa, ds);
            MontaAtualizaCampoUpdate("versao_banco", vversao_banco, ds);
            MontaAtualizaCampoUpdate("exibirlistaprecoanteriorpedido", vexibirlistaprecoanteriorpedido, ds);
            MontaAtualizaCampoUpdate("travaconfig", vtravaconfig, ds);
            MontaAtualizaCampoUpdate("usarsomentevaloresfixados", vusarsomentevaloresfixados, ds);
            MontaAtualizaCampoUpdate("tipotransacao", vtipotransacao, ds);
            MontaAtualizaCampoUpdate("generovenda", vgenerovenda, ds);
            MontaAtualizaCampoUpdate("tipopreco", vtipopreco, ds);
            MontaAtualizaCampoUpdate("usarpedidopqp", vusarpedidopqp, ds);
            MontaAtualizaCampoUpdate("pedidoautoiniciarproduto", vpedidoautoiniciarproduto, ds);
            MontaAtualizaCampoUpdate("condpesqcliente", vcondpesqcliente, ds);
            MontaAtualizaCampoUpdate("condpesqproduto", vcondpesqproduto, ds);
            MontaAtualizaCampoUpdate("autologin", vautologin, ds);
            MontaAtualizaCampoUpdate("filtragemsimples", vfiltragemsimples, ds);
            MontaAtualizaCampoUpdate("conredeguid", vconredeguid, ds);
            MontaAtualizaCampoUpdate("comportamentosip", vcomportamentosip, ds);
            MontaAtualizaCampoUpdate("tipotransacaoporpedido", vtipotransacaoporpedido, ds);

            // Empty text means no call added a column, so no UPDATE runs and the method returns
            // false, the same result as a failed NonQuery.
            if (Database.ComandoTexto != "")
            {
                // With vid = 7 the statement ends in WHERE (id = 7), so only rows with that id are
                // affected.
                Database.ComandoTexto = "UPDATE dispositivo SET " + Database.ComandoTexto + " WHERE (id = " + vid + ")";
                Database.ModoTransacional = ModoTransacional;
                vretorno = Database.NonQuery();
            }
            return vretorno;
        }

        /// <summary>
        /// Deletes by the id passed in, not by vid, so the loaded fields are neither used nor
        /// cleared.
        /// </summary>
        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM dispositivo WHERE (id = " + pid + ")";
            Database.ModoTransacional = ModoTransacional;
            return Database.NonQuery();
        }

        /// <summary>
        /// Shared by SelectAll and SelectByID. The condition is appended after WHERE exactly as
        /// given, and an empty string leaves the query unfiltered. The text goes straight to
        /// Database.Query instead of through ComandoTexto.
        /// </summary>
        private DataSet Select(string condicoes)
        {
            // This list fixes the column order of the returned table, which differs from Insert's
            // pair order. Any code that reads columns by position depends on this order.
            string vsqlstr =
                "SELECT id, idempresa, razaosocial, cadcli, formacadcli, codcli_inicio, codcli_final, upcadcli, editcadcli, padraopedido, clibloqpedido, excedcompclipedido, descitempedido,descfinalpedido, uppedido, editpedido, clicappesq, pedidocampopesq, forma_pagamento, codigoresponsavel, nomeresponsavel, metavendaresponsavel,data_instalacao, data_ultima_atualizacao, versao_programa, versao_banco, exibirlistaprecoanteriorpedido, travaconfig, usarsomentevaloresfixados,tipotransacao, generovenda, tipopreco, usarpedidopqp, pedidoautoiniciarproduto, condpesqcliente, condpesqproduto, autologin, filtragemsimples, conredeguid, comportamentosip,tipotransacaoporpedido FROM dispositivo";
            if (condicoes != "")
            {
                vsqlstr += " WHERE " + condicoes;
            }
            return Database.Query(vsqlstr);
        }

        /// <summary>
        /// No ORDER BY, so row order is whatever the database returns, unlike tbUsuario.SelectAll,
        /// which sorts by id.
        /// </summary>
        public DataSet SelectAll()
        {
            return Select("");
        }

        /// <summary>
        /// Builds the condition (id = pid): pid 3 gives WHERE (id = 3). An empty table in the
        /// result means no such row.
        /// </summary>
        public DataSet SelectByID(int pid)
        {
            return Select("(id = " + pid + ")");
        }

        /// <summary>
        /// Assigns the fields directly, bypassing the setters. No validation or EscapeString runs,
        /// so defaults that a setter would refuse are kept as written.
        /// </summary>
        public void Clear()
        {
            vid = 0;
            vidempresa = 0;
            vrazaosocial = "";
            vcadcli = 1;
            vformacadcli = "Livre";
            vcodcli_inicio = -1;
            vcodcli_final = -1;
            vupcadcli = 0;
            veditcadcli = 0;
            vpadraopedido = 0;
            vclibloqpedido = 1;
            vexcedcompclipedido = 1;
            vdescitempedido = 1;
            vdescfinalpedido = 1;
            vuppedido = 0;
            veditpedido = 0;
            // These default search texts are stored without going through EscapeString, since they
            // never pass the CliCapPesq and PedidoCampoPesq setters.
            vclicappesq = "Nome_ou_Razão_Social";
            vpedidocampopesq = "Descrição";
            vforma_pagamento = 0;
            vcodigoresponsavel = 0;
            vnomeresponsavel = "";
            vmetavendaresponsavel = 0.0;
            // The text has both day and month equal to 1, so month-first and day-first cultures
            // parse it to the same date. DateTime.Parse still uses the current culture.
            vdata_instalacao = DateTime.Parse("1/1/1900");
            vdata_ultima_atualizacao = DateTime.Parse("1/1/1900");
            vversao_programa = 0.0f;
            vversao_banco = 0.0f;
            vexibirlistaprecoanteriorpedido = 0;
            vtravaconfig = 0;
            vusarsomentevaloresfixados = 0;
            // -1 lies outside the 0 or 1 range the TipoTransacao setter accepts, so this value can
            // come only from Clear. vtipopreco's -1 below passes its setter, because that setter
            // checks length only.
            vtipotransacao = -1;
            vgenerovenda = "Individual";
            vtipopreco = -1;
            vusarpedidopqp = 0;
            vpedidoautoiniciarproduto = 0;
            vcondpesqcliente = "Esteja Contido no";
            vcondpesqproduto = "Esteja Contido no";
            vautologin = 0;
            vfiltragemsimples = 0;
            vconredeguid = "";
            vcomportamentosip = 0;
            vtipotransacaoporpedido = 0;
        }

        /// <summary>
        /// Returns the id of the first row the unordered query yields, or 0 when the table is
        /// empty. With several rows, which one comes first is up to the database.
        /// </summary>
        public int SelectOnlyID()
        {
            DataSet ds = Database.Query("SELECT id FROM dispositivo");
            int vretorno = 0;
            if (ds.Tables[0].Rows.Count > 0)
                vretorno = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
            return vretorno;
        }

        /// <summary>
        /// Same pattern as SelectOnlyID but for idempresa, so a result of 0 means either an empty
        /// table or a stored 0.
        /// </summary>
        public int SelectOnlyIdEmpresa()
        {
            DataSet ds = Database.Query("SELECT idempresa FROM dispositivo");
            int vretorno = 0;
            if (ds.Tables[0].Rows.Count > 0)
                vretorno = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
            return vretorno;
        }

        /// <summary>
        /// Removes every row in one statement through the NonQuery overload that takes the SQL
        /// directly. Unlike Delete, it does not copy ModoTransacional first.
        /// </summary>
        public bool Truncate()
        {
            return Database.NonQuery("DELETE FROM dispositivo");
        }

        #endregion
    }

    #endregion
}
