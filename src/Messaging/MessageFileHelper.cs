/*
 * Writes a BizTalk message to disk as a set of files (one file per part, a context XML file and a
 * control file that points to both), and reads such a set back into an IBaseMessage or deletes it.
 * SaveMessage builds a MessagePartInfo per part, then writes the context file, the part files and,
 * last, the control file. LoadMessage and RemoveBizMockMessage both start from the control file:
 * if its root has a ContextFile attribute, they follow it to the context file and its part list;
 * otherwise the root's text is taken as the path of a single body file. The methods are static and
 * keep no state between calls; the only cached state is the stream inside each MessagePartInfo.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Microsoft.BizTalk.Message.Interop;
using System.Xml.XPath;
using Microsoft.BizTalk.Streaming;
using System.Linq;

namespace BizMock
{
    public class MessageFileHelper
    {
        /// <summary>
        /// Describes one message part: where its content lives and the ID, name, charset, content
        /// type and body flag recorded for it in the context file.
        /// </summary>
        public class MessagePartInfo
        {
            /// <summary>
            /// Backing field for Data; it stays null until a stream is assigned or first loaded
            /// from FileName.
            /// </summary>
            private Stream _data = null;
            
            public string Id
            {
                get;set;
            }

            public string Name
            { 
                get; set; 
            }
            public string FileName
            { 
                get; set; 
            }
            public string Charset
            { 
                get; set; 
            }
            public string ContentType
            { 
                get; set; 
            }
            public bool IsBodyPart
            { 
                get; set; 
            }
            /// <summary>
            /// Lazy on read: if no stream was assigned, the first get copies the file named by
            /// FileName into a VirtualStream and caches it, so later reads return the same stream.
            /// If FileName is null at that point, File.OpenRead throws.
            /// </summary>
            public Stream Data
            {
                get
                {
                    if (_data == null)
                        _data = MessageFileHelper.LoadPartContentsToVirtualStream(FileName);
                    return _data;
                }
                set
                {
                    _data = value;
                }
            }
        }

        #region SaveMessage

        /// <summary>
        /// Saves the inbound message to disk
        /// </summary>
        public static void SaveMessage(Stream msgBody, string destinationFolder, string portName, string messageId, 
            string ctxFileNamePrefix,  string msgFileNamePrefix, string ctrlFileNamePrefix)
        {
            // The raw-stream overload has no part metadata, so it records a single part named
            // "Body" with fixed UTF-8 and text/xml values, using the message ID as the part ID.
            List<MessagePartInfo> msgPartInfo = new List<MessagePartInfo>();

            MessagePartInfo mpi = new MessagePartInfo()
            {
                Id = messageId,
                Name = "Body",
                FileName = string.Format("{0}_{1}_{2}_part{3}.out", portName, msgFileNamePrefix, messageId, 0),
                Charset = "UTF-8",
                ContentType = "text/xml",
                IsBodyPart = true
            };

            msgPartInfo.Add(mpi);

            // With portName "P1", ctrlFileNamePrefix "ctrl" and messageId "42" this gives
            // "P1_ctrl_42.xml"; the context name follows the same pattern. The body above becomes
            // "P1_msg_42_part0.out" when msgFileNamePrefix is "msg".
            string ctrlFilename = string.Format("{0}_{1}_{2}.xml", portName, ctrlFileNamePrefix, messageId);
            string contextFilename = string.Format("{0}_{1}_{2}.xml", portName, ctxFileNamePrefix, messageId);
            string bodyPartFilename = msgPartInfo[0].FileName;

            // NullContext reports zero properties, so the context file gets PropertiesCount "0"
            // and no Property elements, but still lists the part.
            SaveMessageContextFile(new NullContext(), msgPartInfo, destinationFolder, contextFilename);

            SaveMessagePart(msgBody, msgPartInfo[0], destinationFolder);

            // The control file is written only after the context and part files it points to have
            // been written.
            SaveControlFile(destinationFolder, contextFilename, bodyPartFilename, ctrlFilename);
        }

        public static void SaveMessage(IBaseMessage message, string destinationFolder, string portName, string messageId,
            string ctxFileNamePrefix, string msgFileNamePrefix, string ctrlFileNamePrefix)
        {
            List<MessagePartInfo> msgPartInfo = new List<MessagePartInfo>();

            // First pass only collects metadata; part data is copied in a second loop after the
            // context file is written. The index i puts the part's position into the file name, so
            // two parts never share a name.
            for (int i = 0; i < message.PartCount; i++)
            {
                string partName;
                var part = message.GetPartByIndex(i, out partName);

                MessagePartInfo mpi = new MessagePartInfo()
                {
                    Id = part.PartID.ToString(),
                    Name = partName,
                    FileName = string.Format("{0}_{1}_{2}_part{3}.out", portName, msgFileNamePrefix, messageId, i),
                    Charset = part.Charset,
                    ContentType = part.ContentType,
                    IsBodyPart = (partName == message.BodyPartName)
                };

                msgPartInfo.Add(mpi);
            }

            string ctrlFilename = string.Format("{0}_{1}_{2}.xml", portName, ctrlFileNamePrefix, messageId);
            string contextFilename = string.Format("{0}_{1}_{2}.xml", portName, ctxFileNamePrefix, messageId);
            // If no part was marked as body, this is null, and Path.Combine in SaveControlFile
            // then throws ArgumentNullException.
            string bodyPartFilename = msgPartInfo.Where(p => p.IsBodyPart).Select(p => p.FileName).FirstOrDefault();

            SaveMessageContextFile(message.Context, msgPartInfo, destinationFolder, contextFilename);

            for (int i = 0; i < message.PartCount; i++)
            {
                string partName;
                var part = message.GetPartByIndex(i, out partName);
                // msgPartInfo[i] lines up with part i because both loops walk the parts by the
                // same index in the same order.
                SaveMessagePart(part.Data, msgPartInfo[i], destinationFolder);
            }

            SaveControlFile(destinationFolder, contextFilename, bodyPartFilename, ctrlFilename);
        }

        /// <summary>
        /// The control file's root element MessageLocation carries the full context file path as an
        /// attribute and the full body part path as its text; LoadMessage and RemoveBizMockMessage
        /// read exactly these two values back.
        /// </summary>
        private static void SaveControlFile(string destinationFolder, string contextFileName, string bodyPartFileName, string ctrlFileName)
        {
            // Generate the control file, this is a file that will be detected by the File adapter to distinquish between the actual message parts and 
            // the context. This file is also used to specify the location of the body part and the context file.
            string contextPath = Path.Combine(destinationFolder, contextFileName);
            string ctlFileFullPath = Path.Combine(destinationFolder, ctrlFileName);
            string bodyPartFullPath = Path.Combine(destinationFolder, bodyPartFileName);

            using (XmlWriter writer = XmlWriter.Create(ctlFileFullPath))
            {
                if (writer == null)
                    throw new NullReferenceException("Failed to create XmlWriter");

                writer.WriteStartDocument(); // <?xml version="1.0" encoding="utf-8"?>
                writer.WriteStartElement("MessageLocation");
                writer.WriteAttributeString("ContextFile", contextPath);
                writer.WriteString(bodyPartFullPath);
                writer.WriteEndElement();
                writer.Close();
            }
        }

        /// <summary>
        /// Layout: MessageInfo holds ContextInfo (one Property element per context property, then a
        /// PartNames ArrayProperty listing every part name) and PartInfo (one MessagePart per part,
        /// with its full file path).
        /// </summary>
        private static void SaveMessageContextFile(IBaseMessageContext context, IEnumerable<MessagePartInfo> messagePartInfos, string destinationFolder, string contextFileName)
        {
            string pathToContextFile = Path.Combine(destinationFolder, contextFileName);

            XmlWriterSettings xws = new XmlWriterSettings() 
            { 
                Indent = true, 
                IndentChars = "\t", 
                OmitXmlDeclaration = false,
                Encoding = Encoding.UTF8
            };

            using (XmlWriter writer = XmlWriter.Create(pathToContextFile, xws))
            {
                if (writer == null)
                    throw new NullReferenceException("Failed to create XmlWriter");

                writer.WriteStartDocument();
                writer.WriteStartElement("MessageInfo");
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");


                writer.WriteStartElement("ContextInfo");
                // The count is written as an attribute only; LoadMessage does not read it and
                // instead selects every Property element.
                writer.WriteAttributeString("PropertiesCount", context.CountProperties.ToString());
                for (int i = 0; i < context.CountProperties; i++)
                {
                    string name, ns;
                    // ReadAt returns the value and fills in the name and namespace, which are then
                    // used to ask whether that property is promoted.
                    object value = context.ReadAt(i, out name, out ns);
                    var promoted = context.IsPromoted(name, ns);

                    writer.WriteStartElement("Property");
                    writer.WriteAttributeString("Name", name);
                    writer.WriteAttributeString("Namespace", ns);
                    // Values are stored as their ToString text, so on load every property comes
                    // back as a string, whatever its type was.
                    writer.WriteAttributeString("Value", value.ToString());
                    // Lowercased because XmlConvert.ToBoolean, used in LoadMessage, accepts "true"
                    // and "false" but throws FormatException on "True" or "False".
                    writer.WriteAttributeString("Promoted", promoted.ToString().ToLowerInvariant());
                    writer.WriteEndElement();
                }

                // LoadMessage selects only elements named Property, so this PartNames array is
                // written but not restored into the context on load.
                writer.WriteStartElement("ArrayProperty");
                writer.WriteAttributeString("Name", "PartNames");
                writer.WriteAttributeString("Namespace", @"http://schemas.microsoft.com/BizTalk/2003/messageagent-properties");

                foreach (var msgPartInfo in messagePartInfos)
                {
                    writer.WriteStartElement("ArrayElement1");
                    writer.WriteAttributeString("Value", msgPartInfo.Name);
                    writer.WriteEndElement();
                }
                // Closes ArrayProperty; the next call closes ContextInfo so PartInfo becomes its
                // sibling under MessageInfo.
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("PartInfo");
                foreach (var msgPartInfo in messagePartInfos)
                {
                    writer.WriteStartElement("MessagePart");
                    writer.WriteAttributeString("ID", msgPartInfo.Id);
                    writer.WriteAttributeString("Name", msgPartInfo.Name);
                    // Stores the path joined with the destination folder, so RemoveBizMockMessage
                    // can delete the file straight from this value and LoadPart can resolve it.
                    writer.WriteAttributeString("FileName", Path.Combine(destinationFolder, msgPartInfo.FileName));
                    writer.WriteAttributeString("Charset", msgPartInfo.Charset);
                    writer.WriteAttributeString("ContentType", msgPartInfo.ContentType);
                    writer.WriteAttributeString("IsBodyPart", msgPartInfo.IsBodyPart.ToString().ToLowerInvariant());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.Close();
            }
        }

        private static void SaveMessagePart(Stream messagePartDataStream, MessagePartInfo messagePartInfo, string destinationFolder)
        {
            string pathToFile = Path.Combine(destinationFolder, messagePartInfo.FileName);

            // Rewinds so the whole part is written even if the stream was already read; this
            // requires a seekable stream.
            messagePartDataStream.Position = 0;
            // FileMode.CreateNew throws IOException if the file already exists, so saving the same
            // port, prefix, message ID and part index twice into one folder fails rather than
            // overwriting.
            using (FileStream fs = new FileStream(pathToFile, FileMode.CreateNew))
            {
                int numBytesRead;
                byte[] buffer = new byte[8192];
                // Copies in 8 KB chunks until Read returns 0, so a part of any size is written
                // without buffering it whole.
                while ((numBytesRead = messagePartDataStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fs.Write(buffer, 0, numBytesRead);
                }
                fs.Close();
            }
        }

        #endregion SaveMessage

        #region LoadMessage

        /// <summary>
        /// Loads a message from a message body file
        /// </summary>
        public static IBaseMessage LoadFromBodyContentsFile(string bodyFileFullPath, IBaseMessageFactory messageFactory)
        {
            IBaseMessage msg = messageFactory.CreateMessage();
            msg.Context = messageFactory.CreateMessageContext();

            IBaseMessagePart msgPart = messageFactory.CreateMessagePart();
            // The body gets no charset or content type; only its data is set.
            msgPart.Data = LoadPartContentsToVirtualStream(bodyFileFullPath);
            msg.AddPart("Body", msgPart, true);

            return msg;
        }

        /// <summary>
        /// Loads a message from a message body string
        /// </summary>
        public static IBaseMessage LoadFromBodyContentsString(string message, IBaseMessageFactory messageFactory)
        {
            IBaseMessage msg = messageFactory.CreateMessage();
            msg.Context = messageFactory.CreateMessageContext();

            IBaseMessagePart msgPart = messageFactory.CreateMessagePart();

            // GetBytes writes no byte order mark, so the stream holds just the encoded text,
            // already at position 0.
            byte[] byteArray = Encoding.UTF8.GetBytes(message);
            MemoryStream stream = new MemoryStream(byteArray);
            stream.Position = 0;

            msgPart.Data = stream;
            msg.AddPart("Body", msgPart, true);

            return msg;
        }

        /// <summary>
        /// Reads a message part from disk
        /// </summary>
        public static IBaseMessagePart LoadFromPartContentsFile(MessageFileHelper.MessagePartInfo msgPartInfo, IBaseMessageFactory messageFactory)
        {
            IBaseMessagePart msgPart = messageFactory.CreateMessagePart();
            msgPart.ContentType = msgPartInfo.ContentType;
            msgPart.Charset = msgPartInfo.Charset;
            // Reading Data may load the part file from disk at this point if no stream was
            // assigned to the MessagePartInfo.
            msgPart.Data = msgPartInfo.Data;

            return msgPart;
        }

        /// <summary>
        /// Loads a message previously saved by the MessageFileHelper.SaveMessage() method
        /// </summary>
        public static IBaseMessage LoadMessage(string ctrlFileFullPath, IBaseMessageFactory messageFactory)
        {
            XmlDocument xDoc = new XmlDocument();
            // A null resolver keeps the loader from fetching any external resource the control
            // file refers to.
            xDoc.XmlResolver = null;
            xDoc.Load(ctrlFileFullPath);

            IBaseMessage msg = messageFactory.CreateMessage();
            IBaseMessageContext context = messageFactory.CreateMessageContext();

            msg.Context = context;

            // The presence of the ContextFile attribute decides the format: with it, properties
            // and parts come from the context file; without it, the control file names one body
            // file.
            XmlNode contextFileNode = xDoc.SelectSingleNode("MessageLocation/@ContextFile");
            if (contextFileNode != null)
            {
                string contextFileFullPath = contextFileNode.InnerText;

                XPathDocument doc;
                using (XmlReader reader = XmlReader.Create(contextFileFullPath))
                {
                    doc = new XPathDocument(reader);
                }
                XPathNavigator navigator = doc.CreateNavigator();

                // The descendant axis matches Property elements at any depth; ArrayProperty and
                // ArrayElement1 elements have other names and are skipped.
                XPathNodeIterator contextProperties = navigator.Select("//Property");
                foreach (XPathNavigator contextPropertyNode in contextProperties)
                {

                    string name = contextPropertyNode.GetAttribute("Name", string.Empty);
                    string ns = contextPropertyNode.GetAttribute("Namespace", string.Empty);
                    string value = contextPropertyNode.GetAttribute("Value", string.Empty);
                    bool promoted = XmlConvert.ToBoolean(contextPropertyNode.GetAttribute("Promoted", string.Empty));

                    if (promoted)
                    {
                        // Each restored value is the attribute string, so a property saved from a
                        // numeric or other typed value is promoted or written back as text.
                        context.Promote(name, ns, value);
                    }
                    else
                    {
                        context.Write(name, ns, value);
                    }
                }

                // Parts are added in document order, which is the order SaveMessage recorded them
                // in.
                XPathNodeIterator messageParts = navigator.Select("//MessagePart");
                foreach (XPathNavigator node in messageParts)
                {
                    LoadPart(msg, node, messageFactory, contextFileFullPath);
                }
            }
            else
            {
                // Without a ContextFile attribute the element text is the body path; a control
                // file with no MessageLocation element makes SelectSingleNode return null, and
                // reading InnerText then throws NullReferenceException.
                string bodyPartFile = xDoc.SelectSingleNode("MessageLocation").InnerText;

                IBaseMessagePart msgPart = messageFactory.CreateMessagePart();
                msgPart.Data = LoadPartContentsToVirtualStream(bodyPartFile);
                msg.AddPart("Body", msgPart, true);
            }

            return msg;
        }

        private static void LoadPart(IBaseMessage msg, XPathNavigator node, IBaseMessageFactory messageFactory, string contextFileFullPath)
        {
            string name = node.GetAttribute("Name", string.Empty);
            string fileName = node.GetAttribute("FileName", string.Empty);
            string bodyPart = node.GetAttribute("IsBodyPart", string.Empty);
            bool isBodyPart;

            // A missing or empty IsBodyPart attribute counts as true, so in a context file without
            // the attribute every part is added with the body flag set.
            if (!string.IsNullOrEmpty(bodyPart))
            {
                isBodyPart = XmlConvert.ToBoolean(bodyPart);
            }
            else
            {
                isBodyPart = true;
            }

            XmlResolver xmlResolver = new XmlUrlResolver();
            IBaseMessagePart msgPart = messageFactory.CreateMessagePart();
            // The part's FileName is resolved against the context file's location: a relative name
            // such as "a.out" next to a context file in folder D becomes D\a.out, while an
            // absolute path, as SaveMessage writes, resolves to itself.
            string path = xmlResolver.ResolveUri(new Uri(contextFileFullPath), fileName).LocalPath;
            msgPart.Data = LoadPartContentsToVirtualStream(path);
            msgPart.Charset = node.GetAttribute("Charset", string.Empty);
            msgPart.ContentType = node.GetAttribute("ContentType", string.Empty);


            msg.AddPart(name, msgPart, isBodyPart);
        }

        /// <summary>
        /// Copies the whole file into a VirtualStream and closes the file, so the returned stream
        /// no longer depends on the file staying on disk.
        /// </summary>
        private static VirtualStream LoadPartContentsToVirtualStream(string partContentsFullPath)
        {
            VirtualStream vs = new VirtualStream();
            using (FileStream fs = File.OpenRead(partContentsFullPath))
            {
                int numBytesRead = 0;
                byte[] buffer = new byte[8192];

                while ((numBytesRead = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    vs.Write(buffer, 0, numBytesRead);
                }
            }
            // Rewinds after writing so whoever reads the part starts at the first byte instead of
            // at the end.
            vs.Position = 0;

            return vs;
        }

        /// <summary>
        /// Removes all trace of a message that was saved using the MessageFileHelper.SaveMessage() method
        /// </summary>
        public static void RemoveBizMockMessage(string ctrlFile)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(ctrlFile);

            XmlNode contextFileNode = xDoc.SelectSingleNode("MessageLocation/@ContextFile");
            if (contextFileNode != null)
            {
                string contextFile = contextFileNode.InnerText;

                XmlDocument contextDoc = new XmlDocument();
                contextDoc.XmlResolver = null;
                contextDoc.Load(contextFile);

                // These are the full paths written by SaveMessageContextFile; a relative FileName
                // here would be resolved against the process's current directory by File.Delete,
                // not against the context file.
                var filesToDelete = contextDoc.SelectNodes("/MessageInfo/PartInfo/MessagePart/@FileName").Cast<XmlNode>().Select(fn => fn.InnerText);

                foreach (var file in filesToDelete)
                {
                    // File.Delete does not throw when the file is already missing, so a partly
                    // removed set can be removed again.
                    File.Delete(file);
                }

                // Part files are removed first and the control file last, since the control file
                // is the entry point that leads to the others.
                File.Delete(contextFile);
                File.Delete(ctrlFile);
            }
            else
            {
                // Control file in the no-context format: its text is the single body file to
                // delete.
                string filePath = xDoc.SelectSingleNode("MessageLocation").InnerText;
                File.Delete(filePath);
                File.Delete(ctrlFile);
            }
        }

        #endregion LoadMessage

        #region Private Internal Classes

        /// <summary>
        /// Stands in for a context that has no properties so the stream overload of SaveMessage can
        /// reuse SaveMessageContextFile. That method only uses CountProperties, ReadAt and
        /// IsPromoted, and with a count of zero the loop never calls ReadAt or IsPromoted.
        /// </summary>
        internal class NullContext : IBaseMessageContext, IBasePropertyBag
        {
            public void AddPredicate(string strName, string strNameSpace, object obj)
            {
                throw new NotImplementedException();
            }

            public uint CountProperties
            {
                get { return 0; }
            }

            public ContextPropertyType GetPropertyType(string strName, string strNameSpace)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Returns false instead of throwing, so any caller checking promotion on this context
            /// gets a plain answer.
            /// </summary>
            public bool IsPromoted(string strName, string strNameSpace)
            {
                return false;
            }

            public void Promote(string strName, string strNameSpace, object obj)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Returns null for any name, which matches a context with no properties.
            /// </summary>
            public object Read(string strName, string strNamespace)
            {
                return null;
            }

            public object ReadAt(int index, out string strName, out string strNamespace)
            {
                throw new NotImplementedException();
            }

            public void Write(string strName, string strNameSpace, object obj)
            {
                throw new NotImplementedException();
            }
        }
        #endregion Private Internal Classes
    }
}
