/*
 * Shows the products that a business-rule call returns for the client in IdCliente and lets the
 * user pick one by tapping a grid row or choosing Confirmar. On Load the grid columns are styled
 * first, then the rows are fetched and bound. A pick stores the row's product id in IdProduto and
 * closes with OK. An empty list or Cancelar closes with Cancel. Errors are shown through
 * Procedimentos.MensagemErro instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;


namespace SFVMobile.Mobile5
{
    public class PedidoPadrao : Form
    {
        private DataSet ds;
        /// <summary>
        /// Both ids start at 0; vIdProduto changes only when Confirmar parses a selected row.
        /// </summary>
        private int vIdCliente = 0, vIdProduto = 0;

        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private DataGrid ListagemProdutos_dataGrid;

        /// <summary>
        /// Must be set before the form loads, because CarregarProdutos reads it during Load.
        /// </summary>
        public int IdCliente
        {
            get { return vIdCliente; }
            set { vIdCliente = value; }
        }

        /// <summary>
        /// Read-only for callers; meaningful only after the dialog ends with OK.
        /// </summary>
        public int IdProduto
        {
            get { return vIdProduto; }
        }

        #region PedidoPadrao
        public PedidoPadrao()
        {
            InitializeComponent();
        }
        #endregion

        #region Confirmar
        private void Confirmar()
        {
            try
            {
                // CurrentRowIndex is negative when no row is current, so nothing is chosen and the
                // dialog stays open.
                if (ListagemProdutos_dataGrid.CurrentRowIndex >= 0)
                {
                    // The id is taken from column position 1 of the DataSet row, not from a named
                    // column; a non-numeric value throws and lands in the catch.
                    vIdProduto = int.Parse(ds.Tables[0].Rows[ListagemProdutos_dataGrid.CurrentRowIndex].ItemArray[1].ToString());
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }
        #endregion

        #region Cancelar
        private void Cancelar()
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region EstiloGrid
        private void EstiloGrid()
        {
            try
            {
                List<EstiloGrid> estilos = new List<EstiloGrid>();
                // Widths are percentages of the current grid width, e.g. 240 px gives 48, 96 and
                // 192 px for the three columns.
                estilos.Add(new EstiloGrid("Código", "codigointerno", (ListagemProdutos_dataGrid.Width * 20) / 100));
                estilos.Add(new EstiloGrid("Cod. Barras", "codigobarras", (ListagemProdutos_dataGrid.Width * 40) / 100));
                estilos.Add(new EstiloGrid("Nome", "descricao", (ListagemProdutos_dataGrid.Width * 80) / 100));
                SFVMobile.Mobile5.EstiloGrid.GerarGrid(ListagemProdutos_dataGrid, estilos, "table");
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }
        #endregion

        #region CarregarProdutos
        private void CarregarProdutos()
        {
            try
            {
                SFVMobile.RegraNegocio.PedidoPadrao PedidoPadrao = new SFVMobile.RegraNegocio.PedidoPadrao();
                ds = PedidoPadrao.ListagemProdutosPorCliente(vIdCliente);

                // With no rows, nothing is bound and the dialog closes as Cancel after the
                // message.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ListagemProdutos_dataGrid.DataSource = ds.Tables[0];
                }
                else
                {
                    MessageBox.Show("Não existem produtos no Pedido Padrão.", "Pedido Padrão", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    Cancelar();
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }
        #endregion

        #region Eventos dos Controles

        private void menuItem1_Click(object sender, EventArgs e)
        {
            Confirmar();

        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        private void PedidoPadrao_Load(object sender, EventArgs e)
        {
            this.EstiloGrid();
            CarregarProdutos();
        }

        /// <summary>
        /// A single tap on the grid confirms straight away, without the menu.
        /// </summary>
        private void ListagemProdutos_dataGrid_Click(object sender, EventArgs e)
        {
            Confirmar();

        }

        #endregion

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ListagemProdutos_dataGrid = new System.Windows.Forms.DataGrid();
            this.SuspendLayout();
            // 
            // PedidoPadrao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.Controls.Add(this.ListagemProdutos_dataGrid);
            this.ControlBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "PedidoPadrao";
            this.Text = "Pedido Padrão";
            this.Load += new System.EventHandler(this.PedidoPadrao_Load);

            #region "mainMenu1"

            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);

            #endregion

            #region "menuItem1"

            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Confirmar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);

            #endregion

            #region "menuItem2"

            // 
            //menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);

            #endregion

            #region "ListagemProdutos_dataGrid"

            // 
            // ListagemProdutos_dataGrid
            // 
            this.ListagemProdutos_dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.ListagemProdutos_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListagemProdutos_dataGrid.Location = new System.Drawing.Point(0, 0);
            this.ListagemProdutos_dataGrid.Name = "ListagemProdutos_dataGrid";
            this.ListagemProdutos_dataGrid.Size = new System.Drawing.Size(240, 266);
            this.ListagemProdutos_dataGrid.TabIndex = 0;
            this.ListagemProdutos_dataGrid.Click += new System.EventHandler(this.ListagemProdutos_dataGrid_Click);

            #endregion

            this.ResumeLayout(false);
        }

        #endregion
    }
}
