/*
 * Serves one NTRIP client over an accepted TCP connection: it reads the request header, answers
 * with either a sourcetable or a stream acknowledgement, then forwards correction strings until
 * stopped or disconnected. ProcessAsync runs a three-state loop (read request, write response,
 * stream data), and WriteResponse picks the reply from the first request line. SendRtcm is called
 * from outside the loop to fill a small bounded queue, which the streaming state drains. Stop only
 * sets a flag that the loop checks between steps, so a pending read still has to finish first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace WelleVia.Remote.Recorder
{
    internal class ClientProcessor
    {
        private const string ntripMountPoint = "STUDIOVIEW";
        private const string ntripMountPointName = "STUDIOVIEW";
        private const string ntripNetwork = "STUDIOVIEW";
        private const string ntripCountry = "EARTH";
        private const string ntripReceiver = "Simulated receiver";
        private readonly TcpClient client;
        private int clientId;
        private bool stopRequested;
        private readonly IList<string> messagesList;

        /// <summary>
        /// Holds at most five pending strings; when it is full, SendRtcm drops the oldest one so a
        /// slow client gets the newest data rather than blocking the sender.
        /// </summary>
        private readonly BlockingCollection<string> queue = new BlockingCollection<string>(5);

        /// <summary>
        /// States advance in one direction only: ReadRequest until a blank line ends a non-empty
        /// header, WriteResponse once, then WriteRtcm until the loop ends.
        /// </summary>
        private enum State
        {
            ReadRequest,
            WriteResponse,
            WriteRtcm,
        }

        public ClientProcessor(TcpClient c, int clientId, IList<string> messagesList)
        {
            client = c;
            this.clientId = clientId;
            this.messagesList = messagesList;
        }

        public void  Stop()
        {
            stopRequested = true;
        }

        public async Task ProcessAsync()
        {
            // Code page 28591 is ISO-8859-1, which maps chars 0–255 to single bytes, so strings
            // built from raw bytes are written back out byte for byte.
            var utf8 = Encoding.GetEncoding(28591);

            using (NetworkStream networkStream = client.GetStream())
            using (var reader = new StreamReader(networkStream))
            using (var writer = new StreamWriter(networkStream, utf8))
            {
                // Each write goes to the socket at once, which keeps the response header and every
                // streamed chunk from sitting in the writer's buffer.
                writer.AutoFlush = true;

                string[] clientRequest = null;
                var lines = new List<string>();
                State state = State.ReadRequest;

                while (!stopRequested)
                {
                    switch (state)
                    {
                        case State.ReadRequest:
                        {
                            string line = await reader.ReadLineAsync();
                            // A null line means the client closed its side, so processing ends and
                            // the caller closes the connection.
                            if (line == null)
                                return;

                            // Only the first line is split, e.g. "GET /STUDIOVIEW HTTP/1.0" gives
                            // ["GET", "/STUDIOVIEW", "HTTP/1.0"]; an empty first line gives a
                            // single empty element, which matches neither branch of WriteResponse.
                            if (clientRequest == null)
                                clientRequest = line.Split(' ');

                            if (!string.IsNullOrEmpty(line))
                            {
                                lines.Add(line);
                            }
                            else
                            {
                                // Blank lines seen before any header line are skipped; the first
                                // blank line after at least one header line ends the request.
                                if (lines.Count > 0)
                                {
                                    state = State.WriteResponse;
                                }
                            }
                            break;
                        }
                        case State.WriteResponse:
                        {
                            bool ok = WriteResponse(clientRequest, writer);
                            // A false result ends the session, which covers both unknown requests
                            // and the sourcetable reply.
                            if (!ok)
                                return;
                            state = State.WriteRtcm;
                            break;
                        }
                        case State.WriteRtcm:
                        {
                            string data = null;

                            // TryTake does not block, so the 100 ms pause when the queue is empty
                            // is what lets the loop notice Stop.
                            if (queue.TryTake(out data))
                            {
                                await writer.WriteLineAsync(data);
                            }
                            else
                            {
                                await Task.Delay(100);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for the stream request; the sourcetable branch writes its reply and
        /// then falls through to false, so the client is disconnected after receiving the table.
        /// </summary>
        private bool WriteResponse(string[] clientRequest, StreamWriter writer)
        {
            if (clientRequest == null)
                return false;

            if (clientRequest.Length >= 2 && clientRequest[0] == "GET" && clientRequest[1] == "/")
            {
                var _Messages = new List<string>();

                foreach (var msg in messagesList)
                {
                    // The literal 1 is interpolated, so each entry msg becomes "msg (1)"; the
                    // entries are then joined with ", " in the STR line.
                    _Messages.Add($"{msg} ({1})");
                }

                // Get sourcetable

                double[] LLCoords = new double[3];

                // The array is freshly allocated and never filled, so coords is always "0;0".
                string coords = $"{LLCoords[0]};{LLCoords[1]}";

                // NTRIP Source Table can't be larger than 1k BEWARE!!!!!!!
                string sourceTableResponseData = $"STR;{ntripMountPoint};{ntripMountPointName};RTCM 3.3;{string.Join(", ", _Messages)};3;GPS+GLONASS+GALILEO+BEIDOU+QZSS+NAVIC;{ntripNetwork};{ntripCountry};{coords};0;0;{ntripReceiver};none;B;N;1500;https://www.simulators.example/products/gnss-simulation/gpsgnss-simulators";

                writer.Write("SOURCETABLE 200 OK\r\n");
                writer.Write("Server: NTRIP NtripCaster 0.1.5/1.0\r\n");
                writer.Write("Content-Type: text/plain\r\n");
                // Content-Length counts chars; with the Latin-1 writer each char is one byte, so
                // the count matches the body bytes.
                writer.Write(string.Format("Content-Length: {0}\r\n", sourceTableResponseData.Length));
                writer.Write("\r\n");
                writer.Write(sourceTableResponseData);
                writer.Write("\r\n");
                writer.Write("ENDSOURCETABLE\r\n");
            }
            else if (clientRequest.Length >= 2 && clientRequest[0] == "GET" && clientRequest[1] == "/STUDIOVIEW")
            {
                // Caster response
                writer.WriteLine("ICY 200 OK\r\n");
                writer.WriteLine("\r\n");
                return true;
            }

            // Any request other than "GET /" or "GET /STUDIOVIEW", or one with fewer than two
            // parts, gets no reply.
            return false;
        }

        /// <summary>
        /// Ignores null; when the queue is full it removes one entry and retries the add once.
        /// </summary>
        public void SendRtcm(string data)
        {
            if (data == null)
                return;

            if (!queue.TryAdd(data))
            {
                queue.TryTake(out var d);
                queue.TryAdd(data);
            }
        }
    }
}
