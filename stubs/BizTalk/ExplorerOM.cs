// Stand-in for BizTalk Server: the catalog (Microsoft.BizTalk.ExplorerOM) of an in-process BizTalk group, and its
// host instances. What is deployed comes from the hosting program's app settings (see Runtime.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.BizTalk.Runtime;

namespace Microsoft.BizTalk.ExplorerOM
{
    /// <summary>
    /// An in-memory catalog that every BtsCatalogExplorer shares, filled through Catalog from app
    /// settings; its single host instance hands enabled receive locations to adapters when started
    /// or when changes are saved.
    /// </summary>
    public enum PortStatus { Bound = 1, Stopped = 2, Started = 3 }

    public enum OrchestrationStatus { Unenlisted = 1, Enlisted = 2, Started = 3 }

    /// <summary>Artifacts by name.</summary>
    public class BtsCollection<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly Func<T, string> _name;

        internal BtsCollection(Func<T, string> name) { _name = name; }

        public T this[string name] { get { return _items.FirstOrDefault(i => _name(i) == name); } }

        internal void Add(T item) { _items.Add(item); }

        public IEnumerator<T> GetEnumerator() { return _items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProtocolType
    {
        public string Name { get; set; }
    }

    public class TransportInfo
    {
        public string Address { get; set; }
        public ProtocolType TransportType { get; set; }
        /// <summary>The adapter's own configuration of the port.</summary>
        public string TransportTypeData { get; set; }
    }

    /// <summary>The catalog of the BizTalk group.</summary>
    public class BtsCatalogExplorer
    {
        public BtsCollection<Application> Applications { get { return Catalog.Applications; } }

        public BtsCollection<HostInstance> HostInstances { get { return Catalog.HostInstances; } }

        /// <summary>Puts the changes in force: the running host instances take the new endpoints and ports.</summary>
        public void SaveChanges()
        {
            // Edits land directly on the shared catalog objects, so unlike the library there is no
            // pending change set to commit or discard; saving only pushes the current receive
            // locations to the host.
            foreach (var host in HostInstances)
                host.Refresh();
        }
    }

    public class Application
    {
        internal Application(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public BtsCollection<ReceivePort> ReceivePorts { get; } = new BtsCollection<ReceivePort>(p => p.Name);
        public BtsCollection<SendPort> SendPorts { get; } = new BtsCollection<SendPort>(p => p.Name);
        public BtsCollection<BtsOrchestration> Orchestrations { get; } = new BtsCollection<BtsOrchestration>(o => o.FullName);

        public ReceivePort AddNewReceivePort(bool twoWay)
        {
            var port = new ReceivePort { IsTwoWay = twoWay, Application = this };
            ReceivePorts.Add(port);
            return port;
        }

        public SendPort AddNewSendPort(bool dynamic, bool twoWay)
        {
            // The dynamic flag is ignored and every port made here uses PrimaryTransport, unlike
            // the library, where true creates a dynamic send port.
            var port = new SendPort { IsTwoWay = twoWay };
            SendPorts.Add(port);
            return port;
        }
    }

    public class ReceivePort
    {
        public string Name { get; set; }
        public bool IsTwoWay { get; internal set; }
        public Application Application { get; internal set; }
        public BtsCollection<ReceiveLocation> ReceiveLocations { get; } = new BtsCollection<ReceiveLocation>(l => l.Name);

        public ReceiveLocation AddNewReceiveLocation()
        {
            var location = new ReceiveLocation { ReceivePort = this };
            ReceiveLocations.Add(location);
            return location;
        }
    }

    public class ReceiveLocation
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public ProtocolType TransportType { get; set; }
        public string TransportTypeData { get; set; }
        public bool Enable { get; set; }
        public ReceivePort ReceivePort { get; internal set; }
    }

    public class SendPort
    {
        public string Name { get; set; }
        public bool IsTwoWay { get; internal set; }
        public TransportInfo PrimaryTransport { get; } = new TransportInfo();
        public PortStatus Status { get; set; } = PortStatus.Bound;
        public bool OrderedDelivery { get; set; }
    }

    public class BtsOrchestration
    {
        internal BtsOrchestration(Type type)
        {
            ServiceType = type;
            foreach (string port in ((Hashtable)type.GetProperty("PortsInformation").GetValue(null)).Keys)
                Ports.Add(new OrchestrationPort { Name = port });
        }

        internal Type ServiceType { get; private set; }
        public string FullName { get { return ServiceType.FullName; } }
        public OrchestrationStatus Status { get; set; } = OrchestrationStatus.Unenlisted;
        public BtsCollection<OrchestrationPort> Ports { get; } = new BtsCollection<OrchestrationPort>(p => p.Name);
    }

    /// <summary>A logical port of an orchestration and the physical port it is bound to.</summary>
    public class OrchestrationPort
    {
        public string Name { get; internal set; }
        public ReceivePort ReceivePort { get; set; }
        public SendPort SendPort { get; set; }
    }

    /// <summary>A host instance: started, it runs the adapters of the enabled receive locations and started send ports.</summary>
    public class HostInstance
    {
        public string Name { get; internal set; }
        public bool IsStarted { get; private set; }

        public void Start()
        {
            IsStarted = true;
            Refresh();
        }

        internal void Refresh()
        {
            Host.Refresh(IsStarted);
        }
    }
}
