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

        private static System.Guid _serviceId = Microsoft.XLANGs.Core.HashHelper.HashServiceType(typeof(TwoWayPorts));

        private static volatile System.Guid[] _activationSubIds;

        private static object _lockIdentity = new object();

        private static Microsoft.XLANGs.Core.CorrelationType[] _correlationTypes = null;

        private static System.Guid[] _convoySetIds;

        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_1")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        internal global::BizMock.Samples.PortType_3 Port_1;

        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_2")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal global::BizMock.Samples.PortType_4 Port_2;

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

        static TwoWayPorts() {
            Microsoft.BizTalk.XLANGs.BTXEngine.BTXService.CacheStaticState(_serviceId);
        }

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

        public static System.Collections.Hashtable PortsInformation {
            get {
                System.Collections.Hashtable table1 = new System.Collections.Hashtable();
                table1[_portInfo[0].Name] = _portInfo[0];
                table1[_portInfo[1].Name] = _portInfo[1];
                return table1;
            }
        }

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

        public Microsoft.XLANGs.Core.StopConditions segment0(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Segment seg0 = this._segments[0];
            Microsoft.XLANGs.Core.Context ctx1 = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[0]));
            __TwoWayPorts_1 ContextOfSeg12 = ((__TwoWayPorts_1)(this._stateMgrs[1]));
            __TwoWayPorts_root_0 ContextOfSeg03 = ((__TwoWayPorts_root_0)(this._stateMgrs[0]));
            switch (seg0.Progress) {
                case 0:
                    this.Port_1 = new PortType_3(0, this);
                    this.Port_2 = new PortType_4(1, this);
                    ctx1.PrologueCompleted = true;
                    ContextOfSeg03.__subWrapper0 = new Microsoft.XLANGs.Core.SubscriptionWrapper(this.ActivationSubGuids[0], this.Port_1, this);
                    if (!this.PostProgressInc(seg0, ctx1, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                case 1:
                    ContextOfSeg12 = new __TwoWayPorts_1(this);
                    this._stateMgrs[1] = ContextOfSeg12;
                    ctx1.StartContext(seg0, ContextOfSeg12);
                    if (!this.PostProgressInc(seg0, ctx1, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    return Microsoft.XLANGs.Core.StopConditions.Blocked;
                case 2:
                    if (!ctx1.CleanupAndPrepareToCommit(seg0)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    ContextOfSeg12.Finally();
                    this.ServiceDone(seg0, ctx1);
                    ctx1.OnCommit();
                    break;
            }
            return Microsoft.XLANGs.Core.StopConditions.Completed;
        }

        public Microsoft.XLANGs.Core.StopConditions segment1(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Envelope env2 = null;
            Microsoft.XLANGs.Core.Segment seg3 = this._segments[1];
            Microsoft.XLANGs.Core.Context ctx4 = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[1]));
            __TwoWayPorts_1 ContextOfSeg15 = ((__TwoWayPorts_1)(this._stateMgrs[1]));
            __TwoWayPorts_root_0 ContextOfSeg06 = ((__TwoWayPorts_root_0)(this._stateMgrs[0]));
            switch (seg3.Progress) {
                case 0:
                    ctx4.PrologueCompleted = true;
                    if (!this.PostProgressInc(seg3, ctx4, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                case 1:
                    if (!this.Port_1.GetMessageId(ContextOfSeg06.__subWrapper0.getSubscription(this), seg3, ctx4, out env2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    ContextOfSeg15.__Message_1 = new __messagetype_BizMock_Samples_SimpleSchema("Message_1", ctx4);
                    ctx4.RefMessage(ContextOfSeg15.__Message_1);
                    this.Port_1.ReceiveMessage(0, env2, ContextOfSeg15.__Message_1, null, ctx4, seg3);
                    if (!this.PostProgressInc(seg3, ctx4, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 2;
                case 2:
                    if (!ctx4.PrepareToPendingCommit(seg3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PreProgressInc(seg3, ctx4, 3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Port_2.SendMessage(0, ContextOfSeg15.__Message_1, null, null, out ContextOfSeg15.__subWrapper1, ctx4, seg3, Microsoft.XLANGs.Core.ActivityFlags.None);
                    if (((stopOn 
                                & Microsoft.XLANGs.Core.StopConditions.OutgoingRqst) 
                                != 0)) {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingRqst;
                    }
                    goto case 3;
                case 3:
                    System.Diagnostics.EventLog.WriteEntry("BizMock", "prueba bizmock");
                    if (!this.PostProgressInc(seg3, ctx4, 4)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                case 4:
                    if (!this.Port_2.GetMessageId(ContextOfSeg15.__subWrapper1.getSubscription(this), seg3, ctx4, out env2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    ContextOfSeg15.__Message_2 = new __messagetype_BizMock_Samples_SimpleSchema2("Message_2", ctx4);
                    ctx4.RefMessage(ContextOfSeg15.__Message_2);
                    this.Port_2.ReceiveMessage(0, env2, ContextOfSeg15.__Message_2, null, ctx4, seg3);
                    if (!this.PostProgressInc(seg3, ctx4, 5)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 5;
                case 5:
                    if (!ctx4.PrepareToPendingCommit(seg3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PreProgressInc(seg3, ctx4, 6)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Port_1.SendMessage(0, ContextOfSeg15.__Message_2, null, null, ctx4, seg3, Microsoft.XLANGs.Core.ActivityFlags.None);
                    goto case 6;
                case 6:
                    ctx4.UnrefMessage(ContextOfSeg15.__Message_1);
                    ctx4.UnrefMessage(ContextOfSeg15.__Message_2);
                    this.Port_1.Close(ContextOfSeg15, seg3);
                    this.Port_1 = null;
                    this.Port_2.Close(ContextOfSeg15, seg3);
                    this.Port_2 = null;
                    if (!ctx4.CleanupAndPrepareToCommit(seg3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    ctx4.OnCommit();
                    seg3.SegmentDone();
                    this._segments[0].PredecessorDone(this);
                    goto default;
                default:
                    return Microsoft.XLANGs.Core.StopConditions.Completed;
            }
        }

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
        
        [global::System.SerializableAttribute()]
        public class __TwoWayPorts_1 : Microsoft.XLANGs.Core.ExceptionHandlingContext {
            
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
