/*
 * Holds one order line for editing and display, and converts between it and the PedidoItens form
 * used for storage and order totals. Setting IdProduto, TipoPreco or IdTipoTransacao loads the
 * related Produtos, TipoPreco or TipoTransacao record at once and copies its description and kind
 * into this item, so each such assignment reads data. PrecoBruto and PrecoDesconto keep the
 * discounted price from staying at zero: a non-positive discounted price falls back to the gross
 * price. The static helpers map whole lists to PedidoItens and hand them to Pedido for quantity
 * counts or to PedidoPadrao for standard-order checks.
 */
using System.Collections.Generic;

namespace SFVMobile.RegraNegocio
{
    public class ItensPedido
    {
        /// <summary>
        /// -1 marks an item with no stored ID yet; Clear puts it back.
        /// </summary>
        private int vID = -1;
        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        private int vIdPedido = -1;
        public int IDPedido
        {
            get { return vIdPedido; }
            set { vIdPedido = value; }
        }

        private int vIdProduto = -1;
        public int IdProduto
        {
            get { return vIdProduto; }
            set 
            { 
                // Each assignment, including the -1 from Clear, creates a Produtos, loads it by
                // this ID and overwrites NomeProduto with its Descricao, so set NomeProduto after
                // IdProduto if a different name is wanted.
                vIdProduto = value;
                Produtos prod = new Produtos();
                prod.CarregarDados(vIdProduto);
                NomeProduto = prod.Descricao;
            }
        }

        private string vNomeProduto = "";
        public string NomeProduto
        {
            get { return vNomeProduto; }
            set { vNomeProduto = value; }
        }

        private int vTipoPreco = -1;
        public int TipoPreco
        {
            get { return vTipoPreco; }
            set 
            {
                // Loads the price-type record for the new value and copies its kind into
                // TipoPrecoEnum and its text into TipoPrecoDescricao; TipoPrecoEnum has no setter
                // of its own and changes only here.
                vTipoPreco = value;

                RegraNegocio.TipoPreco tp = new TipoPreco();
                tp.CarregarTipoPreco(vTipoPreco);
                vTipoPrecoEnum = tp.Tipo;
                TipoPrecoDescricao = tp.Descricao;
            }
        }


        private string vTipoPrecoDescricao = "";
        public string TipoPrecoDescricao
        {
            get { return vTipoPrecoDescricao; }
            set { vTipoPrecoDescricao = value; }
        }

        private enumeradores.TipoPreco vTipoPrecoEnum = enumeradores.TipoPreco.Vista;
        public enumeradores.TipoPreco TipoPrecoEnum
        {
            get { return vTipoPrecoEnum; }
        }

        private int vIdTipoTransacao = -1;
        public int IdTipoTransacao
        {
            get { return vIdTipoTransacao; }
            set 
            { 
                // Loads the transaction type and fills three values from it: the enum used by
                // GeneroVendaDisplay, CalcularTotalItem and ProdutosPedidoPadrao, the enum's name
                // as the TipoTransacao string, and the stored description.
                vIdTipoTransacao = value;
                TipoTransacao tr = new TipoTransacao();
                tr.CarregarTipoTransacao(vIdTipoTransacao);
                vTipoTransacaoEnum = tr.Tipo;
                vTipoTransacao = tr.TipoToString;
                TipoTransacaoDescricao = tr.Descricao;
            }
        }

        private string vTipoTransacao = "";
        public string TipoTransacao
        {
            get { return vTipoTransacao; }
            set { vTipoTransacao = value; }
        }

        private string vTipoTransacaoDescricao = "";
        public string TipoTransacaoDescricao
        {
            get { return vTipoTransacaoDescricao; }
            set { vTipoTransacaoDescricao = value; }
        }

        /// <summary>
        /// Has no setter; it starts at Acréscimo and changes only through IdTipoTransacao, so a
        /// fresh item counts as Acréscimo until a type is assigned.
        /// </summary>
        private enumeradores.TipoTransacao vTipoTransacaoEnum = enumeradores.TipoTransacao.Acréscimo;
        

        private double vPrecoBruto = 0;
        /// <summary>
        /// Preço sem incidência de desconto
        /// </summary>
        public double PrecoBruto
        {
            get { return vPrecoBruto; }
            set 
            { 
                vPrecoBruto = value;
                // A discounted price of zero or less is taken as not yet set and follows the gross
                // price; for example PrecoBruto = 10 with PrecoDesconto still 0 gives
                // PrecoDesconto 10, while a later PrecoBruto = 12 leaves that 10 in place.
                if (vPrecoDesconto <= 0)
                    vPrecoDesconto = vPrecoBruto;
            }
        }

        private double vPrecoMinimo = 0;
        public double PrecoMinimo
        {
            get { return vPrecoMinimo; }
            set { vPrecoMinimo = value; }
        }

        private double vPrecoDesconto = 0;
        /// <summary>
        /// Preço com incidência de desconto
        /// </summary>
        public double PrecoDesconto
        {
            get { return vPrecoDesconto; }
            set
            {
                // Zero or negative values mean no discount and store the current gross price
                // instead, so order matters: with PrecoBruto 10, PrecoDesconto = 0 yields 10, but
                // set before PrecoBruto it takes whatever gross price is there at that moment.
                if (value > 0)
                    vPrecoDesconto = value;
                else
                    vPrecoDesconto = vPrecoBruto;
            }
        }

        private float vDescontoPercentual = 0;
        public float DescontoPercentual
        {
            get { return vDescontoPercentual; }
            set { vDescontoPercentual = value; }
        }

        private enumeradores.GeneroProdutoVenda vGeneroVenda = enumeradores.GeneroProdutoVenda.Individual;
        public enumeradores.GeneroProdutoVenda GeneroVenda
        {
            get { return vGeneroVenda; }
            set { vGeneroVenda = value; }
        }

        private double vPrecoTotal = 0;
        public double PrecoTotal
        {
            get { return vPrecoTotal; }
            set { vPrecoTotal = value; }
        }

        private float vQuantidade = 0;
        public float Quantidade
        {
            get { return vQuantidade; }
            set { vQuantidade = value; }
        }

        public string GeneroVendaDisplay
        {
            get
            {
                string generovenda = "";
                // Only Acréscimo transactions get a sale-unit label; every other kind shows
                // "Indefinido", and an Acréscimo item whose GeneroVenda is neither listed value
                // returns an empty string.
                if (vTipoTransacaoEnum == enumeradores.TipoTransacao.Acréscimo)
                {
                    switch (GeneroVenda)
                    {
                        case enumeradores.GeneroProdutoVenda.Individual:
                            generovenda = "Unitário";
                            break;
                        case enumeradores.GeneroProdutoVenda.Coletivo:
                            generovenda = "Fardo/Caixa";
                            break;
                    }
                }
                else
                    generovenda = "Indefinido";
                return generovenda;
            }
        }



        public enumeradores.TipoTransacao TipoTransacaoEnum
        {
            get { return vTipoTransacaoEnum; }
        }

        private bool vPedidoPadrao = false;
        public bool PedidoPadrao
        {
            get { return vPedidoPadrao; }
            set { vPedidoPadrao = value; }
        }

        /// <summary>
        /// Limpa os campos e coloca os campos do item nos valores padroes
        /// </summary>
        public void Clear()
        {
            // The ID setters below still run their lookups for -1, which is why the names they
            // load are blanked right after; IDPedido and PedidoPadrao keep their values.
            ID = -1;
            IdProduto = -1;
            NomeProduto = "";
            this.TipoPreco = -1;
            TipoPrecoDescricao = "";
            IdTipoTransacao = -1;
            TipoTransacaoDescricao = "";
            // Setting PrecoBruto to 0 first makes the following PrecoDesconto = 0 fall back to 0,
            // so both prices end at zero.
            PrecoBruto = 0;
            PrecoMinimo = 0;
            PrecoDesconto = 0;
            DescontoPercentual = 0;
            GeneroVenda = enumeradores.GeneroProdutoVenda.Individual;
            PrecoTotal = 0;
            Quantidade = 0;
        }

        public void TransacaoNaoVenda()
        {
            // Blanks the pricing of a non-sale line: price type 0 is loaded but its description is
            // replaced with "Indefinido", all prices and the discount become zero, and Quantidade
            // is kept.
            this.TipoPreco = 0;
            TipoPrecoDescricao = "Indefinido";
            PrecoBruto = 0;
            PrecoMinimo = 0;
            PrecoDesconto = 0;
            DescontoPercentual = 0;
            GeneroVenda = enumeradores.GeneroProdutoVenda.Individual;
            PrecoTotal = 0;
        }

        public void CalcularTotalItem()
        {
            // Starts from zero so that transaction kinds for which PedidoItens.SomaValorTotal
            // returns false leave a zero total; otherwise Calculos.CalcularTotal works from the
            // discounted price and the quantity.
            PrecoTotal = 0;

            if (PedidoItens.SomaValorTotal(vTipoTransacaoEnum))
                PrecoTotal = Calculos.CalcularTotal(PrecoDesconto, Quantidade);
        }

        public float CalcularQuantidadeIndividualEmColetivo(float QuantidadeColetivo)
        {
            // Passes this item's own Quantidade as the first argument to the two-argument
            // overload, which hands the work to a new PedidoItens.
            return this.CalcularQuantidadeIndividualEmColetivo(Quantidade, QuantidadeColetivo);
        }

        public float CalcularQuantidadeIndividualEmColetivo(float Quantidade, float QuantidadeColetivo)
        {
            PedidoItens pi = new PedidoItens();
            return pi.CalcularQuantidadeIndividualEmColetivo(Quantidade, QuantidadeColetivo);
        }

        public float CalcularQuantidadeColetivoEmIndividual(float QuantidadeIndividual)
        {
            // Same pattern: this item's Quantidade becomes the first argument of the two-argument
            // overload.
            return this.CalcularQuantidadeColetivoEmIndividual(Quantidade, QuantidadeIndividual);
        }

        public float CalcularQuantidadeColetivoEmIndividual(float QuantidadeColetiva, float QuantidadeIndividual)
        {
            PedidoItens pi = new PedidoItens();
            return pi.CalcularQuantidadeColetivoEmIndividual(QuantidadeColetiva, QuantidadeIndividual);
        }

        public static List<PedidoItens> ToClassePedidoItens(List<ItensPedido> lista)
        {
            // Copies the stored fields into new PedidoItens objects in list order; NomeProduto,
            // the descriptions and PedidoPadrao are not carried over, IdTipoTransacao goes into
            // TipoTransacao, and GeneroVenda travels as its enum name through
            // StringToEnumGeneroVenda.
            List<PedidoItens> listapedidoitens = new List<PedidoItens>();

            for (int i = 0; i < lista.Count; i++)
            {
                PedidoItens pi = new PedidoItens();
                pi.ID = lista[i].ID;
                pi.IDPedido = lista[i].IDPedido;
                pi.IDProduto = lista[i].IdProduto;
                pi.TipoTransacao = lista[i].IdTipoTransacao;
                pi.PrecoBruto = lista[i].PrecoBruto;
                pi.PrecoMinimo = lista[i].PrecoMinimo;
                pi.Quantidade = lista[i].Quantidade;
                pi.PrecoDesconto = lista[i].PrecoDesconto;
                pi.TipoPreco = lista[i].TipoPreco;
                pi.StringToEnumGeneroVenda = lista[i].GeneroVenda.ToString();
                pi.PrecoTotal = lista[i].PrecoTotal;
                pi.DescontoPorcentagem = lista[i].DescontoPercentual;

                listapedidoitens.Add(pi);
            }

            return listapedidoitens;        
        }

        public static List<ItensPedido> FromPedidoItens(List<PedidoItens> lista)
        {
            // Builds fresh items from stored rows; each item's ID setters re-read product,
            // transaction type and price type, and IDPedido and PedidoPadrao keep their defaults.
            List<ItensPedido> listaitenspedido = new List<ItensPedido>();

            for (int i = 0; i < lista.Count; i++)
            {
                ItensPedido ip = new ItensPedido();
                ip.ID = lista[i].ID;
                ip.IdProduto = lista[i].IDProduto;
                ip.IdTipoTransacao = lista[i].TipoTransacao;
                ip.Quantidade = lista[i].Quantidade;
                ip.TipoPreco = lista[i].TipoPreco;
                ip.GeneroVenda = lista[i].GeneroVenda;
                // PrecoBruto is assigned before PrecoDesconto so that a stored discounted price of
                // zero or less falls back to the gross price just copied.
                ip.PrecoBruto = lista[i].PrecoBruto;
                ip.PrecoMinimo = lista[i].PrecoMinimo;
                ip.PrecoDesconto = lista[i].PrecoDesconto;
                ip.PrecoTotal = lista[i].PrecoTotal;
                ip.DescontoPercentual = lista[i].DescontoPorcentagem;

                listaitenspedido.Add(ip);
            }
          
            return listaitenspedido;
        }

        public static float CalcularQuantidadeProdutos(List<ItensPedido> lista)
        {
            // Converts the list and lets Pedido count it, returning QTDProdutos;
            // CalcularQuantidadeItens runs the same count and returns QTDVolumes instead.
            Pedido ped = new Pedido();
            ped.CalcularQuantidadeProdutosEItens(ItensPedido.ToClassePedidoItens(lista));

            return ped.QTDProdutos;
        }

        public static float CalcularQuantidadeItens(List<ItensPedido> lista)
        {
            Pedido ped = new Pedido();
            ped.CalcularQuantidadeProdutosEItens(ItensPedido.ToClassePedidoItens(lista));

            return ped.QTDVolumes;
        }

        public static List<ItensPedido> ProdutosPedidoPadrao(List<ItensPedido> lista, int idcliente)
        {
            List<ItensPedido> retorno = new List<ItensPedido>();

            for (int i = 0; i < lista.Count; i++)
            {
                // The standard-order record is loaded for every item, even ones the condition
                // below then rejects.
                PedidoPadrao pedpadrao = new PedidoPadrao();
                pedpadrao.CarregarDadosPorClienteEPorProduto(idcliente, lista[i].IdProduto);
                // Keeps items flagged PedidoPadrao, of Acréscimo kind, whose client-and-product
                // lookup left ID at 0; the same item objects are returned, not copies.
                if (lista[i].PedidoPadrao && lista[i].TipoTransacaoEnum == enumeradores.TipoTransacao.Acréscimo && pedpadrao.ID == 0)
                    retorno.Add(lista[i]);
            }

            return retorno;
        }
 
    }
}
