using System.Collections;
using System.Collections.Generic;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// List that supports read-only (and castable) access.
	/// </summary>
	public class CastedReadonlyList<T, E> : IReadonlyList<E> where T : E
	{
		/// <summary>
		/// Constructor from list.
		/// </summary>
		/// <param name="lst">The list.</param>
		public CastedReadonlyList (IList<T> lst)
		{
			list = lst;
		}

		/// <summary>
		/// T derives from E, so each element converts implicitly without copying the list.
		/// </summary>
		public E this [int index] { get { return list[index]; } }

		public IEnumerator<E> GetEnumerator ()
		{
			// The wrapped list is not copied; changes to it are visible through this view.
			foreach (T item in list)
				yield return item;
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return list.GetEnumerator();
		}

		public int Count { get { return list.Count; } }

		IList<T> list;
	}
}
