/*
 * Shows a form for sending a package file over FTP using an account the user picks. On load, the
 * accounts come from cFTP.ListarContas() into ds, and the combo box lists one entry per row.
 * Choosing Iniciar, or activating the form with AutoStart set, runs Iniciar. Iniciar first shows
 * the GerenciarConexao dialog, then copies the selected row's settings into cFTP and sends
 * ArquivoPacote. The caller reads Enviado afterwards to learn whether the send completed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5 {
	public class EnviarPacote : System.Windows.Forms.Form {
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox FTPcomboBox;
		private System.Windows.Forms.Label Statuslabel;

		/// <summary>
		/// Set only after cFTP.EnviarPacote returns without throwing; Fechar uses it to skip the
		/// cancel confirmation.
		/// </summary>
		private bool vEnviado = false;
		private bool vAutoClose = false;
		private bool vAutoStart = false;
		/// <summary>
		/// Marks that the automatic start has already run, so later Activated events do not send
		/// the package again.
		/// </summary>
		private bool fc_AutoStart = false;
		private SFVMobile.RegraNegocio.cFTP cFTP = new SFVMobile.RegraNegocio.cFTP();
		private DataSet ds = new DataSet();
		private string vArquivoPacote;

		public string ArquivoPacote{
			get { return vArquivoPacote; }
			set { vArquivoPacote = value; }
		}

		public bool Enviado{
			get{ return vEnviado; }
		}

		public bool AutoClose{
			set{ vAutoClose = value; }
			get{ return vAutoClose; }
		}

		public bool AutoStart{
			set{ vAutoStart = value; }
			get{ return vAutoStart; }
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public EnviarPacote() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Closes at once after a successful send; otherwise it asks for confirmation, with "No" as
		/// the default button.
		/// </summary>
		private void Fechar() {
			if(vEnviado){
				this.Close();
			}
			else{
				if(MessageBox.Show("Deseja Cancelar a Operação?" , "Enviar Pacote" , MessageBoxButtons.YesNo , MessageBoxIcon.Question , MessageBoxDefaultButton.Button2) == DialogResult.Yes){
					this.Close();
				}
			}
		}

		private void Iniciar() {
			GerenciarConexao conexao = null;
			try{
				// Disabled for the whole run so a second click cannot start a parallel send; the
				// finally block re-enables it.
				menuItem1.Enabled = false;

				conexao = new GerenciarConexao();
				// Modal, so nothing below runs until the connection dialog is closed.
				conexao.ShowDialog();
				this.Update();

				// SelectedIndex is -1 when the combo box has no selection, for example when no
				// accounts were loaded.
				if(this.FTPcomboBox.SelectedIndex > -1){
					cFTP.IniciarComponenteFTP();
					// The combo index can be used as a row index because CarregandoContas adds
					// exactly one item per row, in row order.
					cFTP.Servidor = ds.Tables[0].Rows[this.FTPcomboBox.SelectedIndex].ItemArray[0].ToString();
					cFTP.Usuario = ds.Tables[0].Rows[this.FTPcomboBox.SelectedIndex].ItemArray[1].ToString();
					cFTP.Senha = ds.Tables[0].Rows[this.FTPcomboBox.SelectedIndex].ItemArray[2].ToString();
					// A non-numeric port or retry value makes int.Parse throw, which the outer
					// catch reports.
					cFTP.Porta = int.Parse(ds.Tables[0].Rows[this.FTPcomboBox.SelectedIndex].ItemArray[3].ToString());
					cFTP.NumeroTentativas = int.Parse(ds.Tables[0].Rows[this.FTPcomboBox.SelectedIndex].ItemArray[4].ToString());
					cFTP.Diretorio = ds.Tables[0].Rows[this.FTPcomboBox.SelectedIndex].ItemArray[5].ToString();

					bool fc = false;
					do{
						try{
							this.Statuslabel.Text = "Enviando Pacote";
							this.Statuslabel.Update();
							cFTP.EnviarPacote(ArquivoPacote);
							this.vEnviado = true;
							fc = true;
						}
						catch(Exception erro){
							Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
							fc = true;
						}
					}while(!fc);

					// Checked after the attempt whether or not it succeeded, so an auto-closing
					// form also closes after a failed send.
					if(this.vAutoClose){
						this.Close();	
					}
				}
				else{
					MessageBox.Show("Escolha uma Conta para a Conexão", "Gerenciar Conexão" , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception e){
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
			finally{
				// The dialog is disposed and the menu is re-enabled on every path, including
				// errors.
				if(conexao != null) conexao.Dispose();
				menuItem1.Enabled = true;
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e) {
			Fechar();
		}

		private void menuItem1_Click(object sender, System.EventArgs e) {
			Iniciar();
		}

		private void CarregandoContas() {
			try{
				ds = cFTP.ListarContas();

				this.FTPcomboBox.Items.Clear();

				for(int i = 0; i < ds.Tables[0].Rows.Count; i++){
					// Column 7 of each account row is the text shown to the user.
					FTPcomboBox.Items.Add(ds.Tables[0].Rows[i].ItemArray[7].ToString());
				}

				// With no account rows this assignment throws, and the catch below reports the
				// error.
				FTPcomboBox.SelectedIndex = 0;
			}
			catch(Exception e){
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
		}

		private void EnviarPacote_Load(object sender, System.EventArgs e) {
			this.Statuslabel.Text = "Aguardando Início";
			
			CarregandoContas();
		}

		private void EnviarPacote_Activated(object sender, System.EventArgs e) {
			// True only when AutoStart is set and the automatic start has not run yet, so
			// activations after the first do nothing.
			if(!(fc_AutoStart || !vAutoStart)){
				this.Update();
				fc_AutoStart = true;
				Iniciar();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.FTPcomboBox = new System.Windows.Forms.ComboBox();
			this.Statuslabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Iniciar";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Fechar";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 30);
			this.label1.Text = "Escolha a Conta FTP";
			// 
			// FTPcomboBox
			// 
			this.FTPcomboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.FTPcomboBox.Location = new System.Drawing.Point(0, 30);
			this.FTPcomboBox.Name = "FTPcomboBox";
			this.FTPcomboBox.Size = new System.Drawing.Size(240, 22);
			this.FTPcomboBox.TabIndex = 3;
			// 
			// Statuslabel
			// 
			this.Statuslabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Statuslabel.Location = new System.Drawing.Point(0, 52);
			this.Statuslabel.Name = "Statuslabel";
			this.Statuslabel.Size = new System.Drawing.Size(240, 214);
			this.Statuslabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// EnviarPacote
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 266);
			this.ControlBox = false;
			this.Controls.Add(this.Statuslabel);
			this.Controls.Add(this.FTPcomboBox);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "EnviarPacote";
			this.Text = "Enviar Pacote";
			this.Load += new System.EventHandler(this.EnviarPacote_Load);
			this.Activated += new System.EventHandler(this.EnviarPacote_Activated);
			this.ResumeLayout(false);

		}
	}
}
