/*
 * Wraps the OpenNETCF connection manager to list the device's connection destinations, find one by
 * GUID text or description, and connect or disconnect. It also turns the manager's state changes
 * into the ConexaoStatus event and records the latest status in Conectado. The constructor creates
 * the manager, subscribes to its state changes and reads the destination list once, so the list is
 * not refreshed afterwards. When the platform has no connection management, the manager stays null
 * and the list stays empty.
 */
using System;
using OpenNETCF.Net;
using static SFVMobile.RegraNegocio.Eventos;

namespace SFVMobile.RegraNegocio
{
    public partial class Conexoes
    {
        /// <summary>
        /// Stays null when the platform lacks connection management; the list of connections is
        /// then empty.
        /// </summary>
        private ConnectionManager cm;
        /// <summary>
        /// Starts as an empty collection so that ListagemConexoes and the lookups still work when
        /// no manager could be created.
        /// </summary>
        private DestinationInfoCollection dic = new DestinationInfoCollection();
        /// <summary>
        /// Set only by MudancaStatusConexao; until the first state change arrives it holds the
        /// enum's default value.
        /// </summary>
        private ConnectionStatus vConectado;

        public event ConexaoStatusHandler ConexaoStatus;

        public ConnectionStatus Conectado
        {
            get { return vConectado; }
        }

        /// <summary>
        /// Chooses which destination field InfoConexao compares against the searched text.
        /// </summary>
        private enum ModoInformacao
        {
            Nome,
            GUID
        }

        /// <summary>
        /// Evendo Mudança Estado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnConexaoStatus(object sender, ConexaoStatusEventArgs e)
        {
            // The event is null when nobody has subscribed, so raising it without this check would
            // throw.
            if (ConexaoStatus != null)
            {
                ConexaoStatus(sender, e);
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public Conexoes()
        {
            try
            {
                cm = new ConnectionManager();
            }
            catch (PlatformNotSupportedException ) { }

            if (cm != null)
            {
                // The handler is attached only when the manager exists; without it no
                // ConexaoStatus event is ever raised and Conectado keeps its default.
                cm.ConnectionStateChanged +=new ConnectionStateChangedHandler(MudancaStatusConexao);
                // Replaces the empty collection with a snapshot of the destinations, taken only
                // here at construction.
                dic = cm.EnumDestinations();
            }
        }

        /// <summary>
        /// Retorna informações da Conexão
        /// </summary>
        public DestinationInfo InfoConexaoPelaGUID(string guid)
        {            
            return InfoConexao(ModoInformacao.GUID, guid);
        }
        /// <summary>
        /// Retorna informações da Conexão
        /// </summary>
        public DestinationInfo InfoConexaoPelaDescricao(string descricao)
        {
            return InfoConexao(ModoInformacao.Nome, descricao);
        }

        /// <summary>
        /// Procura na listagem de conexões pela GUID ou pela descrição; null quando não encontrada.
        /// </summary>
        private DestinationInfo InfoConexao(ModoInformacao modo, string valor)
        {
            foreach (DestinationInfo d in dic)
            {
                // GUID mode compares against Guid.ToString(), which gives lowercase hyphenated
                // text without braces. Both kinds of comparison are exact and case-sensitive, and
                // the first matching destination is returned.
                if ((modo == ModoInformacao.GUID ? d.Guid.ToString() : d.Description) == valor)
                    return d;
            }
            return null;
        }

        /// <summary>
        /// Faz a conexão
        /// </summary>
        public void Conectar(DestinationInfo dest)
        {
            // Calls cm directly, so this needs the manager created by the constructor. dest must
            // also be non-null, as one returned by a successful lookup is.
            cm.Connect(dest.Guid, false, ConnectionMode.synchronous);
        }
                        
        /// <summary>
        /// Desconecta
        /// </summary>
        public void Desconectar()
        {
            // Like Conectar, this relies on the manager created by the constructor.
            cm.RequestDisconnect();
        }

        /// <summary>
        /// Retorna a listagem de conexões.
        /// </summary>
        public DestinationInfoCollection ListagemConexoes
        {
            get { return dic; }
        }

        /// <summary>
        /// Mensagem descritiva do valor do status da conexão.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string MensagemStatusConexao(ConnectionStatus status)
        {
            string retorno;

            // Maps each listed status to Portuguese display text; any value not listed here falls
            // to the default text.
            switch (status)
            {
                case ConnectionStatus.Connected:
                    retorno = "Conectado";
                    break;
                case ConnectionStatus.Disabled:
                    retorno = "Suspendido";
                    break;
                case ConnectionStatus.Unknown:
                    retorno = "Desconhecido";
                    break;
                case ConnectionStatus.Authenticating:
                    retorno = "Falha na Autenticação";
                    break;
                case ConnectionStatus.Canceled:
                    retorno = "Conexão Cancelada";
                    break;
                case ConnectionStatus.ConnectionDisabled:
                    retorno = "Conexão Desabilitada";
                    break;
                case ConnectionStatus.ConnectionFailed:
                    retorno = "Falha na Conexão";
                    break;
                case ConnectionStatus.ConnectionLinkFailed:
                    retorno = "Falha no Link de Conexão";
                    break;
                case ConnectionStatus.Disconnected:
                    retorno = "Desconectado";
                    break;
                case ConnectionStatus.ExclusiveConflict:
                    retorno = "Conflito Exclusivo";
                    break;
                case ConnectionStatus.NoPathToDestination:
                    retorno = "Nenhum caminho de destino";
                    break;
                case ConnectionStatus.NoResourcesAvailable:
                    retorno = "Nenhum recurso encontrado";
                    break;
                case ConnectionStatus.PhoneLineIsOff:
                    retorno = "Linha telefônica desligada";
                    break;
                case ConnectionStatus.WaitingConnection:
                    retorno = "Aguardando Conexão";
                    break;
                case ConnectionStatus.WaitingDisconnectionAbort:
                    retorno = "Aguardando Abortar Conexão";
                    break;
                case ConnectionStatus.WaitingDisconnection:
                    retorno = "Aguardando Desconexão";
                    break;
                case ConnectionStatus.WaitingForNetwork:
                    retorno = "Aguardando Rede";
                    break;
                case ConnectionStatus.WaitingForPath:
                    retorno = "Aguardando Caminho";
                    break;
                case ConnectionStatus.WaitingForPhoneLine:
                    retorno = "Aguardando Linha Telefônica";
                    break;
                case ConnectionStatus.WaitingForResource:
                    retorno = "Aguardando Recurso";
                    break;
                default:
                    retorno = "Indefinido";
                    break;
            }
            return retorno;
        }

        /// <summary>
        /// envento mudança status conexão
        /// </summary>
        /// <param name="source"></param>
        /// <param name="newStatus"></param>
        private void MudancaStatusConexao(object source, ConnectionStatus newStatus)
        {
            // The status is stored before the event is raised, so handlers that read Conectado
            // already see the new value. The manager's source object is passed on as the sender.
            vConectado = newStatus;
            ConexaoStatusEventArgs e = new ConexaoStatusEventArgs(newStatus);
            OnConexaoStatus(source, e);
        }
    }
}
