/*
 * Holds plain settings objects for the device, the client, the order and pre-fixed preferences, as
 * public fields with default values and no logic. Several field names repeat across the classes,
 * but each class sets its own defaults, so the same setting can start differently depending on
 * which object holds it.
 */
using System.Windows.Forms;
using SFVMobile.RegraNegocio;
namespace SFVMobile.Mobile5
{
    /// <summary>
    /// Device-level settings; the integer choices FormaPagamento, TipoPreco and TipoTransacao start
    /// at -1.
    /// </summary>
    public class ConfiguracaoDispositivo
    {
        public bool PedidoClienteBloqueado = false;
        public bool PedidoClienteLimiteCompraExcedido = false;
        public bool DescontoItem = true;
        public bool DescontoFinalizacao = true;
        public bool EnviarPedido = false;
        public bool EditarPedido = false;
        public bool ExibirListaPrecoVendaAnterior = false;
        public bool PedidoPadrao = true;
        public int FormaPagamento = -1;
        public bool UsarSomenteValoresPreFixados = false;
        public bool PedidoAutoIniciarProduto = false;
        public int TipoPreco = -1;
        public int TipoTransacao = -1;
        public bool UsarPedidoProdutoQuantidadePreco = false;
        /// <summary>
        /// GeneroVenda defaults to Individual here and in both other classes that carry it.
        /// </summary>
        public RegraNegocio.enumeradores.GeneroProdutoVenda GeneroVenda = RegraNegocio.enumeradores.GeneroProdutoVenda.Individual;
        public bool TipoTransacaoPorPedido = false;
    }

    /// <summary>
    /// Client-level settings with a smaller field set; TipoPreco and FormaPagamento again start at
    /// -1.
    /// </summary>
    public class ConfiguracaoCliente
    {
        public int TipoPreco = -1;
        public int FormaPagamento = -1;
        public bool PedidoClienteLimiteCompraExcedido = false;
        public bool PedidoClienteBloqueado = false;
        public bool DescontoPedido = true;
        public bool PedidoPadrao = true;
        public bool ExibirListaPrecoVendaAnterior = false;
        public bool ClienteBloqueado = false;
    }

    /// <summary>
    /// Has the same fields as ConfiguracaoDispositivo except EnviarPedido, plus ExcluirPedido.
    /// FormaPagamento, TipoPreco and TipoTransacao start at 0 instead of -1, and EditarPedido
    /// starts at true.
    /// </summary>
    public class ConfiguracaoPedido
    {
       public bool DescontoItem = true;
       public bool DescontoFinalizacao = true;
       public bool ExibirListaPrecoVendaAnterior = false;
       public bool PedidoClienteBloqueado = false;
       public bool PedidoClienteLimiteCompraExcedido = false;
       public bool PedidoPadrao = true;
       public bool EditarPedido = true;
       public bool ExcluirPedido = true;
       public int FormaPagamento = 0;
       public bool UsarSomenteValoresPreFixados = false;
       public bool PedidoAutoIniciarProduto = false;
       public int TipoPreco = 0;
       public int TipoTransacao = 0;
       public bool UsarPedidoProdutoQuantidadePreco = false;
       public RegraNegocio.enumeradores.GeneroProdutoVenda GeneroVenda = RegraNegocio.enumeradores.GeneroProdutoVenda.Individual;
       public bool TipoTransacaoPorPedido = false;
    }

    /// <summary>
    /// FlagGeneroVenda is a separate boolean beside GeneroVenda. The two product search fields
    /// start at 0, while TipoTransacao and TipoPreco start at -1.
    /// </summary>
    public class PreferenciasPreFixada
    {
        public int TipoTransacao = -1;
        public bool FlagGeneroVenda = false;
        public RegraNegocio.enumeradores.GeneroProdutoVenda GeneroVenda = RegraNegocio.enumeradores.GeneroProdutoVenda.Individual;
        public int TipoPreco = -1;
        public bool MostrarListaPreco = false;
        public int CampoPesquisaProduto = 0;
        public int CondicaoPesquisaProduto = 0;
    }
}
