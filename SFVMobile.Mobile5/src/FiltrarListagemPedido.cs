#region Imports de Namespaces
// basicos
using System;
using System.Data;
using System.Windows.Forms;

#endregion

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Modal filter for the order listing. The owner sets IdVendedor and Status, and can also set
	/// BloquearStatus and CarregarValores with IdCliente, DataInicial and DataFinal, before calling
	/// ShowDialog. On OK, the owner reads the period, client and status back from the same
	/// properties.
	/// </summary>
	public class FiltrarListagemPedido : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Passed to the client listing so the client search is limited to this seller.
		/// </summary>
		private int vIdVendedor;
		public int IdVendedor
		{
			set	{vIdVendedor = value;}
			get	{return vIdVendedor;}
		}

		/// <summary>
		/// Keeps the owner's value (0 if unset) until a client is picked in ListarCliente; the
		/// textbox starts out showing "Qualquer Cliente".
		/// </summary>
		private int vIdCliente;
		public int IdCliente
		{
			set	{vIdCliente = value;}
			get	{return vIdCliente;}
		}

		private System.DateTime vDataInicial;
		public System.DateTime DataInicial
		{
			set {vDataInicial = value;}
			get {return vDataInicial;}
		}

		private System.DateTime vDataFinal;
		public System.DateTime DataFinal
		{
			set	{vDataFinal = value;}
			get	{return vDataFinal;}
		}

		private SFVMobile.RegraNegocio.enumeradores.StatusPedido vStatus;
		public SFVMobile.RegraNegocio.enumeradores.StatusPedido Status
		{
			set	{vStatus = value;}
			get	{return vStatus;}
		}

		/// <summary>
		/// When true, Load replaces the default one-month period with DataInicial and DataFinal and
		/// looks up the client name from IdCliente.
		/// </summary>
		private bool vCarregarValores = false;
		public bool CarregarValores
		{
			set	{vCarregarValores = value;}
			get	{return vCarregarValores;}
		}

		/// <summary>
		/// Disables the status combo on load, so the owner's Status stays selected even though
		/// Confirmar re-reads it from the combo.
		/// </summary>
		private bool vBloquearStatus = false;
		public bool BloquearStatus
		{
			set	{vBloquearStatus = value;}
			get	{return vBloquearStatus;}
		}


		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker PeriodoInicial_dateTimePicker;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox Status_comboBox;
		private System.Windows.Forms.Panel Cliente_panel;
		private System.Windows.Forms.TextBox Cliente_textBox;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.DateTimePicker PeriodoFinal_dateTimePicker;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	
		public FiltrarListagemPedido()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region "Métodos Comuns Utilizados Por Todos As Transações"


		/// <summary>
		/// Monta a lista de status de pedido e mostra o indicado pelo dono do form
		/// </summary>
		public void MontarListaStatusPedido()
		{
			try
			{
				// The combo is bound to a table built from the StatusPedido enum, and setting Text
				// to the current value's name selects the entry whose description matches it.
				Status_comboBox.DataSource = SFVMobile.RegraNegocio.Converter.Enumerador.ToDataTable(this.Status);
				Status_comboBox.DisplayMember = "description";
				Status_comboBox.Text = this.Status.ToString();
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		/// <summary>
		/// Carregar nome cliente
		/// </summary>
		private void CarregarNomeCliente()
		{
			try
			{
				RegraNegocio.Clientes cli = new SFVMobile.RegraNegocio.Clientes();
				// Loads the client record by IdCliente and shows its name in the read-only
				// textbox; any lookup error goes to the common error message.
				cli.CarregarCliente(this.IdCliente);
				Cliente_textBox.Text = cli.NomeRazaoSocial;
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		/// <summary>
		/// Monta o período (date time pickers) de pesquisa com as datas passadas pelo dono do form
		/// </summary>
		public void MontarPeriodoPesquisa()
		{
			try
			{
				// A DateTime left at its default lies below the picker's minimum, and assigning it
				// throws; that error is reported by the catch below.
				PeriodoInicial_dateTimePicker.Value = this.DataInicial;
				PeriodoFinal_dateTimePicker.Value = this.DataFinal;
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		/// <summary>
		/// rotina responsavel parar montar os valores da situação "Montando Valores"
		/// </summary>
		private void MontarValores()
		{
			// Fills the period first, then the client name, and each step reports its own errors,
			// so a failure in one does not stop the other.
			this.MontarPeriodoPesquisa();
			this.CarregarNomeCliente();
		}

		#endregion

		private void Confirmar()
		{
			try
			{
				// The picker values are copied back first, so the range check and the owner both
				// see the dates the user chose.
				this.DataInicial = this.PeriodoInicial_dateTimePicker.Value;
				this.DataFinal = this.PeriodoFinal_dateTimePicker.Value;
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}

			// Equal dates pass; a final date one day before the initial date shows the warning and
			// keeps the form open.
			if (this.DataFinal >= this.DataInicial)
			{
				try
				{
					SFVMobile.RegraNegocio.Pedido ped = new SFVMobile.RegraNegocio.Pedido();

					// Takes the first column of the selected row in the bound status table and
					// lets Pedido convert that text into a StatusPedido, which is then read back
					// through ped.Status.
					ped.StringToEnum = ((DataTable)this.Status_comboBox.DataSource).Rows[this.Status_comboBox.SelectedIndex].ItemArray[0].ToString();
		
					this.Status = ped.Status;

					this.DialogResult = DialogResult.OK;
				}
				catch(Exception ex)
				{
					Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
				}
			}
			else
			{
				MessageBox.Show("A data final do período é menor que a data inicial.", "Consulta Pedido",
					MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}

		private void Cancelar()
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void ListarCliente()
		{
			ListagemClientes listagem = new ListagemClientes();
			try
			{
				// The listing opens in order-lookup mode, restricted to this form's seller, with
				// AutoClose set.
				listagem.AcaoPrincipal = enumeradores.eacoes.PedidosConsultar;
				listagem.Vendedor = this.IdVendedor;
				listagem.AutoClose = true;
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}

			// Only an OK result changes IdCliente and refreshes the displayed name; the listing is
			// disposed in either case.
			if (listagem.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.IdCliente = listagem.IDCliente;
					listagem.Close();
				}
				catch(Exception ex)
				{
					Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
				}
				this.CarregarNomeCliente();
			}
			listagem.Dispose();
		}

		private void FiltrarListagemPedido_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The default period runs from one month ago up to now; MontarValores may replace
				// it right after.
				PeriodoInicial_dateTimePicker.Value = System.DateTime.Now.AddMonths(-1);
				PeriodoFinal_dateTimePicker.Value = System.DateTime.Now;
			}
			catch(Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}

			// The status list must be bound before the combo is enabled or disabled below.
			this.MontarListaStatusPedido();
			if(this.CarregarValores)
			{
				this.MontarValores();
			}

			Status_comboBox.Enabled = !this.vBloquearStatus;
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Confirmar();	
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Cancelar();
		}

		private void Cliente_textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// For an enum, GetHashCode yields its underlying value, so this test is the same as
			// comparing KeyCode with Keys.Enter. Because the textbox is read-only, Enter here or a
			// click on the picture is how a client gets chosen.
			if(e.KeyCode.GetHashCode() == Keys.Enter.GetHashCode())
			{
				this.ListarCliente();
			}
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			this.ListarCliente();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiltrarListagemPedido));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.PeriodoInicial_dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.PeriodoFinal_dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.Status_comboBox = new System.Windows.Forms.ComboBox();
			this.Cliente_panel = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Cliente_textBox = new System.Windows.Forms.TextBox();
			this.Cliente_panel.SuspendLayout();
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
			this.label1.Size = new System.Drawing.Size(240, 20);
			this.label1.Text = "Pesquisar Pedidos de";
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 20);
			this.label2.Text = "No Período de";
			// 
			// PeriodoInicial_dateTimePicker
			// 
			this.PeriodoInicial_dateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
			this.PeriodoInicial_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.PeriodoInicial_dateTimePicker.Location = new System.Drawing.Point(0, 65);
			this.PeriodoInicial_dateTimePicker.Name = "PeriodoInicial_dateTimePicker";
			this.PeriodoInicial_dateTimePicker.Size = new System.Drawing.Size(240, 22);
			this.PeriodoInicial_dateTimePicker.TabIndex = 4;
			// 
			// PeriodoFinal_dateTimePicker
			// 
			this.PeriodoFinal_dateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
			this.PeriodoFinal_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.PeriodoFinal_dateTimePicker.Location = new System.Drawing.Point(0, 107);
			this.PeriodoFinal_dateTimePicker.Name = "PeriodoFinal_dateTimePicker";
			this.PeriodoFinal_dateTimePicker.Size = new System.Drawing.Size(240, 22);
			this.PeriodoFinal_dateTimePicker.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(0, 87);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(240, 20);
			this.label3.Text = "até";
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(0, 129);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(240, 20);
			this.label4.Text = "Que estejam";
			// 
			// Status_comboBox
			// 
			this.Status_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.Status_comboBox.Location = new System.Drawing.Point(0, 149);
			this.Status_comboBox.Name = "Status_comboBox";
			this.Status_comboBox.Size = new System.Drawing.Size(240, 22);
			this.Status_comboBox.TabIndex = 9;
			// 
			// Cliente_panel
			// 
			this.Cliente_panel.Controls.Add(this.pictureBox1);
			this.Cliente_panel.Controls.Add(this.Cliente_textBox);
			this.Cliente_panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Cliente_panel.Location = new System.Drawing.Point(0, 20);
			this.Cliente_panel.Name = "Cliente_panel";
			this.Cliente_panel.Size = new System.Drawing.Size(240, 25);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(224, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 25);
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// Cliente_textBox
			// 
			this.Cliente_textBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.Cliente_textBox.Location = new System.Drawing.Point(0, 0);
			this.Cliente_textBox.Name = "Cliente_textBox";
			this.Cliente_textBox.ReadOnly = true;
			this.Cliente_textBox.Size = new System.Drawing.Size(218, 21);
			this.Cliente_textBox.TabIndex = 2;
			this.Cliente_textBox.Text = "Qualquer Cliente";
			this.Cliente_textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Cliente_textBox_KeyDown);
			// 
			// FiltrarListagemPedido
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.Status_comboBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.PeriodoFinal_dateTimePicker);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.PeriodoInicial_dateTimePicker);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.Cliente_panel);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "FiltrarListagemPedido";
			this.Text = "Filtrar Listagem Pedido";
			this.Load += new System.EventHandler(this.FiltrarListagemPedido_Load);
			this.Cliente_panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
