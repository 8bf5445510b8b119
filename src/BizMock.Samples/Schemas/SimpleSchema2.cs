namespace BizMock.Samples {
    
    
    [System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.SchemaType(global::Microsoft.XLANGs.BaseTypes.SchemaTypeEnum.Document)]
    [global::Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"Root"})]
    [Microsoft.XLANGs.BaseTypes.Schema(@"http://SimpleSchema2", @"Root")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class SimpleSchema2 : global::Microsoft.XLANGs.BaseTypes.SchemaBase {
        
        [System.NonSerializedAttribute()]
        private const string _strSchema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<xs:schema xmlns=\"http://SimpleSchema2\" xmlns:b=\"http://schemas.microsoft.com/BizTalk/2003\" targetNamespace=\"http://SimpleSchema2\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n  <xs:element name=\"Root\">\n    <xs:complexType>\n      <xs:sequence>\n        <xs:element name=\"Field\" type=\"xs:string\" />\n      </xs:sequence>\n    </xs:complexType>\n  </xs:element>\n</xs:schema>";

        [System.NonSerializedAttribute()]
        private static object _rawSchema;
        
        public SimpleSchema2() {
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
