/*
 * Lists products in a grid and lets the user search, view a record, work out a discount or pick a
 * product for an order, depending on AcaoPrincipal. Load styles the grid, loads device settings
 * into dsp, finds the preferred search condition and opens the FiltrarListagem dialog at once. The
 * dialog's answer drives CarregarDados, which queries through the Produtos rule object and binds
 * the first returned table. CarregarFormFiltragem and CarregarDados call each other to reopen the
 * filter after an empty result or a declined single match, so each retry nests one call deeper.
 * IdProduto, NomeProduto and FinalizarPedido carry the outcome once the form closes with OK.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using OpenNETCF.Net.NetworkInformation;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Summary description for ListagemProdutos.
	/// </summary>
	public class ListagemProdutos : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.DataGrid Listagem_dataGrid;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem8;

        #region "VARIÁVEIS"
        /// <summary>
        /// Chooses what ExecutarAcaoPrincipal does with a row: Produtos opens the product record,
        /// PedidosNovo hands the product back through IdProduto and NomeProduto, and any other
        /// value does nothing.
        /// </summary>
        private enumeradores.eacoes veacoes;
        /// <summary>
        /// Result of the last query that did not throw. It is null until then and stays unchanged
        /// when a later query fails, which is what the cancel branch of CarregarFormFiltragem
        /// tests.
        /// </summary>
        private System.Data.DataSet ds;
        private RegraNegocio.Produtos c = new RegraNegocio.Produtos();
        private RegraNegocio.Dispositivo dsp = new RegraNegocio.Dispositivo();
        private int vIdProduto = 0;
        private string vNomeProduto = "";
        /// <summary>
        /// vfcampo, vfcond and vftermo hold the parameters of the last search; they are replaced
        /// from the filter dialog just before each query.
        /// </summary>
        private int vfcampo = 0;
        private int vfcond = 0;
        private string vftermo = "";
        private bool vpedidopadrao = false;
        private bool vAutoClose = true;
        private bool vFinalizarPedido = false;
        private bool vHabilitaFinalizacaoPedido = false;
        private bool vconsultaprefixada = false;
        /// <summary>
        /// Index into ProdutosCondicoesPesquisa of the device's preferred condition; the filter
        /// dialog always opens with this one, not with the last condition used.
        /// </summary>
        private int vpfcond = 0;
        #endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ListagemProdutos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when called from Dispose rather than from a finalizer.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Adicionar Pedido and Finalizar Pedido start disabled; Load decides whether to enable
		/// them.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.Listagem_dataGrid = new System.Windows.Forms.DataGrid();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.menuItem5);
			this.menuItem1.MenuItems.Add(this.menuItem8);
			this.menuItem1.MenuItems.Add(this.menuItem4);
			this.menuItem1.MenuItems.Add(this.menuItem6);
			this.menuItem1.MenuItems.Add(this.menuItem7);
			this.menuItem1.Text = "Ações";
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "Visualizar";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "Pesquisar";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Text = "Calcular Desconto";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = false;
			this.menuItem6.Text = "Adicionar Pedido";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = false;
			this.menuItem7.Text = "Finalizar Pedido";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Fechar";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// Listagem_dataGrid
			// 
			this.Listagem_dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
			this.Listagem_dataGrid.ContextMenu = this.contextMenu1;
			this.Listagem_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Listagem_dataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.Listagem_dataGrid.Location = new System.Drawing.Point(0, 0);
			this.Listagem_dataGrid.Name = "Listagem_dataGrid";
			this.Listagem_dataGrid.RowHeadersVisible = false;
			this.Listagem_dataGrid.Size = new System.Drawing.Size(240, 266);
			this.Listagem_dataGrid.TabIndex = 0;
			this.Listagem_dataGrid.DoubleClick += new System.EventHandler(this.Listagem_dataGrid_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuItem9);
			// 
			// menuItem9
			// 
			this.menuItem9.Text = "Calcular Desconto";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// ListagemProdutos
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 266);
			this.ControlBox = false;
			this.Controls.Add(this.Listagem_dataGrid);
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.Name = "ListagemProdutos";
			this.Text = "Listagem de Produtos";
			this.Load += new System.EventHandler(this.ListagemProdutos_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListagemProdutos_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion

        #region "PROPRIEDADES"
        /// <summary>
        /// Define o tipo de Consulta, onde True indica uma busca genérica ao abrir, caso contrario, uma busca predefinida pelo Campo Padrão e Termo=””
        /// </summary>
        public bool UsarParametrosConsultaPrefixada
        {
            get { return vconsultaprefixada; }
            set { vconsultaprefixada = value; }
        }

        /// <summary>
        /// Define o Campo a Ser Pesquisado
        /// </summary>
        public int CampoPesquisa
        {
            // Used as the dialog's starting field only when UsarParametrosConsultaPrefixada is
            // true; after a search it returns the field last chosen.
            get { return vfcampo; }
            set { vfcampo = value; }
        }

        /// <summary>
        /// Define a Condição da Pesquisa
        /// </summary>
        public int CondicaoPesquisa
        {
            // A value set here is overwritten from the filter dialog before any query reads it, so
            // afterwards it reports the condition of the last search, possibly adjusted by
            // ProcessarFiltragemSimplificada.
            get { return vfcond; }
            set { vfcond = value; }
        }

        /// <summary>
        /// Define ou atribui o valor da variavel que indica se deve habilitar a opção de Finalizar o pedido
        /// </summary>
        /// <value></value>
        public bool HabilitaFinalizacaoPedido
        {
            // Passed on to the filter dialog and also enables the Finalizar Pedido menu item at
            // load.
            get { return vHabilitaFinalizacaoPedido; }
            set { vHabilitaFinalizacaoPedido = value; }
        }

        /// <summary>
        /// Retorna a informação se o Usuário requisitou a Finalizaçãoo do Pedido
        /// </summary>
        public bool FinalizarPedido
        {
            // Becomes true only through FinalizacaoPedido, reached from the menu or from the
            // filter dialog; nothing resets it.
            get { return vFinalizarPedido; }
        }

        /// <summary>
        /// Define a Ação ao selecionar um item
        /// </summary>
        public enumeradores.eacoes AcaoPrincipal
        {
            get { return veacoes; }
            set { veacoes = value; }
        }

        /// <summary>
        /// Retorna o Código do Produto Selecionado
        /// </summary>
        public int IdProduto
        {
            // Set only by NovoPedido; it is 0 when the selected code could not be read.
            get { return vIdProduto; }
        }

        public string NomeProduto
        {
            get { return vNomeProduto; }
        }

        public bool PedidoPadrao
        {
            get { return vpedidopadrao; }
            set { vpedidopadrao = value; }
        }

        /// <summary>
        /// Indica se a função de Fechar o Form caso ocorra um resultado vazio ou ouver um cancelamento da pesquisa no Filtro.
        /// </summary>
        public bool AutoClose
        {
            // Checked only when the filter dialog ends with something other than OK or Abort.
            get { return vAutoClose; }
            set { vAutoClose = value; }
        }

        #endregion

        #region "ESTILOS"
        private void EstiloGrid()
        {
            try
            {

                // Widths are percentages of the grid width, multiplied before dividing so integer
                // math keeps precision: at 240 pixels they come to 360, 60, 48 and 84, 552 in all,
                // wider than the grid itself.
                List<EstiloGrid> lista = new List<EstiloGrid>();
                lista.Add(new EstiloGrid("Nome", "descricao", Listagem_dataGrid.Width * 150 / 100, RegraNegocio.Mascaras.Dinheiro));
                lista.Add(new EstiloGrid("Preço Vista", "precovista", Listagem_dataGrid.Width * 25 / 100, RegraNegocio.Mascaras.Dinheiro));
                lista.Add(new EstiloGrid("Código", "codigointerno", Listagem_dataGrid.Width * 20 / 100));
                lista.Add(new EstiloGrid("Cod. Barras", "codigobarras", Listagem_dataGrid.Width * 35 / 100));
                //ESTILO PARA O GRID
                SFVMobile.Mobile5.EstiloGrid.GerarGrid(this.Listagem_dataGrid, lista, "table");
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }
        #endregion

        #region "FUNÇÕES"

        private void CarregarCondicaoPreferencial()
        {
            try
            {

                // Scans the whole list, so if the device value appears more than once the last
                // index wins; with no match vpfcond keeps its previous value, 0 on first load.
                for (int i = 0; i < RegraNegocio.enumeradores.ProdutosCondicoesPesquisa.Length; i++)
                {
                    if (RegraNegocio.enumeradores.ProdutosCondicoesPesquisa[i] == this.dsp.CondicaoPesquisaProduto)
                    {
                        this.vpfcond = i;
                    }
                }
            }
            catch (Exception ex)
            {
                // -1 marks that the preferred condition could not be worked out; it is still
                // passed to the dialog as it is.
                this.vpfcond = -1;
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        private void ProcessarFiltragemSimplificada()
        {
            // Under simplified filtering the condition follows from the field alone: field 0
            // forces condition 1, field 1 forces condition 2, and any other field keeps the
            // condition the dialog returned.
            switch (this.vfcampo)
            {
                case 0:
                    this.vfcond = 1;
                    break;
                case 1:
                    this.vfcond = 2;
                    break;
            }
        }
        
        private void CarregarDados()
        {
            // Runs before the query so the adjusted condition is the one sent; it also changes
            // what CondicaoPesquisa reports.
            if (this.dsp.FiltragemSimples) ProcessarFiltragemSimplificada();

            try
            {
                ds = c.ListagemProdutos(this.vfcampo, this.vfcond, vftermo);
            }
            catch (Exception ex)
            {
                // A failed search is not a result: the listing stays as it was.
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                return;
            }

            // A query that succeeds with no rows leaves the grid showing the previous result,
            // since DataSource is only replaced when rows exist.
            if (ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    Listagem_dataGrid.DataSource = ds.Tables[0];

                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
                // A single match skips the selection step: with PedidosNovo the user confirms
                // first, with any other action the main action runs at once on that row.
                if (ds.Tables[0].Rows.Count == 1)
                {
                    bool continualoop = true;
                    if (veacoes == enumeradores.eacoes.PedidosNovo)
                    {
                        try
                        {
                            // Column 2 is the same position DescricaoProdutoSelecionado reads as
                            // the description. If the box cannot be shown, that counts as No.
                            continualoop = (MessageBox.Show("Confirma o Produto '" + ds.Tables[0].Rows[0].ItemArray[2].ToString() + "'?", "Produto", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                        }
                        catch (Exception ex)
                        {
                            continualoop = false;
                            Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                        }
                    }
                    if (continualoop)
                    {
                        ExecutarAcaoPrincipal();
                    }
                    else
                    {
                        // Declining the match reopens the filter for a new search.
                        CarregarFormFiltragem();
                    }
                }
            }
            else
            {
                // After the message the filter reopens, which re-enters CarregarFormFiltragem from
                // inside its own call.
                MessageBox.Show("Nenhum Resultado foi encontrado.", "Listagem Produtos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                CarregarFormFiltragem();
            }
        }

        /// <summary>
        /// Abre o Formulário de Filtragem para pesquisas
        /// </summary>
        private void CarregarFormFiltragem()
        {
            // The dialog is still shown if setting it up fails; the catch only reports, so it may
            // open with some values unset.
            FiltrarListagem f = new FiltrarListagem();
            try
            {

                //LOAD DE VALORES PARA FILTRAGEM
                f.ListaCampoPesquisa = this.c.ListaCamposPesquisa;
                f.ListaCondicoes = this.c.CondicoesPesquisa;

                if (this.vconsultaprefixada)
                {
                    f.CampoPesquisa = this.vfcampo;
                }
                else
                {
                    f.CampoPesquisa = this.c.CampoPesquisaPreferencial();
                }

                f.MinimoCaracteresPesquisa = 1;
                f.HabilitaFinalizacaoPedido = this.vHabilitaFinalizacaoPedido;
                // The dialog starts from the preferred condition index, not from vfcond.
                f.CondicaoPesquisa = this.vpfcond;
                f.Titulo = "Filtrar Produtos";
                f.FiltragemSimplificada = this.dsp.FiltragemSimples;
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
            // Repaints this form before the modal dialog covers it.
            this.Update();

            // Blocks until the dialog closes; OK, Abort and any other result take the three
            // branches below.
            DialogResult dialog = f.ShowDialog();

            if (dialog == DialogResult.OK)
            {
                this.Update();
                try
                {
                    // Hides the dialog before the query runs and any message or follow-up form
                    // appears; it is closed only after that work returns.
                    f.Hide();
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
                // Finishing the order takes priority over the search terms, and no query runs.
                if (f.FinalizarPedido)
                {
                    FinalizacaoPedido();
                }
                else
                {
                    vfcampo = f.CampoPesquisa;
                    vfcond = f.CondicaoPesquisa;
                    vftermo = f.TermoPesquisa;
                    CarregarDados();
                }
                try
                {
                    f.Close();
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
            }
            else if (dialog == DialogResult.Abort)
            {
                try
                {
                    f.Close();
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
                // Abort closes the listing as well as the dialog.
                base.Close();
            }
            else
            {
                try
                {
                    f.Close();
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
                // Closes the listing when nothing is listed: ds null means no query has succeeded,
                // and an empty first table means the last one found nothing. Example: on first
                // open the user cancels with AutoClose true, ds is null and the form closes.
                if (vAutoClose && (ds == null || (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)))
                {
                    base.Close();
                }
                // Cancel is a normal exit. Any other result is reported as a search error.
                else if (dialog != DialogResult.Cancel)
                {
                    MessageBox.Show("Ocorreu um erro na pesquisa.", "Listagem Produtos", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    // The filter reopens only when there is nothing on screen to fall back to.
                    if (ds == null || (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0))
                    {
                        CarregarFormFiltragem();
                    }
                }
            }
        }

        /// <summary>
        /// Retorna o valor de um determinado item na linha selecionada
        /// </summary>
        /// <param name="IndiceItem"></param>
        /// <returns></returns>
        private object ValorSelecionadoGenerico(int IndiceItem)
        {
            object resultado = null;
            try
            {
                // The value is taken by position in the row's ItemArray, so the indexes 0, 2 and 3
                // used by callers depend on the column order the query returns, not on the grid
                // styles. On any failure the error is shown and null is returned.
                int i = this.Listagem_dataGrid.CurrentRowIndex;
                DataTable dt = (DataTable)this.Listagem_dataGrid.DataSource;
                resultado = dt.Rows[i].ItemArray[IndiceItem];
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
            return resultado;
        }

        private int CodigoProdutoSelecionado()
        {
            int codigo = 0;
            try
            {
                // A null from ValorSelecionadoGenerico makes ToString throw, so a failed read
                // shows two messages and yields 0; callers treat only values above 0 as a usable
                // selection.
                codigo = int.Parse(ValorSelecionadoGenerico(0).ToString());
            }
            catch
            {
                MessageBox.Show("Item inválido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            return codigo;
        }

        private string DescricaoProdutoSelecionado()
        {
            string descricao = "";
            try
            {
                descricao = ValorSelecionadoGenerico(2).ToString();
            }
            catch
            {
                MessageBox.Show("Item inválido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            return descricao;
        }

        private double PrecoProdutoSelecionado()
        {
            double preco = 0;
            try
            {
                // double.Parse reads the decimal separator from the device's current culture.
                preco = double.Parse(ValorSelecionadoGenerico(3).ToString());
            }
            catch
            {
                MessageBox.Show("Item inválido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            return preco;
        }

        private void FinalizacaoPedido()
        {
            // When this form was opened with ShowDialog, setting DialogResult closes it with OK;
            // the flag is set first so it is already true when the opener regains control.
            vFinalizarPedido = true;
            this.DialogResult = DialogResult.OK;
        }

        private void CalcularDesconto()
        {
            // A code of 0 means no usable row, so no calculator opens; description and price are
            // then read separately from the same current row.
            int cdgProduto = CodigoProdutoSelecionado();
            if (cdgProduto > 0)
            {
                CalculadoraDesconto f = new CalculadoraDesconto();
                f.NomeProduto = DescricaoProdutoSelecionado();
                f.PrecoUnitario = PrecoProdutoSelecionado();
                try
                {
                    f.ShowDialog();
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
            }
        }

        private void ExecutarAcaoPrincipal()
        {
            // For any other action value, Enter, double-click and the single-match case have no
            // effect.
            switch (veacoes)
            {
                case enumeradores.eacoes.Produtos: VisualizarRegistro(); break;
                case enumeradores.eacoes.PedidosNovo: NovoPedido(); break;
            }
        }

        private void VisualizarRegistro()
        {
            // The form is created before the code is checked, so it is built even when no row is
            // usable.
            CadastroProduto f = new CadastroProduto();
            int cdg = CodigoProdutoSelecionado();
            if (cdg > 0)
            {
                f.CodigoInterno = cdg;
                try
                {
                    f.ShowDialog();
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }                
            }
        }

        private void NovoPedido()
        {
            try
            {
                vIdProduto = CodigoProdutoSelecionado();
                vNomeProduto = DescricaoProdutoSelecionado();
                // Set last so IdProduto and NomeProduto are already filled when the form closes.
                this.DialogResult = DialogResult.OK;
            }
            catch
            {
                MessageBox.Show("Item inválido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region "EVENTOS"
        private void menuItem2_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

		private void ListagemProdutos_Load(object sender, System.EventArgs e)
		{
            // Order matters: the grid is styled before any data binds, and dsp must be loaded
            // before the preferred condition and the simplified-filter flag are read.
            this.EstiloGrid();
            dsp.CarregarDados();
            this.CarregarCondicaoPreferencial();
			// Blocks inside Load while the filter dialog and the first query run; the menu items
			// below are set only after it returns.
			this.CarregarFormFiltragem();
            // Adicionar Pedido applies only when the listing is picking a product for an order.
            this.menuItem6.Enabled = (this.veacoes == enumeradores.eacoes.PedidosNovo);
            this.menuItem7.Enabled = this.vHabilitaFinalizacaoPedido;
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			this.CarregarFormFiltragem();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.VisualizarRegistro();
		}

		private void ListagemProdutos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Enter reaches this handler even while the grid has focus.
			if(e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				ExecutarAcaoPrincipal();
			}
		}

        private void menuItem6_Click(object sender, EventArgs e)
        {
            NovoPedido();
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            FinalizacaoPedido();
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
            // The context menu and the main menu both run the same calculation on the current row.
            CalcularDesconto();
        }
        #endregion

        private void Listagem_dataGrid_DoubleClick(object sender, EventArgs e)
        {
            // A double tap on the grid runs the same action as Enter.
            ExecutarAcaoPrincipal();
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            CalcularDesconto();
        }
	}
}
