/*
 * Stores and reads the pedido_padrao rows that tie a customer code to a product, each with an
 * inclusion date. Insert passes column-value pairs to MontarSQLInsert and leaves id out of them.
 * Every query goes through the private Select, which builds its text in Database.ComandoTexto and
 * then runs Query() on it.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace SFVMobile.CamadaPersistencia
{  
    public class tbPedidoPadrao : tabela
    {
        /// <summary>
        /// Has no setter, and Clear sets it to 0, so it stays 0 for every instance; Delete and
        /// SelectById take the id as an argument instead.
        /// </summary>
        private int vid;
        private int vidproduto;
        private int vidcliente;
        private DateTime vdatainclusao;

        #region Public Get's & Set's

        public int ID
        {
            get { return vid; }
        }
        public int IDProduto
        {
            get { return this.vidproduto; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Produto é maior que o tamanho permitido.");
                else
                    this.vidproduto = value;
            }
        }
        public int IDCliente
        {
            get { return this.vidcliente; }
            set
            {
                if (value.ToString().Length > tabela.PadraoINT)
                    throw new ArgumentException("Cliente é maior que o tamanho permitido.");
                else
                    this.vidcliente = value;
            }
        }
        public DateTime DataInclusao
        {
            get { return this.vdatainclusao; }
            set
            {
                try
                {
                    this.vdatainclusao = value;
                }
                catch
                {
                    throw new ArgumentException("Data inválida.");
                }
            }
        }
        #endregion

        public tbPedidoPadrao()
        {
            this.Clear();
        }

        public void Clear()
        {
            this.vid = 0;
            this.vidproduto = 0;
            this.vidcliente = 0;
            this.vdatainclusao = DateTime.Parse("1/1/1900");
        }

        public bool Insert()
        {
            // Passes a two-dimensional array with one name-value row per column; id is not among
            // them.
            this.Database.ComandoTexto = "INSERT INTO pedido_padrao " + this.MontarSQLInsert
                (new object[,]{
                {"id_produto", this.vidproduto},
                {"id_cliente", this.vidcliente},
                {"data_inclusao", this.vdatainclusao}
                });
            this.Database.ModoTransacional = this.ModoTransacional;
            return this.Database.NonQuery();
        }

        public bool Delete(int pid)
        {
            this.Database.ComandoTexto = "DELETE FROM pedido_padrao WHERE (id = " + pid.ToString() + ")";
            this.Database.ModoTransacional = this.ModoTransacional;
            return this.Database.NonQuery();
        }

        private DataSet Select(String condicoes)
        {
            // The inner joins drop any pedido_padrao row whose product has no
            // produtos.codigointerno match or whose customer has no clientes.codigo match.
            this.Database.ComandoTexto =
                "SELECT pedido_padrao.id, pedido_padrao.id_produto, produtos.descricao, produtos.codigointerno, " +
                    "produtos.codigobarras " + 
                "FROM pedido_padrao " +
                    "INNER JOIN produtos ON pedido_padrao.id_produto = produtos.codigointerno " +
                    "INNER JOIN clientes ON pedido_padrao.id_cliente = clientes.codigo";

            // An empty condition, as SelectAll passes, lists every row that survives the joins.
            if (condicoes != "")
                this.Database.ComandoTexto += " WHERE " + condicoes;

            // Appended after the optional WHERE, since ORDER BY has to come last.
            this.Database.ComandoTexto += " ORDER BY produtos.descricao ASC";

            return this.Database.Query();
        }

        public DataSet SelectAll()
        {
            return this.Select("");
        }

        public DataSet SelectById(int pid)
        {
            return this.Select("(pedido_padrao.id = " + pid.ToString() + ")");
        }

        public DataSet SelectByIdCliente(int pidcliente)
        {
            return this.Select("(pedido_padrao.id_cliente = " + pidcliente.ToString() + ")");
        }

        public DataSet SelectByIdClienteEIdProduto(int pidcliente, int pidproduto)
        {
            // Both conditions must hold, so only rows pairing this customer with this product come
            // back, and an empty result means no such pair exists.
            return this.Select("(pedido_padrao.id_cliente = " + pidcliente.ToString() + ") AND (pedido_padrao.id_produto = " + pidproduto.ToString() + ")");
        }
    }
}
