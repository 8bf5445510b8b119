using System.Collections.Generic;
using System.IO;
using Microsoft.BizTalk.ExplorerOM;

namespace BizMock
{
    /// <summary>
    /// A port that a test deploys: made with the BizMock transport if it isn't there, and enabled or started.
    /// </summary>
    public interface IDeployPort
    {
        string Name { get; }
        void Deploy(Application application);
    }

    /// <summary>
    /// A BizMock port: its address is its file path in the BizMock folder. Pipelines other than the default are
    /// not stood in: the pipeline names a test gives are left empty.
    /// </summary>
    public abstract class PortArtifact : IDeployPort
    {
        /// <summary>
        /// The transport type name every BizMock port and location is given.
        /// </summary>
        internal const string TransportType = "BizMock";

        /// <summary>
        /// timeout is in seconds. It goes into TransportTypeData as text, which the adapter parses
        /// as its wait for a response.
        /// </summary>
        protected PortArtifact(string name, int timeout)
        {
            Name = name;
            Timeout = timeout;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int Timeout { get; private set; }

        /// <summary>
        /// Set by the two-way subclasses' constructors. It counts only when Deploy has to make a
        /// new port.
        /// </summary>
        protected bool TwoWay { get; set; }

        internal string Address
        {
            // For example, name "InOrders" gives "<CommonApplicationData>\bizmock\InOrders". The
            // adapter splits this back into the folder and the port's name.
            get { return Path.Combine(BizMockery.Folder, Name); }
        }

        public abstract void Deploy(Application application);
    }

    /// <summary>
    /// A one-way receive location (in a receive port of the same name).
    /// </summary>
    public class ReceiveLocationArtifact : PortArtifact
    {
        public ReceiveLocationArtifact(string name, string receivePipeline, string receivePipelineData, int timeout) : base(name, timeout) { }

        public ReceiveLocationArtifact(string name, int timeout) : base(name, timeout) { }

        public override void Deploy(Application application)
        {
            // A port of this name is reused as it is, so its one-way or two-way kind is never
            // changed here.
            var port = application.ReceivePorts[Name] ?? application.AddNewReceivePort(TwoWay);
            port.Name = Name;
            // The location takes the port's name too. Test addresses are found by this one name.
            var location = port.ReceiveLocations[Name] ?? port.AddNewReceiveLocation();
            location.Name = Name;
            location.Address = Address;
            location.TransportType = new ProtocolType { Name = TransportType };
            location.TransportTypeData = Timeout.ToString();
            // Enabling, like the rest, takes effect only when the catalog's changes are saved,
            // which CreatePorts does.
            location.Enable = true;
        }
    }

    /// <summary>
    /// A request-response receive location: BizTalk's response is saved for Expect...Response.
    /// </summary>
    public class RequestResponseLocationArtifact : ReceiveLocationArtifact
    {
        public RequestResponseLocationArtifact(string name, string receivePipeline, string receivePipelineData, string sendPipeline, string sendPipelineData, int timeout)
            : base(name, timeout)
        {
            TwoWay = true;
        }

        public RequestResponseLocationArtifact(string name, int timeout) : base(name, timeout)
        {
            TwoWay = true;
        }
    }

    /// <summary>
    /// A one-way send port.
    /// </summary>
    public class SendPortArtifact : PortArtifact
    {
        private readonly bool _orderedDelivery;

        public SendPortArtifact(string name, string sendPipeline, string sendPipelineData, int timeout, bool orderedDelivery) : base(name, timeout)
        {
            _orderedDelivery = orderedDelivery;
        }

        public override void Deploy(Application application)
        {
            // Not dynamic, so its address stays the fixed BizMock path set below.
            var port = application.SendPorts[Name] ?? application.AddNewSendPort(false, TwoWay);
            port.Name = Name;
            port.PrimaryTransport.Address = Address;
            port.PrimaryTransport.TransportType = new ProtocolType { Name = TransportType };
            port.PrimaryTransport.TransportTypeData = Timeout.ToString();
            port.OrderedDelivery = _orderedDelivery;
            // Started so that it transmits. The change is saved by the caller.
            port.Status = PortStatus.Started;
        }
    }

    /// <summary>
    /// A solicit-response send port: it waits up to its timeout for the response that the test submits.
    /// </summary>
    public class SolicitResponsePortArtifact : SendPortArtifact
    {
        public SolicitResponsePortArtifact(string name, string sendPipeline, string sendPipelineData, string receivePipeline, string receivePipelineData, int timeout, bool orderedDelivery)
            : base(name, sendPipeline, sendPipelineData, timeout, orderedDelivery)
        {
            TwoWay = true;
        }
    }

    /// <summary>
    /// An orchestration of an application, with the ports it needs and its bindings (physical port name to logical port name).
    /// </summary>
    public class OrchestrationArtifact
    {
        private readonly Application _application;
        private readonly string _name;
        private readonly List<IDeployPort> _ports;
        /// <summary>
        /// Keyed by physical port name, with the logical port name as the value.
        /// </summary>
        private readonly Dictionary<string, string> _bindings;

        public OrchestrationArtifact(Application application, string name, List<IDeployPort> ports, Dictionary<string, string> bindings)
        {
            _application = application;
            _name = name;
            _ports = ports;
            _bindings = bindings;
        }

        /// <summary>
        /// Deploys its ports, binds each logical port to its physical port and starts the orchestration.
        /// </summary>
        public void Start()
        {
            // The ports are deployed and saved first, so the lookups below find ports made just
            // now.
            BizTalkExplorerHelper.CreatePorts(_application, _ports);
            var orchestration = _application.Orchestrations[_name];
            foreach (var binding in _bindings)
            {
                var port = orchestration.Ports[binding.Value];
                // A name is looked up both as a receive port and as a send port. The kind that
                // does not exist yields null.
                port.ReceivePort = _application.ReceivePorts[binding.Key];
                port.SendPort = _application.SendPorts[binding.Key];
            }
            // Started only once every logical port is bound. All of it is saved in one call.
            orchestration.Status = OrchestrationStatus.Started;
            BizTalkExplorerHelper.SaveChanges();
        }
    }
}
