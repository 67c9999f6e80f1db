/*
 * Shows a read-only summary of an order in a form. The caller sets the properties before the form
 * loads. The Load handler then writes them once into the labels and the notes box, and the only
 * menu item closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5 {
	public class PedidoResumo : System.Windows.Forms.Form{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label Clientelabel;
		private System.Windows.Forms.Label Compradorlabel;
		private System.Windows.Forms.Label FormaPagtolabel;
		private System.Windows.Forms.Label PrazoPagtolabel;
		private System.Windows.Forms.Label qtdprodlabel;
		private System.Windows.Forms.Label qtdvolumelabel;
		private System.Windows.Forms.Label TotalPedidolabel;
		private System.Windows.Forms.Label Descontolabel;
		private System.Windows.Forms.Label Statuslabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox ObstextBox;

		/// <summary>
		/// Backing fields for the public properties; MontarTela is the only code here that reads
		/// them.
		/// </summary>
		private string vNomeCliente;
		private string vComprador;
		private string vFormaPagamento;
		private string vPrazoPagamento;
		private float vQuantidadeItens;
		private float vQuantidadeVolumes;
		private double vTotal;
		private float vDesconto;
		private string vStatus;
		private string vObservacoes;

		public string NomeCliente{
			get { return vNomeCliente; }
			set { vNomeCliente = value; }
		}
		public string Comprador{
			get { return vComprador; }
			set { vComprador = value; }
		}
		public string FormaPagamento{
			get { return vFormaPagamento; }
			set { vFormaPagamento = value; }
		}
		public string PrazoPagamento{
			get { return vPrazoPagamento; }
			set { vPrazoPagamento = value; }
		}
		public float QuantidadeItens{
			get { return vQuantidadeItens; }
			set { vQuantidadeItens = value; }
		}
		public float QuantidadeVolumes{
			get { return vQuantidadeVolumes; }
			set { vQuantidadeVolumes = value; }
		}
		public double Total{
			get { return vTotal; }
			set { vTotal = value; }
		}
		public float Desconto{
			get { return vDesconto; }
			set { vDesconto = value; }
		}
		public string Status{
			get { return vStatus; }
			set { vStatus = value; }
		}
		public string Observacoes{
			get { return vObservacoes; }
			set { vObservacoes = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ){
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.Clientelabel = new System.Windows.Forms.Label();
			this.Compradorlabel = new System.Windows.Forms.Label();
			this.FormaPagtolabel = new System.Windows.Forms.Label();
			this.PrazoPagtolabel = new System.Windows.Forms.Label();
			this.qtdprodlabel = new System.Windows.Forms.Label();
			this.qtdvolumelabel = new System.Windows.Forms.Label();
			this.TotalPedidolabel = new System.Windows.Forms.Label();
			this.Descontolabel = new System.Windows.Forms.Label();
			this.Statuslabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.ObstextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Fechar";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// Clientelabel
			// 
			this.Clientelabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Clientelabel.Location = new System.Drawing.Point(0, 0);
			this.Clientelabel.Name = "Clientelabel";
			this.Clientelabel.Size = new System.Drawing.Size(240, 46);
			this.Clientelabel.Text = "Nome Cliente:";
			// 
			// Compradorlabel
			// 
			this.Compradorlabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Compradorlabel.Location = new System.Drawing.Point(0, 46);
			this.Compradorlabel.Name = "Compradorlabel";
			this.Compradorlabel.Size = new System.Drawing.Size(240, 20);
			this.Compradorlabel.Text = "Comprador:";
			// 
			// FormaPagtolabel
			// 
			this.FormaPagtolabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.FormaPagtolabel.Location = new System.Drawing.Point(0, 66);
			this.FormaPagtolabel.Name = "FormaPagtolabel";
			this.FormaPagtolabel.Size = new System.Drawing.Size(240, 20);
			this.FormaPagtolabel.Text = "Forma Pagto.:";
			// 
			// PrazoPagtolabel
			// 
			this.PrazoPagtolabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.PrazoPagtolabel.Location = new System.Drawing.Point(0, 86);
			this.PrazoPagtolabel.Name = "PrazoPagtolabel";
			this.PrazoPagtolabel.Size = new System.Drawing.Size(240, 20);
			this.PrazoPagtolabel.Text = "Prazo Pagto.:";
			// 
			// qtdprodlabel
			// 
			this.qtdprodlabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.qtdprodlabel.Location = new System.Drawing.Point(0, 106);
			this.qtdprodlabel.Name = "qtdprodlabel";
			this.qtdprodlabel.Size = new System.Drawing.Size(240, 20);
			this.qtdprodlabel.Text = "Quant. Item:";
			// 
			// qtdvolumelabel
			// 
			this.qtdvolumelabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.qtdvolumelabel.Location = new System.Drawing.Point(0, 126);
			this.qtdvolumelabel.Name = "qtdvolumelabel";
			this.qtdvolumelabel.Size = new System.Drawing.Size(240, 20);
			this.qtdvolumelabel.Text = "Quant. Volumes:";
			// 
			// TotalPedidolabel
			// 
			this.TotalPedidolabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TotalPedidolabel.Location = new System.Drawing.Point(0, 146);
			this.TotalPedidolabel.Name = "TotalPedidolabel";
			this.TotalPedidolabel.Size = new System.Drawing.Size(240, 20);
			this.TotalPedidolabel.Text = "Total: R$ 0,00";
			// 
			// Descontolabel
			// 
			this.Descontolabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Descontolabel.Location = new System.Drawing.Point(0, 166);
			this.Descontolabel.Name = "Descontolabel";
			this.Descontolabel.Size = new System.Drawing.Size(240, 20);
			this.Descontolabel.Text = "Desconto: 0%";
			// 
			// Statuslabel
			// 
			this.Statuslabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Statuslabel.Location = new System.Drawing.Point(0, 186);
			this.Statuslabel.Name = "Statuslabel";
			this.Statuslabel.Size = new System.Drawing.Size(240, 20);
			this.Statuslabel.Text = "Estado do Pedido:";
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 206);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 20);
			this.label1.Text = "Observações:";
			// 
			// ObstextBox
			// 
			this.ObstextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ObstextBox.Location = new System.Drawing.Point(0, 226);
			this.ObstextBox.Multiline = true;
			this.ObstextBox.Name = "ObstextBox";
			this.ObstextBox.ReadOnly = true;
			this.ObstextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ObstextBox.Size = new System.Drawing.Size(240, 34);
			this.ObstextBox.TabIndex = 19;
			// 
			// PedidoResumo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.ObstextBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Statuslabel);
			this.Controls.Add(this.Descontolabel);
			this.Controls.Add(this.TotalPedidolabel);
			this.Controls.Add(this.qtdvolumelabel);
			this.Controls.Add(this.qtdprodlabel);
			this.Controls.Add(this.PrazoPagtolabel);
			this.Controls.Add(this.FormaPagtolabel);
			this.Controls.Add(this.Compradorlabel);
			this.Controls.Add(this.Clientelabel);
			this.Menu = this.mainMenu1;
			this.Name = "PedidoResumo";
			this.Text = "Resumo Pedido";
			this.Load += new System.EventHandler(this.PedidoResumo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PedidoResumo() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Builds each label text from a fixed prefix plus a property value. A null string property
		/// shows only the prefix. Any exception is shown through the shared error message routine
		/// rather than being thrown.
		/// </summary>
		private void MontarTela() {
			try{
				this.Clientelabel.Text = "Nome Cliente: " + this.NomeCliente;
				this.Compradorlabel.Text = "Comprador: " + this.Comprador;
				this.FormaPagtolabel.Text = "Forma Pagto.: " + this.FormaPagamento;
				this.PrazoPagtolabel.Text = "Prazo Pagto.: " + this.PrazoPagamento;
				// The format item is built at run time by putting the Mascaras pattern inside
				// "{0:...}", so the displayed number follows that pattern.
				this.qtdprodlabel.Text = String.Format("Quant. Item: {0:"+Mascaras.Quantidade+"}" , this.QuantidadeItens);
				this.qtdvolumelabel.Text = String.Format("Quant. Volumes: {0:"+Mascaras.Quantidade+"}" , this.QuantidadeVolumes);
				this.TotalPedidolabel.Text = String.Format("Total: R$ {0:"+Mascaras.Dinheiro+"}" , this.Total);
				// The "%" sign is added as literal text after the formatted number.
				this.Descontolabel.Text = String.Format("Desconto: {0:"+Mascaras.Porcentagem+"}%" , this.Desconto);
				this.Statuslabel.Text = "Estado do Pedido: " + this.Status;
				this.ObstextBox.Text = this.Observacoes;
			}
			catch(Exception e){
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
		}
		
		/// <summary>
		/// The screen is filled only here, so property changes made after the form has loaded are
		/// not shown.
		/// </summary>
		private void PedidoResumo_Load(object sender, System.EventArgs e) {
			MontarTela();
		}

		/// <summary>
		/// Closes without asking, since nothing on this form can be edited.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e) {
			this.Close();
		}
	}
}
