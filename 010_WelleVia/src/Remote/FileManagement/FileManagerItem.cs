/*
 * Holds one read-only directory listing entry; both file managers fill it, with Size empty for
 * folders and Parameters carrying the device file type or a local last-write time.
 */
namespace WelleVia.Remote.FileManagement
{
    public class FileManagerItem
    {
        public readonly string Name;
        public readonly string Size;
        public readonly string Parameters;
        public readonly string FullPath;
        public readonly bool IsDirectory;

        public FileManagerItem(bool isDirectory, string size, string parameters, string path, string name)
        {
            this.Name = name;
            this.Size = size;
            this.Parameters = parameters;
            this.FullPath = path;
            this.IsDirectory = isDirectory;
        }
    }
}
