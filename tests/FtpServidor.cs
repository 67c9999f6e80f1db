using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SFVMobile.Tests
{
    /// <summary>
    /// Servidor FTP de verdade para os testes: o pyftpdlib do Debian (/usr/bin/python3) em 127.0.0.1,
    /// numa porta livre, com uma pasta temporária como raiz e escrita liberada ao usuário.
    /// O construtor só volta quando a porta aceita conexões; Dispose encerra o servidor e apaga a pasta.
    /// </summary>
    public sealed class FtpServidor : IDisposable
    {
        public string Host { get { return "127.0.0.1"; } }
        public int Porta { get; private set; }
        public string Usuario { get { return "sfvmobile"; } }
        public string Senha { get { return "senha123"; } }
        public string Pasta { get; private set; }

        private readonly Process processo;

        public FtpServidor()
        {
            Pasta = Path.Combine(Path.GetTempPath(), "ftp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pasta);
            TcpListener livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            Porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();

            ProcessStartInfo inicio = new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i {0} -p {1} -d \"{2}\" -u {3} -P {4} -w", Host, Porta, Pasta, Usuario, Senha));
            inicio.UseShellExecute = false;
            inicio.RedirectStandardOutput = true;
            inicio.RedirectStandardError = true;
            processo = Process.Start(inicio);
            // O log do servidor é lido e descartado, para não encher o pipe.
            processo.OutputDataReceived += delegate { };
            processo.ErrorDataReceived += delegate { };
            processo.BeginOutputReadLine();
            processo.BeginErrorReadLine();

            DateTime limite = DateTime.Now.AddSeconds(15);
            while (true)
            {
                try
                {
                    using (TcpClient cliente = new TcpClient())
                        cliente.Connect(Host, Porta);
                    return;
                }
                catch (SocketException)
                {
                    if (processo.HasExited || DateTime.Now > limite)
                    {
                        Dispose();
                        throw new InvalidOperationException("O pyftpdlib não aceitou conexões na porta " + Porta + ".");
                    }
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            if (!processo.HasExited)
                processo.Kill();
            processo.WaitForExit();
            Directory.Delete(Pasta, true);
        }
    }
}
