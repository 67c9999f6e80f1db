/*
 * Price arithmetic for order lines: totals, discount percentages and net prices. The multiplying
 * and dividing methods pass their result through the Mascaras.Dinheiro text format and parse it
 * back, so each result keeps only the precision that format prints, while the adding and
 * subtracting methods return raw sums.
 */
namespace SFVMobile.RegraNegocio
{
    public class Calculos
    {
        public static double CalcularTotal(double Valor, float Quantidade)
        {
            return double.Parse((Valor * Quantidade).ToString(SFVMobile.RegraNegocio.Mascaras.Dinheiro));
        }

        /// <summary>
        /// Returns the discount percent that turns ValorBruto into ValorLiquido: 200 and 150 give
        /// 100 - 15000/200 = 25. It returns zero when either value is zero or negative.
        /// </summary>
        public static float CalcularDesconto(double ValorBruto, double ValorLiquido)
        {
            float d = 0; //default
            if (ValorBruto > 0 && ValorLiquido > 0)
            {
                 d = float.Parse((100 - ((ValorLiquido * 100) / ValorBruto)).ToString(SFVMobile.RegraNegocio.Mascaras.Dinheiro));
            }

            return d;
        }

        /// <summary>
        /// Inverse of CalcularDesconto: 200 with 25 percent gives 200 - 5000/100 = 150.
        /// </summary>
        public static double CalcularPrecoLiquido(double ValorBruto, float Desconto)
        {
            return double.Parse((ValorBruto - ((Desconto * ValorBruto) / 100.0)).ToString(SFVMobile.RegraNegocio.Mascaras.Dinheiro));
        }

        public static CalculosValores CalcularPrecoLiquidoComCorrecaoDesconto(double ValorBruto, float Desconto)
        {
            CalculosValores retorno = new CalculosValores();

            // The discount is recomputed from the formatted net price, so the returned percent
            // matches the net value actually kept rather than the percent asked for.
            double valorLiquido = double.Parse(Calculos.CalcularPrecoLiquido(ValorBruto, Desconto).ToString(SFVMobile.RegraNegocio.Mascaras.Dinheiro));
            float desconto = float.Parse(Calculos.CalcularDesconto(ValorBruto, valorLiquido).ToString(SFVMobile.RegraNegocio.Mascaras.Dinheiro));

            retorno.Desconto = desconto;
            retorno.ValorLiquido = valorLiquido;

            return retorno;
        }

        public static double AdicionarValor(double TotalInicial, double MontanteAdicional)
        {
            return TotalInicial + MontanteAdicional;
        }

        public static double SubtrairValor(double TotalInicial, double MontanteRemocao)
        {
            return TotalInicial - MontanteRemocao;
        }

        /// <summary>
        /// Replaces one contribution in a running total: a total of 100 where 30 changes to 45
        /// gives 100 + 15 = 115.
        /// </summary>
        public static double ModificarTotal(double TotalInicial, double ValorAnterior, double ValorAtual)
        {
            return TotalInicial + (ValorAtual - ValorAnterior);
        }

        public class CalculosValores
        {
            public double ValorLiquido;
            public float Desconto;
        }

    }
}
