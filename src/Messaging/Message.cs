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
        MessageFileHelper.MessagePartInfo[] _msgPartInfo;
        List<ContextProperty> _promotedProperties = new List<ContextProperty>();

        /// <summary>
        /// Initializes a new instance of the Message class from a set of messag file names.
        /// </summary>
        /// <param name="path">Array file names of the message parts</param>
        public Message(params string[] path)
        {
            _msgPartInfo = new MessageFileHelper.MessagePartInfo[path.Length];

            for (int i = 0; i < path.Length; i++)
            {
                _msgPartInfo[i] = new MessageFileHelper.MessagePartInfo()
                {
                    Charset = "UTF-8",
                    ContentType = "text/xml",
                    FileName = path[i]
                };
            }
        }

        /// <summary>
        /// Initializes a new instance of the Message class from a set of message streams.
        /// </summary>
        /// <param name="str">Array of streams containing the message parts</param>
        public Message(params System.IO.Stream[] str)
        {
            _msgPartInfo = new MessageFileHelper.MessagePartInfo[str.Length];

            for (int i = 0; i < str.Length; i++)
            {
                _msgPartInfo[i] = new MessageFileHelper.MessagePartInfo();
                _msgPartInfo[i].Charset = "UTF-8";
                _msgPartInfo[i].ContentType = "text/xml";
                _msgPartInfo[i].Data = str[i];
            }
        }

        /// <summary>
        /// Promotes a message context property.
        /// </summary>
        public void PromoteProperty(string name, string ns, object value, bool promote)
        {
            _promotedProperties.Add(new ContextProperty(name, ns, value, promote));
        }

        /// <summary>
        /// Creates a message from the message parts and the context properties.
        /// </summary>
        /// <param name="msgFactory">Factory used to create the message</param>
        /// <returns>Message instance to send to the system under test</returns>
        public IBaseMessage CreateRequestMessage(IBaseMessageFactory msgFactory)
        {
            IBaseMessage msg = msgFactory.CreateMessage();
            msg.Context = msgFactory.CreateMessageContext();
            msg.AddPart("Body", MessageFileHelper.LoadFromPartContentsFile(_msgPartInfo[0], msgFactory), true);
            for (int i = 1; i < _msgPartInfo.Length; i++)
            {
                var sp = MessageFileHelper.LoadFromPartContentsFile(_msgPartInfo[i], msgFactory);
                msg.AddPart(string.Format("part_{0}", i), sp, false);
            }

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
