/*
 * Runs the order-entry screen for one client. It loads device and client settings, merges them
 * into the rules for this order, and lets the user add, edit and delete items before finalizing,
 * saving and optionally sending the order. Pedido_Load reads Id, IDCliente, IDVendedor and
 * CarregarTemporario, so the caller sets them before the form loads; they decide whether a draft
 * is reloaded, a new order is started or a stored order is opened. Every handler shares the item
 * list DSItens and the business order cPedido with its running totals. The grid is rebuilt from
 * DSItens after each change, so a grid row index is also the DSItens index and the index used for
 * the draft store. While AutoSave is on, each item change is also written to the draft store,
 * which is deleted after a successful save or when a cancel confirms discarding it.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using static SFVMobile.RegraNegocio.Converter;
using SFVMobile.RegraNegocio;
using static SFVMobile.RegraNegocio.enumeradores;
using ItensPedido = SFVMobile.RegraNegocio.ItensPedido;

namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Menu items, the grid's context menu, the Enter key and double-click all lead into a few
    /// shared procedures, so the same action behaves the same way from every entry point.
    /// </summary>
    public class Pedido : Form
    {
        #region Componentes

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem NovoItem_menuItem;
        private System.Windows.Forms.MenuItem NovoProduto_menuItem;
        private System.Windows.Forms.MenuItem PedidoPadrao_menuItem;
        private System.Windows.Forms.MenuItem EditarItem_menuItem;
        private System.Windows.Forms.MenuItem ExcluirItem_menuItem;
        private System.Windows.Forms.MenuItem FinalizarPedido_menuItem;
        private System.Windows.Forms.Label ClienteNome_label;
        private System.Windows.Forms.DataGrid Itens_dataGrid;
        private System.Windows.Forms.Label TotalPedidolabel;
        private System.Windows.Forms.MenuItem Resumo_menuItem;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem ExcluirPedido_menuItem;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;

        /// <summary>
        /// Only builds the controls. All data loading waits for Pedido_Load, so properties set
        /// between construction and showing are seen by the load.
        /// </summary>
        public Pedido()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus, grid and labels and wires their events. Handler names do not follow
        /// item names: Novo Produto calls menuItem4_Click, Pedido Padrão calls menuItem5_Click,
        /// Editar Item calls menuItem6_Click, Excluir Item calls menuItem7_Click, Finalizar Pedido
        /// calls menuItem8_Click and Cancelar calls menuItem2_Click. The grid's Editar and Excluir
        /// call menuItem3_Click and menuItem4_Click_1. CarregarConfiguracaoCliente and ExibirTotal
        /// overwrite the label texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.NovoItem_menuItem = new System.Windows.Forms.MenuItem();
            this.NovoProduto_menuItem = new System.Windows.Forms.MenuItem();
            this.PedidoPadrao_menuItem = new System.Windows.Forms.MenuItem();
            this.EditarItem_menuItem = new System.Windows.Forms.MenuItem();
            this.ExcluirItem_menuItem = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.FinalizarPedido_menuItem = new System.Windows.Forms.MenuItem();
            this.ExcluirPedido_menuItem = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.Resumo_menuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ClienteNome_label = new System.Windows.Forms.Label();
            this.Itens_dataGrid = new System.Windows.Forms.DataGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.TotalPedidolabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.NovoItem_menuItem);
            this.menuItem1.MenuItems.Add(this.EditarItem_menuItem);
            this.menuItem1.MenuItems.Add(this.ExcluirItem_menuItem);
            this.menuItem1.MenuItems.Add(this.menuItem10);
            this.menuItem1.MenuItems.Add(this.FinalizarPedido_menuItem);
            this.menuItem1.MenuItems.Add(this.ExcluirPedido_menuItem);
            this.menuItem1.MenuItems.Add(this.menuItem12);
            this.menuItem1.MenuItems.Add(this.Resumo_menuItem);
            this.menuItem1.Text = "Ações";
            // 
            // NovoItem_menuItem
            // 
            this.NovoItem_menuItem.MenuItems.Add(this.NovoProduto_menuItem);
            this.NovoItem_menuItem.MenuItems.Add(this.PedidoPadrao_menuItem);
            this.NovoItem_menuItem.Text = "Novo Item";
            // 
            // NovoProduto_menuItem
            // 
            this.NovoProduto_menuItem.Text = "Novo Produto";
            this.NovoProduto_menuItem.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // PedidoPadrao_menuItem
            // 
            this.PedidoPadrao_menuItem.Text = "Pedido Padrão";
            this.PedidoPadrao_menuItem.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // EditarItem_menuItem
            // 
            this.EditarItem_menuItem.Text = "Editar Item";
            this.EditarItem_menuItem.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // ExcluirItem_menuItem
            // 
            this.ExcluirItem_menuItem.Text = "Excluir Item";
            this.ExcluirItem_menuItem.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // FinalizarPedido_menuItem
            // 
            this.FinalizarPedido_menuItem.Text = "Finalizar Pedido";
            this.FinalizarPedido_menuItem.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // ExcluirPedido_menuItem
            // 
            this.ExcluirPedido_menuItem.Text = "Excluir Pedido";
            this.ExcluirPedido_menuItem.Click += new System.EventHandler(this.ExcluirPedido_menuItem_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "-";
            // 
            // Resumo_menuItem
            // 
            this.Resumo_menuItem.Text = "Resumo";
            this.Resumo_menuItem.Click += new System.EventHandler(this.Resumo_menuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ClienteNome_label
            // 
            this.ClienteNome_label.Dock = System.Windows.Forms.DockStyle.Top;
            this.ClienteNome_label.Location = new System.Drawing.Point(0, 0);
            this.ClienteNome_label.Name = "ClienteNome_label";
            this.ClienteNome_label.Size = new System.Drawing.Size(240, 46);
            this.ClienteNome_label.Text = "Cliente X";
            this.ClienteNome_label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Itens_dataGrid
            // 
            this.Itens_dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.Itens_dataGrid.ContextMenu = this.contextMenu1;
            this.Itens_dataGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.Itens_dataGrid.Location = new System.Drawing.Point(0, 46);
            this.Itens_dataGrid.Name = "Itens_dataGrid";
            this.Itens_dataGrid.Size = new System.Drawing.Size(240, 188);
            this.Itens_dataGrid.TabIndex = 1;
            this.Itens_dataGrid.DoubleClick += new System.EventHandler(this.Itens_dataGrid_DoubleClick);
            this.Itens_dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Itens_dataGrid_KeyDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem3);
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Editar";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Excluir";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click_1);
            // 
            // TotalPedidolabel
            // 
            this.TotalPedidolabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TotalPedidolabel.Location = new System.Drawing.Point(0, 238);
            this.TotalPedidolabel.Name = "TotalPedidolabel";
            this.TotalPedidolabel.Size = new System.Drawing.Size(240, 30);
            this.TotalPedidolabel.Text = "R$ 0.00";
            this.TotalPedidolabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Pedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.TotalPedidolabel);
            this.Controls.Add(this.Itens_dataGrid);
            this.Controls.Add(this.ClienteNome_label);
            this.Menu = this.mainMenu1;
            this.Name = "Pedido";
            this.Text = "Pedido";
            this.Load += new System.EventHandler(this.Pedido_Load);
            this.ResumeLayout(false);
        }

        #endregion

        #region Variaveis

        /// <summary>
        /// Settings read from the device record by CarregarConfiguracaoDispositivo; one of the two
        /// inputs VerificarPermissao merges into vcfg.
        /// </summary>
        ConfiguracaoDispositivo vcfgdsp = new ConfiguracaoDispositivo();
        /// <summary>
        /// Settings read from the client record by CarregarConfiguracaoCliente; the other input to
        /// the merge in VerificarPermissao.
        /// </summary>
        ConfiguracaoCliente vcfgcli = new ConfiguracaoCliente();
        /// <summary>
        /// Effective rules for this order. VerificarPermissao fills them after the order data has
        /// loaded, and the menus, item dialogs and finalization read them.
        /// </summary>
        ConfiguracaoPedido vcfg = new ConfiguracaoPedido();
        /// <summary>
        /// Passed to the new-item dialog. Stays true until an item is first added through
        /// FormularioNovoItem.
        /// </summary>
        bool PrimeiroItem = true;
        /// <summary>
        /// Items of the order in grid order. The grid is rebuilt from this list, so its positions
        /// match CurrentRowIndex. The list is replaced whole when a draft or stored order loads.
        /// </summary>
        List<ItensPedido> DSItens = new List<ItensPedido>();

        /// <summary>
        /// Business order holding header data and the running totals ValorMinimo and ValorBruto.
        /// CarregarPedidoTemporario replaces this instance, so anything set on the old one, such as
        /// AutoSave or IDVendedor, has to be set again on the new one.
        /// </summary>
        SFVMobile.RegraNegocio.Pedido cPedido = new SFVMobile.RegraNegocio.Pedido();
        /// <summary>
        /// Preset item values for the item dialog. VerificarPermissao fills them when only preset
        /// values are allowed, and the values the dialog returns after each added item replace
        /// them.
        /// </summary>
        PreferenciasPreFixada pf = new PreferenciasPreFixada();

        /// <summary>
        /// Set by the caller to reload a draft. It is cleared once the draft file is deleted, so
        /// later checks in Cancelar no longer treat the order as a draft.
        /// </summary>
        bool vCarregarTemporario = false;

        /// <summary>
        /// Defaults to Inserir. DefinirModoTrabalho switches it to Editar whenever Id is above
        /// zero, overriding a caller's Inserir.
        /// </summary>
        RegraNegocio.enumeradores.ModoTrabalho vmodo = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;

        #endregion

        #region Propriedades

        /// <summary>
        /// When true, FinalizarPedido tries to send the orders of IDVendedor after saving. A failed
        /// send only shows a warning; the order stays saved.
        /// </summary>
        public bool EnviarDados { get; set; }

        public bool CarregarTemporario
        {
            get { return vCarregarTemporario; }
            set { vCarregarTemporario = value; }
        }
        
        /// <summary>
        /// Forwards to cPedido, so the flag lives on the order object and is lost if that object is
        /// replaced. Errors from the setter are shown in a message box rather than thrown.
        /// </summary>
        public bool AutoSave
        {
            get
            {
                return cPedido.AutoSave;
            }
            set
            {
                try
                {
                    cPedido.AutoSave = value;
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Also forwards to cPedido.ID. A value above zero marks a stored order: it selects Editar
        /// mode, turns autosave off at load and makes Gravar call Editar instead of Novo.
        /// </summary>
        public int Id
        {
            get
            {
                return cPedido.ID;
            }
            set
            {
                try
                {
                    cPedido.ID = value;
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Zero means no client has been chosen yet, which makes InicializarPedidoNovo open the
        /// client list.
        /// </summary>
        public int IDCliente
        {
            get { return cPedido.IDCliente; }
            set
            {
                try
                {
                    cPedido.IDCliente = value;
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Unlike the other setters this one has no try/catch, so errors from cPedido reach the
        /// caller.
        /// </summary>
        public int IDVendedor
        {
            get { return cPedido.IDVendedor; }
            set { cPedido.IDVendedor = value; }
        }

        /// <summary>
        /// Read by MontarMenu, MontarMenuContexto and Cancelar. A value set before load is kept
        /// only when Id is zero or below, because DefinirModoTrabalho forces Editar otherwise.
        /// </summary>
        public RegraNegocio.enumeradores.ModoTrabalho ModoTrabalho
        {
            get
            {
                return vmodo;
            }
            set
            {
                vmodo = value;
            }
        }
        #endregion

        #region Carregamento de configuracoes

        /// <summary>
        /// Copies the device record into vcfgdsp. It runs early in Pedido_Load so that vcfgdsp is
        /// ready before VerificarPermissao merges it. If reading fails, vcfgdsp keeps its defaults,
        /// AutoSave is left unchanged and the load goes on.
        /// </summary>
        private void CarregarConfiguracaoDispositivo()
        {
            try
            {
                Dispositivo Dispositivo = new Dispositivo();

                Dispositivo.CarregarDados();

                vcfgdsp.DescontoFinalizacao = Dispositivo.DescontoFinalPedido;
                vcfgdsp.DescontoItem = Dispositivo.DescontoItemPedido;
                vcfgdsp.EditarPedido = Dispositivo.EditarPedido;
                vcfgdsp.EnviarPedido = Dispositivo.EnviarPedido;
                vcfgdsp.ExibirListaPrecoVendaAnterior = Dispositivo.ExibirListaPrecoAnteriorPedido;
                vcfgdsp.PedidoClienteBloqueado = Dispositivo.PedidoClienteBloqueado;
                vcfgdsp.PedidoClienteLimiteCompraExcedido = Dispositivo.PedidoClienteLimiteExcedido;
                vcfgdsp.PedidoPadrao = Dispositivo.PadraoPedido;
                vcfgdsp.FormaPagamento = Dispositivo.FormaPagamento;
                vcfgdsp.PedidoAutoIniciarProduto = Dispositivo.PedidoAutoIniciarProduto;
                vcfgdsp.UsarPedidoProdutoQuantidadePreco = Dispositivo.UsarPedidoProdutoQuantidadePreco;
                vcfgdsp.UsarSomenteValoresPreFixados = Dispositivo.UsarSomenteValoresFixados;
                vcfgdsp.TipoTransacao = Dispositivo.TipoTransacao;
                vcfgdsp.TipoPreco = Dispositivo.TipoPreco;
                vcfgdsp.GeneroVenda = Dispositivo.GeneroVenda;
                vcfgdsp.PedidoAutoIniciarProduto = Dispositivo.PedidoAutoIniciarProduto;
                vcfgdsp.TipoTransacaoPorPedido = Dispositivo.TipoTransacaoPorPedido;
                
                // Autosave is on from the start for a new order (no stored id yet), so every item
                // change is mirrored to the draft store. A stored order is saved by Editar.
                AutoSave = Id <= 0;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Loads the client named by IDCliente into vcfgcli and shows its name in the header label.
        /// All three load paths call it once the client id is known. On error the message is shown
        /// and vcfgcli keeps its previous values.
        /// </summary>
        private void CarregarConfiguracaoCliente()
        {
            try
            {
                SFVMobile.RegraNegocio.Clientes Cliente = new SFVMobile.RegraNegocio.Clientes();

                Cliente.CarregarCliente(IDCliente);

                vcfgcli.DescontoPedido = Cliente.DescontoPedido;
                vcfgcli.ExibirListaPrecoVendaAnterior = Cliente.ExibirPrecoAnterior;
                vcfgcli.FormaPagamento = Cliente.FormaPagamento;
                vcfgcli.PedidoClienteBloqueado = Cliente.BloquearPedido;
                vcfgcli.PedidoClienteLimiteCompraExcedido = Cliente.PedidoLimiteExcedido;
                vcfgcli.PedidoPadrao = Cliente.PedidoPadrao;
                vcfgcli.TipoPreco = Cliente.TipoPreco;
                vcfgcli.ClienteBloqueado = Cliente.ClienteBloqueado;

                ClienteNome_label.Text = Cliente.NomeRazaoSocial;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Merges device and client settings into vcfg, then enables the menus. A blocked client
        /// closes the form unless both device and client allow orders for blocked clients. For
        /// example, ClienteBloqueado true with device true and client false gives true &amp;&amp;
        /// !(true &amp;&amp; false), so the form closes and no menu is built.
        /// </summary>
        private void VerificarPermissao()
        {
            if (vcfgcli.ClienteBloqueado && !(vcfgdsp.PedidoClienteBloqueado && vcfgcli.PedidoClienteBloqueado))
            {
                MessageBox.Show("Cliente Bloqueado.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Error);

                Close();
            }
            else
            {
                try
                {
                    // Discounts need both sides to allow them. The client's single DescontoPedido
                    // flag gates both the final discount and the per-item discount.
                    vcfg.DescontoFinalizacao = vcfgdsp.DescontoFinalizacao && vcfgcli.DescontoPedido;
                    vcfg.DescontoItem = vcfgdsp.DescontoItem && vcfgcli.DescontoPedido;
                    vcfg.ExibirListaPrecoVendaAnterior = vcfgdsp.ExibirListaPrecoVendaAnterior;
                    vcfg.PedidoClienteBloqueado = vcfgdsp.PedidoClienteBloqueado && vcfgcli.PedidoClienteBloqueado;
                    vcfg.PedidoClienteLimiteCompraExcedido = vcfgdsp.PedidoClienteLimiteCompraExcedido && vcfgcli.PedidoClienteLimiteCompraExcedido;
                    vcfg.PedidoPadrao = vcfgdsp.PedidoPadrao && vcfgcli.PedidoPadrao;
                    // A pending order can always be edited, a sent order only when the device
                    // allows it, and any other status not at all. Deleting is allowed only for
                    // pending orders.
                    vcfg.EditarPedido = (cPedido.Status == StatusPedido.Pendente || (cPedido.Status == StatusPedido.Enviado && vcfgdsp.EditarPedido));
                    vcfg.ExcluirPedido = (cPedido.Status == StatusPedido.Pendente);
                    vcfg.FormaPagamento = vcfgcli.FormaPagamento;

                    // A client payment method below 1 counts as unset, so the device default is
                    // used. For example, client 0 and device 3 gives 3.
                    if (vcfg.FormaPagamento < 1)
                    {
                        vcfg.FormaPagamento = vcfgdsp.FormaPagamento;
                    }

                    vcfg.UsarPedidoProdutoQuantidadePreco = vcfgdsp.UsarPedidoProdutoQuantidadePreco;
                    vcfg.TipoTransacao = vcfgdsp.TipoTransacao;
                    vcfg.TipoPreco = vcfgdsp.TipoPreco;
                    vcfg.GeneroVenda = vcfgdsp.GeneroVenda;
                    vcfg.PedidoAutoIniciarProduto =  vcfgdsp.PedidoAutoIniciarProduto;
                    vcfg.UsarSomenteValoresPreFixados = vcfgdsp.UsarSomenteValoresPreFixados;

                    // The preset preferences are filled from the device flag alone, before the
                    // override below. A device that uses quantity-and-price mode without requiring
                    // preset values gets the flag set below without pf being filled here.
                    if (vcfg.UsarSomenteValoresPreFixados)
                    {
                        pf.FlagGeneroVenda = true;
                        pf.GeneroVenda = vcfg.GeneroVenda;
                        pf.TipoPreco = vcfg.TipoPreco;
                        pf.TipoTransacao = vcfg.TipoTransacao;
                        pf.MostrarListaPreco = true;
                    }

                    // Quantity-and-price mode always works with preset values, so it switches them
                    // on.
                    if(vcfg.UsarPedidoProdutoQuantidadePreco)
                        vcfg.UsarSomenteValoresPreFixados = true;

                    vcfg.TipoTransacaoPorPedido = vcfgdsp.TipoTransacaoPorPedido;
                }
                catch (Exception Ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                }

                // The menus are built even when a merge step above failed, from whatever vcfg
                // holds at that point.
                MontarMenu();                
                MontarMenuContexto();
            }
        }

        /// <summary>
        /// New orders allow adding, editing and deleting items and finalizing. Stored orders allow
        /// these only when vcfg.EditarPedido is true. Resumo is offered only for stored orders, and
        /// Pedido Padrão only when both device and client allow it.
        /// </summary>
        private void MontarMenu()
        {
            try
            {
                NovoItem_menuItem.Enabled = vmodo == ModoTrabalho.Inserir || (vmodo == ModoTrabalho.Editar && vcfg.EditarPedido);
                EditarItem_menuItem.Enabled = NovoItem_menuItem.Enabled;
                ExcluirItem_menuItem.Enabled = NovoItem_menuItem.Enabled;
                FinalizarPedido_menuItem.Enabled = NovoItem_menuItem.Enabled;
                ExcluirPedido_menuItem.Enabled = vcfg.ExcluirPedido;
                Resumo_menuItem.Enabled = vmodo== ModoTrabalho.Editar;
                PedidoPadrao_menuItem.Enabled = vcfg.PedidoPadrao;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Runs after the device settings and before the load branch, so the Id set by the caller
        /// decides the mode. Reloading a draft afterwards does not change it.
        /// </summary>
        private void DefinirModoTrabalho()
        {
            if (Id > 0)
                vmodo = ModoTrabalho.Editar;
        }

        #endregion

        #region Carregamentos de Grids

        /// <summary>
        /// Replaces cPedido and DSItens with the saved draft and returns whether that worked;
        /// Pedido_Load closes the form on false. The client header, grid and total are refreshed
        /// only after a successful load.
        /// </summary>
        private bool CarregarPedidoTemporario()
        {
            bool Resultado = false;

            try
            {
                // The seller id set by the caller is kept here and put back on the order read from
                // the draft.
                int IdVendedor = cPedido.IDVendedor;

                SFVMobile.RegraNegocio.PedidoTemporario Temporario = new PedidoTemporario();

                cPedido = Temporario.CarregarDadosPedido();
                DSItens = Temporario.CarregarDadosItens();

                cPedido.IDVendedor = IdVendedor;

                // Set again because cPedido was just replaced, and CarregarConfiguracaoDispositivo
                // had set the flag on the previous object. A reloaded draft keeps autosave on.
                AutoSave = true;

                Resultado = true;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            if (Resultado)
            {
                CarregarConfiguracaoCliente();
                MontarGrid();
                ExibirTotal();
            }

            return Resultado;
        }

        #endregion

        #region Regras Exibicao de lista pedido
        /// <summary>
        /// Order of steps: grid columns, device settings, work mode, then one of three data paths
        /// (draft, new order, stored order). Only the draft path and the new-order path can stop
        /// the load; a stored order goes on even if reading it failed. After the rules are merged,
        /// a new order can open the item dialog at once when the device asks for it.
        /// </summary>
        private void Pedido_Load(object sender, EventArgs e)
        {
            EstiloGrid();

            CarregarConfiguracaoDispositivo();

            DefinirModoTrabalho();

            bool ContinuarProcedimentos = true;

            if (CarregarTemporario)
            {
                ContinuarProcedimentos = CarregarPedidoTemporario();
            }
            else
            {
                switch (vmodo)
                {
                    case ModoTrabalho.Inserir:
                        {
                            ContinuarProcedimentos = InicializarPedidoNovo();
                            break;
                        }
                    case ModoTrabalho.Editar:
                        {
                            InicializarPedidoEdicao();
                            break;
                        }
                }
            }

            if (ContinuarProcedimentos)
            {
                VerificarPermissao();

                // Skipped for a reloaded draft and for stored orders.
                if (!CarregarTemporario && (vmodo == ModoTrabalho.Inserir) && vcfg.PedidoAutoIniciarProduto)
                    FormularioNovoItem(enumeradores.ItensPedido.Novo);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Defines the grid columns once per load. Each entry gives the header, the ItensPedido
        /// property shown, the width and, for the number columns, the display mask.
        /// </summary>
        private void EstiloGrid()
        {
            try
            {
                List<EstiloGrid> Estilo = new List<EstiloGrid>();

                Estilo.Add(new EstiloGrid("Produto", "NomeProduto", 250));
                Estilo.Add(new EstiloGrid("Desconto", "DescontoPercentual", 75, Mascaras.Porcentagem));
                Estilo.Add(new EstiloGrid("Valor", "PrecoDesconto", 75, Mascaras.Dinheiro));
                Estilo.Add(new EstiloGrid("Quantidade", "Quantidade", 75, Mascaras.Quantidade));
                Estilo.Add(new EstiloGrid("Total", "PrecoTotal", 75, Mascaras.Dinheiro));

                SFVMobile.Mobile5.EstiloGrid.GerarGrid(Itens_dataGrid, Estilo, true);
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }
        #endregion

        #region Demais Procedimentos

        /// <summary>
        /// Escolhe o cliente do pedido novo
        /// </summary>
        private void EscolherCliente()
        {
            // Opens the client list in new-order mode for this seller, set to close once a client
            // is picked. Only an OK result sets IDCliente, so on cancel IDCliente stays 0 and
            // InicializarPedidoNovo returns false.
            try
            {
                ListagemClientes frmclientes = new ListagemClientes();
                frmclientes.AcaoPrincipal = enumeradores.eacoes.PedidosNovo;
                frmclientes.Vendedor = IDVendedor;
                frmclientes.AutoClose = true;

                if (frmclientes.ShowDialog() == DialogResult.OK)
                {
                    IDCliente = frmclientes.IDCliente;
                }
                else
                {
                    MessageBox.Show("Nenhum cliente foi escolhido.");
                }
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Shows ValorBruto, the running item total kept by AddNovoItem, UpdateItem and
        /// ExcluirItem. The money mask is placed inside a composite format string, so the text is
        /// "R$ " followed by the value formatted with that mask.
        /// </summary>
        private void ExibirTotal()
        {
            try
            {
                TotalPedidolabel.Text = string.Format("R$ {0:" + Mascaras.Dinheiro + "}", cPedido.ValorBruto);
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Only stored orders change the grid's context menu, enabling Editar and Excluir when
        /// vcfg.EditarPedido allows it. For new orders the menu keeps its designer state.
        /// </summary>
        private void MontarMenuContexto()
        {
            if (ModoTrabalho == RegraNegocio.enumeradores.ModoTrabalho.Editar)
            {
                for (int i = 0; i < contextMenu1.MenuItems.Count; i++)
                {
                    contextMenu1.MenuItems[i].Enabled = vcfg.EditarPedido;
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from DSItens after each change, so row positions follow list
        /// positions. The total label is refreshed even when binding fails.
        /// </summary>
        private void MontarGrid()
        {
            try
            {
                DataTable dsPedidos = Lista.ToDataTable(DSItens);
                Itens_dataGrid.DataSource = dsPedidos;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            ExibirTotal();
        }

        /// <summary>
        /// Adds the item's minimum-price total and its PrecoTotal to the order totals. When
        /// autosave is on it also mirrors the item to the draft store, then appends the item to
        /// DSItens.
        /// </summary>
        private void AddNovoItem(ItensPedido dados)
        {
            try
            {
                //CalculaTotais (somando itens)
                cPedido.ValorMinimo = RegraNegocio.Calculos.AdicionarValor(cPedido.ValorMinimo, RegraNegocio.Calculos.CalcularTotal(dados.PrecoMinimo, dados.Quantidade));
                cPedido.ValorBruto = RegraNegocio.Calculos.AdicionarValor(cPedido.ValorBruto, dados.PrecoTotal);

                if (AutoSave)
                {
                    PedidoItens Item = new PedidoItens();

                    if (dados.ID == 0)
                        Item.ID = dados.ID;

                    Item.IDPedido = cPedido.ID;
                    Item.IDProduto = dados.IdProduto;
                    Item.TipoTransacao = dados.IdTipoTransacao;
                    Item.TipoPreco = dados.TipoPreco;
                    Item.GeneroVenda = dados.GeneroVenda;

                    Item.PrecoMinimo = dados.PrecoMinimo;
                    Item.PrecoBruto = dados.PrecoBruto;
                    Item.Quantidade = dados.Quantidade;
                    Item.PrecoDesconto = dados.PrecoDesconto;
                    Item.PrecoTotal = dados.PrecoTotal;

                    PedidoTemporario Temporario = new PedidoTemporario();

                    // A failed draft write throws here, which skips the DSItens.Add below; the
                    // catch then shows the message.
                    if (!Temporario.AdicionarDadosItem(Item))
                        throw new ArgumentException();
                }

                DSItens.Add(dados);
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// PrecoMinimo, PrecoTotal and Quantidade are the item's values from before editing,
        /// captured by EditarItem, while dados holds the edited values. For each total,
        /// ModificarTotal receives the item's old share and its new share. DSItens itself is not
        /// changed here.
        /// </summary>
        private void UpdateItem(ItensPedido dados, double PrecoMinimo, double PrecoTotal, float Quantidade)
        {
            try
            {
                //CalculaTotais (modificando itens)
                cPedido.ValorMinimo = RegraNegocio.Calculos.ModificarTotal(cPedido.ValorMinimo, RegraNegocio.Calculos.CalcularTotal(PrecoMinimo, Quantidade), RegraNegocio.Calculos.CalcularTotal(dados.PrecoMinimo, dados.Quantidade));
                cPedido.ValorBruto = RegraNegocio.Calculos.ModificarTotal(cPedido.ValorBruto, PrecoTotal, dados.PrecoTotal);

                if (AutoSave)
                {
                    PedidoTemporario Temporario = new PedidoTemporario();
                    PedidoItens Item = new PedidoItens();

                    Item.ID = dados.ID;
                    Item.IDPedido = cPedido.ID;
                    Item.IDProduto = dados.IdProduto;
                    Item.TipoTransacao = dados.IdTipoTransacao;
                    Item.TipoPreco = dados.TipoPreco;
                    Item.GeneroVenda = dados.GeneroVenda;

                    Item.PrecoMinimo = dados.PrecoMinimo;
                    Item.PrecoBruto = dados.PrecoBruto;
                    Item.Quantidade = dados.Quantidade;
                    Item.PrecoDesconto = dados.PrecoDesconto;
                    Item.PrecoTotal = dados.PrecoTotal;

                    // The draft item is addressed by the grid's current row, so the selection must
                    // not move between opening the edit dialog and this call.
                    if (!Temporario.EditarDadosItem(Itens_dataGrid.CurrentRowIndex, Item))
                        throw new ArgumentException();
                }
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Sets up and shows the item dialog. On OK the dialog either asks to finalize, which runs
        /// FinalizarPedido, or returns a new item that is added and shown. In quantity-and-price
        /// mode the method calls itself again after each added item, so the user keeps entering
        /// items until a dialog ends without OK; each round adds one call level.
        /// </summary>
        private void FormularioNovoItem(enumeradores.ItensPedido modo)
        {
            Mobile5.EditarItemPedido Editar = new EditarItemPedido();

            try
            {
                Editar.Modo = modo;
                Editar.ExibirListaPrecoVendaAnterior = vcfg.ExibirListaPrecoVendaAnterior;
                Editar.DescontoItem = vcfg.DescontoItem;
                Editar.PreferenciasPreFixada = pf;
                Editar.UsarSomenteValoresFixos = vcfg.UsarSomenteValoresPreFixados;
                Editar.UsarPrecoAnterior = vcfg.ExibirListaPrecoVendaAnterior;
                Editar.PrimeiroItem = PrimeiroItem;
                Editar.ModoTrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;
                Editar.IdCliente = IDCliente;
                Editar.UsarPedidoProdutoQuantidadePreco = vcfg.UsarPedidoProdutoQuantidadePreco;
                // Finalizing from inside the dialog is offered only when the order already has at
                // least one item.
                Editar.HabilitaFinalizacaoPedido = DSItens.Count > 0;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            if (Editar.ShowDialog() == DialogResult.OK)
            {
                if (Editar.FinalizarPedido)
                {
                    Editar.Close();
                    FinalizarPedido();
                }
                else
                {
                    // The preset values chosen in this dialog carry over to the next item.
                    pf = Editar.PreferenciasPreFixada;
                    AddNovoItem(Editar.DadosItem);
                    Editar.Hide();
                    MontarGrid();
                    Update();

                    if (PrimeiroItem)
                    {
                        PrimeiroItem = false;
                    }

                    if (Editar.UsarPedidoProdutoQuantidadePreco)
                    {
                        // The same modo is passed on, so repeated dialogs stay in Novo or Padrao
                        // mode.
                        FormularioNovoItem(modo);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the item dialog for an existing item. The old prices and quantity are copied
        /// before the dialog opens, so UpdateItem can take their share out of the totals. A null
        /// item, as GridDadosItem returns when no row is selected, only shows a warning.
        /// </summary>
        private void EditarItem(ItensPedido Item)
        {
            if (Item != null)
            {
                Mobile5.EditarItemPedido Editar = new EditarItemPedido();

                double PrecoTotal = 0;
                double PrecoMinimo = 0;
                float Quantidade = 0;

                try
                {
                    PrecoTotal = Item.PrecoTotal;
                    PrecoMinimo = Item.PrecoMinimo;
                    Quantidade = Item.Quantidade;
                    Editar.ExibirListaPrecoVendaAnterior = vcfg.ExibirListaPrecoVendaAnterior;
                    Editar.DescontoItem = vcfg.DescontoItem;
                    Editar.PreferenciasPreFixada = pf;
                    Editar.UsarPrecoAnterior = vcfg.ExibirListaPrecoVendaAnterior;
                    Editar.DadosItem = Item;
                    Editar.ModoTrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar;
                }
                catch (Exception Ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                }


                // Any result other than OK leaves the totals, the draft and the list untouched.
                if (Editar.ShowDialog() == DialogResult.OK)
                {
                    UpdateItem(Editar.DadosItem, PrecoMinimo, PrecoTotal, Quantidade);
                    MontarGrid();
                }
            }
            else
            {
                MessageBox.Show("Nenhum item foi selecionado.", "Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Funcao generica para exclusão de itens do grid
        /// </summary>
        private void ExcluirItem()
        {
            // Every menu and grid delete goes through this overload, so each one asks for
            // confirmation.
            ExcluirItem(true);
        }

        /// <summary>
        /// Funcao generica para exclusão de itens do grid
        /// </summary>
        private void ExcluirItem(bool Confirmacao)
        {
            // This instance is replaced by the result of GridDadosItem, which is null when no row
            // is selected.
            ItensPedido DadosItem = new ItensPedido();

            try
            {
                DadosItem = GridDadosItem();
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            if (DadosItem != null)
            {
                //Exibe mensagem de Confirmação
                bool Resultado = true;

                if (Confirmacao)
                {
                    // The second button, No, is the default, so pressing Enter does not delete.
                    Resultado = MessageBox.Show("Deseja Realmente Excluir o Item?", "Pedido", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                }

                if (Resultado)
                {
                    //Recalcula os totais e atualiza as variaveis de totalização do pedido
                    try
                    {
                        cPedido.ValorMinimo = RegraNegocio.Calculos.SubtrairValor(cPedido.ValorMinimo, RegraNegocio.Calculos.CalcularTotal(DadosItem.PrecoMinimo, DadosItem.Quantidade));
                        cPedido.ValorBruto = RegraNegocio.Calculos.SubtrairValor(cPedido.ValorBruto, DadosItem.PrecoTotal);
                    }
                    catch (Exception Ex)
                    {
                        Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                    }

                    if (AutoSave)
                    {
                        try
                        {
                            // Runs before MontarGrid rebuilds the grid, while CurrentRowIndex
                            // still points at the item being removed.
                            SFVMobile.RegraNegocio.PedidoTemporario Temporario = new SFVMobile.RegraNegocio.PedidoTemporario();

                            if (!Temporario.ExcluirDadosItem(Itens_dataGrid.CurrentRowIndex))
                                throw new ArgumentException();
                        }
                        catch (Exception Ex)
                        {
                            Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                        }

                    }

                    //exclui o item da lista
                    try
                    {
                        // List.Remove matches by Equals. The object came from DSItens through
                        // GridDadosItem, so a matching entry exists.
                        DSItens.Remove(DadosItem);
                    }
                    catch (Exception Ex)
                    {
                        Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                    }

                    //atualiza o grid
                    MontarGrid();
                }
            }
            else
            {
                MessageBox.Show("Nenhum item foi selecionado.", "Pedidos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Maps the grid's current row to DSItens by position. For example, with the third row
        /// selected CurrentRowIndex is 2 and the result is DSItens[2]. With no row the index is -1
        /// and the result is null; an index past the end of the list is caught and also gives null.
        /// </summary>
        private ItensPedido GridDadosItem()
        {
            ItensPedido Selecionado = null;

            try
            {
                int Index = Itens_dataGrid.CurrentRowIndex;

                if (Index >= 0)
                {
                    Selecionado = DSItens[Index];
                }
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            return Selecionado;
        }

        /// <summary>
        /// Recomputes the discounted price before ValorDesconto is read for the summary. The
        /// summary window opens without blocking this form.
        /// </summary>
        private void ResumoPedido()
        {
            try
            {
                PedidoResumo resumo = new PedidoResumo();

                cPedido.CalcularPrecoPeloDesconto();

                resumo.NomeCliente = cPedido.NomeCliente;
                resumo.Comprador = cPedido.Comprador;
                resumo.FormaPagamento = cPedido.DescricaoFormaPagamento;
                resumo.PrazoPagamento = cPedido.DescricaoPrazoPagamento;
                resumo.QuantidadeItens = cPedido.QTDProdutos;
                resumo.QuantidadeVolumes = cPedido.QTDVolumes;
                resumo.Total = cPedido.ValorDesconto;
                resumo.Desconto = cPedido.PorcentagemDesconto;
                resumo.Status = cPedido.Status.ToString();
                resumo.Observacoes = cPedido.Observacoes;

                resumo.Show();
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        /// <summary>
        /// Deletes a stored order after a Yes, which is the default button here, and closes the
        /// form. An order without an id has nothing stored, so the request becomes a cancel with
        /// its own prompt.
        /// </summary>
        private void ExcluirPedido()
        {
            if (Id > 0)
            {
                if (MessageBox.Show("Deseja realmente excluir o pedido?", "Pedido", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    try
                    {
                        cPedido.Apagar();

                        MessageBox.Show("Pedido excluído com sucesso.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Close();
                    }
                    catch (Exception Ex)
                    {
                        Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                    }
                }
            }
            else
            {
                Cancelar();
            }
        }

        /// <summary>
        /// Returns true only when a client is known, either set by the caller or picked from the
        /// list. False makes Pedido_Load close the form.
        /// </summary>
        private bool InicializarPedidoNovo()
        {
            bool Resultado = false;

            // A client is asked for only when none was preset.
            if (IDCliente == 0)
            {
                EscolherCliente();
            }

            if (IDCliente != 0)
            {
                CarregarConfiguracaoCliente();
                Resultado = true;
            }

            return Resultado;
        }

        /// <summary>
        /// Loads the stored order and converts its items into DSItens. A read failure is reported
        /// but not returned, so the form still opens with whatever was loaded.
        /// </summary>
        private void InicializarPedidoEdicao()
        {
            //busca o pedido
            try
            {
                cPedido.CarregarPedido(Id);
                DSItens = SFVMobile.RegraNegocio.ItensPedido.FromPedidoItens(cPedido.ItensPedido);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            //configuração do cliente
            CarregarConfiguracaoCliente();

            //exibe os produtos
            MontarGrid();
        }

        #endregion

        #region Finalizacao do Pedido

        /// <summary>
        /// Passes the order header, totals and rules to the finalization dialog. On OK the edited
        /// values are copied back into cPedido and the method returns true. Cancel returns false
        /// without a message; any other result returns false with an error.
        /// </summary>
        private bool FormFinalizacaoPedido()
        {
            bool Resultado = false;

            try
            {
                FinalizarPedido frmfinalizaAcao = new FinalizarPedido();

                frmfinalizaAcao.Comprador = cPedido.Comprador;
                frmfinalizaAcao.PrazoPagamento = cPedido.PrazoPagamento;
                frmfinalizaAcao.Observacao = cPedido.Observacoes;
                frmfinalizaAcao.DescontoFinalizacao = vcfg.DescontoFinalizacao;
                frmfinalizaAcao.PorcentagemDesconto = cPedido.PorcentagemDesconto;

                frmfinalizaAcao.FormaPagamento = cPedido.IdFormapagamento;
                frmfinalizaAcao.UsarTipoTransacao = vcfg.TipoTransacaoPorPedido;

                // When the order has no payment method of its own, it falls back to the merged
                // rule, which itself falls back from the client to the device.
                if (frmfinalizaAcao.FormaPagamento < 1)
                {
                    frmfinalizaAcao.FormaPagamento = vcfg.FormaPagamento;
                }

                frmfinalizaAcao.TotalBruto = cPedido.ValorBruto;
                frmfinalizaAcao.TotalMinimo = cPedido.ValorMinimo;
                frmfinalizaAcao.TotalPedido = cPedido.ValorDesconto;
                // The first item's transaction type is the default. FinalizarPedido calls this
                // only when DSItens has at least one item.
                frmfinalizaAcao.TipoTransacao = DSItens[0].IdTipoTransacao;

                DialogResult Dialogo = frmfinalizaAcao.ShowDialog();

                if (Dialogo == DialogResult.OK)
                {
                    cPedido.Comprador = frmfinalizaAcao.Comprador;
                    cPedido.IdFormapagamento = frmfinalizaAcao.FormaPagamento;
                    cPedido.Observacoes = frmfinalizaAcao.Observacao;
                    cPedido.PrazoPagamento = frmfinalizaAcao.PrazoPagamento;
                    // The total goes last, so the percentage does not recompute it.
                    cPedido.PorcentagemDesconto = frmfinalizaAcao.PorcentagemDesconto;
                    cPedido.ValorDesconto = frmfinalizaAcao.TotalPedido;
                    cPedido.TipoTransacao = frmfinalizaAcao.TipoTransacao;

                    frmfinalizaAcao.Close();

                    Resultado = true;
                }
                else if (Dialogo != DialogResult.Cancel)
                {
                    MessageBox.Show("Não foi possível finalizar o pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            return Resultado;
        }

        /// <summary>
        /// Gravar
        /// </summary>
        private bool Gravar()
        {
            // Marks the order pending and takes the product count, volume count and stored item
            // list from DSItens. It then inserts the order when Id is zero or below and updates it
            // otherwise. Returns true only when no step threw.
            bool Retorno = false;

            try
            {
                cPedido.ID = Id;
                cPedido.Status = StatusPedido.Pendente;

                cPedido.QTDProdutos = RegraNegocio.ItensPedido.CalcularQuantidadeProdutos(DSItens);
                cPedido.QTDVolumes = RegraNegocio.ItensPedido.CalcularQuantidadeItens(DSItens);
                cPedido.ItensPedido = RegraNegocio.ItensPedido.ToClassePedidoItens(DSItens);

                if (Id <= 0)
                    cPedido.Novo();
                else
                    cPedido.Editar();

                Retorno = true;
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            return Retorno;
        }

        #endregion

        #region Pedido Padrao

        /// <summary>
        /// Registers each item flagged PedidoPadrao as a standard product for the client. A failure
        /// stops the loop, and items already registered stay registered.
        /// </summary>
        private void AdicionarProdutosPedidoPadrao(List<ItensPedido> lista)
        {
            try
            {
                for (int i = 0; i < lista.Count; i++)
                {
                    if (lista[i].PedidoPadrao)
                    {
                        RegraNegocio.PedidoPadrao PPadrao = new RegraNegocio.PedidoPadrao();

                        PPadrao.IDCliente = IDCliente;
                        PPadrao.IDProduto = lista[i].IdProduto;
                        PPadrao.Novo();
                    }
                }
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }
        }

        private bool FormEscolherProdutosPedidoPadrao()
        {
            // True when there was nothing to choose or the dialog ended with OK. The items come
            // back from the dialog with their flags, and AdicionarProdutosPedidoPadrao registers
            // only the flagged ones.
            bool Resultado = false;

            Mobile5.EscolherProdutosPedidoPadrao frmPedPad = new EscolherProdutosPedidoPadrao();
            List<RegraNegocio.ItensPedido> Lista = new List<RegraNegocio.ItensPedido>();

            try
            {
                // Only products from this order that relate to the client's standard order are
                // offered. When the list is empty there is nothing left to add, which is no
                // failure.
                Lista = RegraNegocio.ItensPedido.ProdutosPedidoPadrao(DSItens, IDCliente);
                Resultado = Lista.Count == 0;

                if (Lista.Count > 0)
                {
                    frmPedPad.DSItens = Lista;

                    Resultado = frmPedPad.ShowDialog() == DialogResult.OK;

                    Lista = frmPedPad.DSItens;

                    frmPedPad.Close();
                }
            }
            catch (Exception Ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
            }

            if(Resultado && Lista.Count > 0)
            AdicionarProdutosPedidoPadrao(Lista);

            return Resultado;
        }

        private void ProdutosPedidoPadrao()
        {
            // Runs after the order is saved, so a failure here only shows a message and leaves the
            // saved order as it is.
            if (!FormEscolherProdutosPedidoPadrao())
            {
                MessageBox.Show("Não foi possível incluir os produtos no Pedido Padrão.", "Pedido Padrão", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        #endregion

        #region Funcoes Principais

        /// <summary>
        /// Finaliza Pedido e retorna para o form de lista Pedidos
        /// </summary>
        private void FinalizarPedido()
        {
            // Steps run in this order: finalization dialog, save, draft removal, standard-order
            // products, optional send, success message, close. The draft file is removed only
            // after Gravar succeeds, so a failed save keeps the autosaved items for a later
            // reload.
            if (DSItens.Count > 0) //verifica se existem produtos no pedido
            {
                //exibe tela de finalizado
                if (FormFinalizacaoPedido()) //verifica se foi finalizado
                {
                    if (Gravar())//grava o pedido
                    {
                        //exclui o arquivo tempoario
                        try
                        {
                            RegraNegocio.PedidoTemporario.ApagarArquivo();
                        }
                        catch (Exception Ex)
                        {
                            Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                        }

                        // Cleared so later checks no longer treat the order as a reloaded draft.
                        CarregarTemporario = false;

                        if (vcfg.PedidoPadrao)
                        {
                            ProdutosPedidoPadrao();
                        }

                        if (EnviarDados)
                        {
                            try
                            {
                                if (!Procedimentos.EnviarPedido(IDVendedor))
                                {
                                    MessageBox.Show("Não foi possível enviar os dados do pedido." + Environment.NewLine + "Tente novamente mais tarde.", "Envio de Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            catch (Exception Ex)
                            {
                                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                            }
                        }

                        MessageBox.Show("Dados Salvos com sucesso.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        Close();
                    }
                    else
                        MessageBox.Show("Falha ao Finalizar o Pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                MessageBox.Show("Não existem produtos inseridos no pedido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Evento para chamar tela de insercao de produto
        /// </summary>
        private void menuItem4_Click(object sender, EventArgs e)
        {
            FormularioNovoItem(enumeradores.ItensPedido.Novo);
        }

        /// <summary>
        /// Evento para chamar tela de cancelamento da tela de pedido
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        /// <summary>
        /// Cancela a tela de pedido e dados temporários
        /// </summary>
        private void Cancelar()
        {
            // If neither case below sets Mensagem, the prompt is skipped and the form stays open.
            string Mensagem = "";

            if (CarregarTemporario)
            {
                Mensagem = "Deseja descartar o pedido pendente?";
            }
            else
            {
                switch (vmodo)
                {
                    case ModoTrabalho.Inserir:
                        Mensagem = "Deseja realmente cancelar o pedido?";
                        break;
                    case ModoTrabalho.Editar:
                        Mensagem = "Deseja deixar a visualização de pedido?";
                        break;
                }
            }

            // No, the second button, is the default answer.
            if (Mensagem != string.Empty && MessageBox.Show(Mensagem, "Pedido", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {

                // The draft file is discarded for a reloaded draft, or for a new order being
                // autosaved. Autosave is switched on while the device settings load.
                if (CarregarTemporario || (!CarregarTemporario && AutoSave))
                {
                    CarregarTemporario = false;

                    try
                    {
                        RegraNegocio.PedidoTemporario.ApagarArquivo();
                    }
                    catch (Exception Ex)
                    {
                        Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                    }
                }

                try
                {
                    Close();
                }
                catch (Exception Ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(Ex.Message));
                }
            }
        }

        /// <summary>
        /// Evento para chamar a tela de adicao de produto na formula de pedido padrao do cliente no grid
        /// </summary>
        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Opens the same item dialog in Padrao mode.
            FormularioNovoItem(enumeradores.ItensPedido.Padrao);
        }

        /// <summary>
        /// Evento para chamar tela de edicao de produto para o produto selecionado no grid
        /// </summary>
        private void menuItem6_Click(object sender, EventArgs e)
        {
            ItensPedido DadosItem = GridDadosItem();
            EditarItem(DadosItem);
        }

        /// <summary>
        /// evento para abrir o form de edicao caso seja pressionado o enter em cima do grid
        /// </summary>
        private void Itens_dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter opens the item editor; other keys keep the grid's usual behaviour.
            if (e.KeyCode == Keys.Enter)
            {
                ItensPedido DadosItem = GridDadosItem();
                EditarItem(DadosItem);
            }
        }

        /// <summary>
        /// Evento para exclusao do produto selecionado no grid
        /// (Confirmação na Tela)
        /// </summary>
        private void menuItem7_Click(object sender, EventArgs e)
        {
            ExcluirItem();
        }

        /// <summary>
        /// Evento para chamar tela de finalizacao de pedido
        /// </summary>
        private void menuItem8_Click(object sender, EventArgs e)
        {
            FinalizarPedido();
        }

        /// <summary>
        /// Evento para chamar tela de resumo de pedido
        /// </summary>
        private void Resumo_menuItem_Click(object sender, EventArgs e)
        {
            ResumoPedido();
        }

        /// <summary>
        /// Evento para chamar tela de exclusão pedido
        /// </summary>
        private void ExcluirPedido_menuItem_Click(object sender, EventArgs e)
        {
            ExcluirPedido();
        }

        /// <summary>
        /// Evento para chamar tela de edicao de produto para o produto selecionado no grid
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            ItensPedido DadosItem = GridDadosItem();
            EditarItem(DadosItem);
        }

        /// <summary>
        /// Evento para exclusao do produto selecionado no grid
        /// (Confirmação na Tela)
        /// </summary>
        private void menuItem4_Click_1(object sender, EventArgs e)
        {
            ExcluirItem();
        }

        /// <summary>
        /// Evento para chamar tela de edicao de produto para o produto selecionado no grid
        /// </summary>
        private void Itens_dataGrid_DoubleClick(object sender, EventArgs e)
        {
            ItensPedido DadosItem = GridDadosItem();
            EditarItem(DadosItem);
        }
        #endregion
    }
}
