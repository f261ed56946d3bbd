using System.Collections.Generic;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// Immutable dictionary.
	/// </summary>
	public class ImmutableDict<TKey, TValue>
	{
		/// <summary>
		/// All empty instances share this one dictionary; it is never modified because every change
		/// copies first.
		/// </summary>
		static readonly Dictionary<TKey, TValue> empty = new Dictionary<TKey, TValue>();

		/// <summary>
		/// Public static empty instance.
		/// </summary>
		public static readonly ImmutableDict<TKey, TValue> Empty
			= new ImmutableDict<TKey, TValue>();

		private readonly Dictionary<TKey, TValue> dict;

		/// <summary>
		/// Constructor for empty dictionary.
		/// </summary>
		public ImmutableDict()
		{
			this.dict = ImmutableDict<TKey, TValue>.empty;
		}

		/// <summary>
		/// Constructor for non-empty dictionary.
		/// </summary>
		/// <param name="other">
		/// The dictionary.
		/// </param>
		public ImmutableDict(IDictionary<TKey, TValue> other)
		{
			// The source is copied, so later edits to it do not affect this instance.
			this.dict = new Dictionary<TKey, TValue>(other);
		}

		/// <summary>
		/// Set one key-value pair. Create new dictionary.
		/// </summary>
		/// <param name="key">
		/// The key.
		/// </param>
		/// <param name="value">
		/// The value.
		/// </param>
		/// <returns>
		/// The new dictionary.
		/// </returns>
		public ImmutableDict<TKey, TValue> SetItem(TKey key, TValue value)
		{
			// Copies the whole dictionary, so each call costs O(n); an existing key is
			// overwritten.
			var newDict = new Dictionary<TKey, TValue>(this.dict);
			newDict[key] = value;
			return new ImmutableDict<TKey, TValue>(newDict);
		}

		/// <summary>
		/// Set multiple key-value pairs. Create new dictionary.
		/// </summary>
		/// <param name="pairs">
		/// List of key-value pairs.
		/// </param>
		/// <returns>
		/// The new dictionary.
		/// </returns>
		public ImmutableDict<TKey, TValue> SetItems(IEnumerable<KeyValuePair<TKey, TValue>> pairs)
		{
			var newDict = new Dictionary<TKey, TValue>(this.dict);
			foreach (var pair in pairs)
			{
				// Duplicate keys in pairs keep the last value.
				newDict[pair.Key] = pair.Value;
			}
			return new ImmutableDict<TKey, TValue>(newDict);
		}

		/// <summary>
		/// Indexer.
		/// </summary>
		/// <param name="key">
		/// The key.
		/// </param>
		/// <returns>
		/// The value.
		/// </returns>
		public TValue this[TKey key]
		{
			get
			{
				// Throws KeyNotFoundException for a missing key; use GetValueOrDefault to avoid
				// that.
				return this.dict[key];
			}
		}

		/// <summary>
		/// The number of items in the dictionary.
		/// </summary>
		public int Count
		{
			get
			{
				return this.dict.Count;
			}
		}

		/// <summary>
		/// Get enumerator.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public Dictionary<TKey, TValue>.Enumerator GetEnumerator()
		{
			// Returns the struct enumerator so foreach avoids boxing.
			return this.dict.GetEnumerator();
		}

		/// <summary>
		/// Whether the dictionary contains the given key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>True if key is found.</returns>
		public bool ContainsKey(TKey key)
		{
			return this.dict.ContainsKey(key);
		}

		/// <summary>
		/// Get value for key or default value if key is missing.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>The value.</returns>
		public TValue GetValueOrDefault(TKey key)
		{
			return GetValueOrDefault(key, default(TValue));
		}

		/// <summary>
		/// Get value for key or default value if key is missing.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>The value.</returns>
		public TValue GetValueOrDefault(TKey key, TValue defaultValue)
		{
			TValue value;
			if (!this.dict.TryGetValue(key, out value))
				return defaultValue;
			return value;
		}

		/// <value>
		/// The keys.
		/// </value>
		public IEnumerable<TKey> Keys { get { return this.dict.Keys; } }
	}
}
