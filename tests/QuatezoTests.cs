/*
 * Runs the Quatezo FTP client against the shared test FTP server and against a raw socket that
 * sends only a greeting, and round-trips data through ZlibStream. IClassFixture gives every test
 * in the class one FtpServidor, so files and folders one test creates stay on the server for the
 * others. Each FTP test opens its own connection, through Conectar or directly, and disconnects at
 * the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Quatezo.Net;
using Xunit;

namespace SFVMobile.Tests
{
    /// <summary>
    /// O cliente FTP do Quatezo contra o pyftpdlib, e o ZlibStream.
    /// </summary>
    public class QuatezoTests : IClassFixture<FtpServidor>
    {
        private readonly FtpServidor servidor;

        /// <summary>
        /// xUnit passes the same fixture instance to every test's constructor.
        /// </summary>
        public QuatezoTests(FtpServidor servidor)
        {
            this.servidor = servidor;
        }

        /// <summary>
        /// Connects and then authenticates with the fixture's credentials; any failure surfaces as
        /// an exception from Connect or Authenticate.
        /// </summary>
        private Ftp Conectar()
        {
            Ftp ftp = new Ftp();
            ftp.Connect(servidor.Host, servidor.Porta);
            ftp.Authenticate(servidor.Usuario, servidor.Senha);
            return ftp;
        }

        [Fact]
        public void Entrar_SenhaCertaConecta_SenhaErradaFalha()
        {
            Ftp ftp = Conectar();
            Assert.True(ftp.IsConnected);
            Assert.Equal("/", ftp.GetCurrentDirectory());
            ftp.Disconnect();
            Assert.False(ftp.IsConnected);

            Ftp errado = new Ftp();
            errado.Connect(servidor.Host, servidor.Porta);
            // A wrong password makes Authenticate throw FtpException rather than return; the
            // connection is still closed afterwards.
            Assert.Throws<FtpException>(() => errado.Authenticate(servidor.Usuario, "errada"));
            errado.Disconnect();
        }

        [Fact]
        public void EnviarListarComMascaraBaixarEApagar()
        {
            // 100000 bytes come from a Random seeded with 1, so the content is the same on every
            // run.
            byte[] dados = new byte[100000];
            new Random(1).NextBytes(dados);
            Ftp ftp = Conectar();
            ftp.CreateDirectory("pacotes");
            ftp.SetCurrentDirectory("pacotes");
            ftp.UploadFile(new MemoryStream(dados), "12_backup.sdf");
            ftp.UploadFile(new MemoryStream(dados), "13_backup.sdf");

            // The mask "12*" returns only 12_backup.sdf even though 13_backup.sdf sits beside it.
            // "/pac*" is resolved from the root while the current directory is pacotes, and it
            // finds the folder itself.
            FtpFileInfo arquivo = Assert.Single(ftp.ListDirectory("12*"));
            Assert.Equal("12_backup.sdf", arquivo.Name);
            Assert.True(arquivo.IsFile);
            Assert.True(Assert.Single(ftp.ListDirectory("/pac*")).IsDirectory);

            // O arquivo local, maior que o baixado, é substituído.
            string local = Path.GetTempFileName();
            File.WriteAllBytes(local, new byte[200000]);
            // The local file starts with 200000 zero bytes. After the download it must equal the
            // 100000 uploaded bytes exactly, so the download replaces the file rather than writing
            // over its start.
            ftp.DownloadFile("12_backup.sdf", local);
            Assert.Equal(dados, File.ReadAllBytes(local));
            File.Delete(local);

            ftp.DeleteFile("12_backup.sdf");
            Assert.Empty(ftp.ListDirectory("12*"));
            // The deletion is checked both through the FTP listing and in the server's folder on
            // disk.
            Assert.False(File.Exists(Path.Combine(servidor.Pasta, "pacotes", "12_backup.sdf")));
            ftp.Disconnect();
        }

        [Fact]
        public void DirectoryExists_SemMudarDiretorioAtual()
        {
            Directory.CreateDirectory(Path.Combine(servidor.Pasta, "existe"));
            Ftp ftp = Conectar();
            Assert.True(ftp.DirectoryExists("existe"));
            Assert.False(ftp.DirectoryExists("naoexiste"));
            // DirectoryExists must leave the current directory at "/", while SetCurrentDirectory
            // on a missing folder throws.
            Assert.Equal("/", ftp.GetCurrentDirectory());
            Assert.Throws<FtpException>(() => ftp.SetCurrentDirectory("naoexiste"));
            ftp.Disconnect();
        }

        /// <summary>
        /// Um servidor que dá as boas-vindas em várias linhas e depois não responde: o tempo esgota,
        /// o comando seguinte é recusado, e quando o servidor fecha a conexão IsConnected fica falso.
        /// </summary>
        [Fact]
        public void ServidorQueNaoResponde()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // Connect.
            TcpListener ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            // Uma thread própria: no pool, o aceite pode demorar mais que o Timeout de 500 ms.
            Socket lado = null;
            Thread aceite = new Thread(() =>
            {
                lado = ouvinte.AcceptSocket();
                // The greeting spans three lines: a 220- opening, a continuation line and a
                // closing 220. Nothing else is ever sent.
                lado.Send(Encoding.ASCII.GetBytes("220-Bem-vindo\r\n linha do meio\r\n220 Pronto\r\n"));
            });
            aceite.Start();
            Ftp ftp = new Ftp();
            // Each wait for a reply is bounded by 500 ms, so Authenticate fails after about half a
            // second.
            ftp.Timeout = 500;
            ftp.Connect("127.0.0.1", ((IPEndPoint)ouvinte.LocalEndpoint).Port);

            Assert.Equal("Operation has timed out.", Assert.Throws<FtpException>(() => ftp.Authenticate("u", "s")).Message);
            Assert.Equal("Response for the last command has not been received. This command cannot be sent.",
                Assert.Throws<FtpException>(() => ftp.GetCurrentDirectory()).Message);
            Assert.True(ftp.IsConnected);

            // Join guarantees that lado is assigned before it is closed. The 200 ms pause gives
            // the client time to notice the closed connection before IsConnected is read.
            aceite.Join();
            lado.Close();
            Thread.Sleep(200);
            Assert.False(ftp.IsConnected);
            ouvinte.Stop();
        }

        [Fact]
        public void ZlibStream_IdaEVoltaComTrailerAdler32()
        {
            // The text "0,1,2,...,19999" as ASCII bytes, long and repetitive enough to go through
            // several compressed blocks.
            byte[] dados = Encoding.ASCII.GetBytes(string.Join(",", Enumerable.Range(0, 20000)));
            MemoryStream comprimido = new MemoryStream();
            // The stream written to is built with true and the one read from with false. Close
            // completes the output before the bytes are taken, and MemoryStream.ToArray still
            // works after the stream is closed.
            ZlibStream zip = new ZlibStream(comprimido, true, false);
            zip.Write(dados, 0, dados.Length);
            zip.Close();
            byte[] bytes = comprimido.ToArray();
            // The first two and last four bytes of the output are pinned to fixed values for this
            // input.
            Assert.Equal(new byte[] { 0x58, 0x85 }, bytes.Take(2));
            Assert.Equal(new byte[] { 0xCB, 0x77, 0x32, 0x71 }, bytes.Skip(bytes.Length - 4));

            MemoryStream saida = new MemoryStream();
            new ZlibStream(new MemoryStream(bytes), false, false).CopyTo(saida);
            Assert.Equal(dados, saida.ToArray());
        }
    }
}
