/*
 * Models a sales order in memory and moves it to and from the tbPedidos table, together with its
 * list of PedidoItens. Values enter through property setters. With AutoSave on, most header
 * setters also send their field to PedidoTemporario one at a time, and ValorDesconto and
 * PorcentagemDesconto recompute each other under the vfc_origem marker. Novo inserts the header
 * and then writes the items under the new ID, Editar updates the header and reconciles stored
 * items against the list, and CarregarPedido fills every field and the list from the database. The
 * Calcular methods derive totals and quantities either from the list or from stored item rows.
 * Every public ListagemPedidos overload ends in one private overload that passes client 0, a
 * placeholder date and an empty status for any filter left out.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    /// <summary>
    /// Instances hold state: Novo, Editar, MarcarComoEnviado(), the totals and the listing by
    /// seller all act on whatever the fields hold at call time, so a caller sets or loads values
    /// first.
    /// </summary>
    public class Pedido
    {
        #region "Atributos Gerais"

        /// <summary>
        /// Shared by Novo, Editar, Apagar, the listings and MarcarComoEnviado. ValoresDefault reads
        /// its defaults from a separate local instance, not from this one.
        /// </summary>
        tbPedidos tb = new tbPedidos();

        /// <summary>
        /// IDCliente's setter reads 0 here as an order not yet inserted. Novo writes the new ID
        /// back only when AutoSave is on, and CarregarPedido sets it to the loaded ID.
        /// </summary>
        int vid;
        int vid_cliente;
        int vid_vendedor;
        DateTime vdata_criacao;
        DateTime vdata_finalizacao;
        DateTime vdata_envio;

        string vcomprador;
        int vidformapagamento;
        int vprazopagamento;
        /// <summary>
        /// QTDProdutos and QTDVolumes are filled by CalcularQuantidadeProdutosEItens. ValidarDados
        /// requires each to be at least 1 unless the status is Pendente.
        /// </summary>
        float vqtdprodutos;
        float vqtdvolumes;
        /// <summary>
        /// Compared with vvalor_desconto in VerificarPrecoMinimo; the Calcular methods fill it from
        /// the items' minimum prices.
        /// </summary>
        double vvalor_minimo;
        double vvalor_bruto;
        /// <summary>
        /// Holds the order value after the percentage discount. The Calcular methods store the
        /// discounted total here, and a zero or negative percentage makes PorcentagemDesconto copy
        /// the gross value into it.
        /// </summary>
        double vvalor_desconto;
        /// <summary>
        /// Kept consistent with vvalor_desconto by the two discount setters; fields written
        /// directly by other methods skip that link.
        /// </summary>
        float vporcentagem_desconto;

        string vobs;

        #endregion

        #region "Atributos Gerais"

        /// <summary>
        /// When true, nine setters send their new value to PedidoTemporario: IDCliente (only before
        /// the first insert), Comprador, IdFormapagamento, PrazoPagamento, ValorMinimo, ValorBruto,
        /// ValorDesconto, PorcentagemDesconto and Observacoes. It also makes Novo keep the new ID
        /// instead of resetting the fields.
        /// </summary>
        public bool AutoSave
        {
            get { return vAutoSave; }
            set { vAutoSave = value; }
        }

        public int ID
        {
            get { return vid; }
            // Not autosaved. ID and vid are the same value, so Apagar and MarcarComoEnviado() act
            // on whatever is set here.
            set { vid = value; }
        }

        public int IDCliente
        {
            get { return vid_cliente; }
            // The client autosaves only while the order has no ID yet, that is, before its first
            // insert.
            set { vid_cliente = value; if (AutoSave && vid == 0) { AutoSaving("id_cliente", "" + vid_cliente); }; }
        }

        public int IDVendedor
        {
            get { return vid_vendedor; }
            // Not autosaved; ListagemPedidosNaoEnviados reads it as the seller filter.
            set { vid_vendedor = value; }
        }

        public DateTime DataCriacao
        {
            get { return vdata_criacao; }
            set { vdata_criacao = value; }
        }

        public DateTime DataFinalizacao
        {
            get { return vdata_finalizacao; }
            set { vdata_finalizacao = value; }
        }

        public DateTime DataEnvio
        {
            get { return vdata_envio; }
            set { vdata_envio = value; }
        }

        public string Comprador
        {
            get { return vcomprador; }
            // The text is sent as it stands, so a null buyer passes null to AutoSaving.
            set { vcomprador = value; if (AutoSave) { AutoSaving("comprador", vcomprador); }; }
        }

        public int IdFormapagamento
        {
            get { return vidformapagamento; }
            // The empty-string concatenation turns the number into text through its ToString.
            set { vidformapagamento = value; if (AutoSave) { AutoSaving("id_formapagamento", "" + vidformapagamento); }; }
        }

        public int PrazoPagamento
        {
            get { return vprazopagamento; }
            set { vprazopagamento = value; if (AutoSave) { AutoSaving("prazopagamento", "" + vprazopagamento); }; }
        }

        public float QTDProdutos
        {
            get { return vqtdprodutos; }
            set { vqtdprodutos = value; }
        }

        public float QTDVolumes
        {
            get { return vqtdvolumes; }
            set { vqtdvolumes = value; }
        }

        public double ValorMinimo
        {
            get { return vvalor_minimo; }
            // A double becomes text through ToString, so its decimal separator follows the current
            // culture.
            set { vvalor_minimo = value; if (AutoSave) { AutoSaving("valor_minimo", "" + vvalor_minimo); }; }
        }

        public double ValorBruto
        {
            get { return vvalor_bruto; }
            set { vvalor_bruto = value; if (AutoSave) { AutoSaving("valor_bruto", "" + vvalor_bruto); }; }
        }

        public double ValorDesconto
        {
            get { return vvalor_desconto; }
            // Example with gross 200: setting 180 here marks the origin PreçoUnitário, stores 180,
            // then sets the percentage from Calculos.CalcularDesconto(200, 180), clears the marker
            // and autosaves 180.
            set
            {
                // A marker that is already set means PorcentagemDesconto is running and called
                // this setter; the marker is left as it is.
                if (vfc_origem == enumeradores.OrigemAcao.Nulo)
                {
                    vfc_origem = enumeradores.OrigemAcao.PreçoUnitário;
                }

                vvalor_desconto = value;

                if (vfc_origem == enumeradores.OrigemAcao.PreçoUnitário)
                {
                    // Runs only when this setter started the chain; when reached from
                    // PorcentagemDesconto the origin is Desconto, so the percentage the caller
                    // just set is kept and not recomputed from the price.
                    CalcularDescontoPeloPreco();
                    // Cleared only here and in PorcentagemDesconto, so the next independent change
                    // starts from Nulo.
                    vfc_origem = enumeradores.OrigemAcao.Nulo;
                }

                // Autosaves on both paths, including when PorcentagemDesconto called this setter.
                if (AutoSave) { AutoSaving("valor_desconto", "" + vvalor_desconto); };
            }
        }

        public float PorcentagemDesconto
        {
            get { return vporcentagem_desconto; }
            // Example with gross 200 and ArredondarDesconto false: setting 10 marks the origin
            // Desconto and sets ValorDesconto to CalcularPrecoLiquido(200, 10). The ValorDesconto
            // setter sees the Desconto origin and leaves the 10 as it is. The marker is then
            // cleared and 10 is autosaved.
            set
            {
                if (vfc_origem == enumeradores.OrigemAcao.Nulo)
                {
                    vfc_origem = enumeradores.OrigemAcao.Desconto;
                }

                // Kept so that the catch can return the percentage to its value before this call.
                float porc_anterior = vporcentagem_desconto;
                vporcentagem_desconto = value;

                try
                {
                    if (vporcentagem_desconto > 0)
                    {
                        if (varredondadesconto)
                        {
                            // The returned CalculosValores carries both a net value and a
                            // corrected percentage. Both are written straight into the fields,
                            // skipping the ValorDesconto setter, so valor_desconto is not
                            // autosaved on this path.
                            Calculos.CalculosValores cv = Calculos.CalcularPrecoLiquidoComCorrecaoDesconto(vvalor_bruto, vporcentagem_desconto);

                            vvalor_desconto = cv.ValorLiquido;
                            vporcentagem_desconto = cv.Desconto;
                        }
                        else
                        {
                            // Goes through the ValorDesconto setter, which autosaves the value
                            // but, seeing the Desconto origin, does not recompute the percentage.
                            ValorDesconto = CalcularPrecoPeloDesconto(vporcentagem_desconto, vvalor_bruto);
                        }
                    }
                    else
                    {
                        // A zero or negative percentage means no discount, so the net equals the
                        // gross.
                        vvalor_desconto = vvalor_bruto;
                    }
                }
                catch
                {
                    // The exception is not rethrown; only the percentage is returned to its old
                    // value, and vvalor_desconto keeps whatever the try block had already written.
                    vporcentagem_desconto = porc_anterior;
                }

                // Clears the marker only if this setter set it at the top, so a chain started
                // elsewhere keeps its origin.
                if (vfc_origem == enumeradores.OrigemAcao.Desconto)
                {
                    vfc_origem = enumeradores.OrigemAcao.Nulo;
                }

                // Runs after any rounding correction, so the corrected percentage is what gets
                // saved.
                if (AutoSave) { AutoSaving("porcentagem_desconto", "" + vporcentagem_desconto); };
            }
        }

        enumeradores.StatusPedido vstatus = enumeradores.StatusPedido.Aberto;
        /// <summary>
        /// Not autosaved. Novo and Editar store vstatus.ToString(), and loading parses that text
        /// back through StringToEnum, so the stored text is the enum member name.
        /// </summary>
        public enumeradores.StatusPedido Status
        {
            get { return vstatus; }
            set { vstatus = value; }
        }

        /// <summary>
        /// Unknown text leaves the status as Aberto, the default here.
        /// </summary>
        public string StringToEnum
        {
            set
            {
                enumeradores.StatusPedido status = enumeradores.StatusPedido.Aberto;
                // A null value matches no case either, so it also yields Aberto.
                switch (value)
                {
                    case "Pendente": status = enumeradores.StatusPedido.Pendente; break;
                    case "Aberto": status = enumeradores.StatusPedido.Aberto; break;
                    case "Finalizado": status = enumeradores.StatusPedido.Finalizado; break;
                    case "Enviado": status = enumeradores.StatusPedido.Enviado; break;
                    case "Cancelado": status = enumeradores.StatusPedido.Cancelado; break;
                    case "Indefinido": status = enumeradores.StatusPedido.Indefinido; break;
                }
                vstatus = status;
            }
        }

        /// <summary>
        /// On by default, which makes PorcentagemDesconto use the correcting calculation instead of
        /// the ValorDesconto setter.
        /// </summary>
        bool varredondadesconto = true;
        /// <summary>
        /// Marks which discount setter started the current change. It is Nulo between changes, so
        /// each setter can tell whether it was called by the other.
        /// </summary>
        enumeradores.OrigemAcao vfc_origem = enumeradores.OrigemAcao.Nulo;

        public string Observacoes
        {
            get { return vobs; }
            set { vobs = value; if (AutoSave) { AutoSaving("obs", vobs); }; }
        }

        public bool ArredondarDesconto
        {
            get { return varredondadesconto; }
            set { varredondadesconto = value; }
        }

        /// <summary>
        /// The list that Novo and Editar persist, CarregarPedido refills and getTipoTransacao
        /// reads. The getter returns this live object, so items a caller adds to it are what gets
        /// saved.
        /// </summary>
        List<PedidoItens> vItensPedido = new List<PedidoItens>();
        public List<PedidoItens> ItensPedido
        {
            get { return vItensPedido; }
            set
            {
                // The old list is emptied only when another list replaces it.
                if (value != vItensPedido)
                    vItensPedido.Clear();
                // The old list was emptied in place above, so any other reference to it now sees
                // it empty.
                vItensPedido = value;
            }
        }

        /// <summary>
        /// DescricaoFormaPagamento, NomeCliente and DescricaoPrazoPagamento are read-only. Only
        /// CarregarPedido fills them from the joined columns, and ValoresDefault empties them.
        /// </summary>
        string vDescricaoFormaPagamento = "";
        public string DescricaoFormaPagamento
        {
            get { return vDescricaoFormaPagamento; }
        }

        string vNomeCliente = "";
        public string NomeCliente
        {
            get { return vNomeCliente; }
        }

        string vDescricaoPrazoPagamento = "";
        public string DescricaoPrazoPagamento
        {
            get { return vDescricaoPrazoPagamento; }
        }

        #endregion

        #region "Métodos Get/Set"

        bool vAutoSave = false;
        /// <summary>
        /// Only the TipoTransacao setter writes this. Novo and Editar apply it to the items when it
        /// is above 0, and -1 is the unset value.
        /// </summary>
        int vtipotransacao = -1;
        public int TipoTransacao
        {
            // The getter ignores vtipotransacao and reports the first item's type. For example,
            // setting 1 on an order with no items still reads back as -1.
            get
            {
                return getTipoTransacao();
            }
            set { vtipotransacao = value; }
        }
        
        /// <summary>
        /// Tipo da Transacao Atualmente.
        /// </summary>
        /// <returns>0 - Venda, 1 - Troca</returns>
        int getTipoTransacao()
        {
            int Retorno = -1;

            if (vItensPedido.Count > 0)
            {
                // Only the first item is consulted; the other items' types do not affect the
                // result.
                Retorno = vItensPedido[0].TipoTransacao;
            }

            return Retorno;
        }

        #endregion

        #region "Construtor"
        public Pedido()
        {
            // Every field therefore starts from the defaults of a fresh tbPedidos.
            ValoresDefault();
        }
        #endregion

        #region "Métodos Básicos"

        /// <summary>
        /// Each tracked field goes to PedidoTemporario as a name and value pair of text. The
        /// rethrow keeps only the message.
        /// </summary>
        void AutoSaving(string Campo, string Valor)
        {
            try
            {
                // A new PedidoTemporario is created for each field, so nothing is kept between
                // calls.
                PedidoTemporario pt = new PedidoTemporario();
                pt.AdicionarDadosPedido(Campo, Valor);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The order is acceptable when the net value is not below the summed minimum price.
        /// </summary>
        bool VerificarPrecoMinimo()
        {
            bool Retorno = true;

            // Example: a minimum of 50.00 with a net of 48.00 gives false, and a net of exactly
            // 50.00 gives true.
            if (vvalor_desconto < vvalor_minimo)
            {
                Retorno = false;
            }

            return Retorno;
        }

        /// <summary>
        /// Resets every field from a fresh tbPedidos, including the lookup descriptions, without
        /// touching the item list.
        /// </summary>
        public void ValoresDefault()
        {
            // This local shadows the tb field, so the instance used for saving keeps the values
            // Novo or Editar last assigned to it.
            tbPedidos tb = new tbPedidos();

            vid = tb.ID;
            vid_cliente = tb.IDCliente;
            vid_vendedor = tb.IDVendedor;
            vdata_criacao = tb.DataCriacao;
            vdata_finalizacao = tb.DataFinalizacao;
            vdata_envio = tb.DataEnvio;
            vcomprador = tb.Comprador;
            vidformapagamento = tb.IdFormapagamento;
            vprazopagamento = tb.PrazoPagamento;
            vqtdprodutos = tb.QTDProdutos;
            vqtdvolumes = tb.QTDVolumes;
            vvalor_minimo = tb.ValorMinimo;
            vvalor_bruto = tb.ValorBruto;
            vvalor_desconto = tb.ValorDesconto;
            vporcentagem_desconto = tb.PorcentagemDesconto;
            // Goes through StringToEnum, so a default status text that matches no member becomes
            // Aberto.
            StringToEnum = tb.Status;
            vobs = tb.Obs;
            // These three come only from CarregarPedido's joined columns, so they are emptied here
            // and not read from tb.
            vDescricaoFormaPagamento = "";
            vNomeCliente = "";
            vDescricaoPrazoPagamento = "";
        }

        /// <summary>
        /// Each failing rule throws an ArgumentException carrying a user message rather than
        /// returning false, so callers see true or an exception. Pending orders may have no
        /// products or volumes.
        /// </summary>
        private bool ValidarDados()
        {
            // The rules run in this order: client, seller, payment form, products, volumes,
            // minimum, gross, net and percentage. The first failure ends the check.
            bool Retorno = true;

            #region "Primária"

            if (Retorno)
            {
                // Only negative IDs fail, so 0 for client, seller or payment form passes.
                if (vid_cliente < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Informe o Cliente.");
                }
            }

            if (Retorno)
            {
                if (vid_vendedor < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Informe o Vendedor.");
                }
            }

            if (Retorno)
            {
                if (vidformapagamento < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Informe a Forma de Pagamento.");
                }
            }

            if (Retorno)
            {
                // Products are compared as a float; any order that is not Pendente needs at least
                // 1.
                if ((vstatus != enumeradores.StatusPedido.Pendente) && (vqtdprodutos < 1))
                {
                    Retorno = false;
                    throw new ArgumentException("O Pedido precisa ter ao menos um produto.");
                }
            }

            if (Retorno)
            {
                // Volumes are the summed item quantities. For example, a single item of quantity
                // 0.5 gives 0.5, which is rejected unless the order is Pendente.
                if ((vstatus != enumeradores.StatusPedido.Pendente) && (vqtdvolumes < 1))
                {
                    Retorno = false;
                    throw new ArgumentException("Os Produtos precisam ter a quantidade válida.");
                }
            }

            if (Retorno)
            {
                // This rule and the three after it reject only negative values; zero passes.
                if (vvalor_minimo < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Valor Mínimo não informado.");
                }
            }

            if (Retorno)
            {
                if (vvalor_bruto < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Valor Bruto não informado.");
                }
            }

            if (Retorno)
            {
                if (vvalor_desconto < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Valor Desconto não informado.");
                }
            }

            if (Retorno)
            {
                if (vporcentagem_desconto < 0)
                {
                    Retorno = false;
                    throw new ArgumentException("Porcentagem de Desconto não informado.");
                }
            }
            #endregion

            return Retorno;
        }

        /// <summary>
        /// Inserts the header, takes the last table index as the new ID, and writes the items under
        /// that ID.
        /// </summary>
        public bool Novo()
        {
            // ValidarDados runs outside the try, so its ArgumentException reaches the caller
            // unwrapped, while errors inside the try are rewrapped with their message only.
            bool Retorno = false;

            if (ValidarDados())
            {
                try
                {
                    tb.IDCliente = vid_cliente;
                    tb.IDVendedor = vid_vendedor;
                    // The creation date is stamped with the current time. Finalization and send
                    // dates are not copied, and neither is vid.
                    tb.DataCriacao = DateTime.Now;
                    tb.Comprador = vcomprador;
                    tb.IdFormapagamento = vidformapagamento;
                    tb.PrazoPagamento = vprazopagamento;
                    tb.QTDProdutos = vqtdprodutos;
                    tb.QTDVolumes = vqtdvolumes;
                    tb.ValorMinimo = vvalor_minimo;
                    tb.ValorBruto = vvalor_bruto;
                    tb.ValorDesconto = vvalor_desconto;
                    tb.PorcentagemDesconto = vporcentagem_desconto;
                    // Stored as the enum member name, which StringToEnum reads back on load.
                    tb.Status = vstatus.ToString();
                    tb.Obs = vobs;

                    // When Insert returns false, no items are written and no ID is assigned.
                    Retorno = tb.Insert();

                    if (Retorno)
                    {
                        // MeuIDPedido returns the last index in the table, so it assumes no other
                        // insert happens between tb.Insert and this call.
                        int ultimo = MeuIDPedido();
                        // Used only for the count and the delete below; each item saves itself.
                        PedidoItens pi = new PedidoItens();
                        // Clears any items already filed under this ID before the current list is
                        // written, so none are duplicated.
                        if (pi.ContadorItensPedido(ultimo) > 0)
                        {
                            pi.ApagarItensPedido(ultimo);
                        }

                        for (int i = 0; i < vItensPedido.Count; i++)
                        {
                            // Every item is given the new order ID before its own insert.
                            vItensPedido[i].IDPedido = ultimo;
                            // A TipoTransacao picked for the order (above 0) overrides the type of
                            // each item; 0 means none was picked.
                            if (vtipotransacao > 0)
                            {
                                vItensPedido[i].TipoTransacao = vtipotransacao;
                            }
                            // Each item runs its own insert, so items are saved one at a time
                            // after the header.
                            vItensPedido[i].Novo();
                        }

                        // With autosave on, the object keeps the new ID so later edits target this
                        // order. Otherwise all fields are reset after the insert, but the item
                        // list is not.
                        if (AutoSave)
                        {
                            vid = ultimo;
                        }
                    }

                    // This runs whether or not Insert succeeded, as long as nothing threw.
                    if (!AutoSave)
                    {
                        ValoresDefault();
                    }
                }
                catch (Exception x)
                {
                    // Only the message survives; the original exception type is replaced by
                    // ArgumentException.
                    throw new ArgumentException(x.Message);
                }
            }
            return Retorno;
        }

        /// <summary>
        /// Reconciles items against the database. Stored items missing from the list are deleted,
        /// matching ones are updated, and list items with no stored row are inserted.
        /// </summary>
        public bool Editar()
        {
            bool Retorno = false;

            if (ValidarDados())
            {
                try
                {
                    // The row is addressed by vid. Client, seller and creation date are not sent,
                    // so they keep their stored values.
                    tb.ID = vid;
                    tb.Comprador = vcomprador;
                    tb.IdFormapagamento = vidformapagamento;
                    tb.PrazoPagamento = vprazopagamento;
                    tb.QTDProdutos = vqtdprodutos;
                    tb.QTDVolumes = vqtdvolumes;
                    tb.ValorMinimo = vvalor_minimo;
                    tb.ValorBruto = vvalor_bruto;
                    tb.ValorDesconto = vvalor_desconto;
                    tb.PorcentagemDesconto = vporcentagem_desconto;
                    tb.Status = vstatus.ToString();
                    tb.Obs = vobs;

                    Retorno = tb.Update();

                    if (Retorno)
                    {
                        #region "Tratando Itens"
                        // Example: stored items 1, 2 and 3, with a list holding 2, 3 and a new
                        // item. Item 1 is deleted, 2 and 3 are updated and dropped from the copy,
                        // and the leftover new item is inserted below.
                        DataSet ds = new PedidoItens().ListagemItensPorPedido(vid);
                        // A copy, so the Remove calls below leave ItensPedido itself whole.
                        List<PedidoItens> lstitens = new List<PedidoItens>(vItensPedido);

                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Column 0 of the item listing holds the item ID.
                            PedidoItens aux = ExisteItemPedido(int.Parse(ds.Tables[0].Rows[i].ItemArray[0].ToString()));
                            if (aux == null)
                            {
                                aux = new PedidoItens();
                                aux.ID = int.Parse(ds.Tables[0].Rows[i].ItemArray[0].ToString());
                                // A stored row with no list entry is deleted by its ID.
                                aux.Apagar(aux.ID);
                            }
                            else
                            {
                                // A matched item is tied to this order before its update.
                                aux.IDPedido = vid;
                                // The same override as in Novo: a chosen order type above 0
                                // replaces the item's own type.
                                if (vtipotransacao > 0)
                                {
                                    aux.TipoTransacao = vtipotransacao;
                                }
                                aux.Editar();
                            }

                            // When aux is a fresh object used only for deletion, it is not in the
                            // list, so Remove does nothing.
                            lstitens.Remove(aux);
                        }

                        // What remains in the copy are list items that matched no stored row, and
                        // each is inserted as new.
                        for (int i = 0; i < lstitens.Count; i++)
                        {
                            lstitens[i].IDPedido = vid;
                            lstitens[i].Novo();
                        }

                        #endregion
                    }
                }
                catch (Exception x)
                {
                    throw new ArgumentException(x.Message);
                }
            }

            return Retorno;
        }

        /// <summary>
        /// Items are removed before the header. Any failure returns false and swallows the
        /// exception, so a partial delete can go unreported.
        /// </summary>
        public bool Apagar()
        {
            bool Retorno = true;

            try
            {
                PedidoItens pi = new PedidoItens();
                // ID reads vid, so items and header refer to the same order.
                pi.ApagarItensPedido(ID);

                tb.Delete(vid);
            }
            catch
            {
                Retorno = false;
            }

            return Retorno;
        }

        public void MarcarComoEnviado()
        {
            // Uses the current vid; the fields in memory are not changed.
            MarcarComoEnviado(vid);
        }
        /// <summary>
        /// Works on any order ID without loading it, so vstatus and vdata_envio on this object stay
        /// as they were.
        /// </summary>
        public void MarcarComoEnviado(int pid)
        {
            // Sets the send date to now and the status to Enviado. A false result from the table
            // layer becomes an exception.
            if (!tb.UpdateMarcadorEnvio(pid, DateTime.Now, enumeradores.StatusPedido.Enviado.ToString()))
            {
                throw new ArgumentException("Pedido não marcado.");
            }
        }

        /// <summary>
        /// Returns the last matching item, or null when none has this ID.
        /// </summary>
        public PedidoItens ExisteItemPedido(int pid)
        {
            PedidoItens Retorno = null;

            for (int i = 0; i < vItensPedido.Count; i++)
            {
                if (vItensPedido[i].ID == pid)
                {
                    Retorno = vItensPedido[i];
                }
            }

            return Retorno;
        }

        public DataSet ListagemPedidos()
        {
            // Returns the raw DataSet; no field of this object changes. CarregarDadosPedido below
            // does the same for one ID.
            return tb.SelectAll();
        }

        public DataSet CarregarDadosPedido(int pid)
        {
            return tb.SelectById(pid);
        }

        /// <summary>
        /// Reads the header by column position 0 to 19, where 17 to 19 are display names joined in
        /// by the query. It throws if the order does not exist. Items are then loaded one by one
        /// through CarregarItem.
        /// </summary>
        public void CarregarPedido(int pid)
        {
            // Fields are assigned in order, so if a parse throws partway, the fields before it
            // already hold the new values.
            DataSet ds = tb.SelectById(pid);

            vid = pid;
            vid_cliente = int.Parse(ds.Tables[0].Rows[0].ItemArray[1].ToString());
            vid_vendedor = int.Parse(ds.Tables[0].Rows[0].ItemArray[2].ToString());
            // The dates are parsed from their text form, which depends on the current culture in
            // both directions.
            vdata_criacao = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[3].ToString());
            vdata_finalizacao = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[4].ToString());
            vdata_envio = DateTime.Parse(ds.Tables[0].Rows[0].ItemArray[5].ToString());
            vcomprador = ds.Tables[0].Rows[0].ItemArray[6].ToString();
            vidformapagamento = int.Parse(ds.Tables[0].Rows[0].ItemArray[7].ToString());
            vprazopagamento = int.Parse(ds.Tables[0].Rows[0].ItemArray[8].ToString());
            vqtdprodutos = float.Parse(ds.Tables[0].Rows[0].ItemArray[9].ToString());
            vqtdvolumes = float.Parse(ds.Tables[0].Rows[0].ItemArray[10].ToString());
            vvalor_minimo = double.Parse(ds.Tables[0].Rows[0].ItemArray[11].ToString());
            vvalor_bruto = double.Parse(ds.Tables[0].Rows[0].ItemArray[12].ToString());
            vvalor_desconto = double.Parse(ds.Tables[0].Rows[0].ItemArray[13].ToString());
            vporcentagem_desconto = float.Parse(ds.Tables[0].Rows[0].ItemArray[14].ToString());
            // Unrecognised status text loads as Aberto.
            StringToEnum = ds.Tables[0].Rows[0].ItemArray[15].ToString();
            vobs = ds.Tables[0].Rows[0].ItemArray[16].ToString();
            vNomeCliente = ds.Tables[0].Rows[0].ItemArray[17].ToString();
            vDescricaoFormaPagamento = ds.Tables[0].Rows[0].ItemArray[18].ToString();
            vDescricaoPrazoPagamento = ds.Tables[0].Rows[0].ItemArray[19].ToString();

            #region "Carregar Itens"

            PedidoItens pi = new PedidoItens();
            DataSet ditens = pi.ListagemItensPorPedido(pid);

            // The existing list object is emptied in place, so other references to it see the
            // reload.
            vItensPedido.Clear();
            // The list is sized to the item count before the items are added.
            vItensPedido.Capacity = ditens.Tables[0].Rows.Count;

            for (int i = 0; i < ditens.Tables[0].Rows.Count; i++)
            {
                PedidoItens item = new PedidoItens();
                // One listing query, then one CarregarItem load per item; column 0 holds the item
                // ID.
                item.CarregarItem(int.Parse(ditens.Tables[0].Rows[i].ItemArray[0].ToString()));
                vItensPedido.Add(item);
            }

            #endregion

        }

        /// <summary>
        /// Uses IDVendedor, which must be set before this call.
        /// </summary>
        public DataSet ListagemPedidosNaoEnviados()
        {
            // Pending is the filter. The two-argument overload fills in client 0, the placeholder
            // dates and the status text.
            return ListagemPedidos(IDVendedor, enumeradores.StatusPedido.Pendente);
        }

        public DataSet ListagemPedidosCliente(int pidcliente)
        {
            // Filters by client only, through a separate table query.
            return tb.SelectByIdCliente(pidcliente);
        }

        /// <summary>
        /// Obtém uma lista filtrada de acordo com o Vendedor.
        /// </summary>
        /// <param name="IdVendedor">Id do Vendedor.</param>
        /// <returns>Listagem DataSet com pedidos(0 = id pedido, 1 = cliente,2 = data, 3 = datadaultimamodificacao, 4 = dataenvio, 5 = valor final).</returns>
        public DataSet ListagemPedidos(int IdVendedor, int IdCliente, DateTime DataInicial, DateTime DataFinal, enumeradores.StatusPedido Status)
        {
            // Equal start and end dates are treated as a start date only, because the end becomes
            // the placeholder.
            if (DataInicial == DataFinal)
            {
                DataFinal = DateTime.Parse("01/01/1900");
            }

            // Picks among the overloads by which filters are present: client when nonzero, start
            // date, end date, and status unless Indefinido. Each branch calls the overload that
            // fills the missing filters back with the same placeholders.
            if (IdCliente != 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal != DateTime.Parse("01/01/1900") && Status != enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, IdCliente, DataInicial, DataFinal, Status.ToString());
            }
            else if (IdCliente != 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal != DateTime.Parse("01/01/1900") && Status == enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, IdCliente, DataInicial, DataFinal);
            }
            else if (IdCliente != 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal == DateTime.Parse("01/01/1900") && Status != enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, IdCliente, DataInicial, Status);
            }
            else if (IdCliente != 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal == DateTime.Parse("01/01/1900") && Status == enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, IdCliente, DataInicial);
            }
            else if (IdCliente != 0 && DataInicial == DateTime.Parse("01/01/1900") && Status != enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, IdCliente, Status);
            }
            else if (IdCliente != 0 && DataInicial == DateTime.Parse("01/01/1900") && Status == enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, IdCliente);
            }
            else if (IdCliente == 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal != DateTime.Parse("01/01/1900") && Status != enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, DataInicial, DataFinal, Status);
            }
            else if (IdCliente == 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal != DateTime.Parse("01/01/1900") && Status == enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, DataInicial, DataFinal);
            }
            else if (IdCliente == 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal == DateTime.Parse("01/01/1900") && Status == enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, DataInicial);
            }
            else if (IdCliente == 0 && DataInicial != DateTime.Parse("01/01/1900") && DataFinal == DateTime.Parse("01/01/1900") && Status != enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, DataInicial, Status);
            }
            else if (IdCliente == 0 && DataInicial == DateTime.Parse("01/01/1900") && Status != enumeradores.StatusPedido.Indefinido)
            {
                return ListagemPedidos(IdVendedor, Status);
            }
            else
            {
                return ListagemPedidos(IdVendedor);
            }
        }

        /// <summary>
        /// The public overloads below fill the filters they leave out with client 0, the
        /// placeholder date and, when no status is given, an empty string.
        /// </summary>
        public DataSet ListagemPedidos(int IdVendedor)
        {
            return ListagemPedidos(IdVendedor, 0, DateTime.Parse("01/01/1900"), DateTime.Parse("01/01/1900"), "");
        }

        public DataSet ListagemPedidos(int IdVendedor, int IdCliente)
        {
            return ListagemPedidos(IdVendedor, IdCliente, DateTime.Parse("01/01/1900"), DateTime.Parse("01/01/1900"), "");
        }

        public DataSet ListagemPedidos(int IdVendedor, int IdCliente, DateTime DataInicial)
        {
            return ListagemPedidos(IdVendedor, IdCliente, DataInicial, DateTime.Parse("01/01/1900"), "");
        }

        public DataSet ListagemPedidos(int IdVendedor, int IdCliente, DateTime DataInicial, enumeradores.StatusPedido Status)
        {
            return ListagemPedidos(IdVendedor, IdCliente, DataInicial, DateTime.Parse("01/01/1900"), Status.ToString());
        }

        public DataSet ListagemPedidos(int IdVendedor, int IdCliente, DateTime DataInicial, DateTime DataFinal)
        {
            return ListagemPedidos(IdVendedor, IdCliente, DataInicial, DataFinal, "");
        }

        public DataSet ListagemPedidos(int IdVendedor, int IdCliente, enumeradores.StatusPedido Status)
        {
            return ListagemPedidos(IdVendedor, IdCliente, DateTime.Parse("01/01/1900"), DateTime.Parse("01/01/1900"), Status.ToString());
        }

        public DataSet ListagemPedidos(int IdVendedor, DateTime DataInicial, DateTime DataFinal, enumeradores.StatusPedido Status)
        {
            return ListagemPedidos(IdVendedor, 0, DataInicial, DataFinal, Status.ToString());
        }

        public DataSet ListagemPedidos(int IdVendedor, DateTime DataInicial, DateTime DataFinal)
        {
            return ListagemPedidos(IdVendedor, 0, DataInicial, DataFinal, "");
        }

        public DataSet ListagemPedidos(int IdVendedor, DateTime DataInicial)
        {
            return ListagemPedidos(IdVendedor, 0, DataInicial, DateTime.Parse("01/01/1900"), "");
        }

        public DataSet ListagemPedidos(int IdVendedor, DateTime DataInicial, enumeradores.StatusPedido Status)
        {
            return ListagemPedidos(IdVendedor, 0, DataInicial, DateTime.Parse("01/01/1900"), Status.ToString());
        }
        /// <summary>
        /// The status is passed as its member name; Indefinido becomes an empty string in the
        /// private overload.
        /// </summary>
        public DataSet ListagemPedidos(int IdVendedor, enumeradores.StatusPedido Status)
        {
            return ListagemPedidos(IdVendedor, 0, DateTime.Parse("01/01/1900"), DateTime.Parse("01/01/1900"), Status.ToString());
        }

        DataSet ListagemPedidos(int IdVendedor, int IdCliente, DateTime DataInicial, DateTime DataFinal, string Status)
        {
            // Indefinido means no status filter and is sent as an empty string.
            if (Status == "Indefinido")
            {
                Status = "";
            }
            // The placeholder values are passed on as they are; tb.Select does the filtering.
            return tb.Select(IdVendedor, IdCliente, DataInicial, DataFinal, Status);
        }

        /// <summary>
        /// Sums price column IndiceCampo multiplied by the quantity in column 8 for each stored
        /// item of this order. Unlike the list-based overloads, it does not filter by transaction
        /// type.
        /// </summary>
        private double TotalizadorGenericoFromDataSet(int IndiceCampo)
        {
            // Reads stored item rows for vid, not the in-memory list, so unsaved changes to the
            // items are not counted.
            double Retorno = 0;

            PedidoItens pi = new PedidoItens();
            DataSet ditens = pi.ListagemItensPorPedido(vid);

            for (int i = 0; i < ditens.Tables[0].Rows.Count; i++)
            {
                // Example: a row with 10.00 in the price column and 3 in column 8 adds
                // Calculos.CalcularTotal(10.00, 3). Both are parsed from text in the current
                // culture.
                Retorno = Retorno + Calculos.CalcularTotal(double.Parse(ditens.Tables[0].Rows[i].ItemArray[IndiceCampo].ToString()), float.Parse(ditens.Tables[0].Rows[i].ItemArray[8].ToString()));
            }

            return Retorno;
        }

        public void CalcularTotal()
        {
            // Column 6 is summed straight into the net field; no order-level percentage is
            // applied, unlike the list overload.
            vvalor_desconto = TotalizadorGenericoFromDataSet(6);
        }

        public void CalcularTotalMinimo()
        {
            // Column 5 is summed as the minimum.
            vvalor_minimo = TotalizadorGenericoFromDataSet(5);
        }

        public void CalcularTotalBruto()
        {
            // Column 4 is summed as the gross.
            vvalor_bruto = TotalizadorGenericoFromDataSet(4);
        }

        /// <summary>
        /// Only Acréscimo items count. Example: two items at 10.00 times 3 and 5.00 times 2 give
        /// 40.00; with a 10 percent discount, that is passed through CalcularPrecoLiquido.
        /// </summary>
        public void CalcularTotal(List<PedidoItens> dsitens)
        {
            double total = 0;

            for (int i = 0; i < dsitens.Count; i++)
            {
                // Items of any other transaction type add nothing to the total.
                if (dsitens[i].ModoTipoTransacao == enumeradores.TipoTransacao.Acréscimo)
                {
                    total = total + Calculos.CalcularTotal(dsitens[i].PrecoDesconto, dsitens[i].Quantidade);
                }
            }

            //Aplicando desconto caso exista
            if (vporcentagem_desconto > 0)
            {
                // The percentage is applied once, to the summed total; zero or below leaves the
                // sum as it is.
                total = CalcularPrecoPeloDesconto(vporcentagem_desconto, total);
            }

            // Written to the field directly, so AutoSave is not triggered.
            vvalor_desconto = total;
        }

        public void CalcularTotalMinimo(List<PedidoItens> dsitens)
        {
            double total = 0;

            for (int i = 0; i < dsitens.Count; i++)
            {
                if (dsitens[i].ModoTipoTransacao == enumeradores.TipoTransacao.Acréscimo)
                {
                    // PrecoMinimo times quantity; no discount is applied to the minimum.
                    total = total + Calculos.CalcularTotal(dsitens[i].PrecoMinimo, dsitens[i].Quantidade);
                }
            }

            vvalor_minimo = total;
        }

        /// <summary>
        /// The gross total uses PrecoDesconto, the item price, and the order-level percentage is
        /// applied only to the net total.
        /// </summary>
        public void CalcularTotalBruto(List<PedidoItens> dsitens)
        {
            double total = 0;

            for (int i = 0; i < dsitens.Count; i++)
            {
                if (dsitens[i].ModoTipoTransacao == enumeradores.TipoTransacao.Acréscimo)
                {
                    // The sum is not discounted and goes straight to the field, with no autosave.
                    total = total + Calculos.CalcularTotal(dsitens[i].PrecoDesconto, dsitens[i].Quantidade);
                }
            }

            vvalor_bruto = total;
        }

        /// <summary>
        /// Irá calcular o valor minímo, bruto e de venda.
        /// </summary>
        /// <param name="dsitens">Itens do Pedido.</param>
        public void CalcularMinimoBrutoVenda(List<PedidoItens> dsitens)
        {
            // In one pass this gives the same three values as CalcularTotalMinimo,
            // CalcularTotalBruto and CalcularTotal with the same list.
            double vminimo = 0, vbruto = 0, vvenda = 0;
            for (int i = 0; i < dsitens.Count; i++)
            {
                if (dsitens[i].ModoTipoTransacao == enumeradores.TipoTransacao.Acréscimo)
                {
                    vminimo = vminimo + Calculos.CalcularTotal(dsitens[i].PrecoMinimo, dsitens[i].Quantidade);
                    vbruto = vbruto + Calculos.CalcularTotal(dsitens[i].PrecoDesconto, dsitens[i].Quantidade);
                }
            }

            if (vporcentagem_desconto > 0)
            {
                vvenda = CalcularPrecoPeloDesconto(vporcentagem_desconto, vbruto);
            }
            else
            {
                vvenda = vbruto;
            }

            // All three are written directly to the fields, so neither discount setter nor
            // autosave runs.
            vvalor_minimo = vminimo;
            vvalor_bruto = vbruto;
            vvalor_desconto = vvenda;
        }

        public void CalcularDescontoPeloPreco()
        {
            // Writes the percentage field directly, with no rounding correction and no autosave;
            // the ValorDesconto setter uses this.
            vporcentagem_desconto = CalcularDescontoPeloPreco(vvalor_desconto, vvalor_bruto);
        }

        public float CalcularDescontoPeloPreco(double valor, double valorbruto)
        {
            // The arguments are swapped here: Calculos takes the gross first, then the net value.
            return Calculos.CalcularDesconto(valorbruto, valor);
        }

        public void CalcularPrecoPeloDesconto()
        {
            // Writes the net field directly from the current percentage and gross, with no
            // autosave.
            vvalor_desconto = CalcularPrecoPeloDesconto(vporcentagem_desconto, vvalor_bruto);
        }

        public double CalcularPrecoPeloDesconto(float desconto, double valorbruto)
        {
            // The gross goes first, then the percentage; PorcentagemDesconto and the list totals
            // use this.
            return Calculos.CalcularPrecoLiquido(valorbruto, desconto);
        }

        public void CalcularQuantidadeProdutosEItens()
        {
            // Counts from stored rows for vid through two PedidoItens queries, not from the
            // in-memory list.
            vqtdprodutos = new PedidoItens().QuantidadeProdutosPedido(vid);
            vqtdvolumes = new PedidoItens().QuantidadeItensPedido(vid);
        }

        /// <summary>
        /// Volumes sum every item quantity, whatever the transaction type, and products count the
        /// list entries, so duplicate products count twice.
        /// </summary>
        public void CalcularQuantidadeProdutosEItens(List<PedidoItens> dsitens)
        {
            float qtd_volume = 0;

            for (int i = 0; i < dsitens.Count; i++)
            {
                qtd_volume = qtd_volume + dsitens[i].Quantidade;
            }

            vqtdvolumes = qtd_volume;
            // Each list entry counts as one product, whatever its transaction type.
            vqtdprodutos = dsitens.Count;
        }

        public int MeuIDPedido()
        {
            // Returns the table's last index. Novo takes it as the ID of the order it just
            // inserted.
            return tb.UltimoIndex();
        }

        #endregion
    }
}
