// Stand-in for BizTalk Server: Microsoft.Test.BizTalk.PipelineObjects.MessageFactory, the message factory for code
// outside the host, over plain in-memory messages, parts and contexts. The host hands the same to adapters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.Test.BizTalk.PipelineObjects
{
    /// <summary>
    /// Builds messages, parts and contexts as plain in-memory lists. A context keeps one entry per
    /// name and namespace, in the order first set, which ReadAt follows. Setting an entry again by
    /// Write, Promote or AddPredicate replaces both its value and its kind. The body of a message
    /// is the first part bearing the name last added with bBody set.
    /// </summary>
    public class MessageFactory : IBaseMessageFactory
    {
        public IBaseMessage CreateMessage() { return new Message(); }

        public IBaseMessageContext CreateMessageContext() { return new MessageContext(); }

        public IBaseMessagePart CreateMessagePart() { return new MessagePart(); }
    }

    internal class MessageContext : IBaseMessageContext
    {
        class Property
        {
            public string Name, Namespace;
            public object Value;
            public ContextPropertyType Type;
        }

        readonly List<Property> _properties = new List<Property>();

        Property Find(string name, string ns)
        {
            return _properties.FirstOrDefault(p => p.Name == name && p.Namespace == ns);
        }

        void Set(string name, string ns, object value, ContextPropertyType type)
        {
            var p = Find(name, ns);
            if (p == null)
                _properties.Add(p = new Property { Name = name, Namespace = ns });
            p.Value = value;
            p.Type = type;
        }

        public uint CountProperties { get { return (uint)_properties.Count; } }

        public object Read(string strName, string strNamespace)
        {
            var p = Find(strName, strNamespace);
            return p == null ? null : p.Value;
        }

        public object ReadAt(int index, out string strName, out string strNamespace)
        {
            var p = _properties[index];
            strName = p.Name;
            strNamespace = p.Namespace;
            return p.Value;
        }

        public void Write(string strName, string strNameSpace, object obj) { Set(strName, strNameSpace, obj, ContextPropertyType.PropWritten); }

        public void Promote(string strName, string strNameSpace, object obj) { Set(strName, strNameSpace, obj, ContextPropertyType.PropPromoted); }

        public void AddPredicate(string strName, string strNameSpace, object obj) { Set(strName, strNameSpace, obj, ContextPropertyType.PropPredicate); }

        public ContextPropertyType GetPropertyType(string strName, string strNameSpace)
        {
            var p = Find(strName, strNameSpace);
            return p == null ? ContextPropertyType.PropWritten : p.Type;
        }

        public bool IsPromoted(string strName, string strNameSpace)
        {
            var p = Find(strName, strNameSpace);
            return p != null && p.Type == ContextPropertyType.PropPromoted;
        }
    }

    internal class MessagePart : IBaseMessagePart
    {
        readonly Guid _id = Guid.NewGuid();

        public Guid PartID { get { return _id; } }
        public string Charset { get; set; }
        public string ContentType { get; set; }
        public Stream Data { get; set; }
    }

    internal class Message : IBaseMessage
    {
        readonly List<KeyValuePair<string, IBaseMessagePart>> _parts = new List<KeyValuePair<string, IBaseMessagePart>>();

        public IBaseMessageContext Context { get; set; }
        public int PartCount { get { return _parts.Count; } }
        public string BodyPartName { get; private set; }

        public IBaseMessagePart BodyPart
        {
            get { return _parts.Where(p => p.Key == BodyPartName).Select(p => p.Value).FirstOrDefault(); }
        }

        public void AddPart(string partName, IBaseMessagePart part, bool bBody)
        {
            _parts.Add(new KeyValuePair<string, IBaseMessagePart>(partName, part));
            if (bBody)
                BodyPartName = partName;
        }

        public IBaseMessagePart GetPartByIndex(int index, out string partName)
        {
            partName = _parts[index].Key;
            return _parts[index].Value;
        }
    }
}
