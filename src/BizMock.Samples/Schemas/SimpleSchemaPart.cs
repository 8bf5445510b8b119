/*
 * Wraps a message part that follows SimpleSchema. A single static schema instance, shared by every
 * part of this type, is returned by PartSchema, and MultipartType_1 uses this wrapper for
 * MessagePart_1.
 */
namespace BizMock.Samples {
    [global::System.SerializableAttribute()]
    public sealed class __BizMock_Samples_SimpleSchema__ : Microsoft.XLANGs.Core.XSDPart {
        
        private static BizMock.Samples.SimpleSchema _schema = new BizMock.Samples.SimpleSchema ();
        
        public __BizMock_Samples_SimpleSchema__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        public static Microsoft.XLANGs.BaseTypes.SchemaBase PartSchema {
            get {
                return _schema;
            }
        }
    }
}
