/*
 * Collects the closing data of an order (buyer, payment method, payment term, an optional
 * transaction type and notes) and shows its total. The caller sets the properties before showing
 * the form. On Load, Iniciar fills the combo boxes from the business-layer listings, may open the
 * final-discount dialog, and then MontarTela copies the properties into the controls. Confirmar
 * reads the controls back through ReceberValoresdoForm and closes with OK only when validation
 * passes. Clicking the total reopens the discount dialog, which can change PorcentagemDesconto and
 * TotalPedido, and toggling the input panel re-lays the panels through SIP.ToggleSIP.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SFVMobile.Mobile5;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
    public class FinalizarPedido : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Panel Basepanel;
        private System.Windows.Forms.Panel Hackpanel;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Panel PrazoPagamentopanel;
        private System.Windows.Forms.Panel FormaPagamentopanel;
        private System.Windows.Forms.ComboBox FormaPagamento_comboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel Compradorpanel;
        private System.Windows.Forms.TextBox Comprador_textBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel Observacaopanel;
        private System.Windows.Forms.TextBox ObstextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel Totalpanel;
        private System.Windows.Forms.LinkLabel TotallinkLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox PrazoPagamento_comboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel TipoTransacaopanel;
        private System.Windows.Forms.ComboBox TipoTransacaocomboBox;
        private System.Windows.Forms.Label label6;

        #region Variaveis

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Kept so ValorFormaPagamento can read the id from the row at the combo's SelectedIndex,
        /// which requires the combo items to be in the same order as the rows of Tables[0].
        /// </summary>
        private System.Data.DataSet dsFormaPagamento;
        /// <summary>
        /// Stays null when vUsarTipoTransacao is false, because CarregarTipoTransacao is then never
        /// called, so ValorTipoTransacao returns 0.
        /// </summary>
        private System.Data.DataSet dsTipoTransacao;

        private bool vDescontoFinalizacao = false;        
        private float vPorcentageDesconto = 0;
        private string vComprador = "";
        /// <summary>
        /// The -1 defaults of the payment method, the term and the transaction type go straight
        /// into SelectedValue in MontarTela; after a confirm these fields hold 0 when no valid
        /// selection could be read.
        /// </summary>
        private int vFormaPagamento = -1;
        private int vPrazoPagamento = -1;
        private string vObs = "";        
        /// <summary>
        /// Shown in the total label and overwritten by the discount dialog's ValorTotal each time
        /// that dialog runs.
        /// </summary>
        private double vtotalpedido = 0;
        private double vtotalbruto = 0;
        /// <summary>
        /// Like vtotalbruto, this is only passed on to the discount dialog and is never changed by
        /// this form.
        /// </summary>
        private double vtotalminimo = 0;

        /// <summary>
        /// Passed unchanged to the discount dialog.
        /// </summary>
        private bool vArredondaDesconto = true;
       

        /// <summary>
        /// Applied to inputPanel1.Enabled once, at the end of Load.
        /// </summary>
        private bool vfcSIP = true;
        /// <summary>
        /// Decides whether the transaction type is loaded, its panel is shown, and a value for it
        /// is required on confirm.
        /// </summary>
        private bool vUsarTipoTransacao = false;
        private int vTipoTransacao = -1;
        
        #endregion

        #region Propriedades
        /// <summary>
        /// ControlaSIP
        /// </summary>
        public bool ControladorSIP
        {
            get { return vfcSIP; }
            set { vfcSIP = value; }
        }

        /// <summary>
        /// Porcentagem de Desconto
        /// </summary>
        public float PorcentagemDesconto
        {
            get { return vPorcentageDesconto; }
            set { vPorcentageDesconto = value; }
        }

        /// <summary>
        /// Passed to the discount dialog as is; nothing in this form reads it otherwise.
        /// </summary>
        public bool ArredondaDesconto
        {
            get { return vArredondaDesconto; }
            set { vArredondaDesconto = value; }
        }

        /// <summary>
        /// Desconto na Finalização
        /// </summary>
        public bool DescontoFinalizacao
        {
            get { return vDescontoFinalizacao; }
            set { vDescontoFinalizacao = value; }
        }

        /// <summary>
        /// Comprador
        /// </summary>
        public string Comprador
        {
            get { return vComprador; }
            set { vComprador = value; }
        }

        /// <summary>
        /// Id da forma de pagamento
        /// </summary>
        public int FormaPagamento
        {
            get { return vFormaPagamento; }
            set { vFormaPagamento = value; }
        }

        /// <summary>
        /// Prazo de Pagamento
        /// </summary>
        public int PrazoPagamento
        {
            get { return vPrazoPagamento; }
            set { vPrazoPagamento = value; }
        }

        /// <summary>
        /// Observações
        /// </summary>
        public string Observacao
        {
            get { return vObs; }
            set { vObs = value; }
        }

        /// <summary>
        /// Total do pedido
        /// </summary>
        public double TotalPedido
        {
            get { return vtotalpedido; }
            set { vtotalpedido = value; }
        }

        /// <summary>
        /// Total Bruto do Pedido
        /// </summary>
        public double TotalBruto
        {
            get { return vtotalbruto; }
            set { vtotalbruto = value; }
        }

        /// <summary>
        /// Total Minimo do Pedido
        /// </summary>
        public double TotalMinimo
        {
            get { return vtotalminimo; }
            set { vtotalminimo = value; }
        }

        /// <summary>
        /// Usar Tipo Transação
        /// </summary>
        public bool UsarTipoTransacao
        {
            get { return vUsarTipoTransacao; }
            set { vUsarTipoTransacao = value; }
        }

        /// <summary>
        /// Tipo da Transação
        /// </summary>
        public int TipoTransacao
        {
            get { return vTipoTransacao; }
            set { vTipoTransacao = value; }
        }
        #endregion

        public FinalizarPedido()
        {
            InitializeComponent();
        }
        #region Metodos

        /// <summary>
        /// The components container owns inputPanel1, because the panel was created with it, so it
        /// is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the first column of the dataset row at the selected index; for example,
        /// SelectedIndex 2 with Rows[2].ItemArray[0] equal to "5" gives 5. It returns 0 when there
        /// is no dataset, no item or no selection, and also when parsing fails, after showing the
        /// error.
        /// </summary>
        private int ValorFormaPagamento()
        {
            int valor = 0;
            try
            {
                if ((dsFormaPagamento != null) && (FormaPagamento_comboBox.Items.Count > 0) && (FormaPagamento_comboBox.SelectedIndex >= 0))
                {
                    valor = int.Parse(dsFormaPagamento.Tables[0].Rows[FormaPagamento_comboBox.SelectedIndex].ItemArray[0].ToString());
                }

            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
            return valor;
        }

        /// <summary>
        /// Reads SelectedValue instead of a stored dataset, because the term dataset lives only
        /// inside CarregarPrazoPagamento. It returns 0 under the same conditions as
        /// ValorFormaPagamento.
        /// </summary>
        private int ValorPrazoPagamento()
        {
            int valor = 0;
            try
            {
                if ((PrazoPagamento_comboBox.Items.Count > 0) && (PrazoPagamento_comboBox.SelectedIndex >= 0))
                {
                    valor = int.Parse(PrazoPagamento_comboBox.SelectedValue.ToString());
                }
                
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
            return valor;
        }

        /// <summary>
        /// Mirrors ValorFormaPagamento on dsTipoTransacao, returning 0 when the feature is off
        /// because the dataset is then null.
        /// </summary>
        private int ValorTipoTransacao()
        {
            int valor = 0;
            try
            {
                if ((dsTipoTransacao != null) && (TipoTransacaocomboBox.Items.Count > 0) && (TipoTransacaocomboBox.SelectedIndex >= 0))
                {
                    valor = int.Parse(dsTipoTransacao.Tables[0].Rows[TipoTransacaocomboBox.SelectedIndex].ItemArray[0].ToString());
                }

            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
            return valor;
        }

        /// <summary>
        /// Writes FormaPagamento, PrazoPagamento and TipoTransacao before validating, so these
        /// properties change even when the check fails. Each later check requires valido, so only
        /// the first failure's message is shown: the transaction type (when used), then the payment
        /// method or term.
        /// </summary>
        private bool ReceberValoresdoForm()
        {
            // - Indica se esta valido ou não
            bool valido = true;
            string mensagem = string.Empty;

            FormaPagamento = ValorFormaPagamento();
            PrazoPagamento = ValorPrazoPagamento();
            TipoTransacao = ValorTipoTransacao();
            
            if (valido && vUsarTipoTransacao && TipoTransacao == 0)
            {
                mensagem = "Informe o Tipo de Transação";
                valido = false;
            }

            // The form is rejected when the payment method or the term is 0.
            if (valido && (FormaPagamento == 0 || PrazoPagamento == 0))
            {
                mensagem = "Informe a Forma de Pagamento e o Prazo de Pagamento corretos.";
                valido = false;
            }
            
            // Buyer and notes are copied only on success, so a failed confirm leaves the earlier
            // property values in place.
            if (valido)
            {
                Comprador = Comprador_textBox.Text;
                
                Observacao = ObstextBox.Text;
            }

            // Every failing path sets a message, so each rejected confirm shows exactly one
            // warning box.
            if (!valido && !mensagem.Equals(string.Empty)) MessageBox.Show(mensagem, "Finalização Pedido", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);

            return valido;
        }

        /// <summary>
        /// Setting DialogResult closes the modal form; when validation fails, the form stays open
        /// for correction.
        /// </summary>
        private void Confirmar()
        {
            if (ReceberValoresdoForm())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closes without reading the controls, but any total or discount already changed by the
        /// discount dialog stays in the properties.
        /// </summary>
        private void Cancelar()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The term combo starts disabled in the designer and is enabled only after a successful
        /// load; on failure it stays disabled and the error is shown.
        /// </summary>
        private void CarregarPrazoPagamento()
        {
            try
            {
                PrazoPagamento oPrazoPagamento = new PrazoPagamento();
                DataSet dsPrazoPagamento = oPrazoPagamento.ListagemPrazoPagamento();

                CaixaSelecao.CarregarDataTable(dsPrazoPagamento.Tables[0], "descricao", "id", PrazoPagamento_comboBox);
                PrazoPagamento_comboBox.Enabled = true;
            }
            catch (Exception e)
            {
                PrazoPagamento_comboBox.Enabled = false;
                MessageBox.Show("Falha ao carregar os Prazos de Pagamento." + Environment.NewLine + e.Message, "Finalizar Pedido", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);

            }
        }

        /// <summary>
        /// Unlike the other loaders, this one leaves Enabled alone, because the combo is already
        /// enabled in the designer. If Listagem throws, dsFormaPagamento keeps its earlier value.
        /// </summary>
        private void CarregarFormaPagamento()
        {
            try
            {
                FormaPagamento oFormaPagamento = new FormaPagamento();
                dsFormaPagamento = oFormaPagamento.Listagem();
                CaixaSelecao.CarregarDataTable(dsFormaPagamento.Tables[0], "descricao", "id", FormaPagamento_comboBox);
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        /// <summary>
        /// Called only when vUsarTipoTransacao is true; its combo also starts disabled and is
        /// enabled only after a successful load.
        /// </summary>
        private void CarregarTipoTransacao()
        {
            try
            {
                TipoTransacao oTipoTransacao = new TipoTransacao();
                dsTipoTransacao = oTipoTransacao.ListagemTipoTransacao();
                CaixaSelecao.CarregarDataTable(dsTipoTransacao.Tables[0], "descricao", "id", TipoTransacaocomboBox);
                TipoTransacaocomboBox.Enabled = true;
            }
            catch (Exception e)
            {
                TipoTransacaocomboBox.Enabled = false;
                MessageBox.Show("Falha ao carregar os Tipos de Transação." + Environment.NewLine + e.Message, "Finalizar Pedido", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
 
        }

        private void ExibirTotal()
        {
            try
            {
                TotallinkLabel.Text = string.Format("{0:" + Mascaras.Dinheiro + "}", TotalPedido);
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        /// <summary>
        /// Pushes the stored properties into the controls. An exception skips the rest of the
        /// assignments, including hiding the transaction panel, which is set last. ExibirTotal sits
        /// outside the try, so the total is refreshed in every case.
        /// </summary>
        private void MontarTela()
        {
            try
            {
                this.Comprador_textBox.Text = this.Comprador;
                this.FormaPagamento_comboBox.SelectedValue = FormaPagamento;
                this.PrazoPagamento_comboBox.SelectedValue = PrazoPagamento;
                if (vUsarTipoTransacao)
                {
                    this.TipoTransacaocomboBox.SelectedValue = TipoTransacao;
                }
                this.ObstextBox.Text = this.Observacao;                
                this.TipoTransacaopanel.Visible = vUsarTipoTransacao;
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
            ExibirTotal();
        }

        /// <summary>
        /// The lists must be loaded before MontarTela selects values in them. The discount dialog
        /// runs before MontarTela so the screen is built once, with the discounted total; that is
        /// why it passes false.
        /// </summary>
        private void Iniciar()
        {
            CarregarFormaPagamento();
            CarregarPrazoPagamento();
            if (vUsarTipoTransacao)
            {
                CarregarTipoTransacao();
            }
            if (DescontoFinalizacao)
            {
                DescontoFinal(false);
            }
            MontarTela();            
        }

        /// <summary>
        /// Passes the totals and the discount to the dialog, shows it modally, and then reads back
        /// the discount and ValorTotal however the dialog was closed. It returns true unless that
        /// read-back throws, and the dialog is disposed only after the read-back.
        /// </summary>
        private bool FormDescontoFinal()
        {
            bool ret = false;

            DescontoFinalizacao oformDescontoFinalizacao = new DescontoFinalizacao();

            try
            {
                oformDescontoFinalizacao.ArredondaDesconto = ArredondaDesconto;
                oformDescontoFinalizacao.TotalMinimo = TotalMinimo;
                oformDescontoFinalizacao.TotalBruto = TotalBruto;
                oformDescontoFinalizacao.ValorTotal = TotalPedido;
                oformDescontoFinalizacao.PorcentagemDesconto = PorcentagemDesconto;
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }

            oformDescontoFinalizacao.ShowDialog();

            try
            {
                PorcentagemDesconto = oformDescontoFinalizacao.PorcentagemDesconto;
                TotalPedido = oformDescontoFinalizacao.ValorTotal;
                ret = true;
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
            oformDescontoFinalizacao.Dispose();

            ExibirTotal();
            return ret;
        }

        /// <summary>
        /// Opens the discount dialog and then rebuilds the whole screen from the properties.
        /// </summary>
        private void DescontoFinal()
        {
            DescontoFinal(true);
        }

        /// <summary>
        /// MontarTela writes the stored Comprador and Observacao back over the text boxes. Passing
        /// false therefore keeps whatever the user has typed since the form opened.
        /// </summary>
        private void DescontoFinal(bool MontaTela)
        {
            FormDescontoFinal();
            if (MontaTela)
            {
                MontarTela();
            }
        }

        //Conf. Nova SIP
        private void MontarSIP()
        {
            try
            {
                // Runs on every change of the input panel's Enabled, including the one set in Load
                // and the reset in Closing.
                SIP.ToggleSIP(this.Basepanel, this.Hackpanel, this.inputPanel1);
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }
        #endregion

        /// <summary>
        /// All section panels dock Top, so the last one added (Compradorpanel) sits highest, which
        /// matches the Location values. Hackpanel, with zero height, is docked below Basepanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.Basepanel = new System.Windows.Forms.Panel();
            this.Observacaopanel = new System.Windows.Forms.Panel();
            this.ObstextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Totalpanel = new System.Windows.Forms.Panel();
            this.TotallinkLabel = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.PrazoPagamentopanel = new System.Windows.Forms.Panel();
            this.PrazoPagamento_comboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FormaPagamentopanel = new System.Windows.Forms.Panel();
            this.FormaPagamento_comboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TipoTransacaopanel = new System.Windows.Forms.Panel();
            this.TipoTransacaocomboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Compradorpanel = new System.Windows.Forms.Panel();
            this.Comprador_textBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Hackpanel = new System.Windows.Forms.Panel();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.Basepanel.SuspendLayout();
            this.Observacaopanel.SuspendLayout();
            this.Totalpanel.SuspendLayout();
            this.PrazoPagamentopanel.SuspendLayout();
            this.FormaPagamentopanel.SuspendLayout();
            this.TipoTransacaopanel.SuspendLayout();
            this.Compradorpanel.SuspendLayout();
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
            // Basepanel
            // 
            this.Basepanel.AutoScroll = true;
            this.Basepanel.Controls.Add(this.Observacaopanel);
            this.Basepanel.Controls.Add(this.Totalpanel);
            this.Basepanel.Controls.Add(this.PrazoPagamentopanel);
            this.Basepanel.Controls.Add(this.FormaPagamentopanel);
            this.Basepanel.Controls.Add(this.TipoTransacaopanel);
            this.Basepanel.Controls.Add(this.Compradorpanel);
            this.Basepanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Basepanel.Location = new System.Drawing.Point(0, 0);
            this.Basepanel.Name = "Basepanel";
            this.Basepanel.Size = new System.Drawing.Size(240, 266);
            // 
            // Observacaopanel
            // 
            this.Observacaopanel.Controls.Add(this.ObstextBox);
            this.Observacaopanel.Controls.Add(this.label4);
            this.Observacaopanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Observacaopanel.Location = new System.Drawing.Point(0, 120);
            this.Observacaopanel.Name = "Observacaopanel";
            this.Observacaopanel.Size = new System.Drawing.Size(240, 44);
            // 
            // ObstextBox
            // 
            this.ObstextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ObstextBox.Location = new System.Drawing.Point(0, 17);
            this.ObstextBox.Multiline = true;
            this.ObstextBox.Name = "ObstextBox";
            this.ObstextBox.Size = new System.Drawing.Size(240, 23);
            this.ObstextBox.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 17);
            this.label4.Text = "Observações";
            // 
            // Totalpanel
            // 
            this.Totalpanel.Controls.Add(this.TotallinkLabel);
            this.Totalpanel.Controls.Add(this.label5);
            this.Totalpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Totalpanel.Location = new System.Drawing.Point(0, 101);
            this.Totalpanel.Name = "Totalpanel";
            this.Totalpanel.Size = new System.Drawing.Size(240, 19);
            // 
            // TotallinkLabel
            // 
            this.TotallinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TotallinkLabel.ForeColor = System.Drawing.Color.Black;
            this.TotallinkLabel.Location = new System.Drawing.Point(116, 3);
            this.TotallinkLabel.Name = "TotallinkLabel";
            this.TotallinkLabel.Size = new System.Drawing.Size(121, 14);
            this.TotallinkLabel.TabIndex = 13;
            this.TotallinkLabel.Text = "0,00";
            this.TotallinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TotallinkLabel.Click += new System.EventHandler(this.TotallinkLabel_Click);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(2, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 13);
            this.label5.Text = "Total (R$)";
            // 
            // PrazoPagamentopanel
            // 
            this.PrazoPagamentopanel.Controls.Add(this.PrazoPagamento_comboBox);
            this.PrazoPagamentopanel.Controls.Add(this.label3);
            this.PrazoPagamentopanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrazoPagamentopanel.Location = new System.Drawing.Point(0, 76);
            this.PrazoPagamentopanel.Name = "PrazoPagamentopanel";
            this.PrazoPagamentopanel.Size = new System.Drawing.Size(240, 25);
            // 
            // PrazoPagamento_comboBox
            // 
            this.PrazoPagamento_comboBox.Enabled = false;
            this.PrazoPagamento_comboBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.PrazoPagamento_comboBox.Location = new System.Drawing.Point(116, 3);
            this.PrazoPagamento_comboBox.Name = "PrazoPagamento_comboBox";
            this.PrazoPagamento_comboBox.Size = new System.Drawing.Size(121, 20);
            this.PrazoPagamento_comboBox.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(2, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 26);
            this.label3.Text = "Prazo Pagto.";
            // 
            // FormaPagamentopanel
            // 
            this.FormaPagamentopanel.Controls.Add(this.FormaPagamento_comboBox);
            this.FormaPagamentopanel.Controls.Add(this.label2);
            this.FormaPagamentopanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FormaPagamentopanel.Location = new System.Drawing.Point(0, 51);
            this.FormaPagamentopanel.Name = "FormaPagamentopanel";
            this.FormaPagamentopanel.Size = new System.Drawing.Size(240, 25);
            // 
            // FormaPagamento_comboBox
            // 
            this.FormaPagamento_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FormaPagamento_comboBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.FormaPagamento_comboBox.Location = new System.Drawing.Point(116, 3);
            this.FormaPagamento_comboBox.Name = "FormaPagamento_comboBox";
            this.FormaPagamento_comboBox.Size = new System.Drawing.Size(121, 20);
            this.FormaPagamento_comboBox.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(2, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 25);
            this.label2.Text = "Forma Pagto.";
            // 
            // TipoTransacaopanel
            // 
            this.TipoTransacaopanel.Controls.Add(this.TipoTransacaocomboBox);
            this.TipoTransacaopanel.Controls.Add(this.label6);
            this.TipoTransacaopanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TipoTransacaopanel.Location = new System.Drawing.Point(0, 25);
            this.TipoTransacaopanel.Name = "TipoTransacaopanel";
            this.TipoTransacaopanel.Size = new System.Drawing.Size(240, 26);
            // 
            // TipoTransacaocomboBox
            // 
            this.TipoTransacaocomboBox.Enabled = false;
            this.TipoTransacaocomboBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.TipoTransacaocomboBox.Location = new System.Drawing.Point(116, 3);
            this.TipoTransacaocomboBox.Name = "TipoTransacaocomboBox";
            this.TipoTransacaocomboBox.Size = new System.Drawing.Size(121, 20);
            this.TipoTransacaocomboBox.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(2, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 26);
            this.label6.Text = "Tipo Transação";
            // 
            // Compradorpanel
            // 
            this.Compradorpanel.Controls.Add(this.Comprador_textBox);
            this.Compradorpanel.Controls.Add(this.label1);
            this.Compradorpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Compradorpanel.Location = new System.Drawing.Point(0, 0);
            this.Compradorpanel.Name = "Compradorpanel";
            this.Compradorpanel.Size = new System.Drawing.Size(240, 25);
            // 
            // Comprador_textBox
            // 
            this.Comprador_textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Comprador_textBox.Location = new System.Drawing.Point(78, 2);
            this.Comprador_textBox.MaxLength = 30;
            this.Comprador_textBox.Name = "Comprador_textBox";
            this.Comprador_textBox.Size = new System.Drawing.Size(159, 21);
            this.Comprador_textBox.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(2, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 17);
            this.label1.Text = "Comprador";
            // 
            // Hackpanel
            // 
            this.Hackpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Hackpanel.Location = new System.Drawing.Point(0, 266);
            this.Hackpanel.Name = "Hackpanel";
            this.Hackpanel.Size = new System.Drawing.Size(240, 0);
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // FinalizarPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Hackpanel);
            this.Controls.Add(this.Basepanel);
            this.Menu = this.mainMenu1;
            this.Name = "FinalizarPedido";
            this.Text = "Finalização";
            this.Load += new System.EventHandler(this.FinalizarPedido_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FinalizarPedido_Closing);
            this.Basepanel.ResumeLayout(false);
            this.Observacaopanel.ResumeLayout(false);
            this.Totalpanel.ResumeLayout(false);
            this.PrazoPagamentopanel.ResumeLayout(false);
            this.FormaPagamentopanel.ResumeLayout(false);
            this.TipoTransacaopanel.ResumeLayout(false);
            this.Compradorpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Eventos

        /// <summary>
        /// Builds the screen first and only then applies vfcSIP to the input panel. That assignment
        /// can raise EnabledChanged and so call MontarSIP.
        /// </summary>
        private void FinalizarPedido_Load(object sender, System.EventArgs e)
        {
            Iniciar();
            inputPanel1.Enabled = vfcSIP;
        }

        /// <summary>
        /// The Confirmar menu item closes the form only when validation passes.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            this.Confirmar();
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            this.Cancelar();
        }

        private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
        {
            this.MontarSIP();
        }

        /// <summary>
        /// Clicking the total is the only way to reopen the discount dialog, and it does so only
        /// when DescontoFinalizacao is true.
        /// </summary>
        private void TotallinkLabel_Click(object sender, System.EventArgs e)
        {
            if (this.DescontoFinalizacao)
            {
                DescontoFinal(false);
            }

        }

        /// <summary>
        /// Disabling the input panel hides the keyboard as the form closes, and it raises
        /// EnabledChanged once more.
        /// </summary>
        private void FinalizarPedido_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            inputPanel1.Enabled = false;
        }

        #endregion
    }
}
