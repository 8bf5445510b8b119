using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace BizMock
{
    /// <summary>
    /// A message for a test: one file a part, with properties to promote. The files are read when the message is
    /// used, and changes to the parts stay in memory.
    /// </summary>
    public class BizMockMessage
    {
        private readonly string[] _files;
        private string[] _parts;
        private readonly List<ContextProperty> _properties = new List<ContextProperty>();

        public BizMockMessage(params string[] files)
        {
            // Only the paths are kept. Missing files throw when Parts is first used, not here.
            _files = files;
        }

        /// <summary>
        /// The contents of each part.
        /// </summary>
        internal string[] Parts
        {
            get
            {
                // Each file is read once. Later changes to it on disk are not seen, and edits made
                // through FindXmlNodeAndReplace are not overwritten.
                if (_parts == null)
                    _parts = _files.Select(File.ReadAllText).ToArray();
                return _parts;
            }
        }

        /// <summary>
        /// Replaces the value of the node that the xpath selects in a part.
        /// </summary>
        public void FindXmlNodeAndReplace(int part, string xpath, string value)
        {
            var doc = new XmlDocument();
            // The part must be well-formed XML. An index out of range throws.
            doc.LoadXml(Parts[part]);
            var node = doc.SelectSingleNode(xpath);
            if (node == null)
                throw new XmlException(string.Format("{0} not found in part {1}", xpath, part));
            node.InnerText = value;
            // The write stays because Parts returns the cached array itself.
            Parts[part] = doc.OuterXml;
        }

        /// <summary>
        /// Promotes a property into the message's context when it is submitted.
        /// </summary>
        public void Promote(string name, string ns, object value)
        {
            // One value per name and namespace: the last Promote wins.
            _properties.RemoveAll(p => p.Name == name && p.Namespace == ns);
            _properties.Add(new ContextProperty(name, ns, value, true));
        }

        internal Message ToMessage()
        {
            // Each part is encoded as UTF-8 into a stream of its own, in the order of the files.
            var msg = new Message(Parts.Select(p => (Stream)new MemoryStream(Encoding.UTF8.GetBytes(p))).ToArray());
            foreach (var p in _properties)
                msg.PromoteProperty(p.Name, p.Namespace, p.Value, p.Promote);
            return msg;
        }
    }
}
