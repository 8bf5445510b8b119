// Stand-in for BizTalk Server: the surface between the host and its adapters (Microsoft.BizTalk.TransportProxy.Interop),
// only the members that an adapter needs here.
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.BizTalk.TransportProxy.Interop
{
    /// <summary>What the host hands an adapter.</summary>
    public interface IBTTransportProxy
    {
        IBaseMessageFactory GetMessageFactory();
        IBTTransportBatch GetBatch();
    }

    /// <summary>
    /// Messages that a receive side submits, published when the batch is done. Each names its receive location by
    /// the InboundTransportLocation property (system properties) that the adapter writes.
    /// </summary>
    public interface IBTTransportBatch
    {
        void SubmitMessage(IBaseMessage msg);
        /// <summary>A request whose response the host hands to responseCallback.</summary>
        void SubmitRequestMessage(IBaseMessage request, IBTTransmitter responseCallback);
        void Done();
    }

    public interface IBTTransportControl
    {
        void Initialize(IBTTransportProxy transportProxy);
    }

    /// <summary>The receive side: the addresses of the enabled receive locations of the adapter's transport type.</summary>
    public interface IBTTransportConfig
    {
        void AddReceiveEndpoint(string url, string adapterConfig);
        void RemoveReceiveEndpoint(string url);
    }

    /// <summary>
    /// The transmit side: gets each message for a send port (OutboundTransportLocation, IsSolicitResponse and
    /// TransportTypeData written in its system properties) and returns the response of a solicit-response port.
    /// </summary>
    public interface IBTTransmitter
    {
        IBaseMessage TransmitMessage(IBaseMessage msg);
    }
}
