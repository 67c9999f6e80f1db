/*
 * Declares the enumerations the mobile screens share: a numbered list of menu actions, the field a
 * discount screen starts from, and the two kinds of order item.
 */
namespace SFVMobile.Mobile5
{
    public class enumeradores
    {
        /// <summary>
        /// Every member has an explicit integer from 0 to 16, so stored or compared values stay the
        /// same even if members are reordered.
        /// </summary>
        public enum eacoes : int {
								PedidosNovo=0,
								PedidosConsultar=1,
								PedidosNãoEnviados=2,
								PedidosPadrão=3,
								PedidoResumo=4,
								ClientesNovo=5,
								ClientesConsultar=6,
								ClientesListagemPedido=7,
								Produtos=8,
								SincronizarTodosPacotes=9,
								SincronizarSomenteRecebidos=10,
								SincronizarSomenteEnviados=11,
								SincronizarOFFEnviados=12,
		                        ConfiguraçõesDispositivo = 13,
		                        ConfiguraçõesServidorRemoto = 14,
								ConfiguraçõsTrocarDispositivo=15,
                                Sobre =16
								
								
								}

        /// <summary>
        /// EscolherDescontoProduto reads this to choose which box gets focus on Load and which
        /// field it recalculates from.
        /// </summary>
        public enum Foco : int
        {
            Desconto = 0,
            PrecoUnitario = 1,
            PrecoTotal = 2,
            Quantidade=3
        }

        public enum ItensPedido : int
        {
            Novo = 0,
            Padrao = 1
        }

    }
}
