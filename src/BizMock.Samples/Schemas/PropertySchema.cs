namespace BizTalkSimple.PropertySchema {
    [System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.SchemaType(global::Microsoft.XLANGs.BaseTypes.SchemaTypeEnum.Property)]
    [global::Microsoft.XLANGs.BaseTypes.SchemaRoots(new string[] {@"Property1", @"Field"})]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class PropertySchema : global::Microsoft.XLANGs.BaseTypes.SchemaBase {
        
        [System.NonSerializedAttribute()]
        private const string _strSchema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<xs:schema xmlns=""http://BizTalkSimple.PropertySchema"" xmlns:b=""http://schemas.microsoft.com/BizTalk/2003"" targetNamespace=""https://BizTalkSimple.PropertySchema"" xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:annotation>
    <xs:appinfo>
      <b:schemaInfo schema_type=""property"" xmlns:b=""http://schemas.microsoft.com/BizTalk/2003"" />
    </xs:appinfo>
  </xs:annotation>
  <xs:element name=""Property1"" type=""xs:string"">
    <xs:annotation>
      <xs:appinfo>
        <b:fieldInfo propertyGuid=""f166c83b-199a-4e69-b5d3-5323fcb13879"" />
      </xs:appinfo>
    </xs:annotation>
  </xs:element>
  <xs:element name=""Field"" type=""xs:string"">
    <xs:annotation>
      <xs:appinfo>
        <b:fieldInfo propertyGuid=""b3687e13-3b17-4454-8b73-b5a3fa92cfd3"" />
      </xs:appinfo>
    </xs:annotation>
  </xs:element>
</xs:schema>";

        [System.NonSerializedAttribute()]
        private static object _rawSchema;
        
        public PropertySchema() {
        }
        
        public override string XmlContent {
            get {
                return _strSchema;
            }
        }
        
        public override string[] RootNodes {
            get {
                string[] _RootElements = new string [2];
                _RootElements[0] = "Property1";
                _RootElements[1] = "Field";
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

    [System.SerializableAttribute()]
    [Microsoft.XLANGs.BaseTypes.PropertyType("Property1", @"https://BizTalkSimple.PropertySchema", "string", "System.String")]
    [Microsoft.XLANGs.BaseTypes.PropertyGuid("f166c83b-199a-4e69-b5d3-5323fcb13879")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Property1 : global::Microsoft.XLANGs.BaseTypes.MessageDataPropertyBase {
        
        [System.NonSerializedAttribute()]
        private static global::System.Xml.XmlQualifiedName _QName = new global::System.Xml.XmlQualifiedName("Property1", "https://BizTalkSimple.PropertySchema");
        
        private static string PropertyValueType {
            get {
                throw new System.NotSupportedException();
            }
        }
        
        public override System.Xml.XmlQualifiedName Name {
            get {
                return _QName;
            }
        }
        
        public override System.Type Type {
            get {
                return typeof(string);
            }
        }
    }
    
    [System.SerializableAttribute()]
    [Microsoft.XLANGs.BaseTypes.PropertyType("Field", @"https://BizTalkSimple.PropertySchema", "string", "System.String")]
    [Microsoft.XLANGs.BaseTypes.PropertyGuid("b3687e13-3b17-4454-8b73-b5a3fa92cfd3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.BizTalk.Schema.Compiler", "3.0.1.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Field : global::Microsoft.XLANGs.BaseTypes.MessageDataPropertyBase {
        
        [System.NonSerializedAttribute()]
        private static global::System.Xml.XmlQualifiedName _QName = new global::System.Xml.XmlQualifiedName("Field", "https://BizTalkSimple.PropertySchema");
        
        private static string PropertyValueType {
            get {
                throw new System.NotSupportedException();
            }
        }
        
        public override System.Xml.XmlQualifiedName Name {
            get {
                return _QName;
            }
        }
        
        public override System.Type Type {
            get {
                return typeof(string);
            }
        }
    }
}
