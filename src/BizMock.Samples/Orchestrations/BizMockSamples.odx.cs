/*
 * Declares the XLANG/s port types and message types for an orchestration. Three internal port
 * types carry the GetData request and response messages: one request-response port, plus two
 * one-way ports that each carry just one of those messages. Two message types each wrap a single
 * schema as one part named "part". Two more port types exchange those message types as a request
 * and a response, and differ only in access. Every port type describes its single operation twice,
 * once in its attributes and once in a static OperationInfo, and a static Hashtable getter exposes
 * that OperationInfo under the same operation name.
 */
namespace BizMock.Samples
{
    
    
    /// <summary>
    /// The PortTypeOperation attribute lists the GetData input type first and the output type
    /// second, the same order as the request and response arguments of the OperationInfo below; the
    /// empty string array means no faults are declared.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.PortTypeOperation("GetData", new System.Type[] {
            typeof(global::BizMock.Samples.IService1_GetData_InputMessage), typeof(global::BizMock.Samples.IService1_GetData_OutputMessage)}, new string[0])]
    [global::Microsoft.XLANGs.BaseTypes.PortType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    internal sealed class IService1 : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase
    {
        
        // Mirrors the eInternal access given in the PortType attribute; if the attribute's access
        // is changed, this value has to change with it to stay consistent.
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // Describes GetData as RequestResponse, with the input message type as the request and the
        // output message type as the response; the two empty arrays mean there are no fault types
        // and no fault names.
        public static global::Microsoft.XLANGs.Core.OperationInfo GetData = new global::Microsoft.XLANGs.Core.OperationInfo("GetData", System.Web.Services.Description.OperationFlow.RequestResponse, typeof(global::BizMock.Samples.IService1),typeof(global::BizMock.Samples.IService1_GetData_InputMessage), typeof(global::BizMock.Samples.IService1_GetData_OutputMessage),new System.Type[0],new System.String[0]);
        
        // Passes the port-info number and service proxy straight to BTXPortBase; the class holds
        // no state of its own beyond what the base keeps.
        public IService1(int portInfo, global::Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s)
        {
        }
        
        // Copy constructor used by Clone; it casts to BTXPortBase so the base class's copy
        // constructor is chosen.
        public IService1(global::BizMock.Samples.IService1 p) : 
                base(((global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase)(p)))
        {
        }
        
        // Returns a new IService1 built through the copy constructor, so the copy has the derived
        // type rather than a plain PortBase.
        public override global::Microsoft.XLANGs.Core.PortBase Clone()
        {
            global::BizMock.Samples.IService1 __xlang_p = new global::BizMock.Samples.IService1(this);
            return __xlang_p;
        }
        
        // Builds a new Hashtable on every read, so a caller that changes the returned table does
        // not affect later reads; the one key always matches the name given in the OperationInfo.
        public static global::System.Collections.Hashtable OperationsInformation
        {
            get
            {
                // The key "GetData" has to stay equal to the operation name in the attribute and
                // in the OperationInfo, or a lookup by name will not find the entry.
                global::System.Collections.Hashtable _htOperations = new global::System.Collections.Hashtable();
                _htOperations["GetData"] = global::BizMock.Samples.IService1.GetData;
                return _htOperations;
            }
        }
    }
}
namespace BizMock.Samples
{
    
    
    /// <summary>
    /// A one-way port type whose only message is the same type that IService1 uses as its GetData
    /// request.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(global::BizMock.Samples.IService1_GetData_InputMessage)}, new string[0])]
    [global::Microsoft.XLANGs.BaseTypes.PortType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    internal sealed class PortType_5 : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase
    {
        
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // OneWay with a null response type: Operation_1 only sends or receives the GetData input
        // message and has nothing to reply with.
        public static global::Microsoft.XLANGs.Core.OperationInfo Operation_1 = new global::Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BizMock.Samples.PortType_5),typeof(global::BizMock.Samples.IService1_GetData_InputMessage),null,new System.Type[0],new System.String[0]);
        
        public PortType_5(int portInfo, global::Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s)
        {
        }
        
        public PortType_5(global::BizMock.Samples.PortType_5 p) : 
                base(((global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase)(p)))
        {
        }
        
        public override global::Microsoft.XLANGs.Core.PortBase Clone()
        {
            global::BizMock.Samples.PortType_5 __xlang_p = new global::BizMock.Samples.PortType_5(this);
            return __xlang_p;
        }
        
        public static global::System.Collections.Hashtable OperationsInformation
        {
            get
            {
                global::System.Collections.Hashtable _htOperations = new global::System.Collections.Hashtable();
                _htOperations["Operation_1"] = global::BizMock.Samples.PortType_5.Operation_1;
                return _htOperations;
            }
        }
    }
}
namespace BizMock.Samples
{
    
    
    /// <summary>
    /// The counterpart of PortType_5 for the GetData output message. The attributes come in a
    /// different order here, but their content follows the same pattern.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.PortType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    [global::Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(global::BizMock.Samples.IService1_GetData_OutputMessage)}, new string[0])]
    internal sealed class PortType_6 : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase
    {
        
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // Also named Operation_1 and also OneWay with a null response, but the message is the
        // GetData output type; the name does not clash with PortType_5 because each OperationInfo
        // is tied to its own port type.
        public static global::Microsoft.XLANGs.Core.OperationInfo Operation_1 = new global::Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BizMock.Samples.PortType_6),typeof(global::BizMock.Samples.IService1_GetData_OutputMessage),null,new System.Type[0],new System.String[0]);
        
        public PortType_6(int portInfo, global::Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s)
        {
        }
        
        public PortType_6(global::BizMock.Samples.PortType_6 p) : 
                base(((global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase)(p)))
        {
        }
        
        public override global::Microsoft.XLANGs.Core.PortBase Clone()
        {
            global::BizMock.Samples.PortType_6 __xlang_p = new global::BizMock.Samples.PortType_6(this);
            return __xlang_p;
        }
        
        public static global::System.Collections.Hashtable OperationsInformation
        {
            get
            {
                global::System.Collections.Hashtable _htOperations = new global::System.Collections.Hashtable();
                _htOperations["Operation_1"] = global::BizMock.Samples.PortType_6.Operation_1;
                return _htOperations;
            }
        }
    }
}
namespace BizMock.Samples
{
    
    
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.MessageType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, global::Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo.eThirdKind, @"BizMock.Samples.SimpleSchema", new System.Type[] {
            typeof(global::BizMock.Samples.SimpleSchema)}, new System.String[] {
            "part"}, new System.Type[] {
            typeof(global::BizMock.Samples.__BizMock_Samples_SimpleSchema__)}, 0, "http://SimpleSchema#Root")]
    public sealed class __messagetype_BizMock_Samples_SimpleSchema : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage
    {
        
        // Holds the only part of the message; it is set in the constructor, so it is never null
        // after construction.
        public global::BizMock.Samples.__BizMock_Samples_SimpleSchema__ part;
        
        // Creates the wrapper at index 0 and registers it with AddPart under the same name and
        // index, so accessing it through the field or through the base class's part collection
        // reaches the same object.
        private void __CreatePartWrappers()
        {
            this.part = new global::BizMock.Samples.__BizMock_Samples_SimpleSchema__(this, "part", 0);
            // The name "part" and index 0 have to match the wrapper constructor call above and the
            // part name in the MessageType attribute.
            this.AddPart("part", 0, this.part);
        }
        
        // Calls the base constructor with the message name and context first, then builds the
        // part, so the wrapper is created against an initialized message.
        public __messagetype_BizMock_Samples_SimpleSchema(string msgName, global::Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx)
        {
            // Without this call, part would stay null and the message would have no registered
            // parts.
            __CreatePartWrappers();
        }
    }
}
namespace BizMock.Samples
{
    
    
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.MessageType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, global::Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo.eThirdKind, @"BizMock.Samples.SimpleSchema2", new System.Type[] {
            typeof(global::BizMock.Samples.SimpleSchema2)}, new System.String[] {
            "part"}, new System.Type[] {
            typeof(global::BizMock.Samples.__BizMock_Samples_SimpleSchema2__)}, 0, "http://SimpleSchema2#Root")]
    public sealed class __messagetype_BizMock_Samples_SimpleSchema2 : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage
    {
        
        public global::BizMock.Samples.__BizMock_Samples_SimpleSchema2__ part;
        
        private void __CreatePartWrappers()
        {
            // Mirrors the SimpleSchema message: one wrapper at index 0, created and then
            // registered under "part".
            this.part = new global::BizMock.Samples.__BizMock_Samples_SimpleSchema2__(this, "part", 0);
            this.AddPart("part", 0, this.part);
        }
        
        public __messagetype_BizMock_Samples_SimpleSchema2(string msgName, global::Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx)
        {
            __CreatePartWrappers();
        }
    }
}
namespace BizMock.Samples
{
    
    
    /// <summary>
    /// Public request-response port type that takes a SimpleSchema message as the request and
    /// returns a SimpleSchema2 message as the response.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema), typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema2)}, new string[0])]
    [global::Microsoft.XLANGs.BaseTypes.PortType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic, "")]
    public sealed class PortType_3 : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase
    {
        
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.ePublic;
        
        // The request and response types here have to stay in the same order as the types in the
        // PortTypeOperation attribute.
        public static global::Microsoft.XLANGs.Core.OperationInfo Operation_1 = new global::Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.RequestResponse, typeof(global::BizMock.Samples.PortType_3),typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema),typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema2),new System.Type[0],new System.String[0]);
        
        public PortType_3(int portInfo, global::Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s)
        {
        }
        
        public PortType_3(global::BizMock.Samples.PortType_3 p) : 
                base(((global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase)(p)))
        {
        }
        
        public override global::Microsoft.XLANGs.Core.PortBase Clone()
        {
            global::BizMock.Samples.PortType_3 __xlang_p = new global::BizMock.Samples.PortType_3(this);
            return __xlang_p;
        }
        
        public static global::System.Collections.Hashtable OperationsInformation
        {
            get
            {
                global::System.Collections.Hashtable _htOperations = new global::System.Collections.Hashtable();
                _htOperations["Operation_1"] = global::BizMock.Samples.PortType_3.Operation_1;
                return _htOperations;
            }
        }
    }
}
namespace BizMock.Samples
{
    
    
    /// <summary>
    /// Matches PortType_3 in its operation, message types and flow; the only difference is
    /// eInternal access instead of ePublic.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.PortTypeOperation("Operation_1", new System.Type[] {
            typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema), typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema2)}, new string[0])]
    [global::Microsoft.XLANGs.BaseTypes.PortType(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, "")]
    internal sealed class PortType_4 : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase
    {
        
        // eInternal, which is the one value that separates this type's metadata from PortType_3.
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        public static global::Microsoft.XLANGs.Core.OperationInfo Operation_1 = new global::Microsoft.XLANGs.Core.OperationInfo("Operation_1", System.Web.Services.Description.OperationFlow.RequestResponse, typeof(global::BizMock.Samples.PortType_4),typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema),typeof(global::BizMock.Samples.__messagetype_BizMock_Samples_SimpleSchema2),new System.Type[0],new System.String[0]);
        
        public PortType_4(int portInfo, global::Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s)
        {
        }
        
        public PortType_4(global::BizMock.Samples.PortType_4 p) : 
                base(((global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase)(p)))
        {
        }
        
        public override global::Microsoft.XLANGs.Core.PortBase Clone()
        {
            global::BizMock.Samples.PortType_4 __xlang_p = new global::BizMock.Samples.PortType_4(this);
            return __xlang_p;
        }
        
        public static global::System.Collections.Hashtable OperationsInformation
        {
            get
            {
                // As in the other port types, a new single-entry table is returned on every read.
                global::System.Collections.Hashtable _htOperations = new global::System.Collections.Hashtable();
                _htOperations["Operation_1"] = global::BizMock.Samples.PortType_4.Operation_1;
                return _htOperations;
            }
        }
    }
}
