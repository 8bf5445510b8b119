/*
 * Tests the verifiers, message helpers and expectations through what each reports on passing and
 * failing input. FrameworkTests checks messages, files, event log entries and query results
 * against deployed sample files. PortTests starts orchestrations and reads what reaches BizMock
 * ports. Each test calls BizMockery.Reset(true) and sets Expect.TIMEOUT and Expect.DELAY first, so
 * leftovers of one test never reach the next. A failure is checked through Fails, which returns
 * the thrown message so that its text can be matched.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.IO;
using BizMock.Samples;
using Microsoft.XLANGs.BaseTypes;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BizMock.Tests {

    /// <summary>
    /// The rules and error paths of the checks that Tests.cs runs.
    /// </summary>
    [TestClass()]
    [DeploymentItem("MessageInstances")]
    public class FrameworkTests {

        /// <summary>
        /// Both paths match the root by local name and namespace, and Field with an empty
        /// namespace, because Field is an unqualified child of the root.
        /// </summary>
        const string SimpleField = "/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']";
        const string Simple2Field = "/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']";
        const string Database = "Host=localhost;Database=bizmocktestdb;Username=bizmock;Password=bizmock";

        /// <summary>
        /// Expect.DELAY is set to 0 here, unlike the PortTests setup, because these checks read
        /// files that are already in place.
        /// </summary>
        [TestInitialize()]
        public void MyTestInitialize() {
            BizMockery.Reset(true);
            Expect.TIMEOUT = 1000;
            Expect.DELAY = 0;
        }

        /// <summary>
        /// A verifier that is both a MessageVerifierBase and an IMultiPartVerifier, so VerifyParts
        /// gives part i to Verifiers[i] rather than checking only part 0.
        /// </summary>
        private class PartsVerifier : MessageVerifierBase, IMultiPartVerifier {
            public MessageVerifierBase[] Verifiers { get; set; }
        }

        private static XmlMessageVerifierArtifact Verifier(SchemaBase schema, string xpath, string value) {
            var vrf = new XmlMessageVerifierArtifact { Schema = schema.Schema };
            vrf.ExpectedValue(xpath, value);
            return vrf;
        }

        /// <summary>A map whose functoid calls a class of another assembly, through the map's extension objects.</summary>
        public sealed class LowerCaseScriptMap : TransformBase {
            public override string XmlContent => @"<xsl:stylesheet xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:s0='http://SimpleSchema' xmlns:ns0='http://SimpleSchema2' xmlns:ScriptNS0='http://schemas.microsoft.com/BizTalk/2003/ScriptNS0' exclude-result-prefixes='s0 ScriptNS0' version='1.0'>
  <xsl:template match='/s0:Root'><ns0:Root><Field><xsl:value-of select='ScriptNS0:Lower(string(Field/text()))' /></Field></ns0:Root></xsl:template>
</xsl:stylesheet>";
            /// <summary>
            /// ClassName uses the CLR name of a nested type, Outer+Inner, so renaming or moving
            /// LowerCaseFunctoid also means changing this string.
            /// </summary>
            public override string XsltArgumentListContent => "<ExtensionObjects><ExtensionObject Namespace='http://schemas.microsoft.com/BizTalk/2003/ScriptNS0' AssemblyName='BizMock.Tests' ClassName='BizMock.Tests.FrameworkTests+LowerCaseFunctoid' /></ExtensionObjects>";
            public override string[] SourceSchemas => new[] { "BizMock.Samples.SimpleSchema" };
            public override string[] TargetSchemas => new[] { "BizMock.Samples.SimpleSchema2" };
        }

        public class LowerCaseFunctoid {
            public string Lower(string text) { return text.ToLowerInvariant(); }
        }

        /// <summary>
        /// Assert.Fail is outside the try, so its exception reaches the test runner instead of
        /// being returned as a message; the final return only satisfies the compiler.
        /// </summary>
        internal static string Fails(Action action) {
            try {
                action();
            } catch (Exception ex) {
                return ex.Message;
            }
            Assert.Fail("no failure reported");
            return null;
        }

        [TestMethod]
        public void XmlVerifierReportsWrongValuesAndCounts() {
            // simpleschema_input.xml holds one Field whose value is X and which has no child
            // elements, so value X, count 1, child count 0 and list [X] all hold.
            var vrf = Verifier(new SimpleSchema(), SimpleField, "X");
            vrf.ExpectedCount(SimpleField, 1);
            vrf.ExpectedChildCount(SimpleField, 0);
            vrf.ExpectedValueList(SimpleField, "X");
            Assert.IsTrue(MessageVerifier.Verify("simpleschema_input.xml", vrf));
            // ExpectedValue reports a wrong value as "xpath: 'found', expected 'wanted'", so the
            // failure text holds 'X', expected 'Z'.
            StringAssert.Contains(Fails(() => Expect.Message(new BizMockMessage("simpleschema_input.xml")).Verify(Verifier(new SimpleSchema(), SimpleField, "Z"))), "'X', expected 'Z'");
            var count = new XmlMessageVerifierArtifact();
            count.ExpectedCount(SimpleField, 2);
            Assert.IsFalse(MessageVerifier.Verify("simpleschema_input.xml", count));
            var children = new XmlMessageVerifierArtifact();
            // Field has no element children, so this reports "0 children, expected 1".
            children.ExpectedChildCount(SimpleField, 1);
            Assert.IsFalse(MessageVerifier.Verify("simpleschema_input.xml", children));
            var list = new XmlMessageVerifierArtifact();
            // Select finds one node, and [X] is not SequenceEqual to [X, X], because the order and
            // the count must both match.
            list.ExpectedValueList(SimpleField, "X", "X");
            Assert.IsFalse(MessageVerifier.Verify("simpleschema_input.xml", list));
        }

        [TestMethod]
        public void SchemaRejectsAMessageOfAnotherType() {
            // The root of simpleschema2_input.xml lies in another namespace. The error comes
            // either from the validation callback or from the Validity check, and both begin with
            // "schema".
            StringAssert.Contains(Fails(() => Expect.Message("simpleschema2_input.xml").Verify(new XmlMessageVerifierArtifact { Schema = new SimpleSchema().Schema })), "schema");
        }

        [TestMethod]
        public void MultiPartVerifierChecksEachPartWithItsVerifier() {
            var vrf = new PartsVerifier { Verifiers = new MessageVerifierBase[] { Verifier(new SimpleSchema(), SimpleField, "X"), Verifier(new SimpleSchema2(), Simple2Field, "Y") } };
            Expect.Message(new BizMockMessage("simpleschema_input.xml", "simpleschema2_input.xml")).Verify(vrf);
            // Swapping the files puts the second schema's message in part 0, and VerifyParts
            // prefixes its errors with "part 0: ".
            StringAssert.Contains(Fails(() => Expect.Message(new BizMockMessage("simpleschema2_input.xml", "simpleschema_input.xml")).Verify(vrf)), "part 0");
        }

        [TestMethod]
        public void FlatVerifierReportsAPatternThatDoesNotMatch() {
            var vrf = new FlatMessageVerifier();
            // Regex.IsMatch is unanchored and the dot matches any character, so the pattern can
            // match anywhere in the file. ^Bye fails unless the file starts with Bye.
            vrf.Match("Hello W.rld");
            Assert.IsTrue(MessageVerifier.Verify("service1_request.xml", vrf));
            vrf.Match("^Bye");
            Assert.IsFalse(MessageVerifier.Verify("service1_request.xml", vrf));
        }

        [TestMethod]
        public void ReplacedNodeChangesTheMessageNotTheFile() {
            var msg = new BizMockMessage("simpleschema_input.xml");
            msg.FindXmlNodeAndReplace(0, SimpleField, "Changed");
            Expect.Message(msg).Verify(Verifier(new SimpleSchema(), SimpleField, "Changed"));
            // The replacement changed only the message in memory, so the deployed file still holds
            // X.
            Assert.IsTrue(MessageVerifier.Verify("simpleschema_input.xml", Verifier(new SimpleSchema(), SimpleField, "X")));
        }

        [TestMethod]
        public void FileExpectationReportsACountThatIsOff() {
            // The pattern matches both simpleschema_input.xml and simpleschema2_input.xml, so
            // exactly two files are found. One fails with "2 files", and AtLeast(3) fails as well.
            Expect.AtLeast(2).File.Matching("simpleschema*.xml").At(".").Verify(new XmlMessageVerifier());
            StringAssert.Contains(Fails(() => Expect.One.File.Matching("simpleschema*.xml").At(".").Verify(new XmlMessageVerifier())), "2 files");
            StringAssert.Contains(Fails(() => Expect.AtLeast(3).File.Matching("simpleschema*.xml").At(".").Verify(new XmlMessageVerifier())), "expected at least 3");
            // The schema failure names the file that did not pass.
            StringAssert.Contains(Fails(() => Expect.One.File.Matching("service1_request.xml").At(".").Verify(new XmlMessageVerifierArtifact { Schema = new SimpleSchema().Schema })), "service1_request.xml");
        }

        [TestMethod]
        public void EventLogExpectationTakesOnlyMatchingEntriesOfItsSource() {
            // A new Guid makes this entry differ from every earlier one, so only the entry written
            // here can match.
            var text = Guid.NewGuid().ToString();
            EventLog.WriteEntry("BizMock", "entry " + text);
            var vrf = new FlatMessageVerifier();
            vrf.Match("^entry " + text + "$");
            Expect.EventLogSource(new EventLogArtifact("Application", "BizMock")).Verify(vrf);
            Assert.AreEqual("event not found", Fails(() => Expect.EventLogSource("Other Source").Verify(text)));
            var other = new FlatMessageVerifier();
            other.Match("^" + text);
            // The entry starts with "entry ", so a pattern anchored at the text itself finds
            // nothing, and the result is the same as for a source that does not match.
            Assert.AreEqual("event not found", Fails(() => Expect.EventLogSource("BizMock").Verify(other)));
        }

        [TestMethod]
        public void DatabaseResultIsComparedAsXml() {
            // xmlelement and xmlattributes are SQL/XML functions. They return one XML value
            // holding the row count of orders, which is 0 in the test database.
            const string query = "select xmlelement(name \"dbRslt\", xmlelement(name \"Orders\", xmlattributes(count(*) as \"C\"))) from orders";
            // Passes despite the newline, the quote style and the open/close tag form. This shows
            // the result is compared as XML, not as text.
            Expect.DBResult("<dbRslt>\n  <Orders C='0'></Orders>\n</dbRslt>").ForQuery(query).AtDatabase(Database);
            StringAssert.Contains(Fails(() => Expect.DBResult("<dbRslt><Orders C=\"1\" /></dbRslt>").ForQuery(query).AtDatabase(Database)), "expected");
            // The fragments come back in order of n and together make up the expected document, so
            // the rows of a result are joined before the comparison.
            Expect.DBResult("<dbRslt><Orders C='0' /></dbRslt>").ForQuery("select x from (values (1, '<dbRslt>'), (2, '<Orders C=\"0\" />'), (3, '</dbRslt>')) as t(n, x) order by n").AtDatabase(Database);
        }

        [TestMethod]
        public void ResetEmptiesTheBizMockFolder() {
            File.WriteAllText(Path.Combine(BizMockery.Folder, "left_over.xml"), "<x/>");
            BizMockery.Reset(true);
            Assert.AreEqual(0, Directory.GetFiles(BizMockery.Folder).Length);
        }
    }

    /// <summary>
    /// The error paths of messages at BizMock ports, through the stand-in.
    /// </summary>
    [TestClass()]
    [DeploymentItem("MessageInstances")]
    public class PortTests {

        /// <summary>
        /// Shared by every test in the class and initialized once in ClassInitialize, so only the
        /// per-test Reset clears what a test leaves behind.
        /// </summary>
        static Artifacts artifacts = new Artifacts();

        [ClassInitialize()]
        public static void MyClassInitialize(TestContext testContext) {
            artifacts.Initialize(true);
        }

        [TestInitialize()]
        public void MyTestInitialize() {
            BizMockery.Reset(true);
            Expect.TIMEOUT = 3000;
            Expect.DELAY = 2000;
        }

        [TestMethod]
        public void WrongCountOrContentAtAPortIsReported() {
            artifacts.MultipartWithLoopOrchestration.Start();
            artifacts.Msg_MultiPart.InterchangeID = "X";
            Submit.Request(artifacts.Msg_MultiPart).To(artifacts.OneWayDirect);
            // The orchestration sends two messages to OWPort_2 for one submitted message, so One
            // reports 2.
            StringAssert.Contains(FrameworkTests.Fails(() => Expect.One.Request.At(artifacts.OWPort_2).Verify(artifacts.Vrf_Multipart)), "2 messages at BizMock_OWPort_2, expected 1");
            StringAssert.Contains(FrameworkTests.Fails(() => Expect.AtLeast(2).Request.At(artifacts.OWPort_2).Verify(artifacts.Vrf_Simple2)), "schema");
            // After the two checks above, the test expects the port to be empty: the earlier calls
            // took its messages.
            StringAssert.Contains(FrameworkTests.Fails(() => Expect.One.Request.At(artifacts.OWPort_2).Verify(artifacts.Vrf_Multipart)), "0 messages at BizMock_OWPort_2, expected 1");
        }

        [TestMethod]
        public void SolicitResponsePortGivesUpAfterItsTimeout() {
            var location = new RequestResponseLocationArtifact("BizMock_TimeoutIn", 30);
            var port = new SolicitResponsePortArtifact("BizMock_TimeoutOut", "", "", "", "", 1, false);
            // The dictionary binds each BizMock port name to the orchestration port it stands for.
            new OrchestrationArtifact(BizTalkExplorerHelper.GetApplication("BizMock"), "BizMock.Samples.TwoWayPorts", new List<IDeployPort> { location, port },
                new Dictionary<string, string> { { "BizMock_TimeoutIn", "Port_1" }, { "BizMock_TimeoutOut", "Port_2" } }).Start();
            Submit.Request(artifacts.Msg_Simple).To(location);
            Expect.One.Request.At(port).Verify(artifacts.Vrf_Simple);
            // The wait must outlast the timeout set on the port, so the response arrives after the
            // port has stopped waiting, and none reaches the location.
            Thread.Sleep(1500);
            Submit.Response(artifacts.Msg_Simple2).To(port);
            StringAssert.Contains(FrameworkTests.Fails(() => Expect.One.Response.At(location).Verify(artifacts.Vrf_Simple2)), "0 messages at BizMock_TimeoutIn");
        }
    }
}
