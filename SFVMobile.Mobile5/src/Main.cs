/*
 * Runs the first-run setup, the sign-in and then the main action list. Main_Load does the setup
 * only when no user exists: it asks for a device, creates an FTP account if there is none, and
 * downloads and imports that device's packages. It then asks for the sign-in, and a cancelled
 * sign-in or any error closes the form through Fechar. Each chosen list entry reaches ExecutarAcao
 * through menuItem1_Click, which catches every exception and shows it as a message. The signed-in
 * user's ID is kept in vIdVendedor and passed to every screen, and vcfg is reloaded after each
 * import or settings change so its flags stay current.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// First form of the program. On the first run (no user yet) it asks the device code and an
	/// FTP account, then downloads and imports the device's package. It then asks for the sign-in
	/// and lists the actions of enumeradores.eacoes, each opened through its own screen.
	/// </summary>
	public class Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ListBox Acoes_listBox;
		private System.Windows.Forms.Label Status_label;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Folder of the running assembly; downloaded packages are unzipped under its importar
		/// subfolder.
		/// </summary>
		private static string pathapp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		/// <summary>
		/// Device settings; actions read its flags and ID, so it is reloaded after imports and
		/// configuration screens.
		/// </summary>
		private Dispositivo vcfg = new Dispositivo();
		/// <summary>
		/// Stays 0 until the sign-in succeeds.
		/// </summary>
		private int vIdVendedor = 0;

		/// <summary>
		/// Texts of the actions, in the order of enumeradores.eacoes.
		/// </summary>
		private static string[] Acoes = {"Novo Pedido", "Consultar Pedidos", "Pedidos Não Enviados", "Pedido Padrão",
			"Resumo de Pedido", "Novo Cliente", "Consultar Clientes", "Pedidos do Cliente", "Produtos",
			"Sincronizar Todos os Pacotes", "Sincronizar Somente Recebidos", "Sincronizar Somente Enviados",
			"Exportar Pacote (Offline)", "Configurações do Dispositivo", "Configurações do Servidor Remoto",
			"Trocar Dispositivo", "Sobre"};

		public Main()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.Acoes_listBox = new System.Windows.Forms.ListBox();
			this.Status_label = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Abrir";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Sair";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// Acoes_listBox
			// 
			this.Acoes_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Acoes_listBox.Name = "Acoes_listBox";
			this.Acoes_listBox.Items.AddRange(Acoes);
			this.Acoes_listBox.DoubleClick += new System.EventHandler(this.menuItem1_Click);
			this.Acoes_listBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Acoes_listBox_KeyDown);
			// 
			// Status_label
			// 
			this.Status_label.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Status_label.Name = "Status_label";
			this.Status_label.Size = new System.Drawing.Size(240, 20);
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(240, 10);
			// 
			// Main
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Acoes_listBox);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.Status_label);
			this.Menu = this.mainMenu1;
			this.Name = "Main";
			this.Text = "SFVMobile";
			this.Load += new System.EventHandler(this.Main_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void Main_Load(object sender, System.EventArgs e)
		{
			// A failure anywhere in setup or sign-in shows the translated message and closes the
			// form.
			try
			{
				// First run: no user yet, so the device's package has to be downloaded and imported.
				if (!vcfg.ExisteUsuario())
				{
					EscolherDispositivo dsp = new EscolherDispositivo();
					// If the device choice is cancelled, nothing is imported and the sign-in still
					// opens.
					if (dsp.ShowDialog() == DialogResult.OK)
					{
						if (!vcfg.ExisteContaFTP())
							NovaContaFTP();
						// The FTP account is created before this call when none exists, and the
						// download then runs for the chosen device code.
						BaixarImportar(dsp.CodigoDispositivo);
					}
				}

				Login login = new Login();
				if (login.ShowDialog() == DialogResult.OK)
				{
					vIdVendedor = login.UsuarioID;
					// Device data is loaded only after a successful sign-in.
					vcfg.CarregarDados();
					Status_label.Text = login.UsuarioNome;
				}
				else
					Fechar();
			}
			catch (Exception erro)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
				// Fechar is used instead of Close because this still runs inside Load.
				Fechar();
			}
		}

		/// <summary>
		/// Closes once Load has ended: a form closed inside its own Load fails to set its menu on Mono.
		/// </summary>
		private void Fechar()
		{
			// BeginInvoke queues Close on the message loop, so it runs only after Main_Load has
			// returned.
			this.BeginInvoke(new MethodInvoker(this.Close));
		}

		private void NovaContaFTP()
		{
			FTP ftp = new FTP();
			ftp.Modo = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;
			ftp.ShowDialog();
		}

		/// <summary>
		/// Downloads the device's packages, unzips each into importar\<package name> and imports them.
		/// </summary>
		private void BaixarImportar(int codigo)
		{
			BaixarPacote baixar = new BaixarPacote();
			baixar.CodigoDispositivo = codigo;
			baixar.AutoStart = true;
			baixar.AutoClose = true;
			baixar.ShowDialog();

			// When the download does not finish, nothing is unzipped or imported and vcfg is left
			// unchanged.
			if (baixar.Baixado)
			{
				Importar imp = new Importar();
				string dir = pathapp + "\\importar";
				Compressao zip = new Compressao();
				// Each package file is unzipped into a folder named after its full file name, so a
				// package named abc.zip goes to importar\abc.zip.
				foreach (string pacote in imp.BuscarPacoteDados())
					zip.DescomprimirPacote(pacote, dir + "\\" + Path.GetFileName(pacote));

				imp.Diretorio = dir;
				imp.CodigoDispositivo = codigo;
				imp.ImportarDispositivo = true;
				imp.ImportarFTP = true;
				imp.ImportarCliente = true;
				imp.ImportarProdutos = true;
				imp.ImportarTipoTransacao = true;
				// Both handlers are attached before Processar, so the progress bar and label
				// change while the import runs.
				imp.ProgressoImportacao += new SFVMobile.RegraNegocio.Eventos.ProgressoSincronizacaoHandler(Progresso);
				imp.HistoricoImportacao += new SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoHandler(Historico);
				imp.Processar(baixar.ContaFTP);
				// Reloads the settings so that the freshly imported device data takes effect.
				vcfg.CarregarDados();
			}
		}

		private void Progresso(object sender, SFVMobile.RegraNegocio.Eventos.SincronizarEventArgs e)
		{
			progressBar1.Maximum = e.total;
			// Keeps Value within Maximum, which ProgressBar requires; for example, contador 12
			// with total 10 gives 10.
			progressBar1.Value = Math.Min(e.contador, e.total);
			// Update repaints at once, because the import runs on this thread and would otherwise
			// show nothing until it ends.
			progressBar1.Update();
		}

		private void Historico(object sender, SFVMobile.RegraNegocio.Eventos.HistoricoSincronizacaoEventArgs e)
		{
			Status_label.Text = e.msg;
			Status_label.Update();
		}

		private void Exportar(bool enviar)
		{
			ExportarDados exp = new ExportarDados();
			exp.IdVendedor = vIdVendedor;
			exp.IdDispositivo = vcfg.ID;
			exp.ExportarCliente = true;
			exp.ExportarPedidos = true;
			// Passing true sends the package; Exportar(false) is used only for the offline export
			// action.
			exp.EnviarPacote = enviar;
			exp.ShowDialog();
		}

		/// <summary>
		/// Lets the user pick a customer; 0 when cancelled.
		/// </summary>
		private int EscolherCliente()
		{
			ListagemClientes lc = new ListagemClientes();
			lc.AcaoPrincipal = enumeradores.eacoes.PedidosConsultar;
			lc.Vendedor = vIdVendedor;
			lc.AutoClose = true;
			// Callers treat any result of 0 or less as no customer and do nothing.
			return lc.ShowDialog() == DialogResult.OK ? lc.IDCliente : 0;
		}

		private void ListarPedidos(enumeradores.eacoes origem, SFVMobile.RegraNegocio.enumeradores.StatusPedido status, int cliente)
		{
			ListagemPedido lp = new ListagemPedido();
			lp.OrigemAcao = origem;
			lp.IdVendedor = vIdVendedor;
			lp.IdCliente = cliente;
			lp.Status = status;
			// Only the not-sent list fixes its status filter, which stays on Pendente.
			lp.BloquearStatus = origem == enumeradores.eacoes.PedidosNãoEnviados;
			// Consulting orders starts from the filter; the other lists come with their own criteria.
			lp.AutoLoad = origem != enumeradores.eacoes.PedidosConsultar;
			lp.ShowDialog();
		}

		/// <summary>
		/// A disabled feature throws ArgumentException, which menuItem1_Click catches and shows to
		/// the user as an error message.
		/// </summary>
		private void ExecutarAcao(enumeradores.eacoes acao)
		{
			switch (acao)
			{
				case enumeradores.eacoes.PedidosNovo:
					Pedido p = new Pedido();
					p.IDVendedor = vIdVendedor;
					p.ModoTrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;
					p.CarregarTemporario = new PedidoTemporario().ExistePedidoPendente();
					p.ShowDialog();
					break;
				case enumeradores.eacoes.PedidosConsultar:
				// The order summary falls through to the same list with origin PedidosConsultar,
				// so it also opens without loading and starts from the filter.
				case enumeradores.eacoes.PedidoResumo:
					ListarPedidos(enumeradores.eacoes.PedidosConsultar, SFVMobile.RegraNegocio.enumeradores.StatusPedido.Indefinido, 0);
					break;
				case enumeradores.eacoes.PedidosNãoEnviados:
					ListarPedidos(acao, SFVMobile.RegraNegocio.enumeradores.StatusPedido.Pendente, 0);
					break;
				case enumeradores.eacoes.PedidosPadrão:
					if (!vcfg.PadraoPedido) throw new ArgumentException("Pedido Padrão não habilitado para o dispositivo.");
					int cliente = EscolherCliente();
					if (cliente > 0)
					{
						PedidoPadrao pp = new PedidoPadrao();
						pp.IdCliente = cliente;
						pp.ShowDialog();
					}
					break;
				case enumeradores.eacoes.ClientesNovo:
					if (!vcfg.CadastrarCliente) throw new ArgumentException("Cadastro de Cliente não habilitado para o dispositivo.");
					CadastroCliente cc = new CadastroCliente();
					cc.ModoTrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;
					cc.Vendedor = vIdVendedor;
					cc.EnviarDados = vcfg.EnviarCadastroCliente;
					cc.ShowDialog();
					break;
				case enumeradores.eacoes.ClientesConsultar:
					ListagemClientes lc = new ListagemClientes();
					lc.AcaoPrincipal = acao;
					lc.Vendedor = vIdVendedor;
					lc.EnviarDados = vcfg.EnviarCadastroCliente;
					lc.ShowDialog();
					break;
				case enumeradores.eacoes.ClientesListagemPedido:
					int idcliente = EscolherCliente();
					if (idcliente > 0) ListarPedidos(acao, SFVMobile.RegraNegocio.enumeradores.StatusPedido.Indefinido, idcliente);
					break;
				case enumeradores.eacoes.Produtos:
					ListagemProdutos lp = new ListagemProdutos();
					lp.AcaoPrincipal = acao;
					lp.ShowDialog();
					break;
				case enumeradores.eacoes.SincronizarTodosPacotes:
					// A full sync imports first and then exports, sending the package.
					BaixarImportar(vcfg.ID);
					Exportar(true);
					break;
				case enumeradores.eacoes.SincronizarSomenteRecebidos:
					BaixarImportar(vcfg.ID);
					break;
				case enumeradores.eacoes.SincronizarSomenteEnviados:
					Exportar(true);
					break;
				case enumeradores.eacoes.SincronizarOFFEnviados:
					Exportar(false);
					break;
				case enumeradores.eacoes.ConfiguraçõesDispositivo:
					new ConfigDispositivo().ShowDialog();
					// Reloads the settings in case the configuration screen changed them.
					vcfg.CarregarDados();
					break;
				case enumeradores.eacoes.ConfiguraçõesServidorRemoto:
					if (MessageBox.Show("Deseja cadastrar uma nova conta FTP?", "FTP", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						NovaContaFTP();
					else
						new ListagemFTP().ShowDialog();
					break;
				case enumeradores.eacoes.ConfiguraçõsTrocarDispositivo:
					EscolherDispositivo dsp = new EscolherDispositivo();
					// Switching device runs the same download and import with the new code;
					// cancelling keeps the current device.
					if (dsp.ShowDialog() == DialogResult.OK) BaixarImportar(dsp.CodigoDispositivo);
					break;
				case enumeradores.eacoes.Sobre:
					MessageBox.Show(vcfg.RazaoSocial + System.Environment.NewLine + "Dispositivo: " + vcfg.ID + System.Environment.NewLine +
						"Versão Programa: " + vcfg.VersaoPrograma + System.Environment.NewLine + "Versão Banco: " + vcfg.VersaoBanco, "Sobre");
					break;
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedIndex is -1 when nothing is selected; otherwise the cast relies on the
				// list order matching enumeradores.eacoes.
				if (Acoes_listBox.SelectedIndex > -1)
					ExecutarAcao((enumeradores.eacoes)Acoes_listBox.SelectedIndex);
			}
			catch (Exception erro)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
			}
		}

		private void Acoes_listBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter acts like the Abrir menu item and a double-click on the list.
			if (e.KeyCode == Keys.Enter) menuItem1_Click(sender, e);
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
