// Stand-in for BizTalk Server: the XLANG engine's services, scopes, segments, messages and ports
// (Microsoft.XLANGs.Core) and their BizTalk flavour (Microsoft.BizTalk.XLANGs.BTXEngine). An instance runs its
// segments on a background thread of its own; a segment that blocks on a receive is resumed when a message comes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Services.Description;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.Runtime;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.Test.BizTalk.PipelineObjects;
using Microsoft.XLANGs.BaseTypes;
using Microsoft.XLANGs.RuntimeTypes;

namespace Microsoft.XLANGs.Core
{
    /// <summary>A piece of a service's code, resumed at its Progress.</summary>
    public class Segment
    {
        /// <summary>
        /// Runs an orchestration instance as a loop on one background thread. Start marks the first
        /// segment runnable, and Run calls the first runnable segment in array order, waiting on
        /// the lock while none is. A segment whose Take finds no message is recorded as waiting on
        /// that port. Deliver then queues the envelope and wakes that segment, which takes the
        /// message when it runs again. Starting a child scope or finishing a predecessor wakes a
        /// segment the same way. ServiceDone ends the loop, and the commit and message-reference
        /// calls do nothing.
        /// </summary>
        public delegate StopConditions SegmentCode(StopConditions stopOn);

        public Segment(SegmentCode code, int index, int scope, int parent)
        {
            Code = code;
        }

        public SegmentCode Code { get; private set; }
        public int Progress { get; set; }
        internal bool Runnable { get; set; }

        public void SegmentDone() { }

        /// <summary>The segment that this one waits for is done: this one runs on.</summary>
        public void PredecessorDone(Service service) { service.Wake(this); }
    }

    /// <summary>A message that came for a port, with where its response goes.</summary>
    public class Envelope
    {
        internal Envelope(IBaseMessage message, IBTTransmitter responseCallback)
        {
            Message = message;
            ResponseCallback = responseCallback;
        }

        internal IBaseMessage Message { get; private set; }
        internal IBTTransmitter ResponseCallback { get; private set; }
    }

    /// <summary>What an instance receives: the messages that come for one of its ports.</summary>
    public class Subscription
    {
        internal int Port { get; set; }
    }

    public class SubscriptionWrapper
    {
        private readonly Subscription _subscription;

        public SubscriptionWrapper(Guid id, PortBase port, Service service)
        {
            _subscription = new Subscription { Port = ((Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase)port)._index };
        }

        public Subscription getSubscription(Service service) { return _subscription; }
    }

    /// <summary>A scope's state.</summary>
    public abstract class Context : IStateManager
    {
        protected Service _service;

        protected Context(Service svc, string name) { _service = svc; }

        public bool PrologueCompleted { get; set; }
        public object TrackDataStream { get { return null; } }

        public abstract int Index { get; }
        public abstract Segment InitialSegment { get; }
        public abstract Segment FinalSegment { get; }
        public abstract int CompensationSegment { get; }
        public virtual bool CombineParentCommit { get { return false; } }

        public virtual bool OnError() { return false; }

        public virtual void Finally() { }

        public void RefMessage(XMessage msg) { }

        public void UnrefMessage(XMessage msg) { }

        /// <summary>
        /// Always succeeds and stores nothing. The real engine saves instance state to the
        /// MessageBox at persistence points, while here an instance lives only in memory on its own
        /// thread.
        /// </summary>
        public bool PrepareToPendingCommit(Segment seg) { return true; }

        public bool CleanupAndPrepareToCommit(Segment seg) { return true; }

        public void OnCommit() { }

        /// <summary>Starts a child scope: its first segment runs.</summary>
        public void StartContext(Segment seg, Context child) { _service.Wake(child.InitialSegment); }
    }

    public abstract class ServiceContext : Context
    {
        protected ServiceContext(Service svc, string name) : base(svc, name) { }
    }

    public abstract class ExceptionHandlingContext : Context
    {
        protected ExceptionHandlingContext(Service svc, string name) : base(svc, name) { }
    }

    /// <summary>A message part: its name and data.</summary>
    [Serializable]
    public class XSDPart
    {
        public XSDPart(XMessage msg, string name, int index)
        {
            Name = name;
        }

        internal string Name { get; private set; }
        internal byte[] Data { get; set; }
    }

    /// <summary>A message of an orchestration: its parts and its properties.</summary>
    [Serializable]
    public class XMessage
    {
        private readonly List<XSDPart> _parts = new List<XSDPart>();
        private IBaseMessageContext _properties = new MessageFactory().CreateMessageContext();

        public XMessage(string msgName, Context ctx) { }

        public void AddPart(string name, int index, XSDPart part) { _parts.Insert(index, part); }

        /// <summary>Takes the parts (part i from part i) and properties of a received message.</summary>
        internal void Load(IBaseMessage msg)
        {
            for (int i = 0; i < _parts.Count && i < msg.PartCount; i++)
            {
                string name;
                var data = new MemoryStream();
                var part = msg.GetPartByIndex(i, out name);
                part.Data.Position = 0;
                part.Data.CopyTo(data);
                _parts[i].Data = data.ToArray();
            }
            _properties = Copy(msg.Context);
        }

        public void CopyFrom(XMessage source)
        {
            for (int i = 0; i < _parts.Count; i++)
                _parts[i].Data = source._parts[i].Data;
            _properties = Copy(source._properties);
        }

        public void SetPropertyValue(Type property, object value)
        {
            var name = ((PropertyBase)Activator.CreateInstance(property)).Name;
            _properties.Promote(name.Name, name.Namespace, value);
        }

        public void ConstructionCompleteEvent(bool b) { }

        /// <summary>The message as the message box takes it: its parts and properties.</summary>
        internal IBaseMessage ToBaseMessage()
        {
            var factory = new MessageFactory();
            var msg = factory.CreateMessage();
            var type = (MessageTypeAttribute)GetType().GetCustomAttributes(typeof(MessageTypeAttribute), false).FirstOrDefault();
            for (int i = 0; i < _parts.Count; i++)
            {
                var part = factory.CreateMessagePart();
                part.Charset = "UTF-8";
                part.ContentType = "text/xml";
                part.Data = new MemoryStream(_parts[i].Data ?? new byte[0]);
                msg.AddPart(_parts[i].Name, part, i == (type == null ? 0 : type.BodyPart));
            }
            msg.Context = Copy(_properties);
            return msg;
        }

        private static IBaseMessageContext Copy(IBaseMessageContext from)
        {
            var to = new MessageFactory().CreateMessageContext();
            for (int i = 0; i < from.CountProperties; i++)
            {
                string name, ns;
                var value = from.ReadAt(i, out name, out ns);
                if (from.IsPromoted(name, ns))
                    to.Promote(name, ns, value);
                else
                    to.Write(name, ns, value);
            }
            return to;
        }
    }

    public abstract class PortBase
    {
        public abstract PortBase Clone();
    }

    /// <summary>An orchestration instance: its segments, scopes and the messages that came for its ports.</summary>
    public abstract class Service : IServiceProxy
    {
        public Segment[] _segments;
        public IStateManager[] _stateMgrs;
        protected Context _rootContext;
        protected int _Locks;

        private readonly object _lock = new object();
        private readonly Dictionary<int, Queue<Envelope>> _inbox = new Dictionary<int, Queue<Envelope>>();
        private readonly Dictionary<int, Segment> _waiting = new Dictionary<int, Segment>();
        private bool _done;

        public bool IsDebugged { get { return false; } }

        protected void FinalConstruct() { }

        public bool PreProgressInc(Segment seg, Context ctx, int progress)
        {
            seg.Progress = progress;
            return true;
        }

        public bool PostProgressInc(Segment seg, Context ctx, int progress)
        {
            seg.Progress = progress;
            return true;
        }

        public void ServiceDone(Segment seg, Context ctx)
        {
            lock (_lock)
                _done = true;
        }

        internal void Wake(Segment seg)
        {
            lock (_lock)
            {
                seg.Runnable = true;
                Monitor.PulseAll(_lock);
            }
        }

        /// <summary>A message for the port: the segment waiting on it runs on.</summary>
        internal void Deliver(int port, Envelope env)
        {
            lock (_lock)
            {
                if (!_inbox.ContainsKey(port))
                    _inbox[port] = new Queue<Envelope>();
                _inbox[port].Enqueue(env);
                Segment waiting;
                if (_waiting.TryGetValue(port, out waiting))
                {
                    _waiting.Remove(port);
                    Wake(waiting);
                }
            }
        }

        /// <summary>The next message for the port, or false, and the segment is woken when one comes.</summary>
        internal bool Take(int port, Segment seg, out Envelope env)
        {
            lock (_lock)
            {
                env = null;
                if (_inbox.ContainsKey(port) && _inbox[port].Count > 0)
                    env = _inbox[port].Dequeue();
                else
                    _waiting[port] = seg;
                return env != null;
            }
        }

        /// <summary>Runs the instance on a background thread until it is done.</summary>
        internal void Start()
        {
            Wake(_segments[0]);
            new Thread(Run) { IsBackground = true }.Start();
        }

        private void Run()
        {
            while (true)
            {
                Segment seg = null;
                lock (_lock)
                {
                    while (!_done && (seg = _segments.FirstOrDefault(s => s.Runnable)) == null)
                        Monitor.Wait(_lock);
                    if (_done)
                        return;
                    seg.Runnable = false;
                }
                try
                {
                    seg.Code(StopConditions.Completed);
                }
                catch (Exception ex)
                {
                    // Real BizTalk suspends a failing instance in the MessageBox. Here the thread
                    // just ends and the instance's state is dropped, so messages delivered to it
                    // later stay queued and unread.
                    Trace.TraceError("BizTalk stand-in: {0} suspended: {1}", GetType().FullName, ex);
                    return;
                }
            }
        }
    }
}

namespace Microsoft.BizTalk.XLANGs.BTXEngine
{
    using Microsoft.XLANGs.Core;

    public class BTXSession { }

    /// <summary>The tracker: takes tracking events and drops them.</summary>
    public class BTXEvents
    {
        public void FireEvent(Location location, EventData data, object trackDataStream) { }
    }

    [Serializable]
    public class BTXMessage : XMessage
    {
        public BTXMessage(string msgName, Context ctx) : base(msgName, ctx) { }
    }

    /// <summary>A logical port of an instance: receives the messages that come for it, sends to what it is bound to.</summary>
    public abstract class BTXPortBase : PortBase
    {
        internal readonly int _index;
        private readonly BTXService _service;
        private IBTTransmitter _responseCallback;

        protected BTXPortBase(int portInfo, IServiceProxy s)
        {
            _index = portInfo;
            _service = (BTXService)s;
        }

        protected BTXPortBase(BTXPortBase p)
        {
            _index = p._index;
            _service = p._service;
        }

        public bool GetMessageId(Subscription subscription, Segment seg, Context ctx, out Envelope env)
        {
            return _service.Take(subscription.Port, seg, out env);
        }

        /// <summary>
        /// The correlations are ignored. The real engine routes messages by correlation-set
        /// subscriptions, but here a message reaches an instance only through Deliver on one of its
        /// own ports.
        /// </summary>
        public void ReceiveMessage(int operation, Envelope env, XMessage msg, Correlation[] correlations, Context ctx, Segment seg)
        {
            msg.Load(env.Message);
            _responseCallback = env.ResponseCallback;
        }

        public void SendMessage(int operation, XMessage msg, Correlation[] initializing, Correlation[] following, Context ctx, Segment seg, ActivityFlags flags)
        {
            var info = _service.PortInformation[_index];
            if (info.Polarity == Polarity.implements)
            {
                // the response to the request that this port received: back to the location that submitted it
                _responseCallback.TransmitMessage(msg.ToBaseMessage());
                return;
            }
            Action<IBaseMessage> onResponse = null;
            if (info.Operations[operation].Flow == OperationFlow.RequestResponse)
                onResponse = response => _service.Deliver(_index, new Envelope(response, null));
            MessageBox.Send(_service, info, msg.ToBaseMessage(), onResponse);
        }

        /// <summary>Sends a request: the subscription that it gives takes the response.</summary>
        public void SendMessage(int operation, XMessage msg, Correlation[] initializing, Correlation[] following, out SubscriptionWrapper subscriptionWrapper, Context ctx, Segment seg, ActivityFlags flags)
        {
            subscriptionWrapper = new SubscriptionWrapper(Guid.NewGuid(), this, _service);
            SendMessage(operation, msg, initializing, following, ctx, seg, flags);
        }

        public void Close(Context ctx, Segment seg) { }
    }

    /// <summary>A BizTalk orchestration instance.</summary>
    public abstract class BTXService : Service
    {
        protected BTXService(Guid instanceId, BTXSession session, string name, BTXEvents tracker) { Tracker = tracker ?? new BTXEvents(); }

        protected BTXService(int callIndex, Guid instanceId, BTXService parent, string name) { Tracker = parent.Tracker; }

        public BTXEvents Tracker { get; private set; }

        public static void CacheStaticState(Guid serviceId) { }

        /// <summary>A new instance of the orchestration, started by a message for its activating port.</summary>
        internal static void Activate(Type type, PortInfo port, IBaseMessage msg, IBTTransmitter responseCallback)
        {
            var service = (BTXService)Activator.CreateInstance(type, Guid.NewGuid(), new BTXSession(), new BTXEvents());
            if (service.ActivationSubGuids == null)
                service.ActivationSubGuids = service.PortInformation.Select(p => Guid.NewGuid()).ToArray();
            service.Deliver(Array.IndexOf(service.PortInformation, port), new Envelope(msg, responseCallback));
            service.Start();
        }

        public abstract Guid ServiceId { get; }
        protected abstract Guid[] ActivationSubGuids { get; set; }
        protected abstract object StaleStateLock { get; }
        protected abstract bool HasActivation { get; }
        public abstract string odXml { get; }
        public abstract CorrelationType[] CorrelationTypes { get; }
        public abstract Guid[] ConvoySetGuids { get; set; }
        public abstract PortInfo[] PortInformation { get; }
        public abstract Location[] EventLocations { get; }
        public abstract int[][] ProgressLocations { get; }
    }
}
