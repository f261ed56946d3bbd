// Stands in for a GSG signal-generator unit (a device this machine lacks): the listener. It takes
// SCPI over TCP on 127.0.0.1, one session per connection, and hands each command to the Unit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GsgUnitStub
{
    internal static class Program
    {
        private static Timer ticker;

        /// <summary>
        /// GsgUnitStub.exe PORT ROOT_FOLDER [SERIAL_DEVICE]. Port 0 takes a free port; the first
        /// line written to stdout names the port listened on.
        /// </summary>
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: GsgUnitStub.exe PORT ROOT_FOLDER [SERIAL_DEVICE]");
                return 2;
            }
            var unit = new Unit(new UnitFiles(args[1]));
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("GsgUnitStub listening on 127.0.0.1:{0}", ((IPEndPoint)listener.LocalEndpoint).Port);
            ticker = new Timer(_ => unit.Tick(), null, 100, 100);
            if (args.Length > 2)
                new Receiver(unit, args[2]).Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(unit, client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(Unit unit, TcpClient client)
        {
            using (client)
            {
                try { new Session(unit, client.GetStream()).Run(); }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }
    }

    /// <summary>
    /// One connection: splits the byte stream into commands (at ';' or line feed, outside quotes;
    /// a definite-length block "#&lt;n&gt;&lt;length&gt;&lt;bytes&gt;" ends its command), keeps the
    /// connection's error queue, current directory and file upload, and writes the replies.
    /// </summary>
    internal sealed class Session
    {
        private readonly Unit unit;
        private readonly Stream stream;
        private readonly Queue<string> errors = new Queue<string>();
        private readonly MemoryStream command = new MemoryStream();
        private int pushedBack = -1;

        public string Dir = "./";
        public Upload Upload;
        public byte[] Block;

        public Session(Unit unit, Stream stream)
        {
            this.unit = unit;
            this.stream = stream;
        }

        public void Run()
        {
            var input = new BufferedStream(stream);
            bool quoted = false;
            int b;
            while ((b = pushedBack >= 0 ? pushedBack : input.ReadByte()) >= 0)
            {
                pushedBack = -1;
                if (b == '"')
                    quoted = !quoted;
                if (!quoted && (b == ';' || b == '\n'))
                    Execute(null);
                else if (!quoted && b == '#' && AtArgument())
                {
                    int digits = input.ReadByte() - '0';
                    if (digits < 1 || digits > 9)
                    {
                        command.WriteByte((byte)b);
                        pushedBack = digits + '0';
                        continue;
                    }
                    int length = int.Parse(Encoding.ASCII.GetString(ReadExactly(input, digits)));
                    Execute(ReadExactly(input, length));
                }
                else if (b != '\r')
                    command.WriteByte((byte)b);
                if (command.Length == 0)
                    quoted = false;
            }
        }

        private static byte[] ReadExactly(Stream input, int count)
        {
            var data = new byte[count];
            for (int done = 0, n; done < count; done += n)
                if ((n = input.Read(data, done, count - done)) <= 0)
                    throw new IOException("connection closed inside a block");
            return data;
        }

        /// <summary>
        /// True when the header is complete and an argument starts here.
        /// </summary>
        private bool AtArgument()
        {
            string text = Encoding.UTF8.GetString(command.ToArray()).TrimStart();
            return text.IndexOf(' ') > 0 && (text.EndsWith(" ") || text.EndsWith(","));
        }

        private void Execute(byte[] block)
        {
            string text = Encoding.UTF8.GetString(command.ToArray()).Trim();
            command.SetLength(0);
            if (text.Length == 0 && block == null)
                return;
            Block = block;
            object reply = unit.Execute(this, text);
            if (reply != null)
                Reply(reply);
        }

        /// <summary>
        /// A string is one line. Lines of a multi-line reply are parted by CR and end with an empty
        /// line (CR CR LF), so a reader that reads up to an empty line gets them as lines and a
        /// reader that reads up to LF gets the whole reply at once; no lines is a bare LF.
        /// </summary>
        private void Reply(object reply)
        {
            var lines = reply as string[];
            var bytes = reply as byte[] ?? Encoding.UTF8.GetBytes(lines == null ? reply + "\n"
                : lines.Length == 0 ? "\n" : string.Join("\r", lines) + "\r\r\n");
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        public void Error(int code, string text)
        {
            if (errors.Count >= 20)
                return;
            errors.Enqueue(errors.Count == 19 ? "-350,\"Queue overflow\"" : string.Format("{0},\"{1}\"", code, text));
        }

        public string NextError()
        {
            return errors.Count > 0 ? errors.Dequeue() : "0,\"No error\"";
        }

        public void ClearErrors()
        {
            errors.Clear();
        }
    }
}
