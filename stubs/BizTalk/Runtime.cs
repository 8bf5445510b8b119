// Stand-in for BizTalk Server: the in-process group behind the catalog. What is deployed and which adapters serve a
// transport type come from the hosting program's app settings:
//   BizTalkApplication:<application name> = the assemblies (comma separated) that hold its orchestrations
//   BizTalkAdapter:<transport type>       = the adapter's type (assembly-qualified)
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml;
using Microsoft.BizTalk.ExplorerOM;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.BizTalk.XLANGs.BTXEngine;
using Microsoft.Test.BizTalk.PipelineObjects;
using Microsoft.XLANGs.BaseTypes;
using Microsoft.XLANGs.Core;

namespace Microsoft.BizTalk.Runtime
{
    /// <summary>The deployed applications and the host instance.</summary>
    internal static class Catalog
    {
        /// <summary>
        /// Catalog builds the applications once from the BizTalkApplication settings, listing each
        /// concrete BTXService type in the named assemblies as an unenlisted orchestration; Host
        /// keeps one adapter per transport type and the receive addresses it has handed out; a
        /// batch's Done passes each message to MessageBox.Publish, which activates matching started
        /// orchestrations, and MessageBox.Send gives an orchestration's output to the bound send
        /// port's adapter on a background thread.
        /// </summary>
        private static BtsCollection<Application> _applications;

        internal static BtsCollection<HostInstance> HostInstances { get; } = NewHostInstances();

        private static BtsCollection<HostInstance> NewHostInstances()
        {
            var hosts = new BtsCollection<HostInstance>(h => h.Name);
            hosts.Add(new HostInstance { Name = "BizTalkServerApplication" });
            return hosts;
        }

        internal static BtsCollection<Application> Applications
        {
            get
            {
                lock (HostInstances)
                {
                    if (_applications == null)
                    {
                        _applications = new BtsCollection<Application>(a => a.Name);
                        foreach (var key in ConfigurationManager.AppSettings.AllKeys.Where(k => k.StartsWith("BizTalkApplication:")))
                        {
                            var app = new Application(key.Substring("BizTalkApplication:".Length));
                            foreach (var assembly in ConfigurationManager.AppSettings[key].Split(','))
                                foreach (var type in Assembly.Load(assembly.Trim()).GetTypes().Where(t => typeof(BTXService).IsAssignableFrom(t) && !t.IsAbstract))
                                    app.Orchestrations.Add(new BtsOrchestration(type));
                            _applications.Add(app);
                        }
                    }
                    return _applications;
                }
            }
        }
    }

    /// <summary>The host instance's adapters: one of each transport type, with the receive endpoints it was given.</summary>
    internal static class Host
    {
        private static readonly Dictionary<string, object> _adapters = new Dictionary<string, object>();
        private static readonly Dictionary<string, ReceiveLocation> _endpoints = new Dictionary<string, ReceiveLocation>();

        private static object Adapter(string transportType)
        {
            object adapter;
            if (!_adapters.TryGetValue(transportType, out adapter))
            {
                var typeName = ConfigurationManager.AppSettings["BizTalkAdapter:" + transportType];
                if (typeName == null)
                    throw new InvalidOperationException("no adapter serves the transport type " + transportType);
                adapter = Activator.CreateInstance(Type.GetType(typeName, true));
                ((IBTTransportControl)adapter).Initialize(new TransportProxy());
                _adapters[transportType] = adapter;
            }
            return adapter;
        }

        /// <summary>Gives each enabled receive location's address to its adapter while the host runs, and takes the others back.</summary>
        internal static void Refresh(bool started)
        {
            lock (_endpoints)
            {
                var enabled = started
                    ? Catalog.Applications.SelectMany(a => a.ReceivePorts).SelectMany(p => p.ReceiveLocations).Where(l => l.Enable).ToList()
                    : new List<ReceiveLocation>();
                foreach (var address in _endpoints.Keys.Where(a => !enabled.Any(l => l.Address == a)).ToList())
                {
                    ((IBTTransportConfig)Adapter(_endpoints[address].TransportType.Name)).RemoveReceiveEndpoint(address);
                    _endpoints.Remove(address);
                }
                foreach (var location in enabled.Where(l => !_endpoints.ContainsKey(l.Address)))
                {
                    ((IBTTransportConfig)Adapter(location.TransportType.Name)).AddReceiveEndpoint(location.Address, location.TransportTypeData);
                    _endpoints[location.Address] = location;
                }
            }
        }

        internal static ReceiveLocation Endpoint(string address)
        {
            lock (_endpoints)
            {
                ReceiveLocation location;
                if (!_endpoints.TryGetValue(address ?? "", out location))
                    throw new InvalidOperationException("no enabled receive location at " + address);
                return location;
            }
        }

        /// <summary>Hands a message to the send port's adapter on a thread of its own; a response goes to onResponse.</summary>
        internal static void Transmit(SendPort port, IBaseMessage msg, Action<IBaseMessage> onResponse)
        {
            msg.Context.Write("OutboundTransportLocation", BTS.SystemProperty.SystemNamespace, port.PrimaryTransport.Address);
            msg.Context.Write("IsSolicitResponse", BTS.SystemProperty.SystemNamespace, port.IsTwoWay);
            msg.Context.Write("TransportTypeData", BTS.SystemProperty.SystemNamespace, port.PrimaryTransport.TransportTypeData ?? "");
            object adapter;
            lock (_endpoints)
                adapter = Adapter(port.PrimaryTransport.TransportType.Name);
            // Each message gets a new thread with no retry or backup transport, and a failure is
            // only traced, whereas a BizTalk send port retries and then suspends the message.
            Background(() =>
            {
                var response = ((IBTTransmitter)adapter).TransmitMessage(msg);
                if (response != null && onResponse != null)
                    onResponse(response);
            });
        }

        internal static void Background(ThreadStart work)
        {
            new Thread(() =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    Trace.TraceError("BizTalk stand-in: " + ex);
                }
            }) { IsBackground = true }.Start();
        }

        private class TransportProxy : IBTTransportProxy
        {
            public IBaseMessageFactory GetMessageFactory() { return new MessageFactory(); }

            public IBTTransportBatch GetBatch() { return new Batch(); }
        }

        private class Batch : IBTTransportBatch
        {
            private readonly List<KeyValuePair<IBaseMessage, IBTTransmitter>> _messages = new List<KeyValuePair<IBaseMessage, IBTTransmitter>>();

            public void SubmitMessage(IBaseMessage msg) { SubmitRequestMessage(msg, null); }

            public void SubmitRequestMessage(IBaseMessage request, IBTTransmitter responseCallback)
            {
                _messages.Add(new KeyValuePair<IBaseMessage, IBTTransmitter>(request, responseCallback));
            }

            public void Done()
            {
                foreach (var m in _messages)
                    MessageBox.Publish(Endpoint((string)m.Key.Context.Read("InboundTransportLocation", BTS.SystemProperty.SystemNamespace)), m.Key, m.Value);
                _messages.Clear();
            }
        }
    }

    /// <summary>Routes what receive locations publish to the orchestrations it activates, and what orchestrations send to send ports.</summary>
    internal static class MessageBox
    {
        internal static void Publish(ReceiveLocation location, IBaseMessage msg, IBTTransmitter responseCallback)
        {
            var body = new XmlDocument();
            // MessageType is taken from the body's root element for every message, so a body that
            // is not XML fails here; in BizTalk a receive pipeline such as XMLReceive promotes it,
            // and no pipeline runs in this stub.
            body.Load(msg.BodyPart.Data);
            msg.BodyPart.Data.Position = 0;
            msg.Context.Promote("MessageType", BTS.SystemProperty.SystemNamespace, body.DocumentElement.NamespaceURI + "#" + body.DocumentElement.LocalName);
            msg.Context.Write("ReceivePortName", BTS.SystemProperty.SystemNamespace, location.ReceivePort.Name);
            foreach (var orchestration in location.ReceivePort.Application.Orchestrations.Where(o => o.Status == OrchestrationStatus.Started))
                foreach (object[] subscription in (object[])orchestration.ServiceType.GetProperty("StaticSubscriptionsInformation").GetValue(null))
                {
                    var port = (PortInfo)subscription[0];
                    if (Subscribes(orchestration, port, location, msg) && Holds((PredicateGroup[])subscription[2], msg))
                        BTXService.Activate(orchestration.ServiceType, port, msg, responseCallback);
                }
        }

        private static bool Subscribes(BtsOrchestration orchestration, PortInfo port, ReceiveLocation location, IBaseMessage msg)
        {
            if (!port.Field.IsDefined(typeof(DirectBindingAttribute), false))
                return orchestration.Ports[port.Name].ReceivePort == location.ReceivePort;
            var messageType = (MessageTypeAttribute)port.Operations[0].RequestType.GetCustomAttributes(typeof(MessageTypeAttribute), false).Single();
            return messageType.MessageType == (string)msg.Context.Read("MessageType", BTS.SystemProperty.SystemNamespace);
        }

        /// <summary>One group of predicates (or none) holds: each of its predicates holds.</summary>
        private static bool Holds(PredicateGroup[] groups, IBaseMessage msg)
        {
            return groups == null || groups.Length == 0 || groups.Any(g => g.Cast<FullySpecifiedPredicate>().All(p => Holds(p, msg)));
        }

        private static bool Holds(FullySpecifiedPredicate predicate, IBaseMessage msg)
        {
            var value = msg.Context.Read(predicate.Property.Name.Name, predicate.Property.Name.Namespace);
            switch (predicate.Operator)
            {
                case PredicateBase.Operators.Exists:
                    return value != null;
                case PredicateBase.Operators.Equals:
                    return value != null && value.ToString() == predicate.Value.ToString();
                case PredicateBase.Operators.NotEquals:
                    return value == null || value.ToString() != predicate.Value.ToString();
                default:
                    // The ordering operators throw here, whereas BizTalk evaluates them in
                    // subscriptions.
                    throw new NotSupportedException("the BizTalk stand-in does not compare with " + predicate.Operator);
            }
        }

        /// <summary>Sends a message on an orchestration's logical port to the send port bound to it, if that is started.</summary>
        internal static void Send(BTXService service, PortInfo port, IBaseMessage msg, Action<IBaseMessage> onResponse)
        {
            var sendPort = Catalog.Applications.SelectMany(a => a.Orchestrations).Single(o => o.ServiceType == service.GetType()).Ports[port.Name].SendPort;
            // With no started send port or host the message is only traced and dropped, whereas
            // BizTalk keeps it in the MessageBox, queued or suspended.
            if (sendPort == null || sendPort.Status != PortStatus.Started || !Catalog.HostInstances.Any(h => h.IsStarted))
                Trace.TraceWarning("BizTalk stand-in: no started send port for {0}.{1}: the message is suspended", service.GetType().FullName, port.Name);
            else
                Host.Transmit(sendPort, msg, onResponse);
        }
    }
}
