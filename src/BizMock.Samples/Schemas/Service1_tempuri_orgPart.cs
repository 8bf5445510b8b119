/*
 * Provides one message-part wrapper for each root of the Service1_tempuri_org schema: GetData,
 * GetDataResponse, GetDataUsingDataContract and GetDataUsingDataContractResponse. Each wrapper
 * keeps a static instance of the matching nested schema class and exposes it through PartSchema.
 * Its constructor passes the owning message, the part name and the index to XSDPart. The service
 * request and response message types build these wrappers for their "parameters" parts.
 */
namespace BizMock.Samples {
    [global::System.SerializableAttribute()]
    public sealed class __BizMock_Samples_Service1_tempuri_org_GetData__ : Microsoft.XLANGs.Core.XSDPart {
        
        /// <summary>
        /// Created once when the type is initialized and shared by every part of this type, so
        /// PartSchema returns the same object on every call.
        /// </summary>
        private static BizMock.Samples.Service1_tempuri_org.GetData _schema = new BizMock.Samples.Service1_tempuri_org.GetData ();
        
        public __BizMock_Samples_Service1_tempuri_org_GetData__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        public static Microsoft.XLANGs.BaseTypes.SchemaBase PartSchema {
            get {
                return _schema;
            }
        }
    }
    
    [global::System.SerializableAttribute()]
    public sealed class __BizMock_Samples_Service1_tempuri_org_GetDataResponse__ : Microsoft.XLANGs.Core.XSDPart {
        
        /// <summary>
        /// Holds the shared GetDataResponse root schema, whose GetDataResult element is an
        /// optional, nillable string.
        /// </summary>
        private static BizMock.Samples.Service1_tempuri_org.GetDataResponse _schema = new BizMock.Samples.Service1_tempuri_org.GetDataResponse ();
        
        public __BizMock_Samples_Service1_tempuri_org_GetDataResponse__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        public static Microsoft.XLANGs.BaseTypes.SchemaBase PartSchema {
            get {
                return _schema;
            }
        }
    }
    
    [global::System.SerializableAttribute()]
    public sealed class __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContract__ : Microsoft.XLANGs.Core.XSDPart {
        
        /// <summary>
        /// Holds the shared GetDataUsingDataContract root schema. Its composite element uses
        /// CompositeType from the imported data-contract namespace.
        /// </summary>
        private static BizMock.Samples.Service1_tempuri_org.GetDataUsingDataContract _schema = new BizMock.Samples.Service1_tempuri_org.GetDataUsingDataContract ();
        
        public __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContract__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        public static Microsoft.XLANGs.BaseTypes.SchemaBase PartSchema {
            get {
                return _schema;
            }
        }
    }
    
    [global::System.SerializableAttribute()]
    public sealed class __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContractResponse__ : Microsoft.XLANGs.Core.XSDPart {
        
        /// <summary>
        /// Holds the shared GetDataUsingDataContractResponse root schema, which PartSchema returns
        /// unchanged.
        /// </summary>
        private static BizMock.Samples.Service1_tempuri_org.GetDataUsingDataContractResponse _schema = new BizMock.Samples.Service1_tempuri_org.GetDataUsingDataContractResponse ();
        
        public __BizMock_Samples_Service1_tempuri_org_GetDataUsingDataContractResponse__(Microsoft.XLANGs.Core.XMessage msg, string name, int index) : 
                base(msg, name, index) {
        }
        
        public static Microsoft.XLANGs.BaseTypes.SchemaBase PartSchema {
            get {
                return _schema;
            }
        }
    }
}
