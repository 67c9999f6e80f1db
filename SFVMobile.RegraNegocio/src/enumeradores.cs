/*
 * Groups the enums and fixed text lists shared by the business classes as nested members of one
 * class, so callers write enumeradores.Name. Several of these arrays and enums are indexed by
 * position elsewhere, so their entries must not be reordered.
 */
namespace SFVMobile.RegraNegocio
{
    public class enumeradores
    {
        #region Enumeradores
        public enum GeneroProdutoVenda
        {
            Individual = 0,
            Coletivo = 1
        }

        public enum FormaCadastroCliente
        {
            Livre = 0,
            Delimitado = 1
        }

        public enum ClienteCamposPesquisa
        {
            Código = 0,
            Nome_ou_Razão_Social = 1,
        }        

        /// <summary>
        /// Member values match positions in Produtos.campospesquisa, where 0 is Código Interno and
        /// 1 is Descrição.
        /// </summary>
        public enum ProdutoCamposPesquisa
        {
            Código_interno = 0,
            Descrição = 1
        }

        /// <summary>
        /// NULO is 0, followed by the 27 abbreviations numbered 1 to 27 in alphabetical order.
        /// </summary>
        public enum UF
        {
            NULO = 0,
            AC = 1,
            AL = 2,
            AM = 3,
            AP = 4,
            BA = 5,
            CE = 6,
            DF = 7,
            ES = 8,
            GO = 9,
            MA = 10,
            MG = 11,
            MS = 12,
            MT = 13,
            PA = 14,
            PB = 15,
            PE = 16,
            PI = 17,
            PR = 18,
            RJ = 19,
            RN = 20,
            RO = 21,
            RR = 22,
            RS = 23,
            SC = 24,
            SE = 25,
            SP = 26,
            TO = 27
        }

        public enum StatusPedido
        {
            Pendente = 0,
            Aberto = 1,
            Enviado = 2,
            Indefinido = 3,
            Cancelado = 4,
            Finalizado = 5
        }

        public enum ModoTrabalho
        {
            Inserir = 0,
            Editar = 1,
            Consultar = 2
        }

        public enum OrigemAcao
        {
            Nulo = 0,
            Desconto = 1,
            PreçoUnitário = 2,
            PreçoTotal = 3
        }

        public enum TipoTransacao
        {
            Acréscimo = 0,
            Neutro = 1,
            /// <summary>
            /// Without an explicit value this member takes 2, one more than Neutro.
            /// </summary>
            Débito
        }

        /// <summary>
        /// TipoPreco stores these by member name and parses them back, so renaming a member changes
        /// the stored text and breaks that parse.
        /// </summary>
        public enum TipoPreco
        {
            Vista = 0,
            Prazo = 1,
            Promocional = 2,
            Atacado = 3
        }
        #endregion Enumeradores


        #region ListasEnumeradores

        public static string[] ListaComportamentoSIP = {"Não Fazer Nada", "Ajustar o Formulário"};
        public static string[] ClienteCondicoesPesquisa = {"Esteja Contido no", "Seja Igual ao", "Comece com o"};
        /// <summary>
        /// Indexed by the CondicaoPesquisa argument of Produtos.ListagemProdutos: 0 is Esteja
        /// Contido no, 1 is Seja Igual ao and 2 is Comece com o.
        /// </summary>
        public static string[] ProdutosCondicoesPesquisa = {"Esteja Contido no", "Seja Igual ao", "Comece com o"};

        #endregion ListasEnumeradores
    }
}
