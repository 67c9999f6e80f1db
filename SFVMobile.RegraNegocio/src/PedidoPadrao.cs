/*
 * Links a product to a client as a standing order entry. Both IDs are checked before they are
 * inserted through the tbPedidoPadrao object held in the field tb. The loading methods fill the
 * ID, client and product fields from the DataSet that the table's queries return. After an insert
 * the fields are reset to the table object's defaults, so the same instance can record the next
 * pair.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;

namespace SFVMobile.RegraNegocio
{
    public class PedidoPadrao
    {        
        /// <summary>
        /// Shared by every method; Novo writes the client, product and inclusion time into it
        /// before calling Insert.
        /// </summary>
        tbPedidoPadrao tb = new tbPedidoPadrao();
        
        private int vid;
        /// <summary>
        /// Read-only from outside; only CarregarDados and CarregarDadosPorClienteEPorProduto fill
        /// it.
        /// </summary>
        public int ID
        {
            get { return vid; }
        }

        private int vidproduto;
        public int IDProduto
        {
            get { return vidproduto; }
            set { vidproduto = value; }
        }

        private int vidcliente;
        public int IDCliente
        {
            get { return vidcliente; }
            set { vidcliente = value; }
        }

        public PedidoPadrao()
        {
            ValoresDefault();
        }

        /// <summary>
        /// Copies defaults from a newly created table object rather than from the field tb, so the
        /// values last written into tb for an insert stay there.
        /// </summary>
        private void ValoresDefault()
        {
            tbPedidoPadrao tb = new tbPedidoPadrao();

            this.vid = tb.ID;
            this.vidproduto = tb.IDProduto;
            this.vidcliente = tb.IDCliente;
        }

        /// <summary>
        /// Returns true or throws ArgumentException on the first failed check, so callers never
        /// receive false; for example client 5 with product 0 throws "Informe o Produto.".
        /// </summary>
        private bool ValidarDados()
        {
            bool DadosOk = true;

            if (DadosOk && this.vidcliente <= 0)
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe o Cliente.");
            }

            if (DadosOk && this.vidproduto <= 0)
            {
                DadosOk = false;
                throw new System.ArgumentException("Informe o Produto.");
            }

            return DadosOk;
        }

        public bool Novo()
        {
            bool execOK = false;

            if (ValidarDados())
            {
                try
                {
                    tb.IDCliente = this.vidcliente;
                    tb.IDProduto = this.vidproduto;
                    // The inclusion time comes from the local clock at the moment of the insert,
                    // not from the caller.
                    tb.DataInclusao = DateTime.Now;
                    execOK = tb.Insert();
                    ValoresDefault();
                }
                catch (Exception err)
                {
                    // Any failure inside the try, including from Insert or the reset, is rethrown
                    // as ArgumentException carrying only the original message.
                    throw new System.ArgumentException(err.Message);
                }
            }

            return execOK;
        }

        public bool Apagar(int pid)
        {
            return tb.Delete(pid);
        }

        public void CarregarDados(int pid)
        {
            DataSet ds = tb.SelectById(pid);

            this.vid = pid;
            // Reads the client from column 1 and the product from column 0 of the first row; the
            // query must return at least one row whose values parse as integers.
            this.vidcliente = int.Parse(ds.Tables[0].Rows[0].ItemArray[1].ToString());
            this.vidproduto = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
        }

        public DataSet ListagemProdutosPorCliente(int pidcliente)
        {
            return tb.SelectByIdCliente(pidcliente);
        }

        public void CarregarDadosPorClienteEPorProduto(int pidcliente, int pidproduto)
        {            
            DataSet ds = tb.SelectByIdClienteEIdProduto(pidcliente, pidproduto);

            // When no link exists for the pair, the fields go back to the defaults instead of
            // keeping earlier values.
            if (ds.Tables[0].Rows.Count > 0)
            {
                this.vid = int.Parse(ds.Tables[0].Rows[0].ItemArray[0].ToString());
                this.vidcliente = pidcliente;
                this.vidproduto = pidproduto;
            }
            else
            {
                this.ValoresDefault();
            }
        }
    }
}
