namespace BizMock.Samples {
    using BizTalkSimple.PropertySchema;
    
    
    [System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.SchemaType(global::Microsoft.XLANGs.BaseTypes.SchemaTypeEnum.Document)]
    [global::Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"Root"})]
    [Microsoft.XLANGs.BaseTypes.Schema(@"http://SimpleSchema", @"Root")]
    [Microsoft.XLANGs.BaseTypes.PropertyAttribute(typeof(global::BizTalkSimple.PropertySchema.Field), XsdType=@"string", XPath=@"/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']")]
    [Microsoft.XLANGs.BaseTypes.SchemaReferenceAttribute(@"BizTalkSimple.PropertySchema.PropertySchema", typeof(global::BizTalkSimple.PropertySchema.PropertySchema))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class SimpleSchema : global::Microsoft.XLANGs.BaseTypes.SchemaBase {
        
        [System.NonSerializedAttribute()]
        private const string _strSchema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<xs:schema xmlns=\"http://SimpleSchema\" xmlns:b=\"http://schemas.microsoft.com/BizTalk/2003\" xmlns:ns0=\"https://BizTalkSimple.PropertySchema\" targetNamespace=\"http://SimpleSchema\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n  <xs:annotation>\n    <xs:appinfo>\n      <b:imports>\n        <b:namespace prefix=\"ns0\" uri=\"https://BizTalkSimple.PropertySchema\" location=\"BizTalkSimple.PropertySchema.PropertySchema\" />" +
            "\n      </b:imports>\n    </xs:appinfo>\n  </xs:annotation>\n  <xs:element name=\"Root\">\n    <xs:annotation>\n      <xs:appinfo>\n        <b:properties>\n          <b:property name=\"ns0:Field\" xpath=\"/*[local-name()=\'Root\' and namespace-uri()=\'http://SimpleSchema\']/*[local-name()=\'Field\' and namespace-uri()=\'\']\" />\n        </b:properties>\n      </xs:appinfo>\n    </xs:annotation>\n    <xs:complexTyp" +
            "e>\n      <xs:sequence>\n        <xs:element name=\"Field\" type=\"xs:string\" />\n      </xs:sequence>\n    </xs:complexType>\n  </xs:element>\n</xs:schema>";

        [System.NonSerializedAttribute()]
        private static object _rawSchema;
        
        public SimpleSchema() {
        }
        
        public override string XmlContent {
            get {
                return _strSchema;
            }
        }
        
        public override string[] RootNodes {
            get {
                string[] _RootElements = new string [1];
                _RootElements[0] = "Root";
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
