/*
 * Manages FTP accounts stored in a table and uses the loaded account to exchange update packages
 * with a server through an Ftp client. IniciarComponenteFTP loads the default account and sets a
 * timeout; Conectar then connects and authenticates. BaixarPacote first deletes from the server
 * the packages marked as deleted locally, then lists server files named pacote_<device code>...,
 * registers unknown ones through PacotesAtualizacao, downloads those not processed into the
 * assembly's folder and marks each one downloaded. EnviarPacote uploads a file from that folder.
 * Novo and Editar both insert or update depending on whether the server and user pair already
 * exists.
 */
using System;
using System.Collections.Generic;
using SFVMobile.CamadaPersistencia;

using Quatezo;
using Quatezo.Net;
using Quatezo.IO;
using System.Data;
using System.IO;
using System.Reflection;
using SFVMobile;

namespace SFVMobile.RegraNegocio
{
    public class cFTP
    {
        #region Atributos
        /// <summary>
        /// Account fields are filled by ContaFTPPadrao, CarregarContaFTP, InicializarValoresPadrao
        /// or the setters, and read by every connect, transfer and save.
        /// </summary>
        private string vservidor;
        private string vusuario;
        private string vsenha;
        private int vporta;
        private int vnum_tentativas;
        private string vdiretorio;
        private Boolean vpadrao;
        /// <summary>
        /// Set by ValidarDados and by caught exceptions in procNovo, procEditar and Apagar; nothing
        /// here clears it, so it can still hold an earlier error after a later success.
        /// </summary>
        private string vmsg_erro;

        #endregion

        #region Propriedades

        public string Servidor
        {
            get { return vservidor; }
            set { vservidor = value; }
        }

        public string Usuario
        {
            get { return vusuario; }
            set { vusuario = value; }
        }

        public string Senha
        {
            get { return vsenha; }
            set { vsenha = value; }
        }

        public int Porta
        {
            get { return vporta; }
            set { vporta = value; }
        }

        public int NumeroTentativas
        {
            get { return vnum_tentativas; }
            set { vnum_tentativas = value; }
        }

        public string Diretorio
        {
            get { return vdiretorio; }
            set { vdiretorio = value; }
        }

        public Boolean Padrao
        {
            get { return vpadrao; }
            set { vpadrao = value; }
        }

        /// <summary>
        /// Reads the live client state, not a stored flag.
        /// </summary>
        public Boolean Conectado
        {
            get { return vftp.IsConnected; }
        }

        public string MensagemErro
        {
            get { return vmsg_erro; }
        }

        #endregion

        /// <summary>
        /// One client per instance; its current remote directory is compared with Diretorio before
        /// each transfer.
        /// </summary>
        private Ftp vftp = new Ftp();
        /// <summary>
        /// Table object reused by inserts, updates, deletes and lookups; procNovo and procEditar
        /// set all its fields before writing.
        /// </summary>
        tbFTP tb = new tbFTP();
        /// <summary>
        /// Remaining retry budget for a failed download, shared by the recursive retries and reset
        /// to 5 at the start of BaixarPacote and after each file.
        /// </summary>
        private int vtentativas_restantes = 5;

        #region Construtores...

        /// <summary>
        /// Starts with the cleared table object's values; call IniciarComponenteFTP or
        /// CarregarContaFTP before connecting.
        /// </summary>
        public cFTP()
        {
            ValoresDefault();
        }

        #endregion

        /// <summary>
        /// Loads the default account, or the cleared values if none exists, and sets the client
        /// Timeout to 60000; it does not connect.
        /// </summary>
        public void IniciarComponenteFTP()
        {
            ContaFTPPadrao();

            vftp.Timeout = 60000;
        }

        /// <summary>
        /// Fallback used when no account row is found and after each save.
        /// </summary>
        private void ValoresDefault()
        {
            InicializarValoresPadrao();
        }

        #region "Eventos Ftp"

        private void vftp_Connected(Ftp source)
        {
        }

        private void vftp_ResponseReceived(Ftp source, FtpResponse Response)
        {
        }

        #endregion

        /// <summary>
        /// Attempts up to NumeroTentativas + 1 times; for example, 3 gives 4 attempts. A Connect or
        /// Authenticate exception stops the loop and propagates to the caller.
        /// </summary>
        public void Conectar()
        {
            // The loop also ends as soon as the client reports a connection, so a successful first
            // attempt stops it, and nothing is attempted when already connected.
            int i = 0;
            while (!vftp.IsConnected && !(i > vnum_tentativas))
            {
                i++;

                vftp.Connect(vservidor, vporta);
                vftp.Authenticate(vusuario, vsenha);
            }
        }

        /// <summary>
        /// Asks Importar for its package data list and answers whether it is non-empty; the FTP
        /// server is not contacted.
        /// </summary>
        public Boolean ExistePacotePadrao()
        {
            bool resultado = false;

            Importar Imp = new Importar();

            List<string> pacotes = Imp.BuscarPacoteDados();

            resultado = pacotes.Count > 0;

            return resultado;
        }

        /// <summary>
        /// Connection errors are swallowed and yield an empty list, which BaixarPacote reports as
        /// nothing to download. Only files whose name splits on underscores into "pacote" first and
        /// the device code second qualify; for device 12, pacote_12_a.zip matches but
        /// pacote_120_a.zip does not.
        /// </summary>
        private List<string> BuscarPacotesServidor(int cod_disp)
        {
            List<string> resultado = new List<string>();

            bool conectou = true;

            if (!Conectado)
            {
                try
                {
                    Conectar();
                }
                catch
                {
                    conectou = false;
                }
            }

            if (conectou)
            {
                string[] partes;
                PacotesAtualizacao pacote;
                // Lists this.Diretorio by path; the working directory is not changed here.
                foreach (FtpFileInfo fileInfo in vftp.ListDirectory(this.Diretorio))
                {
                    if (fileInfo.IsFile)
                    {
                        partes = fileInfo.Name.Split('_');
                        if (partes[0]=="pacote")
                        {
                            // In effect an exact text match, since the device code's text holds
                            // only digits and possibly a minus sign.
                            if (partes[1].ToLower() == cod_disp.ToString().ToLower())
                            {
                                //PROCESSAR PACOTES...
                                try
                                { 
                                    pacote = new PacotesAtualizacao();
                                    pacote.CarregarPacote(fileInfo.Name);

                                    bool baixar = true;

                                    // Id 0 after loading is taken as not yet registered: the file
                                    // is inserted as a new record and downloaded. A known file is
                                    // downloaded while it is not marked processed, so a downloaded
                                    // but unprocessed file is fetched again.
                                    if (pacote.Id == 0)
                                    {
                                        pacote.Nome = fileInfo.Name;
                                        pacote.Novo();
                                    }
                                    else
                                    {
                                        baixar = !pacote.Processado;
                                    }

                                    if (baixar)
                                    {
                                        resultado.Add(fileInfo.Name);
                                    }
                                   
                                }
                                catch (Exception ex)
                                {
                                    throw new ArgumentException(ex.Message);
                                }
                            }
                        }
                        
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Returns false when the listing finds nothing to fetch for this device, including when
        /// the connection failed during listing. Errors from the server deletions, a download or a
        /// mark are rethrown as ArgumentException and end the loop, with earlier files already
        /// saved and marked.
        /// </summary>
        public bool BaixarPacote(int CodigoDispositivo)
        {
            bool resultado = true;
            // A download that failed with every retry left the budget at 0.
            vtentativas_restantes = 5;

            try
            {
                // Server deletions run before listing, so files already removed are not listed and
                // registered again.
                ApagarPacotesServidor();
            }
            catch (Exception ex)
            {
                resultado = false;
                throw new ArgumentException(ex.Message);
            }

            if (resultado)
            {
                List<string> arquivos = BuscarPacotesServidor(CodigoDispositivo);

                if (arquivos.Count > 0)
                {
                    for (int i = 0; i < arquivos.Count; i++)
                    {
                        // Saved under its own name in the executing assembly's folder, where
                        // ExistemPacotesNaoProcessados and EnviarPacote look for files.
                        procBaixarPacote(arquivos[i], Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + arquivos[i]);

                        try
                        {
                            PacotesAtualizacao pacote = new PacotesAtualizacao();

                            pacote.CarregarPacote(arquivos[i]);

                            // MarcarBaixado returns false instead of throwing, and that result is
                            // not read, so a failed mark does not stop the loop.
                            pacote.MarcarBaixado();
                        }
                        catch (Exception ex)
                        {
                            throw new ArgumentException(ex.Message);
                        }
                        vtentativas_restantes = 5;
                    }
                }
                else
                {
                    resultado = false;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Downloads one file in binary mode from Diretorio. On failure it retries recursively
        /// while vtentativas_restantes is above 0, so there are at most 6 attempts in all, and
        /// only the last error is thrown.
        /// </summary>
        private void procBaixarPacote(string PathOrigem, string PathDestino)
        {
            // A Conectar exception leaves this method unchanged, without using the retry budget.
            if (!Conectado)
            {
                Conectar();
            }

            if (Conectado)
            {
                bool resultado = true;
                // Plain text comparison of the client's working directory with Diretorio; a path
                // written differently triggers a directory change.
                if (vftp.GetCurrentDirectory() != vdiretorio)
                {
                    try
                    {
                        vftp.SetCurrentDirectory(vdiretorio);
                    }
                    catch (Exception ex)
                    {
                        resultado = false;
                        throw new ArgumentException(ex.Message);
                    }
                }

                if (resultado)
                {
                    try
                    {
                        vftp.TransferType = FtpTransferType.Binary;
                        vftp.DownloadFile(PathOrigem, PathDestino);
                    }
                    catch (Exception ex)
                    {
                        // Each retry reenters the whole method, so it reconnects if the link
                        // dropped and rechecks the directory before downloading again.
                        if (vtentativas_restantes > 0)
                        {
                            vtentativas_restantes--;
                            procBaixarPacote(PathOrigem, PathDestino);
                        }
                        else
                        {
                            throw new ArgumentException(ex.Message);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("Diretório Remoto não encontrado.");
                }
            }
            else
            {
                throw new ArgumentException("Conexão não estabelecida com o servidor.");
            }
        }

        /// <summary>
        /// Uploads the named file from the executing assembly's folder into Diretorio under the
        /// same name, with no retry and whatever transfer type the client currently has. Failures
        /// surface as ArgumentException, except a Conectar failure, which propagates as thrown.
        /// </summary>
        public void EnviarPacote(string nmpacote)
        {
            if (!Conectado)
            {
                Conectar();
            }

            if (Conectado)
            {
                if (vftp.GetCurrentDirectory() != vdiretorio)
                {
                    try
                    {
                        vftp.SetCurrentDirectory(vdiretorio);
                    }
                    catch (Exception ex)
                    {
                        throw new ArgumentException(ex.Message);
                    }
                }

                try
                {
                    // FileMode.Open requires the file to exist; the using block closes it even
                    // when the upload throws.
                    using (FileStream fs = new FileStream(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + nmpacote, FileMode.Open))
                    {
                        vftp.UploadFile(fs, nmpacote);
                    }
                }
                catch (Exception ex)
                {
                    throw new ArgumentException(ex.Message);
                }
            }
            else
            {
                throw new ArgumentException("Conexão não estabelecida com o servidor.");
            }
        }

        /// <summary>
        /// Reads the first row flagged as default by column position: 0 server, 1 user, 2 password,
        /// 3 port, 4 attempts, 5 directory; port and attempts must parse as integers. With no
        /// default row all fields return to the cleared values.
        /// </summary>
        public void ContaFTPPadrao()
        {
            //INICIALIZANDO COM AS CONFIGURAÇÕES PADRÃO;
            DataSet dt = tb.SelectByPadrao(true);

            if (dt.Tables[0].Rows.Count > 0)
            {
                vservidor = dt.Tables[0].Rows[0].ItemArray[0].ToString();
                vusuario = dt.Tables[0].Rows[0].ItemArray[1].ToString();
                vsenha = dt.Tables[0].Rows[0].ItemArray[2].ToString();
                vporta = int.Parse(dt.Tables[0].Rows[0].ItemArray[3].ToString());
                vnum_tentativas = int.Parse(dt.Tables[0].Rows[0].ItemArray[4].ToString());
                vpadrao = true;
                vdiretorio = dt.Tables[0].Rows[0].ItemArray[5].ToString();
            }
            else
            {
                ValoresDefault();
            }
        }

        /// <summary>
        /// Checks only in Inserir mode, server first and then user, stopping at the first empty
        /// one; the message goes to MensagemErro instead of an exception. A null value passes,
        /// since only the empty string is compared.
        /// </summary>
        private bool ValidarDados(enumeradores.ModoTrabalho modo)
        {
            bool valido = true;

            if (modo == enumeradores.ModoTrabalho.Inserir)
            {
                if (valido && vservidor == "")
                {
                    valido = false;
                    vmsg_erro = "Informe o campo Servidor";
                }

                if (valido && vusuario == "")
                {
                    valido = false;
                    vmsg_erro = "Informe o campo Usuário";
                }
            }

            return valido;
        }

        /// <summary>
        /// Padrao is stored as the text "Sim" or "Não", the form InicializarValoresPadrao and
        /// CarregarContaFTP read back. Fields reset to cleared values only after Insert returns;
        /// any exception is caught into MensagemErro and the result stays false.
        /// </summary>
        private Boolean procNovo()
        {
            var resultado = false;

            bool valido = ValidarDados(enumeradores.ModoTrabalho.Inserir);

            if (valido)
            {
                try
                {

                    tb.Servidor = vservidor;
                    tb.Usuario = vusuario;
                    tb.Senha = vsenha;
                    tb.Porta = vporta;
                    tb.NumeroTentativas = vnum_tentativas;
                    if (!vpadrao)
                        tb.Padrao = "Não";

                    else if (vpadrao == true)
                        tb.Padrao = "Sim";

                    tb.Diretorio = vdiretorio;

                    resultado = tb.Insert();

                    ValoresDefault();

                }
                catch (Exception ex)
                {
                    vmsg_erro = ex.Message;

                }
            }

            return resultado;
        }

        /// <summary>
        /// Same field copy as procNovo but without validation, ending in Update; errors are caught
        /// into MensagemErro and return false.
        /// </summary>
        private bool procEditar()
        {
            var resultado = false;

            try
            {
                tb.Servidor = vservidor;
                tb.Usuario = vusuario;
                tb.Senha = vsenha;
                tb.Porta = vporta;
                tb.NumeroTentativas = vnum_tentativas;
                if (!vpadrao)
                    tb.Padrao = "Não";

                else if (vpadrao == true)
                    tb.Padrao = "Sim";

                tb.Diretorio = vdiretorio;

                resultado = tb.Update();

                ValoresDefault();
            }
            catch (Exception ex)
            {
                vmsg_erro = ex.Message;
            }

            return resultado;
        }

        /// <summary>
        /// The lookup by server and user picks procNovo when no row exists and procEditar
        /// otherwise, so this is an insert-or-update for that pair.
        /// </summary>
        public bool Novo()
        {
            var resultado = false;

            if (BuscarPeloServidorUsuario(vservidor, vusuario).Tables[0].Rows.Count == 0)
            {
                resultado = procNovo();
            }
            else
            {
                resultado = procEditar();
            }

            return resultado;
        }

        /// <summary>
        /// Same lookup and choice as Novo.
        /// </summary>
        public bool Editar()
        {
            var resultado = false;

            if (BuscarPeloServidorUsuario(vservidor, vusuario).Tables[0].Rows.Count == 0)
            {
                resultado = procNovo();
            }
            else
            {
                resultado = procEditar();
            }

            return resultado;
        }

        /// <summary>
        /// Deletes by the given server and user, not by the loaded fields; returns true unless
        /// Delete throws, and Delete's result is not read.
        /// </summary>
        public bool Apagar(string pservidor, string pusuario)
        {
            var resultado = true;

            try
            {
                tb.Delete(pservidor, pusuario);
            }
            catch (Exception ex)
            {
                resultado = false;
                vmsg_erro = ex.Message;
            }

            return resultado;
        }

        /// <summary>
        /// Takes every field from a new table object after Clear, so the defaults come from that
        /// object; Padrao becomes true only when its text is "Sim".
        /// </summary>
        public void InicializarValoresPadrao()
        {
            tbFTP obj = new tbFTP();

            obj.Clear();
            vservidor = obj.Servidor;
            vusuario = obj.Usuario;
            vsenha = obj.Senha;
            vporta = obj.Porta;
            vnum_tentativas = obj.NumeroTentativas;
            vdiretorio = obj.Diretorio;
            vpadrao = obj.Padrao == "Sim";
        }

        public DataSet ListarContas()
        {
            return tb.SelectDisplay();
        }

        public DataSet BuscarPeloServidorUsuario(string pservidor, string pusuario)
        {
            return tb.SelectByServidorUsuario(pservidor, pusuario);
        }

        /// <summary>
        /// Keeps the passed server and user and reads the rest by position: 0 password, 1 port, 2
        /// attempts, 3 directory, 4 default flag as "Sim". This column order differs from
        /// ContaFTPPadrao's. No match resets all fields.
        /// </summary>
        public void CarregarContaFTP(string pservidor, string pusuario)
        {
            DataSet dt = tb.SelectByServidorUsuario(pservidor, pusuario);
            if (dt.Tables[0].Rows.Count > 0)
            {
                vservidor = pservidor;
                vusuario = pusuario;
                vsenha = dt.Tables[0].Rows[0].ItemArray[0].ToString();
                vporta = int.Parse(dt.Tables[0].Rows[0].ItemArray[1].ToString());
                vnum_tentativas = int.Parse(dt.Tables[0].Rows[0].ItemArray[2].ToString());
                vdiretorio = dt.Tables[0].Rows[0].ItemArray[3].ToString();
                vpadrao = dt.Tables[0].Rows[0].ItemArray[4].ToString() == "Sim";
            }
            else
            {
                ValoresDefault();
            }
        }

        /// <summary>
        /// For each package marked deleted locally, deletes the server file named in column 1 and
        /// marks the record deleted on the server by its Id in column 0. Errors in that step are
        /// swallowed and leave the record unmarked; a Conectar failure propagates.
        /// </summary>
        public void ApagarPacotesServidor()
        {
            PacotesAtualizacao objPct = new PacotesAtualizacao();

            DataSet dt = objPct.CarregarListaSoDeletadosLocal();
            for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
            {
                if (!Conectado)
                {
                    Conectar();
                }

                if (Conectado)
                {
                    bool resultado = true;
                    string dir = vftp.GetCurrentDirectory();
                    if (dir != Diretorio)
                    {
                        // If Diretorio does not exist, the working directory is left as it is and
                        // the delete is still attempted there.
                        if (vftp.DirectoryExists(this.Diretorio))
                        {
                            try
                            {
                                vftp.SetCurrentDirectory(Diretorio);
                            }
                            catch
                            {
                                resultado = false;
                            }
                        }
                    }
                    if (resultado)
                    {   
                        try
                        {
                            //DELETA NO SERVIDOR O PACOTE JÁ EXECUTADO;
                            vftp.DeleteFile(dt.Tables[0].Rows[i].ItemArray[1].ToString());

                            //MARCA O PACOTE COMO EXCLUÍDO DO SERVIDOR;
                            PacotesAtualizacao pacote = new PacotesAtualizacao();
                            // Loaded by Id so that MarcarDeletadoServidor, which reloads by vid,
                            // updates this row.
                            pacote.CarregarPacote(int.Parse(dt.Tables[0].Rows[i].ItemArray[0].ToString()));
                            pacote.MarcarDeletadoServidor();

                        }
                        catch
                        {
                        }
                    }
                    
                }
            }
        }
    }
}
