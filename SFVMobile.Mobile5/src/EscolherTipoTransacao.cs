#region Imports Namespaces

// padrao
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using static SFVMobile.RegraNegocio.enumeradores;

#endregion
namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Modal picker for a transaction type. The caller sets Modo, ID, UsarValorFixado, ValorFixado
	/// and DescricaoProduto before showing it. After DialogResult.OK, the caller reads ID,
	/// Descricao, Tipo and ValorFixado, which Confirmar fills from the selected row.
	/// </summary>
	public class EscolherTipoTransacao : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// In Consultar mode this id preselects the matching combo entry on load; after
		/// confirmation it holds the chosen row's first column parsed as an int.
		/// </summary>
		private int vid = 0;
		public int ID
		{
			get	{return vid;}
			set	{ vid = value;}
		}
		
		private string vdescricao = "";
		public string Descricao
		{
			get	{return vdescricao;}
		}
		
		private string vtipo = "";
		public string Tipo
		{
			get	{ return vtipo;}
		}

		private bool vValorFixado = false;
		public bool ValorFixado
		{
			get	{return vValorFixado;}
			set	{vValorFixado = value;}
		}

		private SFVMobile.RegraNegocio.enumeradores.ModoTrabalho vModo = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;
		public SFVMobile.RegraNegocio.enumeradores.ModoTrabalho Modo
		{
			get	{return vModo;}
			set	{vModo = value;}
		}

		/// <summary>
		/// When false, the fix-value checkbox is hidden on load, but Confirmar still copies its
		/// checked state into ValorFixado.
		/// </summary>
		private bool vUsarValorFixado = true;
		public bool UsarValorFixado
		{
			get {return vUsarValorFixado;}
			set {vUsarValorFixado = value;}
		}

		/// <summary>
		/// Write-only and read only in Load, so it must be set before the form is shown.
		/// </summary>
		private string vdescricaoprod = "";
		public string DescricaoProduto
		{
			set {vdescricaoprod = value;}
		}
		
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox TipoTransacao_comboBox;
		private System.Windows.Forms.CheckBox FixarcheckBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Its first table backs the combo, and Confirmar reads that same table's rows by the
		/// combo's SelectedIndex, so the combo's item order must match the table's row order.
		/// </summary>
		private System.Data.DataSet ds = null;
	
		public EscolherTipoTransacao()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void CarregarTipoTransacao()
		{
			try
			{
				ds = new SFVMobile.RegraNegocio.TipoTransacao().ListagemTipoTransacao();

				TipoTransacao_comboBox.DataSource = ds.Tables[0];
				TipoTransacao_comboBox.DisplayMember = "descricao";
				TipoTransacao_comboBox.ValueMember = "id";

				// Only Consultar restores the earlier choice; in other modes the combo keeps
				// whatever entry the binding selects first.
				if(this.Modo == SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Consultar)
				{
					TipoTransacao_comboBox.SelectedValue = this.vid;
				}
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		#region Windows Form Designer generated code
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
			this.TipoTransacao_comboBox = new System.Windows.Forms.ComboBox();
			this.FixarcheckBox = new System.Windows.Forms.CheckBox();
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
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 110);
			this.label1.Text = "Escolher o Tipo de Transação";
			// 
			// TipoTransacao_comboBox
			// 
			this.TipoTransacao_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.TipoTransacao_comboBox.Location = new System.Drawing.Point(0, 110);
			this.TipoTransacao_comboBox.Name = "TipoTransacao_comboBox";
			this.TipoTransacao_comboBox.Size = new System.Drawing.Size(240, 22);
			this.TipoTransacao_comboBox.TabIndex = 1;
			// 
			// FixarcheckBox
			// 
			this.FixarcheckBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.FixarcheckBox.Location = new System.Drawing.Point(0, 236);
			this.FixarcheckBox.Name = "FixarcheckBox";
			this.FixarcheckBox.Size = new System.Drawing.Size(240, 30);
			this.FixarcheckBox.TabIndex = 3;
			this.FixarcheckBox.Text = "Fixar valor para o Pedido";
			// 
			// EscolherTipoTransacao
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 266);
			this.ControlBox = false;
			this.Controls.Add(this.FixarcheckBox);
			this.Controls.Add(this.TipoTransacao_comboBox);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "EscolherTipoTransacao";
			this.Text = "Escolher Transação";
			this.Load += new System.EventHandler(this.EscolherTipoTransacao_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void EscolherTipoTransacao_Load(object sender, System.EventArgs e)
		{
			FixarcheckBox.Visible = this.vUsarValorFixado;

			// The product description is shown on a new line under the fixed heading text.
			this.label1.Text = this.label1.Text + Environment.NewLine + this.vdescricaoprod;

			this.CarregarTipoTransacao();

			// Restores the caller's fixed-value choice into the checkbox after the list has been
			// bound.
			FixarcheckBox.Checked = this.vValorFixado;
		}

		private void Cancelar()
		{
			// Setting DialogResult on a modal form closes it and makes ShowDialog return this
			// value.
			this.DialogResult = DialogResult.Cancel;
		}

		private void Confirmar()
		{
			try
			{
				// A SelectedIndex of -1 means nothing is chosen; the warning branch keeps the
				// dialog open and returns focus to the combo instead of closing.
				if (TipoTransacao_comboBox.SelectedIndex >= 0)
				{
					// Columns are read by position: 0 is the id, 1 the description and 2 the type,
					// so a change in the listing's column order shifts all three values.
					vid = int.Parse(ds.Tables[0].Rows[TipoTransacao_comboBox.SelectedIndex].ItemArray[0].ToString());
					vdescricao = ds.Tables[0].Rows[TipoTransacao_comboBox.SelectedIndex].ItemArray[1].ToString();
					vtipo = ds.Tables[0].Rows[TipoTransacao_comboBox.SelectedIndex].ItemArray[2].ToString();
					this.vValorFixado = FixarcheckBox.Checked;
				
					// Closes the dialog only after all output fields are filled, so the caller
					// never reads a half-updated result.
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					MessageBox.Show("Escolha o Tipo de Transação Desejada.", "Tipo de Transação",
						MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
					TipoTransacao_comboBox.Focus();
				}
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Cancelar();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Confirmar();	
		}
	}
}
