using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using SFVMobile.CamadaPersistencia;
using SFVMobile.Mobile5;
using Xunit;

namespace SFVMobile.Tests
{
    [Collection("Banco")]
    public class MainTests
    {
        /// <summary>
        /// Primeira execução num banco novo, como um usuário: código do dispositivo 1, a conta do
        /// servidor FTP de teste, o download e a importação do pacote de exemplo, o login de
        /// vendedor/123; depois a ação Produtos no menu.
        /// </summary>
        [Fact]
        public void PrimeiraExecucao_ImportaOPacoteEntraEAbreProdutos()
        {
            BancoTeste.Novo();
            using (FtpServidor servidor = new FtpServidor())
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddDirectory(BancoTeste.PacoteExemplo);
                    zip.Save(Path.Combine(servidor.Pasta, "pacote_1_1.zip"));
                }
                HashSet<Form> atendidas = new HashSet<Form>();
                bool produtos = false;
                // Cada tela é atendida uma vez, fora do timer (BeginInvoke), pois ela pode abrir outra modal.
                List<string> mensagens = TelasTests.NaTela(() => new Main().ShowDialog(), tela =>
                {
                    // ListagemProdutos abre com o seu filtro.
                    if (tela.Name == "FiltrarListagem") produtos = Application.OpenForms.OfType<ListagemProdutos>().Any();
                    if (tela.Name == "Main" && produtos) return false;
                    if (!atendidas.Add(tela)) return true;
                    switch (tela.Name)
                    {
                        case "EscolherDispositivo":
                            TelasTests.Digitar(tela, "textBox1", "1");
                            break;
                        case "FTP":
                            TelasTests.Digitar(tela, "Servidor_textBox", servidor.Host);
                            TelasTests.Digitar(tela, "Usuario_textBox", servidor.Usuario);
                            TelasTests.Digitar(tela, "Senha_textBox", servidor.Senha);
                            TelasTests.Digitar(tela, "Porta_textBox", servidor.Porta.ToString());
                            break;
                        case "BaixarPacote":
                            // Iniciar: sem gerenciador de janelas, Activated (o AutoStart) não chega.
                        case "GerenciarConexao":
                            break;
                        case "Login":
                            TelasTests.Digitar(tela, "UsuariotextBox", "vendedor");
                            TelasTests.Digitar(tela, "SenhatextBox", "123");
                            break;
                        case "Main":
                            ((ListBox)tela.Controls.Find("Acoes_listBox", true)[0]).SelectedIndex = (int)enumeradores.eacoes.Produtos;
                            break;
                        default:
                            return false;
                    }
                    tela.BeginInvoke(new MethodInvoker(tela.Menu.MenuItems[0].PerformClick));
                    return true;
                });

                Assert.Equal(new[] { "Nova Conta Registrada." }, mensagens);
                Assert.True(produtos);
                Assert.Equal(3, new tbProdutos().SelectAll().Tables[0].Rows.Count);
                SFVMobile.RegraNegocio.PacotesAtualizacao pacote = new SFVMobile.RegraNegocio.PacotesAtualizacao();
                pacote.CarregarPacote("pacote_1_1.zip");
                Assert.True(pacote.Processado);
            }
        }
    }
}
