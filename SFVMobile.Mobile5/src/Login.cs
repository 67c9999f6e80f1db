/*
 * Windows CE login dialog. menuItem1 runs Acessar, which checks the typed user name and password
 * through the Usuario object and closes the dialog with OK on success. menuItem2 runs Sair, which
 * closes with Cancel only after the user confirms. The properties read and write that object's ID,
 * name and super-user flag. Load enables the soft input panel, and a successful login disables it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	public class Login : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox UsuariotextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox SenhatextBox;
        private Microsoft.WindowsCE.Forms.InputPanel SIP;
        private Dispositivo Dispositivo = new Dispositivo();
		private Usuario vusuario = new Usuario();
		private System.Windows.Forms.PictureBox LogoSistema;
		private System.ComponentModel.IContainer components = null;

		#region "Propriedades"

		public int UsuarioID
		{
			get
			{
				return vusuario.ID;
			}

			set
			{
				vusuario.ID = value;
			}
		}

		public string UsuarioNome
		{
			get
			{
				return vusuario.Nome;
			}

			set
			{
				vusuario.Nome = value;
			}
		}

		public bool SuperUsuario
		{
			get
			{
				return vusuario.SuperUsuario;
			}

			set
			{
				vusuario.SuperUsuario = value;
			}
		}

		#endregion

		public Login()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void Sair()
		{
			// Button2 makes No the default, so only an explicit Yes sets Cancel, which closes the
			// modal form.
			if(MessageBox.Show("Deseja sair do Sistema?",this.Name,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
				this.DialogResult = DialogResult.Cancel; 				
		}

		private void Acessar()
		{
			try
			{
				// On false the form stays open with "Acesso Negado." so the user can retry.
				if(vusuario.Autenticacao(UsuariotextBox.Text, SenhatextBox.Text))
				{
					vusuario.UsuarioLogado(UsuariotextBox.Text, SenhatextBox.Text);
					// Turns off the input panel enabled in Login_Load before the dialog closes.
					this.SIP.Enabled = false;
					this.DialogResult = DialogResult.OK;				
				}
				else
					MessageBox.Show("Acesso Negado.",this.Name,MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);

			}
			catch(Exception excecao)
			{
				// DialogResult is still unset here, so after the message the dialog stays open.
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(excecao.Message));
			}
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Acessar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Sair();
		}

		private void Login_Load(object sender, System.EventArgs e)
		{
			SIP.Enabled = true;
		}

		protected override void Dispose( bool disposing )
		{
			// The components container also owns SIP, created with it in InitializeComponent.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.UsuariotextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SenhatextBox = new System.Windows.Forms.TextBox();
            SIP = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.LogoSistema = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UsuariotextBox
            // 
            this.UsuariotextBox.AcceptsReturn = true;
            this.UsuariotextBox.AcceptsTab = true;
            resources.ApplyResources(this.UsuariotextBox, "UsuariotextBox");
            this.UsuariotextBox.Name = "UsuariotextBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SenhatextBox
            // 
            resources.ApplyResources(this.SenhatextBox, "SenhatextBox");
            this.SenhatextBox.Name = "SenhatextBox";
            // 
            // LogoSistema
            // 
            resources.ApplyResources(this.LogoSistema, "LogoSistema");
            this.LogoSistema.Name = "LogoSistema";
            // 
            // Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.SenhatextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.UsuariotextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LogoSistema);
            this.Menu = this.mainMenu1;
            this.Name = "Login";
            this.Load += new System.EventHandler(this.Login_Load);
            this.ResumeLayout(false);

		}
		#endregion		
	}
}
