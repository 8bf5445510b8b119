namespace BizMock.Samples {
    
    
    [System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.SchemaType(global::Microsoft.XLANGs.BaseTypes.SchemaTypeEnum.Document)]
    [global::Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"CompositeType"})]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Service1_schemas_datacontract_org_2004_07_BizMockTestWCF : global::Microsoft.XLANGs.BaseTypes.SchemaBase {
        
        [System.NonSerializedAttribute()]
        private const string _strSchema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<xs:schema xmlns:tns=\"http://schemas.datacontract.org/2004/07/BizMockTestWCF\" elementFormDefault=\"qualified\" targetNamespace=\"http://schemas.datacontract.org/2004/07/BizMockTestWCF\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n  <xs:complexType name=\"CompositeType\">\n    <xs:sequence>\n      <xs:element minOccurs=\"0\" name=\"BoolValue\" type=\"xs:boolean\" />\n      <xs:element minOccurs=\"0\" name=\"StringValue\" nillable=\"true\" type=\"xs:string\" />\n    </xs:sequence>\n  </xs:complexType>\n  <xs:element name=\"CompositeType\" nillable=\"true\" type=\"tns:CompositeType\" />\n</xs:schema>";

        [System.NonSerializedAttribute()]
        private static object _rawSchema;
        
        public Service1_schemas_datacontract_org_2004_07_BizMockTestWCF() {
        }
        
        public override string XmlContent {
            get {
                return _strSchema;
            }
        }
        
        public override string[] RootNodes {
            get {
                string[] _RootElements = new string [1];
                _RootElements[0] = "CompositeType";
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
