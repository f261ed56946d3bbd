/*
 * Shows file paths in a two-level tree whose top nodes are group labels and whose children are the
 * files themselves. Each added path is matched against a table of file masks chosen by the content
 * type, and the matching mask's label becomes its group; unmatched paths fall into a "none" group.
 * The content type must be set before files are added, because changing it clears the tree and
 * rebuilds the mask table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TalriTiaAppControls.General;
using TalriTiaAppUtilities.Common;

using WelleVia.Translation;
using GsgUi.Translation;

namespace GsgUi.Editors.ScenarioEditor.Tabs.CommonControls
{
    /// <summary>
    /// Файлы ephemeris и ionex для текущего типа сценария
    /// </summary>
    public class EphemerisFilesView : TreeView
    {
        public enum ContentType
        {
            NavigationData,             // Навигационные файлы  
            IonexFiles                  // Ионосферные файлы Ionex
        }

        /// <summary>
        /// Defaults to NavigationData, the enum's first value, so a newly constructed view uses the
        /// navigation masks.
        /// </summary>
        private ContentType contentType;
        /// <summary>
        /// Maps a file mask to its group label. Several masks share one label (the two IONEX masks,
        /// the two WAAS masks, the four almanac masks), so their files land in the same group.
        /// </summary>
        private Dictionary<string, string> knownFiles = new Dictionary<string, string>();
        /// <summary>
        /// Set this before adding files; it affects only nodes created afterwards.
        /// </summary>
        public bool AutoExpand;

        public EphemerisFilesView()
        {
            Localize();
        }

        /// <summary>
        /// Language
        /// </summary>
        private void Localize()
        {
            // In design mode the table stays empty, so every file would be grouped under "none".
            if (IdeParams.IsDesignMode())
                return;

            InitializeKnownFiles();
        }

        public void SetContentType(ContentType contentType)
        {
            // Clears first because the existing groups were built from the previous type's masks.
            Clear();
            this.contentType = contentType;
            InitializeKnownFiles();

        }

        /// <summary>
        /// Инициализация известных файлов
        /// </summary>
        private void InitializeKnownFiles()
        {
            // Rebuilt from scratch on each call. Adding a mask that is already present would
            // throw, so every key must stay distinct.
            knownFiles = new Dictionary<string, string>();
            if (contentType == ContentType.IonexFiles)
            {
                knownFiles.Add("???g[0-9][0-9][0-9][0-9].[0-9][0-9]i", GsgUiTranslation.IONEX());
                knownFiles.Add("*.inx", GsgUiTranslation.IONEX());
            }
            else
            {
                knownFiles.Add("*.[0-9][0-9]n", GnssTranslation.GPS());             // GPS            YYn
                knownFiles.Add("*.[0-9][0-9]g", GnssTranslation.GLONASS());         // GLONASS        YYg
                knownFiles.Add("*.[0-9][0-9]f", GnssTranslation.BEIDOU());          // BeiDou         YYf
                knownFiles.Add("*.[0-9][0-9]l", GnssTranslation.GALILEO());         // Galileo        YYl
                knownFiles.Add("*.[0-9][0-9]q", GnssTranslation.QZSS());            // QZSS           YYq
                knownFiles.Add("*.[0-9][0-9]e", GnssTranslation.IRNSS());           // IRNSS          YYe
                knownFiles.Add("*.ems", GnssTranslation.EGNOS());                   // встроенный в собственный формат
                knownFiles.Add("*.was", GnssTranslation.WAAS());                    // встроенный в собственный формат
                // Files matching "Geo*" join the same WAAS group as "*.was" files.
                knownFiles.Add("Geo*", GnssTranslation.WAAS());                     // встроенный в собственный формат
                knownFiles.Add("msg*.log", GnssTranslation.MSAS());                 // встроенный в собственный формат
                knownFiles.Add("*.alm", GsgUiTranslation.Almanac());                // Альманах GPS
                knownFiles.Add("*.al3", GsgUiTranslation.Almanac());                // Альманах ГЛОНАСС
                knownFiles.Add("*.agp", GsgUiTranslation.Almanac());                // Альманах EGNOS/GPS
                knownFiles.Add("*.agl", GsgUiTranslation.Almanac());                // Альманах EGNOS/GPS, расширенный
                knownFiles.Add("*.sp3", GsgUiTranslation.PreciseOrbit());           // Файл точной эфемериды
                knownFiles.Add("*.atx", GsgUiTranslation.AntexFiles());             // Файл ANTEX с параметрами антенн всех спутников
                knownFiles.Add("*.cnt", GsgUiTranslation.CnavTrainFiles());         // Файл сообщений TYPE30 (GPS) / TYPE29 (Galileo) CNAV
            }
        }

        /// <summary>
        /// Expands the whole tree once, after the entire batch has been added.
        /// </summary>
        public void Add(string[] files)
        {
            foreach (var item in files)
                Add(item);

            if (AutoExpand)
                ExpandAll();
        }

        /// <summary>
        /// Null or empty paths are ignored. Adding the same path twice creates two file nodes.
        /// </summary>
        public void Add(string file)
        {
            if (!String.IsNullOrEmpty(file))
            {
                // For example, a path ending in ".23n" matches "*.[0-9][0-9]n" and goes under the
                // GPS label.
                string groupName = getGroupNameByFileName(file);
                // проверка на существование группы
                if (!Nodes.ContainsKey(groupName))
                {
                    Nodes.Add(CreateNode(groupName));
                }

                // Nodes are looked up by Name, which is the group label, so this finds the group
                // that was just ensured to exist.
                Nodes[Nodes.IndexOfKey(groupName)].Nodes.Add(CreateNode(file));
            }
        }

        /// <summary>
        /// Searches every level and removes every node with this name, including duplicates. The
        /// group node stays in place even if it is left empty.
        /// </summary>
        public void Remove(string file)
        {
            TreeNode[] nodes = this.Nodes.Find(file, true);
            foreach (TreeNode item in nodes)
                item.Remove();
        }

        /// <summary>
        /// Searches group names as well as file names.
        /// </summary>
        public bool Contains(string name)
        {
            return this.Nodes.Find(name, true).Length > 0;
        }

        /// <summary>
        /// Returns only the second-level nodes, in group order and then in insertion order, so
        /// group labels are never included.
        /// </summary>
        public List<string> Get()
        {
            List<string> result = new List<string>();
            foreach (TreeNode node in this.Nodes)
            {
                foreach (TreeNode child in node.Nodes)
                    result.Add(child.Name);
            }

            return result;
        }

        public string GetSelectedFileName()
        {
            TreeNode node = this.SelectedNode;
            if (node != null)
            {
                // Only a node with no children counts as a file; otherwise an empty string is
                // returned.
                if (node.Nodes.Count == 0)
                    return node.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Relies on the empty string meaning no file is selected.
        /// </summary>
        public bool IsFileSelected()
        {
            return GetSelectedFileName() != string.Empty;
        }

        public void Clear()
        {
            this.Nodes.Clear();
        }

        /// <summary>
        /// Получить название группы по имени файла
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private string getGroupNameByFileName(string file)
        {
            // A new FileMask is built for every entry on each lookup. The first match in the
            // dictionary's enumeration order decides the group.
            foreach (var item in knownFiles)
            {
                FileMask mask = new FileMask(item.Key);
                if (mask.IsMatch(file))
                    return item.Value;
            }
            return "none";
        }

        /// <summary>
        /// Name and Text both hold the full string, so later lookups by key use exactly the string
        /// that was added.
        /// </summary>
        private TreeNode CreateNode(string name)
        {
            TreeNode result = new TreeNode();
            result.Name = name;
            result.Text = name;

            if (AutoExpand)
                result.Expand();

            return result;
        }
    }
}
