/*
 * Holds shared .NET numeric format strings for money, quantities and percentages; Dinheiro always
 * shows two decimals and at most three.
 */
namespace SFVMobile.RegraNegocio
{
    public class Mascaras
    {
        public Mascaras()
        { }

        public static string Dinheiro = "0.00#";
        public static string Quantidade = "0.###";
        public static string Porcentagem = "0.###";

    }
}
