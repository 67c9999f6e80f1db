/*
 * Drives the business-rule classes the way the screens call them, each test on a freshly rebuilt
 * database and every test in the class sharing one test FTP server. Helpers create records through
 * the same calls a screen makes: NovoCliente, NovaVenda, NovoPedido and ContaFtpPadrao.
 * SegundoPacote imports the example package and then a second package holding one edited XML file,
 * and returns the second import's history. Import and export work in folders under the directory
 * of the RegraNegocio assembly, and several tests check that those folders and the server's zip
 * are gone afterwards. Tests that transfer files call ContaFtpPadrao before
 * cFTP.IniciarComponenteFTP, so the account pointing at the test server is stored first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using SFVMobile.RegraNegocio;
using Xunit;

namespace SFVMobile.Tests
{
    /// <summary>
    /// Os trabalhos da regra de negócio (002) num banco novo, chamados como as telas do 003 os chamam.
    /// A pasta do programa é a da SFVMobile.RegraNegocio.dll (tests/bin).
    /// </summary>
    [Collection("Banco")]
    public class RegraNegocioTests : IClassFixture<FtpServidor>
    {
        /// <summary>
        /// Import and export folders are built by appending "\\importar" or "\\exportar" to this
        /// path, which matches the default Exportar.Diretorio checked at the end.
        /// </summary>
        private static readonly string programa = Path.GetDirectoryName(typeof(Importar).Assembly.Location);
        private readonly FtpServidor servidor;

        /// <summary>
        /// The database is rebuilt for each test. The FtpServidor fixture is a single instance for
        /// the whole class, so files left on it are seen by later tests.
        /// </summary>
        public RegraNegocioTests(FtpServidor servidor)
        {
            this.servidor = servidor;
            BancoTeste.Novo();
        }

        /// <summary>
        /// Como CadastroCliente: código gerado, campos da tela, Novo.
        /// </summary>
        private static int NovoCliente(string nome, string cnpjcpf, double limite = 0)
        {
            Clientes c = new Clientes();
            // HabilitaNovoCadastro must be true first. With a device whose code range is used up
            // it turns false, as the range test shows.
            Assert.True(c.HabilitaNovoCadastro());
            // GerarCodigo gives the next code: 1 on an empty database, or the next free code in
            // the device's delimited range, 1000 and then 1001.
            c.Codigo = c.GerarCodigo();
            c.NomeRazaoSocial = nome;
            c.SobrenomeFantasia = "";
            c.CNPJCPF = cnpjcpf;
            c.InscricaoEstadualRG = "";
            c.DataNascimento = new DateTime(1990, 5, 17);
            // 3509502 is the code the Municipio test registers as Campinas; the other tests store
            // the client without that row.
            c.CodigoMunicipio = 3509502;
            c.Vendedor = 1;
            c.FormaPagamento = 1;
            c.TipoPreco = 1;
            c.Regiao = "Interior";
            c.LimiteCompra = limite;
            // The code is read before Novo, so the returned value does not depend on what Novo
            // leaves in the object.
            int codigo = c.Codigo;
            Assert.True(c.Novo());
            return codigo;
        }

        /// <summary>
        /// A conta FTP padrão apontando para o servidor de teste, como a tela FTP a grava.
        /// </summary>
        internal static void ContaFtpPadrao(FtpServidor servidor)
        {
            // Copies the fixture's host, credentials and port. Diretorio "/" is the server folder
            // where the tests put their zips and read the exported one.
            cFTP conta = new cFTP();
            conta.Servidor = servidor.Host;
            conta.Usuario = servidor.Usuario;
            conta.Senha = servidor.Senha;
            conta.Porta = servidor.Porta;
            conta.NumeroTentativas = 3;
            conta.Diretorio = "/";
            conta.Padrao = true;
            Assert.True(conta.Novo());
        }

        [Fact]
        public void Autenticacao_SenhaCertaEntra_SenhaErradaRecusada()
        {
            Usuario novo = new Usuario();
            novo.ID = 1;
            novo.Login = "vendedor";
            novo.Senha = "123";
            novo.Nome = "Vendedor Exemplo";
            // Novo stores the user. A second object then authenticates, so ID and Nome must be
            // filled in from the stored row.
            Assert.True(novo.Novo());

            Usuario u = new Usuario();
            Assert.True(u.Autenticacao("vendedor", "123"));
            Assert.Equal(1, u.ID);
            Assert.Equal("Vendedor Exemplo", u.Nome);
            Assert.False(new Usuario().Autenticacao("vendedor", "321"));
            // An empty login throws ArgumentException instead of returning false.
            Assert.Throws<ArgumentException>(() => new Usuario().Autenticacao("", "123"));
        }

        [Fact]
        public void Cliente_NovoGravadoEListado_CNPJRepetidoRecusado()
        {
            // The municipality must exist for the listing to show "Campinas - SP", which is built
            // from its Nome and Estado.
            Municipio m = new Municipio();
            m.Codigo = 3509502;
            m.Nome = "Campinas";
            m.Estado = enumeradores.UF.SP;
            m.CEP = "13000";
            Assert.True(m.Novo());

            int codigo = NovoCliente("Ferragens Silva Ltda", "11.222.333/0001-81", 1500.5);
            Assert.Equal(1, codigo);

            // The listing filtered with "Silva" must return exactly this client.
            DataRow linha = Assert.Single(new Clientes().ListagemClientes(1, 0, "Silva", 1).Tables[0].Rows.Cast<DataRow>());
            Assert.Equal(1, Convert.ToInt32(linha["codigo"]));
            Assert.Equal("Campinas - SP", linha["localizacao"]);
            Clientes c = new Clientes();
            c.CarregarCliente(codigo);
            // The CNPJ typed with punctuation is stored as digits only, so "11.222.333/0001-81"
            // becomes "11222333000181". DataCadastro is set to the day Novo runs.
            Assert.Equal("11222333000181", c.CNPJCPF);
            Assert.Equal(DateTime.Today, c.DataCadastro.Date);
            Assert.Equal(new DateTime(1990, 5, 17), c.DataNascimento);
            Assert.Equal(1500.5, c.LimiteCompra);

            // A second client with the same CNPJ is refused on Novo with this message, and nothing
            // is stored.
            Assert.Equal("CNPJ/CPF já está registrado.",
                Assert.Throws<ArgumentException>(() => NovoCliente("Outra", "11.222.333/0001-81")).Message);

            // Como a tela pede: CPF só com números.
            c.CarregarCliente(NovoCliente("Maria Souza", "11144477735"));
            Assert.Equal("11144477735", c.CNPJCPF);

            // Without CodigoMunicipio, Novo throws "Informe Cidade." even though the code, name
            // and CNPJ are filled in.
            Clientes semCidade = new Clientes();
            semCidade.Codigo = 3;
            semCidade.NomeRazaoSocial = "Sem Cidade";
            semCidade.CNPJCPF = "22.333.444/0001-92";
            Assert.Equal("Informe Cidade.", Assert.Throws<ArgumentException>(() => semCidade.Novo()).Message);
        }

        /// <summary>
        /// Como CadastroCliente.Salvar em Editar: o cliente carregado, um campo mudado, Editar.
        /// </summary>
        [Fact]
        public void Cliente_EditadoComOProprioCNPJVaiNaExportacao_CNPJDeOutroRecusado()
        {
            int primeiro = NovoCliente("Mercado Central", "11.222.333/0001-81");
            // Both clients are marked as sent, so only the edit below puts one of them back into
            // ListagemModificados.
            new Clientes().MarcarComoEnviado(primeiro);
            new Clientes().MarcarComoEnviado(NovoCliente("Padaria Sol", "22.333.444/0001-92"));

            Clientes c = new Clientes();
            c.CarregarCliente(primeiro);
            c.Telefone1 = "(19) 3333-0000";
            // Editing with the client's own unchanged CNPJ must pass the duplicate check. The
            // edited client then appears once among the modified ones, with the new telefone1.
            Assert.True(c.Editar());
            DataRow modificado = Assert.Single(new Clientes().ListagemModificados().Tables[0].Rows.Cast<DataRow>());
            Assert.Equal("(19) 3333-0000", modificado["telefone1"]);

            c.CarregarCliente(primeiro);
            c.CNPJCPF = "22.333.444/0001-92";
            // Switching to another client's CNPJ is refused on Editar as it is on Novo.
            Assert.Equal("CNPJ/CPF já está registrado.", Assert.Throws<ArgumentException>(() => c.Editar()).Message);
        }

        [Fact]
        public void Cliente_FaixaDelimitada_CodigosDaFaixaAteEsgotar()
        {
            // The device allows client registration within the delimited range 1000 to 1001, so
            // only two codes are available.
            Dispositivo d = new Dispositivo();
            d.ID = 1;
            d.IDEmpresa = 1;
            d.CadastrarCliente = true;
            d.FormaCadastroCliente = enumeradores.FormaCadastroCliente.Delimitado;
            d.CodigoClienteInicio = 1000;
            d.CodigoClienteFinal = 1001;
            d.TipoTransacao = 1;
            Assert.True(d.Novo());

            Clientes fora = new Clientes();
            fora.Codigo = 5;
            // Code 5 lies outside 1000..1001. The range message is expected even though the name,
            // CNPJ and city are also missing, so the range is checked before those fields.
            Assert.Equal("Código não está na faixa determinada.", Assert.Throws<ArgumentException>(() => fora.Novo()).Message);

            Assert.Equal(1000, NovoCliente("Primeiro", "11.222.333/0001-81"));
            Assert.Equal(1001, NovoCliente("Segundo", "22.333.444/0001-92"));
            // With both codes used, HabilitaNovoCadastro turns false.
            Assert.False(new Clientes().HabilitaNovoCadastro());
        }

        private static void NovaVenda()
        {
            // Transaction type 1, an Acréscimo. NovoPedido gives each of its items this type.
            TipoTransacao venda = new TipoTransacao();
            venda.ID = 1;
            venda.Descricao = "Venda";
            venda.Tipo = enumeradores.TipoTransacao.Acréscimo;
            Assert.True(venda.Novo());
        }

        /// <summary>
        /// Como a tela de pedido: itens a Venda (1) somados com Calculos, desconto final, Novo com a
        /// lista. Sem tipo de transação por pedido, FinalizarPedido dá ao pedido o tipo 0.
        /// </summary>
        internal static int NovoPedido(int cliente)
        {
            // AutoSave is true, as on the order screen. The draft file it writes is deleted after
            // Novo.
            Pedido p = new Pedido();
            p.AutoSave = true;
            p.IDCliente = cliente;
            p.IDVendedor = 1;
            List<ItensPedido> itens = new List<ItensPedido>();
            // Each array holds the product id, PrecoBruto, PrecoMinimo and quantity: {1, 19.9, 18,
            // 3} and {2, 7.5, 7, 2}.
            foreach (double[] dados in new[] { new[] { 1, 19.9, 18, 3 }, new[] { 2, 7.5, 7, 2 } })
            {
                ItensPedido i = new ItensPedido();
                i.IdProduto = (int)dados[0];
                i.IdTipoTransacao = 1;
                i.TipoPreco = 1;
                i.PrecoBruto = dados[1];
                i.PrecoMinimo = dados[2];
                i.Quantidade = (float)dados[3];
                // CalcularTotalItem sets PrecoTotal from price and quantity: 19.9 x 3 = 59.7 and
                // 7.5 x 2 = 15.
                i.CalcularTotalItem();
                // ValorMinimo adds PrecoMinimo x quantity, 18 x 3 + 7 x 2 = 68. ValorBruto adds
                // the item totals, 59.7 + 15 = 74.7.
                p.ValorMinimo = Calculos.AdicionarValor(p.ValorMinimo, Calculos.CalcularTotal(i.PrecoMinimo, i.Quantidade));
                p.ValorBruto = Calculos.AdicionarValor(p.ValorBruto, i.PrecoTotal);
                itens.Add(i);
            }
            p.IdFormapagamento = 1;
            p.PorcentagemDesconto = 10;
            p.TipoTransacao = 0;
            p.Status = enumeradores.StatusPedido.Pendente;
            // Two distinct products give QTDProdutos 2, while QTDVolumes sums the quantities, 3 +
            // 2 = 5.
            p.QTDProdutos = ItensPedido.CalcularQuantidadeProdutos(itens);
            p.QTDVolumes = ItensPedido.CalcularQuantidadeItens(itens);
            p.ItensPedido = ItensPedido.ToClassePedidoItens(itens);
            Assert.True(p.Novo());
            // Removes the draft so it does not carry into the next test.
            PedidoTemporario.ApagarArquivo();
            return p.ID;
        }

        [Fact]
        public void Pedido_DoisItensGravadoComTotais()
        {
            NovaVenda();
            int id = NovoPedido(NovoCliente("Mercado Central", "11.222.333/0001-81"));

            Pedido p = new Pedido();
            p.CarregarPedido(id);
            Assert.Equal(1, p.IDCliente);
            Assert.Equal("Mercado Central", p.NomeCliente);
            // With PorcentagemDesconto 10, ValorDesconto is 74.7 less 10 %, which is 67.23.
            Assert.Equal(68, p.ValorMinimo);
            Assert.Equal(74.7, p.ValorBruto);
            Assert.Equal(67.23, p.ValorDesconto);
            Assert.Equal(10f, p.PorcentagemDesconto);
            Assert.Equal(2f, p.QTDProdutos);
            Assert.Equal(5f, p.QTDVolumes);
            Assert.Equal(enumeradores.StatusPedido.Pendente, p.Status);
            Assert.Equal(new[] { 59.7, 15 }, p.ItensPedido.Select(i => i.PrecoTotal));
            Assert.Equal(new[] { 3f, 2f }, p.ItensPedido.Select(i => i.Quantidade));
            // The items keep IdTipoTransacao 1 as their TipoTransacao even though the pedido
            // itself has type 0.
            Assert.Equal(new[] { 1, 1 }, p.ItensPedido.Select(i => i.TipoTransacao));
            // Contagens pelo pedido do item carregado (o segundo item tem Id 2, o pedido 1).
            Assert.Equal(2f, p.ItensPedido[1].QuantidadeProdutosPedido());
            Assert.Equal(5f, p.ItensPedido[1].QuantidadeItensPedido());
            Assert.Equal(0f, new PedidoItens().QuantidadeItensPedido(id + 1));

            // Reaberto e gravado de novo como Pedido.Gravar, ainda sem tipo de transação no pedido;
            // a própria lista devolvida e gravada duas vezes não perde itens.
            p.TipoTransacao = 0;
            // The loaded list is assigned back to itself and saved twice; both items and their
            // type 1 must remain.
            p.ItensPedido = p.ItensPedido;
            Assert.True(p.Editar());
            Assert.True(p.Editar());
            p = new Pedido();
            p.CarregarPedido(id);
            Assert.Equal(new[] { 1, 1 }, p.ItensPedido.Select(i => i.TipoTransacao));
        }

        /// <summary>
        /// Starts at 1 and skips 2, the shape that ToDataTable must handle.
        /// </summary>
        private enum Faixa { Primeira = 1, Terceira = 3 }

        /// <summary>
        /// Converter dá as linhas do combo de status de FiltrarListagemPedido; um enumerador que
        /// começa em um e tem falhas dá todas.
        /// </summary>
        [Fact]
        public void Converter_EnumeradorComFalhas_TodasAsLinhas()
        {
            // Any value of the enum yields one row per member, in this order, with the member name
            // in the description column.
            Assert.Equal(new[] { "Primeira", "Terceira" },
                Converter.Enumerador.ToDataTable(Faixa.Primeira).Rows.Cast<DataRow>().Select(r => (string)r["description"]));
        }

        [Fact]
        public void Pedido_ItemDeBonificacaoEDescontos_TotaisDoItem()
        {
            NovaVenda();
            // A second transaction type, Neutro, for the bonus item.
            TipoTransacao bonificacao = new TipoTransacao();
            bonificacao.ID = 2;
            bonificacao.Descricao = "Bonificação";
            bonificacao.Tipo = enumeradores.TipoTransacao.Neutro;
            Assert.True(bonificacao.Novo());
            int id = NovoPedido(NovoCliente("Mercado Central", "11.222.333/0001-81"));

            // Bonificação sem preço, como ToClassePedidoItens a monta; reaberta, fica Neutro e grava.
            PedidoItens item = new PedidoItens();
            item.IDPedido = id;
            item.IDProduto = 3;
            item.TipoTransacao = 2;
            item.Quantidade = 1;
            item.PrecoTotal = 0;
            Assert.True(item.Novo());
            Pedido p = new Pedido();
            p.CarregarPedido(id);
            Assert.Equal(enumeradores.TipoTransacao.Neutro, p.ItensPedido[2].ModoTipoTransacao);
            p.TipoTransacao = 0;
            Assert.True(p.Editar());

            // O mesmo objeto, limpo por Novo, para o item seguinte, a Venda: o preço com desconto
            // recalcula percentual e total.
            item.TipoTransacao = 1;
            item.PrecoBruto = 10;
            item.Quantidade = 2;
            item.PrecoDesconto = 9;
            Assert.Equal(10f, item.DescontoPorcentagem);
            Assert.Equal(18, item.PrecoTotal);

            // Percentual com arredondamento: preço e total seguem.
            PedidoItens arredondado = new PedidoItens();
            // The reverse direction with ArredondarDesconto: 10 % off 10 gives PrecoDesconto 9 and
            // a total of 18.
            arredondado.ArredondarDesconto = true;
            arredondado.PrecoBruto = 10;
            arredondado.Quantidade = 2;
            arredondado.DescontoPorcentagem = 10;
            Assert.Equal(9, arredondado.PrecoDesconto);
            Assert.Equal(18, arredondado.PrecoTotal);

            // 2 fardos de 12 voltam a 24 unidades.
            Assert.Equal(24f, arredondado.CalcularQuantidadeColetivoEmIndividual(2, 12));
        }

        [Fact]
        public void Pedido_RascunhoComObservacoesEmDuasLinhas_RelidoInteiro()
        {
            // Starts with no draft, so whatever is read back comes only from this test.
            PedidoTemporario.ApagarArquivo();
            Pedido p = new Pedido();
            p.AutoSave = true;
            p.IDCliente = 1;
            // A pipe in Comprador, and a line break and a percent sign in Observacoes, must come
            // back unchanged. The draft is written by the AutoSave Pedido and read back by a
            // separate PedidoTemporario.
            p.Comprador = "João | compras";
            p.Observacoes = "Entregar pela manhã\r\nPortão 2, 100% fundos";
            PedidoTemporario rascunho = new PedidoTemporario();
            PedidoItens item = new PedidoItens();
            item.IDProduto = 1;
            item.Quantidade = 2;
            // The item is added to the same draft, and CarregarDadosItens must then find exactly
            // one.
            Assert.True(rascunho.AdicionarDadosItem(item));

            Pedido lido = rascunho.CarregarDadosPedido();
            Assert.Equal(1, lido.IDCliente);
            Assert.Equal(p.Comprador, lido.Comprador);
            Assert.Equal(p.Observacoes, lido.Observacoes);
            Assert.Single(rascunho.CarregarDadosItens());
            PedidoTemporario.ApagarArquivo();
        }

        [Fact]
        public void Pacote_BaixadoDescomprimidoEImportado()
        {
            using (ZipFile zip = new ZipFile())
            {
                // The example XML files go at the root of the zip, under an empty folder name, and
                // the zip is saved in the server folder as pacote_1_1.zip.
                zip.AddFiles(Directory.GetFiles(BancoTeste.PacoteExemplo, "*.xml"), "");
                zip.Save(Path.Combine(servidor.Pasta, "pacote_1_1.zip"));
            }
            ContaFtpPadrao(servidor);

            // Como Main.BaixarImportar.
            cFTP ftp = new cFTP();
            ftp.IniciarComponenteFTP();
            // BaixarPacote(1) must report success. After it, BuscarPacoteDados lists the local
            // package to unpack.
            Assert.True(ftp.BaixarPacote(1));
            Importar imp = new Importar();
            string dir = programa + "\\importar";
            foreach (string pacote in imp.BuscarPacoteDados())
                new Compressao().DescomprimirPacote(pacote, dir + "\\" + Path.GetFileName(pacote));
            Assert.True(File.Exists(Path.Combine(programa, "importar", "pacote_1_1.zip", "clientes.xml")));
            imp.Diretorio = dir;
            imp.CodigoDispositivo = 1;
            imp.ImportarDispositivo = true;
            imp.ImportarFTP = true;
            imp.ImportarCliente = true;
            imp.ImportarProdutos = true;
            imp.ImportarTipoTransacao = true;
            // After Processar the package is marked processed, the importar folder is gone and the
            // zip is no longer on the server, as checked below.
            imp.Processar(ftp);

            Assert.True(new Usuario().Autenticacao("supervisor", "456"));
            Assert.Equal(3, new Clientes().ListagemClientes().Tables[0].Rows.Count);
            Assert.Equal(3, new Produtos().ListagemProdutos().Tables[0].Rows.Count);
            Dispositivo d = new Dispositivo();
            d.CarregarDados();
            Assert.Equal(1, d.ID);
            Assert.Equal("Distribuidora Exemplo Ltda", d.RazaoSocial);
            Assert.True(d.EditarPedido);
            // Clients that came in through the import must not count as modified.
            Assert.Equal(0, new Clientes().ListagemModificados().Tables[0].Rows.Count);
            PacotesAtualizacao pacoteBaixado = new PacotesAtualizacao();
            // CarregarPacote looks the package up by its file name.
            pacoteBaixado.CarregarPacote("pacote_1_1.zip");
            Assert.True(pacoteBaixado.Processado);
            Assert.False(Directory.Exists(Path.Combine(programa, "importar")));
            Assert.False(File.Exists(Path.Combine(servidor.Pasta, "pacote_1_1.zip")));

            // Um pacote que a tabela não tem: nenhuma linha muda, e cada Marcar devolve false.
            foreach (Func<PacotesAtualizacao, bool> marcar in new Func<PacotesAtualizacao, bool>[] {
                p => p.MarcarBaixado(), p => p.MarcarProcessado(), p => p.MarcarDeletadoLocal(), p => p.MarcarDeletadoServidor() })
            {
                PacotesAtualizacao outro = new PacotesAtualizacao();
                outro.Id = 2;
                outro.Nome = "pacote_1_2.zip";
                Assert.False(marcar(outro));
            }
        }

        /// <summary>
        /// O pacote do exemplo importado, depois um segundo só com o clientes.xml do exemplo
        /// mudado por mudar. Devolve o histórico do segundo.
        /// </summary>
        private static List<string> SegundoPacoteClientes(Action<XmlDocument, XmlNodeList> mudar)
        {
            return SegundoPacote("clientes.xml", "cliente", mudar);
        }

        /// <summary>
        /// Como SegundoPacoteClientes, com o arquivo dado; com processarPrimeiro false os dois
        /// pacotes são importados num só Processar.
        /// </summary>
        private static List<string> SegundoPacote(string arquivo, string elemento, Action<XmlDocument, XmlNodeList> mudar, bool processarPrimeiro = true)
        {
            // The example package goes first. With processarPrimeiro false it is left waiting, so
            // the later call processes both packages together.
            BancoTeste.ImportarPacote("pacote_1_1.zip", BancoTeste.PacoteExemplo, processarPrimeiro);
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(BancoTeste.PacoteExemplo, arquivo));
            // GetElementsByTagName returns a live list, so nodes inserted by mudar shift the
            // indices. Appended clones leave earlier indices in place, while a prepended one moves
            // the originals up by one.
            mudar(xml, xml.GetElementsByTagName(elemento));
            string origem = Path.Combine(Path.GetTempPath(), "pacote_1_2");
            Directory.CreateDirectory(origem);
            xml.Save(Path.Combine(origem, arquivo));
            // The second package holds only the edited file. The other tables keep what the first
            // import stored.
            List<string> historico = BancoTeste.ImportarPacote("pacote_1_2.zip", origem);
            Directory.Delete(origem, true);
            return historico;
        }

        /// <summary>
        /// Um segundo pacote com o cliente 2 apagado (flag d antes do código), o 3, na linha
        /// seguinte, com outro nome, e um 99, que o dispositivo não tem, apagado.
        /// </summary>
        [Fact]
        public void Pacote_ClienteApagadoPeloServidor_LinhasSeguintesImportadas()
        {
            List<string> historico = SegundoPacoteClientes((xml, clientes) =>
            {
                // The clone is appended, so clientes[1] and clientes[2] still point to the
                // original entries.
                XmlNode desconhecido = clientes[0].ParentNode.AppendChild(clientes[0].CloneNode(true));
                desconhecido.PrependChild(xml.CreateElement("flag")).InnerText = "d";
                desconhecido["codigo"].InnerText = "99";
                // Flag d removes client 2, and client 3 right after it must still be imported with
                // its new name. The unknown 99, also marked d, is neither an error nor inserted,
                // so of the 3 clients 2 remain.
                clientes[1].PrependChild(xml.CreateElement("flag")).InnerText = "d";
                clientes[2]["nome_rasocial"].InnerText = "Mercearia Horizonte Nova";
            });

            Assert.DoesNotContain(historico, h => h.Contains("não foi importado"));
            Assert.False(new Clientes().CodigoUsado(2));
            Assert.False(new Clientes().CodigoUsado(99));
            Clientes c = new Clientes();
            c.CarregarCliente(3);
            Assert.Equal("Mercearia Horizonte Nova", c.NomeRazaoSocial);
            Assert.Equal(2, new Clientes().ListagemClientes().Tables[0].Rows.Count);
        }

        /// <summary>
        /// clientebloqueado 1 bloqueia o cliente, 0 o libera, como as outras flags do pacote.
        /// </summary>
        [Fact]
        public void Pacote_ClienteBloqueado_UmBloqueiaZeroLibera()
        {
            SegundoPacoteClientes((xml, clientes) =>
            {
                // Client 1 gets 0 and client 3 gets 1, matching the results checked below.
                clientes[0].AppendChild(xml.CreateElement("clientebloqueado")).InnerText = "0";
                clientes[2].AppendChild(xml.CreateElement("clientebloqueado")).InnerText = "1";
            });

            Clientes c = new Clientes();
            c.CarregarCliente(1);
            Assert.False(c.ClienteBloqueado);
            c.CarregarCliente(3);
            Assert.True(c.ClienteBloqueado);
        }

        /// <summary>
        /// Um segundo pacote com o produto 2 apagado e um 99, que o dispositivo não tem, apagado.
        /// </summary>
        [Fact]
        public void Pacote_ProdutoApagadoPeloServidor_DesconhecidoNaoInserido()
        {
            List<string> historico = SegundoPacote("produtos.xml", "produto", (xml, produtos) =>
            {
                // Same pattern for products: the unknown 99 marked d is not inserted and product 2
                // is removed, so 3 products become 2.
                XmlNode desconhecido = produtos[0].ParentNode.AppendChild(produtos[0].CloneNode(true));
                desconhecido.PrependChild(xml.CreateElement("flag")).InnerText = "d";
                desconhecido["codigointerno"].InnerText = "99";
                produtos[1].PrependChild(xml.CreateElement("flag")).InnerText = "d";
            });

            Assert.DoesNotContain(historico, h => h.Contains("não foi importado"));
            Assert.False(new Produtos().ExisteProduto(2));
            Assert.False(new Produtos().ExisteProduto(99));
            Assert.Equal(2, new Produtos().ListagemProdutos().Tables[0].Rows.Count);
        }

        [Fact]
        public void Pacote_SenhaDoUsuarioMudadaNoServidor_UsuarioAtualizado()
        {
            // Only the first user's senha changes, and afterwards only the new password works.
            SegundoPacote("usuarios.xml", "usuario", (xml, usuarios) => usuarios[0]["senha"].InnerText = "789");

            Assert.True(new Usuario().Autenticacao("vendedor", "789"));
            Assert.False(new Usuario().Autenticacao("vendedor", "123"));
        }

        /// <summary>
        /// Um segundo pacote cujo dispositivo.xml traz antes a entrada de outro aparelho (2).
        /// </summary>
        [Fact]
        public void Pacote_EntradaDeOutroDispositivoAntes_ADesteImportada()
        {
            List<string> historico = SegundoPacote("dispositivo.xml", "dispositivo", (xml, dispositivos) =>
            {
                // The clone with code 2 is prepended, so dispositivos[1] is now this device's
                // original entry, whose responsible name is changed.
                XmlNode outro = dispositivos[0].ParentNode.PrependChild(dispositivos[0].CloneNode(true));
                outro["codigodispositivo"].InnerText = "2";
                dispositivos[1]["nomeresponsavel"].InnerText = "Responsável Novo";
            });

            // The other device's entry coming first must not stop the import of this device's
            // entry.
            Assert.DoesNotContain(historico, h => h.StartsWith("Dispositivo não foi importada"));
            Dispositivo d = new Dispositivo();
            d.CarregarDados();
            Assert.Equal(1, d.ID);
            Assert.Equal("Responsável Novo", d.NomeResponsavel);
        }

        /// <summary>
        /// Dois pacotes baixados num só Processar, o segundo com uma forma de pagamento nova.
        /// </summary>
        [Fact]
        public void Pacote_FormasDePagamentoDeDoisPacotes_AmbasImportadas()
        {
            // With processarPrimeiro false, both packages go through one Processar. Forma 4 from
            // the second and forma 1 from the first must both exist.
            SegundoPacote("formapagamento.xml", "formapagamento", (xml, formas) =>
            {
                XmlNode nova = formas[0].ParentNode.AppendChild(formas[0].CloneNode(true));
                nova["codigo"].InnerText = "4";
                nova["descricao"].InnerText = "Cartão";
            }, false);

            Assert.True(new FormaPagamento().ExisteFormaPagamento(1));
            Assert.True(new FormaPagamento().ExisteFormaPagamento(4));
        }

        /// <summary>
        /// Um segundo pacote cujo empresa.xml não tem código numérico: o erro é contado e o pacote
        /// fica por processar.
        /// </summary>
        [Fact]
        public void Pacote_ComErro_ContadoENaoMarcadoProcessado()
        {
            // The first child of the empresa entry becomes "um". The failure is recorded in the
            // history, and the package stays unprocessed.
            List<string> historico = SegundoPacote("empresa.xml", "empresa", (xml, empresas) => empresas[0].FirstChild.InnerText = "um");

            Assert.Contains(historico, h => h.Contains("não foi importado"));
            PacotesAtualizacao pacote = new PacotesAtualizacao();
            pacote.CarregarPacote("pacote_1_2.zip");
            Assert.False(pacote.Processado);
        }

        [Fact]
        public void ClientesEPedidos_ExportadosEnviadosEMarcados()
        {
            NovaVenda();
            int cliente = NovoCliente("Mercado Central", "11.222.333/0001-81");
            int pedido = NovoPedido(cliente);
            // The account is stored before cFTP is initialised below.
            ContaFtpPadrao(servidor);

            // Como ExportarDados e EnviarPacote.
            Exportar exp = new Exportar();
            // Export goes to exportar under the program folder. Processar builds the package, and
            // ArquivoPacote gives its name for the upload.
            exp.Diretorio = programa + "\\exportar";
            exp.CodigoDispositivo = 1;
            exp.ExportarCliente = true;
            exp.ExportarPedidos = true;
            exp.IdVendedor = 1;
            exp.Processar();
            cFTP ftp = new cFTP();
            ftp.IniciarComponenteFTP();
            ftp.EnviarPacote(exp.ArquivoPacote);
            // AtualizarDados runs after the upload. Afterwards no client is listed as modified,
            // and the pedido is Enviado with DataEnvio today.
            exp.AtualizarDados();

            using (ZipFile zip = ZipFile.Read(Path.Combine(servidor.Pasta, exp.ArquivoPacote)))
                Assert.Equal(new[] { "excliente.xml", "expedido.xml" }, zip.EntryFileNames.OrderBy(n => n));
            Assert.Equal(0, new Clientes().ListagemModificados().Tables[0].Rows.Count);
            Clientes c = new Clientes();
            c.CarregarCliente(cliente);
            Assert.Equal("Mercado Central", c.NomeRazaoSocial);
            Pedido p = new Pedido();
            p.CarregarPedido(pedido);
            Assert.Equal(enumeradores.StatusPedido.Enviado, p.Status);
            Assert.Equal(DateTime.Today, p.DataEnvio.Date);
        }

        /// <summary>
        /// O excliente.xml não pode ser gravado (uma pasta com esse nome): a exportação falha, sem
        /// fazer o pacote, e apaga a pasta temporária. Sem Diretorio, a pasta é a exportar do programa, como em ExportarDados.
        /// </summary>
        [Fact]
        public void Exportacao_XmlDeClientesNaoGravado_ProcessarFalha()
        {
            NovoCliente("Mercado Central", "11.222.333/0001-81");
            Exportar exp = new Exportar();
            // Without being set, Diretorio already points at exportar under the program folder.
            Assert.Equal(programa + "\\exportar", exp.Diretorio);
            exp.CodigoDispositivo = 1;
            exp.ExportarCliente = true;
            string pasta = Path.Combine(programa, "exportar");
            // A directory named excliente.xml makes writing that file fail. Processar then throws
            // an ArgumentException whose message starts with "Falha ao gerar o XML.".
            Directory.CreateDirectory(Path.Combine(pasta, "excliente.xml"));
            Assert.StartsWith("Falha ao gerar o XML.", Assert.Throws<ArgumentException>(() => exp.Processar()).Message);
            // Nada do que foi escrito fica para o pacote seguinte.
            Assert.False(Directory.Exists(pasta));
        }
    }
}
