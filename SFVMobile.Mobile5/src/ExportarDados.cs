/*
 * A form that exports data into a package file under an "exportar" folder beside the executable.
 * It optionally sends that package through the `EnviarPacote` dialog and, after a successful send,
 * calls `Exportar.AtualizarDados`. Progress and status events raised by the `Exportar` instance
 * drive the progress bar and status label. Every status text change is appended with a timestamp
 * to the history box. The caller sets IDs and flags before showing the form; `AutoStart` runs the
 * export on first activation, and `AutoClose` closes the form after a successful extraction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using SFVMobile.RegraNegocio;
using static SFVMobile.RegraNegocio.Eventos;


namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Summary description for ExportarDados.
	/// </summary>
	public class ExportarDados : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label Statuslabel;
		private System.Windows.Forms.ProgressBar pb;
		private System.Windows.Forms.TextBox Historico_textBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// True only when extraction succeeded. It decides whether Fechar asks for confirmation and
		/// whether the Exportar menu item is re-enabled.
		/// </summary>
		private bool vexportado=false;
		private bool venviarpacote=true;
		private bool vautoclose=false;
		private bool vautostart=false;
		/// <summary>
		/// One-shot guard: `Activated` fires each time the form regains focus, but the automatic
		/// start must happen only once.
		/// </summary>
		private bool fc_autostart=false;
		private bool vflagCliente=false;
		private bool vflagPedidos = false;
		private int vidDisp=0;
		private int vidcliente = 0;
		private int vidpedido = 0;
		private int vidvendedor = 0;
		/// <summary>
		/// The field shares its type's name; its events are subscribed in the constructor and its
		/// properties are filled in Iniciar.
		/// </summary>
		private Exportar Exportar = new Exportar();


		#region propriedades

		public int IdVendedor
		{
			get{            
				return this.vidvendedor;            
			}
			set
			{            
				this.vidvendedor = value;            
			}
		}

		public int IDCliente
		{
			get{            
				return this.vidcliente;            
			}
			set
			{            
				this.vidcliente = value;            
			}
		}

		public int IDPedido 
		{
			get{            
				return this.vidpedido;            
			}
			set
			{            
				this.vidpedido = value;            
			}
		}

		public int IdDispositivo
		{
			get{            
				return this.vidDisp;            
			}
			set
			{            
				this.vidDisp = value;            
			}
		}
		
		public bool Exportado
		{
			get{            
				return this.vexportado;            
			}
			set
			{            
				this.vexportado = value;            
			}
		}

		public bool EnviarPacote
		{
			get{            
				return this.venviarpacote;            
			}
			set
			{            
				this.venviarpacote = value;            
			}
		}

		public bool AutoClose
		{
			get{            
				return this.vautoclose;            
			}
			set
			{            
				this.vautoclose = value;            
			}
		}

		public bool AutoStart
		{
			get{            
				return this.vautostart;            
			}
			set
			{            
				this.vautostart = value;            
			}
		}

		public bool ExportarCliente
		{
			get{            
				return this.vflagCliente;            
			}
			set
			{            
				this.vflagCliente = value;            
			}
		}

		public bool ExportarPedidos
		{
			get{            
				return this.vflagPedidos;            
			}
			set
			{            
				this.vflagPedidos = value;            
			}
		}


		#endregion

		public ExportarDados()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			try 
			{
				// Subscribing in the constructor ensures progress and history events reach the
				// form before any `Processar` call.
				Exportar.ProgressoExportacao += new ProgressoSincronizacaoHandler(this.Exportar_onProgressoExportacao);
				Exportar.HistoricoExportacao += new HistoricoSincronizacaoHandler(this.Exportar_onHistoricoExportacao);
			}
			catch (Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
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

		private void Exportar_onProgressoExportacao(object sender, SincronizarEventArgs e)
		{
			// Events with a null sender are ignored.
			if (sender!=null)
			{
				try
				{
					// `Maximum` is set before `Value` so the value stays in range; e.g. total 40
					// and contador 10 shows a quarter-filled bar. `Update` repaints immediately
					// instead of waiting for the message loop.
					this.pb.Maximum = e.total;
					this.pb.Value = e.contador;
					this.pb.Update();
				}
				catch (Exception ex)
				{
					Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
				}
			}
		}

		private void Exportar_onHistoricoExportacao(object sender, HistoricoSincronizacaoEventArgs e)
		{
			if (sender!=null)
			{
				try
				{
					this.Statuslabel.Text = e.msg;
				}
				catch (Exception ex)
				{
					Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
				}
			}
			// Repaints even when the sender was null.
			this.Update();
		}

		private void Fechar() 
		{
			// Once exported, the form closes without asking; otherwise a Yes/No prompt defaulting
			// to No guards the close.
			if (this.vexportado)
			{
				this.Close();
			}
			else
			{
				if (MessageBox.Show("Deseja cancelar a operação?",this.Name,MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)== DialogResult.Yes)
				{
					this.Close();
				}
			}
		}

		private void Iniciar() 
		{
			bool ok = true;
			// For an executable in \App, the folder is \App\exportar.
			string cpastaarp = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\exportar";

			
			// Both menu items are disabled so the export can be neither restarted nor closed while
			// it runs.
			this.menuItem1.Enabled=false;
			this.menuItem2.Enabled=false;
			LimparComponentes();

            if (ok)
            {
                Statuslabel.Text = "Extraindo Dados para Pacote";

                    try
                    {
                        Exportar.Diretorio = cpastaarp;
                        Exportar.CodigoDispositivo = this.IdDispositivo;
                        Exportar.ExportarCliente = this.ExportarCliente;
                        Exportar.ExportarPedidos = this.ExportarPedidos;
                        Exportar.IdVendedor = this.vidvendedor;
                        Exportar.IdPedido = this.vidpedido;
                        Exportar.Processar();

                        this.pb.Value=this.pb.Maximum;
                    }
                    catch (Exception ex)
                    {
                        ok=false;
                        // Shows the raw exception text rather than the translated message used
                        // elsewhere.
                        MessageBox.Show("Falha na operação!" + Environment.NewLine + ex.Message,"Exportar Dados",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
                    }
            }

			#region Gerar Pacote

			// Reflects extraction only. A later send or update failure may clear `ok` but never
			// `vexportado`.
			this.vexportado = ok;
            if (this.vexportado)
			{
				if (venviarpacote)
				{
					#region enviar pacote

					try
					{
					Statuslabel.Text = "Enviando Pacote...";

						EnviarPacote envpct = new EnviarPacote();
						envpct.ArquivoPacote = Exportar.ArquivoPacote;
						// The send dialog always closes itself when done, while `AutoStart` is
						// passed through from this form.
						envpct.AutoClose = true;
						envpct.AutoStart = vautostart;
						envpct.ShowDialog();
						// `AtualizarDados` runs only after a successful send; if it fails, `ok`
						// becomes false so the history is kept for reading.
						if (envpct.Enviado)
						{
					Statuslabel.Text = "Pacote enviado.";
							try
							{
								Exportar.AtualizarDados();
							}
							catch (Exception ex)
							{
								ok=false;
								Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
							}
						}
						else
						{
					Statuslabel.Text = "Falha ao enviar o Pacote.";
						}
						envpct.Dispose();
					}
					catch (Exception ex)
					{
						Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
					Statuslabel.Text = "Falha ao enviar o Pacote.";
					}

					#endregion
				}
				else
				{
					Statuslabel.Text = "Pacote Criado com Sucesso.";
				}
			}
			else
			{
				Statuslabel.Text = "Falha ao exportar os dados.";
			}

			#endregion
			// The Exportar item comes back only when extraction failed, allowing a retry; Fechar
			// is always re-enabled.
			this.menuItem1.Enabled=!this.vexportado;
			this.menuItem2.Enabled=true;
			this.Update();

			// Clearing happens unless extraction or `AtualizarDados` failed. A failed send alone
			// still clears the bar and history.
			if (ok)
			{
				this.LimparComponentes();
			}
            
			// `AutoClose` acts on extraction success, whatever the send outcome.
			if (vexportado && vautoclose)
			{
				this.Close();
			}
		}

		private void LimparComponentes() 
		{
			this.pb.Value = 0;
			this.pb.Maximum = 0;
			this.Historico_textBox.Text = string.Empty;
		}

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
            this.Statuslabel = new System.Windows.Forms.Label();
            this.pb = new System.Windows.Forms.ProgressBar();
            this.Historico_textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Exportar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Fechar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // Statuslabel
            // 
            this.Statuslabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Statuslabel.Location = new System.Drawing.Point(0, 0);
            this.Statuslabel.Name = "Statuslabel";
            this.Statuslabel.Size = new System.Drawing.Size(240, 84);
            this.Statuslabel.Text = "Aguardando Início da Exportação";
            this.Statuslabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Statuslabel.TextChanged += new System.EventHandler(this.Statuslabel_TextChanged);
            // 
            // pb
            // 
            this.pb.Dock = System.Windows.Forms.DockStyle.Top;
            this.pb.Location = new System.Drawing.Point(0, 84);
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(240, 30);
            // 
            // Historico_textBox
            // 
            this.Historico_textBox.AcceptsReturn = true;
            this.Historico_textBox.AcceptsTab = true;
            this.Historico_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Historico_textBox.Location = new System.Drawing.Point(0, 114);
            this.Historico_textBox.Multiline = true;
            this.Historico_textBox.Name = "Historico_textBox";
            this.Historico_textBox.ReadOnly = true;
            this.Historico_textBox.Size = new System.Drawing.Size(240, 152);
            this.Historico_textBox.TabIndex = 2;
            // 
            // ExportarDados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Historico_textBox);
            this.Controls.Add(this.pb);
            this.Controls.Add(this.Statuslabel);
            this.Menu = this.mainMenu1;
            this.Name = "ExportarDados";
            this.Text = "Exportar Dados";
            this.Activated += new System.EventHandler(this.ExportarDados_Activated);
            this.ResumeLayout(false);
        }
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Iniciar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Fechar();
		}

		private void AdicionarHistorico(string texto) 
		{
			// Each entry is the current date and time, " - ", the text and a newline, appended to
			// everything already in the box.
			this.Historico_textBox.Text += DateTime.Now.ToString() + @" - " + texto + Environment.NewLine;
		}

		private void Statuslabel_TextChanged(object sender, System.EventArgs e)
		{
			// This makes every status label change a history line, including those set in Iniciar
			// and by `HistoricoExportacao` events.
			this.AdicionarHistorico(this.Statuslabel.Text);
			this.Update();
		}

		private void ExportarDados_Activated(object sender, System.EventArgs e)
		{
			if (!this.fc_autostart && this.vautostart)
			{
				this.fc_autostart = true;
				this.Update();
				Iniciar();
			}
		}

	}
}
