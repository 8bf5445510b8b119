/*
 * Declares the GetData response message type, with a single "parameters" part whose schema is the
 * GetDataResponse root. The constructor creates the part wrapper immediately, so the public field
 * is filled before use.
 */
namespace BizMock.Samples {
    using Microsoft.XLANGs.BaseTypes;
    
    
    [System.SerializableAttribute()]
    [Microsoft.XLANGs.BaseTypes.MessageTypeAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo.eNone, @"", new System.Type[] {
        typeof(global::BizMock.Samples.Service1_tempuri_org.GetDataResponse)}, new string[] {
        "parameters"}, new System.Type[] {
        typeof(__BizMock_Samples_Service1_tempuri_org_GetDataResponse__)}, 0, @"http://tempuri.org/#GetDataResponse")]
    internal sealed class IService1_GetData_OutputMessage : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public IService1_GetData_OutputMessage(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            this.__CreatePartWrappers();
        }
        
        public __BizMock_Samples_Service1_tempuri_org_GetDataResponse__ parameters ;
        
        // Name and index 0 match between the wrapper, the AddPart call and the attribute's part
        // name list.
        private void __CreatePartWrappers() {
            this.parameters = new __BizMock_Samples_Service1_tempuri_org_GetDataResponse__(this, "parameters", 0);
            this.AddPart("parameters", 0, this.parameters);
        }
    }
}
