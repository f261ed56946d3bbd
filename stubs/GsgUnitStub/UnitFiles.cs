// Stands in for a GSG signal-generator unit (a device this machine lacks): its file system, kept in
// a folder of this machine. MMEM catalog, directory, read, copy, move and delete, and the SOUR:FIL
// upload of a file in definite-length blocks with a byte checksum.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GsgUnitStub
{
    internal sealed class Upload
    {
        public string Type, Name;
        public int Length = -1, Check = -1;
        public readonly MemoryStream Data = new MemoryStream();
    }

    internal sealed class UnitFiles
    {
        private const long Capacity = 2L << 30;

        /// <summary>
        /// The folder each upload type goes to.
        /// </summary>
        private static readonly Dictionary<string, string> TypeDirs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "firm", "firmware" }, { "eve", "events" }, { "scen", "scenarios" }, { "traj", "trajectories" },
            { "rsgtraj", "trajectories" }, { "tle", "trajectories" }, { "obs", "observations" }, { "ant", "antennaModels" },
            { "env", "environmentModels" }, { "cal", "calibration" }, { "alm", "navigationData" }, { "eph", "navigationData" },
            { "inx", "atmosphericData" }
        };

        private readonly string root;

        public UnitFiles(string root)
        {
            this.root = Path.GetFullPath(root).TrimEnd('/');
            foreach (string dir in TypeDirs.Values.Distinct())
                Directory.CreateDirectory(Path.Combine(this.root, dir));
        }

        /// <summary>
        /// A directory ("./events/", "events", "./") and an optional name, both from the root.
        /// </summary>
        private string Resolve(string dir, string name = "")
        {
            string full = Path.GetFullPath(Path.Combine(root, Unit.Unquote(dir).TrimStart('/'), Unit.Unquote(name)));
            if (full != root && !full.StartsWith(root + "/"))
                throw new ScpiError(-256, "File name not found");
            return full;
        }

        public string ScenarioPath(string name)
        {
            return Resolve("scenarios", name);
        }

        public void ChangeDir(Session session, string args)
        {
            string dir = Unit.Unquote(args);
            if (!Directory.Exists(Resolve(dir)))
                throw new ScpiError(-256, "File name not found");
            session.Dir = dir.Length == 0 ? "./" : dir;
        }

        /// <summary>
        /// "used,free" bytes, then name, type (the extension) and size of each file.
        /// </summary>
        public object Catalog(Session session, string args)
        {
            string dir = Resolve(args.Length > 0 ? args : session.Dir);
            if (!Directory.Exists(dir))
                throw new ScpiError(-256, "File name not found");
            long used = Directory.GetFiles(root, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
            var items = new List<string> { used.ToString(), (Capacity - used).ToString() };
            foreach (var file in new DirectoryInfo(dir).GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal))
            {
                string type = file.Extension.TrimStart('.');
                items.AddRange(new[] { file.Name, type.Length > 0 ? type : "file", file.Length.ToString() });
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// "#8" and eight digits of length, the bytes, then a 10-byte trailer "CHECK nnn\n" with the
        /// byte that makes the sum of all bytes zero (as SOUR:FIL:CHECK). A file that can't be read
        /// gives an empty block and an error.
        /// </summary>
        public object Read(Session session, string args)
        {
            byte[] data = new byte[0];
            try
            {
                string path = Resolve(session.Dir, args);
                if (!File.Exists(path))
                    throw new ScpiError(-256, "File name not found");
                data = File.ReadAllBytes(path);
            }
            catch (ScpiError e)
            {
                session.Error(e.Code, e.Message);
            }
            var reply = new MemoryStream();
            byte[] head = Encoding.ASCII.GetBytes(string.Format("#8{0:00000000}", data.Length));
            byte[] tail = Encoding.ASCII.GetBytes(string.Format("CHECK {0:000}\n", (byte)-Sum(data)));
            reply.Write(head, 0, head.Length);
            reply.Write(data, 0, data.Length);
            reply.Write(tail, 0, tail.Length);
            return reply.ToArray();
        }

        /// <summary>
        /// "source,directory,target,directory".
        /// </summary>
        public void Copy(Session session, string args, bool move)
        {
            string[] a = Unit.Args(args);
            if (a.Length < 4)
                throw new ScpiError(-109, "Missing parameter");
            string source = Resolve(a[1], a[0]), target = Resolve(a[3], a[2]);
            if (!File.Exists(source))
                throw new ScpiError(-256, "File name not found");
            if (source == target)
                return;
            File.Copy(source, target, true);
            if (move)
                File.Delete(source);
        }

        /// <summary>
        /// "name,directory"; without a directory, the current one.
        /// </summary>
        public void Delete(Session session, string args)
        {
            string[] a = Unit.Args(args);
            string path = Resolve(a.Length > 1 ? a[1] : session.Dir, a[0]);
            if (!File.Exists(path))
                throw new ScpiError(-256, "File name not found");
            File.Delete(path);
        }

        public void FileType(Session session, string args)
        {
            string type = Unit.Unquote(args);
            if (!TypeDirs.ContainsKey(type))
                throw new ScpiError(-224, "Illegal parameter value");
            session.Upload = new Upload { Type = type };
        }

        public Upload Upload(Session session)
        {
            if (session.Upload == null)
                throw new ScpiError(-221, "Settings conflict;no file type set");
            return session.Upload;
        }

        /// <summary>
        /// Appends a block; once the announced length is in, checks the sum and writes the file to
        /// the folder of its type.
        /// </summary>
        public void Data(Session session, string args)
        {
            Upload upload = Upload(session);
            if (session.Block == null)
                throw new ScpiError(-161, "Invalid block data");
            if (upload.Name == null || upload.Length < 0)
                throw new ScpiError(-221, "Settings conflict;file name or length not set");
            if (upload.Data.Length + session.Block.Length > upload.Length)
            {
                session.Upload = null;
                throw new ScpiError(-161, "Invalid block data;more than the file length");
            }
            upload.Data.Write(session.Block, 0, session.Block.Length);
            if (upload.Data.Length < upload.Length)
                return;
            session.Upload = null;
            byte[] data = upload.Data.ToArray();
            if (upload.Check >= 0 && (byte)(Sum(data) + upload.Check) != 0)
                throw new ScpiError(-200, "Execution error;checksum mismatch");
            File.WriteAllBytes(Resolve(TypeDirs[upload.Type], upload.Name), data);
        }

        private static byte Sum(byte[] data)
        {
            byte sum = 0;
            foreach (byte b in data)
                sum = unchecked((byte)(sum + b));
            return sum;
        }
    }
}
