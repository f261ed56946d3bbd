using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Editors.Trajectory.Core
{
    /// <summary>
    /// Splits a list, after a change made of chunks, into blocks that cover it from index 0 to the
    /// end. Blocks are enumerated in ascending order, so each one can be placed after the one
    /// before it. Empty blocks are left out.
    /// </summary>
    public class PointsBlockStack : IEnumerable<PointsBlock>
    {
        private readonly List<PointsBlock> blocks = new List<PointsBlock>();

        public int Count
        {
            get { return blocks.Count; }
        }

        /// <summary>
        /// For inserted or modified chunks, which are now in the list. Each chunk becomes a block
        /// carrying its PostReminder, and the run in front of it a block carrying its PreReminder.
        /// With insertion, chunk indices are positions before the insertion, so each is shifted by
        /// the sizes of the chunks before it; modified chunks keep their indices.
        /// </summary>
        public static PointsBlockStack BuildPointBlocks(IEnumerable<IExtendedInfoChunk> chunks, bool insertion, int count)
        {
            var stack = new PointsBlockStack();
            var shift = 0;
            var blockStart = 0;
            foreach (var chunk in chunks.OrderBy(c => c.Index))
            {
                var chunkStart = chunk.Index + shift;
                stack.Add(blockStart, chunkStart - blockStart, chunk.PreReminder);
                stack.Add(chunkStart, chunk.Count, chunk.PostReminder);
                blockStart = chunkStart + chunk.Count;
                if (insertion)
                    shift += chunk.Count;
            }
            stack.Add(blockStart, count - blockStart, null);
            return stack;
        }

        /// <summary>
        /// For removed chunks, which are no longer in the list. The run in front of each removed
        /// chunk becomes a block carrying the chunk's PreReminder, so the points after the gap
        /// follow at that distance.
        /// </summary>
        public static PointsBlockStack BuildPointBlocks(IEnumerable<IReducedInfoChunk> chunks, int count)
        {
            var stack = new PointsBlockStack();
            var shift = 0;
            var blockStart = 0;
            foreach (var chunk in chunks.OrderBy(c => c.StartIndex))
            {
                var removedAt = chunk.StartIndex - shift;
                stack.Add(blockStart, removedAt - blockStart, chunk.PreReminder);
                blockStart = removedAt;
                shift += chunk.Size;
            }
            stack.Add(blockStart, count - blockStart, null);
            return stack;
        }

        private void Add(int startIndex, int count, TimeSpan? reminder)
        {
            if (count > 0)
                blocks.Add(new PointsBlock(startIndex, count, reminder));
        }

        public IEnumerator<PointsBlock> GetEnumerator()
        {
            return blocks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
