/*
 * Shows a dialog in which the user picks an FTP account and downloads a data package for a device.
 * On load, the account list from cFTP.ListarContas is kept in ds, and each row's column 7 is shown
 * in the combo box, so the selected index maps straight to a row. Iniciar runs from the Iniciar
 * menu, or once on first activation when AutoStart is set. It first shows GerenciarConexao, and
 * only on OK does it copy the selected row into cFTP and call BaixarPacote with CodigoDispositivo.
 * Callers read Baixado and ContaFTP afterwards, and AutoClose shuts the form after the attempt.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Summary description for BaixarPacote.
	/// </summary>
	public class BaixarPacote : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox FTPcomboBox;
        private System.Windows.Forms.Label Statuslabel;
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Becomes true after a successful download, or when the user accepts an existing package
		/// after a failure; while true, Fechar closes without asking.
		/// </summary>
		private bool vBaixado = false;
		private bool vAutoClose = false;
		private bool vAutoStart = false;
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag limits the automatic
        /// start to the first activation.
        /// </summary>
        private bool fc_AutoStart = false;
        private cFTP cFTP = new cFTP();
        /// <summary>
        /// Rows stay in the same order as the combo box items, which is why Iniciar can index rows
        /// by SelectedIndex.
        /// </summary>
        private DataSet ds = new DataSet();
        private int vCodigoDispositivo;

        public BaixarPacote()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            // BaixarPacote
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
            this.Name = "BaixarPacote";
            this.Text = "Baixar Pacote";
            this.Load += new System.EventHandler(this.BaixarPacote_Load);
            this.Activated += new System.EventHandler(this.BaixarPacote_Activated);
            this.ResumeLayout(false);

        }
		#endregion

        public cFTP ContaFTP
		{
            get {return cFTP;}
		}
		public bool Baixado
		{
			get {return vBaixado;}
		}
		public bool AutoStart
		{
			get {return vAutoStart;}
			set {vAutoStart = value;}
		}
		public bool AutoClose
		{
			get {return vAutoClose;}
			set {vAutoClose = value;}
		}

        public int CodigoDispositivo
        {
            get { return vCodigoDispositivo; }
            set { vCodigoDispositivo = value; }
        }

        private void Fechar()
        {
            // The confirmation defaults to No (Button2), so an accidental confirm keeps the form
            // open.
            if (vBaixado || MessageBox.Show("Deseja Cancelar a Operação?", "Baixar Pacote", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) Close();
        }

        private void Iniciar()
		{
            GerenciarConexao conexao = null;
            try
            {
                menuItem1.Enabled = false;
                conexao = new GerenciarConexao();
                // If the connection dialog is not confirmed, control falls to Fechar, which offers
                // to cancel the whole operation.
                if (conexao.ShowDialog() == DialogResult.OK)
                {
                    // Repaints the form before the download blocks the UI thread.
                    Update();
                    if (FTPcomboBox.SelectedIndex > -1)
                    {
                        cFTP.IniciarComponenteFTP();
                        // Columns 0 to 5 are read as server, user, password, port, retry count and
                        // directory; a non-numeric port or count makes int.Parse throw, and the
                        // outer catch reports it.
                        cFTP.Servidor = ds.Tables[0].Rows[FTPcomboBox.SelectedIndex].ItemArray[0].ToString();
                        cFTP.Usuario = ds.Tables[0].Rows[FTPcomboBox.SelectedIndex].ItemArray[1].ToString();
                        cFTP.Senha = ds.Tables[0].Rows[FTPcomboBox.SelectedIndex].ItemArray[2].ToString();
                        cFTP.Porta = int.Parse(ds.Tables[0].Rows[FTPcomboBox.SelectedIndex].ItemArray[3].ToString());
                        cFTP.NumeroTentativas = int.Parse(ds.Tables[0].Rows[FTPcomboBox.SelectedIndex].ItemArray[4].ToString());
                        cFTP.Diretorio = ds.Tables[0].Rows[FTPcomboBox.SelectedIndex].ItemArray[5].ToString();

                        bool fc = false;
                        // fc is set on both the success and the failure path, so this body runs
                        // exactly once; retries are left to cFTP through NumeroTentativas.
                        do
                        {
                            try
                            {
                                Statuslabel.Text = "Baixando Pacote";
                                Statuslabel.Update();
                                vBaixado = cFTP.BaixarPacote(CodigoDispositivo);
                                fc = true;
                            }
                            catch (Exception erro)
                            {
                                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
                                // When no default package exists, vBaixado keeps its previous
                                // value.
                                if (cFTP.ExistePacotePadrao()) vBaixado = MessageBox.Show("Existe um pacote de dados no dispositivo. Deseja importá-lo?", "Baixar Pacote", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes; 
                                fc = true;
                            }
                        } while (!fc);

                        // Closes whether or not the download succeeded, so callers must check
                        // Baixado.
                        if (vAutoClose) Close();                   
                    }
                    else MessageBox.Show("Escolha uma Conta para a Conexão", "Gerenciamento Conexão", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else Fechar();
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }
            finally
            {
                // The finally block runs even after an error, so the dialog is always disposed and
                // Iniciar is enabled again.
                if (conexao != null) conexao.Dispose();
                menuItem1.Enabled = true;
            }
        }

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
            Fechar();
        }

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Iniciar();
		}

        private void CarregandoContas()
        {
            try
            {
                ds = cFTP.ListarContas();
                FTPcomboBox.Items.Clear();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    FTPcomboBox.Items.Add(ds.Tables[0].Rows[i].ItemArray[7].ToString());
                }
                // With an empty account list, setting index 0 throws and the error is reported;
                // the combo box then has no selection, so Iniciar asks the user to choose an
                // account.
                FTPcomboBox.SelectedIndex = 0;
            }
            catch (Exception erro)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(erro.Message));
            }
        }

        private void BaixarPacote_Load(object sender, System.EventArgs e)
		{
            Statuslabel.Text = "Aguardando Início";
            CarregandoContas();
        }

		private void BaixarPacote_Activated(object sender, System.EventArgs e)
		{
			if (vAutoStart && !fc_AutoStart)
			{
				// Paints the form before Iniciar blocks the UI thread.
				Update();
				fc_AutoStart = true;
				Iniciar();
			}
		}
	}
}
