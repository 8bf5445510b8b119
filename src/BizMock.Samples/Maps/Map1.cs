/*
 * Maps a SimpleSchema Root message to a SimpleSchema2 Root message whose Field holds the source
 * Field text in lowercase. The XSLT in _strMap does all the work. It calls a C# function from its
 * own msxsl:script block, so XsltArgumentListContent supplies an empty extension-object list.
 * SourceSchemas and TargetSchemas name the same two schema types that the class attributes
 * reference.
 */
namespace BizMock.Samples {
    using Microsoft.XLANGs.BaseTypes;
    
    
    [SchemaReferenceAttribute(@"BizMock.Samples.SimpleSchema", typeof(global::BizMock.Samples.SimpleSchema))]
    [SchemaReferenceAttribute(@"BizMock.Samples.SimpleSchema2", typeof(global::BizMock.Samples.SimpleSchema2))]
    public sealed class Map1 : Microsoft.XLANGs.BaseTypes.TransformBase {
        
        /// <summary>
        /// The first template hands /s0:Root to the second, which lowercases Field with the
        /// invariant culture and writes it under ns0:Root. For example, Field "HeLLo" becomes
        /// "hello". If Field is missing, string() yields an empty string, so the output Field is
        /// present but empty.
        /// </summary>
        private const string _strMap = @"<?xml version=""1.0"" encoding=""UTF-16""?>
<xsl:stylesheet xmlns:xsl=""http://www.w3.org/1999/XSL/Transform"" xmlns:msxsl=""urn:schemas-microsoft-com:xslt"" xmlns:var=""http://schemas.microsoft.com/BizTalk/2003/var"" exclude-result-prefixes=""msxsl var s0 userCSharp"" version=""1.0"" xmlns:ns0=""http://SimpleSchema2"" xmlns:s0=""http://SimpleSchema"" xmlns:userCSharp=""http://schemas.microsoft.com/BizTalk/2003/userCSharp"">
  <xsl:output omit-xml-declaration=""yes"" method=""xml"" version=""1.0"" />
  <xsl:template match=""/"">
    <xsl:apply-templates select=""/s0:Root"" />
  </xsl:template>
  <xsl:template match=""/s0:Root"">
    <xsl:variable name=""var:v1"" select=""userCSharp:StringLowerCase(string(Field/text()))"" />
    <ns0:Root>
      <Field>
        <xsl:value-of select=""$var:v1"" />
      </Field>
    </ns0:Root>
  </xsl:template>
  <msxsl:script language=""C#"" implements-prefix=""userCSharp""><![CDATA[
public string StringLowerCase(string str)
{
	if (str == null)
	{
		return """";
	}
	return str.ToLower(System.Globalization.CultureInfo.InvariantCulture);
}



]]></msxsl:script>
</xsl:stylesheet>";
        
        private const string _strArgList = "<ExtensionObjects />";
        
        private const string _strSrcSchemasList0 = "BizMock.Samples.SimpleSchema";
        
        private const string _strTrgSchemasList0 = "BizMock.Samples.SimpleSchema2";
        
        public override string XmlContent {
            get {
                return _strMap;
            }
        }
        
        public override string XsltArgumentListContent {
            get {
                return _strArgList;
            }
        }
        
        /// <summary>
        /// Returns a new array on every read, so a caller that changes it does not alter later
        /// results.
        /// </summary>
        public override string[] SourceSchemas {
            get {
                string[] _SrcSchemas = new string [1];
                _SrcSchemas[0] = @"BizMock.Samples.SimpleSchema";
                return _SrcSchemas;
            }
        }
        
        public override string[] TargetSchemas {
            get {
                string[] _TrgSchemas = new string [1];
                _TrgSchemas[0] = @"BizMock.Samples.SimpleSchema2";
                return _TrgSchemas;
            }
        }
    }
}
