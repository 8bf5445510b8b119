/*
 * Declares the GetData request message type, with one "parameters" part typed by the GetData root
 * of Service1_tempuri_org. Its constructor creates and registers that part, so parameters is set
 * once the message exists.
 */
namespace BizMock.Samples {
    using Microsoft.XLANGs.BaseTypes;
    
    
    [System.SerializableAttribute()]
    [Microsoft.XLANGs.BaseTypes.MessageTypeAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo.eNone, @"", new System.Type[] {
        typeof(global::BizMock.Samples.Service1_tempuri_org.GetData)}, new string[] {
        "parameters"}, new System.Type[] {
        typeof(__BizMock_Samples_Service1_tempuri_org_GetData__)}, 0, @"http://tempuri.org/#GetData")]
    internal sealed class IService1_GetData_InputMessage : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public IService1_GetData_InputMessage(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            this.__CreatePartWrappers();
        }
        
        public __BizMock_Samples_Service1_tempuri_org_GetData__ parameters ;
        
        // Uses the same name and index for the wrapper and for AddPart, so both refer to the part
        // listed in the attribute.
        private void __CreatePartWrappers() {
            this.parameters = new __BizMock_Samples_Service1_tempuri_org_GetData__(this, "parameters", 0);
            this.AddPart("parameters", 0, this.parameters);
        }
    }
}
