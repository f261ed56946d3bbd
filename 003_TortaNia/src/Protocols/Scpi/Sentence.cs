using System;

namespace TortaNia.Protocols.Scpi
{
    /// <summary>
    /// Represents a SCPI sentence - the actual command name (full path) form command tree root to specific command and command arguments.
    /// </summary>
    public class Sentence
    {
        /// <summary>
        /// Sets the sentece header and arguments
        /// </summary>
        /// <param name="header">SCPI command name/path (tree path)</param>
        /// <param name="arguments">SCPI command arguments</param>
        public Sentence(SentenceHeader header, SentenceArguments arguments)
        {
            // The header and arguments are stored as given and cannot be replaced after
            // construction, since both setters are private.
            HeaderValue = header;
            Arguments = arguments;
        }

        /// <summary>
        /// Gets the SCPI sentence name / header
        /// </summary>
        public SentenceHeader HeaderValue { get; private set; }
        
        /// <summary>
        /// Gets the SCPI sentence arguments (without sentence name)
        /// </summary>
        public SentenceArguments Arguments { get; private set; }
        
        /// <summary>
        /// Returns string representation og the scpi command. Use it when saving sentence or creating log.
        /// </summary>
        public override string ToString()
        {
            // HeaderValue and Arguments are formatted with one space between them; neither is
            // null-checked here, so a Sentence built with a null header or arguments throws when
            // converted to a string.
            return String.Format("{0} {1}", HeaderValue.ToString(), Arguments.ToString());
        }
    }
}
