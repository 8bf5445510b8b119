/*
 * Defines an orchestration started by a message on Port_1. It forwards the request on Port_2,
 * writes a fixed entry to the Windows event log, waits for Port_2's reply and sends that reply
 * back as Port_1's response. There is no activation predicate, so its static subscription carries
 * null predicate groups. segment0, in the root context, sets up the ports and the activation
 * subscription, starts the inner scope and blocks. segment1 runs the request-reply body in the
 * scope and calls PredecessorDone so that segment0 can commit and finish.
 */
#pragma warning disable 1591
namespace BizMock.Samples {
    
    /// <summary>
    ///BizMock.Samples TwoWayPorts Module: receives a SimpleSchema request on Port_1, sends it on Port_2, writes to the
    ///event log, and returns Port_2's SimpleSchema2 response as Port_1's response.
    ///</summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.ServicePortsAttribute(new global::Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements,
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses}, new global::System.Type[] {
            typeof(global::BizMock.Samples.PortType_3),
            typeof(global::BizMock.Samples.PortType_4)}, new string[] {
            "Port_1",
            "Port_2"}, new global::System.Type[] {
            null,
            null})]
    [global::Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [global::Microsoft.XLANGs.BaseTypes.ServiceAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    [global::Microsoft.XLANGs.BaseTypes.ServiceCallTreeAttribute(new global::System.Type[0], new global::System.Type[0], new global::System.Type[0])]
    [global::Microsoft.XLANGs.BaseTypes.StaticSubscriptionAttribute(0, "Port_1", "Operation_1", 0, ( System.Int32)((System.Int32)(-1)), true)]
    internal sealed class TwoWayPorts : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXService {

        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;

        public static readonly bool __execable = false;

        // Service identity, computed once per type by hashing the type. UUID and ServiceId both
        // return it.
        private static System.Guid _serviceId = Microsoft.XLANGs.Core.HashHelper.HashServiceType(typeof(TwoWayPorts));

        // Activation subscription IDs, static and volatile. segment0 reads element 0 to subscribe
        // Port_1, so at least one entry must be set first.
        private static volatile System.Guid[] _activationSubIds;

        // Single object per type returned as StaleStateLock, shared by every instance.
        private static object _lockIdentity = new object();

        private static Microsoft.XLANGs.Core.CorrelationType[] _correlationTypes = null;

        private static System.Guid[] _convoySetIds;

        // Implemented two-way port. It receives the activating request and later carries the
        // response, so unlike a receive-only port it stays open until the final step.
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_1")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        internal global::BizMock.Samples.PortType_3 Port_1;

        // Used port for the outgoing request and its reply; the reply subscription is kept in the
        // scope's __subWrapper1.
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_2")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal global::BizMock.Samples.PortType_4 Port_2;

        // Port metadata in the order Port_1, Port_2. The positions 0 and 1 are the same numbers
        // segment0 passes to the port constructors.
        public static global::Microsoft.XLANGs.Core.PortInfo[] _portInfo = new Microsoft.XLANGs.Core.PortInfo[] {
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.PortType_3.Operation_1}, typeof(BizMock.Samples.TwoWayPorts).GetField("Port_1", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.TwoWayPorts), "Port_1"), null),
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.PortType_4.Operation_1}, typeof(BizMock.Samples.TwoWayPorts).GetField("Port_2", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.TwoWayPorts), "Port_2"), null)};

        public static System.Guid UUID {
            get {
                return _serviceId;
            }
        }

        public override System.Guid ServiceId {
            get {
                return UUID;
            }
        }

        protected override System.Guid[] ActivationSubGuids {
            get {
                return _activationSubIds;
            }
            set {
                _activationSubIds = value;
            }
        }

        protected override object StaleStateLock {
            get {
                return _lockIdentity;
            }
        }

        protected override bool HasActivation {
            get {
                return true;
            }
        }

        // Runs once per type and hands the hashed service ID to the engine's static-state cache.
        static TwoWayPorts() {
            Microsoft.BizTalk.XLANGs.BTXEngine.BTXService.CacheStaticState(_serviceId);
        }

        // Registers segment0 and segment1 and sizes the state managers to two slots. Slot 0 gets
        // the root context now; slot 1 is filled by segment0 before segment1 casts it.
        private void ConstructorHelper() {
            TwoWayPorts __svc = this;
            __svc._segments = new Microsoft.XLANGs.Core.Segment[] {
                    new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(segment0), 0, 0, 0),
                    new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(segment1), 1, 1, 1)};
            this._Locks = 0;
            this._rootContext = new __TwoWayPorts_root_0(this);
            this._stateMgrs = new Microsoft.XLANGs.Core.IStateManager[2];
            this._stateMgrs[0] = this._rootContext;
            this.FinalConstruct();
        }

        public TwoWayPorts(System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXSession session, Microsoft.BizTalk.XLANGs.BTXEngine.BTXEvents tracker) : 
                base(instanceId, session, "TwoWayPorts", tracker) {
            ConstructorHelper();
        }

        public TwoWayPorts(int callIndex, System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXService parent) : 
                base(callIndex, instanceId, parent, "TwoWayPorts") {
            ConstructorHelper();
        }

        public override string odXml {
            get {
                return "";
            }
        }

        public override Microsoft.XLANGs.Core.CorrelationType[] CorrelationTypes {
            get {
                return _correlationTypes;
            }
        }

        public override System.Guid[] ConvoySetGuids {
            get {
                return _convoySetIds;
            }
            set {
                _convoySetIds = value;
            }
        }

        public override Microsoft.XLANGs.Core.PortInfo[] PortInformation {
            get {
                return _portInfo;
            }
        }

        // Builds a new Hashtable on each call, keyed by each PortInfo's Name.
        public static System.Collections.Hashtable PortsInformation {
            get {
                System.Collections.Hashtable ports = new System.Collections.Hashtable();
                ports[_portInfo[0].Name] = _portInfo[0];
                ports[_portInfo[1].Name] = _portInfo[1];
                return ports;
            }
        }

        // Single static subscription on Port_1. The third element is null because no predicate
        // group narrows activation, which matches the StaticSubscriptionAttribute.
        public static object[] StaticSubscriptionsInformation {
            get {
                return new object[] {
                        new object[] {
                                _portInfo[0],
                                0,
                                null,
                                -1,
                                true}};
            }
        }

        public override Microsoft.XLANGs.RuntimeTypes.Location[] EventLocations {
            get {
                return new Microsoft.XLANGs.RuntimeTypes.Location[0];
            }
        }

        public override int[][] ProgressLocations {
            get {
                return new int[0][];
            }
        }

        // Root segment. Case 0 creates both ports and wraps activation subscription 0 around
        // Port_1. Case 1 creates, stores and starts the inner scope, then returns Blocked at
        // progress 2. Case 2 runs after segment1 calls PredecessorDone: it commits, runs Finally
        // and ends the service. PostProgressInc returning false makes the segment return Paused at
        // the saved step.
        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Segment segment = this._segments[0];
            Microsoft.XLANGs.Core.Context context = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0]));
            __TwoWayPorts_1 scope1 = ((__TwoWayPorts_1)(this._stateMgrs[1]));
            __TwoWayPorts_root_0 rootScope = ((__TwoWayPorts_root_0)(this._stateMgrs[0]));
            switch (segment.Progress) {
                case 0:
                    this.Port_1 = new PortType_3(0, this);
                    this.Port_2 = new PortType_4(1, this);
                    context.PrologueCompleted = true;
                    rootScope.__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[0], this.Port_1, this);
                    if (!this.PostProgressInc(segment, context, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                case 1:
                    scope1 = new __TwoWayPorts_1(this);
                    this._stateMgrs[1] = scope1;
                    context.StartContext(segment, scope1);
                    if (!this.PostProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                case 2:
                    if (!context.CleanupAndPrepareToCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    scope1.Finally();
                    this.ServiceDone(segment, context);
                    context.OnCommit();
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }

        // Inner-scope body, run as a chain of saved steps. It receives on Port_1 (1), sends on
        // Port_2 (2), writes the log entry (3), receives the reply (4), answers on Port_1 (5) and
        // cleans up (6). Both sends are preceded by PreProgressInc with the next step, so a
        // resumed run starts after the send instead of at it.
        public Microsoft.XLANGs.Core.StopConditions segment1(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Envelope envelope = null;
            Microsoft.XLANGs.Core.Segment segment = this._segments[1];
            Microsoft.XLANGs.Core.Context context = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[1]));
            __TwoWayPorts_1 scope1 = ((__TwoWayPorts_1)(this._stateMgrs[1]));
            __TwoWayPorts_root_0 rootScope = ((__TwoWayPorts_root_0)(this._stateMgrs[0]));
            switch (segment.Progress) {
                case 0:
                    context.PrologueCompleted = true;
                    if (!this.PostProgressInc(segment, context, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                case 1:
                    // Waits for the activating message on the subscription segment0 created; this
                    // step returns Blocked until one is available.
                    if (!this.Port_1.GetMessageId(rootScope.__subWrapper0.getSubscription(this), segment, context, out envelope)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    scope1.__Message_1 = new __messagetype_BizMock_Samples_SimpleSchema("Message_1", context);
                    context.RefMessage(scope1.__Message_1);
                    this.Port_1.ReceiveMessage(0, envelope, scope1.__Message_1, null, context, segment);
                    if (!this.PostProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 2:
                    if (!context.PrepareToPendingCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PreProgressInc(segment, context, 3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Sends the request and returns, through __subWrapper1, the subscription that
                    // Port_2's reply will arrive on.
                    this.Port_2.SendMessage(0, scope1.__Message_1, null, null, out scope1.__subWrapper1, context, segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    // If the caller asked to stop on outgoing requests, return now; progress 3 is
                    // already saved.
                    if (((stopOn 
                                & Microsoft.XLANGs.Core.StopConditions.OutgoingRqst) 
                                != 0)) {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingRqst;
                    }
                    goto case 3;
                case 3:
                    // Writes a fixed entry under the "BizMock" event source between sending the
                    // request and waiting for the reply. Progress stays 3 until this call returns,
                    // so a run resuming at 3 writes the entry again.
                    System.Diagnostics.EventLog.WriteEntry("BizMock", "prueba bizmock");
                    if (!this.PostProgressInc(segment, context, 4)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                case 4:
                    // Waits on the reply subscription returned by the send in case 2.
                    if (!this.Port_2.GetMessageId(scope1.__subWrapper1.getSubscription(this), segment, context, out envelope)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    scope1.__Message_2 = new __messagetype_BizMock_Samples_SimpleSchema2("Message_2", context);
                    context.RefMessage(scope1.__Message_2);
                    this.Port_2.ReceiveMessage(0, envelope, scope1.__Message_2, null, context, segment);
                    if (!this.PostProgressInc(segment, context, 5)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 5;
                case 5:
                    if (!context.PrepareToPendingCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PreProgressInc(segment, context, 6)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Sends Message_2 back through Port_1 as the response to the original request;
                    // no reply subscription is taken.
                    this.Port_1.SendMessage(0, scope1.__Message_2, null, null, context, segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    goto case 6;
                case 6:
                    // Both messages are set by now, because every path to case 6 passes the two
                    // receives.
                    context.UnrefMessage(scope1.__Message_1);
                    context.UnrefMessage(scope1.__Message_2);
                    this.Port_1.Close(scope1, segment);
                    this.Port_1 = null;
                    this.Port_2.Close(scope1, segment);
                    this.Port_2 = null;
                    if (!context.CleanupAndPrepareToCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    context.OnCommit();
                    segment.SegmentDone();
                    // Tells segment0 its predecessor is done, so segment0 can leave progress 2 and
                    // finish the service.
                    this._segments[0].PredecessorDone(this);
                    goto default;
                default:
                    return Microsoft.XLANGs.Core.StopConditions.Completed;
            }
        }

        // Root state in _stateMgrs slot 0, holding the activation subscription wrapper shared by
        // segment0 and segment1. Its initial and final segment are both segment0, and a
        // CompensationSegment of -1 names no segment.
        [global::System.SerializableAttribute()]
        public class __TwoWayPorts_root_0 : Microsoft.XLANGs.Core.ServiceContext {
            
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper0;

            public __TwoWayPorts_root_0(Microsoft.XLANGs.Core.Service svc) : 
                    base(svc, "TwoWayPorts") {
            }

            public override int Index {
                get {
                    return 0;
                }
            }

            public override Microsoft.XLANGs.Core.Segment InitialSegment {
                get {
                    return _service._segments[0];
                }
            }

            public override Microsoft.XLANGs.Core.Segment FinalSegment {
                get {
                    return _service._segments[0];
                }
            }

            public override int CompensationSegment {
                get {
                    return -1;
                }
            }

            public override bool OnError() {
                Finally();
                return false;
            }
        }
        
        // Inner scope in slot 1 run by segment1. It holds the reply subscription and both messages
        // so they persist across pauses.
        [global::System.SerializableAttribute()]
        public class __TwoWayPorts_1 : Microsoft.XLANGs.Core.ExceptionHandlingContext {
            
            /// <summary>
            /// Set by the Port_2 send and read by the receive in case 4.
            /// </summary>
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper1;

            [global::Microsoft.XLANGs.Core.UserVariableAttribute("Message_1")]
            internal __messagetype_BizMock_Samples_SimpleSchema __Message_1;

            [global::Microsoft.XLANGs.Core.UserVariableAttribute("Message_2")]
            internal __messagetype_BizMock_Samples_SimpleSchema2 __Message_2;

            public __TwoWayPorts_1(Microsoft.XLANGs.Core.Service svc) : 
                    base(svc, "TwoWayPorts") {
            }

            public override int Index {
                get {
                    return 1;
                }
            }

            public override bool CombineParentCommit {
                get {
                    return true;
                }
            }

            public override Microsoft.XLANGs.Core.Segment InitialSegment {
                get {
                    return _service._segments[1];
                }
            }

            public override Microsoft.XLANGs.Core.Segment FinalSegment {
                get {
                    return _service._segments[1];
                }
            }

            public override int CompensationSegment {
                get {
                    return -1;
                }
            }

            public override bool OnError() {
                Finally();
                return false;
            }
        }
    }
}
#pragma warning restore 1591
