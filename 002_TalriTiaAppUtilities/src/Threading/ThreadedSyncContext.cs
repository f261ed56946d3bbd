/*
 * A synchronization context backed by its own background thread: Post queues callbacks, and that
 * thread runs them one at a time in posting order. An auto-reset event wakes the thread, which
 * empties the whole queue before waiting again, so one wake-up can handle several posts. Send is
 * not supported and throws.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace TalriTiaAppUtilities.Threading
{
    public class ThreadedSyncContext : SynchronizationContext, IDisposable
    {
        private struct CallbackInfo
        {
            public SendOrPostCallback D { get; private set; }
            public object State { get; private set; }

            public CallbackInfo(SendOrPostCallback d, object state) : this()
            {
                D = d;
                State = state;
            }
        }

        private ConcurrentQueue<CallbackInfo> queue = new ConcurrentQueue<CallbackInfo>();
        private AutoResetEvent queueHasItemsEvent = new AutoResetEvent(false);

        private Thread thread;
        
        public ThreadedSyncContext()
        {
            // As a background thread, it does not keep the process alive if Dispose is never
            // called.
            thread = new Thread(ProcessQueueInLoop){IsBackground = true, Name = "SyncContextThread"};
            thread.Start();
            // Spins until the thread is running, so the constructor returns only after the thread
            // has started.
            while(!thread.IsAlive) {}
        }

        public void Dispose()
        {
            // Interrupt breaks the wait with ThreadInterruptedException, which ends the loop, and
            // Join waits for that exit; callbacks still in the queue are not run.
            thread.Interrupt();
            thread.Join();
        }

        public override void Post(SendOrPostCallback method, object state)
        {
            queue.Enqueue(new CallbackInfo(method, state));
            // Setting the event after enqueueing guarantees the item is seen: either the thread is
            // still draining and finds it, or the event wakes it.
            queueHasItemsEvent.Set();
        }

        public override void Send(SendOrPostCallback method, object state)
        {
            throw new NotImplementedException("Send method not implemented");
        }

        private void ProcessQueueInLoop()
        {
            try
            {
                while (true)
                {
                    queueHasItemsEvent.WaitOne();

                    while (!queue.IsEmpty)
                    {
                        CallbackInfo item;
                        var dequeued = queue.TryDequeue(out item);
                        if (dequeued)
                            item.D(item.State);
                    }
                }
            }
            catch (ThreadInterruptedException) {}
        }
    }
}
