/*
 * Maps tags to translated strings for one language. Null or empty tags are ignored by the edit
 * methods, and adding a tag that already exists overwrites its text.
 */
using System.Collections.Generic;

namespace TalriTiaAppUtilities.Translation
{
	public class TranslationDictionary
	{
		private Dictionary<string, string> dictionary = new Dictionary<string, string>();

		private ISupportedLanguage language;
		public ISupportedLanguage Language { get { return language; } }

		public Dictionary<string, string>.KeyCollection Tags
		{
			get { return dictionary.Keys; }
		}

		public TranslationDictionary(ISupportedLanguage language)
		{
			this.language = language;
		}

		public void AddString(string tag, string translation)
		{
			if (string.IsNullOrEmpty(tag))
			{
				return;
			}
			dictionary[tag] = translation;
		}

		public void RemoveString(string tag)
		{
			if (string.IsNullOrEmpty(tag))
			{
				return;
			}
			if (dictionary.ContainsKey(tag))
			{
				dictionary.Remove(tag);
			}
		}

		/// <summary>
		/// Renaming onto a tag that already exists overwrites that tag's text with the old tag's
		/// text. A missing old tag does nothing.
		/// </summary>
		public void RenameString(string oldTag, string newTag)
		{
			if (string.IsNullOrEmpty(oldTag)
				|| string.IsNullOrEmpty(newTag)
				|| oldTag == newTag)
			{
				return;
			}
			if (dictionary.ContainsKey(oldTag))
			{
				string translation = dictionary[oldTag];
				dictionary[newTag] = translation;
				dictionary.Remove(oldTag);
			}
		}

		/// <summary>
		/// Unlike the edit methods, this throws KeyNotFoundException for an absent tag, so callers
		/// test HasTranslation first.
		/// </summary>
		public string Translate(string tag)
		{
			return dictionary[tag];
		}

		public bool HasTranslation(string tag)
		{
			return dictionary.ContainsKey(tag);
		}
	}
}
