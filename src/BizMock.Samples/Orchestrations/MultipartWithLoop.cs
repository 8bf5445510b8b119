/*
 * Implements an orchestration that the XLANG runtime starts when a message arriving on Port_1 has
 * BTS.InterchangeID equal to "X". The orchestration copies that two-part message into Message_3,
 * sets the Field property on the copy to "Y", and sends Message_3 twice on Port_2 through a loop
 * on i. Ports, the subscription predicate, tracking locations and designer metadata are held in
 * static tables that the runtime reads through overridden properties. ConstructorHelper builds two
 * segments and a root context. segment1 then runs the whole body as a resumable state machine
 * keyed on segment.Progress, keeps its messages and counter in the scope object at _stateMgrs[1],
 * and tells segment 0 when it has finished.
 */
#pragma warning disable 1591
namespace BizMock.Samples {
    
    /// <summary>
    ///BizMock.Samples MultipartWithLoop Module.
    ///</summary>
    [global::System.SerializableAttribute()]
    [global::Microsoft.XLANGs.BaseTypes.ServicePortsAttribute(new global::Microsoft.XLANGs.BaseTypes.EXLangSParameter[] {
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements,
            global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.ePort | global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses}, new global::System.Type[] {
            typeof(global::BizMock.Samples.PortType_1),
            typeof(global::BizMock.Samples.PortType_2)}, new string[] {
            "Port_1",
            "Port_2"}, new global::System.Type[] {
            null,
            null})]
    [global::Microsoft.XLANGs.BaseTypes.BPELExportableAttribute(false)]
    [global::Microsoft.XLANGs.BaseTypes.ServiceAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal, global::Microsoft.XLANGs.BaseTypes.EXLangSServiceInfo.eNone)]
    [global::Microsoft.XLANGs.BaseTypes.ActivationPredicateAttribute(0, new bool[] {
            true}, new global::System.Type[] {
            typeof(global::BTS.InterchangeID)}, new global::Microsoft.XLANGs.BaseTypes.EXLangPredicateOperator[] {
            global::Microsoft.XLANGs.BaseTypes.EXLangPredicateOperator.Equals}, new object[] {
            "X"})]
    [global::Microsoft.XLANGs.BaseTypes.ServiceCallTreeAttribute(new global::System.Type[0], new global::System.Type[0], new global::System.Type[0])]
    [global::Microsoft.XLANGs.BaseTypes.StaticSubscriptionAttribute(0, "Port_1", "Operation_1", 0, ( System.Int32)((System.Int32)(-1)), true)]
    internal sealed partial class MultipartWithLoop : global::Microsoft.BizTalk.XLANGs.BTXEngine.BTXService {

        // Designer process-flow tree plus tracking metadata. The nested ShapeInfo elements give
        // the body order: Receive_1, then ConstructMessage_2, then Loop_1, which contains Send_1
        // and i++. Each TrkMetadata block ties a ShapeID to the message parts that shape handles,
        // for example both parts of Message_3 for the send. The ShapeID strings are the same ones
        // used in __eventLocations, so a tracked event can be matched back to its shape here.
        // Changing an ID in one place and not the other breaks that match.
        private const string _symInfo = "\n" +
            "<XsymFile>\n" +
            "<ProcessFlow xmlns:om=\'http://schemas.microsoft.com/BizTalk/2003/DesignerData\'>" +
            "      <shapeType>RootShape</shapeType>" +
            "      <ShapeID>664e5036-a078-4c59-a019-6d4e8380dfc4</ShapeID>" +
            "      " +
            "\n<children>" +
            "                          \n" +
            "<ShapeInfo>" +
            "      <shapeType>ReceiveShape</shapeType>" +
            "      <ShapeID>8fa4b671-80a8-4b56-933e-1e3a0be62cc9</ShapeID>" +
            "      <ParentLink>ServiceBody_Statement</ParentLink>" +
            "                <shapeText>Receive_1</shapeText>" +
            "                  " +
            "\n<children>" +
            "                          \n" +
            "<ShapeInfo>" +
            "      <shapeType>DNFPredicateShape</shapeType>" +
            "      <ShapeID>e9a646e3-57e6-44e6-9237-a0d2b428ddeb</ShapeID>" +
            "      <ParentLink>Receive_DNFPredicate</ParentLink>" +
            "                  " +
            "\n<children>" +
            "                </children>\n" +
            "  </ShapeInfo>\n" +
            "                  </children>\n" +
            "  </ShapeInfo>\n" +
            "                            \n" +
            "<ShapeInfo>" +
            "      <shapeType>ConstructShape</shapeType>" +
            "      <ShapeID>861891c4-6347-4709-a2c5-71babb6a3cf2</ShapeID>" +
            "      <ParentLink>ServiceBody_Statement</ParentLink>" +
            "                <shapeText>ConstructMessage_2</shapeText>" +
            "                  " +
            "\n<children>" +
            "                          \n" +
            "<ShapeInfo>" +
            "      <shapeType>MessageAssignmentShape</shapeType>" +
            "      <ShapeID>4b5fe0e3-ddc9-4d3c-afe3-18739c0ea27e</ShapeID>" +
            "      <ParentLink>ComplexStatement_Statement</ParentLink>" +
            "                <shapeText>MessageAssignment_1</shapeText>" +
            "                  " +
            "\n<children>" +
            "                </children>\n" +
            "  </ShapeInfo>\n" +
            "                            \n" +
            "<ShapeInfo>" +
            "      <shapeType>MessageRefShape</shapeType>" +
            "      <ShapeID>85ded122-c477-4234-96f5-3ee760c05823</ShapeID>" +
            "      <ParentLink>Construct_MessageRef</ParentLink>" +
            "                  " +
            "\n<children>" +
            "                </children>\n" +
            "  </ShapeInfo>\n" +
            "                  </children>\n" +
            "  </ShapeInfo>\n" +
            "                            \n" +
            "<ShapeInfo>" +
            "      <shapeType>WhileShape</shapeType>" +
            "      <ShapeID>3ed24b8d-0dbb-4e70-aa5b-9530a6fa4a72</ShapeID>" +
            "      <ParentLink>ServiceBody_Statement</ParentLink>" +
            "                <shapeText>Loop_1</shapeText>" +
            "                  " +
            "\n<children>" +
            "                          \n" +
            "<ShapeInfo>" +
            "      <shapeType>SendShape</shapeType>" +
            "      <ShapeID>11921234-c0de-44e8-ad1c-a8ad40c5e28a</ShapeID>" +
            "      <ParentLink>ComplexStatement_Statement</ParentLink>" +
            "                <shapeText>Send_1</shapeText>" +
            "                  " +
            "\n<children>" +
            "                </children>\n" +
            "  </ShapeInfo>\n" +
            "                            \n" +
            "<ShapeInfo>" +
            "      <shapeType>VariableAssignmentShape</shapeType>" +
            "      <ShapeID>9ce958be-e593-4ebb-8a95-508423df19c1</ShapeID>" +
            "      <ParentLink>ComplexStatement_Statement</ParentLink>" +
            "                <shapeText>i++</shapeText>" +
            "                  " +
            "\n<children>" +
            "                </children>\n" +
            "  </ShapeInfo>\n" +
            "                  </children>\n" +
            "  </ShapeInfo>\n" +
            "                  </children>\n" +
            "  </ProcessFlow>" +
            "<Metadata>\n\n" +
            "<TrkMetadata>\n" +
            "<ActionName>\'MultipartWithLoop\'</ActionName>" +
            "<IsAtomic>0</IsAtomic>" +
            "<Line>214</Line>" +
            "<Position>14</Position>" +
            "<ShapeID>\'e211a116-cb8b-44e7-a052-0de295aa0001\'</ShapeID>" +
            "\n</TrkMetadata>\n" +
            "\n" +
            "<TrkMetadata>\n" +
            "<Line>226</Line>" +
            "<Position>50</Position>" +
            "<ShapeID>\'8fa4b671-80a8-4b56-933e-1e3a0be62cc9\'</ShapeID>" +
            "\n<Messages>\n" +
            "\t<MsgInfo><name>Message_1</name><part>MessagePart_1</part><schema>BizMock.Samples.SimpleSchema</schema><direction>Out</direction></MsgInfo>\n" +
            "\t<MsgInfo><name>Message_1</name><part>MessagePart_2</part><schema>BizMock.Samples.SimpleSchema2</schema><direction>Out</direction></MsgInfo>\n" +
            "</Messages>\n</TrkMetadata>\n" +
            "\n" +
            "<TrkMetadata>\n" +
            "<Line>229</Line>" +
            "<Position>13</Position>" +
            "<ShapeID>\'861891c4-6347-4709-a2c5-71babb6a3cf2\'</ShapeID>" +
            "\n<Messages>\n" +
            "\t<MsgInfo><name>Message_3</name><part>MessagePart_1</part><schema>BizMock.Samples.SimpleSchema</schema><direction>Out</direction></MsgInfo>\n" +
            "\t<MsgInfo><name>Message_3</name><part>MessagePart_2</part><schema>BizMock.Samples.SimpleSchema2</schema><direction>Out</direction></MsgInfo>\n" +
            "</Messages>\n</TrkMetadata>\n" +
            "\n" +
            "<TrkMetadata>\n" +
            "<Line>236</Line>" +
            "<Position>13</Position>" +
            "<ShapeID>\'3ed24b8d-0dbb-4e70-aa5b-9530a6fa4a72\'</ShapeID>" +
            "\n<Messages>\n" +
            "</Messages>\n</TrkMetadata>\n" +
            "\n" +
            "<TrkMetadata>\n" +
            "<Line>239</Line>" +
            "<Position>17</Position>" +
            "<ShapeID>\'11921234-c0de-44e8-ad1c-a8ad40c5e28a\'</ShapeID>" +
            "\n<Messages>\n" +
            "\t<MsgInfo><name>Message_3</name><part>MessagePart_1</part><schema>BizMock.Samples.SimpleSchema</schema><direction>Out</direction></MsgInfo>\n" +
            "\t<MsgInfo><name>Message_3</name><part>MessagePart_2</part><schema>BizMock.Samples.SimpleSchema2</schema><direction>Out</direction></MsgInfo>\n" +
            "</Messages>\n</TrkMetadata>\n" +
            "\n" +
            "<TrkMetadata>\n" +
            "<Line>241</Line>" +
            "<Position>19</Position>" +
            "<ShapeID>\'9ce958be-e593-4ebb-8a95-508423df19c1\'</ShapeID>" +
            "\n<Messages>\n" +
            "</Messages>\n</TrkMetadata>\n" +
            "</Metadata>" +
            "\n</XsymFile>";

        // Object-model XML returned by odXml. It declares MultipartType_1 with MessagePart_1
        // (SimpleSchema, the body part) and MessagePart_2 (SimpleSchema2), two one-way port types
        // whose Operation_1 carries that type, and an int variable i starting at 0. It also
        // declares the body: an activating receive filtered on BTS.InterchangeID == "X", a
        // construct running Message_3 = Message_1 and setting the Field property to "Y", and a
        // while on i<2 that sends Message_3 and adds one to i. segment1 carries out this same
        // sequence step by step.
        private const string _symODXML = "\n" +
            "<?xml version=\'1.0\' encoding=\'utf-8\' standalone=\'yes\'?>\n" +
            "<om:MetaModel MajorVersion=\'1\' MinorVersion=\'3\' Core=\'2b131234-7959-458d-834f-2dc0769ce683\' ScheduleModel=\'66366196-361d-448d-976f-cab5e87496d2\' xmlns:om=\'http://schemas.microsoft.com/BizTalk/2003/DesignerData\'>\n" +
            "    <om:Element Type=\'Module\' OID=\'4fdfeccd-c99a-490a-bc39-786d66446aff\' LowerBound=\'1.1\' HigherBound=\'56.1\'>\n" +
            "        <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "        <om:Property Name=\'Name\' Value=\'BizMock.Samples\' />\n" +
            "        <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "        <om:Element Type=\'PortType\' OID=\'1bd9ec94-2ae9-404a-ae94-4dc46df1970b\' ParentLink=\'Module_PortType\' LowerBound=\'9.1\' HigherBound=\'16.1\'>\n" +
            "            <om:Property Name=\'Synchronous\' Value=\'False\' />\n" +
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n" +
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "            <om:Property Name=\'Name\' Value=\'PortType_1\' />\n" +
            "            <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "            <om:Element Type=\'OperationDeclaration\' OID=\'7ad05fe1-6cb2-4d73-b643-e38d1c731d31\' ParentLink=\'PortType_OperationDeclaration\' LowerBound=\'11.1\' HigherBound=\'15.1\'>\n" +
            "                <om:Property Name=\'OperationType\' Value=\'OneWay\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'Operation_1\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                <om:Element Type=\'MessageRef\' OID=\'13fe4c0b-5815-49af-a9b5-963640f5b3c6\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'13.13\' HigherBound=\'13.28\'>\n" +
            "                    <om:Property Name=\'Ref\' Value=\'BizMock.Samples.MultipartType_1\' />\n" +
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                    <om:Property Name=\'Name\' Value=\'Request\' />\n" +
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                </om:Element>\n" +
            "            </om:Element>\n" +
            "        </om:Element>\n" +
            "        <om:Element Type=\'PortType\' OID=\'b53976b6-8774-4e0f-967a-34a74bca401e\' ParentLink=\'Module_PortType\' LowerBound=\'16.1\' HigherBound=\'23.1\'>\n" +
            "            <om:Property Name=\'Synchronous\' Value=\'False\' />\n" +
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n" +
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "            <om:Property Name=\'Name\' Value=\'PortType_2\' />\n" +
            "            <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "            <om:Element Type=\'OperationDeclaration\' OID=\'02e464d9-6a63-4b06-9d6d-719919d27f67\' ParentLink=\'PortType_OperationDeclaration\' LowerBound=\'18.1\' HigherBound=\'22.1\'>\n" +
            "                <om:Property Name=\'OperationType\' Value=\'OneWay\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'Operation_1\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                <om:Element Type=\'MessageRef\' OID=\'7016ed17-4dc5-4532-bdf7-1e547c843503\' ParentLink=\'OperationDeclaration_RequestMessageRef\' LowerBound=\'20.13\' HigherBound=\'20.28\'>\n" +
            "                    <om:Property Name=\'Ref\' Value=\'BizMock.Samples.MultipartType_1\' />\n" +
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                    <om:Property Name=\'Name\' Value=\'Request\' />\n" +
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                </om:Element>\n" +
            "            </om:Element>\n" +
            "        </om:Element>\n" +
            "        <om:Element Type=\'ServiceDeclaration\' OID=\'b1759170-0971-4c45-ba97-642ede21cd50\' ParentLink=\'Module_ServiceDeclaration\' LowerBound=\'23.1\' HigherBound=\'55.1\'>\n" +
            "            <om:Property Name=\'InitializedTransactionType\' Value=\'False\' />\n" +
            "            <om:Property Name=\'IsInvokable\' Value=\'False\' />\n" +
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n" +
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "            <om:Property Name=\'Name\' Value=\'MultipartWithLoop\' />\n" +
            "            <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "            <om:Element Type=\'VariableDeclaration\' OID=\'9ed0239f-8f4a-42fd-b9df-4269f7fd1e76\' ParentLink=\'ServiceDeclaration_VariableDeclaration\' LowerBound=\'32.1\' HigherBound=\'33.1\'>\n" +
            "                <om:Property Name=\'InitialValue\' Value=\'0\' />\n" +
            "                <om:Property Name=\'UseDefaultConstructor\' Value=\'False\' />\n" +
            "                <om:Property Name=\'Type\' Value=\'System.Int32\' />\n" +
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'i\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "            </om:Element>\n" +
            "            <om:Element Type=\'MessageDeclaration\' OID=\'47738b11-a25a-4e34-b334-8421c7f71ede\' ParentLink=\'ServiceDeclaration_MessageDeclaration\' LowerBound=\'30.1\' HigherBound=\'31.1\'>\n" +
            "                <om:Property Name=\'Type\' Value=\'BizMock.Samples.MultipartType_1\' />\n" +
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'Message_1\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "            </om:Element>\n" +
            "            <om:Element Type=\'MessageDeclaration\' OID=\'f30fd318-360a-4fe2-a94a-57e5c7f1a0b4\' ParentLink=\'ServiceDeclaration_MessageDeclaration\' LowerBound=\'31.1\' HigherBound=\'32.1\'>\n" +
            "                <om:Property Name=\'Type\' Value=\'BizMock.Samples.MultipartType_1\' />\n" +
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'Message_3\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "            </om:Element>\n" +
            "            <om:Element Type=\'ServiceBody\' OID=\'664e5036-a078-4c59-a019-6d4e8380dfc4\' ParentLink=\'ServiceDeclaration_ServiceBody\'>\n" +
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                <om:Element Type=\'Receive\' OID=\'8fa4b671-80a8-4b56-933e-1e3a0be62cc9\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'35.1\' HigherBound=\'38.1\'>\n" +
            "                    <om:Property Name=\'Activate\' Value=\'True\' />\n" +
            "                    <om:Property Name=\'PortName\' Value=\'Port_1\' />\n" +
            "                    <om:Property Name=\'MessageName\' Value=\'Message_1\' />\n" +
            "                    <om:Property Name=\'OperationName\' Value=\'Operation_1\' />\n" +
            "                    <om:Property Name=\'OperationMessageName\' Value=\'Request\' />\n" +
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                    <om:Property Name=\'Name\' Value=\'Receive_1\' />\n" +
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                    <om:Element Type=\'DNFPredicate\' OID=\'e9a646e3-57e6-44e6-9237-a0d2b428ddeb\' ParentLink=\'Receive_DNFPredicate\'>\n" +
            "                        <om:Property Name=\'LHS\' Value=\'BTS.InterchangeID\' />\n" +
            "                        <om:Property Name=\'RHS\' Value=\'&quot;X&quot;\' />\n" +
            "                        <om:Property Name=\'Grouping\' Value=\'OR\' />\n" +
            "                        <om:Property Name=\'Operator\' Value=\'Equals\' />\n" +
            "                        <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                    </om:Element>\n" +
            "                </om:Element>\n" +
            "                <om:Element Type=\'Construct\' OID=\'861891c4-6347-4709-a2c5-71babb6a3cf2\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'38.1\' HigherBound=\'45.1\'>\n" +
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                    <om:Property Name=\'Name\' Value=\'ConstructMessage_2\' />\n" +
            "                    <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                    <om:Element Type=\'MessageAssignment\' OID=\'4b5fe0e3-ddc9-4d3c-afe3-18739c0ea27e\' ParentLink=\'ComplexStatement_Statement\' LowerBound=\'41.1\' HigherBound=\'44.1\'>\n" +
            "                        <om:Property Name=\'Expression\' Value=\'Message_3 = Message_1;&#xD;&#xA;Message_3(BizTalkSimple.PropertySchema.Field) = &quot;Y&quot;;\' />\n" +
            "                        <om:Property Name=\'ReportToAnalyst\' Value=\'False\' />\n" +
            "                        <om:Property Name=\'Name\' Value=\'MessageAssignment_1\' />\n" +
            "                        <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                    </om:Element>\n" +
            "                    <om:Element Type=\'MessageRef\' OID=\'85ded122-c477-4234-96f5-3ee760c05823\' ParentLink=\'Construct_MessageRef\' LowerBound=\'39.23\' HigherBound=\'39.32\'>\n" +
            "                        <om:Property Name=\'Ref\' Value=\'Message_3\' />\n" +
            "                        <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                        <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                    </om:Element>\n" +
            "                </om:Element>\n" +
            "                <om:Element Type=\'While\' OID=\'3ed24b8d-0dbb-4e70-aa5b-9530a6fa4a72\' ParentLink=\'ServiceBody_Statement\' LowerBound=\'45.1\' HigherBound=\'53.1\'>\n" +
            "                    <om:Property Name=\'Expression\' Value=\'i&lt;2\' />\n" +
            "                    <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                    <om:Property Name=\'Name\' Value=\'Loop_1\' />\n" +
            "                    <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                    <om:Element Type=\'Send\' OID=\'11921234-c0de-44e8-ad1c-a8ad40c5e28a\' ParentLink=\'ComplexStatement_Statement\' LowerBound=\'48.1\' HigherBound=\'50.1\'>\n" +
            "                        <om:Property Name=\'PortName\' Value=\'Port_2\' />\n" +
            "                        <om:Property Name=\'MessageName\' Value=\'Message_3\' />\n" +
            "                        <om:Property Name=\'OperationName\' Value=\'Operation_1\' />\n" +
            "                        <om:Property Name=\'OperationMessageName\' Value=\'Request\' />\n" +
            "                        <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                        <om:Property Name=\'Name\' Value=\'Send_1\' />\n" +
            "                        <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                    </om:Element>\n" +
            "                    <om:Element Type=\'VariableAssignment\' OID=\'9ce958be-e593-4ebb-8a95-508423df19c1\' ParentLink=\'ComplexStatement_Statement\' LowerBound=\'50.1\' HigherBound=\'52.1\'>\n" +
            "                        <om:Property Name=\'Expression\' Value=\'i = i+1;\' />\n" +
            "                        <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                        <om:Property Name=\'Name\' Value=\'i++\' />\n" +
            "                        <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                    </om:Element>\n" +
            "                </om:Element>\n" +
            "            </om:Element>\n" +
            "            <om:Element Type=\'PortDeclaration\' OID=\'9ad9dfa1-77b8-424c-b25d-507b7da5c673\' ParentLink=\'ServiceDeclaration_PortDeclaration\' LowerBound=\'26.1\' HigherBound=\'28.1\'>\n" +
            "                <om:Property Name=\'PortModifier\' Value=\'Uses\' />\n" +
            "                <om:Property Name=\'Orientation\' Value=\'Right\' />\n" +
            "                <om:Property Name=\'PortIndex\' Value=\'22\' />\n" +
            "                <om:Property Name=\'IsWebPort\' Value=\'False\' />\n" +
            "                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n" +
            "                <om:Property Name=\'DeliveryNotification\' Value=\'None\' />\n" +
            "                <om:Property Name=\'Type\' Value=\'BizMock.Samples.PortType_2\' />\n" +
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'Port_2\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                <om:Element Type=\'LogicalBindingAttribute\' OID=\'dcf4185d-5fce-4825-bcba-98a218caf617\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'26.1\' HigherBound=\'27.1\'>\n" +
            "                    <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                </om:Element>\n" +
            "            </om:Element>\n" +
            "            <om:Element Type=\'PortDeclaration\' OID=\'73c174bb-86ba-4d91-849c-66e6cbca45ea\' ParentLink=\'ServiceDeclaration_PortDeclaration\' LowerBound=\'28.1\' HigherBound=\'30.1\'>\n" +
            "                <om:Property Name=\'PortModifier\' Value=\'Implements\' />\n" +
            "                <om:Property Name=\'Orientation\' Value=\'Left\' />\n" +
            "                <om:Property Name=\'PortIndex\' Value=\'0\' />\n" +
            "                <om:Property Name=\'IsWebPort\' Value=\'False\' />\n" +
            "                <om:Property Name=\'OrderedDelivery\' Value=\'False\' />\n" +
            "                <om:Property Name=\'DeliveryNotification\' Value=\'None\' />\n" +
            "                <om:Property Name=\'Type\' Value=\'BizMock.Samples.PortType_1\' />\n" +
            "                <om:Property Name=\'ParamDirection\' Value=\'In\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'Port_1\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "                <om:Element Type=\'DirectBindingAttribute\' OID=\'ce24d481-b977-4c5b-bdae-6a1926148b59\' ParentLink=\'PortDeclaration_CLRAttribute\' LowerBound=\'28.1\' HigherBound=\'29.1\'>\n" +
            "                    <om:Property Name=\'DirectBindingType\' Value=\'MessageBox\' />\n" +
            "                    <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "                </om:Element>\n" +
            "            </om:Element>\n" +
            "        </om:Element>\n" +
            "        <om:Element Type=\'MultipartMessageType\' OID=\'6bd77770-7280-462f-be0e-3a07272ce271\' ParentLink=\'Module_MessageType\' LowerBound=\'4.1\' HigherBound=\'9.1\'>\n" +
            "            <om:Property Name=\'TypeModifier\' Value=\'Internal\' />\n" +
            "            <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "            <om:Property Name=\'Name\' Value=\'MultipartType_1\' />\n" +
            "            <om:Property Name=\'Signal\' Value=\'False\' />\n" +
            "            <om:Element Type=\'PartDeclaration\' OID=\'2a5b9bc1-9413-4057-b655-7ea12f691edb\' ParentLink=\'MultipartMessageType_PartDeclaration\' LowerBound=\'6.1\' HigherBound=\'7.1\'>\n" +
            "                <om:Property Name=\'ClassName\' Value=\'BizMock.Samples.SimpleSchema\' />\n" +
            "                <om:Property Name=\'IsBodyPart\' Value=\'True\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'MessagePart_1\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "            </om:Element>\n" +
            "            <om:Element Type=\'PartDeclaration\' OID=\'c8e23a8c-3dcb-4f04-9f88-5c050c029bc4\' ParentLink=\'MultipartMessageType_PartDeclaration\' LowerBound=\'7.1\' HigherBound=\'8.1\'>\n" +
            "                <om:Property Name=\'ClassName\' Value=\'BizMock.Samples.SimpleSchema2\' />\n" +
            "                <om:Property Name=\'IsBodyPart\' Value=\'False\' />\n" +
            "                <om:Property Name=\'ReportToAnalyst\' Value=\'True\' />\n" +
            "                <om:Property Name=\'Name\' Value=\'MessagePart_2\' />\n" +
            "                <om:Property Name=\'Signal\' Value=\'True\' />\n" +
            "            </om:Element>\n" +
            "        </om:Element>\n" +
            "    </om:Element>\n" +
            "</om:MetaModel>\n";

        // Static mirror of the Internal access level given in the class's ServiceAttribute,
        // readable without creating an instance.
        public static readonly global::Microsoft.XLANGs.BaseTypes.EXLangSAccess __access = Microsoft.XLANGs.BaseTypes.EXLangSAccess.eInternal;

        // Static flag set to false; it sits alongside the per-instance IsExeced field below.
        public static readonly bool __execable = false;

        // Service identity derived by hashing this type. UUID and ServiceId both return it, and
        // the static constructor passes it to CacheStaticState. Static field initializers run
        // before the static constructor body, so the value is already set when the constructor
        // uses it.
        private static System.Guid _serviceId = Microsoft.XLANGs.Core.HashHelper.HashServiceType(typeof(MultipartWithLoop));

        // Shared by every instance through the ActivationSubGuids property. It is volatile so that
        // a write made on one thread is seen by readers on other threads without taking a lock.
        private static volatile System.Guid[] _activationSubIds;

        // A single object shared by all instances and handed out through StaleStateLock. Because
        // it is static, any code locking on it serializes across every instance of this
        // orchestration, not just one.
        private static object _lockIdentity = new object();

        // Stays null and is returned unchanged by CorrelationTypes; nothing in this class assigns
        // it.
        private static Microsoft.XLANGs.Core.CorrelationType[] _correlationTypes = null;

        // Starts unset and changes only through the ConvoySetGuids setter, which, like
        // ActivationSubGuids, writes a static shared by all instances.
        private static System.Guid[] _convoySetIds;

        // Receiving port, bound directly to the message box and marked as implemented. _portInfo
        // looks this field up by reflection using the string "Port_1", so renaming the field also
        // requires changing that string. segment1 closes the port and sets it to null right after
        // the single receive in case 3.
        [global::Microsoft.XLANGs.BaseTypes.DirectBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eImplements)]
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_1")]
        internal global::BizMock.Samples.PortType_1 Port_1;

        // Sending port with a logical binding, marked as used. Like Port_1, _portInfo finds it by
        // its field name. It stays open through both loop iterations and is closed and nulled only
        // in case 21, after the loop exits.
        [global::Microsoft.XLANGs.Core.UserVariableAttribute("Port_2")]
        [global::Microsoft.XLANGs.BaseTypes.LogicalBindingAttribute()]
        [global::Microsoft.XLANGs.BaseTypes.PortAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSParameter.eUses)]
        internal global::BizMock.Samples.PortType_2 Port_2;

        // Property instance that the activation predicate compares against "X". It is static so
        // that PredicateSet0_0, a nested class, can reach it through the class name while the
        // static predicate array is being built.
        private static global::BTS.InterchangeID _prop_BTS_InterchangeID = new global::BTS.InterchangeID();

        // Holds one predicate group for the activating subscription.
        // StaticSubscriptionsInformation hands this array to the runtime together with port entry
        // 0.
        private static Microsoft.XLANGs.Core.PredicateGroup[] _predicates0 = new Microsoft.XLANGs.Core.PredicateGroup[] {
            (new PredicateSet0_0())};

        // Entry 0 describes Port_1 with Polarity.implements and entry 1 describes Port_2 with
        // Polarity.uses. Each entry carries the single Operation_1 of its port type and a hash of
        // the class and port name. PortsInformation and StaticSubscriptionsInformation address
        // entries by position, so reordering them changes which port each one means. GetField
        // needs NonPublic | Instance because the port fields are internal instance fields; if a
        // name did not match a field, GetField would return null here.
        public static global::Microsoft.XLANGs.Core.PortInfo[] _portInfo = new Microsoft.XLANGs.Core.PortInfo[] {
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.PortType_1.Operation_1}, typeof(BizMock.Samples.MultipartWithLoop).GetField("Port_1", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.implements, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.MultipartWithLoop), "Port_1"), null),
                new Microsoft.XLANGs.Core.PortInfo(new Microsoft.XLANGs.Core.OperationInfo[] {
                            global::BizMock.Samples.PortType_2.Operation_1}, typeof(BizMock.Samples.MultipartWithLoop).GetField("Port_2", (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)), Microsoft.XLANGs.BaseTypes.Polarity.uses, false, Microsoft.XLANGs.Core.HashHelper.HashPort(typeof(BizMock.Samples.MultipartWithLoop), "Port_2"), null)};

        // Tracking positions indexed 0 to 11, each pairing a shape ID with a flag. The flag is
        // true on locations fired with Start events and false on those fired with End events. 1
        // and 2 are the receive, 4 and 5 the construct, 6 and 11 the loop, 7 and 8 the send, and 9
        // and 10 the i++ assignment. 0 and 3 are used with the Body start and end events in cases
        // 1 and 22 of segment1.
        public static Microsoft.XLANGs.RuntimeTypes.Location[] __eventLocations = new Microsoft.XLANGs.RuntimeTypes.Location[] {
                new Microsoft.XLANGs.RuntimeTypes.Location(0, "00000000-0000-0000-0000-000000000000", 1, true),
                new Microsoft.XLANGs.RuntimeTypes.Location(1, "8fa4b671-80a8-4b56-933e-1e3a0be62cc9", 1, true),
                new Microsoft.XLANGs.RuntimeTypes.Location(2, "8fa4b671-80a8-4b56-933e-1e3a0be62cc9", 1, false),
                new Microsoft.XLANGs.RuntimeTypes.Location(3, "00000000-0000-0000-0000-000000000000", 1, false),
                new Microsoft.XLANGs.RuntimeTypes.Location(4, "861891c4-6347-4709-a2c5-71babb6a3cf2", 1, true),
                new Microsoft.XLANGs.RuntimeTypes.Location(5, "861891c4-6347-4709-a2c5-71babb6a3cf2", 1, false),
                new Microsoft.XLANGs.RuntimeTypes.Location(6, "3ed24b8d-0dbb-4e70-aa5b-9530a6fa4a72", 1, true),
                new Microsoft.XLANGs.RuntimeTypes.Location(7, "11921234-c0de-44e8-ad1c-a8ad40c5e28a", 1, true),
                new Microsoft.XLANGs.RuntimeTypes.Location(8, "11921234-c0de-44e8-ad1c-a8ad40c5e28a", 1, false),
                new Microsoft.XLANGs.RuntimeTypes.Location(9, "9ce958be-e593-4ebb-8a95-508423df19c1", 1, true),
                new Microsoft.XLANGs.RuntimeTypes.Location(10, "9ce958be-e593-4ebb-8a95-508423df19c1", 1, false),
                new Microsoft.XLANGs.RuntimeTypes.Location(11, "3ed24b8d-0dbb-4e70-aa5b-9530a6fa4a72", 1, false)};

        // Reusable event payloads with no messages attached, indexed 0 to 10. Indexes 0 to 6 are
        // the starts of Body, Receive, Construct, While, WhileBody, Send and Expression. Indexes 7
        // to 10 are the ends of Expression, WhileBody, While and Body. The ends of Receive,
        // Construct and Send are not here because segment1 builds those events per call so it can
        // attach the message, and for ports the port name.
        public static Microsoft.XLANGs.RuntimeTypes.EventData[] __eventData = new Microsoft.XLANGs.RuntimeTypes.EventData[] {
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Body),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Receive),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Construct),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.While),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.WhileBody),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Send),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.Start | Microsoft.XLANGs.RuntimeTypes.Operation.Expression),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Expression),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.WhileBody),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.While),
                new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Body)};

        // Progress map paired with the segment at index 0 in __progressLocations. Its five entries
        // point only at event locations 0 and 3.
        public static int[] __progressLocation0 = new int[] {
                0,
                0,
                0,
                3,
                3};

        // Entry n gives the __eventLocations index for segment1 at Progress n, with 26 entries for
        // cases 0 to 25. For example, Progress 12 maps to 7, the send-start location that case 12
        // fires, and Progress 19 to 21 map to 11, the loop-exit location. Keeping entry n aligned
        // with case n requires renumbering this array whenever segment1 gains or loses a case.
        public static int[] __progressLocation1 = new int[] {
                0,
                0,
                1,
                1,
                2,
                2,
                4,
                4,
                5,
                6,
                6,
                6,
                7,
                7,
                7,
                8,
                9,
                9,
                10,
                11,
                11,
                11,
                3,
                3,
                3,
                3};

        // Row i serves the segment stored at _segments[i]. The ProgressLocations property returns
        // this table.
        public static int[][] __progressLocations = new int[][] {
                __progressLocation0,
                __progressLocation1};

        // Empty method whose attribute records eNone for compensation, with empty name lists,
        // meaning the body calls no compensation.
        [global::Microsoft.XLANGs.BaseTypes.CallCompensationAttribute(global::Microsoft.XLANGs.BaseTypes.EXLangSCallCompensationInfo.eNone, new string[] {
                }, new string[] {
                })]
        public static void __bodyProxy() {
        }

        // Static access to the hashed service ID, so code without an instance gets the same value
        // that ServiceId returns.
        public static System.Guid UUID {
            get {
                return _serviceId;
            }
        }

        public override System.Guid ServiceId {
            get {
                return UUID;
            }
        }

        // Reads and writes the static _activationSubIds, so a value set through one instance is
        // seen by all instances of this class.
        protected override System.Guid[] ActivationSubGuids {
            get {
                return _activationSubIds;
            }
            set {
                _activationSubIds = value;
            }
        }

        // Returns the shared static lock object, the same one for every instance.
        protected override object StaleStateLock {
            get {
                return _lockIdentity;
            }
        }

        // Always true. This agrees with the ActivationPredicateAttribute on the class and with the
        // activating receive that segment1 performs first.
        protected override bool HasActivation {
            get {
                return true;
            }
        }

        // Runs once per type, before first use, and registers cached static state under
        // _serviceId, which has already been computed by then.
        static MultipartWithLoop() {
            Microsoft.BizTalk.XLANGs.BTXEngine.BTXService.CacheStaticState(_serviceId);
        }

        // Setup shared by both constructors. Segment 0 runs segment0 and segment 1 runs segment1,
        // with index arguments 0,0,0 and 1,1,1. Only _stateMgrs[0] is filled here, with the root
        // context. segment1 casts _stateMgrs[1] to __MultipartWithLoop_1 and writes scope1.__i in
        // case 0, so that slot must hold such a scope before segment1 runs; otherwise the cast
        // yields null and the field access throws NullReferenceException. FinalConstruct is called
        // last, after the segments and contexts exist.
        private void ConstructorHelper() {
            MultipartWithLoop __svc = this;
            __svc._segments = new Microsoft.XLANGs.Core.Segment[] {
                    new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(segment0), 0, 0, 0),
                    new Microsoft.XLANGs.Core.Segment(new Microsoft.XLANGs.Core.Segment.SegmentCode(segment1), 1, 1, 1)};
            // Starts the instance with a lock count of zero.
            this._Locks = 0;
            this._rootContext = new __MultipartWithLoop_root_0(this);
            this._stateMgrs = new Microsoft.XLANGs.Core.IStateManager[2];
            this._stateMgrs[0] = this._rootContext;
            this.FinalConstruct();
        }

        // Per-instance flag that starts false. It is separate from the static __execable above.
        internal bool IsExeced = false;

        // Constructor for a top-level instance, given its instance ID, session and tracker. It
        // passes the orchestration name "MultipartWithLoop" to the base class and then runs the
        // shared setup.
        public MultipartWithLoop(System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXSession session, Microsoft.BizTalk.XLANGs.BTXEngine.BTXEvents tracker) : 
                base(instanceId, session, "MultipartWithLoop", tracker) {
            ConstructorHelper();
        }

        // Constructor for an instance started from a parent service at callIndex. It takes the
        // parent instead of a session and tracker, then runs the same shared setup.
        public MultipartWithLoop(int callIndex, System.Guid instanceId, Microsoft.BizTalk.XLANGs.BTXEngine.BTXService parent) : 
                base(callIndex, instanceId, parent, "MultipartWithLoop") {
            ConstructorHelper();
        }

        // Exposes the object-model XML so the runtime can read the body's structure.
        public override string odXml {
            get {
                return _symODXML;
            }
        }

        public override Microsoft.XLANGs.Core.CorrelationType[] CorrelationTypes {
            get {
                return _correlationTypes;
            }
        }

        public override System.Guid[] ConvoySetGuids {
            get {
                return _convoySetIds;
            }
            set {
                _convoySetIds = value;
            }
        }

        // Always returns null.
        public static object[] StaticConvoySetInformation {
            get {
                return null;
            }
        }

        public override Microsoft.XLANGs.Core.PortInfo[] PortInformation {
            get {
                return _portInfo;
            }
        }

        // Builds a new Hashtable on every call, keyed by each PortInfo's Name. Changing the
        // returned table does not alter _portInfo, although the PortInfo values in it are the
        // shared static objects. If both entries had the same Name, the second would replace the
        // first.
        public static System.Collections.Hashtable PortsInformation {
            get {
                System.Collections.Hashtable ports = new System.Collections.Hashtable();
                ports[_portInfo[0].Name] = _portInfo[0];
                ports[_portInfo[1].Name] = _portInfo[1];
                return ports;
            }
        }

        // This getter and the two after it each return a new empty array, matching the empty type
        // lists in ServiceCallTreeAttribute: no services are invoked, called or execed.
        public static System.Type[] InvokedServicesTypes {
            get {
                return new System.Type[] {
                        };
            }
        }

        public static System.Type[] CalledServicesTypes {
            get {
                return new System.Type[] {
                        };
            }
        }

        public static System.Type[] ExecedServicesTypes {
            get {
                return new System.Type[] {
                        };
            }
        }

        // Describes one subscription: port entry 0 (Port_1), 0, the _predicates0 group, -1 and
        // true. These are the same values as the StaticSubscriptionAttribute on the class. A new
        // outer array is returned on each call.
        public static object[] StaticSubscriptionsInformation {
            get {
                return new object[] {
                        new object[] {
                                _portInfo[0],
                                0,
                                _predicates0,
                                -1,
                                true}};
            }
        }

        // Returns the shared location table that segment1 fires events against.
        public override Microsoft.XLANGs.RuntimeTypes.Location[] EventLocations {
            get {
                return __eventLocations;
            }
        }

        // Returns the per-segment progress maps built above.
        public override int[][] ProgressLocations {
            get {
                return __progressLocations;
            }
        }

        // Runs the whole body as a resumable state machine. segment.Progress selects the case to
        // resume at, and each case either jumps with goto to the next case or returns a
        // StopConditions value. Paused means a progress update was refused, Blocked means a
        // message or commit is not ready, InBreakpoint means a debugger is attached, OutgoingRqst
        // follows a send when stopOn asks for it, and Completed means the end was reached. Locals
        // such as envelope and eventData do not survive between calls, so each case that needs
        // them assigns them itself.
        public Microsoft.XLANGs.Core.StopConditions segment1(Microsoft.XLANGs.Core.StopConditions stopOn) {
            Microsoft.XLANGs.Core.Envelope envelope = null;
            bool condition;
            Microsoft.XLANGs.Core.Segment segment = this._segments[1];
            // context and scope1 are the same object from _stateMgrs[1], seen as a Context for
            // runtime calls and as the scope type for its message and counter fields.
            Microsoft.XLANGs.Core.Context context = ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[1]));
            __MultipartWithLoop_1 scope1 = ((__MultipartWithLoop_1)(this._stateMgrs[1]));
            __MultipartWithLoop_root_0 rootScope = ((__MultipartWithLoop_root_0)(this._stateMgrs[0]));
            switch (segment.Progress) {
                // Sets the counter and marks the scope prologue done. Throughout the switch,
                // PostProgressInc is called after a step's work and PreProgressInc before it, and
                // both are passed the next case number. A false result from either makes the
                // segment return Paused.
                case 0:
                    scope1.__i = 0;
                    context.PrologueCompleted = true;
                    if (!this.PostProgressInc(segment, context, 1)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 1;
                // Fires the Body start event at location 0. While a debugger is attached, each
                // event case returns InBreakpoint right after firing its event.
                case 1:
                    if (!this.PreProgressInc(segment, context, 2)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[0], __eventData[0], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 2;
                // Fires the Receive start event at location 1, before any message has been read.
                case 2:
                    if (!this.PreProgressInc(segment, context, 3)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[1], __eventData[1], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 3;
                // Waits for the activating message. GetMessageId returns false while no envelope
                // matches the root scope's subscription, and the segment returns Blocked so it can
                // come back to this case later. Any earlier Message_1 is unreferenced before a
                // fresh MultipartType_1 replaces it, and the new one is referenced before
                // ReceiveMessage fills it from the envelope. Port_1 is then closed and nulled, so
                // the orchestration receives exactly once.
                case 3:
                    if (!this.Port_1.GetMessageId(rootScope.__subWrapper0.getSubscription(this), segment, context, out envelope)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if ((scope1.__Message_1 != null)) {
                        context.UnrefMessage(scope1.__Message_1);
                    }
                    scope1.__Message_1 = new MultipartType_1("Message_1"
                                , context);
                    context.RefMessage(scope1.__Message_1);
                    this.Port_1.ReceiveMessage(0, envelope, scope1.__Message_1, null, ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[1])), segment);
                    if ((this.Port_1 != null)) {
                        this.Port_1.Close(scope1, segment);
                        this.Port_1 = null;
                    }
                    if (!this.PostProgressInc(segment, context, 4)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 4;
                // Builds a fresh End|Receive event rather than using a shared __eventData entry,
                // so that the received message and the port name "Port_1" are attached to it.
                case 4:
                    if (!this.PreProgressInc(segment, context, 5)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    Microsoft.XLANGs.RuntimeTypes.EventData eventData = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Receive);
                    eventData.Messages.Add(scope1.__Message_1);
                    eventData.PortName = "Port_1";
                    this.Tracker.FireEvent(__eventLocations[2], eventData, _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 5;
                // Resets i to 0 just before the construct and loop. This matches the InitialValue
                // of 0 declared for i in the object model.
                case 5:
                    scope1.__i = 0;
                    if (!this.PostProgressInc(segment, context, 6)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 6;
                // Fires the Construct start event at location 4.
                case 6:
                    if (!this.PreProgressInc(segment, context, 7)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[4], __eventData[2], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 7;
                // Carries out Message_3 = Message_1 followed by the Field assignment. The copy is
                // taken before Message_1 is unreferenced and cleared; Message_1 is not read again
                // after this point. The property is set on the new message before it is stored in
                // the scope. Any message already in Message_3 is unreferenced before the new one
                // is referenced. ConstructionCompleteEvent then marks construction as finished.
                case 7:
                    MultipartType_1 msg_out_0 = new MultipartType_1("Message_3"
                                , context);
                    msg_out_0.CopyFrom(scope1.__Message_1);
                    if (((scope1 != null) 
                                && (scope1.__Message_1 != null))) {
                        context.UnrefMessage(scope1.__Message_1);
                        scope1.__Message_1 = null;
                    }
                    msg_out_0.SetPropertyValue(typeof(global::BizTalkSimple.PropertySchema.Field), "Y");
                    if ((scope1.__Message_3 != null)) {
                        context.UnrefMessage(scope1.__Message_3);
                    }
                    scope1.__Message_3 = msg_out_0;
                    context.RefMessage(scope1.__Message_3);
                    scope1.__Message_3.ConstructionCompleteEvent(false);
                    if (!this.PostProgressInc(segment, context, 8)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 8;
                // Fires the Construct end event with Message_3 attached, so tracking records the
                // message as it was after the property was set.
                case 8:
                    if (!this.PreProgressInc(segment, context, 9)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    eventData = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Construct);
                    eventData.Messages.Add(scope1.__Message_3);
                    this.Tracker.FireEvent(__eventLocations[5], eventData, _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 9;
                // Fires the While start event at location 6. This happens once, before the first
                // loop test, not on each iteration.
                case 9:
                    if (!this.PreProgressInc(segment, context, 10)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[6], __eventData[3], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 10;
                // Loop test i < 2. With i starting at 0, the body runs for i = 0 and i = 1 and
                // exits when i reaches 2, so Message_3 is sent twice. On exit, progress jumps to
                // 21; otherwise it continues to 11 to run the body.
                case 10:
                    condition = (scope1.__i < 2);
                    if (!condition) {
                        if (!this.PostProgressInc(segment, context, 21)) {
                            return Microsoft.XLANGs.Core.StopConditions.Paused;
                        }
                        goto case 21;
                    }
                    if (!this.PostProgressInc(segment, context, 11)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 11;
                // Fires the WhileBody start event on each iteration, reusing loop location 6 with
                // different event data than case 9.
                case 11:
                    if (!this.PreProgressInc(segment, context, 12)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[6], __eventData[4], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 12;
                // Fires the Send start event at location 7 before anything is handed to Port_2.
                case 12:
                    if (!this.PreProgressInc(segment, context, 13)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[7], __eventData[5], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 13;
                // Before sending, the context must reach the pending-commit state. If it cannot
                // yet, the segment returns Blocked and comes back to this case when resumed.
                case 13:
                    if (!context.PrepareToPendingCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, context, 14)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 14;
                // Sends the same Message_3 on each iteration, using ActivityFlags.None. If the
                // caller's stopOn flags include OutgoingRqst, the segment stops right after
                // handing over the message and returns that flag; otherwise it falls through to
                // case 15.
                case 14:
                    if (!this.PreProgressInc(segment, context, 15)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Port_2.SendMessage(0, scope1.__Message_3, null, null, ((Microsoft.XLANGs.Core.Context)(this._stateMgrs[1])), segment, Microsoft.XLANGs.Core.ActivityFlags.None);
                    if (((stopOn 
                                & Microsoft.XLANGs.Core.StopConditions.OutgoingRqst) 
                                != 0)) {
                        return Microsoft.XLANGs.Core.StopConditions.OutgoingRqst;
                    }
                    goto case 15;
                // Builds a fresh End|Send event carrying Message_3 and the port name "Port_2",
                // fired at location 8.
                case 15:
                    if (!this.PreProgressInc(segment, context, 16)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    eventData = new Microsoft.XLANGs.RuntimeTypes.EventData(Microsoft.XLANGs.RuntimeTypes.Operation.End | Microsoft.XLANGs.RuntimeTypes.Operation.Send);
                    eventData.Messages.Add(scope1.__Message_3);
                    eventData.PortName = "Port_2";
                    this.Tracker.FireEvent(__eventLocations[8], eventData, _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 16;
                // Fires the Expression start event for the i++ shape at location 9.
                case 16:
                    if (!this.PreProgressInc(segment, context, 17)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[9], __eventData[6], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 17;
                // The only place the counter grows. Without this step, the test in case 10 would
                // never become false and the loop would send indefinitely.
                case 17:
                    scope1.__i = (scope1.__i + 1);
                    if (!this.PostProgressInc(segment, context, 18)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 18;
                // Fires the Expression end event at location 10, after the counter has been
                // updated.
                case 18:
                    if (!this.PreProgressInc(segment, context, 19)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[10], __eventData[7], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 19;
                // Fires the WhileBody end event at the loop-exit location 11.
                case 19:
                    if (!this.PreProgressInc(segment, context, 20)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[11], __eventData[8], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 20;
                // Sets progress back to 10 and jumps there, closing the loop so that the next pass
                // re-evaluates i < 2 with the updated counter.
                case 20:
                    if (!this.PostProgressInc(segment, context, 10)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 10;
                // Runs once, after the last iteration. Message_3 is released and Port_2 is closed
                // and nulled, then the While end event fires on location 11, the same location the
                // body end events use.
                case 21:
                    if (!this.PreProgressInc(segment, context, 22)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    if (((scope1 != null) 
                                && (scope1.__Message_3 != null))) {
                        context.UnrefMessage(scope1.__Message_3);
                        scope1.__Message_3 = null;
                    }
                    if ((this.Port_2 != null)) {
                        this.Port_2.Close(scope1, segment);
                        this.Port_2 = null;
                    }
                    this.Tracker.FireEvent(__eventLocations[11], __eventData[9], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 22;
                // Fires the Body end event at location 3, pairing with the Body start fired in
                // case 1.
                case 22:
                    if (!this.PreProgressInc(segment, context, 23)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    this.Tracker.FireEvent(__eventLocations[3], __eventData[10], _stateMgrs[1].TrackDataStream);
                    if (this.IsDebugged) {
                        return Microsoft.XLANGs.Core.StopConditions.InBreakpoint;
                    }
                    goto case 23;
                // Cleans up the scope and prepares it to commit. If that cannot complete yet, the
                // segment returns Blocked and retries this case on the next call.
                case 23:
                    if (!context.CleanupAndPrepareToCommit(segment)) {
                        return Microsoft.XLANGs.Core.StopConditions.Blocked;
                    }
                    if (!this.PostProgressInc(segment, context, 24)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    goto case 24;
                // Commits the scope. Unlike the other cases it makes no PostProgressInc call
                // afterwards and goes directly to case 25.
                case 24:
                    if (!this.PreProgressInc(segment, context, 25)) {
                        return Microsoft.XLANGs.Core.StopConditions.Paused;
                    }
                    context.OnCommit();
                    goto case 25;
                // Marks this segment done and notifies segment 0 that its predecessor has
                // finished, then falls into default to report Completed. A Progress value above 25
                // also lands in default and returns Completed without doing any work.
                case 25:
                    segment.SegmentDone();
                    this._segments[0].PredecessorDone(this);
                    goto default;
                default:
                    return Microsoft.XLANGs.Core.StopConditions.Completed;
            }
        }

        // Root context at state-manager index 0. Segment 0 is both its initial and final segment,
        // and it has no compensation segment (-1). It holds __subWrapper0, the subscription
        // wrapper that segment1 passes to Port_1.GetMessageId in case 3.
        [global::System.SerializableAttribute()]
        public class __MultipartWithLoop_root_0 : Microsoft.XLANGs.Core.ServiceContext {
            
            internal Microsoft.XLANGs.Core.SubscriptionWrapper __subWrapper0;

            public __MultipartWithLoop_root_0(Microsoft.XLANGs.Core.Service svc) : 
                    base(svc, "MultipartWithLoop") {
            }

            public override int Index {
                get {
                    return 0;
                }
            }

            public override Microsoft.XLANGs.Core.Segment InitialSegment {
                get {
                    return _service._segments[0];
                }
            }

            public override Microsoft.XLANGs.Core.Segment FinalSegment {
                get {
                    return _service._segments[0];
                }
            }

            public override int CompensationSegment {
                get {
                    return -1;
                }
            }

            /// <summary>
            /// Runs Finally and returns false. The scope class below handles errors the same way.
            /// </summary>
            public override bool OnError() {
                Finally();
                return false;
            }
        }
        
        // Scope at state-manager index 1 that holds the body's state: Message_1, Message_3 and i.
        // Segment 1 is both its initial and final segment, it has no compensation segment, and
        // CombineParentCommit returns true. Being marked Serializable, its fields can be
        // serialized along with the instance.
        [global::System.SerializableAttribute()]
        public class __MultipartWithLoop_1 : Microsoft.XLANGs.Core.ExceptionHandlingContext {
            
            /// <summary>
            /// Holds the activating message from case 3 until case 7 copies it into Message_3 and
            /// clears it.
            /// </summary>
            [global::Microsoft.XLANGs.Core.UserVariableAttribute("Message_1")]
            internal MultipartType_1 __Message_1;

            /// <summary>
            /// Holds the constructed copy that is sent on each iteration. It is cleared in case 21,
            /// after the loop.
            /// </summary>
            [global::Microsoft.XLANGs.Core.UserVariableAttribute("Message_3")]
            internal MultipartType_1 __Message_3;

            /// <summary>
            /// Loop counter read by the test in case 10. Over one run it takes the values 0, 1 and
            /// 2.
            /// </summary>
            [global::Microsoft.XLANGs.Core.UserVariableAttribute("i")]
            internal int __i;

            public __MultipartWithLoop_1(Microsoft.XLANGs.Core.Service svc) : 
                    base(svc, "MultipartWithLoop") {
            }

            public override int Index {
                get {
                    return 1;
                }
            }

            /// <summary>
            /// Always true. This is the only override the scope has that the root context does not.
            /// </summary>
            public override bool CombineParentCommit {
                get {
                    return true;
                }
            }

            public override Microsoft.XLANGs.Core.Segment InitialSegment {
                get {
                    return _service._segments[1];
                }
            }

            public override Microsoft.XLANGs.Core.Segment FinalSegment {
                get {
                    return _service._segments[1];
                }
            }

            public override int CompensationSegment {
                get {
                    return -1;
                }
            }

            public override bool OnError() {
                Finally();
                return false;
            }
        }
        
        // Group of one predicate, as set by base(1): BTS.InterchangeID equals the string "X". This
        // is the same filter as the class's ActivationPredicateAttribute and the receive's
        // DNFPredicate in the object-model XML.
        private sealed class PredicateSet0_0 : Microsoft.XLANGs.Core.PredicateGroup {

            public PredicateSet0_0() : 
                    base(1) {
                object predicate = null;
                predicate = (new Microsoft.XLANGs.Core.FullySpecifiedPredicate(global::BizMock.Samples.MultipartWithLoop._prop_BTS_InterchangeID, Microsoft.XLANGs.Core.PredicateBase.Operators.Equals, "X"));
                this.Add(((Microsoft.XLANGs.Core.PredicateBase)(predicate)));
            }
        }
    }
}
#pragma warning restore 1591
