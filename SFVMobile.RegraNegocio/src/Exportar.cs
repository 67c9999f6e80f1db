/*
 * Exports changed customers and unsent orders to XML files in a working folder, packs that folder
 * into a zip, and later marks the exported records as sent. Processar drives a run: it clears the
 * old log and ensures the folder exists. It then computes the progress total and writes
 * excliente.xml and expedido.xml as the flags allow. Last, it deletes older pct*.zip packages,
 * compresses, and removes the folder. Cliente and Pedidos record the ids they wrote in two lists
 * that AtualizarDados reads, so AtualizarDados must be called on the same instance after
 * Processar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using SFVMobile.RegraNegocio;
using static SFVMobile.RegraNegocio.Eventos;

namespace SFVMobile.RegraNegocio
{
    /// <summary>
    /// Set the public properties before calling Processar; Diretorio, IdPedido and IdVendedor are
    /// read again at each step, not captured once at the start.
    /// </summary>
    public class Exportar
    {
        /// <summary>
        /// The default is the "exportar" folder next to the executing assembly, as ExportarDados
        /// sets it. ApagarTemporario deletes Diretorio recursively, so it must be a folder of its own.
        /// </summary>
        private string vdiretorio = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\exportar";
        
        private int viddsp = 0;
        private bool vflagCliente = false;
        private bool vflagPedidos = false;
        /// <summary>
        /// The first run starts from 2, and Processar replaces this with TotalProcesso's result,
        /// which adds to whatever value is stored here at that moment.
        /// </summary>
        private int vtotalprocesso = 2;
        /// <summary>
        /// Processar resets this to zero, and each finished step raises it by one before a progress
        /// event is sent.
        /// </summary>
        private int vprogressoatual = 0;
        private int vidvendedor = 0;
        /// <summary>
        /// Zero means all unsent orders of the seller are exported; any other value exports only
        /// that order and skips the customer step.
        /// </summary>
        private int vidpedido = 0;
        /// <summary>
        /// Stays null until a run reaches CompactarArquivos.
        /// </summary>
        private String varquivopacote;

        /// <summary>
        /// Ids of customers whose elements were fully written; Cliente clears this list when
        /// writing fails.
        /// </summary>
        private List<Int32> ds_clientes = new List<Int32>();
        private List<Int32> ds_pedidos = new List<Int32>();

        #region Properties

        /// <summary>
        /// Holds a file name only, without a folder: "pct-" plus the device code, "-", the local
        /// time as yyyyMMddHHmmss and ".zip", so device 7 gives pct-7-&lt;14 digits&gt;.zip.
        /// </summary>
        public String ArquivoPacote
        {
            get { return varquivopacote; }
            set { varquivopacote = value; }
        }

        public Int32 IdVendedor
        {
            // Pedidos copies this into Pedido.IDVendedor before listing orders.
            get { return vidvendedor; }
            set { vidvendedor = value; }
        }

        /// <summary>
        /// Codigo do Pedido para exportação individual. (opicional)
        /// </summary>
        public Int32 IdPedido
        {
            // When non-zero, Processar skips the customer export even if ExportarCliente is set,
            // and Pedidos loads this order with CarregarDadosPedido.
            get { return vidpedido; }
            set { vidpedido = value; }
        }

        /// <summary>
        /// Diretorio físico onde salvar os arquivos XML. Caminho Absoluto
        /// </summary>
        public string Diretorio
        {
            // The XML files are written here as excliente.xml and expedido.xml, joined with a
            // backslash, and the whole folder is later compressed and deleted.
            get { return vdiretorio; }
            set { vdiretorio = value; }
        }

        /// <summary>
        /// Identificador unico do Dispositivo
        /// </summary>
        public Int32 CodigoDispositivo
        {
            // Used only to build the package file name.
            get { return viddsp; }
            set { viddsp = value; }
        }

        public Boolean ExportarCliente
        {
            // TotalProcesso counts one progress step for this flag even when IdPedido makes
            // Processar skip the customer export.
            get { return vflagCliente; }
            set { vflagCliente = value; }
        }

        public Boolean ExportarPedidos
        {
            get { return vflagPedidos; }
            set { vflagPedidos = value; }
        }

        #endregion

        #region Events
        public event ProgressoSincronizacaoHandler ProgressoExportacao;

        protected virtual void OnProgressoExportacao(object sender, SincronizarEventArgs e)
        {
            // The event is raised with this instance as sender, whatever sender was passed; with
            // no handler the progress is dropped.
            if (ProgressoExportacao != null)
                this.ProgressoExportacao(this, e);
        }

        /// <summary>
        /// Métodos de comunicação com o ambiente gráfico para atualizar os processos em andamento
        /// </summary>
        public event HistoricoSincronizacaoHandler HistoricoExportacao;

        protected virtual void OnHistoricoExportacao(Object sender, HistoricoSincronizacaoEventArgs e)
        {
            // The log line is written only inside this check, so with no subscriber nothing
            // reaches log.txt.
            if (HistoricoExportacao != null)
            {
                this.HistoricoExportacao(this, e);
                RegistrarLOG(e.msg);
            }
        }

        /// <summary>
        /// Appends "time - text" to log.txt next to the assembly. Any I/O error is swallowed, so
        /// logging never interrupts an export.
        /// </summary>
        private void RegistrarLOG(String txt)
        {
            string sPathLOG = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\log.txt";
            try
            {

                if (!File.Exists(sPathLOG))
                {
                    StreamWriter sw = new StreamWriter(sPathLOG);
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                }

                using (StreamWriter sLog = File.AppendText(sPathLOG))
                {
                    sLog.WriteLine(DateTime.Now.ToString() + " - " + txt);
                }
            }
            catch
            {
                return;
            }
        } 

        #endregion

        /// <summary>
        /// Processo de Exportação da estrutura de Cliente
        /// </summary>
        private void Cliente()
        {
            // Only rows returned by ListagemModificados are exported.
            Clientes objc = new Clientes();
            DataSet ds = objc.ListagemModificados();


            // An empty listing writes no file and records no ids, so the package then holds no
            // excliente.xml.
            if (ds.Tables[0].Rows.Count > 0)
            {
                String diret = this.Diretorio + @"\excliente.xml";
                OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Iniciando exportação de Clientes"));
                try
                {
                    //INICIALIZA O OBJETO PARA CRIAR O ARQUIVO XML.
                    UTF8Encoding encoding = new UTF8Encoding();
                    // There is no WriteStartDocument call, so the file has no XML declaration and
                    // starts directly with the root element.
                    XmlTextWriter oXML = new XmlTextWriter(diret, encoding);

                    //ELEMENTO RAIZ
                    oXML.WriteStartElement("clientes");

                    for (Int32 i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        oXML.WriteStartElement("cliente");
                        for (Int32 j = 0; j < ds.Tables[0].Columns.Count; j++)
                        {
                            // Empty values, including DBNull, whose ToString is empty, are left
                            // out rather than written as empty elements, so a reader must treat a
                            // missing element as empty.
                            if (ds.Tables[0].Rows[i].ItemArray[j].ToString() != "")
                            {
                                // Column names become element names, so every column must have a
                                // name that is valid in XML.
                                oXML.WriteElementString(ds.Tables[0].Columns[j].ColumnName, ds.Tables[0].Rows[i].ItemArray[j].ToString());
                            }
                        }
                        oXML.WriteEndElement();

                        // The first column is taken as the customer id. It must parse as Int32, or
                        // the whole export fails. The id is recorded only after its element has
                        // been written, and the catch drops the ids again, so AtualizarDados marks
                        // only rows of a complete XML.
                        ds_clientes.Add(Int32.Parse(ds.Tables[0].Rows[i].ItemArray[0].ToString()));
                    }
                    oXML.WriteEndElement();
                    oXML.Close();
                }
                catch (Exception ex)
                {
                    ds_clientes.Clear();
                    throw new ArgumentException("Falha ao gerar o XML." + Environment.NewLine + ex.Message);
                }
            }
        }

        /// <summary>
        /// Processo de exportação da estrutura de pedidos
        /// </summary>
        private void Pedidos()
        {
            Pedido objp = new Pedido();
            objp.IDVendedor = vidvendedor;
            DataSet ds;

            // A zero IdPedido lists every unsent order; otherwise only the one order is loaded.
            if (vidpedido == 0)
            {
                ds = objp.ListagemPedidosNaoEnviados();
            }
            else
            {
                ds = objp.CarregarDadosPedido(vidpedido);
            }

            if (ds.Tables[0].Rows.Count > 0)
            {
                string diret = this.Diretorio + @"\expedido.xml";

                OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Iniciando exportação de Pedidos"));
                try
                {
                    //INICIALIZA O OBJETO PARA CRIAR O ARQUIVO XML.
                    UTF8Encoding encoding = new UTF8Encoding();
                    XmlTextWriter oXML = new XmlTextWriter(diret, encoding);

                    //ELEMENTO RAIZ
                    oXML.WriteStartElement("pedidos");

                    for (Int32 i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        oXML.WriteStartElement("pedido");
                        for (Int32 j = 0; j < ds.Tables[0].Columns.Count; j++)
                        {
                            if (ds.Tables[0].Rows[i].ItemArray[j].ToString() != "")
                            {
                                String valor = ds.Tables[0].Rows[i].ItemArray[j].ToString();
                                // The three date columns go through
                                // Converter.DataHora.PadraoBrasil; every other column is written
                                // as its plain ToString value.
                                switch (ds.Tables[0].Columns[j].ColumnName)
                                {
                                    case "data_criacao":
                                        valor = Converter.DataHora.PadraoBrasil(ds.Tables[0].Rows[i].ItemArray[j].ToString());
                                        break;
                                    case "data_finalizacao":
                                        valor = Converter.DataHora.PadraoBrasil(ds.Tables[0].Rows[i].ItemArray[j].ToString());
                                        break;
                                    case "data_envio":
                                        valor = Converter.DataHora.PadraoBrasil(ds.Tables[0].Rows[i].ItemArray[j].ToString());
                                        break;
                                }

                                oXML.WriteElementString(ds.Tables[0].Columns[j].ColumnName, valor);
                            }
                        }

                        PedidoItens objpi = new PedidoItens();
                        // The first column is taken as the order id, and it is used to load the
                        // items nested inside this order.
                        Int32 ID = Int32.Parse(ds.Tables[0].Rows[i].ItemArray[0].ToString());
                        DataSet dsitem = objpi.ListagemItensPorPedido(ID);

                        // The itens element is written even when the order has no items, so each
                        // pedido has an itens child, empty or not.
                        oXML.WriteStartElement("itens");
                        for (Int32 x = 0; x < dsitem.Tables[0].Rows.Count; x++)
                        {
                            oXML.WriteStartElement("item");
                            for (Int32 j = 0; j < dsitem.Tables[0].Columns.Count; j++)
                            {
                                if (dsitem.Tables[0].Rows[x].ItemArray[j].ToString() != "")
                                {
                                    String valorItem = dsitem.Tables[0].Rows[x].ItemArray[j].ToString();

                                    switch (dsitem.Tables[0].Columns[j].ColumnName)
                                    {
                                        case "desconto_porcentual":
                                            // A dot becomes a comma, so "12.5" is written as
                                            // "12,5"; only this item column is changed.
                                            valorItem = valorItem.Replace(".", ",");
                                            break;
                                    }


                                    oXML.WriteElementString(dsitem.Tables[0].Columns[j].ColumnName, valorItem);
                                }
                            }
                            oXML.WriteEndElement();
                        }
                        oXML.WriteEndElement();

                        // This closes pedido after itens, so the items stay nested inside their
                        // order.
                        oXML.WriteEndElement();

                        // The order id is recorded only after its whole element, items included,
                        // has been written; the catch clears the list so AtualizarDados marks
                        // nothing from a failed file.
                        ds_pedidos.Add(Int32.Parse(ds.Tables[0].Rows[i].ItemArray[0].ToString()));
                    }
                    oXML.WriteEndElement();
                    oXML.Close();
                }
                catch (Exception ex)
                {
                    ds_pedidos.Clear();
                    throw new ArgumentException("Falha ao gerar o XML." + Environment.NewLine + ex.Message);
                }
            }
        }

        private void ProcessarCliente()
        {
            // An export failure is reported through the history event, the partly written files are
            // deleted, and the failure is rethrown, so Processar stops before building the package
            // and the caller sees the failure.
            try
            {
                Cliente();
                this.vprogressoatual += 1;
                OnProgressoExportacao(this, new SincronizarEventArgs(this.vprogressoatual, this.vtotalprocesso));
            }
            catch (Exception ex)
            {
                OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Erro: " + ex.Message));
                ApagarTemporario();
                throw;
            }

        }

        /// <summary>
        /// Uses the same reporting, cleanup and rethrow as ProcessarCliente; the cleanup also
        /// deletes an excliente.xml written by an earlier successful customer step.
        /// </summary>
        private void ProcessarPedido()
        {
            try
            {
                Pedidos();
                this.vprogressoatual += 1;
                OnProgressoExportacao(this, new SincronizarEventArgs(this.vprogressoatual, this.vtotalprocesso));
            }
            catch (Exception ex)
            {
                OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Erro: " + ex.Message));
                ApagarTemporario();
                throw;
            }
            
        }

        /// <summary>
        /// Deletes Diretorio itself together with all its contents, and the next Processar creates
        /// it again.
        /// </summary>
        private void ApagarTemporario()
        {
            OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Excluir Arquivos Temporários"));
            try
            {
                Directory.Delete(this.Diretorio, true);
            }
            catch (Exception erro)
            {
                // Deletion errors are reported and swallowed, so in the failure paths the original
                // exception is still the one rethrown.
                OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Erro " + erro.Message));
            }
        }

        private Int32 TotalProcesso()
        {
            // Adds one step per flag to the current base; on a first run with both flags set that
            // is 2 + 1 + 1 = 4.
            Int32 total = this.vtotalprocesso;
            if (this.vflagCliente)
                total += 1;
            if (this.vflagPedidos)
                total += 1;
            return total;
        }

        private void CompactarArquivos()
        {

            this.ArquivoPacote = "pct-" + CodigoDispositivo + "-" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip";

            Compressao c = new Compressao();
            OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Criando Pacote de Dados"));
            // The step is counted and reported before ComprimirPacote runs.
            this.vprogressoatual += 1;
            OnProgressoExportacao(this, new SincronizarEventArgs(this.vprogressoatual, this.vtotalprocesso));
            // The whole working folder is compressed, so any file left in it also ends up in the
            // package.
            c.ComprimirPacote(Diretorio, this.ArquivoPacote);
        }

        /// <summary>
        /// Ao criar um pacote, os pacotes anteriores serão apagados.
        /// </summary>
        private void ApagarPacoteAnteriores()
        {
            string sDiretorioCorrente = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Looks for pct*.zip in the assembly folder, not in Diretorio.
            string[] arqs = Directory.GetFiles(sDiretorioCorrente + @"\","pct*.zip");

            if (arqs.Length > 0)
            {
                for (int x = 0; x < arqs.Length; x++)
                {
                    if (File.Exists(arqs[x]))
                    {
                        try
                        {
                            File.Delete(arqs[x]);
                        }
                        catch
                        {
                            // A package that cannot be deleted is skipped and the others are still
                            // tried.
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processar dados
        /// </summary>
        public void Processar()
        {
            //Log Antigo Apagar
            try
            {
                // Removing the old log leaves log.txt with only this run's messages; failures are
                // ignored.
                if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\log.txt"))
                {
                    File.Delete(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\log.txt");
                }
            }
            catch
            { 
            }

            if (!Directory.Exists(this.Diretorio))
            {
                // Creation errors are ignored here.
                try
                {
                    Directory.CreateDirectory(this.Diretorio);
                }
                catch
                {
                }
            }
            // This must run before the first progress event so that handlers receive the new
            // total.
            this.vtotalprocesso = this.TotalProcesso();
            this.vprogressoatual = 0;
            OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Iniciando Exportação dos Dados"));
            OnProgressoExportacao(this, new SincronizarEventArgs(this.vprogressoatual, this.vtotalprocesso));

            // A single-order export never writes customers.
            if (vidpedido == 0 && vflagCliente)
                this.ProcessarCliente();
            
            if (this.vflagPedidos)
                this.ProcessarPedido();
            
            //APAGAR OUTROS ARQUIVOS COMPACTADOS
            this.ApagarPacoteAnteriores();
            //CRIAR PACOTE
            this.CompactarArquivos();
            //APAGAR OS ARQUIVOD TEMPORÁRIOS.
            this.ApagarTemporario();

            OnHistoricoExportacao(this, new HistoricoSincronizacaoEventArgs("Exportação Finalização."));
        }

        /// <summary>
        /// Marcar todos os registro envidado. Esta função será executada sempre depois da confirmação do envio dos dados.
        /// </summary>
        public void AtualizarDados()
        {
            // Each id is marked as sent. The first failure is rethrown and the rest are left
            // unmarked. Records marked before the failure stay marked, so calling this again
            // repeats those calls. A list is cleared only when its export fails, so a second
            // Processar on the same instance adds its ids to those of earlier runs.
            for (Int32 i = 0; i < ds_clientes.Count; i++)
            {
                try
                {
                    Clientes objc = new Clientes();
                    objc.MarcarComoEnviado(ds_clientes[i]);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }
            // Orders are marked only after every customer was marked without failure.
            for (Int32 j = 0; j < ds_pedidos.Count; j++)
            {
                try
                {
                    Pedido objp = new Pedido();
                    objp.MarcarComoEnviado(ds_pedidos[j]);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }
            
        }

    }
}
