// Stand-in for OpenNETCF (Windows Mobile only): the device's connection manager as the connection code
// uses it. It knows one destination, this machine's own network; connecting to it succeeds, connecting
// to any other destination fails. Status changes are reported through ConnectionStateChanged.
using System;
using System.Collections.ObjectModel;

namespace OpenNETCF.Net
{
    public delegate void ConnectionStateChangedHandler(object sender, ConnectionStatus connectionStatus);

    /// <summary>
    /// Unknown comes first, so it is the default before any change.
    /// </summary>
    public enum ConnectionStatus
    {
        Unknown,
        Connected,
        Disabled,
        Disconnected,
        ConnectionFailed,
        Canceled,
        ConnectionDisabled,
        NoPathToDestination,
        WaitingForPath,
        WaitingForPhoneLine,
        PhoneLineIsOff,
        ExclusiveConflict,
        NoResourcesAvailable,
        ConnectionLinkFailed,
        Authenticating,
        WaitingConnection,
        WaitingForResource,
        WaitingForNetwork,
        WaitingDisconnection,
        WaitingDisconnectionAbort
    }

    public enum ConnectionMode
    {
        synchronous
    }

    public class DestinationInfo
    {
        private Guid vguid;
        private string vdescription;

        internal DestinationInfo(Guid guid, string description)
        {
            vguid = guid;
            vdescription = description;
        }

        public Guid Guid
        {
            get { return vguid; }
        }

        public string Description
        {
            get { return vdescription; }
        }
    }

    public class DestinationInfoCollection : Collection<DestinationInfo>
    {
    }

    public class ConnectionManager
    {
        /// <summary>
        /// The Guid of the one destination: this machine's own network.
        /// </summary>
        private static readonly Guid RedeLocal = new Guid("7d6e3a52-1b0c-4f8e-9a37-5c2d4e8b1f60");

        private ConnectionStatus vstatus = ConnectionStatus.Unknown;

        public event ConnectionStateChangedHandler ConnectionStateChanged;

        public ConnectionManager()
        {
        }

        public DestinationInfoCollection EnumDestinations()
        {
            DestinationInfoCollection dic = new DestinationInfoCollection();
            dic.Add(new DestinationInfo(RedeLocal, "Rede local (" + Environment.MachineName + ")"));
            return dic;
        }

        /// <summary>
        /// Only synchronous mode exists: the status is reported before this returns.
        /// </summary>
        public void Connect(Guid destGuid, bool exclusive, ConnectionMode mode)
        {
            MudarStatus(destGuid == RedeLocal ? ConnectionStatus.Connected : ConnectionStatus.ConnectionFailed);
        }

        public void RequestDisconnect()
        {
            MudarStatus(ConnectionStatus.Disconnected);
        }

        /// <summary>
        /// Raises ConnectionStateChanged only when the status changes.
        /// </summary>
        private void MudarStatus(ConnectionStatus status)
        {
            if (vstatus == status)
                return;
            vstatus = status;
            if (ConnectionStateChanged != null)
                ConnectionStateChanged(this, status);
        }
    }
}

namespace OpenNETCF.Net.NetworkInformation
{
    /// <summary>
    /// Nothing here is used: the screens only name this namespace in a using directive.
    /// </summary>
    internal class NetworkInformation
    {
    }
}
