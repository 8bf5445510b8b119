/*
 * Gives XmlSerializer nested classes for the elements BizMockArtifacts, Artifacts and
 * PortArtifacts, down to a list of receive locations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BizMock
{
    /// <summary>
    /// The XML model of Artifacts.xml, the description of a solution's BizMock artifacts.
    /// </summary>
    [XmlRoot("BizMockArtifacts")]
    public class BizMockArtifacts
    {
        public BizMockArtifactsArtifacts Artifacts { get; set; }
    }

    public class BizMockArtifactsArtifacts
    {
        public BizMockArtifactsPortArtifacts PortArtifacts { get; set; }
    }

    public class BizMockArtifactsPortArtifacts
    {
        /// <summary>
        /// The list is an OneWayReceiveLocations element that holds one ReceiveLocation element for
        /// each location, with the location's name as an attribute.
        /// </summary>
        [XmlArrayItem("ReceiveLocation")]
        public List<BizMockArtifactsReceiveLocation> OneWayReceiveLocations { get; set; }
    }

    public class BizMockArtifactsReceiveLocation
    {
        [XmlAttribute]
        public string Name { get; set; }
    }
}
