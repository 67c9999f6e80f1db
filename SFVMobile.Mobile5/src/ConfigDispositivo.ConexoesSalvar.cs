using System;
using System.Windows.Forms;
using OpenNETCF.Net;
using SFVMobile.RegraNegocio;

namespace SFVMobile.Mobile5
{
	/// <summary>
	/// The rest of ConfigDispositivo (see ConfigDispositivo.Tela.cs): the preferred-connection list
	/// and the saving of the screen's values.
	/// </summary>
	public partial class ConfigDispositivo
	{
		/// <summary>
		/// Lists the connections by description and selects the device's preferred one; Salvar finds
		/// its Guid again by the description.
		/// </summary>
		private void CarregarConexoes()
		{
			Conexoes cnx = new Conexoes();
			foreach (DestinationInfo d in cnx.ListagemConexoes)
			{
				// Only the descriptions are listed. Salvar maps the chosen text back to a Guid by
				// description, so connections with equal descriptions cannot be told apart.
				this.ConexaoPreferencialcomboBox.Items.Add(d.Description);
			}
			DestinationInfo preferencial = cnx.InfoConexaoPelaGUID(this.dsp.GuidConexaoRede);
			// With no match the combo text stays empty, and Salvar then keeps the stored Guid.
			if (preferencial != null) this.ConexaoPreferencialcomboBox.Text = preferencial.Description;
		}

		/// <summary>
		/// Writes the screen's values back into dsp, loaded by CarregarDados, and updates the row.
		/// </summary>
		private void Salvar()
		{
			try
			{
				this.dsp.CadastrarCliente = this.CadCli_checkBox.Checked;
				this.dsp.EnviarCadastroCliente = this.EnviarCliente_checkBox.Checked;
				this.dsp.EditarCadastroCliente = this.EditarCadastro_checkBox.Checked;
				this.dsp.PadraoPedido = this.PedidoPadrao_checkBox.Checked;
				this.dsp.PedidoClienteBloqueado = this.PedidoClienteBloqueado_checkBox.Checked;
				this.dsp.PedidoClienteLimiteExcedido = this.PedidoClienteLimiteExcedido_checkBox.Checked;
				this.dsp.DescontoItemPedido = this.DescontoItemcheckBox.Checked;
				this.dsp.DescontoFinalPedido = this.DescontoFinalPedido_checkBox.Checked;
				this.dsp.EnviarPedido = this.EnviarPedidoFinalizacao_checkBox.Checked;
				this.dsp.EditarPedido = this.EditarPedidoEnvio_checkBox.Checked;
				this.dsp.ExibirListaPrecoAnteriorPedido = this.ExibirListaPrecoAnterior_checkBox.Checked;
				this.dsp.UsarSomenteValoresFixados = this.UsarSomenteValoresFixados_checkBox.Checked;
				this.dsp.UsarPedidoProdutoQuantidadePreco = this.UsarPedidoPQPcheckBox.Checked;
				this.dsp.PedidoAutoIniciarProduto = this.PedidoAutoIniciarProduto_checkBox.Checked;
				// With nothing selected, SelectedValue is null and ToString throws. Fields of dsp
				// assigned above keep their new values in memory, but Editar is not reached.
				this.dsp.FormaPagamento = Int32.Parse(this.FormaPagamento_comboBox.SelectedValue.ToString());
				this.dsp.CampoPesquisaClienteToStringDisplay = this.CliCampPesq_comboBox.Text;
				this.dsp.CampoPesquisaPedidoToStringDisplay = this.ProdutoCampoPesq_comboBox.Text;
				this.dsp.TipoTransacao = Int32.Parse(this.TipoTransacao_comboBox.SelectedValue.ToString());
				this.dsp.TipoPreco = Int32.Parse(this.TipoPreco_comboBox.SelectedValue.ToString());
				this.dsp.GeneroVenda = new PedidoItens().DisplayGeneroVenda__ToEnumGeneroVenda(this.GeneroVenda_comboBox.Text);
				this.dsp.CondicaoPesquisaCliente = this.CondPesqClientes_comboBox.Text;
				this.dsp.CondicaoPesquisaProduto = this.CondPesqProdutos_comboBox.Text;
				this.dsp.Autologin = this.AutoLogincheckBox.Checked;
				this.dsp.FiltragemSimples = this.FiltragemSimplescheckBox.Checked;
				this.dsp.TipoTransacaoPorPedido = this.TipoTransacaoPorPedidocheckBox.Checked;
				// The index is stored as is: -1 when nothing is chosen.
				this.dsp.ComportamentoSIP = this.ComportamentoSIPcomboBox.SelectedIndex;
				DestinationInfo conexao = new Conexoes().InfoConexaoPelaDescricao(this.ConexaoPreferencialcomboBox.Text);
				if (conexao != null) this.dsp.GuidConexaoRede = conexao.Guid.ToString();

				// The form closes only when Editar returns true. On false it stays open with no
				// message.
				if (this.dsp.Editar())
				{
					MessageBox.Show("Dados Atualizados com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.Close();
				}
			}
			catch (Exception err)
			{
				Procedimentos.MensagemErro(Excecoes.TraducaoMensagem(err.Message));
			}
		}
	}
}
