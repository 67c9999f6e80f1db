/*
 * A Windows CE form that edits one file-transfer account through a single cFTP object, cftp. On
 * load, the mode decides how the boxes are filled: with defaults from a fresh cFTP, or with the
 * account that cftp loads by server and user. Salvar copies the boxes back into that same cftp and
 * calls Novo or Editar by mode, so an edit saves the object that was loaded. The form closes with
 * OK only when that call succeeds. Fechar closes only after the user confirms. Setting
 * inputPanel1.Enabled on load and clearing it on closing drives SIP.ToggleSIP to resize the two
 * panels.
 */
using System;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Creates or edits a file-transfer account. Set Modo, and for editing also Servidor and
	/// Usuario, before the form loads, because FTP_Load reads them only once.
	/// </summary>
	public class FTP : System.Windows.Forms.Form
	{
		/// <summary>
		/// With this default, a caller that never sets Modo gets the defaults path on load and Novo
		/// on save.
		/// </summary>
		private RegraNegocio.enumeradores.ModoTrabalho vmodo = RegraNegocio.enumeradores.ModoTrabalho.Inserir;
		/// <summary>
		/// Stays null unless Servidor is set, and is passed as it is to CarregarContaFTP in edit
		/// mode.
		/// </summary>
		private string vservidor;
		private string vusuario;
		private cFTP cftp = new cFTP();
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox Servidor_textBox;
		private System.Windows.Forms.TextBox Usuario_textBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Senha_textBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox Diretorio_textBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Porta_textBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox NumeroTentativas_textBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox PadraocheckBox;
		private System.Windows.Forms.Panel Basepanel;
		private System.Windows.Forms.Panel Hackpanel;
        private System.ComponentModel.IContainer components = null;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        /// <summary>
        /// Defaults to true, so the input panel is enabled on load unless ControladorSIP is set to
        /// false beforehand.
        /// </summary>
        private bool vfcSIP = true;


        #region "Propriedades"

        /// <summary>
        /// Read only in FTP_Load, so a change after the form has loaded has no effect.
        /// </summary>
        public bool ControladorSIP
        {
            get
            {
                return this.vfcSIP;
            }
            set
            {
                this.vfcSIP = value;
            }

        }

		public RegraNegocio.enumeradores.ModoTrabalho Modo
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

		public string Servidor
		{
			get
			{
				return vservidor;
			}

			set
			{
				vservidor = value;
			}
		}

		public string Usuario
		{
			get
			{
				return vusuario;
			}

			set
			{
				vusuario = value;
			}
		}

		#endregion

		/// <summary>
		/// The constructor only builds the controls and loads no data, so Modo, Servidor and
		/// Usuario can still be set between construction and showing.
		/// </summary>
		public FTP()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void CarregarValoresPadrao()
		{
			try
			{
				// Defaults come from a separate cFTP instance, not from cftp. The password box is
				// left unchanged.
				cFTP padrao = new cFTP();
				padrao.InicializarValoresPadrao();

				Servidor_textBox.Text = padrao.Servidor;
				Usuario_textBox.Text = padrao.Usuario;
				// The port and retry count are shown as text, and Salvar turns them back into
				// numbers with int.Parse.
				Porta_textBox.Text = padrao.Porta.ToString();
				Diretorio_textBox.Text = padrao.Diretorio;
				NumeroTentativas_textBox.Text = padrao.NumeroTentativas.ToString();
				PadraocheckBox.Checked = padrao.Padrao;
			}
			catch(Exception excecao)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(excecao.Message));	
			}
		}

		private void CarregarDados()
		{
			try
			{
				// The account is looked up by server and user. If this fails, the error is shown
				// and the boxes keep their current text.
				cftp.CarregarContaFTP(vservidor, vusuario);

				// Senha is filled only in this path, so in insert mode the password box starts
				// empty.
				Servidor_textBox.Text = cftp.Servidor;
				Usuario_textBox.Text = cftp.Usuario;
				Senha_textBox.Text = cftp.Senha;
				Diretorio_textBox.Text = cftp.Diretorio;
				Porta_textBox.Text = cftp.Porta.ToString();
				NumeroTentativas_textBox.Text = cftp.NumeroTentativas.ToString();
				PadraocheckBox.Checked = cftp.Padrao;
			}
			catch(Exception excecao)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(excecao.Message));	
			}
		}

		private void Salvar()
		{

			try
			{
				// These four text values are written into cftp before the numbers are parsed, so a
				// parse failure leaves them changed on cftp even though nothing is saved.
				cftp.Servidor = Servidor_textBox.Text;
				cftp.Usuario = Usuario_textBox.Text;
				cftp.Senha = Senha_textBox.Text;
				cftp.Diretorio = Diretorio_textBox.Text;
				// int.Parse throws on empty, non-numeric or out-of-int-range text; the catch
				// below reports it and nothing is saved.
				cftp.Porta = int.Parse(Porta_textBox.Text);
				cftp.NumeroTentativas = int.Parse(NumeroTentativas_textBox.Text);
				cftp.Padrao = PadraocheckBox.Checked;
			}
			catch(Exception excecao)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(excecao.Message));	
				return;
			}

			string msg = "";
			bool resultado = false;

			// Any mode other than Novo or Editar leaves resultado false and ends in the error
			// branch.
			switch(vmodo)
			{
				case RegraNegocio.enumeradores.ModoTrabalho.Inserir:
					try
					{
						// If Novo throws, its message is shown and resultado stays false, so the
						// else branch below then shows cftp.MensagemErro as a second message.
						resultado = cftp.Novo();
					}
					catch(Exception excecao)
					{
						Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(excecao.Message));	
					}
					// This message is shown only when the call above returned true.
					msg = "Nova Conta Registrada.";
					break;
				case RegraNegocio.enumeradores.ModoTrabalho.Editar:
					try
					{
						// Editar runs on the same cftp that CarregarDados filled, with the edited
						// text copied over it above.
						resultado = cftp.Editar();
					}
					catch(Exception excecao)
					{
						Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(excecao.Message));	
					}		
					msg = "Conta Atualizada.";
					break;
			}

			if(resultado == true)
			{
				MessageBox.Show(msg,"FTP",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
				// DialogResult is set before Close, so a caller using ShowDialog sees OK only on a
				// successful save.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				// The form stays open on failure, and the text shown comes from cftp.MensagemErro.
				Procedimentos.MensagemErro(cftp.MensagemErro);	
			}

		}

		private void Fechar()
		{
			// For any mode other than Inserir or Editar, nothing is appended and the question
			// stays just this prefix.
			string msg = "Deseja Cancelar ";
			switch(vmodo)
			{
				case RegraNegocio.enumeradores.ModoTrabalho.Inserir:
					msg += "Novo Cadastro?";
					break;
				case RegraNegocio.enumeradores.ModoTrabalho.Editar:
					msg += "Alterações no Cadastro?";
					break;
			}

			// No is the default button, so the entries survive an accidental confirm.
			if(MessageBox.Show(msg,"FTP",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				this.Close();
				

		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Salvar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Fechar();
		}

		private void FTP_Load(object sender, System.EventArgs e)
		{
			// Only Inserir and Editar fill the boxes; any other mode leaves them with their
			// design-time empty text.
			switch(vmodo)
			{
				case RegraNegocio.enumeradores.ModoTrabalho.Inserir:
					CarregarValoresPadrao();
					break;
				case RegraNegocio.enumeradores.ModoTrabalho.Editar:
					CarregarDados();
					break;
			}

            // Setting Enabled raises EnabledChanged, which passes both panels to SIP.ToggleSIP.
            inputPanel1.Enabled = this.vfcSIP;
		}

        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            // Hackpanel is docked under Basepanel and has zero height at design time.
            SIP.ToggleSIP(Basepanel, Hackpanel, inputPanel1); 
        }

        /// <summary>
        /// This handler runs on every close, whether Salvar or Fechar started it.
        /// </summary>
        private void FTP_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Turning the keyboard off here also raises EnabledChanged once more before the form
            // goes.
            this.inputPanel1.Enabled = false;
        }

		/// <summary>
		/// inputPanel1 is created with the components container, so disposing components also
		/// releases the input panel.
		/// </summary>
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
			this.label1 = new System.Windows.Forms.Label();
			this.Servidor_textBox = new System.Windows.Forms.TextBox();
			this.Usuario_textBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Senha_textBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Diretorio_textBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.Porta_textBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.NumeroTentativas_textBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.PadraocheckBox = new System.Windows.Forms.CheckBox();
			this.Basepanel = new System.Windows.Forms.Panel();
			this.Hackpanel = new System.Windows.Forms.Panel();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.Basepanel.SuspendLayout();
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
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 16);
            this.label1.Text = "Servidor";
            // 
            // Servidor_textBox
            // 
            this.Servidor_textBox.AcceptsReturn = true;
            this.Servidor_textBox.AcceptsTab = true;
            this.Servidor_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Servidor_textBox.Location = new System.Drawing.Point(0, 16);
            this.Servidor_textBox.Name = "Servidor_textBox";
            this.Servidor_textBox.Size = new System.Drawing.Size(217, 21);
            this.Servidor_textBox.TabIndex = 1;
            // 
            // Usuario_textBox
            // 
            this.Usuario_textBox.AcceptsReturn = true;
            this.Usuario_textBox.AcceptsTab = true;
            this.Usuario_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Usuario_textBox.Location = new System.Drawing.Point(0, 67);
            this.Usuario_textBox.Name = "Usuario_textBox";
            this.Usuario_textBox.Size = new System.Drawing.Size(217, 21);
            this.Usuario_textBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 30);
            this.label2.Text = "\r\nUsuário";
            // 
            // Senha_textBox
            // 
            this.Senha_textBox.AcceptsReturn = true;
            this.Senha_textBox.AcceptsTab = true;
            this.Senha_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Senha_textBox.Location = new System.Drawing.Point(0, 118);
            this.Senha_textBox.Name = "Senha_textBox";
            this.Senha_textBox.PasswordChar = '*';
            this.Senha_textBox.Size = new System.Drawing.Size(217, 21);
            this.Senha_textBox.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 30);
            this.label3.Text = "\r\nSenha";
            // 
            // Diretorio_textBox
            // 
            this.Diretorio_textBox.AcceptsReturn = true;
            this.Diretorio_textBox.AcceptsTab = true;
            this.Diretorio_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Diretorio_textBox.Location = new System.Drawing.Point(0, 169);
            this.Diretorio_textBox.Name = "Diretorio_textBox";
            this.Diretorio_textBox.Size = new System.Drawing.Size(217, 21);
            this.Diretorio_textBox.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 30);
            this.label4.Text = "\r\nDiretório";
            // 
            // Porta_textBox
            // 
            this.Porta_textBox.AcceptsReturn = true;
            this.Porta_textBox.AcceptsTab = true;
            this.Porta_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Porta_textBox.Location = new System.Drawing.Point(0, 220);
            this.Porta_textBox.Name = "Porta_textBox";
            this.Porta_textBox.Size = new System.Drawing.Size(217, 21);
            this.Porta_textBox.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(0, 190);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 30);
            this.label5.Text = "\r\nPorta";
            // 
            // NumeroTentativas_textBox
            // 
            this.NumeroTentativas_textBox.AcceptsReturn = true;
            this.NumeroTentativas_textBox.AcceptsTab = true;
            this.NumeroTentativas_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.NumeroTentativas_textBox.Location = new System.Drawing.Point(0, 271);
            this.NumeroTentativas_textBox.Name = "NumeroTentativas_textBox";
            this.NumeroTentativas_textBox.Size = new System.Drawing.Size(217, 21);
            this.NumeroTentativas_textBox.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(0, 241);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(217, 30);
            this.label6.Text = "\r\nNúmero de Tentativas";
            // 
            // PadraocheckBox
            // 
            this.PadraocheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PadraocheckBox.Location = new System.Drawing.Point(0, 292);
            this.PadraocheckBox.Name = "PadraocheckBox";
            this.PadraocheckBox.Size = new System.Drawing.Size(217, 30);
            this.PadraocheckBox.TabIndex = 22;
            this.PadraocheckBox.Text = "Conta Padrão";
            // 
            // Basepanel
            // 
            this.Basepanel.AutoScroll = true;
            this.Basepanel.Controls.Add(this.PadraocheckBox);
            this.Basepanel.Controls.Add(this.NumeroTentativas_textBox);
            this.Basepanel.Controls.Add(this.label6);
            this.Basepanel.Controls.Add(this.Porta_textBox);
            this.Basepanel.Controls.Add(this.label5);
            this.Basepanel.Controls.Add(this.Diretorio_textBox);
            this.Basepanel.Controls.Add(this.label4);
            this.Basepanel.Controls.Add(this.Senha_textBox);
            this.Basepanel.Controls.Add(this.label3);
            this.Basepanel.Controls.Add(this.Usuario_textBox);
            this.Basepanel.Controls.Add(this.label2);
            this.Basepanel.Controls.Add(this.Servidor_textBox);
            this.Basepanel.Controls.Add(this.label1);
            this.Basepanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Basepanel.Location = new System.Drawing.Point(0, 0);
            this.Basepanel.Name = "Basepanel";
            this.Basepanel.Size = new System.Drawing.Size(230, 266);
            // 
            // Hackpanel
            // 
            this.Hackpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Hackpanel.Location = new System.Drawing.Point(0, 266);
            this.Hackpanel.Name = "Hackpanel";
            this.Hackpanel.Size = new System.Drawing.Size(230, 0);
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // FTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(230, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Hackpanel);
            this.Controls.Add(this.Basepanel);
            this.Menu = this.mainMenu1;
            this.Name = "FTP";
            this.Text = "FTP";
            this.Load += new System.EventHandler(this.FTP_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FTP_Closing);
            this.Basepanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


	}
}
