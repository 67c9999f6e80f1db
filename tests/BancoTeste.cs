using System;
using System.Collections.Generic;
using System.IO;
using SFVMobile.RegraNegocio;
using Xunit;

namespace SFVMobile.Tests
{
    /// <summary>
    /// Every test that touches sfvmobile.sdf starts with Novo, which copies the empty database the
    /// build leaves in the tests' output (sfvmobile.vazio.sdf) over it (shadow copying is off, so
    /// every assembly runs from that folder). Such test classes join the "Banco" collection, so they never run at the same time.
    /// </summary>
    [CollectionDefinition("Banco", DisableParallelization = true)]
    public class BancoTeste
    {
        public static readonly string Pasta = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string PacoteExemplo = Path.Combine(Pasta, "..", "..", "stubs", "pacote");

        public static void Novo()
        {
            File.Copy(Path.Combine(Pasta, "sfvmobile.vazio.sdf"), Path.Combine(Pasta, "sfvmobile.sdf"), true);
        }

        /// <summary>
        /// Como Main.BaixarImportar depois do download: os XML de origem descomprimidos em
        /// importar\nome, o pacote marcado baixado, e (salvo com processar false) Importar.Processar.
        /// Devolve o histórico.
        /// </summary>
        public static List<string> ImportarPacote(string nome, string origem, bool processar = true)
        {
            string pasta = Path.Combine(Pasta, "importar", nome);
            Directory.CreateDirectory(pasta);
            foreach (string xml in Directory.GetFiles(origem, "*.xml"))
                File.Copy(xml, Path.Combine(pasta, Path.GetFileName(xml)), true);
            PacotesAtualizacao pacote = new PacotesAtualizacao();
            pacote.Nome = nome;
            Assert.True(pacote.Novo());
            pacote.CarregarPacote(nome);
            Assert.True(pacote.MarcarBaixado());
            if (!processar) return null;
            List<string> historico = new List<string>();
            Importar imp = new Importar();
            imp.Diretorio = Pasta + "\\importar";
            imp.CodigoDispositivo = 1;
            imp.ImportarDispositivo = imp.ImportarFTP = imp.ImportarCliente = imp.ImportarProdutos = imp.ImportarTipoTransacao = true;
            imp.HistoricoImportacao += (s, e) => historico.Add(e.msg);
            imp.Processar();
            return historico;
        }
    }
}
