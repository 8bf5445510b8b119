using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Microsoft.XLANGs.BaseTypes;

namespace BizMock
{
    /// <summary>
    /// Tests a map: its XSLT applied to a file, the result checked.
    /// </summary>
    public static class MapVerifier
    {
        /// <summary>
        /// True only when the verifier reports nothing for the map's output. The input file is read
        /// whole as text.
        /// </summary>
        public static bool Verify(string file, TransformBase map, MessageVerifierBase verifier)
        {
            return verifier.Verify(Transform(File.ReadAllText(file), map)).Count == 0;
        }

        /// <summary>
        /// Applies the map's XSLT, with its script functions and extension objects, to a message.
        /// </summary>
        internal static string Transform(string contents, TransformBase map)
        {
            var xslt = new XslCompiledTransform();
            using (var reader = XmlReader.Create(new StringReader(map.XmlContent)))
                xslt.Load(reader, new XsltSettings(false, true), new XmlUrlResolver());
            var output = new StringWriter();
            using (var input = XmlReader.Create(new StringReader(contents)))
                xslt.Transform(input, map.TransformArgs, output);
            return output.ToString();
        }
    }
}
