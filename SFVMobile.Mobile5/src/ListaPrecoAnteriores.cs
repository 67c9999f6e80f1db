/*
 * Shows previous selling prices for one customer and product in a grid and lets the user pick one.
 * The caller sets IdCliente, IdProduto and TipoPreco before showing the form. Load styles the grid
 * and then fetches the rows through PedidoItens into a DataSet held in ds. Confirmar reads the
 * chosen value from the current grid row into Preco and closes with OK only when that value is
 * above zero. An error while loading sets the result to Cancel.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	public class ListaPrecoAnteriores : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.DataGrid ListagemPrecodataGrid;
		private int vIdCliente = 0;
		private int vIdProduto = 0;
		private int vTipoPreco = -1;
		private double vpreco = 0;
		private PedidoItens pi = new PedidoItens();
		private DataSet ds = null;
		private System.ComponentModel.IContainer components = null;
		
		public int IdCliente
		{
			get{return vIdCliente;}
			set{vIdCliente = value;}
		}
		public int IdProduto
		{
			get{return vIdProduto;}
			set{vIdProduto = value;}
		}
		public int TipoPreco
		{
			get{return vTipoPreco;}
			set{vTipoPreco = value;}
		}
		public double Preco
		{
			get{return vpreco;}
		}

		public ListaPrecoAnteriores()
		{
			//
			// Necessário para dar suporte ao Windows Form Designer
			//
            InitializeComponent();
		}
		private void EstiloGrid()
		{
			try
			{
				List<EstiloGrid> vestilocampos = new List<EstiloGrid>();
				// Defines a single column, as wide as the grid, that shows preco_desconto with the
				// money mask.
				vestilocampos.Add(new EstiloGrid("Valor", "preco_desconto", ListagemPrecodataGrid.Width, Mascaras.Dinheiro));
				// The style maps to a table named "table", so it takes effect only when the bound
				// DataTable has that name.
				SFVMobile.Mobile5.EstiloGrid.GerarGrid(this.ListagemPrecodataGrid, vestilocampos, "table");
			}
			catch(Exception exc)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(exc.Message));
			}
		}
		private void CarregarPrecos()
		{
			bool vresultado = false;
			try
			{
				this.ds = pi.ListagemPrecoVendaAnterior(this.vIdCliente, this.vIdProduto, this.vTipoPreco, 10);
				// The grid is bound only when rows came back. An empty result leaves it unbound
				// but still counts as success, so the form stays open.
				if (this.ds.Tables[0].Rows.Count > 0)
				{
					this.ListagemPrecodataGrid.DataSource = this.ds.Tables[0];
				}
                vresultado = true;
			}
			catch(Exception exc)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(exc.Message));
			}
            if (!vresultado)
            {
                // Only an exception gets here, and the result is set to Cancel right after the
                // error message.
                this.Cancelar();
            }
		}

        private double ValorEscolhido()
        {
            double valor = 0;
            try 
            {
               // Reads column 0 of the DataSet row at the grid's current index, which need not be
               // the preco_desconto column on screen. With a null ds or no valid current row the
               // lookup throws, and 0 is returned.
               valor = double.Parse(this.ds.Tables[0].Rows[this.ListagemPrecodataGrid.CurrentRowIndex].ItemArray[0].ToString());
            }
            catch
            {  }
            return valor;
        }

		private void Confirmar()
		{
            this.vpreco = this.ValorEscolhido();
            // ValorEscolhido falls back to 0, so a failed read or no row is refused here.
            if (this.vpreco > 0)
            {
			    DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Valor inválido", "Preços de Venda Anteriores", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
		}
		private void Cancelar()
		{
			DialogResult = DialogResult.Cancel;
		}

        private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Confirmar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Cancelar();
		}

		private void ListaPrecoAnteriores_Load(object sender, System.EventArgs e)
		{
			this.EstiloGrid();
			this.CarregarPrecos();
		}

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
			this.ListagemPrecodataGrid = new System.Windows.Forms.DataGrid();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Confirmar";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Cancelar";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// ListagemPrecodataGrid
			// 
			this.ListagemPrecodataGrid.BackgroundColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.ListagemPrecodataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListagemPrecodataGrid.Location = new System.Drawing.Point(0, 0);
			this.ListagemPrecodataGrid.Name = "ListagemPrecodataGrid";
			this.ListagemPrecodataGrid.Size = new System.Drawing.Size(240, 266);
			this.ListagemPrecodataGrid.TabIndex = 0;
			// 
			// ListaPrecoAnteriores
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 266);
			this.ControlBox = false;
			this.Controls.Add(this.ListagemPrecodataGrid);
			this.Menu = this.mainMenu1;
			this.Name = "ListaPrecoAnteriores";
			this.Text = "Preços Anteriores";
			this.Load += new System.EventHandler(this.ListaPrecoAnteriores_Load);
			this.ResumeLayout(false);
		}
	}
}
