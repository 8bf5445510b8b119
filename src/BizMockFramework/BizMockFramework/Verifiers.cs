using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

namespace BizMock
{
    /// <summary>
    /// Checks the contents of a message. The base holds nothing: a multi-part verifier derives from it and
    /// hands each part to one of its verifiers (<see cref="IMultiPartVerifier"/>).
    /// </summary>
    public class MessageVerifierBase
    {
        /// <summary>
        /// What is wrong with the contents: empty when they hold.
        /// </summary>
        public virtual List<string> Verify(string contents)
        {
            // The base accepts any contents: an empty list means the contents hold.
            return new List<string>();
        }
    }

    /// <summary>
    /// A verifier of a multi-part message: part i is checked by Verifiers[i].
    /// </summary>
    public interface IMultiPartVerifier
    {
        /// <summary>
        /// Part i is checked by Verifiers[i]. A different number of parts is reported as an error.
        /// </summary>
        MessageVerifierBase[] Verifiers { get; }
    }

    /// <summary>
    /// Checks XPath expectations on an XML message.
    /// </summary>
    public class XmlMessageVerifier : MessageVerifierBase
    {
        /// <summary>
        /// Checks run in the order added and all append to one list, so a failing check never stops
        /// the later ones.
        /// </summary>
        private readonly List<Action<XPathNavigator, List<string>>> _checks = new List<Action<XPathNavigator, List<string>>>();

        protected void AddCheck(Action<XPathNavigator, List<string>> check)
        {
            _checks.Add(check);
        }

        /// <summary>
        /// The node that the xpath selects holds the value.
        /// </summary>
        public void ExpectedValue(string xpath, string value)
        {
            AddCheck((nav, errors) =>
            {
                // Only the first node in document order is compared. An element's Value is all of
                // its descendant text.
                var node = nav.SelectSingleNode(xpath);
                if (node == null)
                    errors.Add(string.Format("{0}: not found, expected '{1}'", xpath, value));
                else if (node.Value != value)
                    errors.Add(string.Format("{0}: '{1}', expected '{2}'", xpath, node.Value, value));
            });
        }

        public override List<string> Verify(string contents)
        {
            var errors = new List<string>();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(contents);
            }
            catch (XmlException ex)
            {
                // Malformed contents give this single error, and neither the schema check nor the
                // XPath checks run.
                errors.Add("not XML: " + ex.Message);
                return errors;
            }
            // Schema errors come before the XPath errors in the list.
            VerifyDocument(doc, errors);
            var nav = doc.CreateNavigator();
            foreach (var check in _checks)
                check(nav, errors);
            return errors;
        }

        protected virtual void VerifyDocument(XmlDocument doc, List<string> errors)
        {
        }
    }

    /// <summary>
    /// Checks an XML message against its schema and expectations on values and counts.
    /// </summary>
    public class XmlMessageVerifierArtifact : XmlMessageVerifier
    {
        /// <summary>
        /// The schema the message must be valid against (none: no check).
        /// </summary>
        public XmlSchema Schema { get; set; }

        /// <summary>
        /// The xpath selects count nodes.
        /// </summary>
        public void ExpectedCount(string xpath, int count)
        {
            AddCheck((nav, errors) =>
            {
                int found = nav.Select(xpath).Count;
                if (found != count)
                    errors.Add(string.Format("{0}: {1} nodes, expected {2}", xpath, found, count));
            });
        }

        /// <summary>
        /// The node that the xpath selects has count child elements.
        /// </summary>
        public void ExpectedChildCount(string xpath, int count)
        {
            AddCheck((nav, errors) =>
            {
                var node = nav.SelectSingleNode(xpath);
                // A missing node fails even when 0 children are expected. Only element children
                // count, so <Field>X</Field> has 0.
                int found = node == null ? 0 : node.SelectChildren(XPathNodeType.Element).Count;
                if (node == null || found != count)
                    errors.Add(string.Format("{0}: {1} children, expected {2}", xpath, node == null ? "not found, no" : found.ToString(), count));
            });
        }

        /// <summary>
        /// The nodes that the xpath selects hold the values, in that order.
        /// </summary>
        public void ExpectedValueList(string xpath, params string[] values)
        {
            AddCheck((nav, errors) =>
            {
                var found = nav.Select(xpath).Cast<XPathNavigator>().Select(n => n.Value).ToArray();
                // Order and length both matter. One node holding X against "X", "X" fails, and no
                // nodes against no values passes.
                if (!found.SequenceEqual(values))
                    errors.Add(string.Format("{0}: '{1}', expected '{2}'", xpath, string.Join("', '", found), string.Join("', '", values)));
            });
        }

        protected override void VerifyDocument(XmlDocument doc, List<string> errors)
        {
            if (Schema == null)
                return;
            doc.Schemas.Add(Schema);
            // Validation problems arrive through the handler instead of being thrown, so all of
            // them are collected.
            doc.Validate((sender, e) => errors.Add("schema: " + e.Message));
            // Catches a root that validation left not marked Valid without reporting any error.
            if (errors.Count == 0 && doc.DocumentElement.SchemaInfo.Validity != XmlSchemaValidity.Valid)
                errors.Add(string.Format("schema: {0} is not valid against the schema of {1}", doc.DocumentElement.Name, Schema.TargetNamespace));
        }
    }

    /// <summary>
    /// Checks a flat (text) message against regular expressions.
    /// </summary>
    public class FlatMessageVerifier : MessageVerifierBase
    {
        private readonly List<string> _patterns = new List<string>();

        public void Match(string pattern)
        {
            _patterns.Add(pattern);
        }

        public override List<string> Verify(string contents)
        {
            // A pattern may match anywhere in the contents unless it is anchored. Each failing
            // pattern gives one error, and with no patterns every message passes.
            return _patterns.Where(p => !Regex.IsMatch(contents, p)).Select(p => string.Format("'{0}' does not match", p)).ToList();
        }
    }

    /// <summary>
    /// Checks that a message contains a text.
    /// </summary>
    internal class TextVerifier : MessageVerifierBase
    {
        private readonly string _text;

        public TextVerifier(string text)
        {
            _text = text;
        }

        public override List<string> Verify(string contents)
        {
            var errors = new List<string>();
            // The search is ordinal and case-sensitive.
            if (!contents.Contains(_text))
                errors.Add(string.Format("'{0}' not found", _text));
            return errors;
        }
    }

    /// <summary>
    /// Checks a message file.
    /// </summary>
    public static class MessageVerifier
    {
        public static bool Verify(string file, MessageVerifierBase verifier)
        {
            return verifier.Verify(File.ReadAllText(file)).Count == 0;
        }

        /// <summary>
        /// What is wrong with a message's parts: each part checked by its verifier in a multi-part one, else the first part.
        /// </summary>
        internal static List<string> VerifyParts(IList<string> parts, MessageVerifierBase verifier)
        {
            var multi = verifier as IMultiPartVerifier;
            if (multi == null)
                return verifier.Verify(parts[0]);
            var errors = new List<string>();
            if (parts.Count != multi.Verifiers.Length)
                errors.Add(string.Format("{0} parts, expected {1}", parts.Count, multi.Verifiers.Length));
            // A count mismatch still checks the overlapping parts: 3 parts against 2 verifiers
            // reports "3 parts, expected 2" and checks parts 0 and 1.
            for (int i = 0; i < Math.Min(parts.Count, multi.Verifiers.Length); i++)
                errors.AddRange(multi.Verifiers[i].Verify(parts[i]).Select(e => string.Format("part {0}: {1}", i, e)));
            return errors;
        }
    }
}
