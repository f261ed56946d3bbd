/*
 * Runs a small NTRIP caster: a TCP listener accepts clients in a background loop and gives each
 * one a ClientProcessor that runs concurrently. SendData fans each string out to every connected
 * processor's queue, and SetAvailableMessages sets the message list used for sourcetables. The
 * client list and the set of running client tasks share one lock. Stop stops the listener, which
 * makes the pending accept throw; the loop then stops every client and waits for all their tasks
 * to finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace WelleVia.Remote.Recorder
{
    public class NtripCaster
    {
        private readonly TcpListener tcpListener;
        private IList<string> messagesList;
        private int id;

        /// <summary>
        /// Guards both clients and activeClientTasks, which the accept loop, the client tasks and
        /// SendData all touch.
        /// </summary>
        private object locker = new object();
        private List<ClientProcessor> clients = new List<ClientProcessor>();

        private readonly HashSet<Task> activeClientTasks = new HashSet<Task>();

        public NtripCaster(IPAddress iface = null, int port=2101)
        {
            // With no interface given, only local connections are accepted; 2101 is the registered
            // NTRIP port.
            tcpListener = new TcpListener(iface ?? IPAddress.Loopback, port);
            tcpListener.ExclusiveAddressUse = true;
        }

        public void Start()
        {
            tcpListener.Start();

            Task.Run(async () =>
            {
                while (true)
                {
                    try
                    {
                        var c = await tcpListener.AcceptTcpClientAsync();
                        processClient(c);
                    }
                    catch (Exception)
                    {
                        // Any accept failure ends the loop, including the one raised when Stop
                        // closes the listener.
                        break;
                    }
                }

                // Clean quit
                HashSet<Task> activeTasks;

                lock (locker)
                {
                    // Copy task set to guard against race conditions
                    activeTasks = new HashSet<Task>(activeClientTasks.ToArray());

                    // Stop all client tasks
                    foreach (var c in clients)
                    {
                        c.Stop();
                    }
                }

                // Blocks until all clients have finnished
                await Task.WhenAll(activeTasks);
            });
        }

        /// <summary>
        /// Fire-and-forget: the accept loop does not wait for it, so clients run side by side. id++
        /// runs before the first await, so it happens on the accept loop's path one client at a
        /// time.
        /// </summary>
        private async void processClient(TcpClient c)
        {
            id++;

            // The processor keeps the list reference present at connect time, so a later
            // SetAvailableMessages call only affects clients that connect afterwards.
            var processor = new ClientProcessor(c, id, messagesList);

            Task clientTask = null;
            try
            {
                // The task is registered only after ProcessAsync returns it, so data sent before
                // that is not queued for this client.
                clientTask = processor.ProcessAsync();

                lock (locker)
                {
                    activeClientTasks.Add(clientTask);
                    clients.Add(processor);
                }

                await clientTask;
            }
            catch (IOException)
            {
            }
            finally
            {
                // clientTask is null only if ProcessAsync threw before returning a task, in which
                // case nothing was registered and there is nothing to remove.
                if (clientTask != null)
                {
                    lock (locker)
                    {
                        activeClientTasks.Remove(clientTask);
                        clients.Remove(processor);
                    }
                }

                c.Close();
            }
        }

        public void Stop()
        {
            try
            {
                // Exceptions from stopping the listener are ignored, so calling this more than
                // once is harmless to the caller.
                tcpListener.Stop();
            }
            catch (Exception)
            {
            }
        }

        public void SendData(string data)
        {
            lock (locker)
            {
                // Iterating under the lock keeps connect and disconnect from changing the list
                // mid-loop.
                foreach (var client in clients)
                {
                    client.SendRtcm(data);
                }
            }
        }

        public void SetAvailableMessages(IList<string> messagesList)
        {
            this.messagesList = messagesList;
        }
    }
}
