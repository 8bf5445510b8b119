// Stand-in for BizTalk Server: the BTS system properties that BizMock and its samples use.
using System;
using System.Xml;
using Microsoft.XLANGs.BaseTypes;

namespace BTS
{
    /// <summary>
    /// Each property takes its class name in SystemNamespace, with a string value.
    /// </summary>
    [Serializable]
    public abstract class SystemProperty : MessageContextPropertyBase
    {
        public const string SystemNamespace = "http://schemas.microsoft.com/BizTalk/2003/system-properties";

        public override XmlQualifiedName Name { get { return new XmlQualifiedName(GetType().Name, SystemNamespace); } }

        public override Type Type { get { return typeof(string); } }
    }

    [Serializable]
    public sealed class InterchangeID : SystemProperty { }

    [Serializable]
    public sealed class MessageType : SystemProperty { }

    [Serializable]
    public sealed class ReceivePortName : SystemProperty { }
}
