using System.Drawing;

namespace TalriTiaAppControls.Properties
{
    /// <summary>
    /// Images of this library, read from its embedded resources in the manner of a generated
    /// resource class.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Image of the browse buttons of the file and folder selection lines.
        /// </summary>
        internal static Bitmap fileOpenIcon
        {
            get { return GetBitmap("fileOpenIcon.png"); }
        }

        /// <summary>
        /// A new copy on each call, so the resource stream can be closed at once.
        /// </summary>
        private static Bitmap GetBitmap(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream(typeof(Resources).Namespace + "." + name))
            using (var image = new Bitmap(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
