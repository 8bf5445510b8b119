/*
 * Defines an orchestration that starts when a message arrives on Port_2 whose BTS.InterchangeID
 * equals "X". It then calls the GetData operation on Port_1 twice and forwards each reply on
 * Port_3. The work is split into two resumable segments. segment0 runs in the root context: it
 * creates the ports and the activation subscription, starts the inner scope and blocks. segment1
 * runs in that scope: it does the receive, the loop and the sends, then signals segment0 so
 * segment0 can commit and end the service. Each segment is a switch on its saved Progress value,
 * so a paused or blocked instance resumes at the step it recorded.
 */
#pragma warning disable 1591
namespace BizMock.Samples {
    
    /// <summary>
    ///BizMock.Samples ConsumeWebService Module: receives a GetData request on Port_2 and, twice, sends it to the service on
    ///Port_1 and sends the service's response on Port_3.
    ///</summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.ServicePortsAttribute(new global::Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements,
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses,
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses}, new global::System.Type[] {
            typeof(global::BizMock.Samples.PortType_5),
            typeof(global::BizMock.Samples.IService1),
            typeof(global::BizMock.Samples.PortType_6)}, new string[] {
            "Port_2",
            "Port_1",
            "Port_3"}, new global::System.Type[] {
            null,
            null,
            null})]
    [global::Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [global::Microsoft.XLANGs.BaseTypes.ServiceAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    [global::Microsoft.XLANGs.BaseTypes.ActivationPredicateAttribute(0, new bool[] {
            true}, new global::System.Type[] {
            typeof(global::BTS.InterchangeID)}, new global::Microsoft.XLANGs.BaseTypes.EXLangPredicateOperator[] {
            global::Microsoft.XLANGs.BaseTypes.EXLangPredicateOperator.Equals}, new object[] {
            "X"})]
    [global::Microsoft.XLANGs.BaseTypes.ServiceCallTreeAttribute(new global::System.Type[0], new global::System.Type[0], new global::System.Type[0])]
    [global::Microsoft.XLANGs.BaseTypes.StaticSubscriptionAttribute(0, "Port_2", "Operation_1", 0, ( System.Int32)((System.Int32)(-1)), true)]
    internal sealed class ConsumeWebService : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXService {

        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;

        public static readonly bool __execable = false;

        // Service identity, computed once per type by hashing the type. UUID and ServiceId both
        // return it, and the static constructor hands it to CacheStaticState.
        private static System.Guid _serviceId = Microsoft.XLANGs.Core.HashHelper.HashServiceType(typeof(ConsumeWebService));

        // Activation subscription IDs, held statically and set through ActivationSubGuids.
        // segment0 reads element 0 to build the Port_2 subscription, so this must hold at least
        // one entry before segment0 runs. It is volatile so that a value stored by one thread is
        // seen by others.
        private static volatile System.Guid[] _activationSubIds;

        // Single object per type returned as StaleStateLock, so every instance of this
        // orchestration shares the same lock object.
        private static object _lockIdentity = new object();

        // No correlation types are declared, and CorrelationTypes returns this null.
        private static Microsoft.XLANGs.Core.CorrelationType[] _correlationTypes = null;

        // Convoy set IDs, static and read or replaced only through ConvoySetGuids.
        private static System.Guid[] _convoySetIds;

        // Port that receives the activating request. segment1 closes it and sets it to null right
        // after its single receive.
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_2")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        internal global::BizMock.Samples.PortType_5 Port_2;

        // Port used to call GetData. It stays open through both loop passes and is closed only in
        // segment1's final step.
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_1")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal global::BizMock.Samples.IService1 Port_1;

        // Port that each GetData reply is sent out on. It is closed in segment1's final step.
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_3")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal global::BizMock.Samples.PortType_6 Port_3;

        // Property instance compared by the activation predicate; PredicateSet0_0 reads it for
        // every instance.
        private static global::BTS.InterchangeID _prop_BTS_InterchangeID = new global::BTS.InterchangeID();

        // Predicate groups for the static subscription, reported by
        // StaticSubscriptionsInformation. The single group requires InterchangeID equal to "X".
        private static Microsoft.XLANGs.Core.PredicateGroup[] _predicates0 = new Microsoft.XLANGs.Core.PredicateGroup[] {
            (new PredicateSet0_0())};

        // Port metadata in the order Port_2, Port_1, Port_3. Each entry binds one operation to its
        // field by reflection and carries the port's polarity and a hashed port ID. The positions
        // 0, 1 and 2 are the same numbers segment0 passes to the port constructors, and the same
        // ones PortsInformation and StaticSubscriptionsInformation read.
        public static global::Microsoft.XLANGs.Core.PortInfo[] _portInfo = new Microsoft.XLANGs.Core.PortInfo[] {
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.PortType_5.Operation_1}, typeof(BizMock.Samples.ConsumeWebService).GetField("Port_2", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.ConsumeWebService), "Port_2"), null),
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.IService1.GetData}, typeof(BizMock.Samples.ConsumeWebService).GetField("Port_1", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.ConsumeWebService), "Port_1"), null),
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.PortType_6.Operation_1}, typeof(BizMock.Samples.ConsumeWebService).GetField("Port_3", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.ConsumeWebService), "Port_3"), null)};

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

        // Tells the engine that an instance is started by an activating receive.
        protected override bool HasActivation {
            get {
                return true;
            }
        }

        // Runs once per type, before any instance exists, and hands the hashed service ID to the
        // engine's static-state cache.
        static ConsumeWebService() {
            Microsoft.BizTalk.XLANGs.BTXEngine.BTXService.CacheStaticState(_serviceId);
        }

        // Shared by both constructors. It registers segment0 and segment1 as the two resumable
        // code blocks and sizes the state-manager array to two slots. Slot 0 gets the root context
        // here, while slot 1 stays null until segment0 creates the inner scope; segment1 casts
        // slot 1 to its scope type, so it depends on that step having run. FinalConstruct is
        // called last, after segments and state managers exist.
        private void ConstructorHelper() {
            ConsumeWebService __svc = this;
            __svc._segments = new Microsoft.XLANGs.Core.Segment[] {
                    new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(segment0), 0, 0, 0),
                    new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(segment1), 1, 1, 1)};
            this._Locks = 0;
            this._rootContext = new __ConsumeWebService_root_0(this);
            this._stateMgrs = new Microsoft.XLANGs.Core.IStateManager[2];
            this._stateMgrs[0] = this._rootContext;
            this.FinalConstruct();
        }

        // Constructor for a top-level instance created with a session and an event tracker.
        public ConsumeWebService(System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXSession session, Microsoft.BizTalk.XLANGs.BTXEngine.BTXEvents tracker) : 
                base(instanceId, session, "ConsumeWebService", tracker) {
            ConstructorHelper();
        }

        // Constructor for an instance started by a parent service at the given call index.
        public ConsumeWebService(int callIndex, System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXService parent) : 
                base(callIndex, instanceId, parent, "ConsumeWebService") {
            ConstructorHelper();
        }

        // Returns an empty string rather than any XML.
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

        // Builds a new Hashtable on each call, keyed by each PortInfo's Name. If two entries
        // shared a name, only the later one would remain.
        public static System.Collections.Hashtable PortsInformation {
            get {
                System.Collections.Hashtable ports = new System.Collections.Hashtable();
                ports[_portInfo[0].Name] = _portInfo[0];
                ports[_portInfo[1].Name] = _portInfo[1];
                ports[_portInfo[2].Name] = _portInfo[2];
                return ports;
            }
        }

        // Describes the one static subscription: the Port_2 port info, 0, the predicate groups, -1
        // and true. These are the same values as in the StaticSubscriptionAttribute on the class.
        public static object[] StaticSubscriptionsInformation {
            get {
                return new object[] {
                        new object[] {
                                _portInfo[0],
                                0,
                                _predicates0,
                                -1,
                                true}};
            }
        }

        // No event locations or progress locations are reported; both properties return empty
        // arrays.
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

        // Root segment. Case 0 creates the three ports with the same indices as _portInfo and
        // wraps activation subscription 0 around Port_2 for segment1 to receive from. Case 1
        // creates the inner scope, stores it in slot 1 and starts it. It then saves progress 2 and
        // returns Blocked; segment0 resumes at case 2 after segment1 calls PredecessorDone. Case 2
        // commits, runs the scope's Finally and ends the service. If a PostProgressInc returns
        // false the segment returns Paused, and a later run restarts at the saved step.
        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Segment segment = this._segments[0];
            Microsoft.XLANGs.Core.Context context = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0]));
            __ConsumeWebService_1 scope1 = ((__ConsumeWebService_1)(this._stateMgrs[1]));
            __ConsumeWebService_root_0 rootScope = ((__ConsumeWebService_root_0)(this._stateMgrs[0]));
            switch (segment.Progress) {
                case 0:
                    this.Port_2 = new PortType_5(0, this);
                    this.Port_1 = new IService1(1, this);
                    this.Port_3 = new PortType_6(2, this);
                    context.PrologueCompleted = true;
                    rootScope.__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[0], this.Port_2, this);
                    if (!this.PostProgressInc(segment, context, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Once the next step is saved, goto continues into it within the same run
                    // instead of returning to the engine.
                    goto case 1;
                case 1:
                    scope1 = new __ConsumeWebService_1(this);
                    this._stateMgrs[1] = scope1;
                    context.StartContext(segment, scope1);
                    if (!this.PostProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Blocked leaves segment0 parked at progress 2 while the inner scope's segment
                    // runs.
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                case 2:
                    // Finally and ServiceDone run only after cleanup succeeds; otherwise case 2 is
                    // tried again later from its start.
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

        // Inner-scope segment that holds the orchestration's body. It receives one message on
        // Port_2, then loops while __i < 2. Each pass sends Message_1 on Port_1, waits for the
        // reply into Message_2, sends that reply on Port_3 and adds one to __i. Starting from __i
        // = 0 the loop body runs for __i = 0 and 1 and exits at 2, so the service is called
        // exactly twice. The final step releases both messages, closes Port_1 and Port_3, commits
        // and signals segment0.
        public Microsoft.XLANGs.Core.StopConditions segment1(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Envelope envelope = null;
            bool condition;
            Microsoft.XLANGs.Core.Segment segment = this._segments[1];
            Microsoft.XLANGs.Core.Context context = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[1]));
            __ConsumeWebService_1 scope1 = ((__ConsumeWebService_1)(this._stateMgrs[1]));
            __ConsumeWebService_root_0 rootScope = ((__ConsumeWebService_root_0)(this._stateMgrs[0]));
            switch (segment.Progress) {
                case 0:
                    // Loop counter reset here so the first test in case 2 sees 0.
                    scope1.__i = 0;
                    context.PrologueCompleted = true;
                    if (!this.PostProgressInc(segment, context, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                case 1:
                    // Waits for the activating message on the subscription segment0 created.
                    // Blocked means none is available yet, and this step is retried.
                    if (!this.Port_2.GetMessageId(rootScope.__subWrapper0.getSubscription(this), segment, context, out envelope)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // The received body is held as a GetData input message so it can be sent on
                    // Port_1 as is.
                    scope1.__Message_1 = new IService1_GetData_InputMessage("Message_1", context);
                    context.RefMessage(scope1.__Message_1);
                    this.Port_2.ReceiveMessage(0, envelope, scope1.__Message_1, null, context, segment);
                    // Port_2 is needed only for the activating receive, so it is closed and
                    // cleared here, before the loop.
                    if (this.Port_2 != null) {
                        this.Port_2.Close(scope1, segment);
                        this.Port_2 = null;
                    }
                    if (!this.PostProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 2:
                    // Loop test. With __i at 0 or 1 control goes to case 3; at 2 it goes to
                    // cleanup in case 6.
                    condition = (scope1.__i < 2);
                    if (!condition) {
                        if (!this.PostProgressInc(segment, context, 6)) {
                            return Microsoft.XLANGs.Core.StopConditions.Paused;
                        }
                        goto case 6;
                    }
                    if (!this.PostProgressInc(segment, context, 3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 3;
                case 3:
                    if (!context.PrepareToPendingCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // Progress 4 is saved before the send, so a run that stops after sending
                    // resumes at the receive in case 4 rather than at the send.
                    if (!this.PreProgressInc(segment, context, 4)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    // Sends the request and returns, through __subWrapper1, the subscription that
                    // the reply will arrive on.
                    this.Port_1.SendMessage(0, scope1.__Message_1, null, null, out scope1.__subWrapper1, context, segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    // If the caller asked to stop on outgoing requests, return now; progress is
                    // already 4.
                    if (((stopOn 
                                & Microsoft.XLANGs.Core.StopConditions.OutgoingRqst) 
                                != 0)) {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingRqst;
                    }
                    goto case 4;
                case 4:
                    if (!this.Port_1.GetMessageId(scope1.__subWrapper1.getSubscription(this), segment, context, out envelope)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // On the second pass Message_2 still holds the first reply, so its reference
                    // is released before the new message replaces it.
                    if ((scope1.__Message_2 != null)) {
                        context.UnrefMessage(scope1.__Message_2);
                    }
                    scope1.__Message_2 = new IService1_GetData_OutputMessage("Message_2", context);
                    context.RefMessage(scope1.__Message_2);
                    this.Port_1.ReceiveMessage(0, envelope, scope1.__Message_2, null, context, segment);
                    if (!this.PostProgressInc(segment, context, 5)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 5;
                case 5:
                    if (!context.PrepareToPendingCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    // Forwards the reply on Port_3 with no reply subscription, as a one-way send.
                    this.Port_3.SendMessage(0, scope1.__Message_2, null, null, context, segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    // Example: after the first pass __i goes from 0 to 1, and control returns to
                    // the test in case 2.
                    scope1.__i = (scope1.__i + 1);
                    if (!this.PostProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 6:
                    // Both messages are set by this point, because from __i = 0 the loop always
                    // runs at least once.
                    context.UnrefMessage(scope1.__Message_1);
                    context.UnrefMessage(scope1.__Message_2);
                    this.Port_1.Close(scope1, segment);
                    this.Port_1 = null;
                    this.Port_3.Close(scope1, segment);
                    this.Port_3 = null;
                    if (!context.CleanupAndPrepareToCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    context.OnCommit();
                    // Ends this segment and tells segment0 its predecessor is done, which lets
                    // segment0 continue from case 2.
                    segment.SegmentDone();
                    this._segments[0].PredecessorDone(this);
                    goto default;
                default:
                    return Microsoft.XLANGs.Core.StopConditions.Completed;
            }
        }

        // Root state for the instance, kept in _stateMgrs slot 0. It holds the activation
        // subscription wrapper that segment0 creates and segment1 reads. Its initial and final
        // segment are both segment0, and a CompensationSegment of -1 names no segment in
        // _segments.
        [global::System.SerializableAttribute()]
        public class __ConsumeWebService_root_0 : Microsoft.XLANGs.Core.ServiceContext {
            
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper0;

            public __ConsumeWebService_root_0(Microsoft.XLANGs.Core.Service svc) : 
                    base(svc, "ConsumeWebService") {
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
        
        // Inner scope stored in slot 1 and run by segment1. It holds the reply subscription, both
        // messages and the loop counter, so these persist across pauses along with the scope.
        [global::System.SerializableAttribute()]
        public class __ConsumeWebService_1 : Microsoft.XLANGs.Core.ExceptionHandlingContext {
            
            /// <summary>
            /// Set by the Port_1 send in each pass and read by the receive that follows it.
            /// </summary>
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper1;

            [global::Microsoft.XLANGs.Core.UserVariableAttribute("Message_1")]
            internal IService1_GetData_InputMessage __Message_1;

            [global::Microsoft.XLANGs.Core.UserVariableAttribute("Message_2")]
            internal IService1_GetData_OutputMessage __Message_2;

            [global::Microsoft.XLANGs.Core.UserVariableAttribute("i")]
            internal int __i;

            public __ConsumeWebService_1(Microsoft.XLANGs.Core.Service svc) : 
                    base(svc, "ConsumeWebService") {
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
        
        // Builds the single predicate, BTS.InterchangeID Equals "X", the same test declared in
        // ActivationPredicateAttribute.
        private sealed class PredicateSet0_0 : Microsoft.XLANGs.Core.PredicateGroup {

            public PredicateSet0_0() : 
                    base(1) {
                object predicate = null;
                predicate = (new Microsoft.XLANGs.Core.FullySpecifiedPredicate(global::BizMock.Samples.ConsumeWebService._prop_BTS_InterchangeID, Microsoft.XLANGs.Core.PredicateBase.Operators.Equals, "X"));
                this.Add(((Microsoft.XLANGs.Core.PredicateBase)(predicate)));
            }
        }
    }
}
#pragma warning restore 1591
