namespace BizMock
{
    /// <summary>
    /// An event log and the source whose entries a test expects.
    /// </summary>
    public class EventLogArtifact
    {
        /// <summary>
        /// log is the event log's name. Expect.EventLogSource(string) uses "Application".
        /// </summary>
        public EventLogArtifact(string log, string source)
        {
            Log = log;
            Source = source;
        }

        public string Log { get; private set; }
        public string Source { get; private set; }
    }
}
