/*
 * Finds a child XmlNode by name. FindChild checks only direct children, with a case-sensitive
 * match. FindChildRecursive matches without regard to case and descends only into children whose
 * names are in the container list.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TortaNia.Services.GisXml
{
    class XmlUtils
    {
        public static XmlNode FindChild(string childName, XmlNode parent)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.Name.Equals(childName))
                {
                    return child;
                }
            }

            // Returns null when no child matches, including when parent has no children.
            return null;
        }

        /// <summary>
        /// Searches depth-first in document order, so a match inside an earlier container wins over
        /// a later direct child. Searching "ele" with the container "extensions" finds parent/ele
        /// or parent/extensions/ele, but not parent/other/ele.
        /// </summary>
        public static XmlNode FindChildRecursive(string childName, XmlNode parent, List<string> containerNodeNames)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.Name.Equals(childName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return child;
                }
                
                foreach (var containerName in containerNodeNames)
                {
                    if (child.Name.Equals(containerName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var nodeFromRecursion = FindChildRecursive(childName, child, containerNodeNames);
                        if (nodeFromRecursion != null)
                        {
                            return nodeFromRecursion;
                        }
                    }
                }
            }

            return null;
        }
    }
}
