/*
 * Wraps another sink and holds back each chunk for a fixed delay. Send stamps a chunk with the
 * current time from a monotonic clock and queues it. Process forwards every chunk whose delay has
 * passed, oldest first, and raises DataChunkSent for each one. Data reaches the wrapped sink only
 * when Process is called, so the caller must call it periodically.
 */
using System;
using System.Collections.Generic;

using TalriTiaAppUtilities.Time;


namespace WelleVia.Remote.Recorder
{
    /// <summary>
    /// Decorator over a base Sink, delaying all data by given time. 
    /// </summary>
    public class DelayProxySink : IRecordSink
    {
        private readonly TimeSpan delay;
        private readonly IRecordSink outputSink;

        private readonly Queue<KeyValuePair<DateTime, string>> delayedDataQueue =
            new Queue<KeyValuePair<DateTime, string>>();

        private readonly MonotonicTimeMachine timeProvider = new MonotonicTimeMachine();

        public event Action DataChunkSent;

        public DelayProxySink(IRecordSink outputSink, TimeSpan delay)
        {
            this.outputSink = outputSink;
            this.delay = delay;
        }

        public void Send(string textData)
        {
            DateTime now = timeProvider.Time;
            delayedDataQueue.Enqueue(new KeyValuePair<DateTime, string>(now, textData));
        }

        public void Process()
        {
            DateTime now = timeProvider.Time;
            while (delayedDataQueue.Count > 0)
            {
                KeyValuePair<DateTime, string> keyValuePair = delayedDataQueue.Peek();
                // With a 2 s delay, a chunk stamped at 10.0 s is held when Process runs at 11.5 s
                // and is sent at 12.0 s. Stamps rise in queue order, so stopping at the first
                // chunk that is not yet due also holds every later one.
                if (keyValuePair.Key + delay > now)
                {
                    break;
                }

                outputSink.Send(keyValuePair.Value);
                // Removed only after Send returns, so if Send throws the chunk stays at the head
                // and is sent again on the next Process.
                delayedDataQueue.Dequeue();

                if (DataChunkSent != null)
                {
                    DataChunkSent();
                }
            }
        }

        public void Dispose()
        {
            // Queued chunks that are not yet due are not forwarded before the wrapped sink is
            // disposed.
            outputSink.Dispose();
        }
    }
}
