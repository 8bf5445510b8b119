// Stand-in for BizTalk Server: Microsoft.XLANGs.BaseTypes, the attributes, enums and base classes that compiled
// BizTalk projects (schemas, maps, message and port types, orchestrations) are made of.
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace Microsoft.XLANGs.BaseTypes
{
    /// <summary>
    /// Enums, attribute classes and abstract base types that compiled schemas, maps, message types
    /// and orchestrations reference; most attributes here keep none of their arguments, and the
    /// base classes add only lazy parsing of a schema's XSD and the building of a map's extension
    /// objects from its argument list.
    /// </summary>
    public enum EXLangSAccess { eInternal, ePublic, ePrivate }

    public enum EXLangSMessageInfo { eNone, eThirdKind }

    public enum EXLangSServiceInfo { eNone }

    public enum EXLangSCallCompensationInfo { eNone }

    [Flags]
    public enum EXLangSParameter { eNone = 0, ePort = 1, eImplements = 2, eUses = 4, eMessage = 8 }

    public enum EXLangPredicateOperator { Equals, NotEquals, LessThan, LessThanEqual, GreaterThan, GreaterThanEqual, Exists }

    public enum Polarity { implements, uses }

    public enum SchemaTypeEnum { Document, Property }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public abstract class XLangsAttributeBase : Attribute { }

    public class ServicePortsAttribute : XLangsAttributeBase
    {
        public ServicePortsAttribute(EXLangSParameter[] flags, Type[] types, string[] names, Type[] bindings) { }
    }

    public class BPELExportableAttribute : XLangsAttributeBase
    {
        public BPELExportableAttribute(bool exportable) { }
    }

    public class ServiceAttribute : XLangsAttributeBase
    {
        public ServiceAttribute(EXLangSAccess access, EXLangSServiceInfo info) { }
    }

    public class ActivationPredicateAttribute : XLangsAttributeBase
    {
        public ActivationPredicateAttribute(int subscription, bool[] grouping, Type[] properties, EXLangPredicateOperator[] operators, object[] values) { }
    }

    public class ServiceCallTreeAttribute : XLangsAttributeBase
    {
        public ServiceCallTreeAttribute(Type[] invoked, Type[] called, Type[] execed) { }
    }

    public class StaticSubscriptionAttribute : XLangsAttributeBase
    {
        public StaticSubscriptionAttribute(int index, string port, string operation, int messageIndex, int correlation, bool activation) { }
    }

    public class DirectBindingAttribute : XLangsAttributeBase { }

    public class LogicalBindingAttribute : XLangsAttributeBase { }

    public class PortAttribute : XLangsAttributeBase
    {
        public PortAttribute(EXLangSParameter flags) { }
    }

    public class CallCompensationAttribute : XLangsAttributeBase
    {
        public CallCompensationAttribute(EXLangSCallCompensationInfo info, string[] a, string[] b) { }
    }

    public class SchemaReferenceAttribute : XLangsAttributeBase
    {
        public SchemaReferenceAttribute(string name, Type type) { }
    }

    public class MessageTypeAttribute : XLangsAttributeBase
    {
        public MessageTypeAttribute(EXLangSAccess access, EXLangSMessageInfo info, string name, Type[] schemas, string[] partNames, Type[] partTypes, int bodyPart, string messageType)
        {
            BodyPart = bodyPart;
            MessageType = messageType;
        }

        public int BodyPart { get; private set; }
        /// <summary>namespace#root of the body part.</summary>
        public string MessageType { get; private set; }
    }

    public class PortTypeAttribute : XLangsAttributeBase
    {
        public PortTypeAttribute(EXLangSAccess access, string name) { }
    }

    public class PortTypeOperationAttribute : XLangsAttributeBase
    {
        public PortTypeOperationAttribute(string name, Type[] messageTypes, string[] faults) { }
    }

    public class SchemaTypeAttribute : XLangsAttributeBase
    {
        public SchemaTypeAttribute(SchemaTypeEnum type) { }
    }

    public class SchemaRootsAttribute : XLangsAttributeBase
    {
        public SchemaRootsAttribute(string[] roots) { }
    }

    public class SchemaAttribute : XLangsAttributeBase
    {
        public SchemaAttribute(string ns, string root) { }
    }

    public class PropertyAttribute : XLangsAttributeBase
    {
        public PropertyAttribute(Type property) { }

        public string XsdType { get; set; }
        public string XPath { get; set; }
    }

    public class PropertyTypeAttribute : XLangsAttributeBase
    {
        public PropertyTypeAttribute(string name, string ns, string xsdType, string clrType) { }
    }

    public class PropertyGuidAttribute : XLangsAttributeBase
    {
        public PropertyGuidAttribute(string guid) { }
    }

    /// <summary>A compiled schema: its XSD text, and that text parsed.</summary>
    [Serializable]
    public abstract class SchemaBase
    {
        public abstract string XmlContent { get; }

        public abstract string[] RootNodes { get; }

        protected abstract object RawSchema { get; set; }

        public XmlSchema Schema
        {
            get
            {
                if (RawSchema == null)
                    using (var reader = new StringReader(XmlContent))
                        RawSchema = XmlSchema.Read(reader, null);
                return (XmlSchema)RawSchema;
            }
        }
    }

    /// <summary>A compiled map: its XSLT text and its extension objects.</summary>
    [Serializable]
    public abstract class TransformBase
    {
        public abstract string XmlContent { get; }
        public abstract string XsltArgumentListContent { get; }
        public abstract string[] SourceSchemas { get; }
        public abstract string[] TargetSchemas { get; }

        /// <summary>The map's extension objects: an instance of each class that XsltArgumentListContent names, under its namespace.</summary>
        public XsltArgumentList TransformArgs
        {
            get
            {
                var args = new XsltArgumentList();
                var list = new XmlDocument();
                list.LoadXml(XsltArgumentListContent);
                foreach (XmlElement ext in list.SelectNodes("/ExtensionObjects/ExtensionObject"))
                    args.AddExtensionObject(ext.GetAttribute("Namespace"), Activator.CreateInstance(Type.GetType(ext.GetAttribute("ClassName") + ", " + ext.GetAttribute("AssemblyName"), true)));
                return args;
            }
        }
    }

    [Serializable]
    public abstract class PropertyBase
    {
        public abstract XmlQualifiedName Name { get; }
        public abstract Type Type { get; }
    }

    [Serializable]
    public abstract class MessageDataPropertyBase : PropertyBase { }

    [Serializable]
    public abstract class MessageContextPropertyBase : PropertyBase { }
}
