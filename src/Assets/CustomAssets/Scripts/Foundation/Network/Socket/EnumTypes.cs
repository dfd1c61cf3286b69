/*
 * Defines the state values for a socket connection's protocol phase, its transport read step and
 * the overall network link, with readable text for each network state attached through the
 * Description attribute.
 */
using System.ComponentModel;

namespace Assets.CustomAssets.Scripts.Foundation.Network.Socket
{
    /// <summary>
    /// Protocol State
    /// </summary>
    public enum ProtocolState
    {
        Start = 1,
        Logining = 2,
        Working = 3,
        Closed = 4,
    }

    /// <summary>
    /// Transport State
    /// </summary>
    public enum TransportState
    {
        ReadHead = 1,
        ReadBody = 2,
        Closed = 3,
    }

    /// <summary>
    /// Net Work State
    /// </summary>
    public enum NetWorkState
    {
        /// <summary>
        /// Closed is zero, so a default-initialized NetWorkState reads as Closed.
        /// </summary>
        [Description("initial state")]
        Closed = 0,
        [Description("connecting server")]
        Connecting = 1,
        [Description("server connected")]
        Connected = 2,
        [Description("disconnected with server")]
        Disconnected = 3,
        [Description("connect timeout")]
        Timeout = 4,
        [Description("netwrok error")]
        Error = 5,
    }
}
