/*
 * Formats position-error records as comma-separated lines and sends each line to every registered
 * sink. Sinks are added first, Init writes a header row, and FeedPositionError is meant to handle
 * PositionDiffModel added events, producing one row per event. Stop, also called by Dispose,
 * disposes every sink and empties the list, so later rows go nowhere until new sinks are added.
 */
using WelleVia.Editors.Trajectory.GoogleMaps;
using WelleVia.Remote.Recorder;

using System;
using System.Collections.Generic;

namespace GsgUi.Remote.Recorder
{
    public class PositionErrorsSaver
    {
        private readonly List<IRecordSink> sinks = new List<IRecordSink>();

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// A null sink is rejected with ArgumentException; the same sink may be added more than
        /// once and then receives every line that many times.
        /// </summary>
        public void AddSink(IRecordSink sink)
        {
            if(sink == null)
            {
                throw new ArgumentException("Sink must not be null");
            }
            sinks.Add(sink);
        }

        public void Init()
        {
            // The header columns follow the order of each data row: UTC time, relative time, 2D
            // error, 3D error.
            string header = string.Format(@"<{0}>, <{1}>, <{2}>, <{3}>",
                                          TalriTiaAppUtilities.Translation.CommonTranslation.TimeUTC(),
                                          TalriTiaAppUtilities.Translation.CommonTranslation.RelativeTime(),
                                          Translation.GsgUiTranslation.Error2D(),
                                          Translation.GsgUiTranslation.Error3D())
                            + Environment.NewLine;
            Send(header);
        }

        /// <summary>
        /// Safe to call twice: the second call finds the list already empty.
        /// </summary>
        public void Stop()
        {
            foreach(IRecordSink recordSink in sinks)
            {
                recordSink.Dispose();
            }

            sinks.Clear();
        }

        public void FeedPositionError(object sender, PositionDiffModel.AddedEventArgs e)
        {
            // When the sender is not a PositionDiffModel, no relative time can be computed and
            // that column is left empty.
            PositionDiffModel container = sender as PositionDiffModel;
            TimeSpan? relativeTime = null;
            if(container != null)
            {
                relativeTime = container.GetRelativeTime(e.PositionDiff);
            }

            string relativeTimeSeconds = relativeTime == null ? "" : TalriTiaAppUtilities.Converters.DblConverter.ToString(relativeTime.Value.TotalSeconds);

            // Time uses the round-trip "O" format, which keeps full precision and any time zone
            // offset; the numbers go through DblConverter.
            string data2D3DError = string.Format(@"{0}, {1}, {2}, {3}",
                                                 e.PositionDiff.Time.ToString("O"),
                                                 relativeTimeSeconds,
                                                 TalriTiaAppUtilities.Converters.DblConverter.ToString(e.PositionDiff.Error2D),
                                                 TalriTiaAppUtilities.Converters.DblConverter.ToString(e.PositionDiff.Error3D));
            data2D3DError += Environment.NewLine;

            // Rows sent before any sink is added are not kept.
            Send(data2D3DError);
        }

        private void Send(string data)
        {
            foreach(IRecordSink recordSink in sinks)
            {
                recordSink.Send(data);
            }
        }
    }
}
