/*
 * Imports downloaded update packages into local business objects. Processar reads the list of
 * downloaded packages and points Diretorio at each package subfolder in turn. For each package it
 * runs the Processar* groups that the Importar* flags enable. Each group calls private importers
 * that load one XML file, map child elements by name onto a fresh entity, and call Novo, Editar or
 * Apagar on it. Errors in single fields are gathered and reported only when the save fails, and
 * progress and history events report each step. After all packages, package files are removed
 * locally, and on the server when every package imported without an exception and a cFTP was
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;

namespace SFVMobile.RegraNegocio
{
    /// <summary>
    /// Imports the data packages marked as downloaded, one package subfolder at a time. The
    /// Importar* flags choose which groups run for each package.
    /// </summary>
    public class Importar
    {
        /// <summary>
        /// Selection flags behind the Importar* properties. Processar checks them for every package
        /// to decide which Processar* groups run, and TotalProcesso counts them to get the progress
        /// total. They are read, never changed, during an import.
        /// </summary>
        private bool vflagDispositivo = false;
        private bool vflagFTP = false;
        private bool vflagCliente = false;
        private bool vflagProdutos = false;
        private bool vflagTipoTransacao = false;
        /// <summary>
        /// Guard shared by FormaPagamento and PrazoPagamento. Processar resets it to false for each
        /// package, and FormaPagamento sets it to true after its first call. PrazoPagamento does
        /// nothing while it is false. No property exposes it, so callers cannot preset it.
        /// </summary>
        private bool vFormaPagamentoImportado = false;
        /// <summary>
        /// Number of enabled groups, used as the progress total. It is recomputed from the flags at
        /// the start of each package.
        /// </summary>
        private int vtotalprocesso = 0;
        /// <summary>
        /// Count of groups that finished without a reported failure in the current package. It is
        /// reset to 0 for each package.
        /// </summary>
        private int vprogressoatual = 0;

        /// <summary>
        /// Backing field of Diretorio. Every importer builds its file path as this value plus a
        /// backslash and a fixed XML file name. During Processar it holds the current package
        /// subfolder rather than the base folder the caller set.
        /// </summary>
        private string vdiretorio;
        /// <summary>
        /// Backing field of CodigoDispositivo. Dispositivo compares it as a number with the loaded
        /// record's ID, and as text, through ToString, with each codigodispositivo element.
        /// </summary>
        private int viddsp;

        /// <summary>
        /// Folder of the executing assembly. The log file and the downloaded package files are
        /// resolved against it.
        /// </summary>
        private string pathapp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Must hold the base import folder before Processar is called. Processar appends each
        /// package name to it and restores the caller's value after each package, so the importers
        /// never see the base folder itself.
        /// </summary>
        public string Diretorio
        {
            get { return vdiretorio; }
            set { vdiretorio = value; }
        }

        /// <summary>
        /// Selects which dispositivo entry in dispositivo.xml is applied, decides whether the
        /// stored lock flag counts, and is written as the ID of the saved device record.
        /// </summary>
        public int CodigoDispositivo
        {
            get { return viddsp; }
            set { viddsp = value; }
        }

        /// <summary>
        /// Enables ProcessarDispositivo, which also imports payment forms, payment terms and users
        /// before the device settings.
        /// </summary>
        public bool ImportarDispositivo
        {
            get { return vflagDispositivo; }
            set { vflagDispositivo = value; }
        }

        /// <summary>
        /// Enables ProcessarFTP, which reads only ftp.xml.
        /// </summary>
        public bool ImportarFTP
        {
            get { return vflagFTP; }
            set { vflagFTP = value; }
        }

        /// <summary>
        /// Enables ProcessarCliente, which also imports payment forms, payment terms, towns and
        /// price types before the customers.
        /// </summary>
        public bool ImportarCliente
        {
            get { return vflagCliente; }
            set { vflagCliente = value; }
        }

        /// <summary>
        /// Enables ProcessarProdutos, which reads only produtos.xml.
        /// </summary>
        public bool ImportarProdutos
        {
            get { return vflagProdutos; }
            set { vflagProdutos = value; }
        }

        /// <summary>
        /// Enables ProcessarTransacao, which clears and refills the transaction types from
        /// tipotransacao.xml.
        /// </summary>
        public bool ImportarTipoTransacao
        {
            get { return vflagTipoTransacao; }
            set { vflagTipoTransacao = value; }
        }

        //Eventos
        public event SFVMobile.RegraNegocio.Eventos.ProgressoSincronizacaoHandler ProgressoImportacao;
        /// <summary>
        /// Progress events, declared above, carry finished and total group counts. This history
        /// event carries one text message per step and per failed row, and it also drives the
        /// writes to log.txt.
        /// </summary>
        public event SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoHandler HistoricoImportacao;

        /// <summary>
        /// Appends a timestamped line to log.txt next to the assembly. Any I/O error is swallowed,
        /// so logging can never stop an import.
        /// </summary>
        private void RegistrarLOG(string txt)
        {
            // Paths in this class are joined with a literal backslash rather than Path.Combine.
            // The log sits in the assembly folder, not in Diretorio.
            string local = pathapp + "\\log.txt";

            try
            {
                // Creates an empty file first, so that AppendText always has an existing file to
                // open.
                if (!File.Exists(local))
                {
                    // Opening a StreamWriter on a missing path creates an empty file, and Close
                    // releases the handle before AppendText reopens it below.
                    StreamWriter file = new StreamWriter(local);
                    file.Flush();
                    file.Close();
                    file.Dispose();
                }

                using (StreamWriter w = File.AppendText(local))
                {
                    // The timestamp uses DateTime.Now formatted by the current culture, followed
                    // by a dash separator and the message text.
                    w.WriteLine(DateTime.Now.ToString() + " - " + txt);
                }
            }
            catch { }
        }

        protected virtual void OnProgressoImportacao(Object sender, SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs e)
        {
            // The handler always receives this instance as sender, whatever sender argument the
            // caller passed.
            if (ProgressoImportacao != null) ProgressoImportacao(this, e);
        }

        protected virtual void OnHistoricoImportacao(Object sender, SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs e)
        {
            // The message goes to the log only when something is subscribed to the history event.
            // With no subscriber, nothing is logged.
            if (HistoricoImportacao != null)
            {
                HistoricoImportacao(this, e);
                // The log write comes after the subscriber returns. If a subscriber throws, the
                // message is not logged and the exception propagates into the import step that
                // raised it.
                RegistrarLOG(e.msg);
            }
        }

        /// <summary>
        /// Imports company and device settings for the device whose ID equals CodigoDispositivo.
        /// Returns false when the stored settings are locked, or when the device file is missing or
        /// holds no entry for this device.
        /// </summary>
        private Boolean Dispositivo()
        {
            // b has two roles. First it holds the lock flag, then it becomes the success result
            // once a device entry is saved. So false at the end means either locked or nothing
            // saved.
            Boolean b = false;

            this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Dados Dispositivo."));

            Dispositivo d = new Dispositivo();

            // d is used only for its ID and TravarConfiguracoes after CarregarDados. The record
            // that is actually saved is the separate p built from the XML below.
            d.CarregarDados();

            // The lock flag counts only when the stored record belongs to this device ID.
            // Otherwise the import goes ahead as if unlocked.
            if (d.ID == this.viddsp)
            {
                b = d.TravarConfiguracoes;
            }

            if (b == false)
            {
                // These defaults are used when empresa.xml is absent, and they are still copied
                // into the saved device record.
                int idempresa = 0;
                string razaosocial = "";

                // Company ID and name are taken by position: the first child is the ID and the
                // second is the name. If the file is missing, they stay 0 and empty.
                if (File.Exists(this.vdiretorio + "\\empresa.xml"))
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(this.vdiretorio + "\\empresa.xml");

                    // GetElementsByTagName matches elements of that name at any depth, in document
                    // order. Only the first empresa match is read, and with no match Item(0)
                    // returns null, so the next line throws out of this method.
                    XmlNodeList node = xml.GetElementsByTagName("empresa");
                    XmlNodeList _childrens = node.Item(0).ChildNodes;

                    // A non-numeric first child throws here, outside any try block, and the
                    // exception leaves this method.
                    idempresa = Int32.Parse(_childrens.Item(0).InnerText);
                    razaosocial = _childrens.Item(1).InnerText;
                }

                if (File.Exists(this.vdiretorio + "\\dispositivo.xml"))
                {
                    XmlDocument xml = new XmlDocument();
                    xml.Load(this.vdiretorio + "\\dispositivo.xml");

                    XmlNodeList node = xml.GetElementsByTagName("dispositivo");
                    // Entries for other devices are still walked child by child. Their fields are
                    // ignored because encontrado stays false for them, and the continue below
                    // skips saving them.
                    for (int j = 0; j < node.Count; j++)
                    {
                        XmlNodeList _childrens = node.Item(j).ChildNodes;
                        Dispositivo p = new Dispositivo();

                        string emsg = "";
                        Boolean encontrado = false;

                        // The children are scanned in document order. Fields only start to be
                        // copied after a codigodispositivo child equal to this device's ID.
                        for (int i = 0; i < _childrens.Count; i++)
                        {
                            // The match compares the raw InnerText with the ID's decimal text.
                            // Example: device 7 matches a child whose text is 7, but not one whose
                            // text is 07 or has surrounding spaces.
                            if (_childrens.Item(i).Name == "codigodispositivo" && _childrens.Item(i).InnerText == this.viddsp.ToString())
                            {
                                // A second matching codigodispositivo child sets j to the child
                                // count, which changes the outer loop index.
                                if (encontrado == false) encontrado = true;
                                else
                                {
                                    j = _childrens.Count;
                                }
                            }
                            // The try covers a single child. A bad value, such as non-numeric
                            // codigoinicial, loses only that field, and its message is added to
                            // emsg.
                            try
                            {
                                if (encontrado)
                                {
                                    // This compares j, the outer node index, against the child
                                    // count of the current node.
                                    if (j < _childrens.Count)
                                    {
                                        // Element names without a case here are ignored, including
                                        // codigodispositivo itself, so the ID is set later from
                                        // CodigoDispositivo and not from the XML.
                                        switch (_childrens.Item(i).Name)
                                        {
                                            case "cadastrarcliente":
                                                // Boolean settings are true only for the exact text
                                                // 1. Text such as 0, empty, true or S gives false.
                                                p.CadastrarCliente = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "codigocliente":
                                                // The String-to-enum helpers are instance methods of
                                                // Dispositivo. What they return for unknown text is
                                                // decided there, not here.
                                                p.FormaCadastroCliente = p.StringToFormaCadastroCliente(_childrens.Item(i).InnerText);
                                                break;
                                            case "codigoinicial":
                                                // Int32.Parse throws on empty or decimal text such
                                                // as 10.5. The field then keeps its constructor
                                                // value, and the message goes into emsg.
                                                p.CodigoClienteInicio = Int32.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "codigofinal":
                                                p.CodigoClienteFinal = Int32.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "enviarcadastro":
                                                p.EnviarCadastroCliente = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "editarcadastro":
                                                p.EditarCadastroCliente = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "pedidopadrao":
                                                p.PadraoPedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "pedidoclientebloqueado":
                                                p.PedidoClienteBloqueado = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "pedidoclientelimiteexcedido":
                                                p.PedidoClienteLimiteExcedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "descontoproduto":
                                                p.DescontoItemPedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "descontofinal":
                                                p.DescontoFinalPedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "enviarpedido":
                                                p.EnviarPedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "editarpedido":
                                                p.EditarPedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "pesqcliente":
                                                p.CampoPesquisaCliente = p.StringToClienteCampoPesquisa(_childrens.Item(i).InnerText);
                                                break;
                                            case "pesqpedido":
                                                p.CampoPesquisaPedido = p.StringToProdutoCamposPesquisa(_childrens.Item(i).InnerText);
                                                break;
                                            case "formapagamento":
                                                // This payment form code is stored as a plain
                                                // number. Payment forms are imported first in
                                                // ProcessarDispositivo so that the code can refer to
                                                // an imported row.
                                                p.FormaPagamento = Int32.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "exibirprecoanterior":
                                                p.ExibirListaPrecoAnteriorPedido = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "metavendaresponsavel":
                                                // Double.Parse follows the current culture's
                                                // separators. The same text, such as 1500.50, can
                                                // give different values on devices with different
                                                // regional settings.
                                                p.MetaVendaResponsavel = Double.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "usarsomentevaloresfixados":
                                                p.UsarSomenteValoresFixados = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "tipotransacao":
                                                p.TipoTransacao = Int32.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "generovenda":
                                                // generovenda is handed over as text through the
                                                // GeneroVenda__ToString property, and any conversion
                                                // happens inside that setter.
                                                p.GeneroVenda__ToString = _childrens.Item(i).InnerText;
                                                break;
                                            case "tipopreco":
                                                p.TipoPreco = Int32.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "usarpedidopqp":
                                                p.UsarPedidoProdutoQuantidadePreco = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "pedidoautoiniciarproduto":
                                                p.PedidoAutoIniciarProduto = _childrens.Item(i).InnerText == "1";
                                                break;
                                            case "codigoresponsavel":
                                                p.CodigoResponsavel = Int32.Parse(_childrens.Item(i).InnerText);
                                                break;
                                            case "nomeresponsavel":
                                                p.NomeResponsavel = _childrens.Item(i).InnerText;
                                                break;
                                            case "condpesqcliente":
                                                p.CondicaoPesquisaCliente = _childrens.Item(i).InnerText;
                                                break;
                                            case "condpesqproduto":
                                                p.CondicaoPesquisaProduto = _childrens.Item(i).InnerText;
                                                break;
                                            case "filtragemsimples":
                                                p.FiltragemSimples = _childrens.Item(i).InnerText == "1";
                                                break;
                                        }     
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Parse errors for single fields are collected into one
                                // comma-separated message, and the remaining fields are still
                                // read.
                                if (emsg != "")
                                    emsg = emsg + ", ";

                                emsg = emsg + ex.Message;
                            }
                        }

                        // Only a node whose codigodispositivo matched this device is saved; the
                        // others belong to other devices.
                        if (!encontrado) continue;

                        try
                        {
                            // Company data is attached just before the save, so it is set even on
                            // an entry whose other fields failed to parse.
                            p.IDEmpresa = idempresa;
                            p.RazaoSocial = razaosocial;

                            // p is newly built here, so the branch depends on what the Dispositivo
                            // constructor leaves in ID. Either way, the ID is forced to this
                            // device.
                            if (p.ID == 0)
                            {
                                p.ID = this.viddsp;
                                p.Novo();
                            }
                            else
                            {
                                p.ID = this.viddsp;
                                p.Editar();
                            }

                            // Setting j to the child count normally ends the outer loop after the
                            // first node that saves successfully.
                            j = _childrens.Count;

                            // b becomes true only after Novo or Editar returns without throwing.
                            // Once true it stays true, even if a later matching entry fails to
                            // save.
                            b = true;
                        }
                        catch (Exception ex)
                        {
                            // The report joins the save error with the field errors gathered in
                            // emsg for this entry, so a save failure caused by a bad field shows
                            // both.
                            this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Dispositivo não foi importada." + System.Environment.NewLine +
                                                                                                                                "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                        }
                    }
                }
            }
            else
            {
                // The locked path returns false, so ProcessarDispositivo reports no progress for
                // the device group even though users were already imported.
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("O Dispositivo está com as configurações TRAVADAS."));
            }

            return b;
        }       

        /// <summary>
        /// Imports users from usuarios.xml. Returns true when the file is absent. Returns false if
        /// any user failed to save, but the remaining users are still processed.
        /// </summary>
        private Boolean Usuario()
        {
            // Starts true, so a missing file or a file with no usuario elements counts as success.
            Boolean b = true;
            string arq = this.vdiretorio + "\\usuarios.xml";

            if (File.Exists(arq))
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Dados de Usuários."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("usuario");
                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    // A fresh Usuario is built for each element, and fields missing from the XML
                    // keep whatever the constructor sets.
                    Usuario u = new Usuario();
                    
                    string emsg = "";

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                // Note the element mapping: "login" fills ID, and "nome" fills
                                // Login.
                                case "login":
                                    u.ID = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "nome":
                                    u.Login = _childrens.Item(i).InnerText;
                                    break;
                                case "nomecompleto":
                                    u.Nome = _childrens.Item(i).InnerText;
                                    break;
                                case "senha":
                                    u.Senha = _childrens.Item(i).InnerText;
                                    break;
                                case "superusuario":
                                    // Same boolean rule as the device settings: only the exact
                                    // text 1 grants super user status.
                                    u.SuperUsuario = _childrens.Item(i).InnerText == "1";
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (emsg != "")
                                emsg = emsg + ", ";

                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // An existing user is detected by its id, so a user whose password changed
                        // on the server is updated.
                        if (u.Login != "")
                        {
                            // SelectByID returns a DataSet. Zero rows in its first table means no
                            // stored user has this ID, so the user is inserted.
                            if (new SFVMobile.CamadaPersistencia.tbUsuario().SelectByID(u.ID).Tables[0].Rows.Count == 0)
                                u.Novo();
                            else
                                u.Editar();
                        }
                        else
                            u.Novo();
                    }
                    catch (Exception ex)
                    {
                        // A failed user makes the method return false but does not stop the loop,
                        // so later users are still saved. The false result then stops
                        // ProcessarDispositivo before the device settings.
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Usuario " + u.Nome + " não foi importado." + System.Environment.NewLine + "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Imports customers from clientes.xml. Rows with flag "d" are deleted when the code
        /// already exists locally.
        /// </summary>
        private Boolean Cliente()
        {
            // Starts true, so a missing clientes.xml lets ProcessarCliente count the customer
            // group as finished.
            Boolean b = true;
            string arq = this.vdiretorio + "\\clientes.xml";

            if (File.Exists(arq))
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Dados de Clientes."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("cliente");
                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    Clientes c = new Clientes();
                    
                    // The code check is turned off so that codes assigned elsewhere can be stored
                    // as they are, and the device's own deletion rule does not apply to the server's.
                    c.ValidarCodigo = false;
                    c.ValidaExclusao = false;

                    // excluir is reset to false for each customer element, so only an element that
                    // carries flag d is treated as a deletion.
                    Boolean excluir = false;
                    string emsg = "";

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                // "flag" has to come before "codigo" in the element order for the
                                // deletion shortcut below to fire.
                                case "flag":
                                    excluir = _childrens.Item(i).InnerText == "d";
                                    break;
                                case "gid":
                                    // GID is copied as text only. Existence and deletion are
                                    // decided by Codigo through CodigoUsado.
                                    c.GID = _childrens.Item(i).InnerText;
                                    break;
                                case "codigo":
                                    c.Codigo = Int32.Parse(_childrens.Item(i).InnerText);
                                    // For a deletion, i is set to the number of cliente nodes
                                    // rather than the child count. This ends the field loop only
                                    // when that number is at least the child count.
                                    if (excluir) i = node.Count;
                                    break;
                                case "nome_rasocial":
                                    c.NomeRazaoSocial = _childrens.Item(i).InnerText;
                                    break;
                                case "sobrenome_fantasia":
                                    c.SobrenomeFantasia = _childrens.Item(i).InnerText;
                                    break;
                                case "data_cadastro":
                                    // DateTime.Parse uses the current culture, so the day and
                                    // month order of these dates depends on the device's regional
                                    // settings.
                                    c.DataCadastro = DateTime.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "cnpjcpf":
                                    c.CNPJCPF = _childrens.Item(i).InnerText;
                                    break;
                                case "inscestadualrg":
                                    c.InscricaoEstadualRG = _childrens.Item(i).InnerText;
                                    break;
                                case "data_nascimento":
                                    c.DataNascimento = DateTime.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "endereco":
                                    c.Endereco = _childrens.Item(i).InnerText;
                                    break;
                                case "numero":
                                    c.NumeroEndereco = _childrens.Item(i).InnerText;
                                    break;
                                case "bairro":
                                    c.Bairro = _childrens.Item(i).InnerText;
                                    break;
                                case "cod_municipio":
                                    c.CodigoMunicipio = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "cep":
                                    c.CEP = _childrens.Item(i).InnerText;
                                    break;
                                case "site":
                                    c.Site = _childrens.Item(i).InnerText;
                                    break;
                                case "email":
                                    c.Email = _childrens.Item(i).InnerText;
                                    break;
                                case "regiao":
                                    c.Regiao = _childrens.Item(i).InnerText;
                                    break;
                                case "limitecompra":
                                    // The purchase limit is parsed with the current culture's
                                    // decimal separator, as with the other Double fields.
                                    c.LimiteCompra = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "clientebloqueado":
                                    c.ClienteBloqueado = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "motivobloquear":
                                    c.MotivoBloquear = _childrens.Item(i).InnerText;
                                    break;
                                case "limitecompramotivo":
                                    c.BloquearLimiteCompraMotivo = _childrens.Item(i).InnerText;
                                    break;
                                case "vendedor":
                                    c.Vendedor = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "telefone1":
                                    c.Telefone1 = _childrens.Item(i).InnerText;
                                    break;
                                case "telefone2":
                                    c.Telefone2 = _childrens.Item(i).InnerText;
                                    break;
                                case "bloquearpedido":
                                    c.BloquearPedido = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "descontopedido":
                                    c.DescontoPedido = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "pedidolimiteexcedido":
                                    c.PedidoLimiteExcedido = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "formapagamento":
                                    // Payment form and price type codes are stored as numbers.
                                    // ProcessarCliente imports both tables earlier in the same
                                    // group.
                                    c.FormaPagamento = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "tipopreco":
                                    c.TipoPreco = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "pedidopadrao":
                                    c.PedidoPadrao = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "exibirprecoanterior":
                                    c.ExibirPrecoAnterior = _childrens.Item(i).InnerText == "1";
                                    break;
                            }
                        }
                        catch(Exception ex) {
                            if (emsg != "")
                                emsg = emsg + ", ";
                            
                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // Imported rows are marked as imported and unmodified, so they do not look
                        // like local edits.
                        c.Importado = true;

                        // A customer whose code is unknown is inserted, unless flagged "d": then
                        // there is nothing to delete.
                        if (!c.CodigoUsado(c.Codigo))
                        {
                            c.Modificado = false;
                            if (!excluir) c.Novo();
                        }
                        else
                        {
                            if (!excluir)
                            {
                                c.Modificado = false;
                                c.Editar();
                            }
                            else
                            {
                                // Worked case: with flag d followed by codigo 15, excluir is true
                                // and Codigo is 15. If CodigoUsado(15) is true, Apagar removes
                                // that customer, and with ValidaExclusao off the local deletion
                                // rule is skipped. If 15 is unknown, nothing happens.
                                c.Apagar();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from CodigoUsado, Novo, Editar or Apagar marks the method
                        // false and is reported under the customer name read so far. The remaining
                        // customers are still processed.
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Cliente " + c.NomeRazaoSocial + " não foi importado." +
                                                                                                                            System.Environment.NewLine + "Erro :" + ex.Message + emsg));
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Imports products from produtos.xml. Existing products are updated only when the incoming
        /// date is newer than the stored one.
        /// </summary>
        private Boolean Produto()
        {
            // Starts true, so a missing produtos.xml lets ProcessarProdutos count the product
            // group as finished.
            Boolean b = true;
            string arq = this.vdiretorio + "\\produtos.xml";

            if (File.Exists(arq))
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Dados de Produtos."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("produto");
                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    Produtos p = new Produtos();

                    string emsg = "";

                    // A per-product deletion flag with the same rule as customers: only the exact
                    // text d marks a deletion.
                    Boolean excluir = false;

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                case "flag":
                                    excluir = _childrens.Item(i).InnerText == "d";
                                    break;
                                case "descricao":
                                    p.Descricao = _childrens.Item(i).InnerText;
                                    break;
                                case "codigointerno":
                                    p.CodigoInterno = Int32.Parse(_childrens.Item(i).InnerText);
                                    // For a deletion, reading stops after codigointerno, because
                                    // only the code is needed to delete. Flag has to come before
                                    // codigointerno.
                                    if (excluir)
                                        i = _childrens.Count;

                                    break;
                                case "codigobarras":
                                    p.CodigoBarras = _childrens.Item(i).InnerText;
                                    break;
                                case "unidade":
                                    p.Unidade = _childrens.Item(i).InnerText;
                                    break;
                                case "referencia":
                                    p.Referencia = _childrens.Item(i).InnerText;
                                    break;
                                case "especificacoes":
                                    p.Especificacoes = _childrens.Item(i).InnerText;
                                    break;
                                case "grupo":
                                    p.Grupo = _childrens.Item(i).InnerText;
                                    break;
                                case "subgrupo":
                                    p.SubGrupo = _childrens.Item(i).InnerText;
                                    break;
                                case "coletivovalor":
                                    // ColetivoValor is parsed as double and ColetivoQuantidade,
                                    // below, as float. Both use the current culture's separators.
                                    p.ColetivoValor = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "coletivoqtd":
                                    p.ColetivoQuantidade = float.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "departamento":
                                    p.Departamento = _childrens.Item(i).InnerText;
                                    break;
                                case "setor":
                                    p.Setor = _childrens.Item(i).InnerText;
                                    break;
                                case "precovista":
                                    p.PrecoVista = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "precoprazo":
                                    p.PrecoPrazo = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "precominimo":
                                    p.PrecoMinimo = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "precoatacado":
                                    p.PrecoAtacado = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "precopromocao":
                                    p.PrecoPromocao = Double.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "descontopedido":
                                    p.DescontoPedido = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "pedidopadrao":
                                    p.PedidoPadrao = _childrens.Item(i).InnerText == "1";
                                    break;
                                case "dataatualizacao":
                                    // The incoming timestamp is what the update branch below
                                    // compares with the stored row, so its parsing directly
                                    // decides whether an existing product changes.
                                    p.DataUltimaAtualizacao = DateTime.Parse(_childrens.Item(i).InnerText);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (emsg != "")
                                emsg = emsg + ", ";

                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // An unknown code flagged "d" has nothing to delete.
                        if (!p.ExisteProduto(p.CodigoInterno))
                        {
                            // A new product is inserted without any date comparison.
                            if (!excluir) p.Novo();
                        }
                        else if (!excluir)
                        {
                            // A missing date leaves DateTime's default value. Now is used instead,
                            // which makes the row newer than any stored date, so it is always
                            // updated.
                            if (p.DataUltimaAtualizacao == new DateTime())
                            {
                                p.DataUltimaAtualizacao = DateTime.Now;
                            }

                            // gravado is a second Produtos loaded only to read the stored date,
                            // while p keeps the incoming values. Example: stored at 08:00 and
                            // incoming at 09:00 on the same day runs Editar, while incoming at
                            // 07:00 leaves the row as it is.
                            Produtos gravado = new Produtos();
                            gravado.CarregarDados(p.CodigoInterno);

                            // Equal or older incoming dates are skipped without an error, and they
                            // do not set b to false.
                            if (gravado.DataUltimaAtualizacao < p.DataUltimaAtualizacao)
                                p.Editar();
                        }
                        else
                        {
                            // Reached only when ExisteProduto found the code, so deleting needs
                            // nothing but CodigoInterno.
                            p.Apagar();
                        }
                    }
                    catch (Exception ex)
                    {
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Produto " + p.Descricao + " não foi importado." + System.Environment.NewLine + "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Replaces all transaction types with those in tipotransacao.xml. The table is emptied
        /// only when the file holds at least one entry.
        /// </summary>
        private Boolean Transacao()
        {           
            // Starts true, so a missing tipotransacao.xml counts as success for
            // ProcessarTransacao.
            Boolean b = true;
            string arq = this.vdiretorio + "\\tipotransacao.xml";

            if (File.Exists(arq))
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Tipos de Transação."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("tipotransacao");

                if (node.Count > 0)
                {
                    try
                    {
                        TipoTransacao t = new TipoTransacao();
                        // A failure while clearing is ignored, and the later existence check then
                        // falls back to update.
                        t.ApagarTodos();
                    }
                    catch { }
                }

                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    // A new TipoTransacao for each element, separate from the instance used for
                    // ApagarTodos above.
                    TipoTransacao t = new TipoTransacao();

                    string emsg = "";

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                case "codigo":
                                    // codigo becomes ID, which is the key checked by
                                    // ExisteTipoTransacao below.
                                    t.ID = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "descricao":
                                    t.Descricao = _childrens.Item(i).InnerText;
                                    break;
                                case "tipo":
                                    t.Tipo = TipoTransacao.StringToTipoTransacaoEnum(_childrens.Item(i).InnerText);
                                    break;
                                case "tiposaida":
                                    t.TipoSaida = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (emsg != "")
                                emsg = emsg + ", ";

                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // After ApagarTodos succeeds, the first occurrence of each codigo is
                        // inserted. A codigo repeated later in the same file finds the earlier row
                        // and updates it, so the last one wins.
                        if (!t.ExisteTipoTransacao(t.ID))
                        {
                            t.Novo();
                        }
                        else
                        {
                            t.Editar();
                        }

                    }
                    catch (Exception ex)
                    {
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Tipo Transação " + t.Descricao + " não foi importado." + System.Environment.NewLine +
                                                                                                                            "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                        b = false;
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Inserts or updates price types from tipopreco.xml, keyed by id. Nothing is deleted.
        /// </summary>
        private Boolean Preco()
        {
            // Starts true, so a missing tipopreco.xml does not stop ProcessarCliente from going on
            // to customers.
            Boolean b = true;
            string arq = this.vdiretorio + "\\tipopreco.xml";

            if (File.Exists(arq))
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Tipos de Preço."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("tipopreco");

                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    // Each tipopreco element builds one TipoPreco, and only id, descricao and tipo
                    // are read.
                    TipoPreco t = new TipoPreco();

                    string emsg = "";

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                case "id":
                                    t.ID = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "descricao":
                                    t.Descricao = _childrens.Item(i).InnerText;
                                    break;
                                case "tipo":
                                    // The enum conversion here is an instance method of TipoPreco,
                                    // whereas transaction types use a static one.
                                    t.Tipo = t.StringToTipoPrecoEnum(_childrens.Item(i).InnerText);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (emsg != "")
                                emsg = emsg + ", ";

                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // Update-or-insert by ID. A repeated id in the same file updates the row
                        // written by the earlier element.
                        if (!t.ExisteTipoPreco(t.ID))
                        {
                            t.Novo();
                        }
                        else
                        {
                            t.Editar();
                        }

                    }
                    catch (Exception ex)
                    {
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Tipo de Preço " + t.Descricao + " não foi importado." + System.Environment.NewLine +
                                                                                                                            "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Runs at most once per package. Both the device and customer groups call it, so it is
        /// guarded to avoid a second pass.
        /// </summary>
        private Boolean FormaPagamento()
        {
            // If the first call in a package fails, it returns false, but a second call in the
            // same package returns true without retrying, because the guard is already set.
            Boolean b = true;

            //formapagamento
            if (!this.vFormaPagamentoImportado)
            {
                string arq = this.vdiretorio + "\\formapagamento.xml";

                if (File.Exists(arq))
                {
                    this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Formas de Pagamento."));

                    XmlDocument xml = new XmlDocument();
                    xml.Load(arq);

                    XmlNodeList node = xml.GetElementsByTagName("formapagamento");

                    for (int j = 0; j < node.Count; j++)
                    {
                        XmlNodeList _childrens = node.Item(j).ChildNodes;
                        FormaPagamento f = new FormaPagamento();

                        string emsg = "";

                        for (int i = 0; i < _childrens.Count; i++)
                        {
                            try
                            {
                                switch (_childrens.Item(i).Name)
                                {
                                    case "codigo":
                                        // Only codigo and descricao are read, and other child
                                        // elements are ignored.
                                        f.ID = Int32.Parse(_childrens.Item(i).InnerText);
                                        break;
                                    case "descricao":
                                        f.Descricao = _childrens.Item(i).InnerText;
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                if (emsg != "")
                                    emsg = emsg + ", ";

                                emsg = emsg + ex.Message;
                            }
                        }

                        try
                        {
                            // Update-or-insert by ID. Nothing missing from the file is removed.
                            if (!f.ExisteFormaPagamento(f.ID))
                            {
                                f.Novo();
                            }
                            else
                            {
                                f.Editar();
                            }

                        }
                        catch (Exception ex)
                        {
                            // Rows fail independently: the error is reported, b becomes false, and
                            // the next payment form is still tried.
                            b = false;
                            this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Forma de Pagamento " + f.Descricao + " não foi importado." +
                                                                                                                                System.Environment.NewLine + "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                        }
                    }
                }
                // Set even when the file is missing or rows failed, so later calls skip the
                // import. Payment terms below depend on this flag.
                this.vFormaPagamentoImportado = true;
            }

            return b;
        }

        /// <summary>
        /// Imports payment terms only after the payment forms step has run. Before that it returns
        /// true without doing anything.
        /// </summary>
        private Boolean PrazoPagamento()
        {
            // Starts true, so both the skipped case and a missing file count as success.
            Boolean b = true;

            // Example: with only ImportarCliente set, ProcessarCliente calls FormaPagamento first,
            // which sets the flag, so the terms are read in the same group.
            if (this.vFormaPagamentoImportado)
            {
                string arq = this.vdiretorio + "\\prazopagamento.xml";

                if (File.Exists(arq))
                {
                    this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Prazos de Pagamento."));

                    XmlDocument xml = new XmlDocument();
                    xml.Load(arq);

                    XmlNodeList node = xml.GetElementsByTagName("prazopagamento");

                    for (int j = 0; j < node.Count; j++)
                    {
                        XmlNodeList _childrens = node.Item(j).ChildNodes;
                        // A fresh PrazoPagamento per element. An idfk that fails to parse keeps
                        // the constructor value and is reported only if the save then fails.
                        PrazoPagamento f = new PrazoPagamento();

                        string emsg = "";

                        for (int i = 0; i < _childrens.Count; i++)
                        {
                            try
                            {
                                switch (_childrens.Item(i).Name)
                                {
                                    case "codigo":
                                        f.ID = Int32.Parse(_childrens.Item(i).InnerText);
                                        break;
                                    case "descricao":
                                        f.Descricao = _childrens.Item(i).InnerText;
                                        break;
                                    case "idfk":
                                        // IDFK links the term to a payment form. This is why
                                        // payment forms are imported first.
                                        f.IDFK = Int32.Parse(_childrens.Item(i).InnerText);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                if (emsg != "")
                                    emsg = emsg + ", ";

                                emsg = emsg + ex.Message;
                            }
                        }

                        try
                        {
                            // Update-or-insert by ID. Unlike FormaPagamento, this method has no
                            // guard of its own, so each call in a package reads and saves the file
                            // again.
                            if (!f.ExistePrazoPagamento(f.ID))
                            {
                                f.Novo();
                            }
                            else
                            {
                                f.Editar();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Prazo de Pagamento " + f.Descricao + " não foi importado." +
                                                                                                                                System.Environment.NewLine + "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                            // A failed term marks the method false, which stops the rest of the
                            // calling group, users or towns and the steps after them.
                            b = false;
                        }
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Inserts or updates towns keyed by codigo. Customers reference them through
        /// cod_municipio, so they run before Cliente.
        /// </summary>
        private Boolean Municipios()
        {
            // Starts true, so a missing municipios.xml lets price types and customers continue.
            Boolean b = true;

            string arq = this.vdiretorio + "\\municipios.xml";

            if (File.Exists(arq))
            {
                 this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Municípios."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("municipio");
                
                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    Municipio m = new Municipio();
                    
                    string emsg = "";

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                case "codigo":
                                    m.Codigo = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "uf":
                                    // StringToUFenum is an instance method of Municipio, and how
                                    // it treats unknown uf text is decided there.
                                    m.Estado = m.StringToUFenum(_childrens.Item(i).InnerText);
                                    break;
                                case "nome":
                                    m.Nome = _childrens.Item(i).InnerText;
                                    break;
                                case "cep":
                                    m.CEP = _childrens.Item(i).InnerText;
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (emsg != "")
                                emsg = emsg + ", ";

                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // Update-or-insert by town code, and towns missing from the file are kept.
                        if (!m.ExisteMunicipio(m.Codigo))
                        {
                            m.Novo();
                        }
                        else
                        {
                            m.Editar();
                        }
                    }
                    catch (Exception ex)
                    {
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Município " + m.Nome + " não foi importado." + System.Environment.NewLine + "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Inserts or updates FTP accounts. An account is matched by server plus user, not by an
        /// ID.
        /// </summary>
        private Boolean FTP()
        {
            // Starts true, so a missing ftp.xml counts the FTP group as finished.
            Boolean b = true;

            string arq = this.vdiretorio + "\\ftp.xml";

            if (File.Exists(arq))
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importando Contas FTP."));

                XmlDocument xml = new XmlDocument();
                xml.Load(arq);

                XmlNodeList node = xml.GetElementsByTagName("ftp");
                
                for (int j = 0; j < node.Count; j++)
                {
                    XmlNodeList _childrens = node.Item(j).ChildNodes;
                    // A fresh cFTP per element. Fields missing from the XML keep the constructor's
                    // values, including the server and user used for matching.
                    cFTP f = new cFTP();
                    
                    string emsg = "";

                    for (int i = 0; i < _childrens.Count; i++)
                    {
                        try
                        {
                            switch (_childrens.Item(i).Name)
                            {
                                case "servidor":
                                    f.Servidor = _childrens.Item(i).InnerText;
                                    break;
                                case "usuario":
                                    f.Usuario = _childrens.Item(i).InnerText;
                                    break;
                                case "senha":
                                    f.Senha = _childrens.Item(i).InnerText;
                                    break;
                                case "porta":
                                    // A non-numeric port or retry count is collected into emsg,
                                    // and the account is still saved with the constructor's value.
                                    f.Porta = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "tentativas":
                                    f.NumeroTentativas = Int32.Parse(_childrens.Item(i).InnerText);
                                    break;
                                case "diretorio":
                                    f.Diretorio = _childrens.Item(i).InnerText;
                                    break;
                                case "padrao":
                                    // Only the exact text "Sim" marks an account as the default.
                                    f.Padrao = _childrens.Item(i).InnerText == "Sim";
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            if (emsg != "")
                                emsg = emsg + ", ";

                            emsg = emsg + ex.Message;
                        }
                    }

                    try
                    {
                        // Matching uses the server and user pair, so an account whose user name
                        // changes in the XML is inserted as a second account rather than updating
                        // the old one.
                        if (f.BuscarPeloServidorUsuario(f.Servidor, f.Usuario).Tables[0].Rows.Count == 0)
                        {
                            f.Novo();
                        }
                        else
                        {
                            f.Editar();
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failed account is reported by server and user, and the other accounts
                        // are still processed.
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Conta FTP " + f.Servidor + " - " + f.Usuario + " não foi importada." + System.Environment.NewLine +
                                                                                                                              "Erro: " + ex.Message + System.Environment.NewLine + emsg));
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Returns full paths, under the assembly folder, of the packages marked as downloaded.
        /// Column 1 of the list holds the package name.
        /// </summary>
        public List<string> BuscarPacoteDados()
        {
            List<string> ldir = new List<string>();

            PacotesAtualizacao arq = new PacotesAtualizacao();

            // Uses the same downloaded-only list that Processar iterates. Processar joins the
            // names to Diretorio, whereas this method joins them to the assembly folder.
            DataSet d = arq.CarregarListaSoBaixado();

            string path = pathapp + "\\";

            for (int i = 0; i < d.Tables[0].Rows.Count; i++)
            {
                // Column 1 is turned into text with ToString. A database null gives an empty
                // string, and the entry is then just the assembly folder path.
                ldir.Add(path + d.Tables[0].Rows[i].ItemArray[1].ToString());
            }

            return ldir;
        }

        /// <summary>
        /// Counts the enabled groups, giving the progress total. Example: device and customer
        /// enabled gives 2.
        /// </summary>
        private int TotalProcesso()
        {
            // Only the five selection flags count. vFormaPagamentoImportado is internal state and
            // not part of the total.
            int total = 0;

            if (vflagDispositivo) total = total + 1;
            if (vflagFTP) total = total + 1;
            if (vflagCliente) total = total + 1;
            if (vflagProdutos) total = total + 1;
            if (vflagTipoTransacao) total = total + 1;

            return total;
        }

        
        /// <summary>
        /// Order matters here. Payment forms and terms, then users, come before the device
        /// settings, which reference a payment form. The first failure stops the later steps.
        /// </summary>
        private Boolean ProcessarDispositivo()
        {
            Boolean b = true;

            // Because FormaPagamento is guarded, a later ProcessarCliente in the same package gets
            // true from it without reading the file again.
            if (b) b = FormaPagamento();
            if (b) b = PrazoPagamento();
            if (b) b = Usuario();
            // A locked device or an unmatched device entry makes Dispositivo return false, so this
            // group reports no progress even though users and payment data were saved.
            if (b) b = Dispositivo();

            // Progress only advances on success, so a failed group leaves the progress bar short
            // of the total.
            if (b)
            {
                vprogressoatual = vprogressoatual + 1;
                // Progress carries the finished count and the total. Example: with 3 groups
                // enabled and this one succeeding first, the event carries 1 and 3.
                OnProgressoImportacao(this, new SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs(vprogressoatual, vtotalprocesso));
            }
            
            return b;
        }

        /// <summary>
        /// Towns and price types are imported before customers, which reference them by code.
        /// </summary>
        private Boolean ProcessarCliente()
        {
            Boolean b = true;

            if (b) b = FormaPagamento();
            // When the device group also ran in this package, the flag is already set, so
            // PrazoPagamento reads and saves prazopagamento.xml a second time, updating the same
            // IDs.
            if (b) b = PrazoPagamento();
            if (b) b = Municipios();
            if (b) b = Preco();
            // A failure in any earlier step of this group skips Cliente for this package, and
            // customers are not retried until the package is imported again.
            if (b) b = Cliente();

            if (b)
            {
                vprogressoatual = vprogressoatual + 1;
                OnProgressoImportacao(this, new SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs(vprogressoatual, vtotalprocesso));
            }

            return b;
        }

        /// <summary>
        /// A group with a single step, FTP accounts, that advances progress only when every account
        /// saved.
        /// </summary>
        private Boolean ProcessarFTP()
        {
            Boolean b = true;
            if (b) b = FTP();

            if (b)
            {
                vprogressoatual = vprogressoatual + 1;
                OnProgressoImportacao(this, new SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs(vprogressoatual, vtotalprocesso));
            }

            return b;
        }

        /// <summary>
        /// A group with a single step, products, that advances progress only when no product save
        /// threw. Skipped older updates still count as success.
        /// </summary>
        private Boolean ProcessarProdutos()
        {
            Boolean b = true;
            if (b) b = Produto();

            if (b)
            {
                vprogressoatual = vprogressoatual + 1;
                OnProgressoImportacao(this, new SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs(vprogressoatual, vtotalprocesso));
            }

            return b;
        }

        /// <summary>
        /// A group with a single step, transaction types, that advances progress only when every
        /// type saved.
        /// </summary>
        private Boolean ProcessarTransacao()
        {
            Boolean b = true;
            if (b) b = Transacao();

            if (b)
            {
                vprogressoatual = vprogressoatual + 1;
                OnProgressoImportacao(this, new SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs(vprogressoatual, vtotalprocesso));
            }

            return b;
        }

        /// <summary>
        /// Deletes the local files of the packages marked processed, then marks each one as deleted
        /// locally. A failure on one package is reported and the loop goes on.
        /// </summary>
        private void ApagarPacotesLocais()
        {           
            OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Excluir Pacotes Locais"));

            PacotesAtualizacao pacotes = new PacotesAtualizacao();
            // The processed list includes the packages marked in this run, plus any others already
            // marked processed whose files are still present.
            DataSet d = pacotes.CarregarListaSoProcessado();

            string path = pathapp +  "\\";

            for (int i = 0; i < d.Tables[0].Rows.Count; i++)
            {
                // A package whose file is already gone is skipped, so it is not marked deleted
                // locally by this loop.
                if (File.Exists(path + d.Tables[0].Rows[i].ItemArray[1].ToString()))
                {
                    try
                    {
                        // The file is deleted before the record is updated. If CarregarPacote or
                        // MarcarDeletadoLocal then fails, the file is gone but the package stays
                        // unmarked, and later runs skip it at the File.Exists check.
                        File.Delete(path + d.Tables[0].Rows[i].ItemArray[1].ToString());

                        PacotesAtualizacao p = new PacotesAtualizacao();
                        // Column 0 of the package list is the package ID.
                        p.CarregarPacote(Int32.Parse(d.Tables[0].Rows[i].ItemArray[0].ToString()));
                        p.MarcarDeletadoLocal();
                    }
                    catch (Exception ex)
                    {
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Erro " + ex.Message));
                    }
                }
            }
            try
            {
                // importar is a fixed subfolder of the assembly folder, independent of Diretorio.
                if (Directory.Exists(path + "importar\\"))
                {
                    // Non-recursive delete, so it throws when the folder is not empty. That error
                    // is reported, not raised.
                    Directory.Delete(path + "importar\\");
                }
            }
            catch (Exception ex)
            {
                this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs(ex.Message));
            }
        }

        /// <summary>
        /// Recursively removes the current package folder after its import.
        /// </summary>
        private void ApagarTemporario()
        {
            OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Excluir Arquivos Temporários"));
            try
            {
                // Must run before Processar restores Diretorio. At this point Diretorio is the
                // package subfolder, and with the base folder it would recursively delete that
                // instead.
                Directory.Delete(this.Diretorio, true);
            }
            catch (Exception ex)
            {
                OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Erro " + ex.Message));
            }
        }

        /// <summary>
        /// Clears the previous run's log, so the log only covers the current import.
        /// </summary>
        private void ExcluirLog()
        {
            try
            {
                // Same path that RegistrarLOG builds from pathapp, computed again from the
                // assembly location.
                if (File.Exists(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\log.txt"))
                {
                    File.Delete(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\log.txt");
                }
            }
            catch { }
        }

        /// <summary>
        /// Skipped when no cFTP is given. Errors from the server deletion become history messages
        /// and are not thrown.
        /// </summary>
        private void ApagarPacotesServidor(SFVMobile.RegraNegocio.cFTP cFTP)
        {
            if (cFTP != null)
            {
                try
                {
                    cFTP.ApagarPacotesServidor();
                }
                catch (Exception ex)
                {
                    this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Erro " + ex.Message));
                }
            }
        }

        public void Processar()
        {
            // Passes null, so no server-side package cleanup happens.
            this.Processar(null);
        }

        /// <summary>
        /// Imports every downloaded package, marks each imported one as processed, then removes
        /// local files and, when all were imported and a cFTP is given, the server copies.
        /// </summary>
        public void Processar(SFVMobile.RegraNegocio.cFTP cFTP)
        {
            ExcluirLog();

            // b is shared by all packages. After the first package whose groups throw, no later
            // package is marked processed, and the server cleanup at the end is skipped.
            Boolean b = true;

            // Holds the base folder, because Diretorio is pointed at each package subfolder in
            // turn and restored afterwards.
            string dir = this.Diretorio;

            PacotesAtualizacao pacotes = new PacotesAtualizacao();
            // With an empty list, only the log is cleared: no events are raised and no local or
            // server cleanup runs.
            DataSet _dataset = pacotes.CarregarListaSoBaixado();

            if (_dataset.Tables[0].Rows.Count > 0)
            {
                for (int y = 0; y < _dataset.Tables[0].Rows.Count; y++)
                {
                    // Reset for each package: progress restarts at 0 of the enabled total, and
                    // payment forms become importable again for this package's files.
                    this.vtotalprocesso = this.TotalProcesso();
                    this.vprogressoatual = 0;
                    this.vFormaPagamentoImportado = false;

                    // Each import method reads its XML files from Diretorio, so this points them
                    // at the package folder. Column 1 is the folder name.
                    this.Diretorio = this.Diretorio + "\\" + _dataset.Tables[0].Rows[y].ItemArray[1].ToString();

                    this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Iniciando Importação do Pacote " + this.Diretorio));
                    // An initial event with 0 finished lets subscribers reset to the new package's
                    // total before any group runs.
                    this.OnProgressoImportacao(this, new SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs(this.vprogressoatual, this.vtotalprocesso));

                    // The return values of the groups are ignored here. Individual failures only
                    // appear as history messages; an exception leaves this package and the later
                    // ones unprocessed, to be imported again next time.
                    try
                    {
                        // Groups run in a fixed order: device, customers, FTP, products,
                        // transaction types. The flags only choose which of them run.
                        if (vflagDispositivo)
                        {
                            this.ProcessarDispositivo();
                        }

                        if (vflagCliente)
                        {
                            this.ProcessarCliente();
                        }

                        if (vflagFTP)
                        {
                            this.ProcessarFTP();
                        }

                        if (vflagProdutos)
                        {
                            this.ProcessarProdutos();
                        }

                        if (vflagTipoTransacao)
                        {
                            this.ProcessarTransacao();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only exceptions thrown out of a group reach here, such as an XML file
                        // that fails to load. Per-row failures were already handled inside the
                        // importers.
                        b = false;
                        this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Pacote " + this.Diretorio + " não foi importado." + System.Environment.NewLine + "Erro: " + ex.Message));
                    }

                    if (b)
                    {
                        try
                        {
                            PacotesAtualizacao pa = new PacotesAtualizacao();
                            // Column 0 is the package ID. If parsing it or MarcarProcessado fails,
                            // the error is swallowed and the package stays downloaded, so it is
                            // imported again on the next run.
                            pa.Id = Int32.Parse(_dataset.Tables[0].Rows[y].ItemArray[0].ToString());
                            pa.MarcarProcessado();
                        }
                        catch { }
                    }

                    // The package folder is deleted whatever the outcome; a package not marked
                    // processed keeps its downloaded file, which is unzipped again next time.
                    ApagarTemporario();
                    // Restored after each package, so the next name is appended to the base
                    // folder. Without it, a second package P2 would be looked for under the first
                    // package's folder, as base\P1\P2.
                    this.Diretorio = dir;
                }

                // Runs once after all packages are done, so that every one imported has already
                // been marked processed.
                ApagarPacotesLocais();

                if (b)
                {
                    // Server packages are removed only when no package threw during import, and
                    // only if a cFTP was passed.
                    ApagarPacotesServidor(cFTP);

                    // The closing message is sent only on full success, so it does not appear when
                    // any package failed.
                    this.OnHistoricoImportacao(this, new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs("Importação Finalização."));
                }
            }
        }
    }
}
