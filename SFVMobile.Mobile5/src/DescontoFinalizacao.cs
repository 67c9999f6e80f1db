/*
 * Lets the user set an order's final discount either as a percentage or as the resulting total,
 * with both values kept on one Pedido instance that the public properties read and write. Typing
 * in a box marks it as the last edited field. Leaving that box or pressing its button parses and
 * stores the value, and then MontaTela rewrites both boxes from the Pedido. Confirmar applies
 * whichever field was edited last and closes with OK, while Cancelar puts back the total captured
 * at Load and closes with Cancel. MontaTela clears vfcAction while it writes, so its own text
 * changes do not count as user edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	public class DescontoFinalizacao : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Panel DescontoPanel;
		private System.Windows.Forms.TextBox DescontotextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel TotalPanel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TotaltextBox;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Every value shown or returned goes through this instance, and the properties below are
		/// thin wrappers over its fields. Values assigned to them before Load are what Load
		/// captures and MontaTela first displays.
		/// </summary>
		private RegraNegocio.Pedido p = new RegraNegocio.Pedido();
		/// <summary>
		/// Starts on the total, so confirming without typing anything parses the total box that
		/// MontaTela filled from ValorTotal.
		/// </summary>
		private enumeradores.Foco vfocar = enumeradores.Foco.PrecoTotal;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private Button CalcularTotalbutton;
        private Button CalcularDescontobutton;
		/// <summary>
		/// ValorTotal as read at Load; Cancelar writes it back.
		/// </summary>
		private double voldvalor = 0;
        /// <summary>
        /// Gate for the TextChanged handlers; it is false only while MontaTela assigns the box
        /// texts.
        /// </summary>
        private bool vfcAction = true;

		public DescontoFinalizacao()
		{
			//
			// Necessário para dar suporte ao Windows Form Designer
			//
            InitializeComponent();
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
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.DescontoPanel = new System.Windows.Forms.Panel();
			this.CalcularTotalbutton = new System.Windows.Forms.Button();
			this.DescontotextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TotalPanel = new System.Windows.Forms.Panel();
			this.CalcularDescontobutton = new System.Windows.Forms.Button();
			this.TotaltextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.DescontoPanel.SuspendLayout();
			this.TotalPanel.SuspendLayout();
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
			// DescontoPanel
			// 
			this.DescontoPanel.Controls.Add(this.CalcularTotalbutton);
			this.DescontoPanel.Controls.Add(this.DescontotextBox);
			this.DescontoPanel.Controls.Add(this.label1);
			this.DescontoPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.DescontoPanel.Location = new System.Drawing.Point(0, 0);
			this.DescontoPanel.Name = "DescontoPanel";
			this.DescontoPanel.Size = new System.Drawing.Size(240, 48);
			// 
			// CalcularTotalbutton
			// 
			this.CalcularTotalbutton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.CalcularTotalbutton.Location = new System.Drawing.Point(129, 20);
			this.CalcularTotalbutton.Name = "CalcularTotalbutton";
			this.CalcularTotalbutton.Size = new System.Drawing.Size(108, 21);
			this.CalcularTotalbutton.TabIndex = 5;
			this.CalcularTotalbutton.Text = "Calcular Total";
			this.CalcularTotalbutton.Click += new System.EventHandler(this.CalcularTotalbutton_Click);
			// 
			// DescontotextBox
			// 
			this.DescontotextBox.Location = new System.Drawing.Point(2, 20);
			this.DescontotextBox.Name = "DescontotextBox";
			this.DescontotextBox.Size = new System.Drawing.Size(121, 21);
			this.DescontotextBox.TabIndex = 3;
			this.DescontotextBox.TextChanged += new System.EventHandler(this.DescontotextBox_TextChanged);
			this.DescontotextBox.LostFocus += new System.EventHandler(this.DescontotextBox_LostFocus);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 17);
			this.label1.Text = "Desconto (%)";
			// 
			// TotalPanel
			// 
			this.TotalPanel.Controls.Add(this.CalcularDescontobutton);
			this.TotalPanel.Controls.Add(this.TotaltextBox);
			this.TotalPanel.Controls.Add(this.label2);
			this.TotalPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TotalPanel.Location = new System.Drawing.Point(0, 48);
			this.TotalPanel.Name = "TotalPanel";
			this.TotalPanel.Size = new System.Drawing.Size(240, 58);
			// 
			// CalcularDescontobutton
			// 
			this.CalcularDescontobutton.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.CalcularDescontobutton.Location = new System.Drawing.Point(129, 34);
			this.CalcularDescontobutton.Name = "CalcularDescontobutton";
			this.CalcularDescontobutton.Size = new System.Drawing.Size(108, 21);
			this.CalcularDescontobutton.TabIndex = 7;
			this.CalcularDescontobutton.Text = "Calcular Desconto";
			this.CalcularDescontobutton.Click += new System.EventHandler(this.CalcularDescontobutton_Click);
			// 
			// TotaltextBox
			// 
			this.TotaltextBox.Location = new System.Drawing.Point(3, 34);
			this.TotaltextBox.Name = "TotaltextBox";
			this.TotaltextBox.Size = new System.Drawing.Size(120, 21);
			this.TotaltextBox.TabIndex = 5;
			this.TotaltextBox.TextChanged += new System.EventHandler(this.TotaltextBox_TextChanged);
			this.TotaltextBox.LostFocus += new System.EventHandler(this.TotaltextBox_LostFocus);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 32);
			this.label2.Text = "\r\nTotal Pedido (R$)";
			// 
			// DescontoFinalizacao
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 266);
			this.ControlBox = false;
			this.Controls.Add(this.TotalPanel);
			this.Controls.Add(this.DescontoPanel);
			this.Menu = this.mainMenu1;
			this.Name = "DescontoFinalizacao";
			this.Text = "Desconto Finalização";
			this.Load += new System.EventHandler(this.DescontoFinalizacao_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DescontoFinalizacao_Closing);
			this.DescontoPanel.ResumeLayout(false);
			this.TotalPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void Confirmar()
		{
			// Only the field recorded in vfocar is parsed here; the other box keeps whatever its
			// own LostFocus or button already stored.
			switch(vfocar)
			{
                case enumeradores.Foco.Desconto:
                    CalcularDesconto();
                    break;
                case enumeradores.Foco.PrecoTotal:
                    CalcularTotal();
                    break;
			}
            MontaTela();
			// Parse errors are only reported inside the Calcular methods, so the form still closes
			// with OK after one.
			DialogResult = DialogResult.OK;
		}
		private void Cancelar()
		{
			// Only the total is restored; PorcentagemDesconto keeps whatever was stored during
			// editing.
			ValorTotal = voldvalor;
			MontaTela();
			DialogResult = DialogResult.Cancel;
		}
		private void MontaTela()
		{
            // Assigning Text raises TextChanged, and with the flag off those handlers leave vfocar
            // alone, so a redraw does not change which field Confirmar applies.
            vfcAction = false;
			try
			{
				this.DescontotextBox.Text = String.Format("{0:" + Mascaras.Porcentagem + "}", this.PorcentagemDesconto);
				this.TotaltextBox.Text = String.Format("{0:" + Mascaras.Dinheiro + "}", this.ValorTotal);
			}
			catch(Exception exc)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(exc.Message));
			}
            // Reached after the catch as well, so a formatting error does not leave the handlers
            // disabled.
            vfcAction = true;
		}
		private void DescontoFinalizacao_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If this read throws, voldvalor stays 0, and a later Cancelar sets the total to
				// 0.
				voldvalor = p.ValorDesconto;
			}
			catch(Exception exc)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(exc.Message));
			}
			MontaTela();
			this.inputPanel1.Enabled = true;
		}

		public bool ArredondaDesconto
		{
			get{return p.ArredondarDesconto;}
			set{p.ArredondarDesconto = value;}
		}
		public double TotalMinimo
		{
			get{return p.ValorMinimo;}
			set{p.ValorMinimo = value;}
		}
		public double TotalBruto
		{
			get{return p.ValorBruto;}
			set{p.ValorBruto = value;}
		}
		public double ValorTotal
		{
			get{return p.ValorDesconto;}
			set{p.ValorDesconto = value;}
		}
		public float PorcentagemDesconto
		{
			get{return p.PorcentagemDesconto;}
			set{p.PorcentagemDesconto = value;}
		}
		private void CalcularDesconto()
		{
			// Kept so that a parse failure can put the old percentage back.
			float vporcentagemdesconto = this.PorcentagemDesconto;
            if (this.DescontotextBox.Text == string.Empty)
            {
                // An empty box counts as 0 percent; the 0 is written into the box before parsing.
                this.DescontotextBox.Text = "0";
            }
			try
			{
                // Text that the converter flags for a point where a comma belongs is rejected with
                // the translated pontoporvirgula message, and the stored percentage is left as it
                // was.
                if (!Converter.ExistePontoLugarVirgula(this.DescontotextBox.Text))
                {
				    this.PorcentagemDesconto = float.Parse(this.DescontotextBox.Text);
                }
                else
                {
                    Procedimentos.MensagemErro(SFVMobile.Mobile5.Excecoes.TraducaoMensagem("pontoporvirgula"));
                }
			}
			catch(Exception erro)
			{
				this.PorcentagemDesconto = vporcentagemdesconto;
				MessageBox.Show(erro.Message, "Desconto Finalização", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
            MontaTela();
		}
		private void CalcularTotal()
		{
			double vvalortotal = this.ValorTotal;
			// Unlike the percentage, an empty total box is not parsed at all, and the stored total
			// stays unchanged.
			if (this.TotaltextBox.Text != "")
			{
				try
				{
                    if (!Converter.ExistePontoLugarVirgula(this.TotaltextBox.Text))
                    {
                        this.ValorTotal = double.Parse(this.TotaltextBox.Text);
                    }
                    else
                    {
                        Procedimentos.MensagemErro(SFVMobile.Mobile5.Excecoes.TraducaoMensagem("pontoporvirgula"));
                    }
				}
				catch(Exception erro)
				{
                    this.ValorTotal = vvalortotal;
					MessageBox.Show(erro.Message, "Desconto Finalização", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}
            MontaTela();
		}

        private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Confirmar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Cancelar();
		}

		private void DescontoFinalizacao_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.inputPanel1.Enabled = false;
		}

        /// <summary>
        /// This button sits in the percentage panel and applies the typed percentage.
        /// </summary>
        private void CalcularTotalbutton_Click(object sender, EventArgs e)
        {
            this.CalcularDesconto();
        }

        /// <summary>
        /// This button sits in the total panel and applies the typed total.
        /// </summary>
        private void CalcularDescontobutton_Click(object sender, EventArgs e)
        {
            this.CalcularTotal();
        }

        /// <summary>
        /// Leaving either box parses it at once, so a value is stored even before Confirmar runs.
        /// </summary>
        private void DescontotextBox_LostFocus(object sender, System.EventArgs e)
        {
            this.CalcularDesconto();
        }

        private void TotaltextBox_LostFocus(object sender, System.EventArgs e)
        {
            this.CalcularTotal();
        }

        /// <summary>
        /// Records the last field the user typed in, so Confirmar knows which value to apply.
        /// </summary>
        private void DescontotextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.vfcAction)
            {
                this.vfocar = enumeradores.Foco.Desconto;
            }
        }

        private void TotaltextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.vfcAction)
            {
                this.vfocar = enumeradores.Foco.PrecoTotal;
            }
        }

	}
}
