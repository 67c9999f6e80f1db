/*
 * Provides a modal dialog where the user types the quantity for one product, showing its
 * description, unit price and a running total. The caller sets DescricaoProduto, Preco, Quantidade
 * and ControladorSIP before showing the form. On Load the form fills its labels and seeds the text
 * box. Every edit or focus loss reparses the text into vqtd and refreshes the total through a
 * scratch PedidoItens. Confirmar closes with OK only for a positive parsed quantity, which the
 * caller then reads back through Quantidade.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;
using static SFVMobile.RegraNegocio.enumeradores;

namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Descrição resumida de EscolherQuantidadeProduto.
    /// </summary>
    public class EscolherQuantidadeProduto : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label DescriccaoProdutolabel;
        private System.Windows.Forms.Label ValorProdutolabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox QTDtextBox;
        private System.Windows.Forms.Label Totallabel;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Written only through the setters and read in MontarTela and CalcularTotal.
        /// </summary>
        private string vdescricaoprod = "";
        private double vpreco = 0;
        /// <summary>
        /// Shared state: seeded by the caller and overwritten by every successful parse, including
        /// while typing, so after Cancel it may already hold an edited value.
        /// </summary>
        private float vqtd = 0;
        /// <summary>
        /// Scratch item used only to compute the total shown in Totallabel.
        /// </summary>
        private PedidoItens ip = new PedidoItens(); 
        private RegraNegocio.enumeradores.ModoTrabalho vModo = RegraNegocio.enumeradores.ModoTrabalho.Consultar;
        /// <summary>
        /// Read once on Load to decide whether the soft input panel is enabled.
        /// </summary>
        private bool vfcSIP = true;

        public EscolherQuantidadeProduto()
        {
            InitializeComponent();
        }

         /// <summary>
        /// Limpar os recursos que estão sendo usados.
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


        #region Código gerado pelo Windows Form Designer
        /// <summary>
        /// Método necessário para suporte ao Designer - não é possível modificar
        /// o conteúdo deste método com o editor de códigos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.DescriccaoProdutolabel = new System.Windows.Forms.Label();
            this.ValorProdutolabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.QTDtextBox = new System.Windows.Forms.TextBox();
            this.Totallabel = new System.Windows.Forms.Label();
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
            this.menuItem1.Text = "Confirmar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // DescriccaoProdutolabel
            // 
            this.DescriccaoProdutolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DescriccaoProdutolabel.Location = new System.Drawing.Point(0, 0);
            this.DescriccaoProdutolabel.Name = "DescriccaoProdutolabel";
            this.DescriccaoProdutolabel.Size = new System.Drawing.Size(240, 60);
            this.DescriccaoProdutolabel.Text = "Nome do Produto";
            this.DescriccaoProdutolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ValorProdutolabel
            // 
            this.ValorProdutolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ValorProdutolabel.Location = new System.Drawing.Point(0, 60);
            this.ValorProdutolabel.Name = "ValorProdutolabel";
            this.ValorProdutolabel.Size = new System.Drawing.Size(240, 30);
            this.ValorProdutolabel.Text = "Preço Unitário R$ 0,00";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 30);
            this.label1.Text = "Quantidade";
            // 
            // QTDtextBox
            // 
            this.QTDtextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.QTDtextBox.Location = new System.Drawing.Point(0, 120);
            this.QTDtextBox.Name = "QTDtextBox";
            this.QTDtextBox.Size = new System.Drawing.Size(240, 21);
            this.QTDtextBox.TabIndex = 3;
            this.QTDtextBox.TextChanged += new System.EventHandler(this.QTDtextBox_TextChanged);
            this.QTDtextBox.LostFocus += new System.EventHandler(this.QTDtextBox_LostFocus);
            // 
            // Totallabel
            // 
            this.Totallabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Totallabel.Location = new System.Drawing.Point(0, 141);
            this.Totallabel.Name = "Totallabel";
            this.Totallabel.Size = new System.Drawing.Size(240, 30);
            this.Totallabel.Text = "R$ 0,00";
            this.Totallabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // EscolherQuantidadeProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Totallabel);
            this.Controls.Add(this.QTDtextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ValorProdutolabel);
            this.Controls.Add(this.DescriccaoProdutolabel);
            this.Menu = this.mainMenu1;
            this.Name = "EscolherQuantidadeProduto";
            this.Text = "Definir Quantidade";
            this.Load += new System.EventHandler(this.EscolherQuantidadeProduto_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EscolherQuantidadeProduto_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        public bool ControladorSIP
        {
            get { return this.vfcSIP; }
            set { this.vfcSIP = value; }
        }

        public string DescricaoProduto { set { this.vdescricaoprod = value; } }

        public double Preco { set { this.vpreco = value; } }

        public float Quantidade 
        { 
            get { return this.vqtd; } 
            set { this.vqtd = value; } 
        }

        public RegraNegocio.enumeradores.ModoTrabalho Modo
        {
            get { return this.vModo; }
            set { this.vModo = value; }
        }

        private void Confirmar()
        {
            // "" and "0" are rejected here, and below any text that parses to no quantity, such as
            // "0,0" or "00".
            if ((QTDtextBox.Text != "") && (QTDtextBox.Text != "0"))
            {
                // A false result has already shown its own message, either the point-for-comma
                // error or the invalid-number box, so nothing more is shown here.
                if (ObterQuantidade())
                {
                    // Negative text such as "-2" parses, so this check is what turns it away.
                    if (vqtd > 0)
                    {
                        // Setting DialogResult on a modal form closes it, which also runs the
                        // Closing handler.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("Informe uma quantidade válida para o produto.", "Item Pedido", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            else
            {
                MessageBox.Show("Informe uma quantidade válida para o produto.", "Item Pedido", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void Cancelar()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void CalcularTotal()
        {
            try
            {
                // Runs on each keystroke through TextChanged, so any failure becomes an error
                // message instead of an exception escaping the event.
                ip.Quantidade = vqtd;
                ip.PrecoBruto = vpreco;
                this.Totallabel.Text = String.Format("R$ {0:" + Mascaras.Dinheiro + "}", ip.TotalPrecoBruto());
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        private bool ObterQuantidade()
        {
            return ObterQuantidade(true);
        }

        /// <summary>
        /// exibirmensagem is false for TextChanged and LostFocus, so half-typed text fails quietly;
        /// the point-for-comma message is still shown either way.
        /// </summary>
        private bool ObterQuantidade(bool exibirmensagem)
        {
            bool retorno = true;
            
            try 
            {
                if (!(Converter.ExistePontoLugarVirgula(QTDtextBox.Text)))
                {
                    // Parsing uses the current culture. An empty box throws here and is caught, so
                    // clearing the text leaves vqtd and the total unchanged.
                    vqtd = float.Parse(QTDtextBox.Text);
                }
                else 
                {
                    // When the text holds a point where a comma is expected, vqtd keeps its
                    // previous value and false is returned, so Confirmar does not close.
                    retorno = false;
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem("pontoporvirgula"));
                }
            }
            catch
            {
                retorno = false;
                if (exibirmensagem)
                {
                    MessageBox.Show("O Número informado não é válido.", "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    // Clearing the text fires TextChanged, which reparses "" and fails without a
                    // message.
                    QTDtextBox.Text = "";
                    QTDtextBox.Focus();
                }
            }

            // The total is refreshed only after a successful parse, so it always matches the last
            // valid vqtd.
            if ( retorno ) 
                CalcularTotal();

            return retorno;
        }

        private void EscolherQuantidadeProduto_Load(object sender, EventArgs e)
        {
            // The panel is enabled before MontarTela moves focus to the text box.
            inputPanel1.Enabled = this.vfcSIP;
            MontarTela();
        }

        private void MontarTela() 
        {
            try
            {
                this.DescriccaoProdutolabel.Text = this.vdescricaoprod;
                this.ValorProdutolabel.Text = String.Format("Preço Unitário R$ {0:" + Mascaras.Dinheiro + "}", vpreco);
                // Setting Text fires TextChanged, which parses the formatted quantity back and, if
                // that succeeds, fills the total label without an explicit CalcularTotal call.
                this.QTDtextBox.Text = String.Format("{0:" + Mascaras.Quantidade + "}", vqtd);
                QTDtextBox.Focus();
                // Selecting everything lets the first keystroke replace the seeded quantity.
                QTDtextBox.SelectAll();
            }
            catch (Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            Confirmar();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Cancelar();
        }

        private void QTDtextBox_LostFocus(object sender, EventArgs e)
        {
            // Reparses quietly so vqtd and the total match whatever was left in the box.
            ObterQuantidade(false);
        }

        private void QTDtextBox_TextChanged(object sender, EventArgs e)
        {
            ObterQuantidade(false);
        }

        private void EscolherQuantidadeProduto_Closing(object sender, CancelEventArgs e)
        {
            // Disables the soft input panel whenever the form closes, whether through Confirmar or
            // Cancelar.
            inputPanel1.Enabled = false;
        }
    
    }
}
