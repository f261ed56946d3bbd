using System.Collections.Generic;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// Immutable list.
	/// </summary>
	public class ImmutableList<TValue>
	{
		/// <summary>
		/// Shared by all empty instances; safe only because Add always copies.
		/// </summary>
		static readonly List<TValue> empty = new List<TValue>();

		/// <summary>
		/// Public static empty instance.
		/// </summary>
		public static readonly ImmutableList<TValue> Empty
			= new ImmutableList<TValue>();

		private readonly List<TValue> list;

		/// <summary>
		/// Constructor for empty list.
		/// </summary>
		public ImmutableList()
		{
			this.list = ImmutableList<TValue>.empty;
		}

		/// <summary>
		/// Constructor for non-empty list.
		/// </summary>
		/// <param name="other">
		/// The list.
		/// </param>
		public ImmutableList(IList<TValue> other)
		{
			// Copies the source so the caller's later changes are not seen.
			this.list = new List<TValue>(other);
		}

		/// <summary>
		/// Add value to list. Create new list.
		/// </summary>
		/// <param name="value">
		/// The value.
		/// </param>
		/// <returns>
		/// The new list.
		/// </returns>
		public ImmutableList<TValue> Add (TValue value)
		{
			// Each Add copies the full list, so building n items this way costs O(n^2).
			var newList = new List<TValue>(this.list);
			newList.Add(value);
			return new ImmutableList<TValue>(newList);
		}

		/// <summary>
		/// Get enumerator.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public List<TValue>.Enumerator GetEnumerator ()
		{
			return this.list.GetEnumerator();
		}
	}
}
