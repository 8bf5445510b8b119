/*
 * Tests the BizMock framework against a BizTalk application named "BizMock". They cover event log
 * checks, XPath checks on message files, map transforms, a database query, file expectations,
 * reading an artifact list from XML, and end-to-end orchestration runs. The typed verifier and
 * message classes wrap fixed XPath paths for the SimpleSchema and SimpleSchema2 root/Field layout.
 * Artifacts holds the port, message and verifier instances, and its Initialize creates the ports
 * and orchestration bindings. ArtifactsTests shares one static Artifacts that is initialized once
 * per class, and each test resets BizMockery, starts an orchestration, submits messages and checks
 * what arrives.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using BizMock.Samples;

namespace BizMock.Tests {
    #region Tests

    /// <summary>
    /// Each test here loads message instances by bare file name from the deployed MessageInstances
    /// folder, and BizMockery is reset before every test.
    /// </summary>
    [TestClass()]
    public class BizMockeryTests {

        private TestContext testContextInstance;

        public BizMockeryTests() {
        }

        /// <summary>
        /// Gets or sets the test context which provides information about the current test run.
        /// </summary>
        public TestContext TestContext {
            get {
                return testContextInstance;
            }
            set {
                testContextInstance = value;
            }
        }
        
        [TestInitialize()]
        public void MyTestInitialize() {
            // TestInitialize runs before each test method in this class, so the reset happens once
            // per test rather than once per class.
            BizMockery.Reset(true);
        }
        
        private int CountBizMockFilesByCriteria(string criteria) {
            return Directory.GetFiles("c:\\programdata\\bizmock").Where(x => x.Contains(criteria)).Count();
        }

        [TestMethod]
        public void VerifyEventLog() {
            // The entry written here is the one the next line looks for: both use source "BizMock"
            // and the same text, so the test passes only if the written entry can be read back.
            System.Diagnostics.EventLog.WriteEntry("BizMock", "verifyEventLog test");
            Expect.EventLogSource("BizMock").Verify("verifyEventLog test");
        }

        [TestMethod]
        public void VerifyNoEventLog() {
            try {
                // A fresh Guid as the expected text means the check cannot match any existing
                // entry, so Verify is expected to throw.
                Expect.EventLogSource("Inexistent Source").Verify(Guid.NewGuid().ToString());
                // Assert.Fail throws an AssertFailedException, which the catch below also catches;
                // its message is not "event not found", so AreEqual still fails the test.
                Assert.Fail("no failure reported");
            } catch (Exception ex) {
                Assert.AreEqual("event not found", ex.Message);
            }
        }

        [TestMethod]
        [DeploymentItem("MessageInstances")]
        public void VerifyFileInstance() {
            var message = new BizMockMessage("simpleschema_input.xml");
            var vrf = new XmlMessageVerifier();
            vrf.ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']", "X");
            Expect.Message(message).Verify(vrf);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void TransformFileInstance() {
            var vrf = new XmlMessageVerifier();
            vrf.ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", "x");
            // The same input whose Field is "X" in VerifyFileInstance is run through Map1, and the
            // output, now in the SimpleSchema2 namespace, must hold lowercase "x".
            Expect.Message("simpleschema_input.xml").TransformedWith(new Map1()).Verify(vrf);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void VerifyDatabase() {
            // The query wraps count(*) of orders as attribute C in a dbRslt/Orders element, and
            // the result must equal the given XML exactly, so it passes only when the orders table
            // has zero rows.
            Expect.DBResult("<dbRslt><Orders C=\"0\" /></dbRslt>").ForQuery("select xmlelement(name \"dbRslt\", xmlelement(name \"Orders\", xmlattributes(count(*) as \"C\"))) from orders").AtDatabase("Host=localhost;Database=bizmocktestdb;Username=bizmock;Password=bizmock");
        }

        [TestMethod]
        [DeploymentItem("MessageInstances")]
        public void ExpectFiles() {
            var vrf = new XmlMessageVerifier();
            vrf.ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", "Y");
            // Exactly one file matching the name must exist in the current directory, which is
            // where the deployment items are copied, and its Field must be "Y".
            Expect.One.File.Matching("simpleschema2_input.xml").At(".").Verify(vrf);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void MapVerifierTest() {
            var vrf = new XmlMessageVerifier();
            vrf.ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", "x");
            // Both maps get the same input and the same verifier, so each must turn the Field
            // value "X" into "x".
            Assert.IsTrue(MapVerifier.Verify("simpleschema_input.xml", new Map1(), vrf));
            Assert.IsTrue(MapVerifier.Verify("simpleschema_input.xml", new FrameworkTests.LowerCaseScriptMap(), vrf));
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void MessageVerifierTest() {
            var vrf = new XmlMessageVerifier();
            vrf.ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", "Y");
            // No transform is applied here, so the SimpleSchema2 file itself must already hold
            // "Y".
            Assert.IsTrue(MessageVerifier.Verify("simpleschema2_input.xml", vrf));
        }

    }

    /// <summary>
    /// Checks that the artifact list in Artifacts.xml deserializes into BizMockArtifacts.
    /// </summary>
    [TestClass()]
    public class BizMockArtifactsTests {

        private TestContext testContextInstance;

        public BizMockArtifactsTests() {
        }

        /// <summary>
        /// Gets or sets the test context which provides information about the current test run.
        /// </summary>
        public TestContext TestContext {
            get {
                return testContextInstance;
            }
            set {
                testContextInstance = value;
            }
        }

        [TestMethod()]
        [DeploymentItem("Artifacts.xml")]
        public void DeserializeArtifacts() {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(BizMockArtifacts));
            using (var reader = new System.Xml.XmlTextReader("Artifacts.xml")) {
                // A null XmlResolver stops the reader from resolving external DTDs or entities
                // while parsing.
                reader.XmlResolver = null;
                var artifacts = serializer.Deserialize(reader) as BizMockArtifacts;
                // The deployed Artifacts.xml must list exactly two one-way receive locations.
                Assert.AreEqual(2, artifacts.Artifacts.PortArtifacts.OneWayReceiveLocations.Count);
            }
        }

    }

    /// <summary>
    /// End-to-end tests that run real orchestrations through the ports defined in Artifacts.
    /// </summary>
    [TestClass()]
    public class ArtifactsTests {

        private TestContext testContextInstance;

        /// <summary>
        /// Static, so every test in the class uses the same instance; its field initializers load
        /// the message files when the class is first used.
        /// </summary>
        static Artifacts artifacts = new Artifacts();
        
        /// <summary>
        /// Gets or sets the test context which provides information about the current test run.
        /// </summary>
        public TestContext TestContext {
            get {
                return testContextInstance;
            }
            set {
                testContextInstance = value;
            }
        }

        [ClassInitialize()]
        public static void MyClassInitialize(TestContext testContext) {
            // Runs once per class before any test: it stops the application's ports and
            // orchestrations, then recreates ports and bindings.
            artifacts.Initialize(true);
        }

        [TestInitialize()]
        public void MyTestInitialize() {
            BizMockery.Reset(true);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void MultipartWithLoopDirectTest() {
            // TIMEOUT and DELAY are static on Expect, so they stay set across tests; each test
            // sets its own values so the result does not depend on test order.
            Expect.TIMEOUT = 6000;
            Expect.DELAY = 5000;
            artifacts.MultipartWithLoopOrchestration.Start();
            // Promotes InterchangeID "X" into the BizTalk system-properties namespace on the
            // multipart message before it is submitted.
            artifacts.Msg_MultiPart.InterchangeID = "X";
            // Unlike MultipartWithLoopTest, the message goes in through the BizMock_ONEWAY_DIRECT
            // receive location rather than BizMock_OWPort_1.
            Submit.Request(artifacts.Msg_MultiPart).To(artifacts.OneWayDirect);
            // The loop must send at least two requests out through OWPort_2, each checked part by
            // part by the multipart verifier.
            Expect.AtLeast(2).Request.At(artifacts.OWPort_2).Verify(artifacts.Vrf_Multipart);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void MultipartWithLoopTest() {
            Expect.TIMEOUT = 6000;
            Expect.DELAY = 5000;
            artifacts.MultipartWithLoopOrchestration.Start();
            artifacts.Msg_MultiPart.InterchangeID = "X";
            Submit.Request(artifacts.Msg_MultiPart).To(artifacts.OWPort_1);
            Expect.AtLeast(2).Request.At(artifacts.OWPort_2).Verify(artifacts.Vrf_Multipart);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void TwoWayPortsTest() {
            Expect.TIMEOUT = 6000;
            Expect.DELAY = 5000;
            artifacts.TwoWayPortsOrchestration.Start();
            Submit.Request(artifacts.Msg_Simple).To(artifacts.TWPort_1);
            Expect.One.Request.At(artifacts.TWPort_2).Verify(artifacts.Vrf_Simple);
            // Match changes the shared Vrf_Flat, and that change stays on the static artifacts for
            // any later test that uses it.
            artifacts.Vrf_Flat.Match("prueba bizmock");
            Expect.EventLogSource(artifacts.BizMock_EventLog).Verify(artifacts.Vrf_Flat);
            // The response goes back on the solicit-response port TWPort_2 and must come out as
            // one response at the request-response location TWPort_1.
            Submit.Response(artifacts.Msg_Simple2).To(artifacts.TWPort_2);
            Expect.One.Response.At(artifacts.TWPort_1).Verify(artifacts.Vrf_Simple2);
        }

        [TestMethod()]
        [DeploymentItem("MessageInstances")]
        public void ConsumeWebServiceTest() {
            Expect.TIMEOUT = 6000;
            Expect.DELAY = 5000;
            artifacts.ConsumeWebServiceOrchestration.Start();
            artifacts.Msg_ServiceRequest.InterchangeID = "X";
            Submit.Request(artifacts.Msg_ServiceRequest).To(artifacts.GetDataInput);
            // Each round is a request at the service port, a submitted response, then one request
            // at the output; the block runs two rounds in a row.
            Expect.One.Request.At(artifacts.GetDataService).Verify("Hello World");
            Submit.Response("Service1_response.xml").To(artifacts.GetDataService);
            Expect.One.Request.At(artifacts.GetDataOutput).Verify("Bye World");
            Expect.One.Request.At(artifacts.GetDataService).Verify("Hello World");
            Submit.Response("Service1_response.xml").To(artifacts.GetDataService);
            Expect.One.Request.At(artifacts.GetDataOutput).Verify("Bye World");
        }
    }

    #endregion
 
    #region schemarefs

    /// <summary>
    /// Typed verifier for SimpleSchema: each setter or method records an expectation on the
    /// Root/Field path instead of storing a value.
    /// </summary>
    public class SimpleSchemaTypeVerifier : XmlMessageVerifierArtifact {

        public SimpleSchemaTypeVerifier() {
            Schema = new SimpleSchema().Schema;
        }

        public string Field {
            // Assigning, for example vrf.Field = "X", records that the Field node must equal "X".
            set { ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']", value); }
        }

        public int FieldCount {
            // Records how many Field nodes must exist.
            set { ExpectedCount("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']", value); }
        }

        public int FieldChildCount {
            // Records how many children the Field node must have.
            set { ExpectedChildCount("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']", value); }
        }

        public void FieldList(params string[] values) {
            // Records a list of values for the Field nodes; the params form allows FieldList("A",
            // "B").
            ExpectedValueList("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']", values);
        }

    }

    /// <summary>
    /// Same as SimpleSchemaTypeVerifier, but with the SimpleSchema2 schema and namespace.
    /// </summary>
    public class SimpleSchemaTypeVerifier2 : XmlMessageVerifierArtifact {

        public SimpleSchemaTypeVerifier2() {
            Schema = new SimpleSchema2().Schema;
        }

        public string Field {
            set { ExpectedValue("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", value); }
        }

        public int FieldCount {
            set { ExpectedCount("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", value); }
        }

        public int FieldChildCount {
            set { ExpectedChildCount("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", value); }
        }

        public void FieldList(params string[] values) {
            ExpectedValueList("/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", values);
        }

    }

    /// <summary>
    /// Combines one verifier per message part: part one checks SimpleSchema and part two checks
    /// SimpleSchema2, the same order MultiPartMessageType takes its files.
    /// </summary>
    public class MultiPartVerifier : MessageVerifierBase, IMultiPartVerifier {

        private SimpleSchemaTypeVerifier _MultiPart1 = new SimpleSchemaTypeVerifier();
        private SimpleSchemaTypeVerifier2 _MultiPart2 = new SimpleSchemaTypeVerifier2();
        
        public SimpleSchemaTypeVerifier MultiPart1 {
            get { return _MultiPart1; }
        }

        public SimpleSchemaTypeVerifier2 MultiPart2 {
            get { return _MultiPart2; }
        }
    
        public MessageVerifierBase[] Verifiers {
            // A new array on each call, but it holds the same two instances, so expectations set
            // through MultiPart1 and MultiPart2 are the ones used.
            get { return new MessageVerifierBase[] { _MultiPart1, _MultiPart2 }; }
        }

    }

    #endregion

    #region schemarefs

    /// <summary>
    /// Message loaded from a SimpleSchema file, with helpers that edit its Field and promote
    /// InterchangeID.
    /// </summary>
    public class SimpleMessageType : BizMockMessage {

        public SimpleMessageType(string file) : base(file) { }

        public SimpleMessageType ChangeField(string value) {
            // Replaces the value at the Root/Field path and returns the same instance so calls can
            // be chained.
            this.FindXmlNodeAndReplace(0, "/*[local-name()='Root' and namespace-uri()='http://SimpleSchema']/*[local-name()='Field' and namespace-uri()='']", value);
            return this;
        }

        public object InterchangeID {
            // Write-only: setting the value promotes it as InterchangeID in the BizTalk
            // system-properties namespace.
            set { Promote("InterchangeID", "http://schemas.microsoft.com/BizTalk/2003/system-properties", value); }
        }

    }

    public class SimpleMessageType2 : BizMockMessage {

        public SimpleMessageType2(string file) : base(file) { }

        /// <summary>
        /// Same edit as SimpleMessageType.ChangeField, but on the SimpleSchema2 path.
        /// </summary>
        public SimpleMessageType2 ChangeField(string value) {
            this.FindXmlNodeAndReplace(0, "/*[local-name()='Root' and namespace-uri()='http://SimpleSchema2']/*[local-name()='Field' and namespace-uri()='']", value);
            return this;
        }

    }

    /// <summary>
    /// Request message for the web service flow; only adds InterchangeID promotion.
    /// </summary>
    public class Service1RequestType : BizMockMessage {

        public Service1RequestType(string file) : base(file) { }

        public object InterchangeID {
            set { Promote("InterchangeID", "http://schemas.microsoft.com/BizTalk/2003/system-properties", value); }
        }

    }

    /// <summary>
    /// Multipart message: the base gets every file, and the first two are also wrapped as typed
    /// parts.
    /// </summary>
    public class MultiPartMessageType : BizMockMessage {

        private SimpleMessageType _MultiPart1;
        private SimpleMessageType2 _MultiPart2;

        /// <summary>
        /// Needs at least two files; with fewer, files[1] throws IndexOutOfRangeException, and any
        /// files after the second are not wrapped.
        /// </summary>
        public MultiPartMessageType(params string[] files) : base(files) {
            MultiPart1 = new SimpleMessageType(files[0]);
            MultiPart2 = new SimpleMessageType2(files[1]);
        }

        public SimpleMessageType MultiPart1 {
            get { return _MultiPart1; }
            set { _MultiPart1 = value; }
        }

        public SimpleMessageType2 MultiPart2 {
            get { return _MultiPart2; }
            set { _MultiPart2 = value; }
        }

        public object InterchangeID {
            set { Promote("InterchangeID", "http://schemas.microsoft.com/BizTalk/2003/system-properties", value); }
        }

    }
    #endregion

    /// <summary>
    /// Holds every port, message and verifier used by ArtifactsTests; the ports become real only
    /// after Initialize.
    /// </summary>
    public class Artifacts {

        public SimpleSchemaTypeVerifier Vrf_Simple = new SimpleSchemaTypeVerifier();
        public SimpleSchemaTypeVerifier2 Vrf_Simple2 = new SimpleSchemaTypeVerifier2();
        public MultiPartVerifier Vrf_Multipart = new MultiPartVerifier();
        public FlatMessageVerifier Vrf_Flat = new FlatMessageVerifier();
        public SimpleMessageType Msg_Simple = new SimpleMessageType("simpleschema_input.xml");
        public SimpleMessageType2 Msg_Simple2 = new SimpleMessageType2("simpleschema2_input.xml");
        public MultiPartMessageType Msg_MultiPart = new MultiPartMessageType("simpleschema_input.xml", "simpleschema2_input.xml");
        public Service1RequestType Msg_ServiceRequest = new Service1RequestType("service1_request.xml");
        public EventLogArtifact BizMock_EventLog = new EventLogArtifact("Application", "BizMock");
        /// <summary>
        /// GetDataService and TWPort_2 differ only in name and in the last flag.
        /// </summary>
        public SolicitResponsePortArtifact GetDataService = new SolicitResponsePortArtifact("BizMock_GetDataService", "", "", "", "", 30, true);
        public SolicitResponsePortArtifact TWPort_2 = new SolicitResponsePortArtifact("BizMock_TWPort_2", "", "", "", "", 30, false);
        public RequestResponseLocationArtifact TWPort_1 = new RequestResponseLocationArtifact("BizMock_TWPort_1", "", "", "", "", 30);
        public SendPortArtifact GetDataOutput = new SendPortArtifact("BizMock_GetDataOutput", "", "", 30, false);
        public SendPortArtifact OWPort_2 = new SendPortArtifact("BizMock_OWPort_2", "", "", 30, false);
        public ReceiveLocationArtifact GetDataInput = new ReceiveLocationArtifact("BizMock_GetDataInput", "", "", 30);
        public ReceiveLocationArtifact OWPort_1 = new ReceiveLocationArtifact("BizMock_OWPort_1", "", "", 30);
        /// <summary>
        /// The two direct locations use the shorter constructor with 60 in place of 30.
        /// </summary>
        public ReceiveLocationArtifact OneWayDirect = new ReceiveLocationArtifact("BizMock_ONEWAY_DIRECT", 60);
        public RequestResponseLocationArtifact TwoWayDirect = new RequestResponseLocationArtifact("BizMock_TWOWAY_DIRECT", 60);

        /// <summary>
        /// These stay null until Initialize runs, so calling Start before that throws
        /// NullReferenceException.
        /// </summary>
        public OrchestrationArtifact MultipartWithLoopOrchestration;
        public OrchestrationArtifact TwoWayPortsOrchestration;
        public OrchestrationArtifact ConsumeWebServiceOrchestration;

        public void Initialize(bool stopAll) {
            var application = BizTalkExplorerHelper.GetApplication("BizMock");
            // With stopAll, send ports are stopped, receive locations disabled and orchestrations
            // stopped before ports are created.
            if (stopAll) {
                BizTalkExplorerHelper.StopSendPorts(application);
                BizTalkExplorerHelper.DisableReceiveLocations(application);
                BizTalkExplorerHelper.StopAllOrchestrations(application);
            }
            // All nine port fields are created in one call; a new port field must also be added
            // here or it is never created.
            var ports = new List<IDeployPort>();
            ports.Add(GetDataService);
            ports.Add(TWPort_2);
            ports.Add(TWPort_1);
            ports.Add(GetDataOutput);
            ports.Add(OWPort_2);
            ports.Add(GetDataInput);
            ports.Add(OWPort_1);
            ports.Add(OneWayDirect);
            ports.Add(TwoWayDirect);
            BizTalkExplorerHelper.CreatePorts(application, ports);
            // Each map binds a physical port name to an orchestration's logical port; for example,
            // BizMock_OWPort_1 is bound to Port_1.
            MultipartWithLoopOrchestration = new OrchestrationArtifact(application, "BizMock.Samples.MultipartWithLoop", new List<IDeployPort>(),
                new Dictionary<string, string> { { "BizMock_OWPort_1", "Port_1" }, { "BizMock_OWPort_2", "Port_2" } });
            TwoWayPortsOrchestration = new OrchestrationArtifact(application, "BizMock.Samples.TwoWayPorts", new List<IDeployPort>(),
                new Dictionary<string, string> { { "BizMock_TWPort_1", "Port_1" }, { "BizMock_TWPort_2", "Port_2" } });
            // For ConsumeWebService, the service port binds to Port_1, the input to Port_2 and the
            // output to Port_3.
            ConsumeWebServiceOrchestration = new OrchestrationArtifact(application, "BizMock.Samples.ConsumeWebService", new List<IDeployPort>(),
                new Dictionary<string, string> { { "BizMock_GetDataInput", "Port_2" }, { "BizMock_GetDataOutput", "Port_3" }, { "BizMock_GetDataService", "Port_1" } });
            // Host instances are started last, after all ports and orchestration bindings are
            // defined.
            BizTalkExplorerHelper.StartHostInstances();
        }

    }

}
