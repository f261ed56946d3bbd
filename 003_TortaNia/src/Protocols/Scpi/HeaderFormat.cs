using System;
using System.Linq;

namespace TortaNia.Protocols.Scpi
{
    /// <summary>
    /// Format of a SCPI command header, declared in SCPI notation: each node spells its short form
    /// in upper case and the rest of its long form in lower case, e.g. "SOURce:SCENario:POSition".
    /// </summary>
    public class HeaderFormat
    {
        /// <summary>
        /// Header spellings that ToString produces
        /// </summary>
        public enum OutputStyle
        {
            /// <summary>"SOUR:SCEN:POS"</summary>
            Short,
            /// <summary>"source:scenario:position"</summary>
            LongLower,
            /// <summary>"SOURCE:SCENARIO:POSITION"</summary>
            LongUpper,
            /// <summary>"SOURce:SCENario:POSition", as declared</summary>
            FullName,
            /// <summary>The last node as declared, "POSition", for command trees</summary>
            TreeName
        }

        private readonly string[] nodes;

        public HeaderFormat(string format)
        {
            nodes = format.Split(SentenceHeader.NodeSeparators);
        }

        /// <summary>
        /// A header that matches this format
        /// </summary>
        public SentenceHeader GetDefaultHeader()
        {
            return new SentenceHeader(ToString(OutputStyle.FullName));
        }

        /// <summary>
        /// Checks whether the header names this command. Nodes compare case-insensitively with the
        /// long form and, when acceptReduced is set, with the short form as well.
        /// </summary>
        public bool Check(SentenceHeader header, bool acceptReduced)
        {
            string[] headerNodes = header.Nodes;
            if (headerNodes.Length != nodes.Length)
                return false;

            for (int i = 0; i < nodes.Length; i++)
            {
                bool matches = string.Equals(headerNodes[i], nodes[i], StringComparison.OrdinalIgnoreCase) ||
                               (acceptReduced && string.Equals(headerNodes[i], ShortForm(nodes[i]), StringComparison.OrdinalIgnoreCase));
                if (!matches)
                    return false;
            }
            return true;
        }

        public string ToString(OutputStyle style)
        {
            switch (style)
            {
                case OutputStyle.Short:
                    return string.Join(":", nodes.Select(ShortForm));
                case OutputStyle.LongLower:
                    return string.Join(":", nodes).ToLowerInvariant();
                case OutputStyle.LongUpper:
                    return string.Join(":", nodes).ToUpperInvariant();
                case OutputStyle.TreeName:
                    return nodes[nodes.Length - 1];
                default:
                    return string.Join(":", nodes);
            }
        }

        /// <summary>
        /// The leading upper-case letters and digits of a node: "SCENario" gives "SCEN"
        /// </summary>
        private static string ShortForm(string node)
        {
            return new string(node.TakeWhile(c => !char.IsLower(c)).ToArray());
        }
    }
}
