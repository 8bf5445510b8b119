// Stand-in for BizTalk Server: Microsoft.BizTalk.Message.Interop and Microsoft.BizTalk.Streaming,
// only the members that BizMock calls.
using System;
using System.IO;

namespace Microsoft.BizTalk.Message.Interop
{
    /// <summary>
    /// Declares the interfaces through which messages, their parts and their property contexts are
    /// built and read, each of them made by an IBaseMessageFactory.
    /// </summary>
    public enum ContextPropertyType
    {
        PropWritten = 0,
        PropPromoted = 1,
        PropPredicate = 2
    }

    public interface IBasePropertyBag
    {
        uint CountProperties { get; }
        object Read(string strName, string strNamespace);
        object ReadAt(int index, out string strName, out string strNamespace);
        void Write(string strName, string strNameSpace, object obj);
    }

    public interface IBaseMessageContext : IBasePropertyBag
    {
        void AddPredicate(string strName, string strNameSpace, object obj);
        ContextPropertyType GetPropertyType(string strName, string strNameSpace);
        bool IsPromoted(string strName, string strNameSpace);
        void Promote(string strName, string strNameSpace, object obj);
    }

    public interface IBaseMessagePart
    {
        Guid PartID { get; }
        string Charset { get; set; }
        string ContentType { get; set; }
        Stream Data { get; set; }
    }

    public interface IBaseMessage
    {
        IBaseMessageContext Context { get; set; }
        int PartCount { get; }
        string BodyPartName { get; }
        IBaseMessagePart BodyPart { get; }
        void AddPart(string partName, IBaseMessagePart part, bool bBody);
        IBaseMessagePart GetPartByIndex(int index, out string partName);
    }

    public interface IBaseMessageFactory
    {
        IBaseMessage CreateMessage();
        IBaseMessageContext CreateMessageContext();
        IBaseMessagePart CreateMessagePart();
    }
}

namespace Microsoft.BizTalk.Streaming
{
    /// <summary>A stream that keeps its contents (in memory in this stand-in).</summary>
    public class VirtualStream : MemoryStream
    {
    }
}
