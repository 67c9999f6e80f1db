/*
 * A Windows Forms dialog lists the products of an order-item list with checkboxes and copies each
 * box's state into that item's PedidoPadrao flag. The caller sets DSItens before showing the form.
 * Loading fills one checked row per item. Confirmar writes the flags back into the same item
 * objects and returns OK. Cancelar returns Cancel without touching them. Errors in either step are
 * shown through Procedimentos.MensagemErro instead of being thrown.
 */
namespace SFVMobile.Mobile5
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SFVMobile.RegraNegocio;

    public class EscolherProdutosPedidoPadrao : Form
    {
        /// <summary>
        /// Items supplied by the caller through DSItens; the dialog reads their NomeProduto for
        /// display and writes their PedidoPadrao flags in place.
        /// </summary>
        private List<ItensPedido> vDSItens;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private ListView ListagemProdutos_listView;
        private ColumnHeader columnHeader1;
        private IContainer components = null;

        public EscolherProdutosPedidoPadrao()
        {
            this.InitializeComponent();
        }

        private void Cancelar()
        {
            // Setting DialogResult ends the modal dialog; no flag is written here, so every item
            // keeps the PedidoPadrao value it had before.
            base.DialogResult = DialogResult.Cancel;
        }

        private void CarregarDados()
        {
            try
            {
                // Clearing first keeps a repeated load from doubling the rows and breaking that
                // index match.
                this.ListagemProdutos_listView.Items.Clear();
                for (int i = 0; i < this.vDSItens.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = this.vDSItens[i].NomeProduto;
                    // Every product starts ticked, so confirming without changes marks all of
                    // them.
                    item.Checked = true;
                    this.ListagemProdutos_listView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // A failure during loading, such as a null list, is shown as a message instead of
                // being thrown, so the form still opens with whatever rows were added.
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        private void Confirmar()
        {
            // Processar reports its own errors, so the dialog still closes with OK even if the
            // copy stopped partway.
            this.Processar();
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void EscolherProdutosPedidoPadrao_Load(object sender, EventArgs e)
        {
            this.CarregarDados();
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.ListagemProdutos_listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            base.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            this.menuItem1.Text = "Confirmar";
            this.menuItem1.Click += new EventHandler(this.menuItem1_Click);
            this.menuItem2.Text = "Cancelar";
            this.menuItem2.Click += new EventHandler(this.menuItem2_Click);
            this.ListagemProdutos_listView.CheckBoxes = true;
            this.ListagemProdutos_listView.Columns.Add(this.columnHeader1);
            this.ListagemProdutos_listView.Dock = DockStyle.Fill;
            this.ListagemProdutos_listView.FullRowSelect = true;
            this.ListagemProdutos_listView.Location = new Point(0, 0);
            this.ListagemProdutos_listView.Name = "ListagemProdutos_listView";
            this.ListagemProdutos_listView.Size = new Size(240, 266);
            this.ListagemProdutos_listView.TabIndex = 1;
            this.ListagemProdutos_listView.View = View.Details;
            this.columnHeader1.Text = "Produtos";
            this.columnHeader1.Width = 240;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            base.ClientSize = new Size(240, 266);
            base.ControlBox = false;
            base.Controls.Add(this.ListagemProdutos_listView);
            base.Menu = this.mainMenu1;
            base.Name = "EscolherProdutosPedidoPadrao";
            this.Text = "Escolher Produtos";
            base.Load += new EventHandler(this.EscolherProdutosPedidoPadrao_Load);
            base.ResumeLayout(false);
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            this.Confirmar();
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Cancelar();
        }

        private void Processar()
        {
            try
            {
                for (int i = 0; i < this.vDSItens.Count; i++)
                {
                    // Relies on list row i being the product at vDSItens[i], which holds because
                    // CarregarDados adds one row per entry in the same order.
                    this.vDSItens[i].PedidoPadrao = this.ListagemProdutos_listView.Items[i].Checked;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so items before the failing index keep their new
                // flags while later ones keep their old values.
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }

        /// <summary>
        /// Must be set before the form loads; a null list ends up as a translated error message.
        /// </summary>
        public List<ItensPedido> DSItens
        {
            get
            {
                return this.vDSItens;
            }
            set
            {
                this.vDSItens = value;
            }
        }
    }
}
