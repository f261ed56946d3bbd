/*
 * Keeps one TranslationDictionary per language, keyed by language name, and resolves tags in the
 * static current language, falling back to the static default language. Tags are added, removed
 * and renamed across all dictionaries at once. Modules are saved as XML ".tr" files in the static
 * Dir: each "string" element holds a "tag" and one element per language name. Loading from a file
 * or an embedded resource first clears all dictionaries. CheckIntegrity and
 * EnsureEachTagHasTranslation treat the default dictionary's tags as the master list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Xml;

namespace TalriTiaAppUtilities.Translation
{
	public class TranslationEngine
	{
		private const string xmlElementNameString = "string";
		private const string xmlElementNameTag = "tag";
		private const string xmlElementNameTranslation = "translation";

		public const string FileExtension = ".tr";
		/// <summary>
		/// All auxiliary tags start with "_Translation_", which is the prefix
		/// IsAuxiliaryInternalTag tests.
		/// </summary>
		public const string AuxiliaryInternalTagClassName = "_Translation_Class_Name_";
		public const string AuxiliaryInternalTagNamespaceName = "_Translation_Namespace_Name_";
		public const string AuxiliaryInternalTagRelativePathToCsFile = "_Translation_Relative_Path_To_Cs_File_";
		public const string AuxiliaryInternalTagRelativePathToSourceTreeRoot = "_Translation_Relative_Path_To_Source_Tree_Root_";

		public static ISupportedLanguage DefaultLanguage { get { return defaultLanguage; } set { defaultLanguage = value; } }
		public static ISupportedLanguage CurrentLanguage { get { return currentLanguage; } set { currentLanguage = value; } }
		public static string Dir { get { return dir; } set { dir = value; } }

		private Dictionary<string, TranslationDictionary> dictionaries = new Dictionary<string, TranslationDictionary>();

		private static ISupportedLanguage defaultLanguage = SupportedLanguages.English;
		/// <summary>
		/// Static initializers run in textual order, so this takes the English default assigned
		/// above. Setting DefaultLanguage later does not change it.
		/// </summary>
		private static ISupportedLanguage currentLanguage = defaultLanguage;
		private static string dir = string.Empty;

		public void AddLanguage(ISupportedLanguage language)
		{
			// A language whose name is already present keeps its existing dictionary and
			// translations.
			if (!dictionaries.ContainsKey(language.Name))
			{
				dictionaries.Add(language.Name, new TranslationDictionary(language));
			}
		}

		public void AddString(string tag, ISupportedLanguage language, string translation)
		{
			if (!dictionaries.ContainsKey(language.Name))
			{
				AddLanguage(language);
			}
			dictionaries[language.Name].AddString(tag, translation);
		}

		public void RemoveString(string tag)
		{
			foreach (TranslationDictionary dictionary in dictionaries.Values)
			{
				dictionary.RemoveString(tag);
			}
		}

		public void RenameString(string oldTag, string newTag)
		{
			foreach (TranslationDictionary dictionary in dictionaries.Values)
			{
				dictionary.RenameString(oldTag, newTag);
			}
		}

		public void Clear()
		{
			dictionaries.Clear();
		}

		/// <summary>
		/// Example: if current is German and only English (the default) has "X", the English text
		/// is returned. If neither has "X", ArgumentException is thrown, with a message that
		/// depends on whether current and default are the same language.
		/// </summary>
		public string Translate(string tag)
		{
			if (DoHasTranslation(tag, currentLanguage))
			{
				return DoTranslate(tag, currentLanguage);
			}
			else if (DoHasTranslation(tag, DefaultLanguage))
			{
				return DoTranslate(tag, DefaultLanguage);
			}
			else if (currentLanguage.Name == defaultLanguage.Name)
			{
				throw new ArgumentException(string.Format("String tag \"{0}\" is not found in {1} dictionary (this is default language)", tag, defaultLanguage.Name));
			}
			else
			{
				throw new ArgumentException(string.Format("String tag \"{0}\" is not found neither in {1} dictionary, nor in default {2} dictionary", tag, currentLanguage.Name, defaultLanguage.Name));
			}
		}

		/// <summary>
		/// No fallback to the default language here: a missing tag or language gives an empty
		/// string.
		/// </summary>
		public string Translate(string tag, ISupportedLanguage language)
		{
			if (DoHasTranslation(tag, language))
			{
				return DoTranslate(tag, language);
			}

			return string.Empty;
		}

		public bool HasTranslation(string tag)
		{
			if (DoHasTranslation(tag, currentLanguage))
			{
				return true;
			}
			else if (DoHasTranslation(tag, DefaultLanguage))
			{
				return true;
			}

			return false;
		}

		private string DoTranslate(string tag, ISupportedLanguage language)
		{
			return dictionaries[language.Name].Translate(tag);
		}

		private bool DoHasTranslation(string tag, ISupportedLanguage language)
		{
			// Checking the language key first makes a language that was never added count as "no
			// translation" instead of throwing.
			return dictionaries.ContainsKey(language.Name) && dictionaries[language.Name].HasTranslation(tag);
		}

		private static string ComposeTranslationFileName(string moduleName)
		{
			return Path.Combine(dir, moduleName + FileExtension);
		}

		public void SaveToFile(string moduleName)
		{
			// With no Dir or module name, nothing is written and no error is raised.
			if (string.IsNullOrEmpty(dir) || string.IsNullOrEmpty(moduleName))
			{
				return;
			}

			string fileName = ComposeTranslationFileName(moduleName);

			XmlWriterSettings writer_settings = new XmlWriterSettings();
			writer_settings.Indent = true;
			writer_settings.IndentChars = "\t";

			using (var writer = XmlWriter.Create(fileName, writer_settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement(xmlElementNameTranslation);

				if (dictionaries.Count > 0)
				{
					// Once any dictionary exists, one must exist for the default language, or the
					// indexer throws. Only the default dictionary's tags are written, so tags
					// present only in other languages are dropped from the file.
					TranslationDictionary defaultDictionary = dictionaries[defaultLanguage.Name];

					foreach (var tag in defaultDictionary.Tags)
					{
						string defaultTranslation = defaultDictionary.Translate(tag);

						writer.WriteStartElement(xmlElementNameString);
						writer.WriteElementString(xmlElementNameTag, tag);

						foreach (var dictionary in dictionaries.Values)
						{
							if (dictionary.HasTranslation(tag))
							{
								string translation = dictionary.Translate(tag);

								if (!string.IsNullOrEmpty(translation))
								{
									// Empty translations, and non-default translations equal to
									// the default text, are left out. After reloading, such tags
									// fall back to the default.
									if (dictionary == defaultDictionary || translation != defaultTranslation)
									{
										// "\r\n" is replaced first so that a CRLF pair becomes one
										// marker, not two. XmlWriter escapes the '&', and Load
										// turns the marker back into "\n", so every line break
										// comes back as "\n".
										translation = translation.Replace("\r\n", "&#10");
										translation = translation.Replace("\n", "&#10");
										translation = translation.Replace("\r", "&#10");
										writer.WriteElementString(dictionary.Language.Name, translation);
									}
								}
							}
						}

						writer.WriteEndElement();
					}
				}

				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		public void LoadFromFile(string moduleName)
		{
			// Clearing happens before the Dir check, so an empty Dir leaves the engine empty. A
			// missing file makes File.OpenRead throw.
			Clear();

			if (string.IsNullOrEmpty(dir) || string.IsNullOrEmpty(moduleName))
			{
				return;
			}

			string fileName = ComposeTranslationFileName(moduleName);

			using (var stream = File.OpenRead(fileName))
			{
				Load(stream);
			}
		}

		/// <summary>
		/// Matches by suffix and returns the first hit. Module "Bar" also matches a resource named
		/// "X.FooBar.tr".
		/// </summary>
		private string FindResourceName(string moduleName, Assembly assembly)
		{
			string[] resources = assembly.GetManifestResourceNames();
			string neededResourceEnding = moduleName + FileExtension;

			foreach (var resource in resources)
			{
				if (resource.EndsWith(neededResourceEnding))
				{
					return resource;
				}
			}

			return string.Empty;
		}

		public void LoadFromResource(string moduleName, Assembly assembly)
		{
			// A module with no matching resource leaves the engine empty without an error.
			Clear();

			string foundResourceName = FindResourceName(moduleName, assembly);
			if (string.IsNullOrEmpty(foundResourceName))
			{
				return;
			}

			using (var stream = assembly.GetManifestResourceStream(foundResourceName))
			{
				Load(stream);
			}
		}

		private void Load(Stream stream)
		{
			using (var reader = XmlReader.Create(stream))
			{
				reader.MoveToContent();

				// Consumes the "translation" root element, and throws if the root has any other
				// name.
				reader.ReadStartElement(xmlElementNameTranslation);

				string tag = string.Empty;
				ISupportedLanguage language = null;
				bool isLanguageRequired;

				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						if (reader.Name == xmlElementNameString)
						{
							tag = string.Empty;
							language = null;
							continue;
						}
						if (reader.Name == xmlElementNameTag)
						{
							tag = reader.ReadElementContentAsString();
							continue;
						}

						// Any element that is neither "string" nor "tag" is taken as a language
						// name and applies to the tag read most recently.
						language = SupportedLanguages.GetLanguageByName(reader.Name);

						// With a null current language every language is kept. Otherwise only the
						// current and default languages are loaded, so after a later change of
						// CurrentLanguage the new language's tags are unavailable until the module
						// is reloaded.
						isLanguageRequired = currentLanguage == null
												|| language.Name == currentLanguage.Name
												|| language.Name == defaultLanguage.Name;

						if (isLanguageRequired)
						{
							string translation = reader.ReadElementContentAsString();
							translation = translation.Replace("&#10", "\n");
							AddString(tag, language, translation);
						}
					}
				}
			}
		}

		public bool CheckIntegrity()
		{
			// A null current language skips the first check. The method returns false if the
			// current or default dictionary is absent, and throws if any default translation is
			// empty.
			if (currentLanguage != null)
			{
				if (!dictionaries.ContainsKey(currentLanguage.Name))
				{
					return false;
				}
			}
			if (defaultLanguage == null || !dictionaries.ContainsKey(defaultLanguage.Name))
			{
				return false;
			}
			TranslationDictionary defaultLanguageDictionary = dictionaries[defaultLanguage.Name];
			foreach (string tag in defaultLanguageDictionary.Tags)
			{
				if (string.IsNullOrEmpty(defaultLanguageDictionary.Translate(tag)))
				{
					throw new Exception(string.Format("Empty {0} translation for tag \"{1}\"", defaultLanguageDictionary.Language.Name, tag));
				}
			}
			return true;
		}

		/// <summary>
		/// Adds an empty string to every non-default dictionary for each default tag it lacks.
		/// After that, HasTranslation is true in those languages, so Translate there returns the
		/// empty string instead of falling back to the default. SaveToFile still omits these empty
		/// entries.
		/// </summary>
		public void EnsureEachTagHasTranslation()
		{
			if (defaultLanguage == null || !dictionaries.ContainsKey(defaultLanguage.Name))
			{
				return;
			}
			TranslationDictionary defaultLanguageDictionary = dictionaries[defaultLanguage.Name];
			foreach (string tag in defaultLanguageDictionary.Tags)
			{
				foreach (TranslationDictionary dict in dictionaries.Values)
				{
					if (dict.Language.Name != defaultLanguage.Name)
					{
						if (!dict.HasTranslation(tag))
						{
							dict.AddString(tag, string.Empty);
						}
					}
				}
			}
		}

		public List<ISupportedLanguage> GetLanguages()
		{
			List<ISupportedLanguage> list = new List<ISupportedLanguage>();
			foreach (KeyValuePair<string, TranslationDictionary> pair in dictionaries)
			{
				list.Add(SupportedLanguages.GetLanguageByName(pair.Key));
			}
			return list;
		}

		public Dictionary<string, string>.KeyCollection Tags
		{
			// Throws KeyNotFoundException when no default-language dictionary has been added.
			get { return dictionaries[defaultLanguage.Name].Tags; }
		}

		/// <summary>
		/// Builds the same fresh list as GetLanguages, in the dictionary's enumeration order.
		/// </summary>
		public List<ISupportedLanguage> Languages
		{
			get
			{
				List<ISupportedLanguage> list = new List<ISupportedLanguage>();
				foreach (KeyValuePair<string, TranslationDictionary> pair in dictionaries)
				{
					list.Add(SupportedLanguages.GetLanguageByName(pair.Key));
				}
				return list;
			}
		}

		public static bool IsAuxiliaryInternalTag(string tag)
		{
			return tag.StartsWith("_Translation_");
		}
	}
}
