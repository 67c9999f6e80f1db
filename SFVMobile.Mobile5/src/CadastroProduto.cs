/*
 * Shows one product's details in a form with read-only text boxes. The caller sets CodigoInterno,
 * which stores the ID in vID, before the form loads. When the Load event fires, CarreagarDados
 * passes vID to c.CarregarDados and copies the loaded values into the boxes. Numeric values are
 * shown with two decimals and a comma separator. The "Fechar" menu item closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SFVMobile.Mobile5
{
	public class CadastroProduto : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created once per form. CarreagarDados loads it with vID and then reads its properties
		/// into the text boxes.
		/// </summary>
		SFVMobile.RegraNegocio.Produtos c = new SFVMobile.RegraNegocio.Produtos();
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox CodigoInterno_textBox;
        private System.Windows.Forms.TextBox CodigoBarras_textBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox Descricao_textBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox Unidade_textBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox Especificacoes_textBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Grupo_textBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox SubGrupo_textBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox ColetivoValor_textBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ColetivoQTD_textBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox Departamento_textBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Setor_textBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox PrecoVista_textBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox PrecoPrazo_textBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox PrecoMinimo_textBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox PrecoAtacado_textBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox PrecoPromocao_textBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox Referencia_textBox;
        private System.Windows.Forms.Label label17;
  
    	/// <summary>
    	/// ---------------------------CONSTRUTOR---------------------------
    	/// </summary>
		public CadastroProduto()
		{
			InitializeComponent();
		}
        #region Métodos

        /// <summary>
        /// Called only from the "Fechar" menu handler, because ControlBox is false and the form has
        /// no title-bar close button.
        /// </summary>
        private void Fechar()
        {
            this.Close();
        }

        /// <summary>
        /// The load call must come first, because every assignment after it reads the values it has
        /// just filled in.
        /// </summary>
        private void CarreagarDados()
        {
            try
            {
                c.CarregarDados(this.vID);

                this.CodigoInterno_textBox.Text = Convert.ToString(c.CodigoInterno);
                this.CodigoBarras_textBox.Text = c.CodigoBarras;
                this.Descricao_textBox.Text = c.Descricao;
                this.Unidade_textBox.Text = c.Unidade;
                this.Referencia_textBox.Text = c.Referencia;
                this.Especificacoes_textBox.Text = c.Especificacoes;
                this.Grupo_textBox.Text = c.Grupo;
                this.SubGrupo_textBox.Text = c.SubGrupo;
                // "f2" rounds to two decimals, and any dot becomes a comma. For example, 12.5
                // formats as "12.50" and is shown as "12,50". If the current culture already uses
                // a comma, Replace finds nothing to change.
                this.ColetivoValor_textBox.Text = c.ColetivoValor.ToString("f2").Replace(".",",");
                this.ColetivoQTD_textBox.Text = c.ColetivoQuantidade.ToString("f2").Replace(".", ",");
                this.Departamento_textBox.Text = c.Departamento;
                this.Setor_textBox.Text = c.Setor;
                this.PrecoVista_textBox.Text = c.PrecoVista.ToString("f2").Replace(".", ",");
                this.PrecoPrazo_textBox.Text = c.PrecoPrazo.ToString("f2").Replace(".", ",");
                this.PrecoMinimo_textBox.Text = c.PrecoMinimo.ToString("f2").Replace(".", ",");
                this.PrecoAtacado_textBox.Text = c.PrecoAtacado.ToString("f2").Replace(".", ",");
                this.PrecoPromocao_textBox.Text = c.PrecoPromocao.ToString("f2").Replace(".", ",");

                // After filling the boxes, focus goes to the first box, which is docked at the top
                // of the scrolling form.
                this.CodigoInterno_textBox.Focus();
            }
            catch (Exception ex)
            {
                // Any exception from loading or formatting is caught here, and its message is
                // translated and shown. Boxes assigned before the failing line keep their new
                // text, so the form can open partly filled.
                Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
            }
        }
        #endregion
        #region Propriedades
        /// <summary>
        /// Holds 0 until the caller sets CodigoInterno. It must be set before Load, because
        /// CarreagarDados reads it only once, at that point.
        /// </summary>
        private int vID;
        /// <summary>
        /// The value is only stored here. Nothing is loaded until the form's Load event runs.
        /// </summary>
        public int CodigoInterno
        {
            get { return vID; }
            set { vID = value; }
        }
        #endregion

        #region Eventos
        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.Fechar();
        }

        /// <summary>
        /// Load fires once, before the form is first shown, so each form instance loads its product
        /// a single time.
        /// </summary>
        private void CadastroProduto_Load(object sender, EventArgs e)
        {
            this.CarreagarDados();
        }
        #endregion
        #region Dispose
		/// <summary>
		/// Disposes the container only when it was created, then lets the base Form release its
		/// controls.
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
		#endregion Dispose
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.CodigoInterno_textBox = new System.Windows.Forms.TextBox();
            this.CodigoBarras_textBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Descricao_textBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Unidade_textBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.Especificacoes_textBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.Grupo_textBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SubGrupo_textBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ColetivoValor_textBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ColetivoQTD_textBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.Departamento_textBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.Setor_textBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.PrecoVista_textBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.PrecoPrazo_textBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.PrecoMinimo_textBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.PrecoAtacado_textBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.PrecoPromocao_textBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.Referencia_textBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Fechar";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(217, 30);
            this.label1.Text = "Código Interno";
            // 
            // CodigoInterno_textBox
            // 
            this.CodigoInterno_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CodigoInterno_textBox.Location = new System.Drawing.Point(0, 30);
            this.CodigoInterno_textBox.Name = "CodigoInterno_textBox";
            this.CodigoInterno_textBox.ReadOnly = true;
            this.CodigoInterno_textBox.Size = new System.Drawing.Size(217, 21);
            this.CodigoInterno_textBox.TabIndex = 1;
            // 
            // CodigoBarras_textBox
            // 
            this.CodigoBarras_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CodigoBarras_textBox.Location = new System.Drawing.Point(0, 81);
            this.CodigoBarras_textBox.Name = "CodigoBarras_textBox";
            this.CodigoBarras_textBox.ReadOnly = true;
            this.CodigoBarras_textBox.Size = new System.Drawing.Size(217, 21);
            this.CodigoBarras_textBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(217, 30);
            this.label2.Text = "Código de Barras";
            // 
            // Descricao_textBox
            // 
            this.Descricao_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Descricao_textBox.Location = new System.Drawing.Point(0, 132);
            this.Descricao_textBox.Name = "Descricao_textBox";
            this.Descricao_textBox.ReadOnly = true;
            this.Descricao_textBox.Size = new System.Drawing.Size(217, 21);
            this.Descricao_textBox.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.Location = new System.Drawing.Point(0, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 30);
            this.label3.Text = "Descrição";
            // 
            // Unidade_textBox
            // 
            this.Unidade_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Unidade_textBox.Location = new System.Drawing.Point(0, 183);
            this.Unidade_textBox.Name = "Unidade_textBox";
            this.Unidade_textBox.ReadOnly = true;
            this.Unidade_textBox.Size = new System.Drawing.Size(217, 21);
            this.Unidade_textBox.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 30);
            this.label4.Text = "Unidade";
            // 
            // Especificacoes_textBox
            // 
            this.Especificacoes_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Especificacoes_textBox.Location = new System.Drawing.Point(0, 285);
            this.Especificacoes_textBox.Multiline = true;
            this.Especificacoes_textBox.Name = "Especificacoes_textBox";
            this.Especificacoes_textBox.ReadOnly = true;
            this.Especificacoes_textBox.Size = new System.Drawing.Size(217, 30);
            this.Especificacoes_textBox.TabIndex = 12;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Top;
            this.label5.Location = new System.Drawing.Point(0, 255);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 30);
            this.label5.Text = "Especificações";
            // 
            // Grupo_textBox
            // 
            this.Grupo_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Grupo_textBox.Location = new System.Drawing.Point(0, 345);
            this.Grupo_textBox.Name = "Grupo_textBox";
            this.Grupo_textBox.ReadOnly = true;
            this.Grupo_textBox.Size = new System.Drawing.Size(217, 21);
            this.Grupo_textBox.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Location = new System.Drawing.Point(0, 315);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(217, 30);
            this.label6.Text = "Grupo";
            // 
            // SubGrupo_textBox
            // 
            this.SubGrupo_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.SubGrupo_textBox.Location = new System.Drawing.Point(0, 396);
            this.SubGrupo_textBox.Name = "SubGrupo_textBox";
            this.SubGrupo_textBox.ReadOnly = true;
            this.SubGrupo_textBox.Size = new System.Drawing.Size(217, 21);
            this.SubGrupo_textBox.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Top;
            this.label7.Location = new System.Drawing.Point(0, 366);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(217, 30);
            this.label7.Text = "Sub Grupo";
            // 
            // ColetivoValor_textBox
            // 
            this.ColetivoValor_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ColetivoValor_textBox.Location = new System.Drawing.Point(0, 447);
            this.ColetivoValor_textBox.Name = "ColetivoValor_textBox";
            this.ColetivoValor_textBox.ReadOnly = true;
            this.ColetivoValor_textBox.Size = new System.Drawing.Size(217, 21);
            this.ColetivoValor_textBox.TabIndex = 21;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Top;
            this.label8.Location = new System.Drawing.Point(0, 417);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(217, 30);
            this.label8.Text = "Valor Fardo/Caixa";
            // 
            // ColetivoQTD_textBox
            // 
            this.ColetivoQTD_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ColetivoQTD_textBox.Location = new System.Drawing.Point(0, 498);
            this.ColetivoQTD_textBox.Name = "ColetivoQTD_textBox";
            this.ColetivoQTD_textBox.ReadOnly = true;
            this.ColetivoQTD_textBox.Size = new System.Drawing.Size(217, 21);
            this.ColetivoQTD_textBox.TabIndex = 24;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Top;
            this.label9.Location = new System.Drawing.Point(0, 468);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(217, 30);
            this.label9.Text = "Quantidade Fardo/Caixa";
            // 
            // Departamento_textBox
            // 
            this.Departamento_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Departamento_textBox.Location = new System.Drawing.Point(0, 549);
            this.Departamento_textBox.Name = "Departamento_textBox";
            this.Departamento_textBox.ReadOnly = true;
            this.Departamento_textBox.Size = new System.Drawing.Size(217, 21);
            this.Departamento_textBox.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Top;
            this.label10.Location = new System.Drawing.Point(0, 519);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(217, 30);
            this.label10.Text = "Departamento";
            // 
            // Setor_textBox
            // 
            this.Setor_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Setor_textBox.Location = new System.Drawing.Point(0, 600);
            this.Setor_textBox.Name = "Setor_textBox";
            this.Setor_textBox.ReadOnly = true;
            this.Setor_textBox.Size = new System.Drawing.Size(217, 21);
            this.Setor_textBox.TabIndex = 30;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Location = new System.Drawing.Point(0, 570);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(217, 30);
            this.label11.Text = "Setor";
            // 
            // PrecoVista_textBox
            // 
            this.PrecoVista_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoVista_textBox.Location = new System.Drawing.Point(0, 651);
            this.PrecoVista_textBox.Name = "PrecoVista_textBox";
            this.PrecoVista_textBox.ReadOnly = true;
            this.PrecoVista_textBox.Size = new System.Drawing.Size(217, 21);
            this.PrecoVista_textBox.TabIndex = 33;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(0, 621);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(217, 30);
            this.label12.Text = "Preço à Vista";
            // 
            // PrecoPrazo_textBox
            // 
            this.PrecoPrazo_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoPrazo_textBox.Location = new System.Drawing.Point(0, 702);
            this.PrecoPrazo_textBox.Name = "PrecoPrazo_textBox";
            this.PrecoPrazo_textBox.ReadOnly = true;
            this.PrecoPrazo_textBox.Size = new System.Drawing.Size(217, 21);
            this.PrecoPrazo_textBox.TabIndex = 36;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Location = new System.Drawing.Point(0, 672);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(217, 30);
            this.label13.Text = "Preço à Prazo";
            // 
            // PrecoMinimo_textBox
            // 
            this.PrecoMinimo_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoMinimo_textBox.Location = new System.Drawing.Point(0, 753);
            this.PrecoMinimo_textBox.Name = "PrecoMinimo_textBox";
            this.PrecoMinimo_textBox.ReadOnly = true;
            this.PrecoMinimo_textBox.Size = new System.Drawing.Size(217, 21);
            this.PrecoMinimo_textBox.TabIndex = 39;
            // 
            // label14
            // 
            this.label14.Dock = System.Windows.Forms.DockStyle.Top;
            this.label14.Location = new System.Drawing.Point(0, 723);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(217, 30);
            this.label14.Text = "Preço Mínimo";
            // 
            // PrecoAtacado_textBox
            // 
            this.PrecoAtacado_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoAtacado_textBox.Location = new System.Drawing.Point(0, 804);
            this.PrecoAtacado_textBox.Name = "PrecoAtacado_textBox";
            this.PrecoAtacado_textBox.ReadOnly = true;
            this.PrecoAtacado_textBox.Size = new System.Drawing.Size(217, 21);
            this.PrecoAtacado_textBox.TabIndex = 42;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Top;
            this.label15.Location = new System.Drawing.Point(0, 774);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(217, 30);
            this.label15.Text = "Preço de Atacado";
            // 
            // PrecoPromocao_textBox
            // 
            this.PrecoPromocao_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.PrecoPromocao_textBox.Location = new System.Drawing.Point(0, 855);
            this.PrecoPromocao_textBox.Name = "PrecoPromocao_textBox";
            this.PrecoPromocao_textBox.ReadOnly = true;
            this.PrecoPromocao_textBox.Size = new System.Drawing.Size(217, 21);
            this.PrecoPromocao_textBox.TabIndex = 45;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Top;
            this.label16.Location = new System.Drawing.Point(0, 825);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(217, 30);
            this.label16.Text = "Preço Promoção";
            // 
            // Referencia_textBox
            // 
            this.Referencia_textBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.Referencia_textBox.Location = new System.Drawing.Point(0, 234);
            this.Referencia_textBox.Name = "Referencia_textBox";
            this.Referencia_textBox.ReadOnly = true;
            this.Referencia_textBox.Size = new System.Drawing.Size(217, 21);
            this.Referencia_textBox.TabIndex = 10;
            // 
            // label17
            // 
            this.label17.Dock = System.Windows.Forms.DockStyle.Top;
            this.label17.Location = new System.Drawing.Point(0, 204);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(217, 30);
            this.label17.Text = "Referência";
            // 
            // CadastroProduto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(230, 266);
            this.ControlBox = false;
            this.Controls.Add(this.PrecoPromocao_textBox);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.PrecoAtacado_textBox);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.PrecoMinimo_textBox);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.PrecoPrazo_textBox);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.PrecoVista_textBox);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.Setor_textBox);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.Departamento_textBox);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.ColetivoQTD_textBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ColetivoValor_textBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.SubGrupo_textBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.Grupo_textBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.Especificacoes_textBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Referencia_textBox);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.Unidade_textBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Descricao_textBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CodigoBarras_textBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CodigoInterno_textBox);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "CadastroProduto";
            this.Text = "Cadastro Produto";
            this.Load += new System.EventHandler(this.CadastroProduto_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
