using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GsgStudio.Tests.WelleViaRemote
{
    /// <summary>
    /// Instrument on 127.0.0.1 at the raw SCPI port DeviceRawScpi connects to: answers *IDN?, the
    /// replies given by query text, and SYST:ERR? from its error queue (then 0,"No error").
    /// It records every line it receives.
    /// </summary>
    internal sealed class LoopbackScpiInstrument : IDisposable
    {
        public const int Port = 5025;
        public const string Idn = "OBNEVEL,GSG-64,7654321,V8.3.1,ECL UNR";

        public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
        public readonly Queue<string> Errors = new Queue<string>();
        public readonly List<string> Received = new List<string>();

        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, Port);
        private readonly Task server;
        private TcpClient client;

        public LoopbackScpiInstrument()
        {
            // The port is fixed by DeviceRawScpi; reuse lets a test bind it again right after another.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            server = Task.Run(() => Serve());
        }

        private void Serve()
        {
            using (client = listener.AcceptTcpClient())
            {
                var reader = new StreamReader(client.GetStream());
                var writer = new StreamWriter(client.GetStream()) { NewLine = "\n", AutoFlush = true };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (Received)
                        Received.Add(line);
                    if (line == "*IDN?")
                        writer.WriteLine(Idn);
                    else if (line == "SYST:ERR?")
                        writer.WriteLine(Errors.Count > 0 ? Errors.Dequeue() : "0,\"No error\"");
                    else if (Replies.ContainsKey(line))
                        writer.WriteLine(Replies[line]);
                }
            }
        }

        /// <summary>
        /// Drops the connection, as a unit that is switched off.
        /// </summary>
        public void HangUp()
        {
            client.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            try
            {
                server.Wait(2000);
            }
            catch (AggregateException)
            {
                // No client came: the stopped listener ends the accept with an error.
            }
        }
    }
}
