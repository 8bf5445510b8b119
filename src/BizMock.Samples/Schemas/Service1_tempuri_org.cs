namespace BizMock.Samples {
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [Microsoft.XLANGs.BaseTypes.SchemaType(Microsoft.XLANGs.BaseTypes.SchemaTypeEnum.Document)]
    [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"GetDataResponse", @"GetData", @"GetDataUsingDataContract", @"GetDataUsingDataContractResponse"})]
    [Microsoft.XLANGs.BaseTypes.SchemaReferenceAttribute(@"BizMock.Samples.Service1_schemas_datacontract_org_2004_07_BizMockTestWCF", typeof(global::BizMock.Samples.Service1_schemas_datacontract_org_2004_07_BizMockTestWCF))]
    public sealed class Service1_tempuri_org : Microsoft.XLANGs.BaseTypes.SchemaBase {
        #region Constants
    
        [System.NonSerialized()]
        private const string _strSchema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<xs:schema xmlns:b=\"http://schemas.microsoft.com/BizTalk/2003\" xmlns:tns=\"http://tempuri.org/\" elementFormDefault=\"qualified\" targetNamespace=\"http://tempuri.org/\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n  <xs:import schemaLocation=\"BizMock.Samples.Service1_schemas_datacontract_org_2004_07_BizMockTestWCF\" namespace=\"http://schemas.datacontract.org/2004/07/BizMockTestWCF\" />" +
            "\n  <xs:annotation>\n    <xs:appinfo>\n      <b:references>\n        <b:reference targetNamespace=\"http://schemas.datacontract.org/2004/07/BizMockTestWCF\" />\n      </b:references>\n    </xs:appinfo>\n  </xs:annotation>\n  <xs:element name=\"GetDataResponse\">\n    <xs:complexType>\n      <xs:sequence>" +
            "\n        <xs:element minOccurs=\"0\" name=\"GetDataResult\" nillable=\"true\" type=\"xs:string\" />\n      </xs:sequence>\n    </xs:complexType>\n  </xs:element>\n  <xs:element name=\"GetData\">\n    <xs:complexType>\n      <xs:sequence>\n        <xs:element minOccurs=\"0\" name=\"value\" type=\"xs:int\" />\n      </xs:sequence>\n    </xs:co" +
            "mplexType>\n  </xs:element>\n  <xs:element name=\"GetDataUsingDataContract\">\n    <xs:complexType>\n      <xs:sequence>\n        <xs:element xmlns:q1=\"http://schemas.datacontract.org/2004/07/BizMockTestWCF\" minOccurs=\"0\" name=\"composite\" nillable=\"true\" type=\"q1:CompositeType\" />" +
            "\n      </xs:sequence>\n    </xs:complexType>\n  </xs:element>\n  <xs:element name=\"GetDataUsingDataContractResponse\">\n    <xs:complexType>\n      <xs:sequence>\n        <xs:element xmlns:q2=\"http://schemas.datacontract.org/2004/07/BizMockTestWCF\" minOccurs=\"0\" name=\"GetDataUsingDataContractResult\" nillable=\"true\" type=\"q2:CompositeType\" />" +
            "\n      </xs:sequence>\n    </xs:complexType>\n  </xs:element>\n</xs:schema>";
    
    #endregion
    
        [System.NonSerialized()]
        private static object _rawSchema;
        
        public Service1_tempuri_org() {
        }
        
        public override string XmlContent {
            get {
                return _strSchema;
            }
        }
        
        public override string[] RootNodes {
            get {
                string[] _RootElements = new string [4];
                _RootElements[0] = "GetDataResponse";
                _RootElements[1] = "GetData";
                _RootElements[2] = "GetDataUsingDataContract";
                _RootElements[3] = "GetDataUsingDataContractResponse";
                return _RootElements;
            }
        }
        
        protected override object RawSchema {
            get {
                return _rawSchema;
            }
            set {
                _rawSchema = value;
            }
        }
        
        [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"GetDataResponse"})]
        [Microsoft.XLANGs.BaseTypes.Schema(@"http://tempuri.org/", @"GetDataResponse")]
        [System.SerializableAttribute()]
        public sealed class GetDataResponse : Microsoft.XLANGs.BaseTypes.SchemaBase {
            
            [System.NonSerialized()]
            private static object _rawSchema;
            
            public GetDataResponse() {
            }
            
            public override string XmlContent {
                get {
                    return _strSchema;
                }
            }
            
            public override string[] RootNodes {
                get {
                    string[] _RootElements = new string [1];
                    _RootElements[0] = "GetDataResponse";
                    return _RootElements;
                }
            }
            
            protected override object RawSchema {
                get {
                    return _rawSchema;
                }
                set {
                    _rawSchema = value;
                }
            }
        }
        
        [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"GetData"})]
        [Microsoft.XLANGs.BaseTypes.Schema(@"http://tempuri.org/", @"GetData")]
        [System.SerializableAttribute()]
        public sealed class GetData : Microsoft.XLANGs.BaseTypes.SchemaBase {
            
            [System.NonSerialized()]
            private static object _rawSchema;
            
            public GetData() {
            }
            
            public override string XmlContent {
                get {
                    return _strSchema;
                }
            }
            
            public override string[] RootNodes {
                get {
                    string[] _RootElements = new string [1];
                    _RootElements[0] = "GetData";
                    return _RootElements;
                }
            }
            
            protected override object RawSchema {
                get {
                    return _rawSchema;
                }
                set {
                    _rawSchema = value;
                }
            }
        }
        
        [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"GetDataUsingDataContract"})]
        [Microsoft.XLANGs.BaseTypes.Schema(@"http://tempuri.org/", @"GetDataUsingDataContract")]
        [System.SerializableAttribute()]
        public sealed class GetDataUsingDataContract : Microsoft.XLANGs.BaseTypes.SchemaBase {
            
            [System.NonSerialized()]
            private static object _rawSchema;
            
            public GetDataUsingDataContract() {
            }
            
            public override string XmlContent {
                get {
                    return _strSchema;
                }
            }
            
            public override string[] RootNodes {
                get {
                    string[] _RootElements = new string [1];
                    _RootElements[0] = "GetDataUsingDataContract";
                    return _RootElements;
                }
            }
            
            protected override object RawSchema {
                get {
                    return _rawSchema;
                }
                set {
                    _rawSchema = value;
                }
            }
        }
        
        [Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"GetDataUsingDataContractResponse"})]
        [Microsoft.XLANGs.BaseTypes.Schema(@"http://tempuri.org/", @"GetDataUsingDataContractResponse")]
        [System.SerializableAttribute()]
        public sealed class GetDataUsingDataContractResponse : Microsoft.XLANGs.BaseTypes.SchemaBase {
            
            [System.NonSerialized()]
            private static object _rawSchema;
            
            public GetDataUsingDataContractResponse() {
            }
            
            public override string XmlContent {
                get {
                    return _strSchema;
                }
            }
            
            public override string[] RootNodes {
                get {
                    string[] _RootElements = new string [1];
                    _RootElements[0] = "GetDataUsingDataContractResponse";
                    return _RootElements;
                }
            }
            
            protected override object RawSchema {
                get {
                    return _rawSchema;
                }
                set {
                    _rawSchema = value;
                }
            }
        }
    }
}
