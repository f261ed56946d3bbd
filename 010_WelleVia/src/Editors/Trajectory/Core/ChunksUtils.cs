using System;
using System.Collections.Generic;
using System.Linq;

namespace WelleVia.Editors.Trajectory.Core
{
    /// <summary>
    /// Index arithmetic shared by the models that change their lists chunk by chunk. Insert chunk
    /// indices are positions before the insertion (the keys IndexStackAdapter.InsertMany takes);
    /// delete chunk indices are positions before the removal.
    /// </summary>
    public static class ChunksUtils
    {
        /// <summary>
        /// Keys are the chunk indices; each chunk's items are passed through the converter.
        /// </summary>
        public static Dictionary<int, IList<object>> CreateMultipleInsertion<T>(IList<T> chunks, Func<object, object> converter)
            where T : IExtendedInfoChunk
        {
            var result = new Dictionary<int, IList<object>>();
            foreach (var chunk in chunks)
            {
                var items = new List<object>(chunk.Count);
                foreach (var item in chunk)
                    items.Add(converter(item));
                result.Add(chunk.Index, items);
            }
            return result;
        }

        /// <summary>
        /// Positions the inserted items have once every chunk is in place. Example: chunks {1:[x],
        /// 3:[y,z]} give {1, 4, 5}.
        /// </summary>
        public static SortedSet<int> GetInsertedPointsIndexSet<T>(IList<T> chunks) where T : IExtendedInfoChunk
        {
            var result = new SortedSet<int>();
            InsertInfoToDeleteInfo(chunks, (insertPos, futureInsertedPos, size) =>
            {
                for (var i = 0; i < size; i++)
                    result.Add(futureInsertedPos + i);
            });
            return result;
        }

        /// <summary>
        /// Every index covered by the chunks.
        /// </summary>
        public static SortedSet<int> CreateMultipleRemoval<T>(IList<T> chunks) where T : IReducedInfoChunk
        {
            var result = new SortedSet<int>();
            foreach (var chunk in chunks)
            {
                for (var i = 0; i < chunk.Size; i++)
                    result.Add(chunk.StartIndex + i);
            }
            return result;
        }

        /// <summary>
        /// Calls back, per chunk in ascending order, with its insertion position, the position its
        /// first item will have after the whole insertion, and its size: what is needed to delete
        /// the items again.
        /// </summary>
        public static void InsertInfoToDeleteInfo<T>(IList<T> chunks, Action<int, int, int> deleteChunkCreator)
            where T : IExtendedInfoChunk
        {
            var shift = 0;
            foreach (var chunk in chunks.OrderBy(c => c.Index))
            {
                deleteChunkCreator(chunk.Index, chunk.Index + shift, chunk.Count);
                shift += chunk.Count;
            }
        }

        /// <summary>
        /// Calls back, per chunk in ascending order, with its position before the removal, the
        /// insertion position that puts the items back after the whole removal, and its size.
        /// </summary>
        public static void DeleteInfoToInsertInfo<T>(IList<T> chunks, Action<int, int, int> insertChunkCreator)
            where T : IReducedInfoChunk
        {
            var shift = 0;
            foreach (var chunk in chunks.OrderBy(c => c.StartIndex))
            {
                insertChunkCreator(chunk.StartIndex, chunk.StartIndex - shift, chunk.Size);
                shift += chunk.Size;
            }
        }

        /// <summary>
        /// Where a position ends up once the given indices are removed: lower by the number of
        /// removed indices in front of it.
        /// </summary>
        public static int AdjustPositionAfterDeletion(ISet<int> deletedIndices, int position)
        {
            return position - deletedIndices.Count(index => index < position);
        }
    }
}
