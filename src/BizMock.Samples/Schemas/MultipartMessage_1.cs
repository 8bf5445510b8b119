namespace BizMock.Samples {
    using Microsoft.XLANGs.BaseTypes;
    
    
    [System.SerializableAttribute()]
    [Microsoft.XLANGs.BaseTypes.MessageTypeAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSMessageInfo.eNone, @"", new System.Type[] {
        typeof(global::BizMock.Samples.SimpleSchema), typeof(global::BizMock.Samples.SimpleSchema2)}, new string[] {
        "MessagePart_1", "MessagePart_2"}, new System.Type[] {
        typeof(__BizMock_Samples_SimpleSchema__), typeof(__BizMock_Samples_SimpleSchema2__)}, 0, @"http://SimpleSchema#Root")]
    internal sealed class MultipartType_1 : Microsoft.BizTalk.XLANGs.BTXEngine.BTXMessage {
        
        public MultipartType_1(string msgName, Microsoft.XLANGs.Core.Context ctx) : 
                base(msgName, ctx) {
            this.__CreatePartWrappers();
        }
        
        public __BizMock_Samples_SimpleSchema__ MessagePart_1 ;
        
        public __BizMock_Samples_SimpleSchema2__ MessagePart_2 ;
        
        // Parts are registered in the order of the attribute's part name list, at indexes 0 and 1.
        // Each wrapper is given the same name and index as its AddPart call.
        private void __CreatePartWrappers() {
            this.MessagePart_1 = new __BizMock_Samples_SimpleSchema__(this, "MessagePart_1", 0);
            this.AddPart("MessagePart_1", 0, this.MessagePart_1);
            this.MessagePart_2 = new __BizMock_Samples_SimpleSchema2__(this, "MessagePart_2", 1);
            this.AddPart("MessagePart_2", 1, this.MessagePart_2);
        }
    }
}
