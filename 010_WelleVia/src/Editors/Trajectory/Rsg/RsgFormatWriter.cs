/*
 * Writes an IRsgFormatWriterInput in the text layout RsgFormatReader parses: a version comment, a
 * "# STARTPOS" comment holding the start position's arguments, a "# DURATION" comment in seconds,
 * then one line per item popped from the input until it returns null. Padding items become "#
 * KEEPGOING" comments only when WriteKeepGoingCommentTags is set, and are dropped otherwise. Input
 * Begin runs before anything is read, and End runs after the last pop.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TortaNia.Protocols.Scpi;
    using System.Globalization;
    using System.IO;

    public class RsgFormatWriter
    {
        #region Properties

        /// <summary>
        /// Defaults to false, so padding items are left out of the output unless this is set.
        /// </summary>
        public bool WriteKeepGoingCommentTags { get; set; }
        public HeaderFormat.OutputStyle HeadersStyle { get; set; }

        #endregion

        #region Fields

        IRsgFormatWriterInput input;

        #endregion

        #region Construction

        public RsgFormatWriter(IRsgFormatWriterInput input)
        {
            this.input = input;
            this.HeadersStyle = HeaderFormat.OutputStyle.FullName; // full name by default
        }

        #endregion

        #region Public methods

        public void Write(TextWriter writer)
        {
            RsgModelItem item = null;

            this.input.Begin();

            string versionComment = "# RSG FORMAT VERSION: 1.1";
            WriteVersionComment(writer, versionComment);

            // Initialse a visitor to acceptm commands and let them serialize texts
            PositionCommand startPosCommand = new PositionCommand(System.TimeSpan.Zero, this.input.GetInitialPosition());
            ScpiSerializer scpiSerializer = new ScpiSerializer(this.HeadersStyle);
            startPosCommand.AcceptVisitor(scpiSerializer);
            // When the serializer produces no sentence, the STARTPOS line is omitted and the
            // reader leaves the start position unset.
            if (scpiSerializer.SentenceValue != null)
            {
                // Only the arguments are written; the reader rebuilds the header from the position
                // command's default header.
                writer.WriteLine("# STARTPOS " + scpiSerializer.SentenceValue.Arguments.ToString()); // output position as comment
            }

            // output duration
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "# DURATION {0}", this.input.GetDuration().TotalSeconds)); // output duration as comment

            do
            {
                item = this.input.PopItem();
                if (item != null)
                {
                    if (item.IsPadding)
                    {
                        // Seconds use invariant culture, so a 2.5 second padding item is written
                        // as "# KEEPGOING 2.5" regardless of locale.
                        if (this.WriteKeepGoingCommentTags)
                        {
                            // an item created from keep going command - do not export as command
                            writer.WriteLine("# " + "KEEPGOING " + System.Convert.ToString(item.TimeLength.TotalSeconds, CultureInfo.InvariantCulture));
                        }
                    }
                    else
                    {
                        WriteCommand(scpiSerializer, item, writer);
                    }
                }
            }
            while (item != null);

            // Must follow the last pop, since the clipboard input deletes the selected items here
            // in cut mode.
            input.End();
        }

        #endregion

        #region Writing support methods

        private void WriteCommand(ScpiSerializer serializer, RsgModelItem item, TextWriter writer)
        {
            // The same serializer instance is reused for every item, and only its SentenceValue
            // after each visit is written.
            item.AcceptVisitor(serializer);
            if (serializer.SentenceValue != null)
            {
                this.WriteCommandSentence(writer, serializer.SentenceValue);
            }
        }

        private void WriteVersionComment(TextWriter writer, string comment)
        {
            writer.WriteLine(comment);
        }

        private void WriteCommandSentence(TextWriter writer, Sentence sentence)
        {
            writer.WriteLine(sentence.ToString());
        }

        #endregion
    }
}
