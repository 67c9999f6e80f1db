/*
 * Runs a dialog where the user gives either a discount percentage or a discounted unit price for
 * one product, with all values kept in a private PedidoItens. The caller sets Preco, Quantidade,
 * PrecoMinimo, DescontoPercentual, DescricaoProduto, Focar and ControladorSIP before showing it,
 * and Load paints the screen from pi. Each Calcular button, or leaving a box, parses that box into
 * pi and repaints every box from pi. Confirmar recalculates from the Focar field, asks for
 * confirmation and sets DialogResult to OK. The caller then reads PrecoDesconto and
 * DescontoPercentual.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

using SFVMobile.RegraNegocio;


namespace SFVMobile.Mobile5
{
	public class EscolherDescontoProduto : Form
	{		
		private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private Label DescricaoProdutolabel;
        private Label QTDlabel;
        private TextBox PrecoTotalDescontotextBox;
        private Label label3;
        private InputPanel inputPanel1;
        private Panel Basepanel;
        private Panel Hackpanel;
        private Panel PrecoPanel;
        private Button button2;
        private TextBox PrecoUnitarioDescontotextBox;
        private Label label2;
        private Panel DescontoPanel;
        private Button button1;
        private TextBox DescontoPercentualtextBox;
        private Label label1;
        private Label Precolabel;
        private string vdescricaoprod = "";

        /// <summary>
        /// MontarTela fills every box from this object, so the screen shows whatever PrecoDesconto
        /// and PrecoTotal pi reports after a field is written.
        /// </summary>
        private PedidoItens pi = new PedidoItens();


        /// <summary>
        /// Also picks the field ValidarValores recalculates from, so it should match the box the
        /// user is expected to edit.
        /// </summary>
        private enumeradores.Foco vfocar = enumeradores.Foco.Desconto;
        
        public enumeradores.Foco Focar
        {
            get
            {
                return vfocar;
            }
            set
            {
                vfocar = value;
            }
        }
        /// <summary>
        /// Read only in the Load handler, where it is copied into inputPanel1.Enabled, so it has to
        /// be set before the form loads.
        /// </summary>
        private bool vfcSIP = true;

        private System.ComponentModel.IContainer components = null;

        public bool ControladorSIP
        {
            get
            {
                return vfcSIP;
            }
            set
            {
                vfcSIP = value;
            }
        }

        public string DescricaoProduto
        {
            set
            {
                this.vdescricaoprod = value;
            }
        }

        /// <summary>
        /// Write-only, like the other setters here; these values must be in place before Load,
        /// because pi is read only when the screen is painted.
        /// </summary>
        public double Preco
        {
            set
            {
                this.pi.PrecoBruto = value;
            }
        }


        public float Quantidade
        {
            set
            {
                this.pi.Quantidade = value;
            }
        }

        /// <summary>
        /// Valid to read after the dialog returns OK; on Cancel it holds whatever the last
        /// recalculation left in pi.
        /// </summary>
        public double PrecoDesconto
        {
            get{
                return this.pi.PrecoDesconto;
                }
            
        }

        /// <summary>
        /// Stored in pi only; nothing in this form reads it back.
        /// </summary>
        public double PrecoMinimo
        {
            set
            {
                this.pi.PrecoMinimo = value;
            }
        }

        /// <summary>
        /// A negative value is stored as zero, so -5 becomes 0. Text typed into the box goes
        /// through ObterDescontoPorcentagem instead, which writes pi directly and skips this clamp.
        /// </summary>
        public float DescontoPercentual
        {
            get
            {
                return this.pi.DescontoPorcentagem;
            }
            set
            {
                if (value >= 0)
                {
                    this.pi.DescontoPorcentagem = value;
                }
                else
                {
                    this.pi.DescontoPorcentagem = 0;
                }
            }
        }

		public EscolherDescontoProduto()
		{
			InitializeComponent();
		}

        

        /// <summary>
        /// Only sets DialogResult. Values already written into pi stay there, so the caller tells
        /// the outcomes apart by the result alone.
        /// </summary>
        private void Cancelar()
        {
            this.DialogResult = DialogResult.Cancel;
            
        }


        private bool ValidarValores() //trabalha a sub rotina de PrecoUnitario  e Desconto porcentagem
        {
            bool resultado = true;
           

            // Recalculates from the chosen field first, so a value typed without pressing Calcular
            // is still used; a value that fails to parse fails the validation. PrecoTotal and
            // Quantidade fall through with no recalculation.
            switch (this.vfocar)
            {
                case enumeradores.Foco.Desconto:
                    resultado = ProcessoDescontoPorcentagem();
                    break;
                case enumeradores.Foco.PrecoUnitario:
                    resultado = ProcessoPrecoUnitarioDesconto();
                    break;
            }

                // A negative discounted price fails here without any message, and the form stays
                // open.
                if (resultado && this.pi.PrecoDesconto < 0)
                {
                    resultado = false;
                }
            

            if (resultado)
            {

                // Yes returns true and Confirmar accepts. No returns false, so the user can keep
                // editing.
                resultado= ( MessageBox.Show("O Preço com Desconto é R$ " + String.Format("{0:" + Mascaras.Dinheiro + "}", this.pi.PrecoDesconto) + ". Confirma Venda?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);


            }

            return resultado;
        }

        /// <summary>
        /// DialogResult stays unset when validation fails or the user answers No, so the form
        /// remains on screen.
        /// </summary>
        private void Confirmar()
        {

            if (ValidarValores())
            {
                this.DialogResult = DialogResult.OK;
            }

        }



        /// <summary>
        /// Quantidade has no case, so no box gets focus for it. SelectAll lets the first keystroke
        /// replace the whole value.
        /// </summary>
        private void FocarCampo()
        {
            try
            {
                switch (this.vfocar)
                {
                    case enumeradores.Foco.Desconto :
                        {
                            this.DescontoPercentualtextBox.Focus();
                            this.DescontoPercentualtextBox.SelectAll();
                        break;}
                    case enumeradores.Foco.PrecoTotal :
                        {
                            this.PrecoTotalDescontotextBox.Focus();
                            this.PrecoTotalDescontotextBox.SelectAll();
                         break;}
                    case enumeradores.Foco.PrecoUnitario:
                        {
                            this.PrecoUnitarioDescontotextBox.Focus();
                            this.PrecoUnitarioDescontotextBox.SelectAll();
                           break;}
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }


        /// <summary>
        /// Overwrites all three boxes with formatted values from pi, so text the user typed is
        /// replaced by the stored value. A failure is shown as a message instead of propagating.
        /// </summary>
        private void MontarTela()
        {
            try
            {
                this.DescricaoProdutolabel.Text = this.vdescricaoprod;
                this.Precolabel.Text = "Preço de Venda: R$ " + String.Format("{0:" + Mascaras.Dinheiro + "}", this.pi.PrecoBruto);
                this.QTDlabel.Text = "Quantidade: " + String.Format("{0:" + Mascaras.Quantidade + "}", this.pi.Quantidade);
                this.DescontoPercentualtextBox.Text = String.Format("{0:" + Mascaras.Porcentagem + "}", this.pi.DescontoPorcentagem);
                this.PrecoUnitarioDescontotextBox.Text = String.Format("{0:" + Mascaras.Dinheiro + "}", this.pi.PrecoDesconto);
                this.PrecoTotalDescontotextBox.Text = String.Format("{0:" + Mascaras.Dinheiro + "}", this.pi.PrecoTotal);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }


        private bool ObterPrecoUnitarioDesconto()
        {
            return ObterPrecoUnitarioDesconto(true);
        }
        /// <summary>
        /// exibirmensagem only controls the parse-failure box. The pontoporvirgula message appears
        /// either way, and the parameterless overload passes true.
        /// </summary>
        private bool ObterPrecoUnitarioDesconto(bool exibirmensagem)
        {
            bool resultado = true;
            // An empty box is written back as "0", so it parses to a price of zero rather than
            // failing.
            if (this.PrecoUnitarioDescontotextBox.Text == "")
            {
                this.PrecoUnitarioDescontotextBox.Text = "0";
            }
            try
            {
                // Text that Converter.ExistePontoLugarVirgula flags is not parsed. An error
                // message is shown, false is returned and pi.PrecoDesconto keeps its previous value.
                if (Converter.ExistePontoLugarVirgula(this.PrecoUnitarioDescontotextBox.Text)==false)
                {
                    this.pi.PrecoDesconto = Convert.ToDouble(this.PrecoUnitarioDescontotextBox.Text);
                }
                else
                {
                    resultado = false;
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem("pontoporvirgula"));
                }
            }
            catch (Exception ex)
            {
                resultado = false;
                if (exibirmensagem== true)
                MessageBox.Show("Informe um valor válido." + Environment.NewLine + ex.Message, "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            return resultado;
        }

        private bool ObterPrecoTotalDesconto()
        {
            return ObterPrecoTotalDesconto(true);
        }
        private bool ObterPrecoTotalDesconto(bool exibirmensagem)
        {
            bool resultado = true;
            if (this.PrecoTotalDescontotextBox.Text == "")
            {
                this.PrecoTotalDescontotextBox.Text = "0";
            }
            try
            {
               this.pi.PrecoTotal = Convert.ToDouble(this.PrecoTotalDescontotextBox.Text);
            }
            catch (Exception ex)
            {
                resultado = false;
                if (exibirmensagem == true)
                MessageBox.Show("Informe um valor válido." + Environment.NewLine + ex.Message, "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            return resultado;
        }

        private bool ObterDescontoPorcentagem()
        {
            return ObterDescontoPorcentagem(true);
        }

        private bool ObterDescontoPorcentagem(bool exibirmensagem)
        {
            bool resultado = true;
            // As in the price reader, an empty box becomes "0", which means no discount.
            if (this.DescontoPercentualtextBox.Text == "")
            {
                this.DescontoPercentualtextBox.Text = "0";
            }
            try
            {
                if (Converter.ExistePontoLugarVirgula(this.DescontoPercentualtextBox.Text) == false)
                {
                    // For example, "10" stores 10. A negative entry is stored as typed, because
                    // the clamp lives only in the DescontoPercentual setter.
                    this.pi.DescontoPorcentagem = float.Parse(this.DescontoPercentualtextBox.Text);
                }
                else
                {
                    resultado = false;
                    Procedimentos.MensagemErro(Excecoes.TraducaoMensagem("pontoporvirgula"));
                }
            }
            catch (Exception ex)
            {
                resultado = false;
                if (exibirmensagem == true)
                MessageBox.Show("Informe um valor válido." + Environment.NewLine + ex.Message, "Pedido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            return resultado;
        }


        /// <summary>
        /// Runs each time inputPanel1.Enabled changes and passes both panels and the input panel to
        /// SIP.ToggleSIP. Hackpanel starts with a height of 0 and is docked below Basepanel.
        /// </summary>
        private void MontarSIP()
        {
            try
            {
                SIP.ToggleSIP(this.Basepanel, this.Hackpanel,this.inputPanel1);
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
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


        private void EscolherDescontoProduto_Load(object sender, EventArgs e)
        {
            MontarTela();
            FocarCampo();
            // Set after the boxes are filled and focused, so any EnabledChanged it raises runs
            // MontarSIP on a painted screen.
            inputPanel1.Enabled = this.vfcSIP;
        }


        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            MontarSIP();
        }

        private void EscolherDescontoProduto_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.inputPanel1.Enabled = false; //Disativar o SIP no fechamento do form

        }


        //PROCESSOS PARA OS BOTOES CALCULAR
        private bool ProcessoDescontoPorcentagem()
        {
            // On success the whole screen is repainted, so the other box shows the value pi now
            // reports. On failure, focus goes back to the box with the bad text.
            if (ObterDescontoPorcentagem())
            {
                MontarTela();
                return true;
            }
            else
            {
                this.DescontoPercentualtextBox.Focus();
                return false;
            }
        }

        private bool ProcessoPrecoUnitarioDesconto()
        {
            if (ObterPrecoUnitarioDesconto())
            {
                MontarTela();
                return true;
            }
            else
            {
                this.PrecoUnitarioDescontotextBox.Focus();
                return false;
            }
        }

        /// <summary>
        /// The result is ignored here; only Confirmar acts on it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ProcessoDescontoPorcentagem();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ProcessoPrecoUnitarioDesconto();
        }

        //Processos em Lostfocus
        private void DescontoPercentualtextBox_LostFocus(object sender, EventArgs e)
        {
           
                // Leaving a box recalculates as well, so the other boxes stay current without a
                // button press.
                ProcessoDescontoPorcentagem();
            
        }
        private void PrecoUnitarioDescontotextBox_LostFocus(object sender, EventArgs e)
        {
            ProcessoPrecoUnitarioDesconto();
        }

        /// <summary>
        /// inputPanel1 was created with components as its container, so disposing components also
        /// disposes the input panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panels and labels dock to Top, and docked controls stack in reverse of the order they
        /// were added. That is why Basepanel adds DescricaoProdutolabel last yet shows it at the
        /// top, and why the form adds Hackpanel before Basepanel to put it underneath. label3 and
        /// PrecoTotalDescontotextBox are hidden, and the total box is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.DescricaoProdutolabel = new Label();
            this.QTDlabel = new Label();
            this.PrecoTotalDescontotextBox = new TextBox();
            this.label3 = new Label();
            this.inputPanel1 = new InputPanel(this.components);
            this.Basepanel = new Panel();
            this.PrecoPanel = new Panel();
            this.button2 = new Button();
            this.PrecoUnitarioDescontotextBox = new TextBox();
            this.label2 = new Label();
            this.DescontoPanel = new Panel();
            this.button1 = new Button();
            this.DescontoPercentualtextBox = new TextBox();
            this.label1 = new Label();
            this.Hackpanel = new Panel();
            this.Precolabel = new Label();
            this.Basepanel.SuspendLayout();
            this.PrecoPanel.SuspendLayout();
            this.DescontoPanel.SuspendLayout();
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
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
            // 
            // DescricaoProdutolabel
            // 
            this.DescricaoProdutolabel.Dock = DockStyle.Top;
            this.DescricaoProdutolabel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.DescricaoProdutolabel.Location = new Point(0, 0);
            this.DescricaoProdutolabel.Name = "DescricaoProdutolabel";
            this.DescricaoProdutolabel.Size = new Size(240, 30);
            this.DescricaoProdutolabel.Text = "Descricao Produto";
            this.DescricaoProdutolabel.TextAlign = ContentAlignment.TopCenter;
            // 
            // QTDlabel
            // 
            this.QTDlabel.Dock = DockStyle.Top;
            this.QTDlabel.Location = new Point(0, 48);
            this.QTDlabel.Name = "QTDlabel";
            this.QTDlabel.Size = new Size(240, 20);
            this.QTDlabel.Text = "Quantidade: 0.000";
            // 
            // PrecoTotalDescontotextBox
            // 
            this.PrecoTotalDescontotextBox.Dock = DockStyle.Top;
            this.PrecoTotalDescontotextBox.Location = new Point(0, 176);
            this.PrecoTotalDescontotextBox.Name = "PrecoTotalDescontotextBox";
            this.PrecoTotalDescontotextBox.ReadOnly = true;
            this.PrecoTotalDescontotextBox.Size = new Size(240, 21);
            this.PrecoTotalDescontotextBox.TabIndex = 15;
            this.PrecoTotalDescontotextBox.Text = "0.00";
            this.PrecoTotalDescontotextBox.Visible = false;
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Top;
            this.label3.Location = new Point(0, 159);
            this.label3.Name = "label3";
            this.label3.Size = new Size(240, 17);
            this.label3.Text = "Preço Total com Desconto (R$)";
            this.label3.Visible = false;
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // Basepanel
            // 
            this.Basepanel.AutoScroll = true;
            this.Basepanel.Controls.Add(this.PrecoTotalDescontotextBox);
            this.Basepanel.Controls.Add(this.label3);
            this.Basepanel.Controls.Add(this.PrecoPanel);
            this.Basepanel.Controls.Add(this.DescontoPanel);
            this.Basepanel.Controls.Add(this.QTDlabel);
            this.Basepanel.Controls.Add(this.Precolabel);
            this.Basepanel.Controls.Add(this.DescricaoProdutolabel);
            this.Basepanel.Dock = DockStyle.Top;
            this.Basepanel.Location = new Point(0, 0);
            this.Basepanel.Name = "Basepanel";
            this.Basepanel.Size = new Size(240, 266);
            // 
            // PrecoPanel
            // 
            this.PrecoPanel.Controls.Add(this.button2);
            this.PrecoPanel.Controls.Add(this.PrecoUnitarioDescontotextBox);
            this.PrecoPanel.Controls.Add(this.label2);
            this.PrecoPanel.Dock = DockStyle.Top;
            this.PrecoPanel.Location = new Point(0, 114);
            this.PrecoPanel.Name = "PrecoPanel";
            this.PrecoPanel.Size = new Size(240, 45);
            // 
            // button2
            // 
            this.button2.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.button2.Location = new Point(117, 20);
            this.button2.Name = "button2";
            this.button2.Size = new Size(105, 21);
            this.button2.TabIndex = 12;
            this.button2.Text = "Calcular Desconto";
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // PrecoUnitarioDescontotextBox
            // 
            this.PrecoUnitarioDescontotextBox.Location = new Point(3, 20);
            this.PrecoUnitarioDescontotextBox.Name = "PrecoUnitarioDescontotextBox";
            this.PrecoUnitarioDescontotextBox.Size = new Size(108, 21);
            this.PrecoUnitarioDescontotextBox.TabIndex = 10;
            this.PrecoUnitarioDescontotextBox.Text = "0.00";
            this.PrecoUnitarioDescontotextBox.LostFocus += new EventHandler(this.PrecoUnitarioDescontotextBox_LostFocus);
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Top;
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(240, 17);
            this.label2.Text = "Preço Unitário com Desconto (R$)";
            // 
            // DescontoPanel
            // 
            this.DescontoPanel.Controls.Add(this.button1);
            this.DescontoPanel.Controls.Add(this.DescontoPercentualtextBox);
            this.DescontoPanel.Controls.Add(this.label1);
            this.DescontoPanel.Dock = DockStyle.Top;
            this.DescontoPanel.Location = new Point(0, 68);
            this.DescontoPanel.Name = "DescontoPanel";
            this.DescontoPanel.Size = new Size(240, 46);
            // 
            // button1
            // 
            this.button1.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.button1.Location = new Point(118, 19);
            this.button1.Name = "button1";
            this.button1.Size = new Size(105, 21);
            this.button1.TabIndex = 10;
            this.button1.Text = "Calcular Preço";
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // DescontoPercentualtextBox
            // 
            this.DescontoPercentualtextBox.Location = new Point(3, 20);
            this.DescontoPercentualtextBox.Name = "DescontoPercentualtextBox";
            this.DescontoPercentualtextBox.Size = new Size(108, 21);
            this.DescontoPercentualtextBox.TabIndex = 8;
            this.DescontoPercentualtextBox.Text = "0";
            this.DescontoPercentualtextBox.LostFocus += new EventHandler(this.DescontoPercentualtextBox_LostFocus);
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(240, 17);
            this.label1.Text = "Desconto (%)";
            // 
            // Hackpanel
            // 
            this.Hackpanel.Dock = DockStyle.Top;
            this.Hackpanel.Location = new Point(0, 266);
            this.Hackpanel.Name = "Hackpanel";
            this.Hackpanel.Size = new Size(240, 0);
            // 
            // Precolabel
            // 
            this.Precolabel.Dock = DockStyle.Top;
            this.Precolabel.Location = new Point(0, 30);
            this.Precolabel.Name = "Precolabel";
            this.Precolabel.Size = new Size(240, 18);
            this.Precolabel.Text = "Preço de Venda: R$ 0.00";
            // 
            // EscolherDescontoProduto
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Hackpanel);
            this.Controls.Add(this.Basepanel);
            this.Menu = this.mainMenu1;
            this.Name = "EscolherDescontoProduto";
            this.Text = "Desconto Produto";
            this.Load += new EventHandler(this.EscolherDescontoProduto_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EscolherDescontoProduto_Closing);
            this.Basepanel.ResumeLayout(false);
            this.PrecoPanel.ResumeLayout(false);
            this.DescontoPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
