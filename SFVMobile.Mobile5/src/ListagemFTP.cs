/*
 * Lists FTP accounts in a grid and opens the chosen one for editing. On load, the grid gets a
 * single styled column and is then filled from regFtp.ListarContas. Visualizar reads the current
 * row and opens a modeless FTP form in edit mode. Each step catches its own exceptions, translates
 * the message and shows it through Procedimentos.MensagemErro.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
    public class ListagemFTP : System.Windows.Forms.Form
    {
        private MainMenu mainMenu1;

        private MenuItem menuItem1;

        private MenuItem menuItem2;

        private DataGrid ListagemFTP_dataGrid;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created with the form and used only by CarregarListagemFTP to fetch the account list.
        /// </summary>
        cFTP regFtp = new cFTP();

        public ListagemFTP()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ListagemFTP_dataGrid = new System.Windows.Forms.DataGrid();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Visualizar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Fechar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ListagemFTP_dataGrid
            // 
            this.ListagemFTP_dataGrid.BackgroundColor = System.Drawing.Color.FromArgb(((System.Int32)(((System.Byte)(128)))), ((System.Int32)(((System.Byte)(128)))), ((System.Int32)(((System.Byte)(128)))));
            this.ListagemFTP_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListagemFTP_dataGrid.Location = new System.Drawing.Point(0, 0);
            this.ListagemFTP_dataGrid.Name = "ListagemFTP_dataGrid";
            this.ListagemFTP_dataGrid.Size = new System.Drawing.Size(240, 266);
            this.ListagemFTP_dataGrid.TabIndex = 0;
            this.ListagemFTP_dataGrid.DoubleClick += new System.EventHandler(this.ListagemFTP_dataGrid_DoubleClick);
            this.ListagemFTP_dataGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListagemFTP_dataGrid_KeyDown);
            // 
            // ListagemFTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.ListagemFTP_dataGrid);
            this.Menu = this.mainMenu1;
            this.Name = "ListagemFTP";
            this.Text = "Listagem FTP";
            this.Load += new System.EventHandler(this.ListagemFTP_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The column width comes from the grid's width when Load runs. The grid is docked to fill
        /// the form, so on the designer size this is 240.
        /// </summary>
        private void EstiloGrid()
        {
            try
            {
                System.Collections.Generic.List<EstiloGrid> tableStyles = new System.Collections.Generic.List<EstiloGrid>();
                // The single column is bound to the "display" field and takes the full grid width.
                tableStyles.Add(new EstiloGrid("Conta FTP", "display", ListagemFTP_dataGrid.Width));

                SFVMobile.Mobile5.EstiloGrid.GerarGrid(ListagemFTP_dataGrid, tableStyles, "table");
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        /// <summary>
        /// If ListarContas throws, the error is shown and DataSource is left unchanged. On first
        /// load that leaves the grid unbound, so there is no row for Visualizar to open.
        /// </summary>
        private void CarregarListagemFTP()
        {
            try
            {
                DataSet ds = regFtp.ListarContas();
                // Only the first table of the returned DataSet is shown. Visualizar casts
                // DataSource back to DataTable, so it must stay a DataTable.
                this.ListagemFTP_dataGrid.DataSource = ds.Tables[0];
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        private void Fechar()
        {
            // ControlBox is false, so the form shows no title-bar close button, and the Fechar
            // menu item leads here.
            this.Close();
        }

        private void Visualizar()
        {
            // Starts at -1, so a failure before the read counts as having no row.
            int index = -1;
            try
            {
                // CurrentRowIndex is -1 when no row is selected, for example on an empty list, and
                // then no form opens.
                index = this.ListagemFTP_dataGrid.CurrentRowIndex;

                if (index >= 0)
                {
                    DataTable dt = (DataTable)this.ListagemFTP_dataGrid.DataSource;
                    FTP formFTP = new FTP();
                    // Server and user are read by position from columns 0 and 1. Reordering the
                    // columns returned by ListarContas changes what is passed here.
                    formFTP.Servidor = dt.Rows[index].ItemArray[0].ToString();
                    formFTP.Usuario = dt.Rows[index].ItemArray[1].ToString();
                    formFTP.Modo = RegraNegocio.enumeradores.ModoTrabalho.Editar;
                    // Show is modeless, so this returns at once.
                    formFTP.Show();
                }
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        /// <summary>
        /// Styling runs before binding. EstiloGrid catches its own errors, so the list still loads
        /// even if styling fails.
        /// </summary>
        private void ListagemFTP_Load(object sender, EventArgs e)
        {
            this.EstiloGrid();
            CarregarListagemFTP();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Fechar();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Visualizar();
        }

        /// <summary>
        /// Enter, double-click and the "Visualizar" menu all open the selected account the same
        /// way.
        /// </summary>
        private void ListagemFTP_dataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are ignored here and keep the grid's default handling.
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.Enter))
                this.Visualizar();
        }

        private void ListagemFTP_dataGrid_DoubleClick(object sender, EventArgs e)
        {
            this.Visualizar();
        }
    }
}
