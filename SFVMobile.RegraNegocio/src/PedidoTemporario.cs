using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;

namespace SFVMobile.RegraNegocio
{
    /// <summary>
    /// Keeps the pending order in pp0.tmp: line 1 holds header field names, line 2 their values,
    /// each following line one item, all fields separated by '|'. In header values '%', '|' and
    /// line breaks are written as %25, %7C, %0D and %0A. Every change rereads and rewrites the
    /// whole file.
    /// </summary>
    public class PedidoTemporario
    {

        private static string pathfile0 = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\pp0.tmp";

        //Separador para Divisão dos Arquivos
        private static Char Separador = '|';

        #region Classe Interna
        private class DadosArquivo
        {

            private string vcolunacabecalho;
            public string ColunaCabecalho
            {
                get { return vcolunacabecalho; }
                set { vcolunacabecalho = value; }
            }

            private string vdadoscabecalho;
            public string DadosCabecalho
            {
                get { return vdadoscabecalho; }
                set { vdadoscabecalho = value; }
            }

            private System.Collections.Generic.List<System.Text.StringBuilder> vdadositens;
            public System.Collections.Generic.List<System.Text.StringBuilder> DadosItens
            {
                get { return vdadositens; }
                set { vdadositens = value; }
            }


            public string String()
            {
                string retorno = "";
                retorno = ColunaCabecalho + System.Environment.NewLine + DadosCabecalho;
                if (DadosItens != null && DadosItens.Count > 0)
                {
                    foreach (System.Text.StringBuilder item in DadosItens)
                    {
                        retorno = retorno + System.Environment.NewLine + item.ToString();
                    }
                }
                return retorno;
            }

            public DadosArquivo()
            {
                ColunaCabecalho = string.Empty;
                DadosCabecalho = string.Empty;
                DadosItens = new System.Collections.Generic.List<StringBuilder>();
            }
        }


        #endregion

        /// <summary>
        ///  Construtor
        /// </summary>
        public PedidoTemporario()
        {
            // Guarantees the file exists, so the reads below do not fail on a first run.
            if (!System.IO.File.Exists(pathfile0))
            {
                CriarArquivo(pathfile0);
            }
        }

        /// <summary>
        /// Apaga o arquivo temporário
        /// </summary>
        public static void ApagarArquivo()
        {
            if (System.IO.File.Exists(pathfile0))
            {
                try
                {
                    System.IO.File.Delete(pathfile0);
                }
                catch  { }
            }
        }

        /// <summary>
        /// Cria arquivo em branco
        /// </summary>
        private void CriarArquivo(string temppath)
        {
            try
            {
                StreamWriter sw = new StreamWriter(temppath);
                sw.Write("");
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            catch(Exception ex)
            {
                // Every failure is rethrown as ArgumentException with only the message; the
                // original type and stack are lost.
                throw new ArgumentException(ex.Message);
            }
        }               

        /// <summary>
        /// Método para Adicionar do Cabeçalho do pedido
        /// </summary>
        /// <param name="Campo"></param>
        /// <param name="Valor"></param>
        /// <returns></returns>
        public bool AdicionarDadosPedido(string Campo, string Valor)
        {
            bool retorno = false;
            try
            {
                
                //variaveis auxiliares
                DadosArquivo da = LerArquivo(pathfile0);

                //Ve se ja existe o Campo
                int IndexCampo = -1;
                if (da.ColunaCabecalho != string.Empty)
                {
                    // Whole names only, so a name that is part of another one is still added.
                    IndexCampo = Array.IndexOf(SepararRegistros(da.ColunaCabecalho), Campo);
                }
                if (IndexCampo < 0)
                {
                    //Nao existe o cabeçalho vai incluir
                    da.ColunaCabecalho = SeparadorDados(da.ColunaCabecalho) + Campo;
                    // Names and values are appended together so their positions stay paired.
                    da.DadosCabecalho = SeparadorDados(da.DadosCabecalho) + CodificarValor(Valor);
                }
                else
                {
                    //Ja Exite o Cabeçalho, vai Editar o valor
                    string[] colunas = SepararRegistros(da.ColunaCabecalho);
                    IndexCampo = -1;
                    for (int i = 0; i < colunas.Length; i++)
                    {
                        if (colunas[i] == Campo)
                        {
                            IndexCampo = i;
                            break;
                        }
                    }

                    if (IndexCampo >= 0)
                    {
                        //Dividi os Campos de Dados
                        string[] dados = SepararRegistros(da.DadosCabecalho);

                        string txt = string.Empty;
                        for (int i = 0; i < dados.Length; i++)
                        {
                            // Separator before every field but the first rebuilds the line with
                            // the same field count.
                            txt = SeparadorDados(txt);
                            if (i == IndexCampo)
                                txt = txt + CodificarValor(Valor);
                            else
                                txt = txt + dados[i];
                        }
                        da.DadosCabecalho = txt;
                    }
                    
                }

                retorno = GravarArquivo(da.String(), pathfile0);
                
            }
            catch(Exception ex)
            {
                throw new ArgumentException(ex.Message);
            }
            return retorno;
        }
        /// <summary>
        /// Método para Adicionar os Dados de Itens no arquivo Temporario
        /// </summary>
        /// <param name="pi"></param>   
        /// <returns></returns>
        public bool AdicionarDadosItem(PedidoItens pi)
        {
            bool retorno = false;
            try
            {

                //Separa os Valores em String
                StringBuilder line = new StringBuilder();
                // Values are written with the current culture; a '|' inside any value would shift
                // the fields.
                line.Append(pi.ID.ToString());
                line.Append(Separador);
                line.Append(pi.IDProduto.ToString());
                line.Append(Separador);
                line.Append(pi.TipoTransacao.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoBruto.ToString());
                line.Append(Separador);
                line.Append(pi.DescontoPorcentagem.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoDesconto.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoMinimo.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoTotal.ToString());
                line.Append(Separador);
                line.Append(pi.Quantidade.ToString());
                line.Append(Separador);
                line.Append(pi.TipoPreco.ToString());

                //carregar da para variavel e Acrescentar o Dado da Variavel ao Arquivo
                DadosArquivo da = LerArquivo(pathfile0);
                da.DadosItens.Add(line);

                retorno = GravarArquivo(da.String(), pathfile0);
            }
            catch(Exception ex)
            {
                throw new ArgumentException(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Método para Editar Dados do Item Em questão
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        public bool EditarDadosItem(int Index, PedidoItens pi)
        {
            bool retorno = false;
            try
            {
                //Separa os Valores em String
                StringBuilder line = new StringBuilder();
                line.Append(pi.ID.ToString());
                line.Append(Separador);
                line.Append(pi.IDProduto.ToString());
                line.Append(Separador);
                line.Append(pi.TipoTransacao.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoBruto.ToString());
                line.Append(Separador);
                line.Append(pi.DescontoPorcentagem.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoDesconto.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoMinimo.ToString());
                line.Append(Separador);
                line.Append(pi.PrecoTotal.ToString());
                line.Append(Separador);
                line.Append(pi.Quantidade.ToString());
                line.Append(Separador);
                line.Append(pi.TipoPreco.ToString());

                DadosArquivo da = LerArquivo(pathfile0);

                // Index counts only nonblank item lines, as LerArquivo skips blanks; out of range
                // throws and is rethrown as ArgumentException.
                da.DadosItens[Index] = line;

                retorno = GravarArquivo(da.String(), pathfile0);
            }
            catch(Exception ex)
            {
                throw new ArgumentException(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Apagar Dados do vetor no arquivo temporario
        /// </summary>
        public bool ExcluirDadosItem(int Index)
        {
            bool retorno = false;
            try
            {
                DadosArquivo da = LerArquivo(pathfile0);

                da.DadosItens.RemoveAt(Index);

                retorno = GravarArquivo(da.String(), pathfile0);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Grava arquivo
        /// </summary>
        /// <param name="conteudo"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool GravarArquivo(string conteudo, string path)
        {
            bool r = false;
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(conteudo);
                sw.Flush();
                sw.Close();
                sw.Dispose();
                r = true;
            }
            return r;
        }

        /// <summary>
        /// Lê Dados do Arquivo e retorna primeiramente os dados do cabeçalho e logo em seguida as partes do segundo cabeçalho
        /// </summary>
        /// <returns></returns>
        private DadosArquivo LerArquivo(string path)
        {
            DadosArquivo da = new DadosArquivo();

            using (StreamReader sr = new StreamReader(pathfile0))
            {
                if (sr.Peek() >= 0) //verifica se o stream nao ta vazo
                {
                    da.ColunaCabecalho = sr.ReadLine(); //coluna Cabeçalho
                    sr.Peek();
                    // A file with only one line leaves DadosCabecalho null.
                    da.DadosCabecalho = sr.ReadLine(); //Dados Cabeçalho
                    while (sr.Peek() >= 0)
                    {
                        string line = sr.ReadLine();
                        // Blank lines are skipped, which keeps the output of String() consistent
                        // when read back.
                        if (line != string.Empty)
                        {
                            StringBuilder linhaItem = new StringBuilder();
                            linhaItem.Append(line);
                            da.DadosItens.Add(linhaItem);
                        }
                    }
                }
                sr.Close();
                sr.Dispose();
            }

            return da;

        }

        /// <summary>
        /// Verifica se Existe a linha; se for em branco retorna a linha; senão retorna a linha+Separador
        /// </summary>
        /// <param name="linha"></param>
        /// <returns></returns>
        private string SeparadorDados(string linha)
        {
            if (linha != string.Empty)
            {
                linha = linha + Separador;
            }
            return linha;
        }

        /// <summary>
        /// Separa a linha em registros e retorna uma string[]
        /// </summary>
        /// <param name="linha"></param>
        /// <returns></returns>
        private string[] SepararRegistros(string linha)
        {
            return linha.Split(Separador);
        }

        /// <summary>
        /// Escreve '%', o separador e as quebras de linha de um valor do cabeçalho como %25, %7C,
        /// %0D e %0A, para que o valor fique inteiro no seu campo da segunda linha
        /// </summary>
        private string CodificarValor(string valor)
        {
            if (valor == null)
                return valor;
            return valor.Replace("%", "%25").Replace("|", "%7C").Replace("\r", "%0D").Replace("\n", "%0A");
        }

        /// <summary>
        /// Desfaz CodificarValor
        /// </summary>
        private string DecodificarValor(string valor)
        {
            return valor.Replace("%0A", "\n").Replace("%0D", "\r").Replace("%7C", "|").Replace("%25", "%");
        }



        /// <summary>
        /// Retorna se Há pedido Pendente ou não
        /// </summary>
        /// <returns></returns>
        public bool ExistePedidoPendente()
        {
            bool retorno = false;
            if (System.IO.File.Exists(pathfile0))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(pathfile0))
                {
                    retorno = (sr.Peek() >= 0) ? true : false;
                    sr.Close();
                    sr.Dispose();
                }
            }
            return retorno;
        }


        /// <summary>
        /// Carrega Dados Pedido do Arquivo
        /// </summary>
        /// <returns></returns>
        public Pedido CarregarDadosPedido()
        {
            Pedido p = new Pedido();
            try
            {   
                DadosArquivo da = LerArquivo(pathfile0); 

                string[] colunas = SepararRegistros(da.ColunaCabecalho); // Cabeçalho Descrições
                string[] dados = SepararRegistros(da.DadosCabecalho);// Cabeçalho Dados
                
                for (int i = 0; i < colunas.Length; i++)
                {
                    switch (colunas[i].ToLower())
                    {
                        case "id_cliente":
                            p.IDCliente = int.Parse(dados[i]);
                            break;
                        case "comprador":
                            p.Comprador = DecodificarValor(dados[i]);
                            break;
                        case "id_formapagamento":
                            p.IdFormapagamento = int.Parse(dados[i]);
                            break;
                        case "prazopagamento":
                            p.PrazoPagamento = int.Parse(dados[i]);
                            break;
                        case "valor_minimo":
                            p.ValorMinimo = double.Parse(dados[i]);
                            break;
                        case "valor_bruto":
                            p.ValorBruto = double.Parse(dados[i]);
                            break;
                        case "valor_desconto":
                            p.ValorDesconto = double.Parse(dados[i]);
                            break;                        
                        case "porcentagem_desconto":
                            p.PorcentagemDesconto = float.Parse(dados[i]);
                            break;
                        case "obs":
                            p.Observacoes = DecodificarValor(dados[i]);
                            break;
                    }
                }
            }
            catch { }
            
            return p;
        }
        /// <summary>
        /// Lê Dados dos Itens do Arquivo
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<ItensPedido> CarregarDadosItens()
        {
            System.Collections.Generic.List<ItensPedido> retorno = new System.Collections.Generic.List<ItensPedido>();
            try
            {
                DadosArquivo da = LerArquivo(pathfile0);

                System.Collections.Generic.List<StringBuilder> itens = da.DadosItens;

                for (int i = 0; i < itens.Count; i++)
                {
                    ItensPedido ip = new ItensPedido();

                    string[] arrayStr = SepararRegistros(itens[i].ToString());

                    ip.ID = int.Parse(arrayStr[0]);
                    ip.IdProduto = int.Parse(arrayStr[1]);
                    ip.IdTipoTransacao = int.Parse(arrayStr[2]);
                    ip.PrecoMinimo = double.Parse(arrayStr[6]);
                    ip.PrecoBruto = double.Parse(arrayStr[3]);
                    ip.DescontoPercentual = float.Parse(arrayStr[4]);
                    ip.PrecoDesconto = double.Parse(arrayStr[5]);
                    ip.PrecoTotal = double.Parse(arrayStr[7]);
                    ip.Quantidade = float.Parse(arrayStr[8]);
                    ip.TipoPreco = int.Parse(arrayStr[9]);

                    retorno.Add(ip);                    
                }
            }
            catch
            { }
            return retorno;
        }
    }
}
