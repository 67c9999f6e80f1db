/*
 * Collects a search term, field and condition for filtering a list, and can also signal finishing
 * the order or viewing its items. The caller sets the field and condition lists, optional
 * preselected indexes, a title, a minimum term length and flags, then reads the term and indexes
 * back after the dialog closes. Load opens the soft input panel according to ControladorSIP, hides
 * the condition row in simplified mode, fills both combos and hides the two order buttons unless
 * HabilitaFinalizacaoPedido is true. Pesquisar checks the term length through PermitirPesquisa,
 * then copies the term and both selected indexes into the fields the properties return. These
 * settings must be made before the dialog loads, because Load reads them only once.
 */
namespace SFVMobile.Mobile5
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    /// <summary>
    /// Dialog that collects a search field, condition and term. The caller reads the outcome from
    /// DialogResult: OK with FinalizarPedido false means search; OK with FinalizarPedido true means
    /// finish the order; Abort means view items; Cancel means nothing chosen.
    /// </summary>
    public class FiltrarListagem : Form
    {
        #region Métodos de Acesso a Dados

        /// <summary>
        /// Read during Load by MontaFiltragemSimplificada and CarregarCondicoes, so setting it
        /// after the form has loaded does not change the layout.
        /// </summary>
        public bool FiltragemSimplificada
        {
            get { return vFiltragemSimples; }
            set { vFiltragemSimples = value; }
        }

        /// <summary>
        /// False by default, which hides both order buttons. Load applies it to their Enabled
        /// state.
        /// </summary>
        public bool HabilitaFinalizacaoPedido
        {
            get { return vHabilitaFinalizacaoPedido; }
            set { vHabilitaFinalizacaoPedido = value; }
        }

        /// <summary>
        /// Read-only. Only FinalizacaoPedido sets it to true, so it stays false after a normal
        /// search or a Cancel.
        /// </summary>
        public bool FinalizarPedido
        {
            get { return vFinalizarPedido; }
        }

        /// <summary>
        /// Copied into inputPanel1.Enabled at Load, so the soft keyboard opens only when this is
        /// true.
        /// </summary>
        public bool ControladorSIP
        {
            get { return vfcSIP; }
            set { vfcSIP = value; }
        }

        /// <summary>
        /// Loaded into the field combo at Load. The order of this list defines the index that
        /// CampoPesquisa returns, and index 0 turns on the numeric-only check in
        /// Termo_textBox_TextChanged.
        /// </summary>
        public string[] ListaCampoPesquisa
        {
            get { return vlistaCampos; }
            set { vlistaCampos = value; }
        }
        /// <summary>
        /// Loaded only outside simplified mode. PermitirPesquisa compares the selected entry's
        /// text, so the wording of these entries matters.
        /// </summary>
        public string[] ListaCondicoes
        {
            get { return vlistaCondicoes; }
            set { vlistaCondicoes = value; }
        }

        public int MinimoCaracteresPesquisa
        {
            // Defaults to 1, so a single character is enough unless the caller raises it.
            set { vminimopesquisa = value; }
        }

        /// <summary>
        /// After OK, holds the text box content that Pesquisar copied.
        /// </summary>
        public string TermoPesquisa
        {
            get { return vtermo; }
            set { vtermo = value; }
        }

        /// <summary>
        /// Before Load it preselects a condition. After a search it holds the selected index, or -1
        /// when none is selected.
        /// </summary>
        public int CondicaoPesquisa
        {
            get { return vcond; }
            set { vcond = value; }
        }

        /// <summary>
        /// Works like CondicaoPesquisa but for the field combo. A value of 0 is the field whose
        /// term must be a whole number.
        /// </summary>
        public int CampoPesquisa
        {
            get { return vcampo; }
            set { vcampo = value; }
        }

        public string Titulo
        {
            get { return this.Text; }
            set
            {
                // An empty title falls back to the designer's default caption.
                // FiltrarListagem_TextChanged copies whatever ends up here into the title label.
                if (value != "")
                    this.Text = value;
                else
                    this.Text = "Filtrar Listagem";
            }
        }

        #endregion

        #region Variaveis Privadas
        /// <summary>
        /// InitializeComponent creates this container and passes it to inputPanel1, so Dispose also
        /// releases the input panel.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CampoPesquisa_comboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox Condicao_comboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Termo_textBox;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Label Titulolabel;
        private System.Windows.Forms.Panel Botoespanel;
        private System.Windows.Forms.Button VerItens_button;
        private System.Windows.Forms.Button FinalizarPedido_button;

        private int vminimopesquisa = 1;

        /// <summary>
        /// -1 means no selection. Pesquisar writes -1 back when a combo has nothing selected.
        /// </summary>
        private int vcampo = -1;
        private int vcond = -1;

        private string[] vlistaCampos;
        private string[] vlistaCondicoes;

        private string vtermo;

        /// <summary>
        /// Defaults to true, so the input panel opens unless the caller turns it off.
        /// </summary>
        private bool vfcSIP = true;

        private bool vFinalizarPedido = false;

        private bool vHabilitaFinalizacaoPedido = false;

        private bool vFiltragemSimples = false;
        #endregion

        #region Construtores
        public FiltrarListagem()
        {
            InitializeComponent();
        }
        #endregion

        #region Código do Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top-docked controls are added in reverse of their on-screen order, so they stack as
        /// title, term, condition, field and then the button panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label3 = new System.Windows.Forms.Label();
            this.Termo_textBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Condicao_comboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CampoPesquisa_comboBox = new System.Windows.Forms.ComboBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.Titulolabel = new System.Windows.Forms.Label();
            this.Botoespanel = new System.Windows.Forms.Panel();
            this.VerItens_button = new System.Windows.Forms.Button();
            this.FinalizarPedido_button = new System.Windows.Forms.Button();
            this.Botoespanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Pesquisar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 17);
            this.label3.Text = "Pesquisar por";
            // 
            // Termo_textBox
            // 
            this.Termo_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Termo_textBox.Location = new System.Drawing.Point(0, 34);
            this.Termo_textBox.Name = "Termo_textBox";
            this.Termo_textBox.Size = new System.Drawing.Size(240, 21);
            this.Termo_textBox.TabIndex = 0;
            this.Termo_textBox.TextChanged += new System.EventHandler(this.Termo_textBox_TextChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 29);
            this.label2.Text = "\r\nQue";
            // 
            // Condicao_comboBox
            // 
            this.Condicao_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Condicao_comboBox.Location = new System.Drawing.Point(0, 84);
            this.Condicao_comboBox.Name = "Condicao_comboBox";
            this.Condicao_comboBox.Size = new System.Drawing.Size(240, 22);
            this.Condicao_comboBox.TabIndex = 1;
            this.Condicao_comboBox.SelectedIndexChanged += new System.EventHandler(this.Condicao_comboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 31);
            this.label1.Text = "\r\nCampo";
            // 
            // CampoPesquisa_comboBox
            // 
            this.CampoPesquisa_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CampoPesquisa_comboBox.Location = new System.Drawing.Point(0, 137);
            this.CampoPesquisa_comboBox.Name = "CampoPesquisa_comboBox";
            this.CampoPesquisa_comboBox.Size = new System.Drawing.Size(240, 22);
            this.CampoPesquisa_comboBox.TabIndex = 2;
            this.CampoPesquisa_comboBox.SelectedIndexChanged += new System.EventHandler(this.CampoPesquisa_comboBox_SelectedIndexChanged);
            // 
            // Titulolabel
            // 
            this.Titulolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Titulolabel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.Titulolabel.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.Titulolabel.Location = new System.Drawing.Point(0, 0);
            this.Titulolabel.Name = "Titulolabel";
            this.Titulolabel.Size = new System.Drawing.Size(240, 17);
            this.Titulolabel.Text = "Titulo";
            this.Titulolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Botoespanel
            // 
            this.Botoespanel.Controls.Add(this.VerItens_button);
            this.Botoespanel.Controls.Add(this.FinalizarPedido_button);
            this.Botoespanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Botoespanel.Location = new System.Drawing.Point(0, 159);
            this.Botoespanel.Name = "Botoespanel";
            this.Botoespanel.Size = new System.Drawing.Size(240, 29);
            // 
            // VerItens_button
            // 
            this.VerItens_button.Location = new System.Drawing.Point(3, 6);
            this.VerItens_button.Name = "VerItens_button";
            this.VerItens_button.Size = new System.Drawing.Size(75, 19);
            this.VerItens_button.TabIndex = 13;
            this.VerItens_button.Text = "Ver Itens";
            this.VerItens_button.Click += new System.EventHandler(this.VerItens_button_Click);
            this.VerItens_button.EnabledChanged += new System.EventHandler(this.VerItens_button_EnabledChanged_1);
            // 
            // FinalizarPedido_button
            // 
            this.FinalizarPedido_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FinalizarPedido_button.Location = new System.Drawing.Point(125, 6);
            this.FinalizarPedido_button.Name = "FinalizarPedido_button";
            this.FinalizarPedido_button.Size = new System.Drawing.Size(112, 19);
            this.FinalizarPedido_button.TabIndex = 12;
            this.FinalizarPedido_button.Text = "Finalizar Pedido";
            this.FinalizarPedido_button.Click += new System.EventHandler(this.FinalizarPedido_button_Click);
            this.FinalizarPedido_button.EnabledChanged += new System.EventHandler(this.FinalizarPedido_button_EnabledChanged_1);
            // 
            // FiltrarListagem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Botoespanel);
            this.Controls.Add(this.CampoPesquisa_comboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Condicao_comboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Termo_textBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Titulolabel);
            this.Menu = this.mainMenu1;
            this.Name = "FiltrarListagem";
            this.Text = "Filtrar Listagem";
            this.Load += new System.EventHandler(this.FiltrarListagem_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FiltrarListagem_Closing);
            this.TextChanged += new System.EventHandler(this.FiltrarListagem_TextChanged);
            this.Botoespanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Funções de Uso no Envio Parametros
        /// <summary>
        /// Finalização do Pedido.
        /// </summary>
        private void FinalizacaoPedido()
        {
            // Finaliza o PEdido
            vFinalizarPedido = true;
            // The flag is what separates this OK from a normal search OK.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Cancela a filtragem.
        /// Devolve para a tela do menu
        /// </summary>
        private void Cancelar()
        {
            // Closes without writing the term or the indexes, so the properties keep the values
            // the caller set.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Funções de uso Locais
        /// <summary>
        /// Permitir execulçao da pesquisa.
        /// </summary>
        private bool PermitirPesquisa()
        {
            // Starts as true, so if the check itself throws, the search still goes ahead.
            bool valor = true;

            try
            {
                // The exemption compares the condition's displayed text, so it only works while
                // the condition list contains exactly "Seja Igual ao". In simplified mode that
                // combo is never filled, so its text is empty and the minimum always applies.
                // Example: with a minimum of 3 and the term "ab", the search is refused unless the
                // condition is "Seja Igual ao".
                if ((Termo_textBox.Text.Length < vminimopesquisa) && (this.Condicao_comboBox.Text != "Seja Igual ao"))
                    valor = false;
            }

            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            return valor;
        }

        /// <summary>
        /// Reached from the Pesquisar menu item. When the term is too short, only the message is
        /// shown and the dialog stays open. Otherwise all three values are updated before
        /// DialogResult is set to OK.
        /// </summary>
        private void Pesquisar()
        {
            if (PermitirPesquisa())
            {
                try
                {
                    vtermo = this.Termo_textBox.Text;
                    vcampo = this.CampoPesquisa_comboBox.SelectedIndex;
                    // In simplified mode the condition combo is empty, so CondicaoPesquisa comes
                    // back as -1.
                    vcond = this.Condicao_comboBox.SelectedIndex;
                    this.DialogResult = DialogResult.OK;
                }

                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }

            }
            else
            {
                // The message quotes the current minimum, for example "Digite no mínimo 3
                // caracter(es)" when MinimoCaracteresPesquisa is 3.
                MessageBox.Show("Digite no mínimo " + vminimopesquisa.ToString() + " caracter(es) para a pesquisa.");
            }
        }

        #endregion

        #region Funções de Carga de Dados

        /// <summary>
        /// Carregando combobox do CampoPesquisa_comboBox
        /// </summary>
        private void CarregarCampos()
        {
            // With the default vcampo of -1 the combo opens with no selection, and the user must
            // pick a field.
            try
            {
                CaixaSelecao.CarregarArrayString(vlistaCampos, this.CampoPesquisa_comboBox);
                // An index outside the loaded list throws here. The error is shown and the dialog
                // stays open.
                this.CampoPesquisa_comboBox.SelectedIndex = vcampo;
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }
        /// <summary>
        /// Metodo que carrega as condições de filtragem.
        /// </summary>
        private void CarregarCondicoes()
        {
            // Simplified mode leaves the condition combo empty. MontaFiltragemSimplificada also
            // hides it.
            if (!vFiltragemSimples)
            {
                try
                {
                    CaixaSelecao.CarregarArrayString(vlistaCondicoes, this.Condicao_comboBox);
                    // An out-of-range vcond throws just as it does for the field combo. The error
                    // is shown and the list stays loaded.
                    this.Condicao_comboBox.SelectedIndex = vcond;
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
            }
        }
        /// <summary>
        /// Carrega as configurações de tela.
        /// </summary>
        private void CarregarConfiguracoes()
        {
            // Both combos are filled before Load sets the buttons, so the SelectedIndexChanged
            // handlers can already move the focus to the term box while loading.
            CarregarCampos();
            CarregarCondicoes();
            // Termo_textBox.Focus in FiltrarListagem_Load runs later and takes the focus.
            this.Condicao_comboBox.Focus();
        }

        #endregion

        #region Funções Gerais

        /// <summary>
        /// Hides the condition prompt and combo and rewords the field prompt. CarregarCondicoes
        /// checks the same flag, so both must agree for the row to be hidden and left empty.
        /// </summary>
        private void MontaFiltragemSimplificada()
        {
            if (vFiltragemSimples)
            {
                this.label2.Visible = false;
                this.Condicao_comboBox.Visible = false;
                this.label1.Text = Environment.NewLine + "No Campo";
            }
        }

        /// <summary>
        /// Mirrors Enabled into Visible, so a disabled button is hidden rather than greyed. The
        /// sender must be a Button.
        /// </summary>
        private void VisibleToEnabled(object sender)
        {
            (sender as Button).Visible = (sender as Button).Enabled;
        }
        #endregion

        #region Eventos de Tela

        private void FiltrarListagem_Load(object sender, EventArgs e)
        {
            // Runs before the combos are filled, so the panel state is set before any focus change
            // can open it.
            this.inputPanel1.Enabled = vfcSIP;
            MontaFiltragemSimplificada();

            this.CarregarConfiguracoes();

            // Runs after CarregarConfiguracoes, so the term box ends up with the focus.
            this.Termo_textBox.Focus();

            // Buttons start enabled, so only setting false raises EnabledChanged and hides them.
            // Setting true changes nothing and they stay visible.
            this.FinalizarPedido_button.Enabled = vHabilitaFinalizacaoPedido;

            this.VerItens_button.Enabled = vHabilitaFinalizacaoPedido;

        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Cancelar();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Pesquisar();
        }

        /// <summary>
        /// Closing runs for OK, Abort and Cancel alike.
        /// </summary>
        private void FiltrarListagem_Closing(object sender, CancelEventArgs e)
        {
            // Hides the soft input panel however the dialog closes, including Cancel.
            this.inputPanel1.Enabled = false;
        }

        private void FinalizarPedido_button_EnabledChanged(object sender, EventArgs e)
        {
            this.FinalizarPedido_button.Visible = this.FinalizarPedido_button.Enabled;
        }

        private void FinalizarPedido_button_Click(object sender, EventArgs e)
        {
            this.FinalizacaoPedido();
        }

        /// <summary>
        /// Selecting a condition or a field sends the user straight back to typing the term.
        /// </summary>
        private void Condicao_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Termo_textBox.Focus();
        }

        private void CampoPesquisa_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Termo_textBox.Focus();
        }

        /// <summary>
        /// Mirrors the caption into the bold heading each time Text changes, such as when the
        /// Titulo property is set.
        /// </summary>
        private void FiltrarListagem_TextChanged(object sender, EventArgs e)
        {
            this.Titulolabel.Text = this.Text;
        }

        private void VerItens_button_Click(object sender, EventArgs e)
        {
            // Abort is the signal the caller reads as "view items".
            this.DialogResult = DialogResult.Abort;
        }

        private void VerItens_button_EnabledChanged(object sender, EventArgs e)
        {
            this.VerItens_button.Visible = this.VerItens_button.Enabled;
        }
        #endregion

        private void Termo_textBox_TextChanged(object sender, EventArgs e)
        {
            // When the first field is selected the term must parse as an Int32. "12a", "-" and
            // "3000000000" all fail, so the box is cleared. Clearing re-enters this handler, but
            // empty text skips the check.
            if (CampoPesquisa_comboBox.SelectedIndex == 0 && Termo_textBox.Text != "")
            {
                try
                {
                    int i = int.Parse(Termo_textBox.Text);
                }
                catch
                {
                    Termo_textBox.Text = "";
                    MessageBox.Show("Informe um número válido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// This and the handler below are the EnabledChanged handlers wired in InitializeComponent.
        /// Both pass the button on as sender, which VisibleToEnabled needs.
        /// </summary>
        private void VerItens_button_EnabledChanged_1(object sender, EventArgs e)
        {
            VisibleToEnabled(sender);
        }

        private void FinalizarPedido_button_EnabledChanged_1(object sender, EventArgs e)
        {
            VisibleToEnabled(sender);
        }

    }
}
