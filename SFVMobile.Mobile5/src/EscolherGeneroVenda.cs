/*
 * Shows a dialog that asks whether a product sells by unit or by box and, if allowed, whether that
 * choice is fixed for the order. The caller sets GeneroVenda, DescricaoProduto, ValorFixado and
 * UsarValorFixado before showing it, and the Load handler copies them into the label, combo and
 * check box. Confirmar maps the combo index back to GeneroProdutoVenda, reads the check box and
 * closes with OK. Cancelar closes with Cancel and leaves the properties as the caller set them.
 */
namespace SFVMobile.Mobile5
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using static SFVMobile.RegraNegocio.enumeradores;

    /// <summary>
    /// Asks whether the product sells by unit or by box, and optionally fixes the choice for the
    /// order. GeneroVenda and ValorFixado are valid only after DialogResult.OK.
    /// </summary>
    public class EscolherGeneroVenda : Form
    {
        /// <summary>
        /// Stays null because InitializeComponent never creates a container, so Dispose passes
        /// straight to the base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox GeneroVendacomboBox;
        private System.Windows.Forms.CheckBox FixarcheckBox;

        public EscolherGeneroVenda()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult closes the dialog, and GeneroVenda and ValorFixado keep whatever
        /// the caller set, since only Confirmar writes them.
        /// </summary>
        private void Cancelar()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reached from the Confirmar menu item. It writes both fields before setting OK, so a
        /// caller that sees OK gets values taken from this confirmation.
        /// </summary>
        private void Confirmar()
        {
            try
            {
                // With no item selected, only a warning is shown and the dialog stays open.
                if (GeneroVendacomboBox.SelectedIndex >= 0)
                {
                    // Indexes follow the designer's item order, 0 "Unitário" then 1 "Fardo/Caixa".
                    // Reordering the items swaps the meanings.
                    switch (GeneroVendacomboBox.SelectedIndex)
                    {
                        case 0:
                            vgenerovenda = GeneroProdutoVenda.Individual;
                            break;
                        case 1:
                            vgenerovenda = GeneroProdutoVenda.Coletivo;
                            break;
                    }
                    // The box is read even when hidden. It then returns the value the caller
                    // passed in, because Load copied that value into it.
                    vValorFixado = FixarcheckBox.Checked;
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // DialogResult stays unset here, so the user can pick an item and confirm
                    // again.
                    MessageBox.Show("Informe o Gênero de Venda.", "Gênero de Venda", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        private void EscolherGeneroVenda_Load(object sender, EventArgs e)
        {
            try
            {
                // Each Load appends the description on a new line below the designer's prompt
                // text.
                label1.Text += Environment.NewLine + vdescricaoprod;
                // Preselects unit first, so an enum value with no case below still leaves a valid
                // selection.
                GeneroVendacomboBox.SelectedIndex = 0;

                FixarcheckBox.Visible = vUsarValorFixado;
                FixarcheckBox.Checked = vValorFixado;
                switch (vgenerovenda)
                {
                    case GeneroProdutoVenda.Individual:
                        GeneroVendacomboBox.SelectedIndex = 0;
                        break;
                    case GeneroProdutoVenda.Coletivo:
                        GeneroVendacomboBox.SelectedIndex = 1;
                        break;
                }
            }
            catch (Exception ex)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        /// <summary>
        /// Defaults to unit, which Load maps to index 0 when the caller never sets GeneroVenda.
        /// </summary>
        private GeneroProdutoVenda vgenerovenda = GeneroProdutoVenda.Individual;

        public GeneroProdutoVenda GeneroVenda
        {
            get { return vgenerovenda; }
            set { vgenerovenda = value; }
        }

        /// <summary>
        /// If the caller never sets a description, Load appends only a line break to the prompt.
        /// </summary>
        private string vdescricaoprod = "";
        public string DescricaoProduto
        {
            set { vdescricaoprod = value; }
        }

        private bool vValorFixado = false;
        public bool ValorFixado
        {
            get { return vValorFixado; }
            set { vValorFixado = value; }
        }

        /// <summary>
        /// Defaults to true, so the fix-for-order box shows unless the caller turns it off.
        /// </summary>
        private bool vUsarValorFixado = true;
        public bool UsarValorFixado
        {
            get { return vUsarValorFixado; }
            set { vUsarValorFixado = value; }
        }

        private ModoTrabalho vModo = ModoTrabalho.Inserir;
        public ModoTrabalho Modo
        {
            get { return vModo; }
            set { vModo = value; }
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Confirmar();
        }

        /// <summary>
        /// ControlBox is false, so these two menu items are the only controls on the form that
        /// close the dialog.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Cancelar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo item order set here is what Confirmar and Load translate to and from
        /// GeneroProdutoVenda.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.GeneroVendacomboBox = new System.Windows.Forms.ComboBox();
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
            this.label1.Size = new System.Drawing.Size(240, 98);
            this.label1.Text = "Escolha o Gênero de Venda";
            // 
            // GeneroVendacomboBox
            // 
            this.GeneroVendacomboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.GeneroVendacomboBox.Items.Add("Unitário");
            this.GeneroVendacomboBox.Items.Add("Fardo/Caixa");
            this.GeneroVendacomboBox.Location = new System.Drawing.Point(0, 98);
            this.GeneroVendacomboBox.Name = "GeneroVendacomboBox";
            this.GeneroVendacomboBox.Size = new System.Drawing.Size(240, 22);
            this.GeneroVendacomboBox.TabIndex = 1;
            // 
            // FixarcheckBox
            // 
            this.FixarcheckBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FixarcheckBox.Location = new System.Drawing.Point(0, 236);
            this.FixarcheckBox.Name = "FixarcheckBox";
            this.FixarcheckBox.Size = new System.Drawing.Size(240, 30);
            this.FixarcheckBox.TabIndex = 2;
            this.FixarcheckBox.Text = "Fixar valor para o Pedido";
            // 
            // EscolherGeneroVenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.FixarcheckBox);
            this.Controls.Add(this.GeneroVendacomboBox);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "EscolherGeneroVenda";
            this.Text = "Gênero de Venda";
            this.Load += new System.EventHandler(this.EscolherGeneroVenda_Load);
            this.ResumeLayout(false);
        }
    }
}
