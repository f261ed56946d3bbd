/*
 * Turns RSG text into model items by driving an IRsgFormatReaderOutput: Read calls Begin, feeds
 * the output line by line, then calls End. Each line is trimmed and blank lines are skipped. Lines
 * starting with "#" are comments: the first non-empty line goes to the version handler, later ones
 * may carry STARTPOS or DURATION, and any comment may carry KEEPGOING, which becomes a padding
 * item. Every other line is split into header and arguments, deserialized into a command through
 * RsgCommandsFactory and ScpiDeserializer, and pushed as a model item. RsgFormatWriter produces
 * this same layout.
 */
namespace WelleVia.Editors.Trajectory.Rsg
{
    using TalriTiaAppUtilities.ObnevelLog;
    using TortaNia.BaseTypes;
    using TortaNia.Protocols.Scpi;
    using System;
    using System.IO;

    public class RsgFormatReader
    {
        #region Constants

        const string commentSign = "#";
        const string startPosFullPrefix = "STARTPOS";
        const string durationPrefix = "DURATION";
        const string keepGoingPrefix = "KEEPGOING";

        #endregion

        #region Fields

        /// <summary>
        /// Receives everything parsed; Read brackets the SetInitialPosition, SetDuration and
        /// PushItem calls with Begin and End.
        /// </summary>
        IRsgFormatReaderOutput output;

        #endregion

        #region Construction

        public RsgFormatReader(IRsgFormatReaderOutput readerOutput)
        {
            this.output = readerOutput;
        }

        #endregion

        #region Public

        public void Read(TextReader reader,
            TalriTiaAppUtilities.Common.InterfaceProgressTask progress = null,
            Int64 totalFileSize = 0)
        {
            // Clamped to at least 1 so the progress division below never divides by zero when no
            // size is given.
            if (totalFileSize < 1)
            {
                totalFileSize = 1;
            }
            output.Begin();
            TimeSpan time = new TimeSpan();
            int nlines = 0;
            Int64 fileSizeRead = 0;
            int commandStartLineIndex = 0;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Progress is estimated from characters read, assuming a two-character line
                // ending. The count is taken before trimming, so leading and trailing spaces are
                // included.
                fileSizeRead += line.Length + 2; // add CR.LF size to the file size
                line = line.Trim();
                if (line.Length > 0)
                {
                    if (line.StartsWith(commentSign))
                    {
                        line = line.Remove(0, commentSign.Length).Trim();
                        // nlines counts non-empty lines of either kind, so only a comment on the
                        // very first non-empty line is treated as the version comment.
                        if (nlines == 0)
                        {
                            // Version comment
                            ProcessVersionComment(line);
                        }
                        else if (commandStartLineIndex == 0)
                        {
                            if (line.StartsWith(startPosFullPrefix, StringComparison.InvariantCultureIgnoreCase))
                            {
                                line = line.Remove(0, startPosFullPrefix.Length).Trim();
                                GisGeoPointConst? initialPos = null;
                                // Any failure here is swallowed, including a cast failure if the
                                // factory returns another command type. initialPos then stays null
                                // and no start position is set.
                                try
                                {
                                    SentenceArguments sentenceArgs = new SentenceArguments(line);
                                    // The comment holds only argument text, so the position
                                    // command's default header is paired with it to build a full
                                    // sentence, matching the "# STARTPOS" line RsgFormatWriter
                                    // emits.
                                    IRsgCommand cmd = SentenceToCommand(new Sentence(RsgCommandsFactory.Position.HeaderFormat.GetDefaultHeader(), sentenceArgs));
                                    PositionCommand positionCmd = (PositionCommand)cmd;
                                    initialPos = positionCmd.GetPosition();
                                }
                                catch (Exception)
                                {

                                }
                                if (initialPos.HasValue)
                                {
                                    output.SetInitialPosition(initialPos.Value);
                                }
                            }
                            else if (line.StartsWith(durationPrefix, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The prefix is removed without trimming, and the rest is handed
                                // to TryParseSecondsApply with output.SetDuration as the receiver.
                                line = line.Remove(0, durationPrefix.Length);
                                TalriTiaAppUtilities.Units.TimeUtils.TryParseSecondsApply(line, output.SetDuration);
                            }
                        }

                        if (line.StartsWith(keepGoingPrefix, StringComparison.InvariantCultureIgnoreCase)) // is a keep going tag?
                        {
                            line = line.Remove(0, keepGoingPrefix.Length).Trim();
                            // The split only checks that some text follows the tag; the whole
                            // remainder, not just its first token, is parsed as seconds, e.g.
                            // "KEEPGOING 2.5" gives a 2.5 second padding item.
                            string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (parts.Length > 0)
                            {
                                string secondsStr = line;
                                TalriTiaAppUtilities.Units.TimeUtils.TryParseSecondsApply(secondsStr,
                                    (TimeSpan duration) =>
                                    {
                                        output.PushItem(RsgModel.CreateKeepGoingItem(duration));
                                    }
                                );
                            }
                        }
                    }
                    else
                    {
                        // Exceptions from splitting or deserializing propagate out of Read, so
                        // output.End is not reached when a command line is malformed.
                        ProcessScpiSentence(line, ref time);
                    }
                    nlines++;
                }
                if (progress != null)
                {
                    progress.SetTopProgressValue((int)(((double)fileSizeRead / totalFileSize) * 100));
                }
            }
            output.End();
        }

        #endregion

        #region Support

        void ProcessVersionComment(string versionCommentLine)
        {
        }

        /// <summary>
        /// Splits at the first space: "ABC 1 2" gives header "ABC" and arguments "1 2", with the
        /// leading space trimmed off the arguments. A line with no space, such as a header without
        /// arguments, throws.
        /// </summary>
        public static void SplitScpiSentenceString(string scpiSentence, out string headerStr, out string argumentsStr)
        {
            int endOfHeaderIndex = scpiSentence.IndexOf(" ");
            if (endOfHeaderIndex < 0)
            {
                throw new Exception("Space between SCPI sentence header and arguments missed: " + scpiSentence);
            }
            headerStr = scpiSentence.Substring(0, endOfHeaderIndex);
            argumentsStr = scpiSentence.Substring(endOfHeaderIndex).Trim();
        }

        /// <summary>
        /// The factory creates an empty command for the header, and the deserializer visitor fills
        /// it from the sentence. On failure the command name and message are logged and the
        /// exception is rethrown to the caller.
        /// </summary>
        private IRsgCommand SentenceToCommand(Sentence sentence)
        {
            IRsgCommand cmd = RsgCommandsFactory.Instance.CreateForHeader(sentence.HeaderValue, true);
            ScpiDeserializer deserializer = new ScpiDeserializer(sentence);
            try
            {
                cmd.AcceptVisitor(deserializer);
            }
            catch (Exception ex)
            {
                Log.Error(String.Format("Cannot parse command '{0}', error is: {1}", cmd.Name, ex.Message));
                throw ex;
            }
            return cmd;
        }

        /// <summary>
        /// Converts one command line into a model item via RsgModel.CreateModelItem and pushes it
        /// to the output.
        /// </summary>
        private void ProcessScpiSentence(string scpiSentence, ref TimeSpan time)
        {
            string commandHeaderStr, commandArgumentsStr;
            SplitScpiSentenceString(scpiSentence, out commandHeaderStr, out commandArgumentsStr);
            SentenceHeader header = new SentenceHeader(commandHeaderStr);
            SentenceArguments arguments = new SentenceArguments(commandArgumentsStr);
            Sentence sentence = new Sentence(header, arguments);
            IRsgCommand cmd = SentenceToCommand(sentence);
            this.output.PushItem(RsgModel.CreateModelItem(cmd));
        }

        #endregion
    }
}
