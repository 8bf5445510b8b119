// Stand-in for BizTalk Server: Microsoft.XLANGs.RuntimeTypes, the tracking data that orchestrations hand to the
// tracker. The stand-in takes it and drops it.
using System;
using System.Collections;

namespace Microsoft.XLANGs.RuntimeTypes
{
    [Flags]
    public enum Operation
    {
        Start = 1, End = 2, Body = 4, Receive = 8, Send = 16, Construct = 32, While = 64, WhileBody = 128,
        Expression = 256, Scope = 512, Decide = 1024, DecideBranch = 2048, Call = 4096
    }

    [Serializable]
    public class Location
    {
        public Location(int index, string shapeId, int scope, bool start) { }
    }

    [Serializable]
    public class EventData
    {
        public EventData(Operation operation) { }

        public ArrayList Messages { get; } = new ArrayList();
        public string PortName { get; set; }
    }
}
