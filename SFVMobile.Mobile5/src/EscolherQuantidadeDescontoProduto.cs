/*
 * Dialog form for a Windows CE device that edits the quantity and the discount of one order item
 * held in a PedidoItens instance. The discount can be given as a percentage or as a discounted
 * unit price. Callers set the public properties, which mostly write straight into that instance,
 * before showing the form. On load the form fills the controls from the item, focuses the field
 * named by Focar and fills a combo of earlier sale prices. Leaving a field or pressing a Calcular
 * button parses its text back into the item and redraws every field through MontarTela. Confirmar
 * validates, asks the user to confirm the discounted price and closes with OK, while Cancelar
 * closes with Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Modal dialog whose outcome is its DialogResult, with the edited values read back from the
    /// same properties after it closes.
    /// </summary>
    public class EscolherQuantidadeDescontoProduto : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label DescricaoProdutolabel;
        private System.Windows.Forms.TextBox PrecoTotalDescontotextBox;
        private System.Windows.Forms.Label label3;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Panel Basepanel;
        private System.Windows.Forms.Panel Hackpanel;
        private System.Windows.Forms.Panel PrecoPanel;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox PrecoUnitarioDescontotextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel DescontoPanel;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox DescontoPercentualtextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel QuantidadePanel;
        private System.Windows.Forms.Label QTDlabel;
        private System.Windows.Forms.TextBox QTDtextBox;
        private System.Windows.Forms.Panel PrecoVendaPanel;
        private System.Windows.Forms.Label Precolabel;
        private System.Windows.Forms.ComboBox PrecoVendaAnteriorcomboBox;

        /// <summary>
        /// Client id passed to the previous-sale-price lookup in CarregarPrecoVendaAnterior.
        /// </summary>
        int vidcliente = 0;
        string vdescricaoprod = "";
        /// <summary>
        /// Single item being edited: quantity, product id and prices live here rather than in
        /// fields of the form, so the property getters return whatever the parse methods last
        /// stored.
        /// </summary>
        SFVMobile.RegraNegocio.PedidoItens pi = new SFVMobile.RegraNegocio.PedidoItens();

        public int IdCliente
        {
            get { return this.vidcliente; }
            set { this.vidcliente = value; }
        }

        /// <summary>
        /// Field that gets focus on load; once the user types in the discount or unit price box it
        /// records which of the two ValidarValores re-parses before confirming.
        /// </summary>
        enumeradores.Foco vfocar = enumeradores.Foco.Quantidade;

        public int TipoPreco
        {
            get { return this.vTipoPreco; }
            set { this.vTipoPreco = value; }
        }

        public bool ExibirPrecoVendaAnterior
        {
            get { return this.vExibirPrecoVendaAnterior; }
            set { this.vExibirPrecoVendaAnterior = value; }
        }

        /// <summary>
        /// Enabled state given to inputPanel1 on load.
        /// </summary>
        bool vfcSIP = true;
        /// <summary>
        /// Cleared while the code itself writes into controls, so the TextChanged and
        /// SelectedIndexChanged handlers ignore those writes and only react to the user.
        /// </summary>
        bool vfcAction = true;
        /// <summary>
        /// When false, the previous-price query is skipped and the combo is disabled.
        /// </summary>
        bool vExibirPrecoVendaAnterior = true;
        /// <summary>
        /// Price type passed through to the previous-price query.
        /// </summary>
        int vTipoPreco = 0;

        public bool ControladorSIP
        {
            get { return this.vfcSIP; }
            set { this.vfcSIP = value; }
        }

        public enumeradores.Foco Focar
        {
            get { return this.vfocar; }
            set { this.vfocar = value; }
        }

        public int CodigoProduto
        {
            get { return this.pi.IDProduto; }
            set { this.pi.IDProduto = value; }
        }

        public string DescricaoProduto
        {
            get { return this.vdescricaoprod; }
            set { this.vdescricaoprod = value; }
        }

        public double PrecoBruto
        {
            get { return this.pi.PrecoBruto; }
            set { this.pi.PrecoBruto = value; }
        }

        public float Quantidade
        {
            get { return this.pi.Quantidade; }
            set { this.pi.Quantidade = value; }
        }

        public double PrecoDesconto
        {
            get { return this.pi.PrecoDesconto; }
            set { this.pi.PrecoDesconto = value; }
        }

        public double PrecoMinimo
        {
            get { return this.pi.PrecoMinimo; }
            set { this.pi.PrecoMinimo = value; }
        }

        public float DescontoPercentual
        {
            get { return this.pi.DescontoPorcentagem; }
            // Negative values are stored as 0, so -5 becomes 0; ObterDescontoPorcentagem writes
            // the item directly, so this clamp applies only to callers of the property.
            set {   
                if (value >= 0)
                    this.pi.DescontoPorcentagem = value;
                else
                    this.pi.DescontoPorcentagem = 0;
            }
        }

        private System.ComponentModel.IContainer components = null;

        public EscolherQuantidadeDescontoProduto()
        {
            InitializeComponent();
        }

        private void Cancelar()
        {
            // On a modal form, setting DialogResult closes it with that result.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns true only if the quantity parses, the discounted price is not negative and the
        /// user answers Yes. A No answer returns false and leaves the form open for more edits.
        /// </summary>
        private Boolean ValidarValores()
        {
            bool resultado = true;

            // Empty text or exactly "0" is rejected with a warning; text that fails to parse also
            // fails the check but without a message.
            if (this.QTDtextBox.Text != "" && this.QTDtextBox.Text != "0")
            {
                try
                {
                    this.pi.Quantidade = float.Parse(this.QTDtextBox.Text);
                }
                catch { resultado = false; }
            }
            else
            {
                resultado = false;
                MessageBox.Show("Informe uma quantidade Válida.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                QTDtextBox.Focus();
            }

            // Re-parses the last edited discount field so a value typed without leaving the box,
            // where LostFocus has not fired yet, is still applied. The Quantidade and PrecoTotal
            // cases parse nothing here.
            switch (this.vfocar)
            {
                case enumeradores.Foco.Desconto:
                    ProcessoDescontoPorcentagem();
                    break;
                case enumeradores.Foco.PrecoUnitario:
                    ProcessoPrecoUnitarioDesconto();
                    break;
            }

            if (this.pi.PrecoDesconto < 0)
                resultado = false;

            // The confirmation is shown only when every earlier check passed, so at most one
            // question box appears.
            if (resultado) resultado = (MessageBox.Show("O Preço com Desconto é R$ " + String.Format("{0:" + RegraNegocio.Mascaras.Dinheiro + "}", this.pi.PrecoDesconto)
                + ". Confirma Venda?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);

            return resultado;
        }

        private void Confirmar()
        {
            if (ValidarValores())
            {
                // Repaints the form before it closes.
                this.Update();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Gives focus to the control matching vfocar and selects its text so typing replaces it;
        /// any other value leaves focus unchanged.
        /// </summary>
        private void FocarCampo()
        {
            switch (this.vfocar)
            {
                case enumeradores.Foco.Desconto:
                    this.DescontoPercentualtextBox.Focus();
                    this.DescontoPercentualtextBox.SelectAll();
                    break;
                case enumeradores.Foco.PrecoTotal:
                    this.PrecoTotalDescontotextBox.Focus();
                    this.PrecoTotalDescontotextBox.SelectAll();
                    break;
                case enumeradores.Foco.PrecoUnitario:
                    this.PrecoUnitarioDescontotextBox.Focus();
                    this.PrecoUnitarioDescontotextBox.SelectAll();
                    break;
                case enumeradores.Foco.Quantidade:
                    this.QTDtextBox.Focus();
                    this.QTDtextBox.SelectAll();
                    break;
            }
        }

        /// <summary>
        /// Rewrites every control from the item using the Mascaras formats. Clearing vfcAction
        /// keeps these writes from changing vfocar. The flag is restored after the catch, so a
        /// formatting error still re-enables the handlers.
        /// </summary>
        private void MontarTela()
        {
            this.vfcAction = false;
            try
            {
                this.DescricaoProdutolabel.Text = this.vdescricaoprod;
                this.Precolabel.Text = String.Format("Preço: R$ {0:" + RegraNegocio.Mascaras.Dinheiro + "}", pi.PrecoBruto);

                this.QTDtextBox.Text = String.Format("{0:" + RegraNegocio.Mascaras.Quantidade + "}", this.pi.Quantidade);
                this.DescontoPercentualtextBox.Text = String.Format("{0:" + RegraNegocio.Mascaras.Porcentagem + "}", this.pi.DescontoPorcentagem);
                this.PrecoUnitarioDescontotextBox.Text = String.Format("{0:" + RegraNegocio.Mascaras.Dinheiro + "}", this.pi.PrecoDesconto);
                this.PrecoTotalDescontotextBox.Text = String.Format("{0:" + RegraNegocio.Mascaras.Dinheiro + "}", this.pi.PrecoTotal);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
            this.vfcAction = true;
        }

        private Boolean ObterPrecoUnitarioDesconto()
        {
            return ObterPrecoUnitarioDesconto(true);
        }

        /// <summary>
        /// Parses the unit price box into the item's PrecoDesconto. An empty box is first written
        /// back as "0". When ExistePontoLugarVirgula flags the text, an error is shown but the
        /// result stays true, so the caller redraws the box from the item's unchanged price. The
        /// flag only silences the message for parse failures.
        /// </summary>
        private Boolean ObterPrecoUnitarioDesconto(bool exibirmensagem)
        {
            bool resultado = true;
            if (this.PrecoUnitarioDescontotextBox.Text == "") this.PrecoUnitarioDescontotextBox.Text = "0";
            try
            {
                if (!RegraNegocio.Converter.ExistePontoLugarVirgula(this.PrecoUnitarioDescontotextBox.Text))
                {
                    this.pi.PrecoDesconto = double.Parse(this.PrecoUnitarioDescontotextBox.Text);
                }
                else
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem("pontoporvirgula"));
                }
            }
            catch (Exception ex)
            {
                resultado = false;
                if (exibirmensagem)
                {
                    MessageBox.Show("Informe um valor válido." + Environment.NewLine + ex.Message, "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            return resultado;
        }

        private Boolean ObterPrecoTotalDesconto()
        {
            return ObterPrecoTotalDesconto(true);
        }

        /// <summary>
        /// Parses the total price box into the item's PrecoTotal, with the same empty-to-"0" step
        /// but no separator check. That box and its label are hidden in the designer.
        /// </summary>
        private Boolean ObterPrecoTotalDesconto(bool exibirmensagem)
        {
            bool resultado = true;
            if (this.PrecoTotalDescontotextBox.Text == "") this.PrecoTotalDescontotextBox.Text = "0";
            try
            {
                this.pi.PrecoTotal = double.Parse(this.PrecoTotalDescontotextBox.Text);
            }
            catch (Exception ex)
            {
                resultado = false;
                if (exibirmensagem)
                {
                    MessageBox.Show("Informe um valor válido." + Environment.NewLine + ex.Message, "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            return resultado;
        }

        private Boolean ObterDescontoPorcentagem()
        {
            return ObterDescontoPorcentagem(true);
        }

        /// <summary>
        /// Same steps as ObterPrecoUnitarioDesconto, but it parses a float into the item's
        /// DescontoPorcentagem and does not pass through the non-negative clamp of
        /// DescontoPercentual.
        /// </summary>
        private Boolean ObterDescontoPorcentagem(bool exibirmensagem)
        {
            bool resultado = true;
            if (this.DescontoPercentualtextBox.Text == "") this.DescontoPercentualtextBox.Text = "0";
            try
            {
                if (!RegraNegocio.Converter.ExistePontoLugarVirgula(this.DescontoPercentualtextBox.Text))
                {
                    this.pi.DescontoPorcentagem = float.Parse(this.DescontoPercentualtextBox.Text);
                }
                else
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem("pontoporvirgula"));
                }
            }
            catch (Exception ex)
            {
                resultado = false;
                if (exibirmensagem)
                {
                    MessageBox.Show("Informe um valor válido." + Environment.NewLine + ex.Message, "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Hands the base panel, the spacer panel and the input panel to SIP.ToggleSIP, which lays
        /// them out around the soft keyboard. Errors are translated and shown instead of thrown.
        /// </summary>
        private void MontarSIP()
        {
            try
            {

                SIP.ToggleSIP(this.Basepanel, this.Hackpanel, this.inputPanel1);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            Confirmar();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        /// <summary>
        /// Queries earlier sale prices for this client, product and price type, and binds the
        /// preco_desconto column as both text and value of the combo. vfcAction is off during
        /// binding so the selection change caused by loading does not overwrite the unit price box.
        /// </summary>
        private void CarregarPrecoVendaAnterior()
        {
            bool habilitar = false;
            this.vfcAction = false;

            try
            {
                if (this.vExibirPrecoVendaAnterior)
                {
                    DataSet ds = pi.ListagemPrecoVendaAnterior(this.IdCliente, pi.IDProduto, this.TipoPreco, 2);

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        CaixaSelecao.CarregarDataTable(ds.Tables[0], "preco_desconto", "preco_desconto", this.PrecoVendaAnteriorcomboBox);
                        habilitar = true;
                    }
                }

                // Stays disabled when the option is off or the query returns no rows. If the query
                // throws, Enabled is left as it was.
                this.PrecoVendaAnteriorcomboBox.Enabled = habilitar;
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            this.vfcAction = true;
        }

        /// <summary>
        /// The controls are filled before focusing so that SelectAll selects the formatted text.
        /// </summary>
        private void EscolherDescontoProduto_Load(object sender, EventArgs e)
        {
            MontarTela();
            FocarCampo();
            CarregarPrecoVendaAnterior();
            // A change here raises EnabledChanged, which runs MontarSIP.
            this.inputPanel1.Enabled = vfcSIP;
        }

        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            MontarSIP();
        }

        private void EscolherDescontoProduto_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Turning the input panel off when the form closes hides the soft keyboard and again
            // triggers MontarSIP.
            this.inputPanel1.Enabled = false;
        }

        /// <summary>
        /// On success every field is redrawn from the item. On a parse failure focus returns to the
        /// percentage box. Used by the button, LostFocus and ValidarValores.
        /// </summary>
        private void ProcessoDescontoPorcentagem()
        {
            if (ObterDescontoPorcentagem())
            {
                MontarTela();
            }
            else
            {
                this.DescontoPercentualtextBox.Focus();
            }
        }

        private void ProcessoPrecoUnitarioDesconto()
        {
            if (ObterPrecoUnitarioDesconto())
            {
                MontarTela();
            }
            else
            {
                this.PrecoUnitarioDescontotextBox.Focus();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ProcessoDescontoPorcentagem();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ProcessoPrecoUnitarioDesconto();
        }

        /// <summary>
        /// An unparsable or empty quantity resets both the box and the item to 0; for example "abc"
        /// becomes 0. When the separator check fails, only an error is shown: the item keeps its
        /// old quantity and nothing is redrawn.
        /// </summary>
        private void ProcessoQuantidade()
        {
            if (!RegraNegocio.Converter.ExistePontoLugarVirgula(this.QTDtextBox.Text))
            {
                try
                {
                    this.pi.Quantidade = float.Parse(this.QTDtextBox.Text);
                }
                catch
                {
                    this.QTDtextBox.Text = "0";
                    this.pi.Quantidade = 0;
                }
                MontarTela();
            }
            else
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem("pontoporvirgula"));
            }
        }

        private void QTDtextBox_LostFocus(object sender, EventArgs e)
        {
            ProcessoQuantidade();
        }

        private void DescontoPercentualtextBox_LostFocus(object sender, EventArgs e)
        {
            ProcessoDescontoPorcentagem();
        }

        private void PrecoUnitarioDescontotextBox_LostFocus(object sender, EventArgs e)
        {
            ProcessoPrecoUnitarioDesconto();
        }

        /// <summary>
        /// Only user edits count here, so the calculation on confirm follows the percentage.
        /// </summary>
        private void DescontoPercentualtextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.vfcAction)
                this.vfocar = enumeradores.Foco.Desconto;
        }

        /// <summary>
        /// Same as above for the unit price, so on confirm the price drives the discount instead.
        /// </summary>
        private void PrecoUnitarioDescontotextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.vfcAction)
                this.vfocar = enumeradores.Foco.PrecoUnitario;
        }

        /// <summary>
        /// Copies the chosen earlier price, formatted, into the unit price box. That write raises
        /// TextChanged with vfcAction set, which switches vfocar to PrecoUnitario, so confirming
        /// applies the price without leaving the box.
        /// </summary>
        private void PrecoVendaAnteriorcomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.vfcAction)
            {
                try
                {
                    this.PrecoUnitarioDescontotextBox.Text = String.Format("{0:" + RegraNegocio.Mascaras.Dinheiro + "}", this.PrecoVendaAnteriorcomboBox.SelectedValue);
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
            }
        }

        private void PrecoVendaAnteriorcomboBox_EnabledChanged(object sender, EventArgs e)
        {
            // Each change of Enabled is mirrored to Visible, so a disabled combo is hidden.
            this.PrecoVendaAnteriorcomboBox.Visible = this.PrecoVendaAnteriorcomboBox.Enabled;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns inputPanel1, so disposing it releases the input panel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.DescricaoProdutolabel = new System.Windows.Forms.Label();
            this.PrecoTotalDescontotextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.Basepanel = new System.Windows.Forms.Panel();
            this.PrecoPanel = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.PrecoUnitarioDescontotextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DescontoPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.DescontoPercentualtextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.QuantidadePanel = new System.Windows.Forms.Panel();
            this.QTDtextBox = new System.Windows.Forms.TextBox();
            this.QTDlabel = new System.Windows.Forms.Label();
            this.PrecoVendaPanel = new System.Windows.Forms.Panel();
            this.PrecoVendaAnteriorcomboBox = new System.Windows.Forms.ComboBox();
            this.Precolabel = new System.Windows.Forms.Label();
            this.Hackpanel = new System.Windows.Forms.Panel();
            this.Basepanel.SuspendLayout();
            this.PrecoPanel.SuspendLayout();
            this.DescontoPanel.SuspendLayout();
            this.QuantidadePanel.SuspendLayout();
            this.PrecoVendaPanel.SuspendLayout();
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
            this.DescricaoProdutolabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.DescricaoProdutolabel.Location = new System.Drawing.Point(0, 0);
            this.DescricaoProdutolabel.Name = "DescricaoProdutolabel";
            this.DescricaoProdutolabel.Size = new System.Drawing.Size(240, 30);
            this.DescricaoProdutolabel.Text = "Descricao Produto";
            this.DescricaoProdutolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PrecoTotalDescontotextBox
            // 
            this.PrecoTotalDescontotextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoTotalDescontotextBox.Location = new System.Drawing.Point(0, 181);
            this.PrecoTotalDescontotextBox.Name = "PrecoTotalDescontotextBox";
            this.PrecoTotalDescontotextBox.ReadOnly = true;
            this.PrecoTotalDescontotextBox.Size = new System.Drawing.Size(240, 21);
            this.PrecoTotalDescontotextBox.TabIndex = 15;
            this.PrecoTotalDescontotextBox.Text = "0.00";
            this.PrecoTotalDescontotextBox.Visible = false;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 164);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 17);
            this.label3.Text = "Preço Total com Desconto (R$)";
            this.label3.Visible = false;
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // Basepanel
            // 
            this.Basepanel.AutoScroll = true;
            this.Basepanel.Controls.Add(this.PrecoTotalDescontotextBox);
            this.Basepanel.Controls.Add(this.label3);
            this.Basepanel.Controls.Add(this.PrecoPanel);
            this.Basepanel.Controls.Add(this.DescontoPanel);
            this.Basepanel.Controls.Add(this.QuantidadePanel);
            this.Basepanel.Controls.Add(this.PrecoVendaPanel);
            this.Basepanel.Controls.Add(this.DescricaoProdutolabel);
            this.Basepanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Basepanel.Location = new System.Drawing.Point(0, 0);
            this.Basepanel.Name = "Basepanel";
            this.Basepanel.Size = new System.Drawing.Size(240, 266);
            // 
            // PrecoPanel
            // 
            this.PrecoPanel.Controls.Add(this.button2);
            this.PrecoPanel.Controls.Add(this.PrecoUnitarioDescontotextBox);
            this.PrecoPanel.Controls.Add(this.label2);
            this.PrecoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoPanel.Location = new System.Drawing.Point(0, 122);
            this.PrecoPanel.Name = "PrecoPanel";
            this.PrecoPanel.Size = new System.Drawing.Size(240, 42);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(117, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(105, 21);
            this.button2.TabIndex = 12;
            this.button2.Text = "Calcular Desconto";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // PrecoUnitarioDescontotextBox
            // 
            this.PrecoUnitarioDescontotextBox.Location = new System.Drawing.Point(3, 20);
            this.PrecoUnitarioDescontotextBox.Name = "PrecoUnitarioDescontotextBox";
            this.PrecoUnitarioDescontotextBox.Size = new System.Drawing.Size(108, 21);
            this.PrecoUnitarioDescontotextBox.TabIndex = 10;
            this.PrecoUnitarioDescontotextBox.Text = "0.00";
            this.PrecoUnitarioDescontotextBox.TextChanged += new System.EventHandler(this.PrecoUnitarioDescontotextBox_TextChanged);
            this.PrecoUnitarioDescontotextBox.LostFocus += new System.EventHandler(this.PrecoUnitarioDescontotextBox_LostFocus);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 17);
            this.label2.Text = "Preço Unitário com Desconto (R$)";
            // 
            // DescontoPanel
            // 
            this.DescontoPanel.Controls.Add(this.button1);
            this.DescontoPanel.Controls.Add(this.DescontoPercentualtextBox);
            this.DescontoPanel.Controls.Add(this.label1);
            this.DescontoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescontoPanel.Location = new System.Drawing.Point(0, 79);
            this.DescontoPanel.Name = "DescontoPanel";
            this.DescontoPanel.Size = new System.Drawing.Size(240, 43);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(118, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(105, 21);
            this.button1.TabIndex = 10;
            this.button1.Text = "Calcular Preço";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DescontoPercentualtextBox
            // 
            this.DescontoPercentualtextBox.Location = new System.Drawing.Point(3, 20);
            this.DescontoPercentualtextBox.Name = "DescontoPercentualtextBox";
            this.DescontoPercentualtextBox.Size = new System.Drawing.Size(108, 21);
            this.DescontoPercentualtextBox.TabIndex = 8;
            this.DescontoPercentualtextBox.Text = "0";
            this.DescontoPercentualtextBox.TextChanged += new System.EventHandler(this.DescontoPercentualtextBox_TextChanged);
            this.DescontoPercentualtextBox.LostFocus += new System.EventHandler(this.DescontoPercentualtextBox_LostFocus);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 17);
            this.label1.Text = "Desconto (%)";
            // 
            // QuantidadePanel
            // 
            this.QuantidadePanel.Controls.Add(this.QTDtextBox);
            this.QuantidadePanel.Controls.Add(this.QTDlabel);
            this.QuantidadePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.QuantidadePanel.Location = new System.Drawing.Point(0, 56);
            this.QuantidadePanel.Name = "QuantidadePanel";
            this.QuantidadePanel.Size = new System.Drawing.Size(240, 23);
            // 
            // QTDtextBox
            // 
            this.QTDtextBox.Location = new System.Drawing.Point(78, 1);
            this.QTDtextBox.Name = "QTDtextBox";
            this.QTDtextBox.Size = new System.Drawing.Size(145, 21);
            this.QTDtextBox.TabIndex = 1;
            this.QTDtextBox.Text = "0";
            this.QTDtextBox.LostFocus += new System.EventHandler(this.QTDtextBox_LostFocus);
            // 
            // QTDlabel
            // 
            this.QTDlabel.Location = new System.Drawing.Point(-1, 4);
            this.QTDlabel.Name = "QTDlabel";
            this.QTDlabel.Size = new System.Drawing.Size(69, 20);
            this.QTDlabel.Text = "Quantidade";
            // 
            // PrecoVendaPanel
            // 
            this.PrecoVendaPanel.Controls.Add(this.PrecoVendaAnteriorcomboBox);
            this.PrecoVendaPanel.Controls.Add(this.Precolabel);
            this.PrecoVendaPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoVendaPanel.Location = new System.Drawing.Point(0, 30);
            this.PrecoVendaPanel.Name = "PrecoVendaPanel";
            this.PrecoVendaPanel.Size = new System.Drawing.Size(240, 26);
            // 
            // PrecoVendaAnteriorcomboBox
            // 
            this.PrecoVendaAnteriorcomboBox.Location = new System.Drawing.Point(137, 2);
            this.PrecoVendaAnteriorcomboBox.Name = "PrecoVendaAnteriorcomboBox";
            this.PrecoVendaAnteriorcomboBox.Size = new System.Drawing.Size(85, 22);
            this.PrecoVendaAnteriorcomboBox.TabIndex = 1;
            this.PrecoVendaAnteriorcomboBox.Visible = false;
            this.PrecoVendaAnteriorcomboBox.EnabledChanged += new System.EventHandler(this.PrecoVendaAnteriorcomboBox_EnabledChanged);
            this.PrecoVendaAnteriorcomboBox.SelectedIndexChanged += new System.EventHandler(this.PrecoVendaAnteriorcomboBox_SelectedIndexChanged);
            // 
            // Precolabel
            // 
            this.Precolabel.Location = new System.Drawing.Point(0, 2);
            this.Precolabel.Name = "Precolabel";
            this.Precolabel.Size = new System.Drawing.Size(131, 22);
            this.Precolabel.Text = "Preço: R$ 0.00";
            // 
            // Hackpanel
            // 
            this.Hackpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Hackpanel.Location = new System.Drawing.Point(0, 266);
            this.Hackpanel.Name = "Hackpanel";
            this.Hackpanel.Size = new System.Drawing.Size(240, 0);
            // 
            // EscolherQuantidadeDescontoProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Hackpanel);
            this.Controls.Add(this.Basepanel);
            this.Menu = this.mainMenu1;
            this.Name = "EscolherQuantidadeDescontoProduto";
            this.Text = "Desconto Produto";
            this.Load += new System.EventHandler(this.EscolherDescontoProduto_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EscolherDescontoProduto_Closing);
            this.Basepanel.ResumeLayout(false);
            this.PrecoPanel.ResumeLayout(false);
            this.DescontoPanel.ResumeLayout(false);
            this.QuantidadePanel.ResumeLayout(false);
            this.PrecoVendaPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
