using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.BizTalk.Message.Interop;

namespace BizMock
{
    /// <summary>
    /// Represents an inbound BizTalk Server message.
    /// </summary>
    public sealed class Message
    {
        /// <summary>
        /// Entry 0 always becomes the body part named "Body"; later entries become non-body parts
        /// named part_1, part_2 and so on.
        /// </summary>
        MessageFileHelper.MessagePartInfo[] _msgPartInfo;
        /// <summary>
        /// Holds written properties as well as promoted ones; they are applied in insertion order
        /// and duplicates are kept.
        /// </summary>
        List<ContextProperty> _promotedProperties = new List<ContextProperty>();

        /// <summary>
        /// Initializes a new instance of the Message class from a set of message file names.
        /// </summary>
        /// <param name="paths">Array file names of the message parts</param>
        public Message(params string[] paths)
        {
            // Every part is labelled UTF-8 text/xml. Files are not opened here:
            // MessagePartInfo.Data loads on first read, so a missing file fails only in
            // CreateRequestMessage.
            _msgPartInfo = new MessageFileHelper.MessagePartInfo[paths.Length];

            for (int i = 0; i < paths.Length; i++)
            {
                _msgPartInfo[i] = new MessageFileHelper.MessagePartInfo()
                {
                    Charset = "UTF-8",
                    ContentType = "text/xml",
                    FileName = paths[i]
                };
            }
        }

        /// <summary>
        /// Initializes a new instance of the Message class from a set of message streams.
        /// </summary>
        /// <param name="streams">Array of streams containing the message parts</param>
        public Message(params System.IO.Stream[] streams)
        {
            // The given streams become the part data as they are, with no rewinding here.
            _msgPartInfo = new MessageFileHelper.MessagePartInfo[streams.Length];

            for (int i = 0; i < streams.Length; i++)
            {
                _msgPartInfo[i] = new MessageFileHelper.MessagePartInfo();
                _msgPartInfo[i].Charset = "UTF-8";
                _msgPartInfo[i].ContentType = "text/xml";
                _msgPartInfo[i].Data = streams[i];
            }
        }

        /// <summary>
        /// Promotes a message context property.
        /// </summary>
        public void PromoteProperty(string name, string ns, object value, bool promote)
        {
            // With promote false the property is still kept and later written to the context
            // instead of promoted.
            _promotedProperties.Add(new ContextProperty(name, ns, value, promote));
        }

        /// <summary>
        /// Creates a message from the message parts and the context properties.
        /// </summary>
        /// <param name="msgFactory">Factory used to create the message</param>
        /// <returns>Message instance to send to the system under test</returns>
        public IBaseMessage CreateRequestMessage(IBaseMessageFactory msgFactory)
        {
            // Needs at least one part; with no paths or streams, index 0 does not exist and this
            // throws.
            IBaseMessage msg = msgFactory.CreateMessage();
            msg.Context = msgFactory.CreateMessageContext();
            msg.AddPart("Body", MessageFileHelper.LoadFromPartContentsFile(_msgPartInfo[0], msgFactory), true);
            for (int i = 1; i < _msgPartInfo.Length; i++)
            {
                var part = MessageFileHelper.LoadFromPartContentsFile(_msgPartInfo[i], msgFactory);
                // For example, three paths give parts Body, part_1 and part_2.
                msg.AddPart(string.Format("part_{0}", i), part, false);
            }

            // Properties go into the context only after all parts have been added.
            foreach (var prop in _promotedProperties)
            {
                if (prop.Promote)
                    msg.Context.Promote(prop.Name, prop.Namespace, prop.Value);
                else
                    msg.Context.Write(prop.Name, prop.Namespace, prop.Value);
            }

            return msg;
        }
    }
}
