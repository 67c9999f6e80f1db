/*
 * Builds or edits one order line kept in tmp. For a new line it walks the user through a chain of
 * modal choice dialogs: product, transaction type, sale unit, price type, quantity and discount.
 * The result is painted on a stack of link labels. The caller sets the mode properties and
 * DadosItem before showing the form, then reads back DialogResult, DadosItem and FinalizarPedido.
 * On Load a new line runs the whole chain, while an edited line only reloads its product.
 * Preferences in pf are read to skip steps when fixed values are accepted, and written back
 * whenever a dialog marks a choice as fixed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Form para Edição de um Item do Pedido
    /// </summary>
    public class EditarItemPedido : Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label DescricaoProdutolabel;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label TotalVendalabel;
        /// <summary>
        /// All six link labels share linkLabel_Click, which dispatches on the control's Name, so
        /// renaming one in the designer silently disconnects its step in AlterarValores.
        /// </summary>
        private System.Windows.Forms.LinkLabel TipoTransacaolinkLabel;
        private System.Windows.Forms.LinkLabel TipoPrecolinkLabel;
        private System.Windows.Forms.LinkLabel GeneroVendalinkLabel;
        private System.Windows.Forms.LinkLabel PrecoUnitariolinkLabel;
        private System.Windows.Forms.LinkLabel QTDlinkLabel;
        private System.Windows.Forms.LinkLabel PercentualDescontolinkLabel;
        /// <summary>
        /// Set through IdCliente and handed to the previous-price list, the PedidoPadrao picker and
        /// the combined quantity/discount dialog.
        /// </summary>
        private int vIdCliente;

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose (disposing true); the
        /// base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.DescricaoProdutolabel = new System.Windows.Forms.Label();
            this.TotalVendalabel = new System.Windows.Forms.Label();
            this.TipoTransacaolinkLabel = new System.Windows.Forms.LinkLabel();
            this.TipoPrecolinkLabel = new System.Windows.Forms.LinkLabel();
            this.GeneroVendalinkLabel = new System.Windows.Forms.LinkLabel();
            this.PrecoUnitariolinkLabel = new System.Windows.Forms.LinkLabel();
            this.QTDlinkLabel = new System.Windows.Forms.LinkLabel();
            this.PercentualDescontolinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Confirmar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // DescricaoProdutolabel
            // 
            this.DescricaoProdutolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescricaoProdutolabel.Location = new System.Drawing.Point(0, 0);
            this.DescricaoProdutolabel.Name = "DescricaoProdutolabel";
            this.DescricaoProdutolabel.Size = new System.Drawing.Size(240, 45);
            this.DescricaoProdutolabel.Text = "Nome do Produto";
            this.DescricaoProdutolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // TotalVendalabel
            // 
            this.TotalVendalabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TotalVendalabel.Location = new System.Drawing.Point(0, 236);
            this.TotalVendalabel.Name = "TotalVendalabel";
            this.TotalVendalabel.Size = new System.Drawing.Size(240, 30);
            this.TotalVendalabel.Text = "Total: R$ 0,00";
            this.TotalVendalabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TipoTransacaolinkLabel
            // 
            this.TipoTransacaolinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TipoTransacaolinkLabel.ForeColor = System.Drawing.Color.Black;
            this.TipoTransacaolinkLabel.Location = new System.Drawing.Point(0, 45);
            this.TipoTransacaolinkLabel.Name = "TipoTransacaolinkLabel";
            this.TipoTransacaolinkLabel.Size = new System.Drawing.Size(240, 20);
            this.TipoTransacaolinkLabel.TabIndex = 8;
            this.TipoTransacaolinkLabel.Text = "Transação: Venda";
            this.TipoTransacaolinkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            // 
            // TipoPrecolinkLabel
            // 
            this.TipoPrecolinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TipoPrecolinkLabel.ForeColor = System.Drawing.Color.Black;
            this.TipoPrecolinkLabel.Location = new System.Drawing.Point(0, 65);
            this.TipoPrecolinkLabel.Name = "TipoPrecolinkLabel";
            this.TipoPrecolinkLabel.Size = new System.Drawing.Size(240, 20);
            this.TipoPrecolinkLabel.TabIndex = 9;
            this.TipoPrecolinkLabel.Text = "Tipo de Preço: Vista";
            this.TipoPrecolinkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            // 
            // GeneroVendalinkLabel
            // 
            this.GeneroVendalinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.GeneroVendalinkLabel.ForeColor = System.Drawing.Color.Black;
            this.GeneroVendalinkLabel.Location = new System.Drawing.Point(0, 85);
            this.GeneroVendalinkLabel.Name = "GeneroVendalinkLabel";
            this.GeneroVendalinkLabel.Size = new System.Drawing.Size(240, 20);
            this.GeneroVendalinkLabel.TabIndex = 10;
            this.GeneroVendalinkLabel.Text = "Gênero de Venda: Unitário";
            this.GeneroVendalinkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            // 
            // PrecoUnitariolinkLabel
            // 
            this.PrecoUnitariolinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoUnitariolinkLabel.ForeColor = System.Drawing.Color.Black;
            this.PrecoUnitariolinkLabel.Location = new System.Drawing.Point(0, 105);
            this.PrecoUnitariolinkLabel.Name = "PrecoUnitariolinkLabel";
            this.PrecoUnitariolinkLabel.Size = new System.Drawing.Size(240, 20);
            this.PrecoUnitariolinkLabel.TabIndex = 11;
            this.PrecoUnitariolinkLabel.Text = "Preço Unitário: R$ 0,00";
            this.PrecoUnitariolinkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            // 
            // QTDlinkLabel
            // 
            this.QTDlinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.QTDlinkLabel.ForeColor = System.Drawing.Color.Black;
            this.QTDlinkLabel.Location = new System.Drawing.Point(0, 125);
            this.QTDlinkLabel.Name = "QTDlinkLabel";
            this.QTDlinkLabel.Size = new System.Drawing.Size(240, 20);
            this.QTDlinkLabel.TabIndex = 12;
            this.QTDlinkLabel.Text = "Quantidade: 0";
            this.QTDlinkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            // 
            // PercentualDescontolinkLabel
            // 
            this.PercentualDescontolinkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PercentualDescontolinkLabel.ForeColor = System.Drawing.Color.Black;
            this.PercentualDescontolinkLabel.Location = new System.Drawing.Point(0, 145);
            this.PercentualDescontolinkLabel.Name = "PercentualDescontolinkLabel";
            this.PercentualDescontolinkLabel.Size = new System.Drawing.Size(240, 20);
            this.PercentualDescontolinkLabel.TabIndex = 13;
            this.PercentualDescontolinkLabel.Text = "Desconto: 0%";
            this.PercentualDescontolinkLabel.Click += new System.EventHandler(this.linkLabel_Click);
            // 
            // EditarItemPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.PercentualDescontolinkLabel);
            this.Controls.Add(this.QTDlinkLabel);
            this.Controls.Add(this.PrecoUnitariolinkLabel);
            this.Controls.Add(this.GeneroVendalinkLabel);
            this.Controls.Add(this.TipoPrecolinkLabel);
            this.Controls.Add(this.TipoTransacaolinkLabel);
            this.Controls.Add(this.TotalVendalabel);
            this.Controls.Add(this.DescricaoProdutolabel);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "EditarItemPedido";
            this.Text = "Item Pedido";
            this.Load += new System.EventHandler(this.EditarItemPedido_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Chooses how a new line starts in IniciarNovoItem: Novo goes straight to the product
        /// list, while Padrao tries the PedidoPadrao picker first and falls back to the list.
        /// </summary>
        enumeradores.ItensPedido vmodo = enumeradores.ItensPedido.Novo;
        /// <summary>
        /// The line being built or edited. Every dialog writes its answer here and MontarTelaItem
        /// reads it back. The caller may replace it through DadosItem before showing the form and
        /// reads it afterwards.
        /// </summary>
        RegraNegocio.ItensPedido tmp = new SFVMobile.RegraNegocio.ItensPedido();
        /// <summary>
        /// Product data loaded on product selection, or on load for an edited line. The price-type
        /// and sale-unit steps read their prices and collective size from here.
        /// </summary>
        RegraNegocio.Produtos prodtmp = new SFVMobile.RegraNegocio.Produtos();
        /// <summary>
        /// Shared with the caller through PreferenciasPreFixada. A negative TipoTransacao or
        /// TipoPreco, or a false FlagGeneroVenda, means nothing is fixed. Dialogs that return
        /// ValorFixado write their choice back here for later items.
        /// </summary>
        PreferenciasPreFixada pf = new PreferenciasPreFixada();
        bool vExibirListaPrecoVendaAnterior = false;
        /// <summary>
        /// When false, FormDesconto and the combined dialog refuse the discount step, and the
        /// insert chain computes the total directly instead.
        /// </summary>
        bool vDescontoItem = true;
        /// <summary>
        /// When true, fixed values in pf replace their dialogs. It is set by the Yes/No prompt in
        /// ProcessoNovoItem or forced on by UsarSomenteValoresFixos.
        /// </summary>
        bool vUsarFixo = false;
        /// <summary>
        /// Passed to the price-type dialog and overwritten by its PrecoAnterior answer. When true,
        /// the insert chain opens the previous-price list.
        /// </summary>
        bool vUsarPrecoAnterior = false;
        /// <summary>
        /// Defaults to Inserir, so a caller that never sets ModoTrabalho gets the new-line chain on
        /// Load.
        /// </summary>
        RegraNegocio.enumeradores.ModoTrabalho vModoTrabalho = RegraNegocio.enumeradores.ModoTrabalho.Inserir;
        /// <summary>
        /// When true, the insert chain replaces the separate quantity, previous-price and discount
        /// steps with one combined dialog, and ProcessoNovoItem skips the prompt about fixed
        /// values.
        /// </summary>
        bool vUsarSomenteValoresFixos = false;
        /// <summary>
        /// When true, AcaoTipoTransacao confirms the form as soon as its chain ends.
        /// </summary>
        bool vUsarPedidoProdutoQuantidadePreco = false;
        /// <summary>
        /// Set only by FinalizacaoPedido. Once set, it turns Cancelar into an OK result.
        /// </summary>
        bool vFinalizarPedido = false;
        bool vHabilitaFinalizacaoPedido = false;
        /// <summary>
        /// On the first item the product list never reuses the stored search; see
        /// FormListagemProdutos.
        /// </summary>
        bool vPrimeiroItem = false;

        public EditarItemPedido()
        {
            InitializeComponent();
        }

        #region Propriedades do Componente
        /// <summary>
        /// Indica se é o primeiro item do pedido atual
        /// </summary>
        public bool PrimeiroItem
        {
            get { return vPrimeiroItem; }
            set { vPrimeiroItem = value; }
        }

        /// <summary>
        /// Indicador de Finalização de Pedido
        /// </summary>
        public bool FinalizarPedido
        {
            get { return vFinalizarPedido; }
        }

        /// <summary>
        /// Determina se utilizará a funcionalidade de Finalização de Pedido
        /// </summary>
        public bool HabilitaFinalizacaoPedido
        {
            get { return vHabilitaFinalizacaoPedido; }
            set { vHabilitaFinalizacaoPedido = value; }
        }

        /// <summary>
        /// Indica se usará somente o formulário para Quantidade, Preço e Desconto
        /// </summary>
        public bool UsarPedidoProdutoQuantidadePreco
        {
            get { return vUsarPedidoProdutoQuantidadePreco; }
            // Switching on writes the field vUsarSomenteValoresFixos rather than its property, so
            // vUsarFixo is left as it was. Switching off clears neither flag.
            set
            {
                vUsarPedidoProdutoQuantidadePreco = value;
                if (vUsarPedidoProdutoQuantidadePreco)
                { vUsarSomenteValoresFixos = true; }
            }
        }

        /// <summary>
        /// Indica se conterá somente valores fixos de tipos de negócio
        /// </summary>
        public bool UsarSomenteValoresFixos
        {
            get { return vUsarSomenteValoresFixos; }
            // Switching on also sets vUsarFixo, so fixed values replace their dialogs without the
            // Yes/No prompt. Switching off leaves vUsarFixo untouched.
            set
            {
                vUsarSomenteValoresFixos = value;
                if (vUsarSomenteValoresFixos)
                { vUsarFixo = true; }
            }
        }

        /// <summary>
        /// Read by IniciarNovoItem, and only when ModoTrabalho is Inserir.
        /// </summary>
        public enumeradores.ItensPedido Modo
        {
            get { return vmodo; }
            set { vmodo = value; }
        }
        /// <summary>
        /// Modo como o formulário está trabalhando (Novo ou Edição)
        /// </summary>
        public SFVMobile.RegraNegocio.enumeradores.ModoTrabalho ModoTrabalho
        {
            get { return vModoTrabalho; }
            set { vModoTrabalho = value; }
        }

        /// <summary>
        /// Idntificador do Cliente
        /// </summary>
        public int IdCliente
        {
            set { vIdCliente = value; }
        }
        /// <summary>
        /// Indica se exibirá a lista do preço anterior
        /// </summary>
        public bool ExibirListaPrecoVendaAnterior
        {
            set { vExibirListaPrecoVendaAnterior = value; }
        }

        /// <summary>
        /// Indica se usará o preço anterior
        /// </summary>
        public bool UsarPrecoAnterior
        {
            get { return vUsarPrecoAnterior; }
            set { vUsarPrecoAnterior = value; }
        }

        /// <summary>
        /// Permite ou não alterar o desconto do item
        /// </summary>
        public bool DescontoItem
        {
            set { vDescontoItem = value; }
        }

        /// <summary>
        /// Dados de Preferências do Usuário
        /// </summary>
        public PreferenciasPreFixada PreferenciasPreFixada
        {
            get { return pf; }
            set { pf = value; }
        }

        /// <summary>
        /// Dados do Item do Pedido
        /// </summary>
        public RegraNegocio.ItensPedido DadosItem
        {
            // An edit starts from this object: IniciarEdicaoItem reloads prodtmp using its
            // IdProduto.
            get { return tmp; }
            set { tmp = value; }
        }
        #endregion

        #region Rotinas do Form

        /// <summary>
        /// Setting DialogResult on a modal form closes it; the line itself is already in tmp.
        /// </summary>
        void Confirmar()
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// After the product list asks to finish the order, cancelling still returns OK, so the
        /// caller sees FinalizarPedido instead of a plain cancel.
        /// </summary>
        void Cancelar()
        {
            if (vFinalizarPedido)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            Confirmar();
        }

        /// <summary>
        /// Price type can only change on an Acréscimo line. The call runs in Editar mode, where a
        /// cancelled dialog counts as success, so the error shows only if the dialog threw. A fixed
        /// pf.TipoPreco (above -1) is passed as ValorFixado.
        /// </summary>
        void AlterarTipoPreco()
        {
            bool retorno = (tmp.TipoTransacaoEnum == RegraNegocio.enumeradores.TipoTransacao.Acréscimo);
            if (retorno)
            {
                retorno = FormEscolherTipoPreco(RegraNegocio.enumeradores.ModoTrabalho.Editar, tmp.TipoPreco, pf.TipoPreco > -1);
                if (!retorno)
                {
                    MessageBox.Show("Não foi possível concluir a operação.", "Tipo de Preço", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("Operação inválida para este Tipo de Transação.", "Tipo de Preço", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Both OK and cancel return true in Editar mode, and AcaoTipoTransacao then reruns in
        /// Editar. In that mode Acréscimo skips its whole sub-chain, while Neutro and Débito ask
        /// for a quantity again starting empty.
        /// </summary>
        void AlterarTipoTransacao()
        {
            bool retorno = FormEscolherTipoTransacao(RegraNegocio.enumeradores.ModoTrabalho.Editar, tmp.IdTipoTransacao, pf.TipoTransacao > -1);
            if (retorno)
            {
                AcaoTipoTransacao(RegraNegocio.enumeradores.ModoTrabalho.Editar);
            }
            else
            {
                MessageBox.Show("Não foi possível concluir a operação.", "Tipo de Transação", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Only allowed on Acréscimo. The previous unit is kept so that AcaoGeneroVenda, which
        /// converts quantity and prices, runs only when the choice actually changed. Picking the
        /// same unit or cancelling changes nothing.
        /// </summary>
        void AlterarGeneroVenda()
        {
            bool retorno = (tmp.TipoTransacaoEnum == RegraNegocio.enumeradores.TipoTransacao.Acréscimo);
            if (retorno)
            {
                SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda generoAnterior = tmp.GeneroVenda;
                retorno = FormGeneroVenda(RegraNegocio.enumeradores.ModoTrabalho.Editar, tmp.GeneroVenda, pf.FlagGeneroVenda);
                if (retorno)
                {
                    retorno = (generoAnterior != tmp.GeneroVenda);
                    if (retorno)
                    {
                        AcaoGeneroVenda(true);
                    }
                }
                else
                {
                    MessageBox.Show("Não foi possível concluir a operação.", "Tipo de Transação", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("Operação inválida para este Tipo de Transação.", "Tipo de Preço", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Dispatches on the clicked label's Name; an unknown name falls straight through. Every
        /// path ends with CalcularTotalItem and a full repaint, whether or not the step changed
        /// anything.
        /// </summary>
        void AlterarValores(string senderName)
        {
            switch (senderName)
            {
                case "TipoTransacaolinkLabel":
                    AlterarTipoTransacao();
                    break;
                case "TipoPrecolinkLabel":
                    AlterarTipoPreco();
                    break;
                case "GeneroVendalinkLabel":
                    AlterarGeneroVenda();
                    break;
                case "PrecoUnitariolinkLabel":
                    FormDesconto(enumeradores.Foco.PrecoUnitario);
                    break;
                case "QTDlinkLabel":
                    // The quantity dialog opens on the current quantity, so cancelling it keeps
                    // the line valid whenever that quantity is above 0.
                    FormQuantidade(tmp.Quantidade);
                    break;
                case "PercentualDescontolinkLabel":
                    FormDesconto(enumeradores.Foco.Desconto);
                    break;
            }
            tmp.CalcularTotalItem();
            MontarTelaItem();
        }

        /// <summary>
        /// Returns true only when the user confirms a positive price, which then becomes both gross
        /// and discounted price. A cancel, a zero price or an exception returns false, and the
        /// insert chain then resets PrecoBruto through AcaoTipoPreco.
        /// </summary>
        bool FormListaPrecoAnteriores()
        {
            bool retorno = false;
            try
            {
                ListaPrecoAnteriores ctr = new ListaPrecoAnteriores();
                ctr.IdCliente = vIdCliente;
                ctr.IdProduto = tmp.IdProduto;
                ctr.TipoPreco = tmp.TipoPreco;
                if (ctr.ShowDialog() == DialogResult.OK)
                {
                    // A zero price counts as no choice and leaves tmp's prices untouched.
                    if (ctr.Preco > 0)
                    {
                        tmp.PrecoBruto = ctr.Preco;
                        tmp.PrecoDesconto = ctr.Preco;
                        retorno = true;
                    }
                    ctr.Close();
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// The short overloads fill in Inserir, Individual and not fixed for whatever they omit.
        /// </summary>
        bool FormGeneroVenda()
        {
            return FormGeneroVenda(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda.Individual, false);
        }

        bool FormGeneroVenda(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo)
        {
            return FormGeneroVenda(Modo, SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda.Individual, false);
        }

        bool FormGeneroVenda(SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda Tipo)
        {
            return FormGeneroVenda(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, Tipo, false);
        }

        bool FormGeneroVenda(bool ValorFixado)
        {
            return FormGeneroVenda(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda.Individual, ValorFixado);
        }

        /// <summary>
        /// Opens the sale-unit dialog on the given unit. On OK the unit goes into tmp, and into pf
        /// as well if the user fixed it. On cancel the result is true only in Editar mode, so an
        /// edit treats cancel as keeping the value while an insert treats it as an abort.
        /// </summary>
        bool FormGeneroVenda(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo, SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda Tipo, bool ValorFixado)
        {
            bool retorno = false;
            try
            {
                EscolherGeneroVenda ctr = new EscolherGeneroVenda();
                ctr.DescricaoProduto = tmp.NomeProduto;
                ctr.Modo = Modo;
                ctr.GeneroVenda = Tipo;
                ctr.ValorFixado = ValorFixado;
                if (ctr.ShowDialog() == DialogResult.OK)
                {
                    tmp.GeneroVenda = ctr.GeneroVenda;
                    // A fixed choice sets FlagGeneroVenda, so later items skip this dialog
                    // whenever vUsarFixo is on.
                    if (ctr.ValorFixado)
                    {
                        pf.FlagGeneroVenda = true;
                        pf.GeneroVenda = ctr.GeneroVenda;
                    }
                    ctr.Close();
                    retorno = true;
                }
                else
                {
                    retorno = (Modo == SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar);
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Opens on quantity 0, as the insert chain and the Neutro/Débito steps do.
        /// </summary>
        bool FormQuantidade()
        {
            return FormQuantidade(0);
        }

        /// <summary>
        /// On OK the dialog's quantity replaces tmp.Quantidade. On cancel the result depends on
        /// what tmp already holds: a line with quantity 5 returns true, while one still at 0
        /// returns false and aborts the chain. An exception is reported and returns false.
        /// </summary>
        bool FormQuantidade(float Quantidade)
        {
            bool retorno = false;
            try
            {
                EscolherQuantidadeProduto ctr = new EscolherQuantidadeProduto();
                ctr.DescricaoProduto = tmp.NomeProduto;
                ctr.Preco = tmp.PrecoBruto;
                ctr.Quantidade = Quantidade;

                if (ctr.ShowDialog() == DialogResult.OK)
                {
                    tmp.Quantidade = ctr.Quantidade;
                    ctr.Close();
                    retorno = true;
                }
                else
                {
                    retorno = (tmp.Quantidade > 0);
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            return retorno;
        }

        bool FormDesconto()
        {
            return FormDesconto(enumeradores.Foco.Desconto);
        }

        /// <summary>
        /// Opens only for an Acréscimo line with item discounts allowed; otherwise it shows an
        /// error and returns false. CampoFoco picks the field that gets focus: the price label
        /// passes PrecoUnitario and the discount label passes Desconto. On OK both the discounted
        /// price and the percentage come back; cancel returns false.
        /// </summary>
        bool FormDesconto(enumeradores.Foco CampoFoco)
        {
            bool retorno = false;
            if (tmp.TipoTransacaoEnum == SFVMobile.RegraNegocio.enumeradores.TipoTransacao.Acréscimo && vDescontoItem)
            {
                try
                {
                    EscolherDescontoProduto ctr = new EscolherDescontoProduto();
                    ctr.DescricaoProduto = tmp.NomeProduto;
                    ctr.Preco = tmp.PrecoBruto;
                    ctr.Quantidade = tmp.Quantidade;
                    ctr.PrecoMinimo = tmp.PrecoMinimo;
                    ctr.DescontoPercentual = tmp.DescontoPercentual;
                    ctr.Focar = CampoFoco;
                    if (ctr.ShowDialog() == DialogResult.OK)
                    {
                        tmp.PrecoDesconto = ctr.PrecoDesconto;
                        tmp.DescontoPercentual = ctr.DescontoPercentual;
                        retorno = true;
                        ctr.Close();
                    }
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Operação inválida para este Tipo de Transação.", "Tipo de Preço", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }
            return retorno;
        }

        /// <summary>
        /// Overload used by ProcessoNovoItem; Inserir mode runs the full chain.
        /// </summary>
        bool AcaoTipoTransacao()
        {
            return AcaoTipoTransacao(RegraNegocio.enumeradores.ModoTrabalho.Inserir);
        }

        /// <summary>
        /// Runs the steps that follow the transaction type, with retorno starting at true and each
        /// failed step setting it false. Acréscimo in Inserir mode chains sale unit, then price
        /// type, then either quantity, optional previous-price list and discount, or the combined
        /// dialog when only fixed values are used. Acréscimo in Editar mode does nothing. Neutro
        /// and Débito ask only for a quantity.
        /// </summary>
        bool AcaoTipoTransacao(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho vModo)
        {
            bool retorno = true;
            switch (tmp.TipoTransacaoEnum)
            {
                case RegraNegocio.enumeradores.TipoTransacao.Acréscimo:
                    if (vModo == RegraNegocio.enumeradores.ModoTrabalho.Inserir)
                    {
                        if (retorno)
                        {
                            // Asks for the sale unit unless pf holds a fixed unit and the user
                            // accepted fixed values; when both hold, the fixed unit is copied
                            // straight in.
                            if (!pf.FlagGeneroVenda || (pf.FlagGeneroVenda && !vUsarFixo))
                            {
                                retorno = FormGeneroVenda();
                            }
                            else
                            {
                                tmp.GeneroVenda = pf.GeneroVenda;
                            }
                        }
                        if (retorno)
                        {
                            // The same test for price type, where pf.TipoPreco below 0 means none
                            // is fixed. Without a usable fixed type AcaoGeneroVenda runs:
                            // Individual opens the price-type dialog and Coletivo takes the pack
                            // price. With one, the fixed id is copied and AcaoTipoPreco takes the
                            // price from prodtmp.
                            if (pf.TipoPreco < 0 || (pf.TipoPreco >= 0 && !vUsarFixo))
                            {
                                retorno = AcaoGeneroVenda(retorno);
                            }
                            else
                            {
                                tmp.TipoPreco = pf.TipoPreco;
                                AcaoTipoPreco();
                            }
                        }
                        // Unless only fixed values are in use, quantity, the optional
                        // previous-price list and the discount follow one by one; otherwise the
                        // combined quantity-and-discount dialog replaces all three.
                        if (!vUsarSomenteValoresFixos)
                        {
                            if (retorno)
                            {
                                // FormQuantidade() opens empty; cancelling it still succeeds only
                                // if tmp already has a quantity above 0.
                                if (!FormQuantidade())
                                {
                                    retorno = false;
                                }
                            }
                            // The list opens when the caller asked for previous prices or the last
                            // price-type dialog ticked that option (pf.MostrarListaPreco). If no
                            // positive price is picked, AcaoTipoPreco restores PrecoBruto for the
                            // current price type.
                            if (vUsarPrecoAnterior || pf.MostrarListaPreco)
                            {
                                if (!FormListaPrecoAnteriores())
                                {
                                    AcaoTipoPreco();
                                }
                            }
                            if (retorno)
                            {
                                // With discounts disabled no dialog will compute the total, so
                                // CalcularTotalItem runs here; an exception is only reported.
                                if (vDescontoItem)
                                {
                                    if (!FormDesconto())
                                    {
                                        retorno = false;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        tmp.CalcularTotalItem();
                                    }
                                    catch (Exception ex)
                                    {
                                        Procedimentos.MensagemErro(ex.Message);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A cancelled combined dialog fails the item.
                            if (!FormQuantidadeDescontoProduto())
                            {
                                retorno = false;
                            }
                        }
                    }
                    break;
                // Neutro and Débito lines only take a quantity, then TransacaoNaoVenda is applied
                // to the item. An exception there is only reported and the result stays true.
                case RegraNegocio.enumeradores.TipoTransacao.Neutro:
                    if (retorno)
                    {
                        if (!FormQuantidade())
                        {
                            retorno = false;
                        }
                        else
                        {
                            try
                            {
                                tmp.TransacaoNaoVenda();
                            }
                            catch (Exception ex)
                            {
                                Procedimentos.MensagemErro(ex.Message);
                            }

                        }
                    }
                    break;
                case RegraNegocio.enumeradores.TipoTransacao.Débito:
                    if (retorno)
                    {
                        if (!FormQuantidade())
                        {
                            retorno = false;
                        }
                        else
                        {
                            try
                            {
                                tmp.TransacaoNaoVenda();
                            }
                            catch (Exception ex)
                            {
                                Procedimentos.MensagemErro(ex.Message);
                            }
                        }
                    }
                    break;
            }
            // Sets DialogResult to OK before returning, whatever retorno is. Later assignments,
            // such as CancelarNovoItem in ProcessoNovoItem, replace it.
            if (vUsarPedidoProdutoQuantidadePreco)
            {
                this.Confirmar();
            }
            return retorno;
        }

        /// <summary>
        /// Maps the item's price type to the matching price in prodtmp and sets only PrecoBruto,
        /// leaving PrecoDesconto and the discount alone. A type outside the four cases leaves
        /// PrecoBruto unchanged. prodtmp must already be loaded for the same product.
        /// </summary>
        void AcaoTipoPreco()
        {
            switch (tmp.TipoPrecoEnum)
            {
                case SFVMobile.RegraNegocio.enumeradores.TipoPreco.Vista:
                    tmp.PrecoBruto = prodtmp.PrecoVista;
                    break;
                case SFVMobile.RegraNegocio.enumeradores.TipoPreco.Prazo:
                    tmp.PrecoBruto = prodtmp.PrecoPrazo;
                    break;
                case SFVMobile.RegraNegocio.enumeradores.TipoPreco.Promocional:
                    tmp.PrecoBruto = prodtmp.PrecoPromocao;
                    break;
                case SFVMobile.RegraNegocio.enumeradores.TipoPreco.Atacado:
                    tmp.PrecoBruto = prodtmp.PrecoAtacado;
                    break;
            }
        }

        /// <summary>
        /// Converts the line to the chosen sale unit. Individual converts a pack quantity into
        /// units, then requires the price-type dialog to succeed. Coletivo makes the pack price
        /// both gross and discounted price, clears the minimum price and the discount, converts the
        /// quantity into packs, and appends the pack size to the product label. The retorno passed
        /// in is returned unless the Individual price dialog fails.
        /// </summary>
        bool AcaoGeneroVenda(bool retorno)
        {
            switch (tmp.GeneroVenda)
            {
                case SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda.Individual:
                    // Both values must be positive, which also keeps a zero pack size out of the
                    // conversion.
                    if ((tmp.Quantidade > 0) && (prodtmp.ColetivoQuantidade > 0))
                    {
                        tmp.Quantidade = tmp.CalcularQuantidadeColetivoEmIndividual(prodtmp.ColetivoQuantidade, tmp.Quantidade);
                    }
                    if (!FormEscolherTipoPreco())
                    {
                        retorno = false;
                    }
                    break;
                case SFVMobile.RegraNegocio.enumeradores.GeneroProdutoVenda.Coletivo:
                    try
                    {
                        tmp.PrecoBruto = prodtmp.ColetivoValor;
                        tmp.PrecoMinimo = 0;
                        tmp.DescontoPercentual = 0;
                        tmp.PrecoDesconto = prodtmp.ColetivoValor;
                        if ((tmp.Quantidade > 0) && (prodtmp.ColetivoQuantidade > 0))
                        {
                            tmp.Quantidade = tmp.CalcularQuantidadeIndividualEmColetivo(prodtmp.ColetivoQuantidade);
                        }
                        DescricaoProdutolabel.Text = DescricaoProdutolabel.Text + " com " + prodtmp.ColetivoQuantidade + " unidades";
                    }
                    catch (Exception ex)
                    {
                        Procedimentos.MensagemErro(ex.Message);
                    }
                    break;
            }
            return retorno;
        }

        /// <summary>
        /// Combined dialog used when only fixed values apply. For an Acréscimo line with discounts
        /// allowed, it edits quantity, discount and discounted price together and also receives
        /// pf.TipoPreco, client and product for its previous-price display; cancel returns false.
        /// Otherwise it falls back to the plain quantity dialog seeded with the current quantity.
        /// An exception is reported and leaves the result true.
        /// </summary>
        bool FormQuantidadeDescontoProduto()
        {
            bool retorno = true;
            if (tmp.TipoTransacaoEnum == SFVMobile.RegraNegocio.enumeradores.TipoTransacao.Acréscimo && vDescontoItem)
            {
                try
                {
                    EscolherQuantidadeDescontoProduto ctr = new EscolherQuantidadeDescontoProduto();
                    ctr.DescricaoProduto = tmp.NomeProduto;
                    ctr.PrecoBruto = tmp.PrecoBruto;
                    ctr.Quantidade = tmp.Quantidade;
                    ctr.PrecoMinimo = tmp.PrecoMinimo;
                    ctr.TipoPreco = pf.TipoPreco;
                    ctr.IdCliente = vIdCliente;
                    ctr.CodigoProduto = tmp.IdProduto;
                    ctr.ExibirPrecoVendaAnterior = vUsarPrecoAnterior;
                    ctr.DescontoPercentual = tmp.DescontoPercentual;
                    if (ctr.ShowDialog() == DialogResult.OK)
                    {
                        tmp.Quantidade = ctr.Quantidade;
                        tmp.PrecoDesconto = ctr.PrecoDesconto;
                        tmp.DescontoPercentual = ctr.DescontoPercentual;
                    }
                    else
                    {
                        retorno = false;
                    }
                    ctr.Close();

                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(ex.Message);
                }
            }
            else
            {
                retorno = FormQuantidade(tmp.Quantidade);
            }
            return retorno;
        }

        /// <summary>
        /// The short overloads default to Inserir, no preselected id (-1) and not fixed.
        /// </summary>
        bool FormEscolherTipoPreco()
        {
            return FormEscolherTipoPreco(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, -1, false);
        }

        bool FormEscolherTipoPreco(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo)
        {
            return FormEscolherTipoPreco(Modo, -1, false);
        }

        bool FormEscolherTipoPreco(int Tipo)
        {
            return FormEscolherTipoPreco(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, Tipo, false);
        }

        bool FormEscolherTipoPreco(bool ValorFixado)
        {
            return FormEscolherTipoPreco(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, -1, ValorFixado);
        }

        /// <summary>
        /// Opens the price-type dialog over prodtmp. On OK it copies id, description and price into
        /// tmp and makes the discounted price equal the gross one with a zero discount, so any
        /// earlier discount is dropped. It also records the dialog's previous-price answer. Cancel
        /// counts as success only in Editar mode.
        /// </summary>
        bool FormEscolherTipoPreco(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo, int Tipo, bool ValorFixado)
        {
            bool retorno = false;
            try
            {
                EscolherTipoPreco ctr = new EscolherTipoPreco();
                ctr.Produto = prodtmp;
                ctr.Modo = Modo;
                ctr.ID = Tipo;
                ctr.ValorFixado = ValorFixado;
                ctr.UsarPrecoAnterior = vUsarPrecoAnterior;
                if (ctr.ShowDialog() == DialogResult.OK)
                {
                    tmp.TipoPreco = ctr.ID;
                    tmp.TipoPrecoDescricao = ctr.Descricao;
                    tmp.PrecoBruto = ctr.Preco;
                    tmp.PrecoDesconto = ctr.Preco;
                    tmp.DescontoPercentual = 0;

                    vUsarPrecoAnterior = ctr.PrecoAnterior;

                    // While vUsarFixo is on, pf.TipoPreco keeps its fixed value even if the dialog
                    // reports ValorFixado.
                    if (ctr.ValorFixado && !vUsarFixo)
                    {
                        pf.TipoPreco = ctr.ID;
                    }
                    // Written on every OK, so unticking the option also stops the previous-price
                    // list for later items.
                    pf.MostrarListaPreco = ctr.PrecoAnterior;

                    ctr.Close();
                    retorno = true;
                }
                else
                {
                    retorno = (Modo == SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar);
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// These overloads default to Inserir, no preselected id (-1) and not fixed.
        /// </summary>
        bool FormEscolherTipoTransacao() { return FormEscolherTipoTransacao(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, -1, false); }

        bool FormEscolherTipoTransacao(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo) { return FormEscolherTipoTransacao(Modo, -1, false); }

        bool FormEscolherTipoTransacao(int Tipo) { return FormEscolherTipoTransacao(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, Tipo, false); }

        bool FormEscolherTipoTransacao(bool ValorFixado) { return FormEscolherTipoTransacao(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir, -1, ValorFixado); }

        /// <summary>
        /// Opens the transaction-type dialog. On OK it copies the id, description and Tipo into
        /// tmp; if the choice is fixed, the id also goes into pf.TipoTransacao, whether or not
        /// vUsarFixo is on. Cancel counts as success only in Editar mode. The dialog is closed
        /// after either answer.
        /// </summary>
        bool FormEscolherTipoTransacao(SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo, int Tipo, bool ValorFixado)
        {
            bool retorno = false;
            try
            {
                EscolherTipoTransacao ctr = new EscolherTipoTransacao();
                ctr.DescricaoProduto = tmp.NomeProduto;
                ctr.Modo = Modo;
                ctr.ID = Tipo;
                ctr.ValorFixado = ValorFixado;
                if (ctr.ShowDialog() == DialogResult.OK)
                {
                    tmp.IdTipoTransacao = ctr.ID;
                    tmp.TipoTransacaoDescricao = ctr.Descricao;
                    tmp.TipoTransacao = ctr.Tipo;
                    if (ctr.ValorFixado)
                    {
                        pf.TipoTransacao = ctr.ID;
                    }
                    retorno = true;
                }
                else
                {
                    retorno = (Modo == SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar);
                }
                ctr.Close();

            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Closes the form with OK while raising FinalizarPedido, so the caller can tell a finish
        /// request from a confirmed item.
        /// </summary>
        void FinalizacaoPedido()
        {
            this.vFinalizarPedido = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens the product list. Reuse of the stored search follows HabilitaFinalizacaoPedido,
        /// except on the first item, where it is always off. On OK the list either asks to finish
        /// the order, which returns false so that NovoItem cancels and Cancelar turns that into OK,
        /// or the chosen product goes into tmp and prodtmp and the search fields are saved in pf.
        /// </summary>
        bool FormListagemProdutos()
        {
            bool retorno = false;
            ListagemProdutos ctr = new ListagemProdutos();
            try
            {
                ctr.AcaoPrincipal = enumeradores.eacoes.PedidosNovo;
                ctr.AutoClose = true;
                ctr.HabilitaFinalizacaoPedido = vHabilitaFinalizacaoPedido;
                if (!vPrimeiroItem)
                {
                    ctr.UsarParametrosConsultaPrefixada = vHabilitaFinalizacaoPedido;
                }
                else
                {
                    ctr.UsarParametrosConsultaPrefixada = false;
                }
                ctr.CampoPesquisa = pf.CampoPesquisaProduto;
                ctr.CondicaoPesquisa = pf.CondicaoPesquisaProduto;
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            if (ctr.ShowDialog() == DialogResult.OK)
            {
                if (ctr.FinalizarPedido)
                {
                    FinalizacaoPedido();
                }
                else
                {
                    try
                    {
                        tmp.IdProduto = ctr.IdProduto;
                        tmp.NomeProduto = ctr.NomeProduto;
                        pf.CampoPesquisaProduto = ctr.CampoPesquisa;
                        pf.CondicaoPesquisaProduto = ctr.CondicaoPesquisa;
                        // The product must be loaded before PrecoMinimo and PedidoPadrao are read
                        // from prodtmp.
                        prodtmp.CarregarDados(tmp.IdProduto);
                        tmp.PrecoMinimo = prodtmp.PrecoMinimo;
                        tmp.PedidoPadrao = prodtmp.PedidoPadrao;
                        retorno = true;
                    }
                    catch (Exception ex)
                    {
                        Procedimentos.MensagemErro(ex.Message);
                    }
                }
                ctr.Close();
            }
            return retorno;
        }

        /// <summary>
        /// Opens the PedidoPadrao picker for the current client. Unlike the product list, the name
        /// is taken from the loaded product's Descricao. Cancel or an exception returns false, and
        /// NovoItemPadrao then falls back to the product list.
        /// </summary>
        bool FormPedidoPadrao()
        {
            bool retorno = false;
            try
            {
                PedidoPadrao ctr = new PedidoPadrao();
                ctr.IdCliente = vIdCliente;
                if (ctr.ShowDialog() == DialogResult.OK)
                {
                    tmp.IdProduto = ctr.IdProduto;
                    prodtmp.CarregarDados(tmp.IdProduto);
                    tmp.NomeProduto = prodtmp.Descricao;
                    tmp.PrecoMinimo = prodtmp.PrecoMinimo;
                    tmp.PedidoPadrao = prodtmp.PedidoPadrao;
                    retorno = true;
                    ctr.Close();
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// True when any preference is fixed: a transaction id or price type of 0 or more, or a
        /// fixed sale unit. Only then is the user asked whether to use them.
        /// </summary>
        bool VerificaValoresPreFixados()
        {
            return (pf.TipoTransacao > -1 || pf.TipoPreco > -1 || pf.FlagGeneroVenda);
        }
        #endregion

        /// <summary>
        /// Repaints every label from tmp using the masks in RegraNegocio.Mascaras spliced into
        /// composite format strings. The unit price shown is PrecoDesconto, not PrecoBruto, and the
        /// total comes from PrecoTotal. A formatting error is reported and leaves the remaining
        /// labels as they were.
        /// </summary>
        void MontarTelaItem()
        {
            try
            {
                DescricaoProdutolabel.Text = tmp.NomeProduto;
                TipoTransacaolinkLabel.Text = "Transação: " + tmp.TipoTransacaoDescricao;
                TipoPrecolinkLabel.Text = "Tipo de Preço: " + tmp.TipoPrecoDescricao;
                GeneroVendalinkLabel.Text = "Gênero de Venda: " + tmp.GeneroVendaDisplay;
                PrecoUnitariolinkLabel.Text = String.Format("Preço Unitário: R$ {0:" + RegraNegocio.Mascaras.Dinheiro + "}", tmp.PrecoDesconto);
                QTDlinkLabel.Text = String.Format("Quantidade: {0:" + RegraNegocio.Mascaras.Quantidade + "}", tmp.Quantidade);
                PercentualDescontolinkLabel.Text = String.Format("Desconto: {0:" + RegraNegocio.Mascaras.Porcentagem + "} %", tmp.DescontoPercentual);
                TotalVendalabel.Text = String.Format("Total: R$ {0:" + RegraNegocio.Mascaras.Dinheiro + "}", tmp.PrecoTotal);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
        }

        /// <summary>
        /// Defers to Cancelar, so a pending finish request still ends with OK.
        /// </summary>
        void CancelarNovoItem()
        {
            this.Cancelar();
        }

        /// <summary>
        /// Product list first. A cancelled or failed pick, or a finish request, ends the form
        /// through CancelarNovoItem.
        /// </summary>
        void NovoItem()
        {
            if (FormListagemProdutos())
            {
                ProcessoNovoItem();
            }
            else
            {
                CancelarNovoItem();
            }
        }

        /// <summary>
        /// Falls back to the ordinary product list when the PedidoPadrao picker yields no product.
        /// </summary>
        void NovoItemPadrao()
        {
            if (FormPedidoPadrao())
            {
                ProcessoNovoItem();
            }
            else
            {
                NovoItem();
            }
        }

        /// <summary>
        /// Runs once a product is chosen. If any preference is fixed and fixed-only mode is off, a
        /// Yes/No prompt sets vUsarFixo for this item. The transaction type is then asked for or
        /// taken from pf, and AcaoTipoTransacao runs the rest. Any failure shows an error and
        /// cancels; otherwise the total is computed and the screen painted.
        /// </summary>
        void ProcessoNovoItem()
        {
            bool retorno;
            if (VerificaValoresPreFixados())
            {
                if (!vUsarSomenteValoresFixos)
                {
                    vUsarFixo = (MessageBox.Show("Deseja usar os valores fixados?", "Item Pedido", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                }
            }
            retorno = true;
            // Without a usable fixed transaction its dialog runs; with one, only the id is copied
            // from pf.
            if (pf.TipoTransacao < 0 || (pf.TipoTransacao >= 0 && !vUsarFixo))
            {
                retorno = FormEscolherTipoTransacao();
            }
            else
            {
                tmp.IdTipoTransacao = pf.TipoTransacao;
            }
            if (retorno)
            {
                if (!AcaoTipoTransacao())
                {
                    MessageBox.Show("Não foi possível concluir a operação.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    CancelarNovoItem();
                }
                else
                {
                    try
                    {
                        tmp.CalcularTotalItem();
                    }
                    catch (Exception ex)
                    {
                        Procedimentos.MensagemErro(ex.Message);
                    }
                    MontarTelaItem();
                }
            }
            else
            {
                CancelarNovoItem();
            }
        }

        /// <summary>
        /// Values other than Novo and Padrao fall through, so no dialog runs.
        /// </summary>
        void IniciarNovoItem()
        {
            switch (this.vmodo)
            {
                case enumeradores.ItensPedido.Novo:
                    NovoItem();
                    break;
                case enumeradores.ItensPedido.Padrao:
                    NovoItemPadrao();
                    break;
            }
        }

        /// <summary>
        /// Edit mode only reloads product data and repaints; the line itself arrives through
        /// DadosItem. A load error is reported and the screen is still painted.
        /// </summary>
        void IniciarEdicaoItem()
        {
            try
            {
                // The price-type and sale-unit changes read the product's prices from prodtmp.
                prodtmp.CarregarDados(tmp.IdProduto);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(ex.Message);
            }
            MontarTelaItem();
        }

        /// <summary>
        /// For a new line, the whole chain of choice dialogs runs here, before the form is first
        /// shown. A Cancelar during that chain sets DialogResult from inside Load, so the form
        /// closes without ever being used. Edit mode loads the product and paints the item.
        /// </summary>
        private void EditarItemPedido_Load(object sender, EventArgs e)
        {
            switch (vModoTrabalho)
            {
                case SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir:
                    IniciarNovoItem();
                    break;
                case SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar:
                    IniciarEdicaoItem();
                    break;
            }

        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            this.Confirmar();
        }

        /// <summary>
        /// Every link label is wired here by the designer, so the sender is always one of them and
        /// its Name selects the step.
        /// </summary>
        private void linkLabel_Click(object sender, EventArgs e)
        {
            AlterarValores((sender as LinkLabel).Name);
        }
    }
}
