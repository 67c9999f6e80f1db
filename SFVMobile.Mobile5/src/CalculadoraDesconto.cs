using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Discount calculator for one product, opened from ListagemProdutos with NomeProduto and
    /// PrecoUnitario. Calcular works from the box typed in last: the discounted price from the
    /// percentage, or the percentage from the discounted price.
    /// </summary>
    public class CalculadoraDesconto : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label NomeProdutolabel;
        private System.Windows.Forms.Label Precolabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox DescontotextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox PrecoDescontotextBox;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.ComponentModel.IContainer components = null;
        private string vnomeproduto = "";
        /// <summary>
        /// Stays 0 if PrecoUnitario is never set before the form loads.
        /// </summary>
        private double vpreco = 0;
        /// <summary>
        /// The box typed in last; Calcular fills the other one.
        /// </summary>
        private enumeradores.Foco vorigem = enumeradores.Foco.Desconto;

        public CalculadoraDesconto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These write-only properties are read only in Load, so they must be set before the form
        /// is shown.
        /// </summary>
        public string NomeProduto { set { this.vnomeproduto = value; } }

        public double PrecoUnitario { set { this.vpreco = value; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.NomeProdutolabel = new System.Windows.Forms.Label();
            this.Precolabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.DescontotextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PrecoDescontotextBox = new System.Windows.Forms.TextBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Calcular";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Fechar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // NomeProdutolabel
            // 
            this.NomeProdutolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NomeProdutolabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.NomeProdutolabel.Location = new System.Drawing.Point(0, 0);
            this.NomeProdutolabel.Name = "NomeProdutolabel";
            this.NomeProdutolabel.Size = new System.Drawing.Size(240, 45);
            this.NomeProdutolabel.Text = "Nome do Produto";
            this.NomeProdutolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Precolabel
            // 
            this.Precolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Precolabel.Location = new System.Drawing.Point(0, 45);
            this.Precolabel.Name = "Precolabel";
            this.Precolabel.Size = new System.Drawing.Size(240, 30);
            this.Precolabel.Text = "Preço Unitário R$ 0,00";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "Desconto (%)";
            // 
            // DescontotextBox
            // 
            this.DescontotextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescontotextBox.Location = new System.Drawing.Point(0, 95);
            this.DescontotextBox.Name = "DescontotextBox";
            this.DescontotextBox.Size = new System.Drawing.Size(240, 21);
            this.DescontotextBox.TabIndex = 1;
            this.DescontotextBox.TextChanged += new System.EventHandler(this.DescontotextBox_TextChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 20);
            this.label2.Text = "Preço com Desconto (R$)";
            // 
            // PrecoDescontotextBox
            // 
            this.PrecoDescontotextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoDescontotextBox.Location = new System.Drawing.Point(0, 136);
            this.PrecoDescontotextBox.Name = "PrecoDescontotextBox";
            this.PrecoDescontotextBox.Size = new System.Drawing.Size(240, 21);
            this.PrecoDescontotextBox.TabIndex = 2;
            this.PrecoDescontotextBox.TextChanged += new System.EventHandler(this.PrecoDescontotextBox_TextChanged);
            // 
            // CalculadoraDesconto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.PrecoDescontotextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DescontotextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Precolabel);
            this.Controls.Add(this.NomeProdutolabel);
            this.Menu = this.mainMenu1;
            this.Name = "CalculadoraDesconto";
            this.Text = "Calculadora Desconto";
            this.Load += new System.EventHandler(this.CalculadoraDesconto_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CalculadoraDesconto_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        private void Calcular()
        {
            try
            {
                if (vorigem == enumeradores.Foco.Desconto)
                {
                    // A parse failure, such as an empty box, ends in the catch below with a single
                    // message, and neither box is changed.
                    double preco = Calculos.CalcularPrecoLiquido(vpreco, float.Parse(DescontotextBox.Text));
                    // Writing the price box raises its TextChanged when the text differs, and that
                    // sets vorigem to PrecoUnitario. A second Calcular without typing therefore
                    // works from this price.
                    PrecoDescontotextBox.Text = String.Format("{0:" + Mascaras.Dinheiro + "}", preco);
                }
                else
                {
                    float desconto = Calculos.CalcularDesconto(vpreco, double.Parse(PrecoDescontotextBox.Text));
                    // Likewise, this write sets vorigem back to Desconto.
                    DescontotextBox.Text = String.Format("{0:" + Mascaras.Porcentagem + "}", desconto);
                }
            }
            catch
            {
                MessageBox.Show("Informe um valor válido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void CalculadoraDesconto_Load(object sender, EventArgs e)
        {
            // Turned off again in Closing.
            inputPanel1.Enabled = true;
            this.NomeProdutolabel.Text = this.vnomeproduto;
            this.Precolabel.Text = String.Format("Preço Unitário R$ {0:" + Mascaras.Dinheiro + "}", vpreco);
            this.PrecoDescontotextBox.Text = String.Format("{0:" + Mascaras.Dinheiro + "}", vpreco);
            // This is set last, so its TextChanged leaves vorigem at Desconto after loading.
            this.DescontotextBox.Text = "0";
            DescontotextBox.Focus();
            DescontotextBox.SelectAll();
        }

        private void DescontotextBox_TextChanged(object sender, EventArgs e)
        {
            vorigem = enumeradores.Foco.Desconto;
        }

        private void PrecoDescontotextBox_TextChanged(object sender, EventArgs e)
        {
            vorigem = enumeradores.Foco.PrecoUnitario;
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            Calcular();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CalculadoraDesconto_Closing(object sender, CancelEventArgs e)
        {
            // Hides the on-screen keyboard so it does not stay up over the product list.
            inputPanel1.Enabled = false;
        }
    }
}
