/*
 * Lets the user register a new customer or edit an existing one on a Windows CE device, with every
 * field going through one Clientes business object. The constructor binds the payment, price-type
 * and region lists. Load then either checks permission and generates a new code (insert) or fills
 * every field from the stored record (edit). Leaving the state combo reloads the city list, and
 * leaving the city combo fills an empty postal code from that city. Salvar copies the fields back
 * into the same Clientes instance, saves it according to the mode, can open the export form to
 * send it, and then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Registers a new customer (ModoTrabalho.Inserir) or edits an existing one (Editar). Set
	/// ModoTrabalho, ID, EnviarDados and ControladorSIP before showing the form, because Load reads
	/// them only once.
	/// </summary>
	public class CadastroCliente : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label ClienteBloqueadolabel;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox Codigo_textBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox RazaoNome_textBox;
		private System.Windows.Forms.TextBox FantasiaSobrenome_textBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox CNPJCPF_textBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox InscEstadualRG_textBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker DataFundNasc_dateTimePicker;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox Endereco_textBox;
		private System.Windows.Forms.TextBox Numero_textBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox UF_comboBox;
		private System.Windows.Forms.ComboBox Cidade_comboBox;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox CEP_textBox;
		private System.Windows.Forms.TextBox Site_textBox;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox Email_textBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox Telefone1_textBox;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox Telefone2_textBox;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox FormaPagamento_comboBox;
		private System.Windows.Forms.ComboBox TipoPreco_comboBox;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.ComboBox Regiao_comboBox;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox PedidoPadrao_checkBox;
		private System.Windows.Forms.CheckBox ExibirPrecoAnterior_checkBox;
        /// <summary>
        /// Stays hidden while inserting, because only CarregarDados, which runs in edit mode, makes
        /// it visible.
        /// </summary>
        private System.Windows.Forms.Label Obslabel;
        /// <summary>
        /// Read-only multiline box that holds only the purchase-limit reason and the block reason
        /// built by CarregarDados.
        /// </summary>
        private System.Windows.Forms.TextBox ObstextBox;
        private System.Windows.Forms.Label label18;
        private TextBox Bairro_textBox;
		/// <summary>
		/// Scrolling container that holds every field stacked with DockStyle.Top. SIP.ToggleSIP
		/// resizes it together with Hackpanel.
		/// </summary>
		private System.Windows.Forms.Panel Basepanel;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		/// <summary>
		/// Zero-height panel docked at the bottom, passed to SIP.ToggleSIP next to Basepanel.
		/// </summary>
		private System.Windows.Forms.Panel Hackpanel;
	
		/// <summary>
		/// Because the default is Inserir, a form shown without setting ModoTrabalho asks for
		/// permission and generates a new code.
		/// </summary>
		private SFVMobile.RegraNegocio.enumeradores.ModoTrabalho vmodotrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;

		/// <summary>
		/// Read only in edit mode, by CarregarDados and by PodeEditar. It keeps 0 when the caller
		/// never sets it.
		/// </summary>
		private int vID = 0;
		/// <summary>
		/// Written into c.Vendedor on save and passed as IdVendedor to the export form. In edit
		/// mode CarregarDados replaces it with the stored seller.
		/// </summary>
		private int vVendedor = 0;

		public bool EnviarDados
		{
			get { return vEnviar; }
			set { vEnviar = value; }
		}

		public bool ControladorSIP
		{
			get { return vfcSIP; }
			set { vfcSIP = value; }
		}

		public SFVMobile.RegraNegocio.enumeradores.ModoTrabalho ModoTrabalho
		{
			get { return vmodotrabalho; }
			set { vmodotrabalho = value; }
		}

		public int ID
		{
			get { return vID; }
			set { vID = value; }
		}

		public int Vendedor
		{
			get { return vVendedor; }
			set { vVendedor = value; }
		}


		//Neste caso eu assumi as propriedades por conveniência.
		private int vufcontrol = -1;
		/// <summary>
		/// Load copies this value into inputPanel1.Enabled. Closing always turns the input panel
		/// off again, whatever this flag was.
		/// </summary>
		private bool vfcSIP = true;
		/// <summary>
		/// When true, Salvar opens ExportarDados right after the local save, so the record is sent
		/// at once instead of waiting for the next export.
		/// </summary>
		private bool vEnviar = false;
		/// <summary>
		/// This one Clientes instance is loaded by CarregarDados and filled again by Salvar. In
		/// edit mode the fields not read from the form keep the values loaded for vID.
		/// </summary>
		private SFVMobile.RegraNegocio.Clientes c = new SFVMobile.RegraNegocio.Clientes();


		/// <summary>
		/// Each loader catches its own errors, so a failed lookup query leaves that combo empty,
		/// shows the translated message, and the form still opens.
		/// </summary>
		public CadastroCliente()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // These lists are bound in the constructor, before Load runs. CarregarDados sets
            // SelectedValue and Text on these combos, and that only matches an item once the
            // DataSource is in place.
            CarregarFormaPagamento();
            CarregarTipoPreco();
			// CarregarRegioes reads from c, which already exists here because field initializers
			// run before the constructor body.
			CarregarRegioes();
		}



#region "Rotinas"
		/// <summary>
		/// Called only from Load in Editar mode. An exception at any step stops the rest of the
		/// fields from being filled and only shows the translated message.
		/// </summary>
		private void CarregarDados()
		{
			try
			{
				// In edit mode this must run before the fields are filled, since every field below
				// reads from c.
				c.CarregarCliente(vID);

				// Salvar parses this text back with Int32.Parse, so the code must stay numeric.
				Codigo_textBox.Text = c.Codigo.ToString();
				RazaoNome_textBox.Text = c.NomeRazaoSocial;
				FantasiaSobrenome_textBox.Text = c.SobrenomeFantasia;
				CNPJCPF_textBox.Text = c.CNPJCPF;
				InscEstadualRG_textBox.Text = c.InscricaoEstadualRG;
				DataFundNasc_dateTimePicker.Value = c.DataNascimento;
				Endereco_textBox.Text = c.Endereco;
				Numero_textBox.Text = c.NumeroEndereco;
				Bairro_textBox.Text = c.Bairro;
				// Setting Text selects the matching state item. The index is saved in vufcontrol
				// so that UF_comboBox_LostFocus does not reload the cities for the same state and
				// lose the chosen city.
				UF_comboBox.Text = c.UF;
				vufcontrol = UF_comboBox.SelectedIndex;
				// The city list has to be bound to this state before Cidade_comboBox.Text can pick
				// the stored city name.
				CarregarMunicipios(c.UF);
				Cidade_comboBox.Text = c.NomeMunicipio;
				CEP_textBox.Text = c.CEP;
				Site_textBox.Text = c.Site;
				Email_textBox.Text = c.Email;
				Telefone1_textBox.Text = c.Telefone1;
				Telefone2_textBox.Text = c.Telefone2;
                // Payment is matched by SelectedValue (the "id" column), while price type and
                // region below are matched by the text shown.
                FormaPagamento_comboBox.SelectedValue = c.FormaPagamento;
                TipoPreco_comboBox.Text = c.DescricaoTipoPreco;
				Regiao_comboBox.Text = c.Regiao;
				PedidoPadrao_checkBox.Checked = c.PedidoPadrao;
				ExibirPrecoAnterior_checkBox.Checked = c.ExibirPrecoAnterior;
				// The seller comes from the stored record, so it replaces whatever seller the
				// caller set, and Salvar writes back the original seller.
				Vendedor = c.Vendedor;
                Obslabel.Visible = true;
                ObstextBox.Visible = true;
                // A NewLine is always appended, so the block text below is added after a blank
                // line even when the purchase-limit reason is empty.
                ObstextBox.Text = c.BloquearLimiteCompraMotivo + System.Environment.NewLine;
      

				if (c.ClienteBloqueado)
				{
					// The label is built with height 0, which keeps it hidden. Giving it a height
					// of 30 is what makes "Cliente Bloqueado" show.
					this.ClienteBloqueadolabel.Size = new System.Drawing.Size(ClienteBloqueadolabel.Size.Width,30);

					if (c.MotivoBloquear != "")
					{
						if (ObstextBox.Text != "")
						{
							ObstextBox.Text += System.Environment.NewLine;
						}
						// For example, a limit reason "L" and a block reason "B" give the lines
						// "L", a blank line, "Motivo de Bloqueio" and "B".
						ObstextBox.Text += "Motivo de Bloqueio" + System.Environment.NewLine + c.MotivoBloquear +System.Environment.NewLine;
					}
				}

				// Focus goes to the name box because the code box is disabled.
				RazaoNome_textBox.Focus();

				SFVMobile.RegraNegocio.Dispositivo d = new SFVMobile.RegraNegocio.Dispositivo();
				d.CarregarDados();
                // Saving is allowed only when PodeEditar allows it for this ID. The fields stay
                // editable, but the Salvar menu item is disabled.
                menuItem1.Enabled = c.PodeEditar(vID);
			}
			catch (System.Exception e)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
		}

		/// <summary>
		/// Button2 (No) is the default, so pressing Enter dismisses the question and keeps the form
		/// open. Nothing is saved on this path.
		/// </summary>
		private void Fechar()
		{
			if (MessageBox.Show("Deseja Cancelar a Operação?", "Cadastro Cliente", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Fields are copied in the order shown. If a parse fails partway, c keeps the values
		/// already assigned, and the next attempt writes all of them again.
		/// </summary>
		private void Salvar()
		{
			try
			{
                // Any parse failure in this block, such as an empty code or a combo with no
                // SelectedValue, jumps to the catch. Nothing is saved and the form stays open.
                c.Codigo = Int32.Parse(Codigo_textBox.Text);
				c.NomeRazaoSocial = RazaoNome_textBox.Text;
				c.SobrenomeFantasia = FantasiaSobrenome_textBox.Text;
				c.CNPJCPF = CNPJCPF_textBox.Text;
				c.InscricaoEstadualRG = InscEstadualRG_textBox.Text;
				// The date is read back from the picker's text, not from Value, so it depends on
				// the Short format parsing under the device culture.
				c.DataNascimento = DateTime.Parse(DataFundNasc_dateTimePicker.Text);
				c.Endereco = Endereco_textBox.Text;
				c.NumeroEndereco = Numero_textBox.Text;
				c.Bairro = Bairro_textBox.Text;
				// This needs a selected city. SelectedValue is the "codigo" column bound in
				// CarregarMunicipios.
				c.CodigoMunicipio = System.Int32.Parse(Cidade_comboBox.SelectedValue.ToString());
				c.CEP = CEP_textBox.Text;
				c.Site = Site_textBox.Text;
				c.Email = Email_textBox.Text;
				c.Telefone1 = Telefone1_textBox.Text;
				c.Telefone2 = Telefone2_textBox.Text;
                // In edit mode this is the seller loaded by CarregarDados. When inserting, it is
                // whatever the caller set, 0 by default.
                c.Vendedor = Vendedor;

                // SelectedValue is the "id" column bound in CarregarFormaPagamento. TipoPreco
                // below uses the "id" column from CarregarTipoPreco.
                c.FormaPagamento = System.Int32.Parse(FormaPagamento_comboBox.SelectedValue.ToString());
                c.TipoPreco = System.Int32.Parse(TipoPreco_comboBox.SelectedValue.ToString());
				c.PedidoPadrao = PedidoPadrao_checkBox.Checked;
				c.ExibirPrecoAnterior = ExibirPrecoAnterior_checkBox.Checked;
				// Region is stored as its text, because both DisplayMember and ValueMember are
				// "regiao".
				c.Regiao = Regiao_comboBox.SelectedValue.ToString();

				string Msg = "";

				// Any other ModoTrabalho value skips persistence and still shows an empty success
				// message and closes the form.
				switch (vmodotrabalho)
				{
					case (SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir):
						// Inserts using the code generated in Load.
						c.Novo();
						Msg = "Cliente Cadastrado com Sucesso.";
						break;
					case (SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar):
                        // Updates the record that CarregarDados loaded for vID, with the fields
                        // read from the form now replaced.
                        c.Editar();
						Msg = "Dados Atualizados com Sucesso.";
						break;
				}

				// The data is already saved locally at this point. A failed send only warns the
				// user, and the form still closes.
				if (vEnviar)
				{
					ExportarDados frmExportar = new ExportarDados();
					// With AutoStart and AutoClose set, the export form runs the send on its own.
					// ShowDialog blocks until it returns, and Exportado then reports the result.
					frmExportar.AutoClose = true;
					frmExportar.AutoStart = true;
					frmExportar.EnviarPacote = true;
					frmExportar.ExportarCliente = true;
					frmExportar.IdVendedor = Vendedor;
					SFVMobile.RegraNegocio.Dispositivo d = new SFVMobile.RegraNegocio.Dispositivo();
					d.CarregarDados();
					// The device is loaded fresh here so that its ID can be handed to the export
					// form.
					frmExportar.IdDispositivo = d.ID;
					frmExportar.ShowDialog();

					if (!frmExportar.Exportado)
					{
						MessageBox.Show("Não foi possível enviar os dados do cliente." + System.Environment.NewLine + "Tente novamente mais tarde.", "Cadastro de Cliente", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

					// Exportado is read before Close, while the dialog object is still in use.
					frmExportar.Close();
				}

				// This message is shown even after a failed send, because the local save already
				// succeeded.
				MessageBox.Show(Msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Close();
			}
			catch (System.Exception e)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
		}

#endregion

#region "DataSrouce"
		/// <summary>
		/// Binds the first table of Display(). Its "id" column is the integer that Salvar parses
		/// for the payment method.
		/// </summary>
		private void CarregarFormaPagamento()
		{
			try
			{
				SFVMobile.RegraNegocio.FormaPagamento FormPgto = new SFVMobile.RegraNegocio.FormaPagamento();
				FormaPagamento_comboBox.DataSource = FormPgto.Display().Tables[0];
				FormaPagamento_comboBox.DisplayMember = "descricao";
				FormaPagamento_comboBox.ValueMember = "id";
			}
			catch (System.Exception e)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
		}

        private void CarregarTipoPreco()
        {
            try
            {
                SFVMobile.RegraNegocio.TipoPreco TabPreco = new SFVMobile.RegraNegocio.TipoPreco();
                TipoPreco_comboBox.DataSource = TabPreco.Display().Tables[0];
                TipoPreco_comboBox.DisplayMember = "descricao";
                TipoPreco_comboBox.ValueMember = "id";
            }
            catch (System.Exception e)
            {
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
            }
        }
		
		/// <summary>
		/// Both DisplayMember and ValueMember are "regiao", so SelectedValue and Text hold the same
		/// string.
		/// </summary>
		private void CarregarRegioes()
		{
			try
			{
				Regiao_comboBox.DataSource = c.ListagemRegioes().Tables[0];
				Regiao_comboBox.DisplayMember = "regiao";
				Regiao_comboBox.ValueMember = "regiao";
			}
			catch (System.Exception e)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
			}
		}

		/// <summary>
		/// UF is a two-letter code, taken from the state combo's items or from the stored record.
		/// The "codigo" value member feeds both Salvar and PreencherCEP.
		/// </summary>
		private void CarregarMunicipios(string UF)
		{
			// An empty UF skips the reload, and the city combo keeps whatever it was bound to
			// before.
			if (UF != "")
			{
				try
				{
                    SFVMobile.RegraNegocio.Municipio mun = new SFVMobile.RegraNegocio.Municipio();
					Cidade_comboBox.DataSource = mun.CarregarMunicipio(UF).Tables[0];
					Cidade_comboBox.DisplayMember = "nome";
					Cidade_comboBox.ValueMember = "codigo";
				}
				catch (System.Exception e)
				{
					Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
				}
			}
		}
#endregion

#region "Utilitários"
		/// <summary>
		/// Fills the postal code only when the box is empty, so a value the user typed or loaded is
		/// never overwritten. The trailing "-" leaves the suffix for the user to type, for example
		/// "01000" becomes "01000-".
		/// </summary>
		private void PreencherCEP(int CodCidade)
		{
			if (CEP_textBox.Text == "")
			{
				try
				{
                    SFVMobile.RegraNegocio.Municipio m = new SFVMobile.RegraNegocio.Municipio();
					m.CarregarMunicipio(CodCidade);
					// CEP_textBox has MaxLength 9, which with five digits leaves room for the dash
					// and three more characters.
					CEP_textBox.Text = m.CEP.Trim() + "-";
				}
				catch (System.Exception e)
				{
					Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(e.Message));
				}
			}
		}

#endregion

#region "Eventos"

#region "Formulario"

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Salvar();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Fechar();
		}

		/// <summary>
		/// Reads ModoTrabalho, ID and ControladorSIP once. Changing them after the form is shown
		/// has no effect.
		/// </summary>
		private void CadastroCliente_Load(object sender, System.EventArgs e)
		{
			switch (vmodotrabalho)
			{
				case (SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir):

					// A refused device closes the form right away. Close is called inside Load, so
					// the code below this switch still runs.
					if (!c.HabilitaNovoCadastro())
					{
						MessageBox.Show("O Dispositivo não tem permissão para Cadastrar Novos Clientes ou o Limite de Cadastro foi atingido." + System.Environment.NewLine + "Entre em contato a Matriz.", "Cadastro Cliente", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.Close();
					}
					else
					{
						try
						{
							// The code is generated once per opening of the form. Codigo_textBox
							// is disabled, so the user cannot change it.
							Codigo_textBox.Text = c.GerarCodigo().ToString();
						}
						catch (System.Exception ex)
						{
							Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
						}
					}
					break;
				case (SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Editar):
					CarregarDados();
					break;
			}

			// Runs in both modes. Changing Enabled raises inputPanel1_EnabledChanged, which
			// reflows the panels.
			inputPanel1.Enabled = vfcSIP;
		}

		private void CadastroCliente_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Hides the soft keyboard when the form closes, whether by saving, cancelling or a
			// refused insert. If the keyboard was on, this also triggers the panel reflow.
			inputPanel1.Enabled = false;
		}
		
#endregion

#region "Sessões de Controle"

		/// <summary>
		/// The check runs on LostFocus, so the cities change only when the user leaves the combo.
		/// For example, a record loaded with SP sets vufcontrol to 25. Leaving with SP still
		/// selected does nothing, while choosing RJ (index 18) reloads the cities.
		/// </summary>
		private void UF_comboBox_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				// The cities are reloaded only when the state really changed. This stops a
				// re-focus from resetting the city the user chose.
				if ((UF_comboBox.SelectedIndex > -1) && (UF_comboBox.SelectedIndex != vufcontrol))
				{
					vufcontrol = UF_comboBox.SelectedIndex;
					// The item text is the two-letter code, which CarregarMunicipios takes as its
					// UF.
					CarregarMunicipios(UF_comboBox.Items[UF_comboBox.SelectedIndex].ToString());
					// Unlocks the city combo again after the no-state branch below disabled it.
					Cidade_comboBox.Enabled = true;
				}
				else if (UF_comboBox.SelectedIndex < 0)
				{
					// With no state selected, the city is locked and the CEP is cleared, so a
					// stale postal code is not kept.
					Cidade_comboBox.Enabled = false;
					CEP_textBox.Text = "";
				}
			}
			catch (System.Exception f)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(f.Message));
			}
		}

		/// <summary>
		/// PreencherCEP fills only an empty box, so moving to another city keeps a postal code that
		/// was already there.
		/// </summary>
		private void Cidade_comboBox_LostFocus(object sender, System.EventArgs e)
		{
			try
			{
				// When no city is selected, the CEP is left as it is.
				if (Cidade_comboBox.SelectedIndex > -1)
				{
					PreencherCEP(System.Int32.Parse(Cidade_comboBox.SelectedValue.ToString()));
				}
			}
			catch (System.Exception f)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(f.Message));
			}
		}
		
#endregion

#region "SIP"

		/// <summary>
		/// Fires whenever inputPanel1.Enabled changes: from Load, from Closing, or when the user
		/// toggles the keyboard.
		/// </summary>
		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Reflows Basepanel and Hackpanel when the soft input panel is shown or hidden, so
				// the scrolling fields are not covered.
				SIP.ToggleSIP(Basepanel, Hackpanel, inputPanel1);
			}
			catch (System.Exception f)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(f.Message));
			}
		}
		#endregion

#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns inputPanel1, which was created with this.components, so disposing it
			// releases the input panel.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ClienteBloqueadolabel = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.Codigo_textBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RazaoNome_textBox = new System.Windows.Forms.TextBox();
            this.FantasiaSobrenome_textBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CNPJCPF_textBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.InscEstadualRG_textBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.DataFundNasc_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.Endereco_textBox = new System.Windows.Forms.TextBox();
            this.Numero_textBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.UF_comboBox = new System.Windows.Forms.ComboBox();
            this.Cidade_comboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.CEP_textBox = new System.Windows.Forms.TextBox();
            this.Site_textBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Email_textBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.Telefone1_textBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.Telefone2_textBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.FormaPagamento_comboBox = new System.Windows.Forms.ComboBox();
            this.TipoPreco_comboBox = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.Regiao_comboBox = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.PedidoPadrao_checkBox = new System.Windows.Forms.CheckBox();
            this.ExibirPrecoAnterior_checkBox = new System.Windows.Forms.CheckBox();
            this.Obslabel = new System.Windows.Forms.Label();
            this.ObstextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.Bairro_textBox = new System.Windows.Forms.TextBox();
            this.Basepanel = new System.Windows.Forms.Panel();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.Hackpanel = new System.Windows.Forms.Panel();
            this.Basepanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Salvar";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Fechar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // ClienteBloqueadolabel
            // 
            this.ClienteBloqueadolabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ClienteBloqueadolabel.ForeColor = System.Drawing.Color.DarkRed;
            this.ClienteBloqueadolabel.Location = new System.Drawing.Point(0, 0);
            this.ClienteBloqueadolabel.Name = "ClienteBloqueadolabel";
            this.ClienteBloqueadolabel.Size = new System.Drawing.Size(217, 0);
            this.ClienteBloqueadolabel.Text = "Cliente Bloqueado";
            this.ClienteBloqueadolabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label20
            // 
            this.label20.Dock = System.Windows.Forms.DockStyle.Top;
            this.label20.Location = new System.Drawing.Point(0, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(217, 16);
            this.label20.Text = "Código";
            // 
            // Codigo_textBox
            // 
            this.Codigo_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Codigo_textBox.Enabled = false;
            this.Codigo_textBox.Location = new System.Drawing.Point(0, 16);
            this.Codigo_textBox.Name = "Codigo_textBox";
            this.Codigo_textBox.Size = new System.Drawing.Size(217, 21);
            this.Codigo_textBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 30);
            this.label1.Text = "\r\nRazão Social / Nome";
            // 
            // RazaoNome_textBox
            // 
            this.RazaoNome_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.RazaoNome_textBox.Location = new System.Drawing.Point(0, 67);
            this.RazaoNome_textBox.MaxLength = 120;
            this.RazaoNome_textBox.Name = "RazaoNome_textBox";
            this.RazaoNome_textBox.Size = new System.Drawing.Size(217, 21);
            this.RazaoNome_textBox.TabIndex = 1;
            // 
            // FantasiaSobrenome_textBox
            // 
            this.FantasiaSobrenome_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.FantasiaSobrenome_textBox.Location = new System.Drawing.Point(0, 118);
            this.FantasiaSobrenome_textBox.MaxLength = 120;
            this.FantasiaSobrenome_textBox.Name = "FantasiaSobrenome_textBox";
            this.FantasiaSobrenome_textBox.Size = new System.Drawing.Size(217, 21);
            this.FantasiaSobrenome_textBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 30);
            this.label2.Text = "\r\nNome Fantasia / Apelido";
            // 
            // CNPJCPF_textBox
            // 
            this.CNPJCPF_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CNPJCPF_textBox.Location = new System.Drawing.Point(0, 169);
            this.CNPJCPF_textBox.MaxLength = 18;
            this.CNPJCPF_textBox.Name = "CNPJCPF_textBox";
            this.CNPJCPF_textBox.Size = new System.Drawing.Size(217, 21);
            this.CNPJCPF_textBox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 139);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 30);
            this.label3.Text = "\r\nCNPJ / CPF (Somente Números)";
            // 
            // InscEstadualRG_textBox
            // 
            this.InscEstadualRG_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.InscEstadualRG_textBox.Location = new System.Drawing.Point(0, 220);
            this.InscEstadualRG_textBox.MaxLength = 18;
            this.InscEstadualRG_textBox.Name = "InscEstadualRG_textBox";
            this.InscEstadualRG_textBox.Size = new System.Drawing.Size(217, 21);
            this.InscEstadualRG_textBox.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 190);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 30);
            this.label4.Text = "\r\nInsc. Estadual / RG";
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(0, 241);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 30);
            this.label5.Text = "\r\nData Fundação / Data Nascimento";
            // 
            // DataFundNasc_dateTimePicker
            // 
            this.DataFundNasc_dateTimePicker.CustomFormat = "dd/MM/yyyy";
            this.DataFundNasc_dateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataFundNasc_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DataFundNasc_dateTimePicker.Location = new System.Drawing.Point(0, 271);
            this.DataFundNasc_dateTimePicker.Name = "DataFundNasc_dateTimePicker";
            this.DataFundNasc_dateTimePicker.Size = new System.Drawing.Size(217, 22);
            this.DataFundNasc_dateTimePicker.TabIndex = 6;
            this.DataFundNasc_dateTimePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(0, 293);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(217, 30);
            this.label6.Text = "\r\nEndereço";
            // 
            // Endereco_textBox
            // 
            this.Endereco_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Endereco_textBox.Location = new System.Drawing.Point(0, 323);
            this.Endereco_textBox.MaxLength = 120;
            this.Endereco_textBox.Name = "Endereco_textBox";
            this.Endereco_textBox.Size = new System.Drawing.Size(217, 21);
            this.Endereco_textBox.TabIndex = 7;
            // 
            // Numero_textBox
            // 
            this.Numero_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Numero_textBox.Location = new System.Drawing.Point(0, 374);
            this.Numero_textBox.MaxLength = 20;
            this.Numero_textBox.Name = "Numero_textBox";
            this.Numero_textBox.Size = new System.Drawing.Size(217, 21);
            this.Numero_textBox.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(0, 344);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(217, 30);
            this.label7.Text = "\r\nNúmero";
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(0, 446);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(217, 30);
            this.label8.Text = "\r\nEstado";
            // 
            // UF_comboBox
            // 
            this.UF_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.UF_comboBox.Items.Add("AC");
            this.UF_comboBox.Items.Add("AL");
            this.UF_comboBox.Items.Add("AM");
            this.UF_comboBox.Items.Add("AP");
            this.UF_comboBox.Items.Add("BA");
            this.UF_comboBox.Items.Add("CE");
            this.UF_comboBox.Items.Add("DF");
            this.UF_comboBox.Items.Add("ES");
            this.UF_comboBox.Items.Add("GO");
            this.UF_comboBox.Items.Add("MA");
            this.UF_comboBox.Items.Add("MG");
            this.UF_comboBox.Items.Add("MS");
            this.UF_comboBox.Items.Add("MT");
            this.UF_comboBox.Items.Add("PA");
            this.UF_comboBox.Items.Add("PB");
            this.UF_comboBox.Items.Add("PE");
            this.UF_comboBox.Items.Add("PI");
            this.UF_comboBox.Items.Add("PR");
            this.UF_comboBox.Items.Add("RJ");
            this.UF_comboBox.Items.Add("RN");
            this.UF_comboBox.Items.Add("RO");
            this.UF_comboBox.Items.Add("RR");
            this.UF_comboBox.Items.Add("RS");
            this.UF_comboBox.Items.Add("SC");
            this.UF_comboBox.Items.Add("SE");
            this.UF_comboBox.Items.Add("SP");
            this.UF_comboBox.Items.Add("TO");
            this.UF_comboBox.Location = new System.Drawing.Point(0, 476);
            this.UF_comboBox.Name = "UF_comboBox";
            this.UF_comboBox.Size = new System.Drawing.Size(217, 22);
            this.UF_comboBox.TabIndex = 10;
            this.UF_comboBox.LostFocus += new System.EventHandler(this.UF_comboBox_LostFocus);
            // 
            // Cidade_comboBox
            // 
            this.Cidade_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Cidade_comboBox.Location = new System.Drawing.Point(0, 528);
            this.Cidade_comboBox.Name = "Cidade_comboBox";
            this.Cidade_comboBox.Size = new System.Drawing.Size(217, 22);
            this.Cidade_comboBox.TabIndex = 11;
            this.Cidade_comboBox.LostFocus += new System.EventHandler(this.Cidade_comboBox_LostFocus);
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(0, 498);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(217, 30);
            this.label9.Text = "\r\nCidade";
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(0, 550);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(217, 30);
            this.label10.Text = "\r\nCEP";
            // 
            // CEP_textBox
            // 
            this.CEP_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CEP_textBox.Location = new System.Drawing.Point(0, 580);
            this.CEP_textBox.MaxLength = 9;
            this.CEP_textBox.Name = "CEP_textBox";
            this.CEP_textBox.Size = new System.Drawing.Size(217, 21);
            this.CEP_textBox.TabIndex = 12;
            // 
            // Site_textBox
            // 
            this.Site_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Site_textBox.Location = new System.Drawing.Point(0, 631);
            this.Site_textBox.MaxLength = 80;
            this.Site_textBox.Name = "Site_textBox";
            this.Site_textBox.Size = new System.Drawing.Size(217, 21);
            this.Site_textBox.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(0, 601);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(217, 30);
            this.label11.Text = "\r\nSite";
            // 
            // Email_textBox
            // 
            this.Email_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Email_textBox.Location = new System.Drawing.Point(0, 682);
            this.Email_textBox.MaxLength = 60;
            this.Email_textBox.Name = "Email_textBox";
            this.Email_textBox.Size = new System.Drawing.Size(217, 21);
            this.Email_textBox.TabIndex = 14;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(0, 652);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(217, 30);
            this.label12.Text = "\r\nE-mail";
            // 
            // Telefone1_textBox
            // 
            this.Telefone1_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Telefone1_textBox.Location = new System.Drawing.Point(0, 733);
            this.Telefone1_textBox.MaxLength = 17;
            this.Telefone1_textBox.Name = "Telefone1_textBox";
            this.Telefone1_textBox.Size = new System.Drawing.Size(217, 21);
            this.Telefone1_textBox.TabIndex = 15;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Location = new System.Drawing.Point(0, 703);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(217, 30);
            this.label13.Text = "\r\nTelefone Principal";
            // 
            // Telefone2_textBox
            // 
            this.Telefone2_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Telefone2_textBox.Location = new System.Drawing.Point(0, 784);
            this.Telefone2_textBox.MaxLength = 17;
            this.Telefone2_textBox.Name = "Telefone2_textBox";
            this.Telefone2_textBox.Size = new System.Drawing.Size(217, 21);
            this.Telefone2_textBox.TabIndex = 16;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(0, 754);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(217, 30);
            this.label14.Text = "\r\nTelefone Secundário";
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Top;
            this.label15.Location = new System.Drawing.Point(0, 805);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(217, 30);
            this.label15.Text = "\r\nForma Pagamento";
            // 
            // FormaPagamento_comboBox
            // 
            this.FormaPagamento_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.FormaPagamento_comboBox.Location = new System.Drawing.Point(0, 835);
            this.FormaPagamento_comboBox.Name = "FormaPagamento_comboBox";
            this.FormaPagamento_comboBox.Size = new System.Drawing.Size(217, 22);
            this.FormaPagamento_comboBox.TabIndex = 17;
            // 
            // TipoPreco_comboBox
            // 
            this.TipoPreco_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.TipoPreco_comboBox.Location = new System.Drawing.Point(0, 887);
            this.TipoPreco_comboBox.Name = "TipoPreco_comboBox";
            this.TipoPreco_comboBox.Size = new System.Drawing.Size(217, 22);
            this.TipoPreco_comboBox.TabIndex = 18;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.Location = new System.Drawing.Point(0, 857);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(217, 30);
            this.label16.Text = "\r\nTipo Preço";
            // 
            // Regiao_comboBox
            // 
            this.Regiao_comboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Regiao_comboBox.Location = new System.Drawing.Point(0, 939);
            this.Regiao_comboBox.Name = "Regiao_comboBox";
            this.Regiao_comboBox.Size = new System.Drawing.Size(217, 22);
            this.Regiao_comboBox.TabIndex = 19;
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.Location = new System.Drawing.Point(0, 909);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(217, 30);
            this.label17.Text = "\r\nRegião";
            // 
            // PedidoPadrao_checkBox
            // 
            this.PedidoPadrao_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PedidoPadrao_checkBox.Location = new System.Drawing.Point(0, 961);
            this.PedidoPadrao_checkBox.Name = "PedidoPadrao_checkBox";
            this.PedidoPadrao_checkBox.Size = new System.Drawing.Size(217, 27);
            this.PedidoPadrao_checkBox.TabIndex = 20;
            this.PedidoPadrao_checkBox.Text = "Usar Pedido Padrão";
            // 
            // ExibirPrecoAnterior_checkBox
            // 
            this.ExibirPrecoAnterior_checkBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ExibirPrecoAnterior_checkBox.Font = new System.Drawing.Font("Segoe Condensed", 9F, System.Drawing.FontStyle.Regular);
            this.ExibirPrecoAnterior_checkBox.Location = new System.Drawing.Point(0, 988);
            this.ExibirPrecoAnterior_checkBox.Name = "ExibirPrecoAnterior_checkBox";
            this.ExibirPrecoAnterior_checkBox.Size = new System.Drawing.Size(217, 27);
            this.ExibirPrecoAnterior_checkBox.TabIndex = 21;
            this.ExibirPrecoAnterior_checkBox.Text = "Exibir Preço de Venda Anterior";
            // 
            // Obslabel
            // 
            this.Obslabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Obslabel.Location = new System.Drawing.Point(0, 1015);
            this.Obslabel.Name = "Obslabel";
            this.Obslabel.Size = new System.Drawing.Size(217, 30);
            this.Obslabel.Text = "\r\nObservações";
            this.Obslabel.Visible = false;
            // 
            // ObstextBox
            // 
            this.ObstextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ObstextBox.Location = new System.Drawing.Point(0, 1045);
            this.ObstextBox.Multiline = true;
            this.ObstextBox.Name = "ObstextBox";
            this.ObstextBox.ReadOnly = true;
            this.ObstextBox.Size = new System.Drawing.Size(217, 136);
            this.ObstextBox.TabIndex = 22;
            this.ObstextBox.Visible = false;
            // 
            // label18
            // 
            this.label18.Dock = System.Windows.Forms.DockStyle.Top;
            this.label18.Location = new System.Drawing.Point(0, 395);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(217, 30);
            this.label18.Text = "\r\nBairro";
            // 
            // Bairro_textBox
            // 
            this.Bairro_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Bairro_textBox.Location = new System.Drawing.Point(0, 425);
            this.Bairro_textBox.MaxLength = 30;
            this.Bairro_textBox.Name = "Bairro_textBox";
            this.Bairro_textBox.Size = new System.Drawing.Size(217, 21);
            this.Bairro_textBox.TabIndex = 9;
            // 
            // Basepanel
            // 
            this.Basepanel.AutoScroll = true;
            this.Basepanel.Controls.Add(this.ObstextBox);
            this.Basepanel.Controls.Add(this.Obslabel);
            this.Basepanel.Controls.Add(this.ExibirPrecoAnterior_checkBox);
            this.Basepanel.Controls.Add(this.PedidoPadrao_checkBox);
            this.Basepanel.Controls.Add(this.Regiao_comboBox);
            this.Basepanel.Controls.Add(this.label17);
            this.Basepanel.Controls.Add(this.TipoPreco_comboBox);
            this.Basepanel.Controls.Add(this.label16);
            this.Basepanel.Controls.Add(this.FormaPagamento_comboBox);
            this.Basepanel.Controls.Add(this.label15);
            this.Basepanel.Controls.Add(this.Telefone2_textBox);
            this.Basepanel.Controls.Add(this.label14);
            this.Basepanel.Controls.Add(this.Telefone1_textBox);
            this.Basepanel.Controls.Add(this.label13);
            this.Basepanel.Controls.Add(this.Email_textBox);
            this.Basepanel.Controls.Add(this.label12);
            this.Basepanel.Controls.Add(this.Site_textBox);
            this.Basepanel.Controls.Add(this.label11);
            this.Basepanel.Controls.Add(this.CEP_textBox);
            this.Basepanel.Controls.Add(this.label10);
            this.Basepanel.Controls.Add(this.Cidade_comboBox);
            this.Basepanel.Controls.Add(this.label9);
            this.Basepanel.Controls.Add(this.UF_comboBox);
            this.Basepanel.Controls.Add(this.label8);
            this.Basepanel.Controls.Add(this.Bairro_textBox);
            this.Basepanel.Controls.Add(this.label18);
            this.Basepanel.Controls.Add(this.Numero_textBox);
            this.Basepanel.Controls.Add(this.label7);
            this.Basepanel.Controls.Add(this.Endereco_textBox);
            this.Basepanel.Controls.Add(this.label6);
            this.Basepanel.Controls.Add(this.DataFundNasc_dateTimePicker);
            this.Basepanel.Controls.Add(this.label5);
            this.Basepanel.Controls.Add(this.InscEstadualRG_textBox);
            this.Basepanel.Controls.Add(this.label4);
            this.Basepanel.Controls.Add(this.CNPJCPF_textBox);
            this.Basepanel.Controls.Add(this.label3);
            this.Basepanel.Controls.Add(this.FantasiaSobrenome_textBox);
            this.Basepanel.Controls.Add(this.label2);
            this.Basepanel.Controls.Add(this.RazaoNome_textBox);
            this.Basepanel.Controls.Add(this.label1);
            this.Basepanel.Controls.Add(this.Codigo_textBox);
            this.Basepanel.Controls.Add(this.label20);
            this.Basepanel.Controls.Add(this.ClienteBloqueadolabel);
            this.Basepanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Basepanel.Location = new System.Drawing.Point(0, 0);
            this.Basepanel.Name = "Basepanel";
            this.Basepanel.Size = new System.Drawing.Size(230, 266);
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // Hackpanel
            // 
            this.Hackpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Hackpanel.Location = new System.Drawing.Point(0, 266);
            this.Hackpanel.Name = "Hackpanel";
            this.Hackpanel.Size = new System.Drawing.Size(230, 0);
            // 
            // CadastroCliente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(230, 266);
            this.ControlBox = false;
            this.Controls.Add(this.Hackpanel);
            this.Controls.Add(this.Basepanel);
            this.Menu = this.mainMenu1;
            this.Name = "CadastroCliente";
            this.Text = "Cadastro Cliente";
            this.Load += new System.EventHandler(this.CadastroCliente_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CadastroCliente_Closing);
            this.Basepanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion
    }
}
