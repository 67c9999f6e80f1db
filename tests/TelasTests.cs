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
        private static readonly string programa = Path.GetDirectoryName(typeof(Importar).Assembly.Location);

        /// <summary>
        /// Como Main.BaixarImportar depois do download: o pacote descomprimido em
        /// importar\pacote_1_1.zip, marcado baixado, e Importar.Processar.
        /// </summary>
        public TelasTests()
        {
            BancoTeste.Novo();
            string pasta = Path.Combine(programa, "importar", "pacote_1_1.zip");
            Directory.CreateDirectory(pasta);
            foreach (string xml in Directory.GetFiles(Path.Combine(programa, "..", "..", "stubs", "pacote"), "*.xml"))
                File.Copy(xml, Path.Combine(pasta, Path.GetFileName(xml)), true);
            PacotesAtualizacao pacote = new PacotesAtualizacao();
            pacote.Nome = "pacote_1_1.zip";
            Assert.True(pacote.Novo());
            pacote.CarregarPacote("pacote_1_1.zip");
            Assert.True(pacote.MarcarBaixado());
            Importar imp = new Importar();
            imp.Diretorio = programa + "\\importar";
            imp.CodigoDispositivo = 1;
            imp.ImportarDispositivo = imp.ImportarFTP = imp.ImportarCliente = imp.ImportarProdutos = imp.ImportarTipoTransacao = true;
            imp.Processar();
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
                        if (modal == null || (agir != null && agir(modal))) return;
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
        /// Como ListagemClientes.Visualizar: o cliente carregado como em Editar, sem Salvar.
        /// </summary>
        [Fact]
        public void CadastroCliente_ConsultarCarregaSemSalvar()
        {
            NaTela(() =>
            {
                CadastroCliente cc = new CadastroCliente();
                cc.ID = 1;
                cc.ModoTrabalho = SFVMobile.RegraNegocio.enumeradores.ModoTrabalho.Consultar;
                cc.Show();
                Assert.Equal("Mercado Bom Preço Ltda", cc.Controls.Find("RazaoNome_textBox", true)[0].Text);
                Assert.False(cc.Menu.MenuItems[0].Enabled);
                cc.Close();
            });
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
