using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalriTiaAppControls.MenuEx
{
    /// <summary>
    /// Keeps the list of recently used files under a menu item, newest first and at most a given
    /// number long; clicking a file raises RecentFileClicked.
    /// </summary>
    public class MenuRecentFiles
    {
        public delegate void RecentFileClickedEventHandler(string path);

        public event RecentFileClickedEventHandler RecentFileClicked;

        /// <summary>
        /// Separates the paths in the serialized list; it cannot occur in a file path.
        /// </summary>
        private const char Separator = '|';

        private readonly ToolStripMenuItem menuItem;
        private readonly int maxCount;
        private readonly List<string> files = new List<string>();

        public MenuRecentFiles(ToolStripMenuItem menuItem, int maxCount)
        {
            this.menuItem = menuItem;
            this.maxCount = maxCount;
            UpdateMenu();
        }

        /// <summary>
        /// Puts the path at the top; a path already listed (in any letter case) moves up, and the
        /// oldest path falls off past the limit.
        /// </summary>
        public void AddRecent(string path)
        {
            files.RemoveAll(file => string.Equals(file, path, StringComparison.OrdinalIgnoreCase));
            files.Insert(0, path);
            if (files.Count > maxCount)
            {
                files.RemoveRange(maxCount, files.Count - maxCount);
            }
            UpdateMenu();
        }

        /// <summary>
        /// The newest path; null when the list is empty.
        /// </summary>
        public string GetLastUsedFile()
        {
            return files.FirstOrDefault();
        }

        /// <summary>
        /// The paths newest first, joined by '|'.
        /// </summary>
        public string Serialize()
        {
            return string.Join(Separator.ToString(), files);
        }

        /// <summary>
        /// Replaces the list with the serialized one, keeping its order and at most the limit.
        /// </summary>
        public void UnSerialize(string text)
        {
            files.Clear();
            files.AddRange((text ?? string.Empty).Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries).Take(maxCount));
            UpdateMenu();
        }

        private void UpdateMenu()
        {
            menuItem.DropDownItems.Clear();
            foreach (var file in files)
            {
                var path = file;
                menuItem.DropDownItems.Add(path, null, (sender, e) => RecentFileClicked?.Invoke(path));
            }
            menuItem.Enabled = files.Count > 0;
        }
    }
}
