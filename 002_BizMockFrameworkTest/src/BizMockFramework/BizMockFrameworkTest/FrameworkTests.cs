using System;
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

        const string SimpleField = "/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']";
        const string Simple2Field = "/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']";
        const string Database = "Host=localhost;Database=bizmocktestdb;Username=bizmock;Password=bizmock";

        [TestInitialize()]
        public void MyTestInitialize() {
            BizMockery.Reset(true);
            Expect.TIMEOUT = 1000;
            Expect.DELAY = 0;
        }

        private class PartsVerifier : MessageVerifierBase, IMultiPartVerifier {
            public MessageVerifierBase[] Verifiers { get; set; }
        }

        private static XmlMessageVerifierArtifact Verifier(SchemaBase schema, string xpath, string value) {
            var vrf = new XmlMessageVerifierArtifact { Schema = schema.Schema };
            vrf.ExpectedValue(xpath, value);
            return vrf;
        }

        private static string Fails(Action action) {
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
            var vrf = Verifier(new SimpleSchema(), SimpleField, "X");
            vrf.ExpectedCount(SimpleField, 1);
            vrf.ExpectedChildCount(SimpleField, 0);
            vrf.ExpectedValueList(SimpleField, "X");
            Assert.IsTrue(MessageVerifier.Verify("simpleschema_input.xml", vrf));
            StringAssert.Contains(Fails(() => Expect.Message(new BizMockMessage("simpleschema_input.xml")).Verify(Verifier(new SimpleSchema(), SimpleField, "Z"))), "'X', expected 'Z'");
            var count = new XmlMessageVerifierArtifact();
            count.ExpectedCount(SimpleField, 2);
            Assert.IsFalse(MessageVerifier.Verify("simpleschema_input.xml", count));
            var children = new XmlMessageVerifierArtifact();
            children.ExpectedChildCount(SimpleField, 1);
            Assert.IsFalse(MessageVerifier.Verify("simpleschema_input.xml", children));
            var list = new XmlMessageVerifierArtifact();
            list.ExpectedValueList(SimpleField, "X", "X");
            Assert.IsFalse(MessageVerifier.Verify("simpleschema_input.xml", list));
        }

        [TestMethod]
        public void SchemaRejectsAMessageOfAnotherType() {
            StringAssert.Contains(Fails(() => Expect.Message("simpleschema2_input.xml").Verify(new XmlMessageVerifierArtifact { Schema = new SimpleSchema().Schema })), "schema");
        }

        [TestMethod]
        public void MultiPartVerifierChecksEachPartWithItsVerifier() {
            var vrf = new PartsVerifier { Verifiers = new MessageVerifierBase[] { Verifier(new SimpleSchema(), SimpleField, "X"), Verifier(new SimpleSchema2(), Simple2Field, "Y") } };
            Expect.Message(new BizMockMessage("simpleschema_input.xml", "simpleschema2_input.xml")).Verify(vrf);
            StringAssert.Contains(Fails(() => Expect.Message(new BizMockMessage("simpleschema2_input.xml", "simpleschema_input.xml")).Verify(vrf)), "part 0");
        }

        [TestMethod]
        public void FlatVerifierReportsAPatternThatDoesNotMatch() {
            var vrf = new FlatMessageVerifier();
            vrf.Match("Hello W.rld");
            Assert.IsTrue(MessageVerifier.Verify("service1_request.xml", vrf));
            vrf.Match("^Bye");
            Assert.IsFalse(MessageVerifier.Verify("service1_request.xml", vrf));
        }

        [TestMethod]
        public void MapLowerCasesTheField() {
            Expect.Message("simpleschema_input.xml").TransformedWith(new Map1()).Verify(Verifier(new SimpleSchema2(), Simple2Field, "x"));
            Assert.IsFalse(MapVerifier.Verify("simpleschema_input.xml", new Map1(), Verifier(new SimpleSchema2(), Simple2Field, "X")));
        }

        [TestMethod]
        public void ReplacedNodeChangesTheMessageNotTheFile() {
            var msg = new BizMockMessage("simpleschema_input.xml");
            msg.FindXmlNodeAndReplace(0, SimpleField, "Changed");
            Expect.Message(msg).Verify(Verifier(new SimpleSchema(), SimpleField, "Changed"));
            Assert.IsTrue(MessageVerifier.Verify("simpleschema_input.xml", Verifier(new SimpleSchema(), SimpleField, "X")));
        }

        [TestMethod]
        public void FileExpectationReportsACountThatIsOff() {
            Expect.AtLeast(2).File.Matching("simpleschema*.xml").At(".").Verify(new XmlMessageVerifier());
            StringAssert.Contains(Fails(() => Expect.One.File.Matching("simpleschema*.xml").At(".").Verify(new XmlMessageVerifier())), "2 files");
            StringAssert.Contains(Fails(() => Expect.AtLeast(3).File.Matching("simpleschema*.xml").At(".").Verify(new XmlMessageVerifier())), "expected at least 3");
            StringAssert.Contains(Fails(() => Expect.One.File.Matching("service1_request.xml").At(".").Verify(new XmlMessageVerifierArtifact { Schema = new SimpleSchema().Schema })), "service1_request.xml");
        }

        [TestMethod]
        public void EventLogExpectationTakesOnlyMatchingEntriesOfItsSource() {
            var text = Guid.NewGuid().ToString();
            EventLog.WriteEntry("BizMock", "entry " + text);
            var vrf = new FlatMessageVerifier();
            vrf.Match("^entry " + text + "$");
            Expect.EventLogSource(new EventLogArtifact("Application", "BizMock")).Verify(vrf);
            Assert.AreEqual("event not found", Fails(() => Expect.EventLogSource("Other Source").Verify(text)));
            var other = new FlatMessageVerifier();
            other.Match("^" + text);
            Assert.AreEqual("event not found", Fails(() => Expect.EventLogSource("BizMock").Verify(other)));
        }

        [TestMethod]
        public void DatabaseResultIsComparedAsXml() {
            const string query = "select xmlelement(name \"dbRslt\", xmlelement(name \"Orders\", xmlattributes(count(*) as \"C\"))) from orders";
            Expect.DBResult("<dbRslt>\n  <Orders C='0'></Orders>\n</dbRslt>").ForQuery(query).AtDatabase(Database);
            StringAssert.Contains(Fails(() => Expect.DBResult("<dbRslt><Orders C=\"1\" /></dbRslt>").ForQuery(query).AtDatabase(Database)), "expected");
        }

        [TestMethod]
        [DeploymentItem("Artifacts.xml")]
        public void ArtifactsListTheOneWayReceiveLocations() {
            using (var reader = new System.Xml.XmlTextReader("Artifacts.xml") { XmlResolver = null }) {
                var artifacts = (BizMockArtifacts)new System.Xml.Serialization.XmlSerializer(typeof(BizMockArtifacts)).Deserialize(reader);
                Assert.AreEqual(2, artifacts.Artifacts.PortArtifacts.OneWayReceiveLocations.Count);
            }
        }

        [TestMethod]
        public void ResetEmptiesTheBizMockFolder() {
            File.WriteAllText(Path.Combine(BizMockery.Folder, "left_over.xml"), "<x/>");
            BizMockery.Reset(true);
            Assert.AreEqual(0, Directory.GetFiles(BizMockery.Folder).Length);
        }
    }
}
