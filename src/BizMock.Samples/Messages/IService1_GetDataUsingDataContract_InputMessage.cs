/*
 * Declares the message type for the GetDataUsingDataContract request, with one part named
 * "parameters" whose schema is the GetDataUsingDataContract root of Service1_tempuri_org. The
 * MessageTypeAttribute lists that part's schema type, name and wrapper type, and the constructor
 * builds the matching wrapper.
 */
namespace BizMock.Samples {
    using Microsoft.XLANGs.BaseTypes;
    
    
    [System.SerializableAttribute()]
    [Microsoft.XLANGs.BaseTypes.MessageTypeAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo.eNone, @"", new System.Type[] {
        typeof(global::BizMock.Samples.Service1_tempuri_org.GetDataUsingDataContract)}, new string[] {
        "parameters"}, new System.Type[] {
        typeof(__BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContract__)}, 0, @"http://tempuri.org/#GetDataUsingDataContract")]
    internal sealed class IService1_GetDataUsingDataContract_InputMessage : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public IService1_GetDataUsingDataContract_InputMessage(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            this.__CreatePartWrappers();
        }
        
        public __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContract__ parameters ;
        
        // Registers the wrapper with AddPart under the same name and index it was built with, so
        // the field and the message's part list hold one object.
        private void __CreatePartWrappers() {
            this.parameters = new __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContract__(this, "parameters", 0);
            this.AddPart("parameters", 0, this.parameters);
        }
    }
}
