/*
 * Lists orders in a DataGrid, filtered by salesperson, client, date range and status, and opens or
 * resends the chosen order. On Load the grid columns are laid out for OrigemAcao and the resend
 * item is enabled. The list is then either queried at once (AutoLoad) or built through the
 * FiltrarListagemPedido dialog. The filter dialog and the query call each other: an accepted
 * filter runs the query, and an empty result shows a message and opens the filter again. This
 * repeats until the user cancels or AutoClose closes the form. The last result stays in ds, which
 * the open, resend and close checks read.
 */
namespace SFVMobile.Mobile5
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using SFVMobile.RegraNegocio;
    using static SFVMobile.RegraNegocio.enumeradores;
    using RNPedido = SFVMobile.RegraNegocio.Pedido;
    using enumerador = SFVMobile.RegraNegocio.enumeradores;

    public class ListagemPedido : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the listing query; the Pedido opened in AbrirPedido is a different type, the order
        /// form.
        /// </summary>
        private SFVMobile.RegraNegocio.Pedido cPedido = new SFVMobile.RegraNegocio.Pedido();
               
        /// <summary>
        /// When true, Load queries with the filter preset by the caller and skips the filter
        /// dialog.
        /// </summary>
        private bool vAutoLoad = false;
        /// <summary>
        /// When true, the form closes instead of returning to the filter if a search brings back no
        /// rows, or if the filter is cancelled with nothing listed.
        /// </summary>
        private bool vAutoClose = false;
        /// <summary>
        /// Last query result: null until a query succeeds, and left unchanged when a later query
        /// throws.
        /// </summary>
        private DataSet ds;                
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private DataGrid ListagemPedido_dataGrid;
        private MenuItem menuItem3;
        private ContextMenu contextMenu1;
        private MenuItem menuItem4;
        /// <summary>
        /// Day and month are both 1 here, so the parse result does not depend on the culture's date
        /// order.
        /// </summary>
        private DateTime vDataInicial = DateTime.Parse("1/1/1900");        
        private SFVMobile.RegraNegocio.enumeradores.StatusPedido vStatus = SFVMobile.RegraNegocio.enumeradores.StatusPedido.Indefinido;
        private enumeradores.eacoes vorigem = enumeradores.eacoes.PedidosConsultar;
        /// <summary>
        /// Passed to the filter dialog as its BloquearStatus each time the dialog opens.
        /// </summary>
        private bool vBloquearStatus =false;
        private bool vEnviarDados;
        private int vIdVendedor;
        private int vIdCliente;
        /// <summary>
        /// Stays DateTime.MinValue unless a caller or the filter dialog sets it.
        /// </summary>
        private DateTime vDataFinal;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ListagemPedido()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

       

        public bool EnviarDados
        {
            get { return this.vEnviarDados; }
            set { this.vEnviarDados = value; }
        }

        public Int32 IdVendedor
        {
            get { return vIdVendedor; }
            set { vIdVendedor = value; }
        }

        public Int32 IdCliente
        {
            get { return vIdCliente; }
            set { vIdCliente = value; }
        }

        public DateTime DataInicial
        {
            get { return vDataInicial; }
            set { vDataInicial = value; }
        }

        public DateTime DataFinal
        {
            get { return vDataFinal; }
            set { vDataFinal = value; }
        }

        public SFVMobile.RegraNegocio.enumeradores.StatusPedido Status
        {
            get { return vStatus; }
            set { vStatus = value; }
        }

        public bool AutoLoad
        {
            get { return vAutoLoad; }
            set { vAutoLoad = value; }
        }

        public bool AutoClose
        {
            get { return vAutoClose; }
            set { vAutoClose = value; }
        }

        public bool BloquearStatus
        {
            get { return vBloquearStatus; }
            set { vBloquearStatus = value; }
        }

        public enumeradores.eacoes OrigemAcao
        {
            get { return vorigem; }
            set { vorigem = value; }
        }

        /// <summary>
        /// Column widths are percentages of the grid width, using integer division. At 235 pixels,
        /// 20% gives 47 and 30% gives 70 (7050/100, truncated). The shares add up to 180 for
        /// PedidosConsultar and 150 for PedidosNãoEnviados, so those columns total more than the
        /// grid width. An origin outside these three cases passes an empty style list.
        /// </summary>
        private void EstiloGrid()
        {
            try
            {
                List<EstiloGrid> le = new List<EstiloGrid>();

                switch (vorigem)
                {
                    case enumeradores.eacoes.PedidosConsultar:
                        le.Add(new EstiloGrid("N°", "id", (ListagemPedido_dataGrid.Width * 20) / 100));
                        le.Add(new EstiloGrid("Razão Social", "nome_rasocial", (ListagemPedido_dataGrid.Width * 80) / 100));
                        le.Add(new EstiloGrid("Total", "valor_desconto", (ListagemPedido_dataGrid.Width * 30) / 100, Mascaras.Dinheiro));
                        le.Add(new EstiloGrid("Data", "data_criacao", (ListagemPedido_dataGrid.Width * 20) / 100));
                        le.Add(new EstiloGrid("STATUS", "status", (ListagemPedido_dataGrid.Width * 30) / 100));
                        break;

                    case enumeradores.eacoes.PedidosNãoEnviados:
                        le.Add(new EstiloGrid("N°", "id", (ListagemPedido_dataGrid.Width * 20) / 100));
                        le.Add(new EstiloGrid("Razão Social", "nome_rasocial", (ListagemPedido_dataGrid.Width * 80) / 100));
                        le.Add(new EstiloGrid("Data", "data_criacao", (ListagemPedido_dataGrid.Width * 20) / 100));
                        le.Add(new EstiloGrid("Total", "valor_desconto", (ListagemPedido_dataGrid.Width * 30) / 100, Mascaras.Dinheiro));
                        break;

                    case enumeradores.eacoes.ClientesListagemPedido:
                        le.Add(new EstiloGrid("N°", "id", (ListagemPedido_dataGrid.Width * 20) / 100));
                        le.Add(new EstiloGrid("Data", "data_criacao", (ListagemPedido_dataGrid.Width * 20) / 100));
                        le.Add(new EstiloGrid("Total", "valor_desconto", (ListagemPedido_dataGrid.Width * 30) / 100, Mascaras.Dinheiro));
                        le.Add(new EstiloGrid("STATUS", "status", (ListagemPedido_dataGrid.Width * 30) / 100));
                        break;
                }

                // Styles are set up once, before any data is bound; CarregarDados only replaces
                // the DataSource.
                SFVMobile.Mobile5.EstiloGrid.GerarGrid(ListagemPedido_dataGrid, le, "table");
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        /// <summary>
        /// Queries with the current filter properties and binds the first table. If the query
        /// throws, the error is shown and ds still holds the previous result, which is bound again
        /// when it has rows. With no rows, a message is shown, and then the form either closes or
        /// reopens the filter without its values.
        /// </summary>
        private void CarregarDados()
        {
            try
            {
                ds = cPedido.ListagemPedidos(IdVendedor, IdCliente, DataInicial, DataFinal, Status);
            }
            catch (Exception ex)
            {

                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                try
                {
                    ListagemPedido_dataGrid.DataSource = ds.Tables[0];
                }
                catch (Exception ex)
                {
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }
            }
            else
            {
                // The grid shows the empty result too, so no row of an earlier search is left to open.
                if (ds != null && ds.Tables.Count > 0) ListagemPedido_dataGrid.DataSource = ds.Tables[0];
                MessageBox.Show("Nenhum resultado encontrado.", "Listagem Pedido", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                // Only an empty table counts here; a null ds, from a query that never succeeded,
                // goes back to the filter even with AutoClose set.
                if (vAutoClose && ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)
                {
                    this.Cancelar();
                }
                else
                {
                    this.FormFiltragem(false);
                }
            }
        }

        /// <summary>
        /// Reopens the filter with the current client and dates filled in.
        /// </summary>
        private void FormFiltragem()
        {
            this.FormFiltragem(true);
        }

        /// <summary>
        /// With CarregarValores false, only the salesperson, status and status lock are passed; the
        /// client and dates are not handed to the dialog.
        /// </summary>
        private void FormFiltragem(bool CarregarValores)
        {
            FiltrarListagemPedido fListagemPedido = new FiltrarListagemPedido();

            try
            {
                fListagemPedido.IdVendedor = this.IdVendedor;

                if (CarregarValores)
                {
                    fListagemPedido.IdCliente = this.IdCliente;
                    fListagemPedido.DataInicial = this.DataInicial;
                    fListagemPedido.DataFinal = this.DataFinal;
                    fListagemPedido.CarregarValores = CarregarValores;
                }

                fListagemPedido.Status = this.Status;
                fListagemPedido.BloquearStatus = this.vBloquearStatus;
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            // OK copies the chosen filter back and queries, which can lead back here through
            // CarregarDados on an empty result. Cancel closes the form only under AutoClose with
            // nothing listed; otherwise the current rows stay on screen.
            if (fListagemPedido.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.IdCliente = fListagemPedido.IdCliente;
                    this.DataInicial = fListagemPedido.DataInicial;
                    this.DataFinal = fListagemPedido.DataFinal;
                    CarregarValores = fListagemPedido.CarregarValores;
                    this.Status = fListagemPedido.Status;
                    fListagemPedido.Close();
                }
                catch (Exception ex)
                {

                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
                }

                CarregarDados();
            }
            else if (vAutoClose && (ds == null || (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)))
            {
                this.Cancelar();
            }
        }

        private void Cancelar()
        {
            this.Close();
        }

        /// <summary>
        /// On first load ds is null, so this opens the filter; the query branch runs only when ds
        /// already holds an empty table.
        /// </summary>
        private void IniciarListagem()
        {
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 0)
            {
                CarregarDados();
            }
            else
            {
                FormFiltragem(false);
            }
        }

        private Int32 IDPedidoGrid()
        {
            Int32 lr = -1;

            try
            {
                // Reads the first column of the grid's current row from ds.Tables[0] and parses it
                // as the order id. Any failure (no table, bad index, non-numeric text) shows the
                // error and yields -1.
                lr = Int32.Parse(ds.Tables[0].Rows[ListagemPedido_dataGrid.CurrentRowIndex].ItemArray[0].ToString());
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            return lr;
        }

        /// <summary>
        /// Does nothing without a current row of the result (an empty grid may still mark its
        /// new-row line as current). After the order form closes, the list is queried
        /// again so edits show up; if opening the order throws, it is not reloaded.
        /// </summary>
        private void AbrirPedido()
        {
            bool carregarDados = false;

            try
            {
                if (ListagemPedido_dataGrid.CurrentRowIndex >= 0 && ListagemPedido_dataGrid.CurrentRowIndex < ds.Tables[0].Rows.Count)
                {
                    Pedido fPedido = new Pedido();

                    fPedido.Id = this.IDPedidoGrid();
                    fPedido.EnviarDados = this.EnviarDados;
                    fPedido.ShowDialog();
                    carregarDados = true;
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }

            if (carregarDados)
            {
                CarregarDados();
            }
        }

        private void ReenviarPedido()
        {
            try
            {
                // -1: no order could be read from the grid, and that error was shown already.
                Int32 id = this.IDPedidoGrid();
                // A false return from EnviarPedido gets this warning; an exception from it gets
                // the translated error below.
                if (id != -1 && !Procedimentos.EnviarPedido(this.IdVendedor, id))
                {
                    MessageBox.Show("Não foi possível enviar os dados do pedido." + Environment.NewLine + "Tente novamente mais tarde.", "Reenvio de Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        /// <summary>
        /// Only PedidosConsultar maps to an action; any other value does nothing.
        /// </summary>
        private void AcaoPrincipal(enumeradores.eacoes acao)
        {
            switch (acao)
            {
                case enumeradores.eacoes.PedidosConsultar:
                    this.AbrirPedido();
                    break;
            }
        }


        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            this.Cancelar();
        }

        /// <summary>
        /// Reenviar starts disabled in InitializeComponent and is turned on only for
        /// PedidosConsultar and PedidosNãoEnviados, so the client listing cannot resend.
        /// </summary>
        private void HabilitarContextMenu()
        {
            switch (vorigem)
            {
                case enumeradores.eacoes.PedidosConsultar:
                    menuItem4.Enabled = true;
                    break;

                case enumeradores.eacoes.PedidosNãoEnviados:
                    menuItem4.Enabled = true;
                    break;
            }
        }

        #region Form Events

        /// <summary>
        /// Grid styles and menu state are set before any data arrives, because the query and the
        /// filter dialog may run from here.
        /// </summary>
        private void ListagemPedido_Load(object sender, System.EventArgs e)
        {
            this.EstiloGrid();
            this.HabilitarContextMenu();

            // AutoLoad uses the filter properties the caller set; otherwise the filter dialog
            // collects them first.
            if (vAutoLoad)
            {
                CarregarDados();
            }
            else
            {
                this.IniciarListagem();
            }

        }

        /// <summary>
        /// Enter, double-click and the Abrir menu item all open the current row through
        /// AbrirPedido.
        /// </summary>
        private void ListagemPedido_dataGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AbrirPedido();
            }
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            AbrirPedido();
        }

        private void ListagemPedido_dataGrid_DoubleClick(object sender, System.EventArgs e)
        {
            this.AbrirPedido();
        }

        /// <summary>
        /// Reachable only when HabilitarContextMenu has enabled the item for the current origin.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            ReenviarPedido();
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ListagemPedido_dataGrid = new System.Windows.Forms.DataGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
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
            this.menuItem1.Text = "Ações";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Abrir";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ListagemPedido_dataGrid
            // 
            this.ListagemPedido_dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.ListagemPedido_dataGrid.ContextMenu = this.contextMenu1;
            this.ListagemPedido_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListagemPedido_dataGrid.Location = new System.Drawing.Point(0, 0);
            this.ListagemPedido_dataGrid.Name = "ListagemPedido_dataGrid";
            this.ListagemPedido_dataGrid.Size = new System.Drawing.Size(240, 268);
            this.ListagemPedido_dataGrid.TabIndex = 0;
            this.ListagemPedido_dataGrid.DoubleClick += new System.EventHandler(this.ListagemPedido_dataGrid_DoubleClick);
            this.ListagemPedido_dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListagemPedido_dataGrid_KeyDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem4);
            // 
            // menuItem4
            // 
            this.menuItem4.Enabled = false;
            this.menuItem4.Text = "Reenviar";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // ListagemPedido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.ListagemPedido_dataGrid);
            this.Menu = this.mainMenu1;
            this.Name = "ListagemPedido";
            this.Text = "Listagem Pedido";
            this.Load += new System.EventHandler(this.ListagemPedido_Load);
            this.ResumeLayout(false);
        }
		#endregion	
    }
}
