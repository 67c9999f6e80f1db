/*
 * Lists the device's network destinations and connects to one, closing as a dialog once the
 * connection is reported. On load the list is filled from Conexoes.ListagemConexoes. With
 * AutoConectar set, the GUID stored by Dispositivo is read and used at once; otherwise the user
 * picks an item and presses Conectar. Conexoes raises ConexaoStatus, and a Connected status sets
 * DialogResult to OK. GerenciarConexaoEmCasoDeExcecao decides what a failed connect does: show the
 * error and keep the form open, or end the dialog through Cancelar.
 */
namespace SFVMobile.Mobile5
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SFVMobile.RegraNegocio;
    using static SFVMobile.RegraNegocio.Eventos;
    using OpenNETCF.Net;

    public partial class GerenciarConexao : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by the list, the connect call and the status event; its ConexaoStatus is
        /// subscribed in the constructor.
        /// </summary>
        private Conexoes cnx = new Conexoes();
        /// <summary>
        /// When true, connect errors are shown and Cancelar asks before falling back; when false, a
        /// failed connect ends the dialog with OK and no message.
        /// </summary>
        private bool vgerenciaremcasodeexcecao = false;
        /// <summary>
        /// Cleared once the user presses Conectar, so every later attempt reads the selected item
        /// instead of the stored GUID.
        /// </summary>
        private bool vautoconectar = true;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        /// <summary>
        /// GUID of the destination to connect to, set from Dispositivo on auto-connect or from the
        /// selected item's Tag.
        /// </summary>
        private string vguidconexao;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GerenciarConexao()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            try
            {
                // The handler ends the dialog on Connected, so it must be attached before Load
                // runs any Conectar call.
                this.cnx.ConexaoStatus += new ConexaoStatusHandler(ConexoesMudancaStatus);
            }
            catch (Exception ex)
            {                
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));                
            }
        }

        public bool AutoConectar
        {
            get { return vautoconectar; }
            set { vautoconectar = value; }
        }

        public bool GerenciarConexaoEmCasoDeExcecao
        {
            get { return vgerenciaremcasodeexcecao; }
            set { vgerenciaremcasodeexcecao = value; }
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Conectar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(240, 268);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 237;
            // 
            // GerenciarConexao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.listView1);
            this.Menu = this.mainMenu1;
            this.Name = "GerenciarConexao";
            this.Text = "Gerenciar Conexões";
            this.Load += new System.EventHandler(this.GerenciarConexao_Load);
            this.ResumeLayout(false);
        }
		#endregion

        public string GUIDConexao
        {
            get { return vguidconexao; }
            set { vguidconexao = value; }
        }

        /// <summary>
        /// One item per destination: its Description, with its Guid in Tag for Conectar.
        /// </summary>
        private void CarregarListView()
        {
            foreach (DestinationInfo d in cnx.ListagemConexoes)
            {
                ListViewItem item = new ListViewItem(d.Description);
                item.Tag = d.Guid;
                listView1.Items.Add(item);
            }
        }

        private void CarregarGUIDPreferencial()
        {
            try
            {
                Dispositivo cDis = new Dispositivo();

                cDis.CarregarDados();
                GUIDConexao = cDis.GuidConexaoRede;
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        private void ControleTela(bool Enabled)
        {
            menuItem1.Enabled = Enabled;
            menuItem2.Enabled = Enabled;
            listView1.Enabled = Enabled;
        }

        private void Conectar()
        {
            this.ControleTela(false);

            try
            {
                // In manual mode the GUID comes from the selected item; with nothing selected,
                // SelectedIndices[0] throws and the catch below takes over.
                if (!vautoconectar)
                {
                    GUIDConexao = listView1.Items[listView1.SelectedIndices[0]].Tag.ToString();
                }

                // The GUID is turned back into the DestinationInfo that Conexoes connects with.
                cnx.Conectar(cnx.InfoConexaoPelaGUID(GUIDConexao));
            }
            catch (Exception ex)
            {
                // Managed mode keeps the form open so another destination can be tried; otherwise
                // Cancelar returns OK silently.
                if (vgerenciaremcasodeexcecao)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
                else
                {
                    Cancelar();
                }
            }

            // Controls are re-enabled on both paths, so a failed attempt leaves the form usable.
            this.ControleTela(true);
        }

        /// <summary>
        /// Setting DialogResult ends the modal form. In managed mode, Yes returns OK to go on with
        /// the default connection and No returns Cancel; unmanaged mode always returns OK.
        /// </summary>
        private void Cancelar()
        {            
            if (vgerenciaremcasodeexcecao)
            {
                if (MessageBox.Show("Deseja prosseguir a tentativa com a conexão padrão?",
                "Gerenciamento Conexão", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void GerenciarConexao_Load(object sender, System.EventArgs e)
        {
            this.CarregarListView();

            // Auto-connect runs only after the list is filled, so a failed attempt still leaves
            // destinations to choose from.
            if (vautoconectar)
            {
                CarregarGUIDPreferencial();
                this.Conectar();
            }
        }

        private void ConexoesMudancaStatus(object sender, ConexaoStatusEventArgs e)
        {
            // Only a Connected status with a sender ends the dialog; any other status is ignored.
            if (sender != null)
            {
                if (e.Status == ConnectionStatus.Connected)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        #region Form Events
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            this.Cancelar();
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Conectar chosen by the user takes the selected item, also after a failed auto-connect.
            vautoconectar = false;
            this.Conectar();
        }
        #endregion
    }
}
