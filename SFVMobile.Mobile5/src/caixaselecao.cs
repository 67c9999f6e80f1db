/*
 * Fills combo boxes, either by appending each string of an array or by binding a DataTable with
 * given display and value columns. A null source or null box leaves things untouched.
 */
using System.Windows.Forms;
using System.Data;
using SFVMobile.RegraNegocio;
namespace SFVMobile.Mobile5
{
    public class CaixaSelecao
    {
        public static void CarregarArrayString(string [] lista, ComboBox cb)
        {
            // Items are appended, not replaced, so calling this twice lists each string twice.
            if (lista != null && cb != null)
            {
                for (int i = 0; i < lista.Length; i++)
                {
                     cb.Items.Add(lista[i].ToString());
                }
            }
        }
        public static void CarregarDataTable(DataTable dt, string Descricao, string Valor, ComboBox cb)
        {
            if (dt != null && cb != null)
            {
                // Binding replaces the item list, and Descricao and Valor must name columns of dt.
                cb.DataSource = dt;
                cb.DisplayMember = Descricao;
                cb.ValueMember = Valor;
            }
        }
    }
}
