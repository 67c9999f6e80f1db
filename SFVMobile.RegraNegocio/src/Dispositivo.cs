/*
 * Holds the settings of the device record and moves them between typed fields and the
 * tbDispositivo table object; it also backs up the database. The constructor fills the fields from
 * a newly built tbDispositivo through ValoresDefault. CarregarDados then overwrites them from the
 * first row of SelectAll, reading columns by position. Novo and Editar copy the fields back into
 * the shared tb object, storing flags as 0/1 and enums as their names, and then call Insert or
 * Update. After a save the fields are reset to defaults, so CarregarDados must be called again to
 * see the stored values. The static BackupBanco makes a local backup and can then upload the
 * database file to two FTP servers.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class Dispositivo
    {

        #region Atributos

        /// <summary>
        /// This is a table object shared by Novo, Editar, Apagar, CarregarDados and
        /// CodigoDispositivoAtivo. The values Novo and Editar assign to it stay on it after the
        /// call.
        /// </summary>
        private tbDispositivo tb = new tbDispositivo();
        private int vid;
        private int vidempresa;
        private string vrazaosocial;
        private bool vcadcli;
        /// <summary>
        /// This holds only Livre or Delimitado, because StringToFormaCadastroCliente maps every
        /// other text to Livre.
        /// </summary>
        private enumeradores.FormaCadastroCliente vformacadcli;
        private int vcadcli_inicio;
        private int vcadcli_final;
        private bool vupcadcli;
        private bool veditcadcli;
        private bool vpadraopedido;
        private bool vclibloqpedido;
        private bool vexcedcompclipedido;
        private bool vdescitempedido;
        private bool vdescfinalpedido;
        private bool vuppedido;
        private bool veditpedido;
        private enumeradores.ClienteCamposPesquisa vclicappesq;
        private enumeradores.ProdutoCamposPesquisa vpedidocampopesq;
        private int vforma_pagamento;
        private int vcodigoresponsavel;
        private string vnomeresponsavel;
        private double vmetavendaresponsavel;
        private DateTime vdata_instalacao;
        private DateTime vdata_ultima_atualizacao;
        private float vversao_programa;
        private float vversao_banco;
        private bool vexibirlistaprecoanteriorpedido;
        private bool vtravarconfig;
        private bool vusarsomentevaloresfixados;
        private int vtipotransacao;
        /// <summary>
        /// The constructor's ValoresDefault call overwrites this initial value, so it only lasts
        /// until construction finishes.
        /// </summary>
        private enumeradores.GeneroProdutoVenda vgenerovenda = enumeradores.GeneroProdutoVenda.Individual;
        private int vtipopreco;
        private bool vusarpedidopqp;
        private bool vpedidoautoiniciarproduto;
        private string vcondpesqcliente;
        private string vcondpesqproduto;
        private bool vautologin;
        private bool vfiltragemsimples;
        private string vconredeguid;
        private int vcomportamentosip;
        private bool vtipotransacaoporpedido;

        #endregion

        #region Propriedades

        public int ID
        {
            get { return vid; }
            set { vid = value; }
        }
        public int IDEmpresa
        {
            get { return vidempresa; }
            set { vidempresa = value; }
        }
        public string RazaoSocial
        {
            get { return vrazaosocial; }
            set { vrazaosocial = value; }
        }
        public bool CadastrarCliente
        {
            get { return vcadcli; }
            set { vcadcli = value; }
        }
        public enumeradores.FormaCadastroCliente FormaCadastroCliente
        {
            get { return vformacadcli; }
            set { vformacadcli = value; }
        }
        public int CodigoClienteInicio
        {
            get { return vcadcli_inicio; }
            set { vcadcli_inicio = value; }
        }
        public int CodigoClienteFinal
        {
            get { return vcadcli_final; }
            set { vcadcli_final = value; }
        }
        public bool EnviarCadastroCliente
        {
            get { return vupcadcli; }
            set { vupcadcli = value; }
        }
        public bool EditarCadastroCliente
        {
            get { return veditcadcli; }
            set { veditcadcli = value; }
        }
        public bool PadraoPedido
        {
            get { return vpadraopedido; }
            set { vpadraopedido = value; }
        }
        public bool PedidoClienteBloqueado
        {
            get { return vclibloqpedido; }
            set { vclibloqpedido = value; }
        }
        public bool PedidoClienteLimiteExcedido
        {
            get { return vexcedcompclipedido; }
            set { vexcedcompclipedido = value; }
        }
        public bool DescontoItemPedido
        {
            get { return vdescitempedido; }
            set { vdescitempedido = value; }
        }
        public bool DescontoFinalPedido
        {
            get { return vdescfinalpedido; }
            set { vdescfinalpedido = value; }
        }
        public bool EnviarPedido
        {
            get { return vuppedido; }
            set { vuppedido = value; }
        }
        public bool EditarPedido
        {
            get { return veditpedido; }
            set { veditpedido = value; }
        }
        public enumeradores.ClienteCamposPesquisa CampoPesquisaCliente
        {
            get { return vclicappesq; }
            set { vclicappesq = value; }
        }
        /// <summary>
        /// This exposes the client search field as its enum name, and parses text back through the
        /// Clientes mapping in StringToClienteCampoPesquisa.
        /// </summary>
        public string CampoPesquisaClienteToString
        {
            get { return vclicappesq.ToString(); }
            set { vclicappesq = StringToClienteCampoPesquisa(value); }
        }
        /// <summary>
        /// This differs from CampoPesquisaClienteToString: it uses the display text produced by
        /// Clientes, and a new Clientes instance is created on every get and set.
        /// </summary>
        public string CampoPesquisaClienteToStringDisplay
        {
            get
            {
                Clientes clas = new Clientes();
                return clas.DisplayCampoPesquisaPreferecial(vclicappesq);
            }
            set
            {
                Clientes clas = new Clientes();
                vclicappesq = clas.CampoPesquisaPreferencial(value);
            }
        }
        public enumeradores.ProdutoCamposPesquisa CampoPesquisaPedido
        {
            get { return vpedidocampopesq; }
            set { vpedidocampopesq = value; }
        }
        public string CampoPesquisaPedidoToString
        {
            get { return vpedidocampopesq.ToString(); }
            set { vpedidocampopesq = StringToProdutoCamposPesquisa(value); }
        }
        /// <summary>
        /// The Produtos counterpart of the client display property: each access builds a new
        /// Produtos to convert between display text and the enum.
        /// </summary>
        public string CampoPesquisaPedidoToStringDisplay
        {
            get
            {
                Produtos cls = new Produtos();
                return cls.DisplayCampoPesquisaPreferecial(vpedidocampopesq);
            }
            set
            {
                Produtos cls = new Produtos();
                vpedidocampopesq = cls.CampoPesquisaPreferencial(value);
            }
        }
        public int FormaPagamento
        {
            get { return vforma_pagamento; }
            set { vforma_pagamento = value; }
        }
        public int CodigoResponsavel
        {
            get { return vcodigoresponsavel; }
            set { vcodigoresponsavel = value; }
        }
        public string NomeResponsavel
        {
            get { return vnomeresponsavel; }
            set { vnomeresponsavel = value; }
        }
        public double MetaVendaResponsavel
        {
            get { return vmetavendaresponsavel; }
            set { vmetavendaresponsavel = value; }
        }
        public DateTime DataInstalacao
        {
            get { return vdata_instalacao; }
            set { vdata_instalacao = value; }
        }
        public DateTime DataUltimaAtualizacao
        {
            get { return vdata_ultima_atualizacao; }
            set { vdata_ultima_atualizacao = value; }
        }
        /// <summary>
        /// Zero and negative versions are never exposed: the setter stores 1.0 instead, and the
        /// getter also writes 1.0 back. For example, setting -3 or loading 0 makes the property
        /// read 1.0.
        /// </summary>
        public float VersaoPrograma
        {
            get
            {
                if (vversao_programa <= 0) vversao_programa = (float)1.0;
                return vversao_programa;
            }
            set
            {
                if (value <= 0) value = (float)1.0;
                vversao_programa = value;
            }
        }
        /// <summary>
        /// This uses the same rule as VersaoPrograma: any value of 0 or less is replaced with 1.0
        /// on both read and write.
        /// </summary>
        public float VersaoBanco
        {
            get
            {
                if (vversao_banco <= 0) vversao_banco = (float)1.0;
                return vversao_banco;
            }
            set
            {
                if (value <= 0) value = (float)1.0;
                vversao_banco = value;
            }
        }
        public bool ExibirListaPrecoAnteriorPedido
        {
            get { return vexibirlistaprecoanteriorpedido; }
            set { vexibirlistaprecoanteriorpedido = value; }
        }
        public bool TravarConfiguracoes
        {
            get { return vtravarconfig; }
            set { vtravarconfig = value; }
        }
        public bool UsarSomenteValoresFixados
        {
            get { return vusarsomentevaloresfixados; }
            set { vusarsomentevaloresfixados = value; }
        }
        public int TipoTransacao
        {
            get { return vtipotransacao; }
            set { vtipotransacao = value; }
        }
        public enumeradores.GeneroProdutoVenda GeneroVenda
        {
            get { return vgenerovenda; }
            set { vgenerovenda = value; }
        }
        public int TipoPreco
        {
            get { return vtipopreco; }
            set { vtipopreco = value; }
        }
        public bool UsarPedidoProdutoQuantidadePreco
        {
            get { return vusarpedidopqp; }
            set { vusarpedidopqp = value; }
        }
        public bool PedidoAutoIniciarProduto
        {
            get { return vpedidoautoiniciarproduto; }
            set { vpedidoautoiniciarproduto = value; }
        }
        /// <summary>
        /// The setter parses text into the enum through PedidoItens.StringToGeneroProdutoVenda; the
        /// getter returns the enum name, which is the same form Novo and Editar store.
        /// </summary>
        public string GeneroVenda__ToString
        {
            get { return vgenerovenda.ToString(); }
            set 
            {
                PedidoItens pi = new PedidoItens();
                vgenerovenda = pi.StringToGeneroProdutoVenda(value); 
            }
        }
        public string CondicaoPesquisaCliente
        {
            get { return vcondpesqcliente; }
            set { vcondpesqcliente = value; }
        }
        public string CondicaoPesquisaProduto
        {
            get { return vcondpesqproduto; }
            set { vcondpesqproduto = value; }
        }
        public bool Autologin
        {
            get { return vautologin; }
            set { vautologin = value; }
        }
        public bool FiltragemSimples
        {
            get { return vfiltragemsimples; }
            set { vfiltragemsimples = value; }
        }
        public string GuidConexaoRede
        {
            get { return vconredeguid; }
            set { vconredeguid = value; }
        }
        public int ComportamentoSIP
        {
            get { return vcomportamentosip; }
            set { vcomportamentosip = value; }
        }
        public bool TipoTransacaoPorPedido
        {
            get { return vtipotransacaoporpedido; }
            set { vtipotransacaoporpedido = value; }
        }

        #endregion

        #region CONSTRUTOR

        /// <summary>
        /// The object starts with the defaults of a fresh table object, not the stored record; call
        /// CarregarDados to load the saved row.
        /// </summary>
        public Dispositivo()
        {
            ValoresDefault();
        }

        #endregion

        #region Métodos Gerais

        /// <summary>
        /// This returns true when the FTP table's first result table has at least one row, whatever
        /// its content.
        /// </summary>
        public bool ExisteContaFTP()
        {
            tbFTP ftp = new tbFTP();
            DataSet retorno = ftp.SelectAll();
            return (retorno.Tables[0].Rows.Count > 0);
        }
        /// <summary>
        /// This checks for a device row in the same way, through the shared tb object.
        /// </summary>
        public bool ExisteDispositivo()
        {
            DataSet retorno = tb.SelectAll();
            return (retorno.Tables[0].Rows.Count > 0);
        }
        public bool ExisteUsuario()
        {
            tbUsuario usuario = new tbUsuario();
            DataSet retorno = usuario.SelectAll();
            return (retorno.Tables[0].Rows.Count > 0);
        }
        /// <summary>
        /// This copies the properties of a newly constructed tbDispositivo into the fields,
        /// treating each numeric flag as true only when it equals 1. Novo and Editar call it after
        /// saving, so it discards the values just written. ComportamentoSIP is not assigned here
        /// and keeps its current value.
        /// </summary>
        private void ValoresDefault()
        {
            tbDispositivo disp = new tbDispositivo();
            vid = disp.ID;
            vidempresa = disp.IDEmpresa;
            vrazaosocial = disp.RazaoSocial;
            vcadcli = (disp.CadCli == 1) ? true : false;
            vformacadcli = StringToFormaCadastroCliente(disp.FormaCadCli);
            vcadcli_inicio = disp.CodCliInicio;
            vcadcli_final = disp.CodCliFinal;
            vupcadcli = (disp.UpCadCli == 1) ? true : false;
            veditcadcli = (disp.EditCadCli == 1) ? true : false;
            vpadraopedido = (disp.PadraoPedido == 1) ? true : false;
            vclibloqpedido = (disp.CliBloqPedido == 1) ? true : false;
            vexcedcompclipedido = (disp.ExcedCompCliPedido == 1) ? true : false;
            vdescitempedido = (disp.DescItemPedido == 1) ? true : false;
            vdescfinalpedido = (disp.DescFinalPedido == 1) ? true : false;
            vuppedido = (disp.UpPedido == 1) ? true : false;
            veditpedido = (disp.EditPedido == 1) ? true : false; ;
            vclicappesq = StringToClienteCampoPesquisa(disp.CliCapPesq);
            vpedidocampopesq = StringToProdutoCamposPesquisa(disp.PedidoCampoPesq);
            vforma_pagamento = disp.FormaPagamento;
            vcodigoresponsavel = disp.CodigoResponsavel;
            vnomeresponsavel = disp.NomeResponsavel;
            vmetavendaresponsavel = disp.MetaVendaResponsavel;
            vdata_instalacao = disp.DataInstalacao;
            vdata_ultima_atualizacao = disp.DataUltimaAtualizacao;
            vversao_programa = disp.VersaoPrograma;
            vversao_banco = disp.VersaoBanco;
            vexibirlistaprecoanteriorpedido = (disp.ExibirListaPrecoAnteriorPedido == 1) ? true : false;
            vtravarconfig = (disp.TravarConfiguracoes == 1) ? true : false;
            vusarsomentevaloresfixados = (disp.UsarSomenteValoresFixados == 1) ? true : false;
            vtipotransacao = disp.TipoTransacao;
            // The stored gender text is parsed through PedidoItens, the same conversion the
            // GeneroVenda__ToString setter uses.
            vgenerovenda = new PedidoItens().StringToGeneroProdutoVenda(disp.GeneroVenda);
            vtipopreco = disp.TipoPreco;
            vusarpedidopqp = (disp.UsarPedidoProdutoQuantidadePreco == 1) ? true : false;
            vpedidoautoiniciarproduto = (disp.PedidoAutoIniciarProduto == 1) ? true : false;
            vcondpesqcliente = disp.CondicaoPesquisaCliente;
            vcondpesqproduto = disp.CondicaoPesquisaProduto;
            vautologin = (disp.AutoLogin == 1) ? true : false;
            vfiltragemsimples = (disp.FiltragemSimples == 1) ? true : false;
            vconredeguid = disp.GuidConexaoRede;
            vtipotransacaoporpedido = (disp.TipoTransacaoPorPedido == 1) ? true : false;
        }
        /// <summary>
        /// This converts a flag to the 0/1 form that ValoresDefault and CarregarDados read back as
        /// true only for 1.
        /// </summary>
        private int BoolToInt(bool valor)
        {
            int resultado = -1;
            switch (valor)
            {
                case false: resultado = 0; break;
                case true: resultado = 1; break;
            }
            return resultado;
        }
        /// <summary>
        /// This throws ArgumentException instead of returning false, so callers see an exception
        /// when the data is rejected. The device code is checked only when inserting, and the
        /// company code in every mode.
        /// </summary>
        private bool ValidarDados(enumeradores.ModoTrabalho modo)
        {
            bool resp = true;
            if (modo == enumeradores.ModoTrabalho.Inserir)
            {
                if (resp && this.vid.ToString() == "")
                {
                    resp = false;
                    throw new ArgumentException("Informe o Código do Dispositivo.");
                }
            }
            if (resp && this.vidempresa.ToString() == "")
            {
                resp = false;
                throw new ArgumentException("Informe o Código da Empresa.");
            }
            return resp;
        }

        #endregion

        #region Métodos Crud

        /// <summary>
        /// This inserts the device as the only row: the table is truncated first, and if Truncate
        /// reports false, nothing is inserted and false is returned. Any exception while filling tb
        /// or inserting is rethrown as an ArgumentException carrying only the original message.
        /// </summary>
        public bool Novo()
        {
            bool retorno = false;
            if (ValidarDados(enumeradores.ModoTrabalho.Inserir))
            {
                if (tb.Truncate())
                {
                    try
                    {
                        tb.ID = vid;
                        tb.IDEmpresa = vidempresa;
                        tb.RazaoSocial = vrazaosocial;
                        tb.CadCli = BoolToInt(vcadcli); ;
                        tb.FormaCadCli = vformacadcli.ToString();
                        tb.CodCliInicio = vcadcli_inicio;
                        tb.CodCliFinal = vcadcli_final;
                        tb.UpCadCli = BoolToInt(vupcadcli);
                        tb.EditCadCli = BoolToInt(veditcadcli);
                        tb.PadraoPedido = BoolToInt(vpadraopedido);
                        tb.CliBloqPedido = BoolToInt(vclibloqpedido);
                        tb.ExcedCompCliPedido = BoolToInt(vexcedcompclipedido);
                        tb.DescItemPedido = BoolToInt(vdescitempedido);
                        tb.DescFinalPedido = BoolToInt(vdescfinalpedido);
                        tb.UpPedido = BoolToInt(vuppedido);
                        tb.EditPedido = BoolToInt(veditpedido);
                        tb.CliCapPesq = vclicappesq.ToString();
                        tb.PedidoCampoPesq = vpedidocampopesq.ToString();
                        tb.FormaPagamento = vforma_pagamento;
                        tb.CodigoResponsavel = vcodigoresponsavel;
                        tb.NomeResponsavel = vnomeresponsavel;
                        tb.MetaVendaResponsavel = vmetavendaresponsavel;
                        // Both timestamps are taken from the clock at insert time; the
                        // DataInstalacao and DataUltimaAtualizacao fields are ignored here.
                        tb.DataInstalacao = System.DateTime.Now;
                        tb.DataUltimaAtualizacao = System.DateTime.Now;
                        tb.VersaoPrograma = vversao_programa;
                        tb.VersaoBanco = vversao_banco;
                        tb.ExibirListaPrecoAnteriorPedido = BoolToInt(vexibirlistaprecoanteriorpedido);
                        tb.TravarConfiguracoes = BoolToInt(vtravarconfig);
                        tb.UsarSomenteValoresFixados = BoolToInt(vusarsomentevaloresfixados);
                        tb.TipoTransacao = vtipotransacao;
                        tb.GeneroVenda = vgenerovenda.ToString();
                        tb.TipoPreco = vtipopreco;
                        tb.UsarPedidoProdutoQuantidadePreco = BoolToInt(vusarpedidopqp);
                        tb.PedidoAutoIniciarProduto = BoolToInt(vpedidoautoiniciarproduto);
                        tb.CondicaoPesquisaCliente = vcondpesqcliente;
                        tb.CondicaoPesquisaProduto = vcondpesqproduto;
                        tb.AutoLogin = BoolToInt(vautologin);
                        tb.FiltragemSimples = BoolToInt(vfiltragemsimples);
                        tb.GuidConexaoRede = vconredeguid;
                        tb.ComportamentoSIP = vcomportamentosip;
                        tb.TipoTransacaoPorPedido = BoolToInt(vtipotransacaoporpedido);
                        retorno = tb.Insert();
                        // The fields are reset to defaults after the insert, so reading properties
                        // now does not reflect what was saved.
                        ValoresDefault();
                    }
                    catch (Exception ex)
                    {
                        throw new ArgumentException(ex.Message);
                    }
                }
            }
            return retorno;
        }
        /// <summary>
        /// This updates the record from the fields, with the same field mapping and error wrapping
        /// as Novo. It does not truncate the table, and it leaves the installation date unchanged.
        /// </summary>
        public bool Editar()
        {
            bool retorno = false;
            if (ValidarDados(enumeradores.ModoTrabalho.Editar))
            {
                try
                {
                    tb.ID = vid;
                    tb.IDEmpresa = vidempresa;
                    tb.RazaoSocial = vrazaosocial;
                    tb.CadCli = BoolToInt(vcadcli); ;
                    tb.FormaCadCli = vformacadcli.ToString();
                    tb.CodCliInicio = vcadcli_inicio;
                    tb.CodCliFinal = vcadcli_final;
                    tb.UpCadCli = BoolToInt(vupcadcli);
                    tb.EditCadCli = BoolToInt(veditcadcli);
                    tb.PadraoPedido = BoolToInt(vpadraopedido);
                    tb.CliBloqPedido = BoolToInt(vclibloqpedido);
                    tb.ExcedCompCliPedido = BoolToInt(vexcedcompclipedido);
                    tb.DescItemPedido = BoolToInt(vdescitempedido);
                    tb.DescFinalPedido = BoolToInt(vdescfinalpedido);
                    tb.UpPedido = BoolToInt(vuppedido);
                    tb.EditPedido = BoolToInt(veditpedido);
                    tb.CliCapPesq = vclicappesq.ToString();
                    tb.PedidoCampoPesq = vpedidocampopesq.ToString();
                    tb.FormaPagamento = vforma_pagamento;
                    tb.CodigoResponsavel = vcodigoresponsavel;
                    tb.NomeResponsavel = vnomeresponsavel;
                    tb.MetaVendaResponsavel = vmetavendaresponsavel;
                    // Only the last-update time is refreshed. tb.DataInstalacao is not assigned,
                    // so it keeps whatever value the shared tb object already holds.
                    tb.DataUltimaAtualizacao = System.DateTime.Now;
                    tb.VersaoPrograma = vversao_programa;
                    tb.VersaoBanco = vversao_banco;
                    tb.ExibirListaPrecoAnteriorPedido = BoolToInt(vexibirlistaprecoanteriorpedido);
                    tb.TravarConfiguracoes = BoolToInt(vtravarconfig);
                    tb.UsarSomenteValoresFixados = BoolToInt(vusarsomentevaloresfixados);
                    tb.TipoTransacao = vtipotransacao;
                    tb.GeneroVenda = vgenerovenda.ToString();
                    tb.TipoPreco = vtipopreco;
                    tb.UsarPedidoProdutoQuantidadePreco = BoolToInt(vusarpedidopqp);
                    tb.PedidoAutoIniciarProduto = BoolToInt(vpedidoautoiniciarproduto);
                    tb.CondicaoPesquisaCliente = vcondpesqcliente;
                    tb.CondicaoPesquisaProduto = vcondpesqproduto;
                    tb.AutoLogin = BoolToInt(vautologin);
                    tb.FiltragemSimples = BoolToInt(vfiltragemsimples);
                    tb.GuidConexaoRede = vconredeguid;
                    tb.ComportamentoSIP = vcomportamentosip;
                    tb.TipoTransacaoPorPedido = BoolToInt(vtipotransacaoporpedido);
                    retorno = tb.Update();
                    // As in Novo, the fields revert to defaults after a successful update.
                    ValoresDefault();
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }         
            }
            return retorno;
        }
        /// <summary>
        /// This deletes by the ID currently in the field, which is the default ID after
        /// construction or after a save unless CarregarDados or the ID setter changed it.
        /// </summary>
        public bool Apagar()
        {
            return tb.Delete(vid);
        }
        /// <summary>
        /// Only the exact texts "Livre" and "Delimitado" are recognised; any other text, including
        /// an empty one, gives Livre.
        /// </summary>
        public enumeradores.FormaCadastroCliente StringToFormaCadastroCliente(string valor)
        {
            enumeradores.FormaCadastroCliente formaCadCli = enumeradores.FormaCadastroCliente.Livre;
            switch (valor)
            {
                case "Livre": formaCadCli = enumeradores.FormaCadastroCliente.Livre; break;
                case "Delimitado": formaCadCli = enumeradores.FormaCadastroCliente.Delimitado; break;
            }
            return formaCadCli;
        }
        /// <summary>
        /// This delegates to Clientes, whose method converts from text despite its name.
        /// </summary>
        public enumeradores.ClienteCamposPesquisa StringToClienteCampoPesquisa(string valor)
        {
            Clientes cl = new Clientes();
            return cl.ClienteCampoPesquisa__ToString(valor);
        }
        /// <summary>
        /// This delegates to Produtos to turn stored text into the product search field enum.
        /// </summary>
        public enumeradores.ProdutoCamposPesquisa StringToProdutoCamposPesquisa(string valor)
        {
            Produtos prod = new Produtos();
            return prod.ProdutoCamposPesquisa__ToString(valor);
        }

        #endregion

        /// <summary>
        /// Carregar dados do objeto da tabela de dispositivo.
        /// Caso não encontre o registro (não exista a instalação do sfv)
        /// Não efetua o carregamento dos dados no objeto.
        /// Apenas carrega um valor default.
        /// </summary>
        public void CarregarDados()
        {
            // Only the first row is used, and each column is read by position, so the column order
            // must match the indexes below. Columns 0 to 40 must all be present.
            DataSet ds = tb.SelectAll();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // int.Parse, double.Parse, float.Parse and DateTime.Parse throw on empty or
                // malformed text, so a null numeric column makes loading fail. Columns 29 and 31
                // are the only ones given a fallback.
                vid = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
                vidempresa = int.Parse(ds.Tables[0].Rows[0].ItemArray[1].ToString());
                vrazaosocial = ds.Tables[0].Rows[0].ItemArray[2].ToString();
                // A flag is true only when the column's text is exactly "1"; "0", empty and any
                // other text give false.
                vcadcli = (ds.Tables[0].Rows[0].ItemArray[3].ToString() == "1") ? true : false;
                vformacadcli = StringToFormaCadastroCliente(ds.Tables[0].Rows[0].ItemArray[4].ToString());
                vcadcli_inicio = int.Parse(ds.Tables[0].Rows[0].ItemArray[5].ToString());
                vcadcli_final = int.Parse(ds.Tables[0].Rows[0].ItemArray[6].ToString());
                vupcadcli = (ds.Tables[0].Rows[0].ItemArray[7].ToString() == "1") ? true : false;
                veditcadcli = (ds.Tables[0].Rows[0].ItemArray[8].ToString() == "1") ? true : false;
                vpadraopedido = (ds.Tables[0].Rows[0].ItemArray[9].ToString() == "1") ? true : false;
                vclibloqpedido = (ds.Tables[0].Rows[0].ItemArray[10].ToString() == "1") ? true : false;
                vexcedcompclipedido = (ds.Tables[0].Rows[0].ItemArray[11].ToString() == "1") ? true : false;
                vdescitempedido = (ds.Tables[0].Rows[0].ItemArray[12].ToString() == "1") ? true : false;
                vdescfinalpedido = (ds.Tables[0].Rows[0].ItemArray[13].ToString() == "1") ? true : false;
                vuppedido = (ds.Tables[0].Rows[0].ItemArray[14].ToString() == "1") ? true : false;
                veditpedido = (ds.Tables[0].Rows[0].ItemArray[15].ToString() == "1") ? true : false;
                vclicappesq = StringToClienteCampoPesquisa(ds.Tables[0].Rows[0].ItemArray[16].ToString());
                vpedidocampopesq = StringToProdutoCamposPesquisa(ds.Tables[0].Rows[0].ItemArray[17].ToString());
                vforma_pagamento = int.Parse(ds.Tables[0].Rows[0].ItemArray[18].ToString());
                vcodigoresponsavel = int.Parse(ds.Tables[0].Rows[0].ItemArray[19].ToString());
                vnomeresponsavel = ds.Tables[0].Rows[0].ItemArray[20].ToString();
                vmetavendaresponsavel = double.Parse(ds.Tables[0].Rows[0].ItemArray[21].ToString());
                vdata_instalacao = System.DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[22].ToString());
                vdata_ultima_atualizacao = System.DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[23].ToString());
                vversao_programa = float.Parse(ds.Tables[0].Rows[0].ItemArray[24].ToString());
                vversao_banco = float.Parse(ds.Tables[0].Rows[0].ItemArray[25].ToString());
                vexibirlistaprecoanteriorpedido = (ds.Tables[0].Rows[0].ItemArray[26].ToString() == "1") ? true : false;
                vtravarconfig = (ds.Tables[0].Rows[0].ItemArray[27].ToString() == "1") ? true : false;
                vusarsomentevaloresfixados = (ds.Tables[0].Rows[0].ItemArray[28].ToString() == "1") ? true : false;
                // An empty TipoTransacao column keeps the value currently on the shared tb object
                // instead of failing to parse.
                if (ds.Tables[0].Rows[0].ItemArray[29].ToString() != "") vtipotransacao = int.Parse(ds.Tables[0].Rows[0].ItemArray[29].ToString());
                else vtipotransacao = tb.TipoTransacao;
                vgenerovenda = new PedidoItens().StringToGeneroProdutoVenda(ds.Tables[0].Rows[0].ItemArray[30].ToString());
                // TipoPreco uses the same empty-column fallback to the tb object's current value.
                if (ds.Tables[0].Rows[0].ItemArray[31].ToString() != "") vtipopreco = int.Parse(ds.Tables[0].Rows[0].ItemArray[31].ToString());
                else vtipopreco = tb.TipoPreco;
                vusarpedidopqp = (ds.Tables[0].Rows[0].ItemArray[32].ToString() == "1") ? true : false;
                vpedidoautoiniciarproduto = (ds.Tables[0].Rows[0].ItemArray[33].ToString() == "1") ? true : false;
                vcondpesqcliente = ds.Tables[0].Rows[0].ItemArray[34].ToString();
                vcondpesqproduto = ds.Tables[0].Rows[0].ItemArray[35].ToString();
                vautologin = (ds.Tables[0].Rows[0].ItemArray[36].ToString() == "1") ? true : false;
                vfiltragemsimples = (ds.Tables[0].Rows[0].ItemArray[37].ToString() == "1") ? true : false;
                vconredeguid = ds.Tables[0].Rows[0].ItemArray[38].ToString();
                // Unlike the other integer columns, ComportamentoSIP is parsed without an empty
                // check.
                vcomportamentosip = int.Parse(ds.Tables[0].Rows[0].ItemArray[39].ToString());
                vtipotransacaoporpedido = (ds.Tables[0].Rows[0].ItemArray[40].ToString() == "1") ? true : false;
            }
            else
            {
                // With no stored row, the fields get the same defaults the constructor sets.
                ValoresDefault();
            }
        }
        /// <summary>
        /// Método que busca o ID do Dispositivo.
        /// Caso não exista o registro, retorna -1
        /// </summary>
        public int CodigoDispositivoAtivo()
        {
            return tb.SelectOnlyID();
        }

        /// <summary>
        /// Executa um backup via ftp do banco de dados para o servidor central de backup,
        /// na pasta da empresa (criada caso não exista).
        /// </summary>
        private static void BackupRemotoGalvemex(int idempresa, int iddisp, string filedest)
        {
            // Connection or login errors are swallowed; IsConnected decides below whether anything
            // else is attempted.
            Quatezo.Net.Ftp conecta = new Quatezo.Net.Ftp();
            try
            {
                conecta.Connect(@"backup.example", 21);
                conecta.Authenticate("FTP_USER", "FTP_PASSWORD");
            }
            catch { }
            if (conecta.IsConnected)
            {
                bool mudadir = false;
                // Lists entries whose names start with the company ID. Only a directory named
                // exactly the company ID counts as the folder already existing.
                foreach (Quatezo.Net.FtpFileInfo item in conecta.ListDirectory(idempresa + "*"))
                {
                    // For company 12, the listing can also return entries such as "120"; those do
                    // not match, so only a directory named "12" is taken as existing.
                    if (item.IsDirectory && item.Name == idempresa.ToString()) { mudadir = true; break; }
                }
                if (!mudadir)
                {
                    // If the folder cannot be created, mudadir stays false and no upload is tried.
                    try { conecta.CreateDirectory(idempresa.ToString()); mudadir = true; }
                    catch { }
                }
                if (mudadir)
                {
                    // The path is absolute from the server root, so it works whatever directory
                    // the login starts in.
                    try { conecta.SetCurrentDirectory(@"/" + idempresa + @"/"); }
                    catch { mudadir = false; }
                }
                if (mudadir)
                {
                    try
                    {

                        // The database file sfvmobile.sdf is read from the folder of the running
                        // assembly and uploaded under the name built by BackupRemoto.
                        System.IO.FileStream file = new System.IO.FileStream(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\sfvmobile.sdf", System.IO.FileMode.Open);

                        conecta.UploadFile(file, filedest);
                        file.Close();
                    }
                    catch{ }
                }
                // Disconnect runs whether or not the upload succeeded, but only when the
                // connection was established.
                conecta.Disconnect();
            }
       }
        /// <summary>
        /// Executa um backup via ftp do banco de dados para o servidor do cliente.
        /// Esse back é feito utilizando a conta FPT configurada.
        /// </summary>
        private static void BackupRemotoCliente(int idempresa, int iddisp, string filedest)
        {
            // configurar a conta ftp a ser utilizada
            cFTP FTPConta = new cFTP();
            // The account settings come from cFTP; ContaFTPPadrao must run before Servidor, Porta,
            // Usuario, Senha and Diretorio are read.
            Quatezo.Net.Ftp cliente = new Quatezo.Net.Ftp();

            FTPConta.ContaFTPPadrao();

            try
            {
                cliente.Connect(FTPConta.Servidor, FTPConta.Porta);
                cliente.Authenticate(FTPConta.Usuario, FTPConta.Senha);
            }
            catch { }
            if (cliente.IsConnected)
            {
                bool mudadir = true;
                
                // If the configured directory cannot be entered, the upload is skipped and the
                // method just disconnects.
                try { cliente.SetCurrentDirectory(FTPConta.Diretorio); }
                catch { mudadir = false; }
                if (mudadir)
                {
                    try
                    {

                        // enviar o banco de dados "sfvmobile.sdf" com o nome de destino informado
                        System.IO.FileStream file = new System.IO.FileStream(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\sfvmobile.sdf", System.IO.FileMode.Open);

                        // Upload errors are swallowed, so a failed upload gives no signal to the
                        // caller.
                        cliente.UploadFile(file, filedest);
                        file.Close();
                    }
                    catch { }
                }
                cliente.Disconnect();
            }
        }

        /// <summary>
        /// Método que realiza o upload do arquivo banco de dados.
        /// </summary>
        public static void BackupRemoto()
        {

            // A separate table object is used because this method is static and has no access to
            // the instance field.
            SFVMobile.CamadaPersistencia.tbDispositivo tb = new SFVMobile.CamadaPersistencia.tbDispositivo();
            int idempresa = tb.SelectOnlyIdEmpresa();
            int iddisp = tb.SelectOnlyID();
            // The name is the device ID, an underscore, and the current date and time as the
            // culture formats them with "/", ":" and spaces removed, followed by ".sdf". For
            // example, with device 5 and text "d/M/yyyy HH:mm:ss", the name is 5_ followed by the
            // digits run together, then ".sdf".
            string filedest = iddisp.ToString() + "_" + System.DateTime.Now.ToString().Replace("/", "").Replace(":","").Replace(" ","") + ".sdf";
            
            // realizar o backup remoto do banco de dados da empresa
            try{ BackupRemotoCliente(idempresa, iddisp, filedest); }
            catch { }

            // enviar o banco de dados para o servidor central de backup
            try { BackupRemotoGalvemex(idempresa, iddisp, filedest); }
            catch { }
        }

        /// <summary>
        /// Realiza o backup do arquivo do banco de dados.
        /// Também será realizado (caso habilitado) o backup remoto.
        /// </summary>
        /// <param name="backupremoto">Habilitador do backup remoto.</param>
        public static void BackupBanco(bool backupremoto)
        {
            // The local backup is not inside a try, so an exception from it reaches the caller,
            // and the remote uploads are then skipped.
            SFVMobile.CamadaPersistencia.SqlCeDatabase.BackupBanco();

            // Caso habilitado, é feita a cópia do banco de dados e enviada aos servidores remotos.
            if (backupremoto) BackupRemoto();
        }
    }
}
