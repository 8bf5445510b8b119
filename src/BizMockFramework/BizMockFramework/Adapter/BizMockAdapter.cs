using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;

namespace BizMock.Adapter
{
    /// <summary>
    /// The BizMock adapter: a port's address is its file path in the BizMock folder. Receiving, it submits the messages
    /// that a test saved for its location, every half second, and saves BizTalk's response to a request. Transmitting,
    /// it saves each message for the test and, for a solicit-response port, returns the response that the test
    /// submits within the port's timeout (its TransportTypeData, in seconds).
    /// </summary>
    public class BizMockAdapter : IBTTransportControl, IBTTransportConfig, IBTTransmitter
    {
        /// <summary>
        /// Both the receive timer's period and the wait between looks for a solicit-response's
        /// response, in milliseconds.
        /// </summary>
        private const int Interval = 500;

        private IBTTransportProxy _transportProxy;
        /// <summary>
        /// One timer per receive address. It is locked because BizTalk may add and remove endpoints
        /// from different threads.
        /// </summary>
        private readonly Dictionary<string, Timer> _endpoints = new Dictionary<string, Timer>();

        public void Initialize(IBTTransportProxy transportProxy)
        {
            _transportProxy = transportProxy;
        }

        public void AddReceiveEndpoint(string url, string adapterConfig)
        {
            // The first look comes one Interval after the location is added, then one every
            // Interval.
            lock (_endpoints)
                _endpoints[url] = new Timer(_ => Receive(url), null, Interval, Interval);
        }

        public void RemoveReceiveEndpoint(string url)
        {
            lock (_endpoints)
            {
                // An address that was never added throws KeyNotFoundException.
                _endpoints[url].Dispose();
                _endpoints.Remove(url);
            }
        }

        private void Receive(string url)
        {
            try
            {
                IBaseMessage msg;
                // Each tick drains every message waiting at the address and submits each in its
                // own batch.
                while ((msg = BizMockFiles.Take(url)) != null)
                {
                    msg.Context.Write("InboundTransportLocation", BizMockFiles.SystemProperties, url);
                    var batch = _transportProxy.GetBatch();
                    // BizTalk's response to this request is saved at the same address, for
                    // Expect...Response to find.
                    batch.SubmitRequestMessage(msg, new ResponseCallback(url));
                    batch.Done();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown. An exception escaping a timer callback
                // would end the host process, and this way the timer keeps looking at later ticks.
                Trace.TraceError("BizMock adapter: a message at {0} was not submitted: {1}", url, ex);
            }
        }

        public IBaseMessage TransmitMessage(IBaseMessage msg)
        {
            var url = (string)msg.Context.Read("OutboundTransportLocation", BizMockFiles.SystemProperties);
            // Saved with the out-of prefixes, so Take, which reads only into-BizTalk files, never
            // hands the request back as its response.
            BizMockFiles.Save(msg, url, false);
            if (!(bool)msg.Context.Read("IsSolicitResponse", BizMockFiles.SystemProperties))
                return null;
            // TransportTypeData holds the port's timeout in seconds as text. For example, "30"
            // waits until 30 seconds from now, and text that is not a number throws.
            var until = DateTime.Now.AddSeconds(int.Parse((string)msg.Context.Read("TransportTypeData", BizMockFiles.SystemProperties)));
            while (DateTime.Now < until)
            {
                var response = BizMockFiles.Take(url);
                if (response != null)
                    return response;
                Thread.Sleep(Interval);
            }
            // Throwing here reports the transmission as failed to BizTalk.
            throw new TimeoutException("no response at " + url);
        }

        /// <summary>
        /// Saves BizTalk's response to a request for the test.
        /// </summary>
        private class ResponseCallback : IBTTransmitter
        {
            private readonly string _url;

            public ResponseCallback(string url)
            {
                _url = url;
            }

            public IBaseMessage TransmitMessage(IBaseMessage msg)
            {
                BizMockFiles.Save(msg, _url, false);
                return null;
            }
        }
    }
}
