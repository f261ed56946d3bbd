using System;

namespace TortaNia.Protocols.Scpi
{
    /// <summary>
    /// SCPI sentence header: the command path from the tree root, e.g. "SOUR:SCEN:POS".
    /// </summary>
    public class SentenceHeader
    {
        internal static readonly char[] NodeSeparators = new[] { ':' };

        private readonly string header;

        /// <summary>
        /// Surrounding blanks and a leading root colon (":SOUR:SCEN:POS") are dropped.
        /// </summary>
        public SentenceHeader(string header)
        {
            this.header = header.Trim().TrimStart(NodeSeparators);
        }

        /// <summary>
        /// Nodes of the path in their given spelling
        /// </summary>
        internal string[] Nodes
        {
            get { return header.Split(NodeSeparators); }
        }

        public override string ToString()
        {
            return header;
        }
    }
}
