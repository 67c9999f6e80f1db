/*
 * Edits a device's configuration on a scrolling Windows Forms screen. On Load the form fills each
 * combo box's list of choices from business-layer objects, then reads the device record into dsp
 * and copies its settings into the check boxes and combo boxes. The order matters, because the
 * settings are applied through SelectedValue, SelectedIndex and Text, and these can only pick an
 * entry once the list is filled. The Salvar menu item calls Salvar, and the Fechar item asks for
 * confirmation before closing. Each loader catches its own exceptions and shows a translated error
 * message, so a failure in one list does not stop the others from loading.
 */
using System;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	public partial class ConfigDispositivo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Starts with the designer text and is replaced with the device ID once CarregarDados gets
		/// that far.
		/// </summary>
		private System.Windows.Forms.Label NumDispositivolabel;
		private System.Windows.Forms.CheckBox CadCli_checkBox;
		private System.Windows.Forms.CheckBox EnviarCliente_checkBox;
		private System.Windows.Forms.CheckBox EditarCadastro_checkBox;
		private System.Windows.Forms.CheckBox PedidoPadrao_checkBox;
		private System.Windows.Forms.CheckBox PedidoClienteBloqueado_checkBox;
		private System.Windows.Forms.CheckBox PedidoClienteLimiteExcedido_checkBox;
		private System.Windows.Forms.CheckBox DescontoItemcheckBox;
		private System.Windows.Forms.CheckBox DescontoFinalPedido_checkBox;
		private System.Windows.Forms.CheckBox EnviarPedidoFinalizacao_checkBox;
		private System.Windows.Forms.CheckBox EditarPedidoEnvio_checkBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox CliCampPesq_comboBox;
		private System.Windows.Forms.ComboBox ProdutoCampoPesq_comboBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox FormaPagamento_comboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox ExibirListaPrecoAnterior_checkBox;
		private System.Windows.Forms.CheckBox UsarSomenteValoresFixados_checkBox;
		private System.Windows.Forms.CheckBox UsarPedidoPQPcheckBox;
		private System.Windows.Forms.CheckBox PedidoAutoIniciarProduto_checkBox;
		private System.Windows.Forms.ComboBox TipoTransacao_comboBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox TipoPreco_comboBox;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Its two entries are fixed at design time, so CarregarDados selects one by display text
		/// rather than from a bound list.
		/// </summary>
		private System.Windows.Forms.ComboBox GeneroVenda_comboBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox CondPesqProdutos_comboBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox CondPesqClientes_comboBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox AutoLogincheckBox;
		private System.Windows.Forms.CheckBox FiltragemSimplescheckBox;
		/// <summary>
		/// Filled by CarregarConexoes, which CarregarDados calls only after every other setting has
		/// been applied.
		/// </summary>
		private System.Windows.Forms.ComboBox ConexaoPreferencialcomboBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox ComportamentoSIPcomboBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox TipoTransacaoPorPedidocheckBox;
		/// <summary>
		/// Holds the device settings; CarregarDados loads it and the form reads every shown setting
		/// from it.
		/// </summary>
		Dispositivo dsp = new Dispositivo();
		FormaPagamento fp = new FormaPagamento();
		/// <summary>
		/// c and p supply the search-field and search-condition lists for clients and products.
		/// </summary>
		Clientes c = new Clientes();
		Produtos p = new Produtos();
		/// <summary>
		/// Designer component container, released in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		
		
		public ConfigDispositivo()
		{
			InitializeComponent();
		}
		
		private void Fechar()
		{
			// The second button (No) is the default, so the form closes only when the user
			// explicitly chooses Yes.
			if(MessageBox.Show("Deseja Cancelar a Operação?",this.Name,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				this.Close();
			}
		}
		
		private void CarregarTipoTransacao()
		{
			try
			{
				// Binds the rows with descricao as the shown text and id as the value, so
				// CarregarDados can select the stored id through SelectedValue.
				CaixaSelecao.CarregarDataTable(
					new TipoTransacao().ListagemTipoTransacao().Tables[0],
					"descricao",
					"id",
					this.TipoTransacao_comboBox
					);
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarTipoPreco()
		{
			try
			{
				// Same text/value binding as the transaction type list, so the stored TipoPreco id
				// is matched through SelectedValue.
				CaixaSelecao.CarregarDataTable(
					new TipoPreco().Display().Tables[0],
					"descricao",
					"id",
					this.TipoPreco_comboBox
					);
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarFormaPagamento()
		{
			try
			{
				// The stored FormaPagamento value must be one of these ids for SelectedValue to
				// select an entry.
				CaixaSelecao.CarregarDataTable(
					new FormaPagamento().Display().Tables[0],
					"descricao",
					"id",
					this.FormaPagamento_comboBox
					);
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		
		private void CarregarCamposPesquisaCliente()
		{
			try
			{
				// Items are appended, not replaced, so running this twice would list every field
				// twice.
				for(int i=0;i<c.ListaCamposPesquisa.Length;i++)
				{
					this.CliCampPesq_comboBox.Items.Add(c.ListaCamposPesquisa[i].ToString());
				}
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarCondicoesPesquisaCliente()
		{
			try
			{
				CaixaSelecao.CarregarArrayString(
					c.CondicoesPesquisa,
					this.CondPesqClientes_comboBox
					);
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarCamposPesquisaProdutos()
		{
			try
			{
				// Entries are plain strings, so CarregarDados later matches the stored product
				// search field by text.
				for(int i=0;i<p.ListaCamposPesquisa.Length;i++)
				{
					this.ProdutoCampoPesq_comboBox.Items.Add(p.ListaCamposPesquisa[i].ToString());
				}
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarCondicoesPesquisaProdutos()
		{
			try
			{
				CaixaSelecao.CarregarArrayString(
					p.CondicoesPesquisa,
					this.CondPesqProdutos_comboBox
					);
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarComportamentoSIP()
		{
			try
			{
				// CarregarDados selects from this list by position, so the stored ComportamentoSIP
				// value is an index into ListaComportamentoSIP.
				CaixaSelecao.CarregarArrayString(
					RegraNegocio.enumeradores.ListaComportamentoSIP,
					this.ComportamentoSIPcomboBox
					);
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		private void CarregarDados()
		{
			try
			{
				// Loads the device record before any control is touched. If this throws, the catch
				// shows the error and every control keeps its designer default.
				this.dsp.CarregarDados();
				
				// For example, an ID of 7 gives the text "Dispositivo N° 7".
				this.NumDispositivolabel.Text = "Dispositivo N° "+this.dsp.ID.ToString();
				
				this.CadCli_checkBox.Checked = this.dsp.CadastrarCliente;
				this.EnviarCliente_checkBox.Checked = this.dsp.EnviarCadastroCliente;
				this.EditarCadastro_checkBox.Checked = this.dsp.EditarCadastroCliente;
				this.PedidoPadrao_checkBox.Checked = this.dsp.PadraoPedido;
				this.PedidoClienteBloqueado_checkBox.Checked = this.dsp.PedidoClienteBloqueado;
				this.PedidoClienteLimiteExcedido_checkBox.Checked = this.dsp.PedidoClienteLimiteExcedido;
				this.DescontoItemcheckBox.Checked = this.dsp.DescontoItemPedido;
				this.DescontoFinalPedido_checkBox.Checked = this.dsp.DescontoFinalPedido;
				this.EnviarPedidoFinalizacao_checkBox.Checked = this.dsp.EnviarPedido;
				this.EditarPedidoEnvio_checkBox.Checked = this.dsp.EditarPedido;
				this.ExibirListaPrecoAnterior_checkBox.Checked = this.dsp.ExibirListaPrecoAnteriorPedido;
				this.UsarSomenteValoresFixados_checkBox.Checked = this.dsp.UsarSomenteValoresFixados;
				this.UsarPedidoPQPcheckBox.Checked = this.dsp.UsarPedidoProdutoQuantidadePreco;
				this.PedidoAutoIniciarProduto_checkBox.Checked = this.dsp.PedidoAutoIniciarProduto;
				this.FormaPagamento_comboBox.SelectedValue = this.dsp.FormaPagamento;
				// Setting Text picks the item whose string matches, among those added from
				// ListaCamposPesquisa.
				this.CliCampPesq_comboBox.Text = this.dsp.CampoPesquisaClienteToStringDisplay;
				this.ProdutoCampoPesq_comboBox.Text = this.dsp.CampoPesquisaPedidoToStringDisplay;
				this.TipoTransacao_comboBox.SelectedValue = this.dsp.TipoTransacao;
				this.TipoPreco_comboBox.SelectedValue = this.dsp.TipoPreco;
				// Converts the stored GeneroVenda value into a display string that should match
				// one of the two designer entries.
				this.GeneroVenda_comboBox.Text = new PedidoItens().EnumGeneroVenda__ToDisplayGeneroVenda(this.dsp.GeneroVenda);
				this.CondPesqClientes_comboBox.Text = this.dsp.CondicaoPesquisaCliente;
				this.CondPesqProdutos_comboBox.Text = this.dsp.CondicaoPesquisaProduto;
				this.AutoLogincheckBox.Checked = this.dsp.Autologin;
				this.FiltragemSimplescheckBox.Checked = this.dsp.FiltragemSimples;
				this.TipoTransacaoPorPedidocheckBox.Checked = this.dsp.TipoTransacaoPorPedido;
				// An index of -1 clears the selection. An index past the end of the list throws,
				// which skips CarregarConexoes and jumps to the catch.
				this.ComportamentoSIPcomboBox.SelectedIndex = this.dsp.ComportamentoSIP;
				// Runs last, so the connection list is filled only when every assignment above
				// succeeded.
				this.CarregarConexoes();
				
				
			}
			catch(Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
			
		}
		
		
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Fechar();
		}
		
		/// <summary>
		/// Saving is triggered only from this menu item.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Salvar();
		}
		
		private void ConfigDispositivo_Load(object sender, System.EventArgs e)
		{
			// Each loader handles its own errors, so this sequence always reaches CarregarDados
			// even if a list fails to load.
			this.CarregarCamposPesquisaCliente();
			this.CarregarCamposPesquisaProdutos();
			this.CarregarFormaPagamento();
			this.CarregarTipoPreco();
			this.CarregarTipoTransacao();
			this.CarregarCondicoesPesquisaCliente();
			this.CarregarCondicoesPesquisaProdutos();
			this.CarregarComportamentoSIP();
			this.CarregarDados();
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose call; base.Dispose runs
			// in both cases.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.NumDispositivolabel = new System.Windows.Forms.Label();
			this.CadCli_checkBox = new System.Windows.Forms.CheckBox();
			this.EnviarCliente_checkBox = new System.Windows.Forms.CheckBox();
			this.EditarCadastro_checkBox = new System.Windows.Forms.CheckBox();
			this.PedidoPadrao_checkBox = new System.Windows.Forms.CheckBox();
			this.PedidoClienteBloqueado_checkBox = new System.Windows.Forms.CheckBox();
			this.PedidoClienteLimiteExcedido_checkBox = new System.Windows.Forms.CheckBox();
			this.DescontoItemcheckBox = new System.Windows.Forms.CheckBox();
			this.DescontoFinalPedido_checkBox = new System.Windows.Forms.CheckBox();
			this.EnviarPedidoFinalizacao_checkBox = new System.Windows.Forms.CheckBox();
			this.EditarPedidoEnvio_checkBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.CliCampPesq_comboBox = new System.Windows.Forms.ComboBox();
			this.ProdutoCampoPesq_comboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.FormaPagamento_comboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ExibirListaPrecoAnterior_checkBox = new System.Windows.Forms.CheckBox();
			this.UsarSomenteValoresFixados_checkBox = new System.Windows.Forms.CheckBox();
			this.UsarPedidoPQPcheckBox = new System.Windows.Forms.CheckBox();
			this.PedidoAutoIniciarProduto_checkBox = new System.Windows.Forms.CheckBox();
			this.TipoTransacao_comboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.TipoPreco_comboBox = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.GeneroVenda_comboBox = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.CondPesqProdutos_comboBox = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.CondPesqClientes_comboBox = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.AutoLogincheckBox = new System.Windows.Forms.CheckBox();
			this.FiltragemSimplescheckBox = new System.Windows.Forms.CheckBox();
			this.ConexaoPreferencialcomboBox = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.ComportamentoSIPcomboBox = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.TipoTransacaoPorPedidocheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Salvar";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Fechar";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// NumDispositivolabel
			// 
			this.NumDispositivolabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.NumDispositivolabel.Location = new System.Drawing.Point(0, 0);
			this.NumDispositivolabel.Name = "NumDispositivolabel";
			this.NumDispositivolabel.Size = new System.Drawing.Size(217, 30);
			this.NumDispositivolabel.Text = "Dispositivo N° X";
			this.NumDispositivolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// CadCli_checkBox
			// 
			this.CadCli_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.CadCli_checkBox.Location = new System.Drawing.Point(0, 30);
			this.CadCli_checkBox.Name = "CadCli_checkBox";
			this.CadCli_checkBox.Size = new System.Drawing.Size(217, 30);
			this.CadCli_checkBox.TabIndex = 1;
			this.CadCli_checkBox.Text = "Cadastrar Cliente";
			// 
			// EnviarCliente_checkBox
			// 
			this.EnviarCliente_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.EnviarCliente_checkBox.Location = new System.Drawing.Point(0, 60);
			this.EnviarCliente_checkBox.Name = "EnviarCliente_checkBox";
			this.EnviarCliente_checkBox.Size = new System.Drawing.Size(217, 27);
			this.EnviarCliente_checkBox.TabIndex = 2;
			this.EnviarCliente_checkBox.Text = "Enviar Cliente Após Cadastro";
			// 
			// EditarCadastro_checkBox
			// 
			this.EditarCadastro_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.EditarCadastro_checkBox.Location = new System.Drawing.Point(0, 87);
			this.EditarCadastro_checkBox.Name = "EditarCadastro_checkBox";
			this.EditarCadastro_checkBox.Size = new System.Drawing.Size(217, 31);
			this.EditarCadastro_checkBox.TabIndex = 3;
			this.EditarCadastro_checkBox.Text = "Editar Cliente Após Envio";
			// 
			// PedidoPadrao_checkBox
			// 
			this.PedidoPadrao_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.PedidoPadrao_checkBox.Location = new System.Drawing.Point(0, 118);
			this.PedidoPadrao_checkBox.Name = "PedidoPadrao_checkBox";
			this.PedidoPadrao_checkBox.Size = new System.Drawing.Size(217, 30);
			this.PedidoPadrao_checkBox.TabIndex = 4;
			this.PedidoPadrao_checkBox.Text = "Usar Pedido Padrão";
			// 
			// PedidoClienteBloqueado_checkBox
			// 
			this.PedidoClienteBloqueado_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.PedidoClienteBloqueado_checkBox.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
			this.PedidoClienteBloqueado_checkBox.Location = new System.Drawing.Point(0, 148);
			this.PedidoClienteBloqueado_checkBox.Name = "PedidoClienteBloqueado_checkBox";
			this.PedidoClienteBloqueado_checkBox.Size = new System.Drawing.Size(217, 30);
			this.PedidoClienteBloqueado_checkBox.TabIndex = 5;
			this.PedidoClienteBloqueado_checkBox.Text = "Pedido para Cliente Bloqueado";
			// 
			// PedidoClienteLimiteExcedido_checkBox
			// 
			this.PedidoClienteLimiteExcedido_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.PedidoClienteLimiteExcedido_checkBox.Font = new System.Drawing.Font("Segoe Condensed", 8F, System.Drawing.FontStyle.Regular);
			this.PedidoClienteLimiteExcedido_checkBox.Location = new System.Drawing.Point(0, 178);
			this.PedidoClienteLimiteExcedido_checkBox.Name = "PedidoClienteLimiteExcedido_checkBox";
			this.PedidoClienteLimiteExcedido_checkBox.Size = new System.Drawing.Size(217, 30);
			this.PedidoClienteLimiteExcedido_checkBox.TabIndex = 6;
			this.PedidoClienteLimiteExcedido_checkBox.Text = "Pedido para Cliente Limite Excedido";
			// 
			// DescontoItemcheckBox
			// 
			this.DescontoItemcheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.DescontoItemcheckBox.Location = new System.Drawing.Point(0, 208);
			this.DescontoItemcheckBox.Name = "DescontoItemcheckBox";
			this.DescontoItemcheckBox.Size = new System.Drawing.Size(217, 30);
			this.DescontoItemcheckBox.TabIndex = 7;
			this.DescontoItemcheckBox.Text = "Desconto por Item";
			// 
			// DescontoFinalPedido_checkBox
			// 
			this.DescontoFinalPedido_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.DescontoFinalPedido_checkBox.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
			this.DescontoFinalPedido_checkBox.Location = new System.Drawing.Point(0, 238);
			this.DescontoFinalPedido_checkBox.Name = "DescontoFinalPedido_checkBox";
			this.DescontoFinalPedido_checkBox.Size = new System.Drawing.Size(217, 30);
			this.DescontoFinalPedido_checkBox.TabIndex = 8;
			this.DescontoFinalPedido_checkBox.Text = "Desconto Finalização do Pedido";
			// 
			// EnviarPedidoFinalizacao_checkBox
			// 
			this.EnviarPedidoFinalizacao_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.EnviarPedidoFinalizacao_checkBox.Location = new System.Drawing.Point(0, 268);
			this.EnviarPedidoFinalizacao_checkBox.Name = "EnviarPedidoFinalizacao_checkBox";
			this.EnviarPedidoFinalizacao_checkBox.Size = new System.Drawing.Size(217, 30);
			this.EnviarPedidoFinalizacao_checkBox.TabIndex = 9;
			this.EnviarPedidoFinalizacao_checkBox.Text = "Enviar Pedido na Finalização";
			// 
			// EditarPedidoEnvio_checkBox
			// 
			this.EditarPedidoEnvio_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.EditarPedidoEnvio_checkBox.Location = new System.Drawing.Point(0, 298);
			this.EditarPedidoEnvio_checkBox.Name = "EditarPedidoEnvio_checkBox";
			this.EditarPedidoEnvio_checkBox.Size = new System.Drawing.Size(217, 30);
			this.EditarPedidoEnvio_checkBox.TabIndex = 10;
			this.EditarPedidoEnvio_checkBox.Text = "Editar Pedido Após Envio";
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 538);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(217, 30);
			this.label1.Text = "\r\nCampo Pesquisa Cliente";
			// 
			// CliCampPesq_comboBox
			// 
			this.CliCampPesq_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.CliCampPesq_comboBox.Location = new System.Drawing.Point(0, 568);
			this.CliCampPesq_comboBox.Name = "CliCampPesq_comboBox";
			this.CliCampPesq_comboBox.Size = new System.Drawing.Size(217, 22);
			this.CliCampPesq_comboBox.TabIndex = 12;
			// 
			// ProdutoCampoPesq_comboBox
			// 
			this.ProdutoCampoPesq_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ProdutoCampoPesq_comboBox.Location = new System.Drawing.Point(0, 672);
			this.ProdutoCampoPesq_comboBox.Name = "ProdutoCampoPesq_comboBox";
			this.ProdutoCampoPesq_comboBox.Size = new System.Drawing.Size(217, 22);
			this.ProdutoCampoPesq_comboBox.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 642);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(217, 30);
			this.label2.Text = "\r\nCampo Pesquisa Produtos";
			// 
			// FormaPagamento_comboBox
			// 
			this.FormaPagamento_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.FormaPagamento_comboBox.Location = new System.Drawing.Point(0, 776);
			this.FormaPagamento_comboBox.Name = "FormaPagamento_comboBox";
			this.FormaPagamento_comboBox.Size = new System.Drawing.Size(217, 22);
			this.FormaPagamento_comboBox.TabIndex = 17;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(0, 746);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(217, 30);
			this.label3.Text = "\r\nForma Pagamento";
			// 
			// ExibirListaPrecoAnterior_checkBox
			// 
			this.ExibirListaPrecoAnterior_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ExibirListaPrecoAnterior_checkBox.Location = new System.Drawing.Point(0, 328);
			this.ExibirListaPrecoAnterior_checkBox.Name = "ExibirListaPrecoAnterior_checkBox";
			this.ExibirListaPrecoAnterior_checkBox.Size = new System.Drawing.Size(217, 30);
			this.ExibirListaPrecoAnterior_checkBox.TabIndex = 11;
			this.ExibirListaPrecoAnterior_checkBox.Text = "Exibir Lista de Preço Anterior";
			// 
			// UsarSomenteValoresFixados_checkBox
			// 
			this.UsarSomenteValoresFixados_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.UsarSomenteValoresFixados_checkBox.Location = new System.Drawing.Point(0, 358);
			this.UsarSomenteValoresFixados_checkBox.Name = "UsarSomenteValoresFixados_checkBox";
			this.UsarSomenteValoresFixados_checkBox.Size = new System.Drawing.Size(217, 30);
			this.UsarSomenteValoresFixados_checkBox.TabIndex = 22;
			this.UsarSomenteValoresFixados_checkBox.Text = "Usar Somente Valores Fixados";
			// 
			// UsarPedidoPQPcheckBox
			// 
			this.UsarPedidoPQPcheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.UsarPedidoPQPcheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.UsarPedidoPQPcheckBox.Location = new System.Drawing.Point(0, 388);
			this.UsarPedidoPQPcheckBox.Name = "UsarPedidoPQPcheckBox";
			this.UsarPedidoPQPcheckBox.Size = new System.Drawing.Size(217, 30);
			this.UsarPedidoPQPcheckBox.TabIndex = 23;
			this.UsarPedidoPQPcheckBox.Text = "Usar Pedido Produto-Quantidade-Preço";
			// 
			// PedidoAutoIniciarProduto_checkBox
			// 
			this.PedidoAutoIniciarProduto_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.PedidoAutoIniciarProduto_checkBox.Location = new System.Drawing.Point(0, 418);
			this.PedidoAutoIniciarProduto_checkBox.Name = "PedidoAutoIniciarProduto_checkBox";
			this.PedidoAutoIniciarProduto_checkBox.Size = new System.Drawing.Size(217, 30);
			this.PedidoAutoIniciarProduto_checkBox.TabIndex = 24;
			this.PedidoAutoIniciarProduto_checkBox.Text = "Pedido Auto Iniciar Produto";
			// 
			// TipoTransacao_comboBox
			// 
			this.TipoTransacao_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.TipoTransacao_comboBox.Location = new System.Drawing.Point(0, 828);
			this.TipoTransacao_comboBox.Name = "TipoTransacao_comboBox";
			this.TipoTransacao_comboBox.Size = new System.Drawing.Size(217, 22);
			this.TipoTransacao_comboBox.TabIndex = 27;
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(0, 798);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(217, 30);
			this.label4.Text = "\r\nTipo Transação";
			// 
			// TipoPreco_comboBox
			// 
			this.TipoPreco_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.TipoPreco_comboBox.Location = new System.Drawing.Point(0, 880);
			this.TipoPreco_comboBox.Name = "TipoPreco_comboBox";
			this.TipoPreco_comboBox.Size = new System.Drawing.Size(217, 22);
			this.TipoPreco_comboBox.TabIndex = 30;
			// 
			// label5
			// 
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Location = new System.Drawing.Point(0, 850);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(217, 30);
			this.label5.Text = "\r\nTipo Preço";
			// 
			// GeneroVenda_comboBox
			// 
			this.GeneroVenda_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.GeneroVenda_comboBox.Items.Add("Unitário");
			this.GeneroVenda_comboBox.Items.Add("Fardo/Caixa");
			this.GeneroVenda_comboBox.Location = new System.Drawing.Point(0, 932);
			this.GeneroVenda_comboBox.Name = "GeneroVenda_comboBox";
			this.GeneroVenda_comboBox.Size = new System.Drawing.Size(217, 22);
			this.GeneroVenda_comboBox.TabIndex = 33;
			// 
			// label6
			// 
			this.label6.Dock = System.Windows.Forms.DockStyle.Top;
			this.label6.Location = new System.Drawing.Point(0, 902);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(217, 30);
			this.label6.Text = "\r\nGênero de Venda";
			// 
			// CondPesqProdutos_comboBox
			// 
			this.CondPesqProdutos_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.CondPesqProdutos_comboBox.Location = new System.Drawing.Point(0, 724);
			this.CondPesqProdutos_comboBox.Name = "CondPesqProdutos_comboBox";
			this.CondPesqProdutos_comboBox.Size = new System.Drawing.Size(217, 22);
			this.CondPesqProdutos_comboBox.TabIndex = 42;
			// 
			// label7
			// 
			this.label7.Dock = System.Windows.Forms.DockStyle.Top;
			this.label7.Location = new System.Drawing.Point(0, 694);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(217, 30);
			this.label7.Text = "\r\nCondição Pesquisa Produtos";
			// 
			// CondPesqClientes_comboBox
			// 
			this.CondPesqClientes_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.CondPesqClientes_comboBox.Location = new System.Drawing.Point(0, 620);
			this.CondPesqClientes_comboBox.Name = "CondPesqClientes_comboBox";
			this.CondPesqClientes_comboBox.Size = new System.Drawing.Size(217, 22);
			this.CondPesqClientes_comboBox.TabIndex = 45;
			// 
			// label8
			// 
			this.label8.Dock = System.Windows.Forms.DockStyle.Top;
			this.label8.Location = new System.Drawing.Point(0, 590);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(217, 30);
			this.label8.Text = "\r\nCondição Pesquisa Clientes";
			// 
			// AutoLogincheckBox
			// 
			this.AutoLogincheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.AutoLogincheckBox.Location = new System.Drawing.Point(0, 448);
			this.AutoLogincheckBox.Name = "AutoLogincheckBox";
			this.AutoLogincheckBox.Size = new System.Drawing.Size(217, 30);
			this.AutoLogincheckBox.TabIndex = 49;
			this.AutoLogincheckBox.Text = "Usar Autenticação Automática";
			// 
			// FiltragemSimplescheckBox
			// 
			this.FiltragemSimplescheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.FiltragemSimplescheckBox.Location = new System.Drawing.Point(0, 478);
			this.FiltragemSimplescheckBox.Name = "FiltragemSimplescheckBox";
			this.FiltragemSimplescheckBox.Size = new System.Drawing.Size(217, 30);
			this.FiltragemSimplescheckBox.TabIndex = 51;
			this.FiltragemSimplescheckBox.Text = "Usar Filtragem Simplificada";
			// 
			// ConexaoPreferencialcomboBox
			// 
			this.ConexaoPreferencialcomboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ConexaoPreferencialcomboBox.Location = new System.Drawing.Point(0, 984);
			this.ConexaoPreferencialcomboBox.Name = "ConexaoPreferencialcomboBox";
			this.ConexaoPreferencialcomboBox.Size = new System.Drawing.Size(217, 22);
			this.ConexaoPreferencialcomboBox.TabIndex = 54;
			// 
			// label9
			// 
			this.label9.Dock = System.Windows.Forms.DockStyle.Top;
			this.label9.Location = new System.Drawing.Point(0, 954);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(217, 30);
			this.label9.Text = "\r\nConexão Preferencial";
			// 
			// ComportamentoSIPcomboBox
			// 
			this.ComportamentoSIPcomboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ComportamentoSIPcomboBox.Location = new System.Drawing.Point(0, 1036);
			this.ComportamentoSIPcomboBox.Name = "ComportamentoSIPcomboBox";
			this.ComportamentoSIPcomboBox.Size = new System.Drawing.Size(217, 22);
			this.ComportamentoSIPcomboBox.TabIndex = 66;
			// 
			// label10
			// 
			this.label10.Dock = System.Windows.Forms.DockStyle.Top;
			this.label10.Location = new System.Drawing.Point(0, 1006);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(217, 30);
			this.label10.Text = "\r\nComportamento Teclado Virtual";
			// 
			// TipoTransacaoPorPedidocheckBox
			// 
			this.TipoTransacaoPorPedidocheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.TipoTransacaoPorPedidocheckBox.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.TipoTransacaoPorPedidocheckBox.Location = new System.Drawing.Point(0, 508);
			this.TipoTransacaoPorPedidocheckBox.Name = "TipoTransacaoPorPedidocheckBox";
			this.TipoTransacaoPorPedidocheckBox.Size = new System.Drawing.Size(217, 30);
			this.TipoTransacaoPorPedidocheckBox.TabIndex = 78;
			this.TipoTransacaoPorPedidocheckBox.Text = "Usar Tipo de Transação por Pedido";
			// 
			// ConfigDispositivo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(230, 266);
			this.ControlBox = false;
			this.Controls.Add(this.ComportamentoSIPcomboBox);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.ConexaoPreferencialcomboBox);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.GeneroVenda_comboBox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.TipoPreco_comboBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.TipoTransacao_comboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.FormaPagamento_comboBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.CondPesqProdutos_comboBox);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.ProdutoCampoPesq_comboBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CondPesqClientes_comboBox);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.CliCampPesq_comboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.TipoTransacaoPorPedidocheckBox);
			this.Controls.Add(this.FiltragemSimplescheckBox);
			this.Controls.Add(this.AutoLogincheckBox);
			this.Controls.Add(this.PedidoAutoIniciarProduto_checkBox);
			this.Controls.Add(this.UsarPedidoPQPcheckBox);
			this.Controls.Add(this.UsarSomenteValoresFixados_checkBox);
			this.Controls.Add(this.ExibirListaPrecoAnterior_checkBox);
			this.Controls.Add(this.EditarPedidoEnvio_checkBox);
			this.Controls.Add(this.EnviarPedidoFinalizacao_checkBox);
			this.Controls.Add(this.DescontoFinalPedido_checkBox);
			this.Controls.Add(this.DescontoItemcheckBox);
			this.Controls.Add(this.PedidoClienteLimiteExcedido_checkBox);
			this.Controls.Add(this.PedidoClienteBloqueado_checkBox);
			this.Controls.Add(this.PedidoPadrao_checkBox);
			this.Controls.Add(this.EditarCadastro_checkBox);
			this.Controls.Add(this.EnviarCliente_checkBox);
			this.Controls.Add(this.CadCli_checkBox);
			this.Controls.Add(this.NumDispositivolabel);
			this.Menu = this.mainMenu1;
			this.Name = "ConfigDispositivo";
			this.Text = "Configuração Dispositivo";
			this.Load += new System.EventHandler(this.ConfigDispositivo_Load);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
