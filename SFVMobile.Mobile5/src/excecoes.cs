/*
 * Translates known English exception messages into Portuguese text for display, using a fixed
 * table of pairs. The lookup is an exact, case-sensitive match on the whole message, and any text
 * not in the table is returned unchanged. The table also holds the pontoporvirgula key, which
 * callers pass in directly to get the decimal-separator warning.
 */
using System;
using System.Windows.Forms;

namespace SFVMobile.Mobile5
{
    public class Excecoes
    {
        /// <summary>
        /// Each row is a pair: column 0 is the text to match, and column 1 is what gets returned.
        /// </summary>
        private static string[,] Mensagens = 
        {
// erros de rede
 {"Failed to make a connection. ConnMgr returned status Unknown",
  "Falha ao Conectar. Status da Rede de Telefonia não pode ser definido. Sua área atual pode não possuí cobertura para transmissão de dados."},
 {"No connection could be made because the target machine actively refused it.",
  "A conexão foi rejeitada pelo servidor remoto."},
 {"DirectoryNotFoundException",
  "Arquivos do Pacote de Dados não encontrados."},
 {"A connection attempt failed because the connected party did not properly respond after a period of time, or established connection failed because connected host has failed to respond.",
  "Tempo de conexão excedido ou o servidor remoto não está respondendo."},
 {"An existing connection was forcibly closed by the remote host.",
  "A conexão foi fechada pelo servidor remoto."},
 {"Response for the last command has not been received. This command cannot be sent.",
  "O servidor remoto não respondeu a última requisição enviada."},
 {"Operation has timed out.",
  "Operação expirou."},
 {"pontoporvirgula",
  "O Separador Decimal informado não é compatível com a configuração atual do dispositivo." + System.Environment.NewLine + "Para separar casas decimais use VÍRGULA (,).",
 }
        };

        public static string TraducaoMensagem(string MensagemExcecao)
        {
            string vmexc = MensagemExcecao;
            
            // Length on a two-dimensional array counts every cell, so halving it gives the row
            // count: 8 rows of 2 make 16, which gives 8 iterations.
            for (int i = 0; i < Mensagens.Length / 2; i++)
            {
                // The first match wins. Equals on a stored string returns false for a null
                // argument, so a null message comes back as null.
                if (Mensagens[i, 0].Equals(MensagemExcecao))
                {
                    vmexc = Mensagens[i, 1];
                    break;
                }
            }
            return vmexc;
        }

    }
}
