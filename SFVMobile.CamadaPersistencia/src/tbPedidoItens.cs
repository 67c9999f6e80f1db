/*
 * Maps order item lines of pedido_itens, each with its own id and the id_pedido of its order.
 * Numeric setters refuse values whose ToString text is longer than PadraoINT (10), PadraoDOUBLE
 * (19) or PadraoFLOAT (15) characters. Insert leaves id out of the column list. Update finds the
 * line by id and changes only the columns whose stored text differs. Deletes go by line id or by
 * whole order. The reporting queries join to produtos through codigointerno, and to pedidos
 * through id to filter by customer.
 */
using System;
using System.Data;

namespace SFVMobile.CamadaPersistencia
{
    public class tbPedidoItens:tabela
    {
        #region property

        #region id
        private int vid;
        public int Id
        {
            get { return vid; }
            set
            {
                // Every non-negative int fits in 10 characters. Only negatives with ten digits,
                // such as -1000000000 (11 characters), are refused.
                if (value.ToString().Length <= PadraoINT)
                    vid = value;
                else
                    // lanca uma exceção caso o valor nao seja permitido
                    throw new ArgumentException("Código maior que o permitido.");
            }
        }
        #endregion


        private int vidpedido;
        public int IDPedido
        {
            get { return vidpedido; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vidpedido = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Pedido é maior que o tamanho permitido.");
            }
        }

        private int vidproduto;
        public int IDProduto
        {
            get { return vidproduto; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vidproduto = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Produto é maior que o tamanho permitido.");
            }
        }

        private int vtipopreco;
        public int TipoPreco
        {
            get { return vtipopreco; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vtipopreco = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Tipo de Preço é maior que o tamanho permitido.");
            }
        }

        private int vtipotransacao;
        public int TipoTransacao
        {
            get { return vtipotransacao; }
            set
            {
                if (value.ToString().Length <= PadraoINT)
                    vtipotransacao = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Tipo de Transação é maior que o tamanho permitido.");
            }
        }

        private double vprecobruto;
        public double PrecoBruto
        {
            get { return vprecobruto; }
            set
            {
                // The limit applies to the culture-formatted text, so the sign, decimal separator
                // and any exponent all count. For example, 1234.5 prints as 6 characters and is
                // accepted.
                if (value.ToString().Length <= PadraoDOUBLE)
                    vprecobruto = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Preço Bruto é maior que o tamanho permitido.");
            }
        }

        private double vprecominimo;
        public double PrecoMinimo
        {
            get { return vprecominimo; }
            set
            {
                if (value.ToString().Length <= PadraoDOUBLE)
                    vprecominimo = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Preço Mínimo é maior que o tamanho permitido.");
            }
        }

        private double vprecodesconto;
        public double PrecoDesconto
        {
            get { return vprecodesconto; }
            set
            {
                if (value.ToString().Length <= PadraoDOUBLE)
                    vprecodesconto = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Preço Desconto é maior que o tamanho permitido.");
            }
        }

        private float vdescontoporcentagem;
        public float DescontoPorcentagem
        {
            get { return vdescontoporcentagem; }
            set
            {
                // Floats are measured the same way against 15 characters.
                if (value.ToString().Length <= PadraoFLOAT)
                    vdescontoporcentagem = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Desconto Percentual é maior que o tamanho permitido.");
            }
        }

        private float vqtd;
        public float Quantity
        {
            get { return vqtd; }
            set
            {
                if (value.ToString().Length <= PadraoFLOAT)
                    vqtd = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Quantidade é maior que o tamanho permitido.");
            }
        }

        /*genero_venda*/
        private string vgenerovenda;
        public string GeneroVenda
        {
            get { return vgenerovenda; }
            set
            {

                // GeneroVenda is the one field stored without a check. Clear sets it to
                // "Individual".
                vgenerovenda = value;

            }
        }

        private double vpreco_total;
        public double PrecoTotal
        {
            get { return vpreco_total; }
            set
            {
                if (value.ToString().Length <= PadraoDOUBLE)
                    vpreco_total = value;
                else
                    // lanca uma exceção caso o tamanho não seja suportado.
                    throw new ArgumentException("Preço Total é maior que o tamanho permitido.");
            }
        }
        #endregion

        public tbPedidoItens()
        {
            //inicia o método construtor que limpa a classe.
            this.Clear();

        }

        public void Clear()
        {
            vid = 0;
            vidpedido = 0;
            vidproduto = 0;
            vtipopreco = 0;
            vtipotransacao = 0;
            vprecobruto = 0;
            vprecominimo = 0;
            vprecodesconto = 0;
            vdescontoporcentagem = 0;
            vqtd = 0;
            vgenerovenda = "Individual";
            vpreco_total = 0;
        }

        public bool Insert()
        {
            // id is left out of the column list. Doubles and floats pass through TypeCastToSQL:
            // under a comma culture, 12.5 prints "12,5" and is written unquoted as 12.5.
            // genero_venda is written as N'...'.
            Database.ComandoTexto = "INSERT INTO pedido_itens " + MontarSQLInsert
                (new object[,] {
		{"id_pedido",vidpedido},
                {"id_produto",vidproduto},
                {"tipo_preco",vtipopreco},
                {"tipo_transacao",vtipotransacao},
                {"preco_bruto",vprecobruto},
                {"preco_minimo",vprecominimo},
                {"preco_desconto",vprecodesconto},
                {"desconto_porcentual",vdescontoporcentagem},
                {"qtd",vqtd},
                {"genero_venda",vgenerovenda},
                {"total_preco",vpreco_total}
                });
            Database.ModoTransacional = this.ModoTransacional;
            return Database.NonQuery();
        }

        public bool Update()
        {
            // The lookup must run before ComandoTexto is emptied, since it writes ComandoTexto
            // too.
            DataSet data = SelectById(vid);
            bool retorno = false;

            Database.ComandoTexto = "";

            // id_pedido and id_produto are not compared, so Update never changes them. Each listed
            // column is appended only when the stored value's ToString differs from the property's
            // ToString.
            MontaAtualizaCampoUpdate("tipo_preco", vtipopreco, data);
            MontaAtualizaCampoUpdate("tipo_transacao", vtipotransacao, data);
            MontaAtualizaCampoUpdate("preco_bruto", vprecobruto, data);
            MontaAtualizaCampoUpdate("preco_minimo", vprecominimo, data);
            MontaAtualizaCampoUpdate("preco_desconto", vprecodesconto, data);
            MontaAtualizaCampoUpdate("desconto_porcentual", vdescontoporcentagem, data);
            MontaAtualizaCampoUpdate("qtd", vqtd, data);
            MontaAtualizaCampoUpdate("genero_venda", vgenerovenda, data);
            MontaAtualizaCampoUpdate("total_preco", vpreco_total, data);
            
            
            // With no differences, or no row for vid, nothing runs and false is returned.
            if (Database.ComandoTexto != "")
            {
                Database.ComandoTexto = "UPDATE pedido_itens SET " + Database.ComandoTexto + " WHERE (id = " + vid + ")";
                Database.ModoTransacional = this.ModoTransacional;
                retorno = Database.NonQuery();
            }
            return retorno;

        }

        public bool Delete(int pid)
        {
            Database.ComandoTexto = "DELETE FROM pedido_itens WHERE (id = " + pid + ")";
            Database.ModoTransacional = this.ModoTransacional;
            return Database.NonQuery();
        }

        /// <summary>
        /// Removes every line of an order in one statement. LinhaAfetadas then tells how many lines
        /// were removed.
        /// </summary>
        public bool DeleteByIdPedido(int pidpedido)
        {
            Database.ComandoTexto = "DELETE FROM pedido_itens WHERE (id_pedido = " + pidpedido + ")";
            Database.ModoTransacional = this.ModoTransacional;
            return Database.NonQuery();
        }

        public DataSet SelectAll()
        {
            // Lines are grouped by order through the sort; the order of lines within one order is
            // not fixed by this query.
            Database.ComandoTexto = "SELECT id, id_pedido, id_produto, tipo_preco, tipo_transacao,preco_bruto,preco_minimo,preco_desconto,desconto_porcentual, qtd, genero_venda, total_preco FROM pedido_itens ORDER BY id_pedido ASC";
            return Database.Query();
        }

        public DataSet SelectById(int pid)
        {
            Database.ComandoTexto = "SELECT id_pedido, id_produto, tipo_preco, tipo_transacao,preco_bruto,preco_minimo,preco_desconto,desconto_porcentual, qtd,genero_venda, total_preco FROM pedido_itens WHERE (id = " + pid + ")";
            return Database.Query();
        }

        public DataSet SelectByIdPedido(int pid_pedido)
        {
            Database.ComandoTexto = "SELECT id, id_produto, tipo_preco, tipo_transacao,preco_bruto,preco_minimo,preco_desconto,desconto_porcentual, qtd,genero_venda, total_preco FROM pedido_itens WHERE (id_pedido = " + pid_pedido + ")";
            return Database.Query();
        }

        /// <summary>
        /// Retorna o codigo do produto que o cliente comprou, descrição do peoduto, quantidade e valor cobrado.
        /// </summary>
        public DataSet SelectByProdutosVendidosPorCliente(int pid_cliente)
        {
            // The inner joins drop lines whose product or order has no match. Each of the
            // customer's lines comes back as its own row, without summing.
            Database.ComandoTexto = "SELECT pedido_itens.id_produto, pedido_itens.tipo_preco, pedido_itens.tipo_transacao, pedido_itens.preco_bruto,pedido_itens.preco_minimo, pedido_itens.preco_desconto, pedido_itens.desconto_porcentual, pedido_itens.qtd, pedido_itens.genero_venda, produtos.descricao, pedido_itens.total_preco FROM pedido_itens INNER JOIN produtos ON pedido_itens.id_produto = produtos.codigointerno INNER JOIN pedidos ON pedido_itens.id_pedido = pedidos.id WHERE (pedidos.id_cliente = "+pid_cliente+")";
            return Database.Query();
        }

        /// <summary>
        /// Retorna os preços de venda de um item passado, vendidos a um cliente passado.
        /// </summary>
        public DataSet SelectPrecoVendaByIdClienteEIdProdutoETipoPreco(int pid_cliente, int pid_produto,int ptipopreco,int limite)
        { 
            Database.ComandoTexto = "SELECT";
           
            // A limite of 0 or less returns every distinct price. With limite 3 the text starts
            // "SELECT TOP (3) CONVERT(".
            if(limite >0)
                Database.ComandoTexto += " TOP (" + limite + ")";

            // Grouping on preco_desconto returns each distinct stored price once, as numeric(18,
            // 3), highest first. For example, sales at 10.5, 9.9 and 10.5 give two rows: 10.500
            // and 9.900.
            Database.ComandoTexto += " CONVERT(numeric(18, 3), preco_desconto) AS preco_desconto FROM pedido_itens INNER JOIN produtos ON pedido_itens.id_produto = produtos.codigointerno INNER JOIN pedidos ON pedido_itens.id_pedido = pedidos.id WHERE (pedidos.id_cliente = " + pid_cliente + ") AND (pedido_itens.id_produto = " + pid_produto + ") AND (pedido_itens.tipo_preco = " + ptipopreco + ") GROUP BY pedido_itens.preco_desconto ORDER BY pedido_itens.preco_desconto DESC";
            return Database.Query();
        }

        /// <summary>
        /// Retorna a quantidade de produtos(diferentes) comprados em um dado pedido.
        /// </summary>
        public DataSet CountQuantidadeProdutosByIdPedido(int pid_pedido)
        {
            // GROUP BY id_produto gives one row per distinct product, holding how many lines carry
            // it. The number of distinct products is therefore the row count, and an order without
            // lines gives an empty table.
            Database.ComandoTexto = "SELECT COUNT(id_produto) FROM pedido_itens WHERE (id_pedido = " + pid_pedido + ")GROUP BY id_produto";
            return Database.Query();
        }

        /// <summary>
        /// Retorna a quantidade de itens comprados em um dado pedido.
        /// </summary>
        public DataSet CountQuantidadeItensByPedido(int pid_pedido)
        {
            // Returns one row with the summed qtd. With no lines, SUM yields NULL, which arrives
            // as DBNull.
            Database.ComandoTexto = "SELECT SUM(qtd) FROM pedido_itens WHERE (id_pedido = " + pid_pedido + ")";
            return Database.Query();
        }
        
    }
}
