/*
 * A dialog for choosing a price type for one product. It shows that product's price for the chosen
 * type and returns the chosen type together with two checkbox flags. The caller sets `Produto`,
 * `Modo`, `ID` and the flag properties before showing it. Load appends the product description to
 * the header, loads the price types from `TipoPreco.ListagemTipoPreco` into the combo, and warns
 * when the product has a promotional price. Each selection change recomputes `Preco` from the
 * product. Confirmar copies the selected row's id, description and type text, plus both checkbox
 * states, into the fields and closes with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;

using SFVMobile.RegraNegocio;
using static SFVMobile.RegraNegocio.enumeradores;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Summary description for EscolherTipoPreco.
	/// </summary>
	public class EscolherTipoPreco : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox TipoPreco_comboBox;
		private System.Windows.Forms.CheckBox FixarcheckBox;
		private System.Windows.Forms.Label PrecoEscolhidolabel;
		private System.Windows.Forms.CheckBox PrecoAnteriorcheckBox;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;



		private int vid=0;
		private string vdescricao="";
		private string vtipopreco="";
		/// <summary>
		/// Source of the price-type `DataSet` loaded in `CarregarTipoPreco`.
		/// </summary>
		private RegraNegocio.TipoPreco c=new RegraNegocio.TipoPreco();
		/// <summary>
		/// Replaced through the `Produto` setter; Load reads its `Descricao` and `ModificaPreco`
		/// reads its four prices, so it must be set before the form loads.
		/// </summary>
		private Produtos p = new Produtos();
		/// <summary>
		/// Stays null until `CarregarTipoPreco` runs. The combo is bound straight to `Tables[0]`,
		/// so combo index i is row i.
		/// </summary>
		private DataSet ds=null;
		private bool vValorFixado=false;
		private bool vUsarValorFixado=true;

		private bool vUsarPrecoAnterior=false;
		private bool vValorPrecoAnterior = false;

		string vdescricaoprod = "";

		/// <summary>
		/// Remains 0 until a type is selected. It keeps its previous value when the selected row's
		/// type text matches none of the four known cases.
		/// </summary>
		private double vpreco=0;
		private ModoTrabalho vModo = ModoTrabalho.Inserir;

		public EscolherTipoPreco()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region propriedades

		/// <summary>
		/// After Confirmar, holds the first column of the chosen row, parsed as an int.
		/// </summary>
		public int ID
		{
			get{            
				return this.vid;            
			}
			set
			{            
				this.vid = value;            
			}
		}
		
		public string Descricao
		{
			get
			{            
				return this.vdescricao;            
			}
		}

		
		public string TipoPreco
		{
			get{            
				return this.vtipopreco;            
			}
			set
			{            
				this.vtipopreco = value;            
			}        
		}

		public Produtos Produto
		{
			set
			{            
				this.p = value;            
			}        
		}
		
		/// <summary>
		/// Serves as input, giving the initial state of the Fixar checkbox at Load, and as output,
		/// set from that checkbox by Confirmar.
		/// </summary>
		public bool ValorFixado
		{
			get{            
				return this.vValorFixado;            
			}
			set
			{            
				this.vValorFixado = value;            
			}
		}

        /// <summary>
        /// Valor do preco anterior
        /// </summary>
        public bool PrecoAnterior
        {
            get 
            { 
                return vValorPrecoAnterior; 
            }

            // Writes the checkbox directly, which works before Load because `InitializeComponent`
            // creates the controls in the constructor.
            set 
            { 
                this.vValorPrecoAnterior = value;
                this.PrecoAnteriorcheckBox.Checked = this.vValorPrecoAnterior;
            }
        }

        /// <summary>
        /// Usuário poderá escolher o preço anterior
        /// </summary>
        public bool UsarPrecoAnterior
        { 
            get
            {
                return vUsarPrecoAnterior;
            }

            // The field starts false but the checkbox is visible by default, so it is hidden only
            // once this setter is called with false, which also unchecks it.
            set
            {
                vUsarPrecoAnterior = value;
                PrecoAnteriorcheckBox.Visible = vUsarPrecoAnterior;

                if (!vUsarPrecoAnterior)
                {
                    PrecoAnteriorcheckBox.Checked = false; 
                }
            }
        }

		
		public ModoTrabalho Modo
		{
			get
			{            
				return this.vModo;            
			}
			set
			{            
				this.vModo = value;            
			}
		}

		/// <summary>
		/// Applied only at Load, where it sets the Fixar checkbox's visibility.
		/// </summary>
		public bool UsarValorFixado
		{
			get
			{            
				return this.vUsarValorFixado;            
			}
			set
			{            
				this.vUsarValorFixado = value;            
			}
		}

		public string DescricaoProduto
		{
			set
			{            
				this.vdescricaoprod= value;            
			}
		}

		/// <summary>
		/// The price of the most recently selected type, formatted into `PrecoEscolhidolabel`.
		/// </summary>
		public double Preco
		{
			get
			{            
				return this.vpreco;            
			}
		}


		#endregion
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

		#region Windows Form Designer generated code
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
            this.TipoPreco_comboBox = new System.Windows.Forms.ComboBox();
            this.FixarcheckBox = new System.Windows.Forms.CheckBox();
            this.PrecoEscolhidolabel = new System.Windows.Forms.Label();
            this.PrecoAnteriorcheckBox = new System.Windows.Forms.CheckBox();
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
            this.label1.Size = new System.Drawing.Size(240, 90);
            this.label1.Text = "Escolher Tipo de Preço";
            // 
            // TipoPreco_comboBox
            // 
            this.TipoPreco_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.TipoPreco_comboBox.Location = new System.Drawing.Point(0, 90);
            this.TipoPreco_comboBox.Name = "TipoPreco_comboBox";
            this.TipoPreco_comboBox.Size = new System.Drawing.Size(240, 22);
            this.TipoPreco_comboBox.TabIndex = 1;
            this.TipoPreco_comboBox.SelectedIndexChanged += new System.EventHandler(this.TipoPreco_comboBox_SelectedIndexChanged);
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
            // PrecoEscolhidolabel
            // 
            this.PrecoEscolhidolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoEscolhidolabel.Location = new System.Drawing.Point(0, 112);
            this.PrecoEscolhidolabel.Name = "PrecoEscolhidolabel";
            this.PrecoEscolhidolabel.Size = new System.Drawing.Size(240, 30);
            this.PrecoEscolhidolabel.Text = "R$ 0,00";
            // 
            // PrecoAnteriorcheckBox
            // 
            this.PrecoAnteriorcheckBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PrecoAnteriorcheckBox.Location = new System.Drawing.Point(0, 206);
            this.PrecoAnteriorcheckBox.Name = "PrecoAnteriorcheckBox";
            this.PrecoAnteriorcheckBox.Size = new System.Drawing.Size(240, 30);
            this.PrecoAnteriorcheckBox.TabIndex = 2;
            this.PrecoAnteriorcheckBox.Text = "Mostrar Preços Anteriores";
            // 
            // EscolherTipoPreco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 266);
            this.ControlBox = false;
            this.Controls.Add(this.PrecoAnteriorcheckBox);
            this.Controls.Add(this.PrecoEscolhidolabel);
            this.Controls.Add(this.FixarcheckBox);
            this.Controls.Add(this.TipoPreco_comboBox);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "EscolherTipoPreco";
            this.Text = "Escolher Preço";
            this.Load += new System.EventHandler(this.EscolherTipoPreco_Load);
            this.ResumeLayout(false);
        }
		#endregion

		private void Confirmar() 
		{
			try
			{
				// `SelectedIndex` is -1 when nothing is selected, which produces the warning
				// instead of a result.
				if (this.TipoPreco_comboBox.SelectedIndex >=0)
				{
					// Relies on the row's column order being id, description, type text;
					// `int.Parse` throws if the id text is not numeric, and the catch below
					// reports it.
					this.vid=int.Parse(this.ds.Tables[0].Rows[this.TipoPreco_comboBox.SelectedIndex].ItemArray[0].ToString());
					this.vdescricao=this.ds.Tables[0].Rows[this.TipoPreco_comboBox.SelectedIndex].ItemArray[1].ToString();
					this.vtipopreco=this.ds.Tables[0].Rows[this.TipoPreco_comboBox.SelectedIndex].ItemArray[2].ToString();
					this.vValorFixado=this.FixarcheckBox.Checked;
					this.vValorPrecoAnterior = this.PrecoAnteriorcheckBox.Checked;

					this.DialogResult=DialogResult.OK;
				}
				else
				{
					MessageBox.Show("Informe o Tipo de Preço","Tipo de Preço",MessageBoxButtons.OK,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		private void Cancelar() 
		{
			this.DialogResult=DialogResult.Cancel;
		}

		private void CarregarTipoPreco() 
		{
			try
			{
				// Load failures leave `ds` null and the combo empty after the error message.
				this.ds=c.ListagemTipoPreco();
				this.TipoPreco_comboBox.DataSource=this.ds.Tables[0];
				this.TipoPreco_comboBox.DisplayMember="descricao";
				this.TipoPreco_comboBox.ValueMember="id";

				if (this.vModo==ModoTrabalho.Consultar)
				{
					// This preselection only happens in Consultar mode. ID must be set before the
					// form loads, because SelectedValue is matched against the "id" ValueMember.
					this.TipoPreco_comboBox.SelectedValue=this.vid;
				}
			}
			catch (Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		private void ProdutoPromocao() 
		{
			// Only informs the user; it neither selects nor changes any price type.
			if (p.PrecoPromocao>0)
			{
				MessageBox.Show("Este produto está em promoção.","Pedido",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);
			}
		}

		private void ModificaPreco(int valor) 
		{
			try
			{
				// The row's third column is matched case-sensitively against four literals. For
				// example, "Prazo" with `PrecoPrazo` 12.5 sets `vpreco` to 12.5. Any other text
				// leaves `vpreco` unchanged, yet the label is still rewritten with it.
				switch (this.ds.Tables[0].Rows[valor].ItemArray[2].ToString())
				{
					case "Vista":
						this.vpreco = this.p.PrecoVista;						
						break;
						
					case "Prazo":
						this.vpreco = this.p.PrecoPrazo;						
						break;

					case "Promocional":
						this.vpreco = this.p.PrecoPromocao;						
						break;

					case "Atacado":
						this.vpreco = this.p.PrecoAtacado;						
						break;		
				}
				
				// `Mascaras.Dinheiro` is spliced into the format item, so the label reads "R$ "
				// followed by the price in that mask.
				this.PrecoEscolhidolabel.Text = string.Format("R$ {0:" + Mascaras.Dinheiro + "}", this.vpreco);
			}
			catch (Exception ex)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}


		private void EscolherTipoPreco_Load(object sender, System.EventArgs e)
		{
			// Order matters: the header and checkbox are set first, then the types are loaded,
			// which can trigger price recomputation from `p`, and only then comes the promotion
			// warning.
			this.label1.Text += Environment.NewLine + this.p.Descricao;
			this.FixarcheckBox.Visible = vUsarValorFixado;
			this.FixarcheckBox.Checked = this.vValorFixado;
			CarregarTipoPreco();
			this.ProdutoPromocao();
		}
		
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.Confirmar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Cancelar();
		}


		/// <summary>
		/// Guards against the -1 index the combo reports while being rebound or cleared.
		/// </summary>
		private void TipoPreco_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.TipoPreco_comboBox.SelectedIndex>=0)
			{
				this.ModificaPreco(this.TipoPreco_comboBox.SelectedIndex);
			}
		}

	}
}
