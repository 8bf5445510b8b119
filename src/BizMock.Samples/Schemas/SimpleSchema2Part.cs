/*
 * Wraps a message part whose content follows SimpleSchema2, keeping one static schema instance
 * that is created at type initialization, shared by all parts and returned by PartSchema.
 */
namespace BizMock.Samples {
    using BizMock.Samples;
    
    
    [global::System.SerializableAttribute()]
    public sealed class __BizMock_Samples_SimpleSchema2__ : Microsoft.XLANGs.Core.XSDPart {
        
        private static BizMock.Samples.SimpleSchema2 _schema = new BizMock.Samples.SimpleSchema2 ();
        
        public __BizMock_Samples_SimpleSchema2__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        public static Microsoft.XLANGs.BaseTypes.SchemaBase PartSchema {
            get {
                return _schema;
            }
        }
    }
}
