/*
 * Declares a one-way port type with one operation, Operation_1, that carries a MultipartType_1
 * message. The attributes and the static OperationInfo describe that same operation.
 * OperationsInformation exposes it by name, and Clone copies a port through the copy constructor.
 */
namespace BizMock.Samples {
    using Microsoft.XLANGs.BaseTypes;
    
    
    #pragma warning disable 169
    
    
    [Microsoft.XLANGs.BaseTypes.PortTypeAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, @"")]
    [Microsoft.XLANGs.BaseTypes.PortTypeOperationAttribute(@"Operation_1", new System.Type[] {
        typeof(global::BizMock.Samples.MultipartType_1)}, new string[0])]
    [System.SerializableAttribute()]
    internal sealed class PortType_1 : Microsoft.BizTalk.XLANGs.BTXEngine.BTXPortBase {
        
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;
        
        // OneWay flow with a null response type and empty fault type and name arrays describes an
        // operation with a single MultipartType_1 message and no reply or faults.
        public static global::Microsoft.XLANGs.Core.OperationInfo Operation_1 = new global::Microsoft.XLANGs.Core.OperationInfo("Operation_1", global::System.Web.Services.Description.OperationFlow.OneWay, typeof(global::BizMock.Samples.PortType_1), typeof(global::BizMock.Samples.MultipartType_1), null, new global::System.Type[0], new string[0]);
        
        public PortType_1(int portInfo, global::Microsoft.XLANGs.Core.IServiceProxy s) : 
                base(portInfo, s) {
        }
        
        public PortType_1(global::BizMock.Samples.PortType_1 p) : 
                base(p) {
        }
        
        // Passes this port to the copy constructor, which hands it to the base class.
        public override global::Microsoft.XLANGs.Core.PortBase Clone() {
            global::BizMock.Samples.PortType_1 portClone = new BizMock.Samples.PortType_1(this);
            return portClone;
        }
        
        // Builds a new Hashtable on each read, with the key matching the operation name used in
        // the attribute and in OperationInfo.
        public static global::System.Collections.Hashtable OperationsInformation {
            get {
                global::System.Collections.Hashtable ht = new global::System.Collections.Hashtable();
                ht["Operation_1"] = BizMock.Samples.PortType_1.Operation_1;
                return ht;
            }
        }
    }
}
