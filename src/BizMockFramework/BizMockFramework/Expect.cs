using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using BizMock.Adapter;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.XLANGs.BaseTypes;

namespace BizMock
{
    /// <summary>
    /// What a test expects: messages, files, event log entries, database results. A failed expectation throws an
    /// exception that says what was wrong.
    /// </summary>
    public static class Expect
    {
        /// <summary>
        /// How long (milliseconds) an expectation keeps looking for what it expects.
        /// </summary>
        public static int TIMEOUT = 3000;

        /// <summary>
        /// How long (milliseconds) an expectation of messages waits before it first looks.
        /// </summary>
        public static int DELAY = 0;

        /// <summary>
        /// Exactly one.
        /// </summary>
        public static CountExpectation One
        {
            get { return new CountExpectation(1, true); }
        }

        /// <summary>
        /// count or more.
        /// </summary>
        public static CountExpectation AtLeast(int count)
        {
            // AtLeast(0) is met on the first look.
            return new CountExpectation(count, false);
        }

        public static MessageExpectation Message(BizMockMessage message)
        {
            // The message's parts array itself, not a copy: parts are read from the files now if
            // they were not read yet.
            return new MessageExpectation(message.Parts);
        }

        public static MessageExpectation Message(string file)
        {
            // A file gives a message of a single part.
            return new MessageExpectation(new[] { File.ReadAllText(file) });
        }

        public static EventLogExpectation EventLogSource(string source)
        {
            return EventLogSource(new EventLogArtifact("Application", source));
        }

        public static EventLogExpectation EventLogSource(EventLogArtifact eventLog)
        {
            return new EventLogExpectation(eventLog);
        }

        public static DBExpectation DBResult(string xml)
        {
            return new DBExpectation(xml);
        }

        /// <summary>
        /// Looks, after delay, until what it found is enough or TIMEOUT has passed, and returns what it found last.
        /// </summary>
        internal static T Poll<T>(int delay, Func<T> look, Func<T, bool> enough)
        {
            // The delay is always slept in full, even when what is expected is already there.
            Thread.Sleep(delay);
            // The deadline starts after the delay. For example, with a delay of 1000 and TIMEOUT
            // 3000, looking goes on for up to about 4 seconds in all.
            var until = DateTime.Now.AddMilliseconds(TIMEOUT);
            // It looks at least once, even when TIMEOUT is 0.
            T found = look();
            while (!enough(found) && DateTime.Now < until)
            {
                // With TIMEOUT 3000, this makes about 13 looks.
                Thread.Sleep(250);
                found = look();
            }
            // What was found last is returned even when it is not enough. The caller decides
            // whether that fails.
            return found;
        }

        internal static void Fail(IEnumerable<string> errors)
        {
            // errors is enumerated twice, by Any and by Join, so a lazy sequence runs twice.
            if (errors.Any())
                throw new Exception(string.Join("; ", errors));
        }
    }

    /// <summary>
    /// How many messages or files a test expects: exactly or at least a count.
    /// </summary>
    public class CountExpectation
    {
        private readonly int _count;
        private readonly bool _exactly;

        internal CountExpectation(int count, bool exactly)
        {
            _count = count;
            _exactly = exactly;
        }

        public FileExpectation File
        {
            get { return new FileExpectation(this); }
        }

        /// <summary>
        /// Requests that BizTalk sends at a send port.
        /// </summary>
        public RequestExpectation Request
        {
            get { return new RequestExpectation(this); }
        }

        /// <summary>
        /// Responses that BizTalk returns at a request-response location.
        /// </summary>
        public ResponseExpectation Response
        {
            get { return new ResponseExpectation(this); }
        }

        /// <summary>
        /// Looks for the items, after delay and within TIMEOUT, until there are enough; throws when there are too
        /// few or too many of them.
        /// </summary>
        internal string[] Find(int delay, Func<string[]> look, string what)
        {
            // Looking stops as soon as the count is reached, so items that arrive later are not
            // waited for, even with One.
            var found = Expect.Poll(delay, look, f => f.Length >= _count);
            // For example, AtLeast(2) finding 3 passes. One finding 2 throws "2 messages at X,
            // expected 1".
            if (found.Length < _count || (_exactly && found.Length > _count))
                throw new Exception(string.Format("{0} {1}, expected {2}{3}", found.Length, what, _exactly ? "" : "at least ", _count));
            return found;
        }
    }

    /// <summary>
    /// Files that a test expects in a folder. The files stay.
    /// </summary>
    public class FileExpectation
    {
        private readonly CountExpectation _count;
        /// <summary>
        /// By default, every file in the working directory.
        /// </summary>
        private string _pattern = "*";
        private string _folder = ".";

        internal FileExpectation(CountExpectation count)
        {
            _count = count;
        }

        public FileExpectation Matching(string pattern)
        {
            _pattern = pattern;
            return this;
        }

        public FileExpectation At(string folder)
        {
            _folder = folder;
            return this;
        }

        public void Verify(MessageVerifierBase verifier)
        {
            // Files are looked for with no delay, unlike messages at a port.
            var files = _count.Find(0, () => Directory.GetFiles(_folder, _pattern), string.Format("files matching {0} at {1}", _pattern, _folder));
            // Each error is prefixed with its file's path. The files are not removed.
            Expect.Fail(files.SelectMany(f => verifier.Verify(System.IO.File.ReadAllText(f)).Select(e => f + ": " + e)));
        }
    }

    public class RequestExpectation
    {
        private readonly CountExpectation _count;

        internal RequestExpectation(CountExpectation count)
        {
            _count = count;
        }

        /// <summary>
        /// Send ports include solicit-response ones, whose requests are saved at their address.
        /// </summary>
        public PortExpectation At(SendPortArtifact port)
        {
            return new PortExpectation(_count, port);
        }
    }

    public class ResponseExpectation
    {
        private readonly CountExpectation _count;

        internal ResponseExpectation(CountExpectation count)
        {
            _count = count;
        }

        /// <summary>
        /// Only request-response locations have BizTalk's responses saved at their address.
        /// </summary>
        public PortExpectation At(RequestResponseLocationArtifact location)
        {
            return new PortExpectation(_count, location);
        }
    }

    /// <summary>
    /// Messages that BizTalk sends out at a port. Within TIMEOUT, after DELAY, that many are there, each holds, and
    /// each is then removed.
    /// </summary>
    public class PortExpectation
    {
        private readonly CountExpectation _count;
        private readonly PortArtifact _port;

        internal PortExpectation(CountExpectation count, PortArtifact port)
        {
            _count = count;
            _port = port;
        }

        public void Verify(string text)
        {
            Verify(new TextVerifier(text));
        }

        public void Verify(MessageVerifierBase verifier)
        {
            // These are the messages BizTalk sent out at the port, looked for after DELAY.
            var files = _count.Find(Expect.DELAY, () => BizMockFiles.ControlFiles(_port.Address, false), "messages at " + _port.Name);
            var errors = new List<string>();
            foreach (var ctrl in files)
            {
                var msg = MessageFileHelper.LoadMessage(ctrl, BizMockFiles.Factory);
                // Each error is prefixed with its message's control file name.
                errors.AddRange(MessageVerifier.VerifyParts(Parts(msg), verifier).Select(e => string.Format("{0}: {1}", Path.GetFileName(ctrl), e)));
                // Each message is removed whether it held or not, so the next expectation at this
                // port sees only messages that come later.
                MessageFileHelper.RemoveBizMockMessage(ctrl);
            }
            // Failures are thrown only after every found message is removed.
            Expect.Fail(errors);
        }

        private static List<string> Parts(IBaseMessage msg)
        {
            var parts = new List<string>();
            for (int i = 0; i < msg.PartCount; i++)
            {
                string name;
                var data = msg.GetPartByIndex(i, out name).Data;
                // Rewound so the whole part is read, whatever read the stream before.
                data.Position = 0;
                // StreamReader follows a byte order mark and otherwise reads UTF-8.
                parts.Add(new StreamReader(data).ReadToEnd());
            }
            return parts;
        }
    }

    /// <summary>
    /// A message (a file, or a BizMockMessage's parts) checked as it is or transformed by a map.
    /// </summary>
    public class MessageExpectation
    {
        private IList<string> _parts;

        internal MessageExpectation(IList<string> parts)
        {
            _parts = parts;
        }

        public MessageExpectation TransformedWith(TransformBase map)
        {
            // Only the first part is transformed, and the result replaces all parts. A message of
            // several parts becomes one part.
            _parts = new[] { MapVerifier.Transform(_parts[0], map) };
            return this;
        }

        public void Verify(MessageVerifierBase verifier)
        {
            Expect.Fail(MessageVerifier.VerifyParts(_parts, verifier));
        }
    }

    /// <summary>
    /// An entry that a test expects from an event source, written since the test started.
    /// </summary>
    public class EventLogExpectation
    {
        private readonly EventLogArtifact _eventLog;

        internal EventLogExpectation(EventLogArtifact eventLog)
        {
            _eventLog = eventLog;
        }

        public void Verify(string text)
        {
            Verify(new TextVerifier(text));
        }

        public void Verify(FlatMessageVerifier verifier)
        {
            Verify((MessageVerifierBase)verifier);
        }

        private void Verify(MessageVerifierBase verifier)
        {
            // This passes when any entry shows no error from the verifier, with looking repeated
            // until TIMEOUT.
            if (!Expect.Poll(0, () => Messages().Any(m => verifier.Verify(m).Count == 0), found => found))
                throw new Exception("event not found");
        }

        private IEnumerable<string> Messages()
        {
            // A log that does not exist counts as holding no entries, so looking goes on until
            // TIMEOUT.
            if (!EventLog.Exists(_eventLog.Log))
                return new string[0];
            // ToList reads the entries before the log is disposed. A lazy query would read them
            // afterwards.
            using (var log = new EventLog(_eventLog.Log))
                return log.Entries.Cast<EventLogEntry>()
                    .Where(e => e.Source == _eventLog.Source && e.TimeWritten >= BizMockery.Started)
                    .Select(e => e.Message).ToList();
        }
    }

    /// <summary>
    /// The XML result that a test expects of a query at a database. The provider is named by the app setting
    /// BizMockDbProvider (System.Data.SqlClient when it is not set).
    /// </summary>
    public class DBExpectation
    {
        private readonly string _expected;
        private string _query;

        internal DBExpectation(string expected)
        {
            _expected = expected;
        }

        public DBExpectation ForQuery(string query)
        {
            _query = query;
            return this;
        }

        public void AtDatabase(string connectionString)
        {
            // The value is a provider invariant name registered with DbProviderFactories.
            var factory = DbProviderFactories.GetFactory(ConfigurationManager.AppSettings["BizMockDbProvider"] ?? "System.Data.SqlClient");
            string result;
            using (var connection = factory.CreateConnection())
            {
                connection.ConnectionString = connectionString;
                // The query runs once, with no waiting or retrying, unlike the other expectations.
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = _query;
                    // a large XML result comes split over rows: the rows joined are the result
                    using (var reader = command.ExecuteReader())
                    {
                        var xml = new StringBuilder();
                        while (reader.Read())
                            xml.Append(Convert.ToString(reader.GetValue(0)));
                        result = xml.ToString();
                    }
                }
            }
            // When no rows come back, the result is empty and Parse throws an XmlException.
            if (!XNode.DeepEquals(Normalize(_expected), Normalize(result)))
                throw new Exception(string.Format("database result {0}, expected {1}", result, _expected));
        }

        /// <summary>
        /// The XML without what only its text differs in: white space between elements, empty elements' form.
        /// </summary>
        private static XElement Normalize(string xml)
        {
            // Parse, with its default options, drops white space between elements.
            var root = XElement.Parse(xml);
            // For example, <a></a> becomes <a/>, so it equals an expected <a/>.
            foreach (var element in root.DescendantsAndSelf().Where(e => !e.IsEmpty && !e.Nodes().Any()))
                element.RemoveNodes();
            return root;
        }
    }
}
