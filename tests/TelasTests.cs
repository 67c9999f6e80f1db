using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SFVMobile.Mobile5;
using SFVMobile.RegraNegocio;
using Xunit;

namespace SFVMobile.Tests
{
    /// <summary>
    /// As telas do 003 (sob Xvfb) num banco novo com o pacote de exemplo importado. Uma janela modal
    /// (caixa de mensagem, diálogo aberto pela tela) pararia o teste: um vigia a fecha e anota o
    /// texto das caixas de mensagem.
    /// </summary>
    [Collection("Banco")]
    public class TelasTests
    {
        public TelasTests()
        {
            BancoTeste.Novo();
            BancoTeste.ImportarPacote("pacote_1_1.zip", BancoTeste.PacoteExemplo);
        }

        /// <summary>
        /// Roda acao numa thread de interface própria. Um timer fecha cada janela modal que se abre
        /// (a última aberta primeiro), a menos que agir a atenda; devolve os textos das caixas de
        /// mensagem fechadas e as exceções dos eventos das telas.
        /// </summary>
        internal static List<string> NaTela(Action acao, Func<Form, bool> agir = null)
        {
            List<string> mensagens = new List<string>();
            Exception erro = null;
            Thread t = new Thread(() =>
            {
                using (System.Windows.Forms.Timer vigia = new System.Windows.Forms.Timer())
                {
                    vigia.Interval = 100;
                    vigia.Tick += delegate
                    {
                        Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                        try
                        {
                            if (modal == null || (agir != null && agir(modal))) return;
                        }
                        catch (Exception ex)
                        {
                            // Uma falha ao atender a tela a fecha, para o teste não ficar parado nela.
                            mensagens.Add(ex.ToString());
                        }
                        FieldInfo texto = modal.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (texto != null) mensagens.Add((string)texto.GetValue(modal));
                        modal.DialogResult = DialogResult.Cancel;
                    };
                    // Mono entrega a exceção de um evento (Load) aqui; sem isto abriria um diálogo.
                    ThreadExceptionEventHandler excecao = (s, e) => mensagens.Add(e.Exception.ToString());
                    Application.ThreadException += excecao;
                    vigia.Start();
                    try { acao(); }
                    catch (Exception ex) { erro = ex; }
                    Application.ThreadException -= excecao;
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (erro != null) throw new Exception(erro.Message, erro);
            return mensagens;
        }

        internal static void Digitar(Form tela, string caixa, string texto)
        {
            tela.Controls.Find(caixa, true)[0].Text = texto;
        }

        private static T Controle<T>(Form tela, string nome) where T : Control
        {
            return (T)tela.Controls.Find(nome, true)[0];
        }

        /// <summary>
        /// Um evento que só o usuário dispara (o clique num LinkLabel, a saída de uma caixa).
        /// </summary>
        private static void Disparar(Control controle, string evento)
        {
            typeof(Control).GetMethod("On" + evento, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controle, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Escolhe o item do menu (pelos índices, do menu principal para dentro) depois do evento atual.
        /// </summary>
        private static void Clicar(Form tela, params int[] menu)
        {
            Menu item = tela.Menu;
            foreach (int i in menu) item = item.MenuItems[i];
            tela.BeginInvoke(new MethodInvoker(((MenuItem)item).PerformClick));
        }

        /// <summary>
        /// Para NaTela: atende as telas na ordem dada, cada passo quando a sua tela está no topo.
        /// A tela do último passo atendido espera até 10 s pela próxima; as outras modais (caixas de
        /// mensagem também) são fechadas pelo vigia.
        /// </summary>
        private static Func<Form, bool> Passos(params Tuple<string, Action<Form>>[] passos)
        {
            int i = 0;
            Form ultima = null;
            DateTime quando = DateTime.MinValue;
            return tela =>
            {
                if (i < passos.Length && tela.Name == passos[i].Item1)
                {
                    passos[i++].Item2(tela);
                    ultima = tela;
                    quando = DateTime.Now;
                    return true;
                }
                return tela == ultima && DateTime.Now < quando.AddSeconds(10);
            };
        }

        private static Tuple<string, Action<Form>> Passo(string tela, Action<Form> acao)
        {
            return Tuple.Create(tela, acao);
        }

        /// <summary>
        /// Cada tela aberta como o programa a abre (ShowDialog) e fechada pelo vigia, com os
        /// diálogos que ela abre cancelados. Num banco novo só aparecem as duas mensagens esperadas.
        /// </summary>
        [Fact]
        public void TodasAsTelas_AbremSemErro()
        {
            List<string> falhas = new List<string>();
            Type[] telas = typeof(Login).Assembly.GetTypes()
                .Where(t => typeof(Form).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null).ToArray();
            foreach (Type tipo in telas)
            {
                List<string> mensagens = NaTela(() =>
                {
                    Form tela = (Form)Activator.CreateInstance(tipo);
                    // Pedido a abre com a lista de itens do pedido (aqui vazia).
                    if (tela is EscolherProdutosPedidoPadrao) ((EscolherProdutosPedidoPadrao)tela).DSItens = new List<ItensPedido>();
                    tela.ShowDialog();
                    tela.Dispose();
                });
                falhas.AddRange(mensagens.Select(m => tipo.Name + ": " + m));
            }
            Assert.True(telas.Length >= 30, telas.Length + " telas");
            // Pedido: o cliente não foi escolhido (diálogo cancelado); PedidoPadrao: nenhum pedido padrão no banco novo.
            Assert.Equal(new[] { "Pedido: Nenhum cliente foi escolhido.", "PedidoPadrao: Não existem produtos no Pedido Padrão." }, falhas);
        }

        [Fact]
        public void Login_UsuarioDoPacoteEntra_SenhaErradaRecusada()
        {
            List<string> mensagens = NaTela(() =>
            {
                Login login = new Login();
                login.Show();
                Digitar(login, "UsuariotextBox", "vendedor");
                Digitar(login, "SenhatextBox", "321");
                login.Menu.MenuItems[0].PerformClick();
                Assert.Equal(DialogResult.None, login.DialogResult);

                Digitar(login, "SenhatextBox", "123");
                login.Menu.MenuItems[0].PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal(1, login.UsuarioID);
                Assert.Equal("Vendedor Exemplo", login.UsuarioNome);
                login.Close();
            });
            Assert.Equal(new[] { "Acesso Negado." }, mensagens);
        }

        /// <summary>
        /// Consultar Clientes como Main o abre, com o envio do cadastro ligado: o filtro acha um
        /// cliente do pacote, que Visualizar abre para editar; o telefone mudado é salvo e enviado.
        /// </summary>
        [Fact]
        public void ConsultarClientes_VisualizarEditaEEnviaOCliente()
        {
            using (FtpServidor servidor = new FtpServidor())
            {
                Assert.True(new cFTP().Apagar("127.0.0.1", "sfv"));
                RegraNegocioTests.ContaFtpPadrao(servidor);
                object codigo = null;
                List<string> mensagens = NaTela(() =>
                {
                    ListagemClientes lc = new ListagemClientes();
                    lc.AcaoPrincipal = SFVMobile.Mobile5.enumeradores.eacoes.ClientesConsultar;
                    lc.Vendedor = 1;
                    lc.EnviarDados = true;
                    lc.ShowDialog();
                }, Passos(
                    Passo("FiltrarListagem", tela =>
                    {
                        Digitar(tela, "Termo_textBox", "Bom Preço");
                        Clicar(tela, 0);
                    }),
                    Passo("CadastroCliente", tela =>
                    {
                        codigo = Controle<DataGrid>(Application.OpenForms.OfType<ListagemClientes>().Single(), "Listagem_dataGrid")[0, 0];
                        Digitar(tela, "Telefone1_textBox", "(11) 3333-5555");
                        Clicar(tela, 0);
                    }),
                    // Iniciar: sem gerenciador de janelas, Activated (o AutoStart) não chega.
                    Passo("ExportarDados", tela => Clicar(tela, 0)),
                    Passo("EnviarPacote", tela => Clicar(tela, 0))));

                Assert.Equal(new[] { "Dados Atualizados com Sucesso." }, mensagens);
                Assert.Equal(1, Convert.ToInt32(codigo));
                string pacote = Assert.Single(Directory.GetFiles(servidor.Pasta));
                Assert.StartsWith("pct-1-", Path.GetFileName(pacote));
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(pacote))
                using (StreamReader excliente = new StreamReader(zip["excliente.xml"].OpenReader()))
                    Assert.Contains("(11) 3333-5555", excliente.ReadToEnd());
                Clientes c = new Clientes();
                c.CarregarCliente(1);
                Assert.Equal("(11) 3333-5555", c.Telefone1);
            }
        }

        /// <summary>
        /// A primeira pesquisa de uma listagem com o banco inacessível: o erro aparece e a listagem
        /// fica aberta, vazia, sem cair.
        /// </summary>
        [Theory]
        [InlineData(typeof(ListagemClientes))]
        [InlineData(typeof(ListagemProdutos))]
        public void Listagens_PesquisaQueFalhaMostraOErro(Type listagem)
        {
            string banco = Path.Combine(BancoTeste.Pasta, "sfvmobile.sdf");
            try
            {
                List<string> mensagens = NaTela(() => ((Form)Activator.CreateInstance(listagem)).ShowDialog(), Passos(
                    Passo("FiltrarListagem", tela =>
                    {
                        File.Move(banco, banco + ".fora");
                        Digitar(tela, "Termo_textBox", "Bom");
                        Clicar(tela, 0);
                    }),
                    Passo(listagem.Name, tela => Clicar(tela, 1))));
                Assert.Equal(new[] { "Conexão não estabelecida." + Environment.NewLine + "Erro:Unable to open the database file" }, mensagens);
            }
            finally
            {
                if (File.Exists(banco + ".fora")) File.Move(banco + ".fora", banco);
            }
        }

        /// <summary>
        /// A conexão preferencial do dispositivo não existe mais: a tentativa automática falha, e
        /// Conectar com a conexão escolhida na lista conecta e fecha a tela com OK.
        /// </summary>
        [Fact]
        public void GerenciarConexao_ConectarUsaAConexaoEscolhida()
        {
            Dispositivo d = new Dispositivo();
            d.CarregarDados();
            d.GuidConexaoRede = Guid.NewGuid().ToString();
            Assert.True(d.Editar());
            DialogResult resultado = DialogResult.None;
            List<string> mensagens = NaTela(() =>
            {
                GerenciarConexao gc = new GerenciarConexao();
                // Assim a tela mostra o erro e fica aberta, como fica quando a conexão falha no aparelho.
                gc.GerenciarConexaoEmCasoDeExcecao = true;
                resultado = gc.ShowDialog();
            }, Passos(Passo("GerenciarConexao", tela =>
            {
                Controle<ListView>(tela, "listView1").Items[0].Selected = true;
                Clicar(tela, 0);
            })));
            Assert.Equal(DialogResult.OK, resultado);
            Assert.Single(mensagens);
        }

        /// <summary>
        /// Novo Cliente: a cidade escolhida preenche o prefixo do CEP e um "-"; o usuário digita o sufixo.
        /// </summary>
        [Fact]
        public void CadastroCliente_CEPDaCidadeMaisSufixo_Grava()
        {
            string cep = null;
            List<string> mensagens = NaTela(() =>
            {
                CadastroCliente cc = new CadastroCliente();
                cc.Vendedor = 1;
                cc.Show();
                Digitar(cc, "RazaoNome_textBox", "Empório Campinas");
                Digitar(cc, "CNPJCPF_textBox", "22.333.444/0001-92");
                ComboBox uf = Controle<ComboBox>(cc, "UF_comboBox");
                uf.SelectedItem = "SP";
                Disparar(uf, "LostFocus");
                ComboBox cidade = Controle<ComboBox>(cc, "Cidade_comboBox");
                cidade.SelectedValue = 3509502;
                Disparar(cidade, "LostFocus");
                cep = Controle<TextBox>(cc, "CEP_textBox").Text;
                Controle<TextBox>(cc, "CEP_textBox").Text += "123";
                cc.Menu.MenuItems[0].PerformClick();
            });

            Assert.Equal("13000-", cep);
            Assert.Equal(new[] { "Cliente Cadastrado com Sucesso." }, mensagens);
            Clientes c = new Clientes();
            c.CarregarCliente(4);
            Assert.Equal("13000-123", c.CEP);
        }

        [Fact]
        public void CadastroProduto_PrecosMinimoAtacadoEPromocao()
        {
            NaTela(() =>
            {
                CadastroProduto cp = new CadastroProduto();
                cp.CodigoInterno = 3;
                cp.Show();
                Assert.Equal(new[] { "6,50", "6,20", "6,49" },
                    new[] { "PrecoMinimo_textBox", "PrecoAtacado_textBox", "PrecoPromocao_textBox" }.Select(n => Controle<TextBox>(cp, n).Text));
                cp.Close();
            });
        }

        /// <summary>
        /// Um pedido gravado (dois itens a Venda) aberto como em Consultar Pedidos: a quantidade do
        /// primeiro item mudada (Editar Item, Quantidade) e o pedido finalizado de novo, com o pedido
        /// padrão ligado no dispositivo e no cliente e nada a acrescentar a ele.
        /// </summary>
        [Fact]
        public void Pedido_GravadoReabertoItemAlteradoEFinalizado()
        {
            Dispositivo d = new Dispositivo();
            d.CarregarDados();
            d.PadraoPedido = true;
            Assert.True(d.Editar());
            Clientes c = new Clientes();
            c.CarregarCliente(1);
            c.PedidoPadrao = true;
            Assert.True(c.Editar());
            int id = RegraNegocioTests.NovoPedido(1);

            List<string> mensagens = NaTela(() =>
            {
                SFVMobile.Mobile5.Pedido p = new SFVMobile.Mobile5.Pedido();
                p.Id = id;
                p.IDVendedor = 1;
                p.ShowDialog();
            }, Passos(
                Passo("Pedido", tela => Clicar(tela, 0, 1)),
                Passo("EditarItemPedido", tela => tela.BeginInvoke(new MethodInvoker(() => Disparar(Controle<LinkLabel>(tela, "QTDlinkLabel"), "Click")))),
                // Um ponto no lugar da vírgula é recusado (a mensagem sai já ao digitar) e a tela fica aberta.
                Passo("EscolherQuantidadeProduto", tela => tela.BeginInvoke(new MethodInvoker(() =>
                {
                    Digitar(tela, "QTDtextBox", "5.5");
                    tela.Menu.MenuItems[0].PerformClick();
                }))),
                Passo("EscolherQuantidadeProduto", tela =>
                {
                    Digitar(tela, "QTDtextBox", "5");
                    Clicar(tela, 0);
                }),
                Passo("EditarItemPedido", tela => Clicar(tela, 0)),
                Passo("Pedido", tela => Clicar(tela, 0, 4)),
                // O total digitado por último fica como está.
                Passo("DescontoFinalizacao", tela =>
                {
                    Digitar(tela, "TotaltextBox", "99,2");
                    Clicar(tela, 0);
                }),
                // Sem o prazo de pagamento o pedido não é finalizado; com ele, sim.
                Passo("FinalizarPedido", tela => Clicar(tela, 0)),
                Passo("FinalizarPedido", tela =>
                {
                    Controle<ComboBox>(tela, "PrazoPagamento_comboBox").SelectedValue = 2;
                    Clicar(tela, 0);
                })));

            Assert.Equal(new[] { "Informe a Forma de Pagamento e o Prazo de Pagamento corretos.", "Dados Salvos com sucesso." }, mensagens.Where(m => !m.StartsWith("O Separador Decimal")));
            SFVMobile.RegraNegocio.Pedido pedido = new SFVMobile.RegraNegocio.Pedido();
            pedido.CarregarPedido(id);
            Assert.Equal(new[] { 5f, 2f }, pedido.ItensPedido.Select(i => i.Quantidade));
            Assert.Equal(new[] { 99.5, 15 }, pedido.ItensPedido.Select(i => i.PrecoTotal));
            Assert.Equal(new[] { 1, 1 }, pedido.ItensPedido.Select(i => i.TipoTransacao));
            Assert.Equal(114.5, pedido.ValorBruto);
            Assert.Equal(99.2, pedido.ValorDesconto);
            Assert.Equal(2, pedido.PrazoPagamento);
        }

        /// <summary>
        /// Num item de um pedido gravado, com desconto, o tipo de preço mudado traz o preço do
        /// produto e tira o desconto; um preço com desconto inválido é recusado sem pedir a
        /// confirmação da venda.
        /// </summary>
        [Fact]
        public void Pedido_ItemEditado_TipoPrecoDoProdutoEPrecoInvalidoRecusado()
        {
            int id = RegraNegocioTests.NovoPedido(1);
            string preco = null;
            List<string> mensagens = NaTela(() =>
            {
                SFVMobile.Mobile5.Pedido p = new SFVMobile.Mobile5.Pedido();
                p.Id = id;
                p.IDVendedor = 1;
                p.ShowDialog();
            }, Passos(
                Passo("Pedido", tela => Clicar(tela, 0, 1)),
                Passo("EditarItemPedido", tela => tela.BeginInvoke(new MethodInvoker(() => Disparar(Controle<LinkLabel>(tela, "PercentualDescontolinkLabel"), "Click")))),
                Passo("EscolherDescontoProduto", tela =>
                {
                    Digitar(tela, "DescontoPercentualtextBox", "10");
                    Clicar(tela, 0);
                }),
                // A caixa de mensagem (sem nome) que pede a confirmação da venda: Sim.
                Passo("", tela => tela.DialogResult = DialogResult.Yes),
                Passo("EditarItemPedido", tela => tela.BeginInvoke(new MethodInvoker(() => Disparar(Controle<LinkLabel>(tela, "TipoPrecolinkLabel"), "Click")))),
                Passo("EscolherTipoPreco", tela =>
                {
                    Controle<ComboBox>(tela, "TipoPreco_comboBox").SelectedValue = 2;
                    Clicar(tela, 0);
                }),
                Passo("EditarItemPedido", tela =>
                {
                    preco = Controle<LinkLabel>(tela, "PrecoUnitariolinkLabel").Text + " " + Controle<LinkLabel>(tela, "PercentualDescontolinkLabel").Text;
                    tela.BeginInvoke(new MethodInvoker(() => Disparar(Controle<LinkLabel>(tela, "PrecoUnitariolinkLabel"), "Click")));
                }),
                Passo("EscolherDescontoProduto", tela =>
                {
                    Digitar(tela, "PrecoUnitarioDescontotextBox", "abc");
                    Clicar(tela, 0);
                }),
                Passo("EscolherDescontoProduto", tela => Clicar(tela, 1))));

            Assert.Equal("Preço Unitário: R$ 21,50 Desconto: 0 %", preco);
            Assert.Equal("Este produto está em promoção.", mensagens[0]);
            // O aviso se repete quando o foco volta à caixa; a confirmação da venda não aparece.
            Assert.All(mensagens.Skip(1), m => Assert.StartsWith("Informe um valor válido.", m));
        }

        /// <summary>
        /// Um pedido novo com o cliente já dado, bloqueado mas com pedido permitido no cliente e no
        /// dispositivo: a tela do pedido abre com esse cliente.
        /// </summary>
        [Fact]
        public void Pedido_NovoComClienteDadoBloqueadoPermitido_Abre()
        {
            Dispositivo d = new Dispositivo();
            d.CarregarDados();
            d.PedidoClienteBloqueado = true;
            Assert.True(d.Editar());
            Clientes c = new Clientes();
            c.CarregarCliente(1);
            c.ClienteBloqueado = true;
            c.BloquearPedido = true;
            Assert.True(c.Editar());

            string cliente = null;
            List<string> mensagens = NaTela(() =>
            {
                SFVMobile.Mobile5.Pedido p = new SFVMobile.Mobile5.Pedido();
                p.IDVendedor = 1;
                p.IDCliente = 1;
                p.ModoTrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Inserir;
                p.ShowDialog();
            }, Passos(Passo("Pedido", tela =>
            {
                cliente = Controle<Label>(tela, "ClienteNome_label").Text;
                tela.DialogResult = DialogResult.Cancel;
            })));
            PedidoTemporario.ApagarArquivo();

            Assert.Empty(mensagens);
            Assert.Equal("Mercado Bom Preço Ltda", cliente);
        }

        /// <summary>
        /// Sem preços anteriores do produto para o cliente, Confirmar é recusado.
        /// </summary>
        [Fact]
        public void ListaPrecoAnteriores_SemPrecoConfirmarRecusado()
        {
            List<string> mensagens = NaTela(() =>
            {
                ListaPrecoAnteriores lista = new ListaPrecoAnteriores();
                lista.IdCliente = 1;
                lista.IdProduto = 1;
                lista.Show();
                lista.Menu.MenuItems[0].PerformClick();
                Assert.Equal(DialogResult.None, lista.DialogResult);
                lista.Close();
            });
            Assert.Equal(new[] { "Valor inválido" }, mensagens);
        }

        /// <summary>
        /// Consultar Pedidos, com um pedido no banco, abre primeiro o seu filtro.
        /// </summary>
        [Fact]
        public void Main_ConsultarPedidosAbreOFiltro()
        {
            RegraNegocioTests.NovoPedido(1);
            bool filtro = false;
            NaTela(() => new Main().ShowDialog(), Passos(
                Passo("Login", tela =>
                {
                    Digitar(tela, "UsuariotextBox", "vendedor");
                    Digitar(tela, "SenhatextBox", "123");
                    Clicar(tela, 0);
                }),
                Passo("Main", tela =>
                {
                    Controle<ListBox>(tela, "Acoes_listBox").SelectedIndex = (int)SFVMobile.Mobile5.enumeradores.eacoes.PedidosConsultar;
                    Clicar(tela, 0);
                }),
                Passo("FiltrarListagemPedido", tela =>
                {
                    filtro = Application.OpenForms.OfType<ListagemPedido>().Any();
                    tela.DialogResult = DialogResult.Cancel;
                })));
            Assert.True(filtro);
        }

        /// <summary>
        /// Consultar Pedidos: o pedido listado é aberto e excluído; a nova consulta não acha nada, o
        /// filtro reaberto é cancelado e Abrir já não acha o pedido excluído na lista.
        /// </summary>
        [Fact]
        public void ConsultarPedidos_PedidoExcluidoSaiDaLista()
        {
            RegraNegocioTests.NovoPedido(1);
            List<string> mensagens = NaTela(() =>
            {
                // Como Main abre Consultar Pedidos: pelo filtro, todos os status, AutoClose desligado.
                ListagemPedido lp = new ListagemPedido();
                lp.IdVendedor = 1;
                lp.ShowDialog();
            }, Passos(
                Passo("FiltrarListagemPedido", tela => Clicar(tela, 0)),
                Passo("ListagemPedido", tela => Clicar(tela, 0, 0)),
                Passo("Pedido", tela => Clicar(tela, 0, 5)),
                // A pergunta se exclui (uma caixa de mensagem, sem nome): Sim.
                Passo("", tela => tela.DialogResult = DialogResult.Yes),
                Passo("FiltrarListagemPedido", tela => Clicar(tela, 1)),
                Passo("ListagemPedido", tela =>
                {
                    Clicar(tela, 0, 0);
                    Clicar(tela, 1);
                })));
            Assert.Equal(new[] { "Pedido excluído com sucesso.", "Nenhum resultado encontrado." }, mensagens);
        }

        [Fact]
        public void CalculadoraDesconto_PrecoPeloDescontoEDescontoPeloPreco()
        {
            NaTela(() =>
            {
                CalculadoraDesconto calc = new CalculadoraDesconto();
                calc.NomeProduto = "Produto";
                calc.PrecoUnitario = 19.9;
                calc.Show();
                Digitar(calc, "DescontotextBox", "10");
                calc.Menu.MenuItems[0].PerformClick();
                Assert.Equal("17,91", calc.Controls.Find("PrecoDescontotextBox", true)[0].Text);

                Digitar(calc, "PrecoDescontotextBox", "14,925");
                calc.Menu.MenuItems[0].PerformClick();
                Assert.Equal("25", calc.Controls.Find("DescontotextBox", true)[0].Text);
                calc.Close();
            });
        }

        /// <summary>
        /// Nova conta FTP com a porta escrita errado: o erro aparece e nada é gravado.
        /// </summary>
        [Fact]
        public void FTP_PortaInvalidaNaoGravaAConta()
        {
            int contas = new cFTP().ListarContas().Tables[0].Rows.Count;
            List<string> mensagens = NaTela(() =>
            {
                FTP ftp = new FTP();
                ftp.Show();
                Digitar(ftp, "Servidor_textBox", "127.0.0.1");
                Digitar(ftp, "Usuario_textBox", "loja");
                Digitar(ftp, "Porta_textBox", "21a");
                ftp.Menu.MenuItems[0].PerformClick();
                ftp.Close();
            });
            Assert.Equal(new[] { "Input string was not in a correct format." }, mensagens);
            Assert.Equal(contas, new cFTP().ListarContas().Tables[0].Rows.Count);
        }

        [Fact]
        public void ConfigDispositivo_SalvaOsValoresDaTela()
        {
            string guid = new Conexoes().ListagemConexoes[0].Guid.ToString();
            List<string> mensagens = NaTela(() =>
            {
                ConfigDispositivo config = new ConfigDispositivo();
                config.Show();
                ((CheckBox)config.Controls.Find("PedidoPadrao_checkBox", true)[0]).Checked = true;
                ((ComboBox)config.Controls.Find("ConexaoPreferencialcomboBox", true)[0]).SelectedIndex = 0;
                config.Menu.MenuItems[0].PerformClick();
            });
            Assert.Equal(new[] { "Dados Atualizados com Sucesso." }, mensagens);

            Dispositivo d = new Dispositivo();
            d.CarregarDados();
            Assert.True(d.PadraoPedido);
            Assert.Equal(guid, d.GuidConexaoRede);
            Assert.Equal(SFVMobile.RegraNegocio.enumeradores.ClienteCamposPesquisa.Nome_ou_Razão_Social, d.CampoPesquisaCliente);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { d.FormaPagamento, d.TipoPreco, d.TipoTransacao });
            Assert.Equal("Esteja Contido no", d.CondicaoPesquisaCliente);
        }
    }
}
