/*
 * A dialog that asks for a device code. On load the text box is prefilled with the code returned
 * by `Dispositivo().CodigoDispositivoAtivo()`, and the soft input panel is enabled. OK parses the
 * text into `CodigoDispositivo`, and closing the form disables the panel again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SFVMobile.RegraNegocio;


namespace SFVMobile.Mobile5
{
	/// <summary>
	/// Summary description for EscolherDispositivo.
	/// </summary>
	public class EscolherDispositivo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Stays 0 until OK is chosen with non-empty text, and is also set to 0 when that text is
		/// not a valid integer.
		/// </summary>
		private int vid=0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.TextBox textBox1;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region propriedades

		public int CodigoDispositivo  
		{
			get{            
				return this.vid;            
			}			
		}


		#endregion
		public EscolherDispositivo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "OK";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 30);
			this.label1.Text = "Informe o Código do Dispositivo";
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point(0, 30);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(240, 21);
			this.textBox1.TabIndex = 1;
			// 
			// EscolherDispositivo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 266);
			this.ControlBox = false;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "EscolherDispositivo";
			this.Text = "Escolher Dispositivo";
			this.Load += new System.EventHandler(this.EscolherDispositivo_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EscolherDispositivo_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Empty text keeps the dialog open with a message. Any other text always closes with
			// OK, even when parsing fails: "42" gives 42, while "4a" or " " gives 0.
			if (this.textBox1.Text!=string.Empty)
			{
				try
				{
						this.vid=int.Parse(this.textBox1.Text);
				}
				catch 
				{
						this.vid=0;
				}
				
				// Setting `DialogResult` on a modal form closes it.
				this.DialogResult=DialogResult.OK;
			}
			else
			{
				MessageBox.Show("Informe o Código do Dispositivo.");
			}
		}

		private void EscolherDispositivo_Load(object sender, System.EventArgs e)
		{
			try 
			{
				this.textBox1.Text=new Dispositivo().CodigoDispositivoAtivo().ToString();
				// Selecting the whole prefilled code lets typing replace it at once.
				this.textBox1.SelectAll();
				inputPanel1.Enabled = true;
			}
			catch (Exception ex)
			{
				// On failure the error is shown and the text box stays empty.
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(ex.Message));
			}
		}

		private void EscolherDispositivo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Hides the soft input panel as the form closes.
			inputPanel1.Enabled = false;
		}

	
	}
}
