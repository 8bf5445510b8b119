/*
 * Declares the message type for the GetDataUsingDataContract response, with a single "parameters"
 * part whose schema is the GetDataUsingDataContractResponse root. The attribute describes the
 * part, and the constructor creates its wrapper right after base construction.
 */
namespace BizMock.Samples {
    using global::Microsoft.XLANGs.BaseTypes;
    
    
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.MessageTypeAttribute(EXLangSAccess.eInternal, EXLangSMessageInfo.eNone, @"", new global::System.Type[] {
        typeof(global::BizMock.Samples.Service1_tempuri_org.GetDataUsingDataContractResponse)}, new string[] {
        "parameters"}, new global::System.Type[] {
        typeof(__BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContractResponse__)}, 0, @"http://tempuri.org/#GetDataUsingDataContractResponse")]
    internal sealed class IService1_GetDataUsingDataContract_OutputMessage : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public IService1_GetDataUsingDataContract_OutputMessage(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            this.__CreatePartWrappers();
        }
        
        public __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContractResponse__ parameters ;
        
        // The wrapper is built and passed to AddPart with the same name and index 0, matching the
        // part name listed in the MessageTypeAttribute.
        private void __CreatePartWrappers() {
            this.parameters = new __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContractResponse__(this, "parameters", 0);
            this.AddPart("parameters", 0, this.parameters);
        }
    }
}
