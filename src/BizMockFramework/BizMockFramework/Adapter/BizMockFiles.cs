using System;
using System.IO;
using System.Linq;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.Test.BizTalk.PipelineObjects;

namespace BizMock.Adapter
{
    /// <summary>
    /// The messages of a port in the BizMock folder: what goes into BizTalk (submitted by a test) and what comes out
    /// of it (saved by the adapter), each with its own file name prefixes.
    /// </summary>
    internal static class BizMockFiles
    {
        /// <summary>
        /// The namespace of BizTalk's system context properties, such as the transport locations.
        /// </summary>
        internal const string SystemProperties = "http://schemas.microsoft.com/BizTalk/2003/system-properties";

        /// <summary>
        /// The prefixes of the context, message and control files, in the order SaveMessage takes
        /// them.
        /// </summary>
        private static readonly string[] Into = { "inctx", "inmsg", "inctrl" };
        /// <summary>
        /// Separate prefixes keep the two directions apart, so the adapter and the tests each read
        /// only the files the other side wrote.
        /// </summary>
        private static readonly string[] OutOf = { "outctx", "outmsg", "outctrl" };

        internal static readonly IBaseMessageFactory Factory = new MessageFactory();

        /// <summary>
        /// Saves a message for the port at address (the BizMock folder and the port's name).
        /// </summary>
        internal static void Save(IBaseMessage msg, string address, bool intoBizTalk)
        {
            var prefixes = intoBizTalk ? Into : OutOf;
            // A new GUID, 32 hex digits with no dashes, keeps each message's files apart from
            // those of every other message at the port.
            MessageFileHelper.SaveMessage(msg, Path.GetDirectoryName(address), Path.GetFileName(address), Guid.NewGuid().ToString("N"), prefixes[0], prefixes[1], prefixes[2]);
        }

        /// <summary>
        /// The control files of the port's messages, oldest first.
        /// </summary>
        internal static string[] ControlFiles(string address, bool intoBizTalk)
        {
            var folder = Path.GetDirectoryName(address);
            if (!Directory.Exists(folder))
                return new string[0];
            // For example, address "...\bizmock\PortA" going into BizTalk gives
            // "PortA_inctrl_*.xml" in the bizmock folder.
            var pattern = string.Format("{0}_{1}_*.xml", Path.GetFileName(address), (intoBizTalk ? Into : OutOf)[2]);
            // Oldest by last write time. Ties keep the order Directory.GetFiles returned.
            return Directory.GetFiles(folder, pattern).OrderBy(File.GetLastWriteTimeUtc).ToArray();
        }

        /// <summary>
        /// Loads and removes the oldest message that went into BizTalk for the port, or null when there is none yet
        /// (or it is still being written).
        /// </summary>
        internal static IBaseMessage Take(string address)
        {
            // One lock for all addresses, so two callers in this process never load and remove the
            // same message.
            lock (Into)
                foreach (var ctrl in ControlFiles(address, true))
                {
                    try
                    {
                        // An IOException or XmlException is taken to mean the message is still
                        // being written. It is skipped for the next one and taken on a later call,
                        // while any other exception propagates.
                        var msg = MessageFileHelper.LoadMessage(ctrl, Factory);
                        MessageFileHelper.RemoveBizMockMessage(ctrl);
                        return msg;
                    }
                    catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException)
                    {
                    }
                }
            return null;
        }
    }
}
