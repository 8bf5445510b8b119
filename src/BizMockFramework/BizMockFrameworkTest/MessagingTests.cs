/*
 * Tests how messages are built from files and streams and how they are saved to and loaded from a
 * folder. Each message is built from part files or streams and has its parts, body name and
 * context properties read back. MessageFileHelper writes a message as a control file plus its
 * other files, loads it back from the control file, and removes them all. Every test runs in its
 * own temporary folder, which is created before the test and deleted with all its files
 * afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.Test.BizTalk.PipelineObjects;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BizMock.Tests {

    [TestClass()]
    public class MessagingTests {

        /// <summary>
        /// The namespace of BizTalk system properties, in which InterchangeID is promoted.
        /// </summary>
        const string SystemProperties = "http://schemas.microsoft.com/BizTalk/2003/system-properties";

        private string folder;
        private readonly IBaseMessageFactory factory = new MessageFactory();

        [TestInitialize()]
        public void MyTestInitialize() {
            // A Guid-named folder keeps tests from sharing files; the cleanup deletes it
            // recursively.
            folder = Path.Combine(Path.GetTempPath(), "bizmock-messaging-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [TestCleanup()]
        public void MyTestCleanup() {
            Directory.Delete(folder, true);
        }

        private string WriteFile(string name, string contents) {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, contents);
            return path;
        }

        private static string ReadPart(IBaseMessage msg, int index) {
            string name;
            var part = msg.GetPartByIndex(index, out name);
            // The stream may not be at its start, and ReadToEnd reads only from the current
            // position.
            part.Data.Position = 0;
            return new StreamReader(part.Data).ReadToEnd();
        }

        private string SaveToFolder(IBaseMessage msg) {
            MessageFileHelper.SaveMessage(msg, folder, "Port", "1", "ctx", "msg", "ctrl");
            // SaveMessage names the control file port_ctrl_id.xml, so "Port", "ctrl" and "1" give
            // Port_ctrl_1.xml.
            return Path.Combine(folder, "Port_ctrl_1.xml");
        }

        [TestMethod()]
        public void MessageFromFilesKeepsPartsAndProperties() {
            var m = new Message(WriteFile("a.xml", "<a/>"), WriteFile("b.xml", "<b/>"));
            // The last argument chooses a promoted property (true) or a written one (false), and
            // both are checked below.
            m.PromoteProperty("InterchangeID", SystemProperties, "X", true);
            m.PromoteProperty("Note", "urn:test", "written", false);
            var msg = m.CreateRequestMessage(factory);
            Assert.AreEqual(2, msg.PartCount);
            Assert.AreEqual("<a/>", ReadPart(msg, 0));
            Assert.AreEqual("<b/>", ReadPart(msg, 1));
            // The first part becomes the body, named Body.
            Assert.AreEqual("Body", msg.BodyPartName);
            Assert.IsTrue(msg.Context.IsPromoted("InterchangeID", SystemProperties));
            Assert.IsFalse(msg.Context.IsPromoted("Note", "urn:test"));
            Assert.AreEqual("written", msg.Context.Read("Note", "urn:test"));
        }

        [TestMethod()]
        public void MessageFromStreamsUsesTheStreams() {
            var m = new Message(new MemoryStream(Encoding.UTF8.GetBytes("<s1/>")), new MemoryStream(Encoding.UTF8.GetBytes("<s2/>")));
            var msg = m.CreateRequestMessage(factory);
            Assert.AreEqual("<s1/>", ReadPart(msg, 0));
            Assert.AreEqual("<s2/>", ReadPart(msg, 1));
        }

        [TestMethod()]
        public void SavedMessageLoadsBackWithPartsAndProperties() {
            var m = new Message(WriteFile("a.xml", "<a/>"), WriteFile("b.xml", "<b/>"));
            m.PromoteProperty("InterchangeID", SystemProperties, "X", true);
            m.PromoteProperty("Note", "urn:test", "written", false);
            var ctrl = SaveToFolder(m.CreateRequestMessage(factory));

            var loaded = MessageFileHelper.LoadMessage(ctrl, factory);
            Assert.AreEqual(2, loaded.PartCount);
            Assert.AreEqual("<a/>", ReadPart(loaded, 0));
            Assert.AreEqual("<b/>", ReadPart(loaded, 1));
            Assert.AreEqual("Body", loaded.BodyPartName);
            Assert.AreEqual("X", loaded.Context.Read("InterchangeID", SystemProperties));
            Assert.IsTrue(loaded.Context.IsPromoted("InterchangeID", SystemProperties));
            Assert.AreEqual("written", loaded.Context.Read("Note", "urn:test"));
            Assert.IsFalse(loaded.Context.IsPromoted("Note", "urn:test"));
        }

        [TestMethod()]
        public void SavedStreamLoadsBackAsBody() {
            // A stream saved alone loads back as a one-part message with no context properties.
            MessageFileHelper.SaveMessage(new MemoryStream(Encoding.UTF8.GetBytes("<body/>")), folder, "Port", "2", "ctx", "msg", "ctrl");
            var loaded = MessageFileHelper.LoadMessage(Path.Combine(folder, "Port_ctrl_2.xml"), factory);
            Assert.AreEqual(1, loaded.PartCount);
            Assert.AreEqual("<body/>", ReadPart(loaded, 0));
            Assert.AreEqual(0u, loaded.Context.CountProperties);
        }

        [TestMethod()]
        public void ControlFileWithoutContextLoadsTheBodyFile() {
            var body = WriteFile("body.xml", "<only/>");
            // A control file holding only a MessageLocation element still loads the file it points
            // to as the body.
            var ctrl = WriteFile("ctrl.xml", "<MessageLocation>" + body + "</MessageLocation>");
            var loaded = MessageFileHelper.LoadMessage(ctrl, factory);
            Assert.AreEqual(1, loaded.PartCount);
            Assert.AreEqual("<only/>", ReadPart(loaded, 0));

            // Removing the message also deletes the body file named in its control file.
            MessageFileHelper.RemoveBizMockMessage(ctrl);
            Assert.IsFalse(File.Exists(body));
        }

        [TestMethod()]
        public void LoadFromContentsBuildsOnePartMessages() {
            Assert.AreEqual("<f/>", ReadPart(MessageFileHelper.LoadFromBodyContentsFile(WriteFile("f.xml", "<f/>"), factory), 0));
            Assert.AreEqual("<s/>", ReadPart(MessageFileHelper.LoadFromBodyContentsString("<s/>", factory), 0));
            // A non-ASCII character has to survive the round trip, which checks that the string is
            // encoded and decoded with one encoding.
            Assert.AreEqual("<s>Jos\u00e9</s>", ReadPart(MessageFileHelper.LoadFromBodyContentsString("<s>Jos\u00e9</s>", factory), 0));
            // The part keeps the given ContentType, and its stream is read from the start without
            // a reset.
            var part = MessageFileHelper.LoadFromPartContentsFile(new MessageFileHelper.MessagePartInfo { FileName = WriteFile("p.xml", "<p/>"), Charset = "UTF-8", ContentType = "text/xml" }, factory);
            Assert.AreEqual("text/xml", part.ContentType);
            Assert.AreEqual("<p/>", new StreamReader(part.Data).ReadToEnd());
        }

        [TestMethod()]
        public void RemoveDeletesEveryFileOfTheMessage() {
            var ctrl = SaveToFolder(new Message(WriteFile("a.xml", "<a/>"), WriteFile("b.xml", "<b/>")).CreateRequestMessage(factory));
            // With the source files deleted, only the files written by SaveMessage remain, so an
            // empty folder shows that Remove deleted every one of them.
            File.Delete(Path.Combine(folder, "a.xml"));
            File.Delete(Path.Combine(folder, "b.xml"));
            MessageFileHelper.RemoveBizMockMessage(ctrl);
            Assert.AreEqual(0, Directory.GetFiles(folder).Length);
        }
    }
}
