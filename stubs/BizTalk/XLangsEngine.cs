// Stand-in for BizTalk Server: the XLANG engine's services, scopes, segments, messages and ports
// (Microsoft.XLANGs.Core) and their BizTalk flavour (Microsoft.BizTalk.XLANGs.BTXEngine).
using System;
using System.Collections.Generic;
using Microsoft.XLANGs.RuntimeTypes;

namespace Microsoft.XLANGs.Core
{
    /// <summary>A piece of a service's code, resumed at its Progress.</summary>
    public class Segment
    {
        public delegate StopConditions SegmentCode(StopConditions stopOn);

        public Segment(SegmentCode code, int index, int scope, int parent)
        {
            Code = code;
            Index = index;
        }

        public SegmentCode Code { get; private set; }
        public int Index { get; private set; }
        public int Progress { get; set; }

        public void SegmentDone() { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

        public void PredecessorDone(Service service) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }
    }

    public class Envelope { }

    public class Subscription { }

    public class SubscriptionWrapper
    {
        public SubscriptionWrapper(Guid id, PortBase port, Service service) { }

        public Subscription getSubscription(Service service) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }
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

        public bool PrepareToPendingCommit(Segment seg) { return true; }

        public bool CleanupAndPrepareToCommit(Segment seg) { return true; }

        public void OnCommit() { }

        public void StartContext(Segment seg, Context child) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }
    }

    public abstract class ServiceContext : Context
    {
        protected ServiceContext(Service svc, string name) : base(svc, name) { }
    }

    public abstract class ExceptionHandlingContext : Context
    {
        protected ExceptionHandlingContext(Service svc, string name) : base(svc, name) { }
    }

    /// <summary>A message part: its data.</summary>
    [Serializable]
    public class XSDPart
    {
        public XSDPart(XMessage msg, string name, int index) { }
    }

    /// <summary>A message of an orchestration: its parts and its properties.</summary>
    [Serializable]
    public class XMessage
    {
        public XMessage(string msgName, Context ctx) { }

        public void AddPart(string name, int index, XSDPart part) { }

        public void CopyFrom(XMessage source) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

        public void SetPropertyValue(Type property, object value) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

        public void ConstructionCompleteEvent(bool b) { }
    }

    public abstract class PortBase
    {
        public abstract PortBase Clone();
    }

    /// <summary>An orchestration instance: its segments and scopes.</summary>
    public abstract class Service : IServiceProxy
    {
        public Segment[] _segments;
        public IStateManager[] _stateMgrs;
        protected Context _rootContext;
        protected int _Locks;

        public bool IsDebugged { get { return false; } }

        protected void FinalConstruct() { }

        public void ServiceDone(Segment seg, Context ctx) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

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

    public abstract class BTXPortBase : PortBase
    {
        protected BTXPortBase(int portInfo, IServiceProxy s) { }

        protected BTXPortBase(BTXPortBase p) { }

        public bool GetMessageId(Subscription subscription, Segment seg, Context ctx, out Envelope env) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

        public void ReceiveMessage(int operation, Envelope env, XMessage msg, Correlation[] correlations, Context ctx, Segment seg) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

        public void SendMessage(int operation, XMessage msg, Correlation[] initializing, Correlation[] following, Context ctx, Segment seg, ActivityFlags flags) { throw new NotSupportedException("the stand-in does not run orchestrations yet"); }

        public void Close(Context ctx, Segment seg) { }
    }

    /// <summary>A BizTalk orchestration instance.</summary>
    public abstract class BTXService : Service
    {
        protected BTXService(Guid instanceId, BTXSession session, string name, BTXEvents tracker) { Tracker = tracker ?? new BTXEvents(); }

        protected BTXService(int callIndex, Guid instanceId, BTXService parent, string name) { Tracker = parent.Tracker; }

        public BTXEvents Tracker { get; private set; }

        public static void CacheStaticState(Guid serviceId) { }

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
