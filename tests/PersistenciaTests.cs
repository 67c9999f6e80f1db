/*
 * Exercises the persistence table classes and SqlCeDatabase against a fresh database. Every test
 * gets its own instance, and the constructor rebuilds the database. The "Banco" collection stops
 * these tests from running in parallel with the other classes that use the same database. Each
 * test inserts rows through the tb* classes, reads them back through their Select methods and
 * compares the stored values, so it depends only on the rows it creates itself.
 */
using System;
using System.Data;
using SFVMobile.CamadaPersistencia;
using Xunit;

namespace SFVMobile.Tests
{
    [Collection("Banco")]
    public class PersistenciaTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the database is reset before each one and
        /// no test sees another's rows.
        /// </summary>
        public PersistenciaTests()
        {
            BancoTeste.Novo();
        }

        /// <summary>
        /// Pedido rows refer to a client through IDCliente, so the tests that insert pedidos first
        /// add a client with the same code; Insert must report success.
        /// </summary>
        private static void InserirCliente(int codigo)
        {
            tbCliente c = new tbCliente();
            c.Codigo = codigo;
            c.NomeRazaoSocial = "Cliente " + codigo;
            Assert.True(c.Insert());
        }

        [Fact]
        public void PedidoComItens_InsereAtualizaSelecionaEExclui()
        {
            InserirCliente(1);
            tbPedidos p = new tbPedidos();
            p.IDCliente = 1;
            p.DataCriacao = DateTime.Today.AddHours(14).AddMinutes(7);
            p.QTDProdutos = 2.5f;
            p.ValorBruto = 10.5;
            Assert.True(p.Insert());
            // UltimoIndex returns the id the database gave the pedido just inserted. That id links
            // the item and is used again for Update, SelectById and Delete.
            int id = p.UltimoIndex();

            tbPedidoItens i = new tbPedidoItens();
            i.IDPedido = id;
            i.IDProduto = 7;
            i.Quantity = 2.5f;
            i.PrecoDesconto = 4.2;
            Assert.True(i.Insert());

            // A pedido created today at 14:07 is found when the date argument is today and is not
            // found when it is tomorrow. The time part must also survive the round trip.
            DataRow pedido = p.Select(0, 0, DateTime.Today, DateTime.Parse("1/1/1900"), "").Tables[0].Rows[0];
            Assert.Equal(id, Convert.ToInt32(pedido["id"]));
            Assert.Equal(DateTime.Today.AddHours(14).AddMinutes(7), (DateTime)pedido["data_criacao"]);
            Assert.Equal(0, p.Select(0, 0, DateTime.Today.AddDays(1), DateTime.Parse("1/1/1900"), "").Tables[0].Rows.Count);
            DataRow item = i.SelectByIdPedido(id).Tables[0].Rows[0];
            Assert.Equal(2.5, Convert.ToDouble(item["qtd"]));
            Assert.Equal(4.2, Convert.ToDouble(item["preco_desconto"]));

            // Update is keyed by ID, so ID is set from the inserted row. QTDProdutos is not
            // assigned again and must keep its stored 2.5.
            p.ID = id;
            p.Status = "Enviado";
            p.ValorBruto = 12.75;
            Assert.True(p.Update());
            pedido = p.SelectById(id).Tables[0].Rows[0];
            Assert.Equal("Enviado", pedido["status"]);
            Assert.Equal(12.75, Convert.ToDouble(pedido["valor_bruto"]));
            Assert.Equal(2.5, Convert.ToDouble(pedido["qtd_produtos"]));

            // Items are deleted before their pedido, and both tables must end empty.
            Assert.True(i.DeleteByIdPedido(id));
            Assert.True(p.Delete(id));
            Assert.Equal(0, p.SelectAll().Tables[0].Rows.Count);
            Assert.Equal(0, i.SelectAll().Tables[0].Rows.Count);
        }

        /// <summary>
        /// Subclass that only exposes the protected EscapeDouble and EscapeFloat of tabela to the
        /// test.
        /// </summary>
        private class Tabela : tabela
        {
            public double Double(double valor) { return EscapeDouble(valor); }
            public float Float(float valor) { return EscapeFloat(valor); }
        }

        [Fact]
        public void Numeros_EscritosEConvertidosComPontoDecimal()
        {
            Tabela t = new Tabela();
            // Float and decimal values are written with a point, so 2.5 becomes "2.5", and DBNull
            // becomes the literal NULL.
            Assert.Equal("2.5", t.TypeCastToSQL(2.5f));
            Assert.Equal("2.5", t.TypeCastToSQL(2.5m));
            Assert.Equal("NULL", t.TypeCastToSQL(DBNull.Value));
            Assert.Equal(12.5, t.Double(12.5));
            Assert.Equal(2.5f, t.Float(2.5f));
        }

        [Fact]
        public void SqlCeDatabase_TransacionalSegueDepoisDeUmaInstrucaoRecusada()
        {
            SqlCeDatabase db = new SqlCeDatabase();
            db.ModoTransacional = true;
            // In transactional mode a repeated id 1 throws ArgumentException, yet the connection
            // stays usable. Id 2 is accepted and two rows are counted, so the refused statement
            // does not undo the earlier insert.
            Assert.True(db.NonQuery("INSERT INTO usuario (id) VALUES (@p0)", 1));
            Assert.Throws<ArgumentException>(() => db.NonQuery("INSERT INTO usuario (id) VALUES (@p0)", 1));
            Assert.True(db.NonQuery("INSERT INTO usuario (id) VALUES (@p0)", 2));
            Assert.Equal(2, db.Query("SELECT id FROM usuario").Tables[0].Rows.Count);
        }

        [Fact]
        public void Usuario_EncontradoSemDiferencaDeMaiusculas_SenhaNaoGravadaComoTexto()
        {
            tbUsuario u = new tbUsuario();
            u.ID = 1;
            u.Usuario = "admin";
            u.Senha = "1234";
            u.Nome = "Administrador";
            Assert.True(u.Insert());

            // The login matches regardless of case, so "ADMIN" finds "admin", while the senha
            // column holds something other than the typed text.
            DataTable t = u.SelectByUsuarioSenha("ADMIN", "1234").Tables[0];
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("Administrador", t.Rows[0]["nome"]);
            Assert.NotEqual("1234", u.SelectAll().Tables[0].Rows[0]["senha"]);
            // Uma linha gravada antes do hash, com a senha em texto, ainda entra.
            Assert.True(new SqlCeDatabase().NonQuery("INSERT INTO usuario (id, usuario, senha) VALUES (@p0, @p1, @p2)", 2, "antigo", "5678"));
            Assert.Equal(1, u.SelectByUsuarioSenha("antigo", "5678").Tables[0].Rows.Count);
        }

        [Fact]
        public void Dispositivo_InsertGravaAutoLogin()
        {
            tbDispositivo d = new tbDispositivo();
            d.ID = 1;
            d.AutoLogin = 1;
            Assert.True(d.Insert());
            // AutoLogin 1 must be read back as 1 from the autologin column.
            Assert.Equal(1, Convert.ToInt32(d.SelectByID(1).Tables[0].Rows[0]["autologin"]));
        }

        [Fact]
        public void PrecoVenda_TopEConvert_DaOsMaioresPrecosDistintos()
        {
            InserirCliente(1);
            tbProdutos prod = new tbProdutos();
            prod.CodigoInterno = 7;
            prod.Descricao = "Produto";
            Assert.True(prod.Insert());
            tbPedidos p = new tbPedidos();
            p.IDCliente = 1;
            p.DataCriacao = DateTime.Now;
            Assert.True(p.Insert());
            int id = p.UltimoIndex();
            // Four items for the same client, product and price type carry prices 8, 10.5, 9.25
            // and 10.5. Asking for two returns the distinct highest first, 10.5 then 9.25, so the
            // repeated 10.5 counts once.
            foreach (double preco in new double[] { 8, 10.5, 9.25, 10.5 })
            {
                tbPedidoItens i = new tbPedidoItens();
                i.IDPedido = id;
                i.IDProduto = 7;
                i.TipoPreco = 1;
                i.PrecoDesconto = preco;
                Assert.True(i.Insert());
            }

            DataTable t = new tbPedidoItens().SelectPrecoVendaByIdClienteEIdProdutoETipoPreco(1, 7, 1, 2).Tables[0];
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(10.5, Convert.ToDouble(t.Rows[0]["preco_desconto"]));
            Assert.Equal(9.25, Convert.ToDouble(t.Rows[1]["preco_desconto"]));
        }

        [Fact]
        public void FTP_SelectDisplay_JuntaServidorEUsuario()
        {
            tbFTP f = new tbFTP();
            f.Servidor = "servidor.teste";
            f.Usuario = "vendas";
            Assert.True(f.Insert());

            // The display column joins servidor and usuario with " - ".
            Assert.Equal("servidor.teste - vendas", f.SelectDisplay().Tables[0].Rows[0]["display"]);
        }
    }
}
